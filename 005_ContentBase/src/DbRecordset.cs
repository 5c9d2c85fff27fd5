using System;
using System.Data;
using System.Data.OleDb;
using sldtoolboxdata;

namespace ContentBase
{
	/// <summary>
	/// Summary description for Recordset.
	/// </summary>
	public class DbRecordset : IDisposable
	{
        #region Class instance data
        private DbDatabase _db; // pointer to the main database
        private System.Data.OleDb.OleDbCommand	 _command;  // Used when we open read-only
        private System.Data.OleDb.OleDbDataAdapter	 _adapter;  // Used when we open read/write
        private OleDbDataReader _reader;   // Used when we open read only
        private OleDbCommandBuilder	_cmd_builder;  // Used to create insert / update / delete commands
        private System.Data.DataTable _rs;      // The actual recordset
        private string _error;
        private RsEditMode _edit_mode;   // Edit mode
        private int _rowcount;			// Number of rows in the recordset
        private int _currentrow;			// Current row in the recordset
		private bool _readonly;			// Read only or not
		private bool _iseof;				// EOF or not
		private string _identity_field_name;  // Defaults to "key" but can be set by another class
        private OleDbCommand _cmdGetIdentity = null;
        #endregion

        #region Construction
        public DbRecordset(DbDatabase db)
        {
            _db = db;
            _rowcount = _currentrow = 0;
            _readonly = false;
            _edit_mode = RsEditMode.eRead;
            _identity_field_name = "key";
        }

        /// <summary>
        /// Destructor here in case we forget to close
        /// </summary>
        ~DbRecordset()
        {
            Close();
        }
        #endregion

        #region Open/Close
        public bool Open(string sqlQuery)
        {
            return Open(sqlQuery, true);
        }

        /// <summary>
        /// Open a recordset
        /// </summary>
        /// <param name="sqlQuery">A Full SQL SELECT statement e.g. SELECT * FROM TABLE</param>
        /// <param name="bReadonly">True if the recordset is to be opened read only (and as a datareader), otherwise False if the recordset need to be opened for Edit and say update / add new etc. </param>
        /// <returns></returns>
        public bool Open( string sqlQuery, bool bReadonly )
        {
            bool bResult = true;
            
            try
            {
                _readonly = bReadonly;   // Save this so functions can check

                if( bReadonly == true )
                {
                    _command = new OleDbCommand( sqlQuery, _db.DbConn );
                    _reader = _command.ExecuteReader();
                    // The reader is already on the first row, so callers test IsEOF before the
                    // first MoveNext rather than after it.
                    _iseof = !_reader.Read();   // Advances pointer to first record immediately
                }
                else
                {
                    // setup this command to be used to get the identity key after insert
                    _cmdGetIdentity = new OleDbCommand();
                    // This identity query must run on the same connection as the insert, because
                    // @@IDENTITY reports the last identity created on that connection.
                    _cmdGetIdentity.CommandText = "SELECT @@IDENTITY";
                    _cmdGetIdentity.Connection = _db.DbConn;

                    _adapter = new OleDbDataAdapter( sqlQuery, _db.DbConn );
                    // The handler writes each newly inserted row's database key back into the
                    // DataTable, so the key can be read straight after Update.
                    _adapter.RowUpdated += new OleDbRowUpdatedEventHandler(_adapter_RowUpdated);

                    // Build insert / update / delete etc commands for this recordset for this adapter
                    _cmd_builder = new OleDbCommandBuilder( _adapter );
                    // Bracket quoting lets the generated commands handle column names with spaces,
                    // such as "part number".
                    _cmd_builder.QuotePrefix = "[";
                    _cmd_builder.QuoteSuffix = "]";

                    _rs = new DataTable();
                    _adapter.Fill( _rs );

                    // Get row count
                    _rowcount = _rs.Rows.Count;
                    // An empty result is EOF at once, so a read loop over it never touches row 0.
                    _iseof = _rowcount == 0;
                }
            }
            catch( SystemException e )
            {
                _error = e.Message;
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Only the reader and the row state are released. The database and the identity field name
        /// are kept, so the same object can be opened again.
        /// </summary>
        public void Close()
        {
            if( _reader != null )
            {
                _reader.Close();
                _reader = null;
            }
            if (_command != null)
            {
                _command = null;
            }
            _adapter = null;
            _cmd_builder = null;
            _rs = null;
            _rowcount = _currentrow = 0;
            _iseof = true;
        }

		#endregion

        #region Gettors/Settors

        public string GetFieldValue(string sFieldName)
        {
            string sResult = "";
            // The open check applies only in editable mode. In read-only mode _rs is never filled
            // and values come from the reader.
            if( _readonly == false )
            {
                if (_isOpen()==false )
                {
                    throw new SystemException("Recordset not open");
                }
            }

            try
            {
                if( _readonly )
                {
                    sResult = _reader[ sFieldName ].ToString();
                }
                else
                {
                    sResult = _rs.Rows[ _currentrow ][sFieldName].ToString();
                }
            }
            catch( SystemException e )
            {
                // On any read error this returns an empty string and leaves the message in
                // ErrorMessage. A DBNull value also comes back as an empty string.
                _error = e.Message;
            }

            return sResult;
        }

        public bool GetFieldValueBool(string sFieldName)
        {
            bool bResult = false;
            if( _readonly == false )
            {
                if( this._isOpen() == false )
                {
                    throw new SystemException("Recordset not open");
                }
            }

            try
            {
                if( _readonly == true )
                {
                    bResult = System.Convert.ToBoolean( _reader[ sFieldName ] );
                }
                else
                {
                    bResult = System.Convert.ToBoolean( _rs.Rows[ _currentrow ][ sFieldName ] );
                }
            }
            catch( SystemException e )
            {
                // A null or unconvertible value throws an InvalidCastException or FormatException,
                // which lands here, so the method returns false.
                _error = e.Message;
            }

            return bResult;
        }

        public int GetFieldValueInt(string sFieldName)
        {
            int nResult = 0;
            if (_readonly == false)
            {
                if (this._isOpen() == false)
                {
                    throw new SystemException("Recordset not open");
                }
            }

            try
            {
                if (_readonly == true)
                {
                    nResult = System.Convert.ToInt32(_reader[sFieldName]);
                }
                else
                {
                    nResult = System.Convert.ToInt32(_rs.Rows[_currentrow][sFieldName]);
                }
            }
            catch (SystemException e)
            {
                // A DBNull or non-numeric value also ends up here and returns 0, so callers cannot
                // tell that from a stored zero.
                _error = e.Message;
            }

            return nResult;
        }

        public long GetFieldValueLong(string sFieldName)
        {
            long nResult = 0;
            if ( _readonly == false )
            {
                if (this._isOpen() == false)
                {
                    throw new SystemException("Recordset not open");
                }
            }

            try
            {
                if (_readonly == true)
                {
                    nResult = System.Convert.ToInt64(_reader[sFieldName]);
                }
                else
                {
                    nResult = System.Convert.ToInt64(_rs.Rows[_currentrow][sFieldName]);
                }
            }
            catch (SystemException e)
            {
                _error = e.Message;
            }

            return nResult;
        }

        /// <summary>
        /// Writes go to the current row of the DataTable only. Nothing reaches the database until
        /// Edit or AddNew is followed by Update.
        /// </summary>
        public void SetFieldValue(string sFieldName, string sFieldValue)
        {
            if( _readonly == true )
            {
                throw new SystemException("Recordset not open for write access");
            }

            _rs.Rows[ _currentrow ][ sFieldName ] = sFieldValue;
        }

        public void SetFieldValue(string sFieldName, bool bFieldValue )
        {
            if( _readonly == true )
            {
                throw new SystemException("Recordset not open for write access");
            }

            _rs.Rows[ _currentrow ][ sFieldName ] = bFieldValue;
        }

        public void SetFieldValue(string sFieldName, int nFieldValue)
        {
            if (_readonly == true)
            {
                throw new SystemException("Recordset not open for write access");
            }

            _rs.Rows[_currentrow][sFieldName] = nFieldValue;
        }

        public void SetFieldValue(string sFieldName, long nFieldValue)
        {
            if (_readonly == true)
            {
                throw new SystemException("Recordset not open for write access");
            }

            _rs.Rows[_currentrow][sFieldName] = nFieldValue;
        }

		#endregion

        #region Recordset Operations

        public bool IsEOF()
        {
            return _iseof;
        }

        /// <summary>
        /// Move the recordset to the first record
        /// </summary>
        public void MoveFirst()
        {
            if( _readonly == true )
            {
                // A data reader is forward-only, so it cannot be rewound.
                throw new SystemException("Can't move recordset in read only mode");
            }

            _currentrow = 0;
            _iseof = _rowcount == 0;
        }

        /// <summary>
        /// Advance the recordset by one record
        /// </summary>
        public void MoveNext()
        {
            if( _readonly == true )
            {
                _iseof = !_reader.Read();
            }
            else
            {
                // For example, with 3 rows, the third MoveNext makes _currentrow 3, which equals
                // _rowcount, so IsEOF becomes true.
                _iseof = ++_currentrow == _rowcount;
            }
        }

        /// <summary>
        /// Scans the filled rows and compares the text form of the column. The first match becomes
        /// the current row. Returns false when nothing matches, or on any error such as an unknown
        /// column name.
        /// </summary>
        public bool Find(string sFieldName, string sFieldValue)
        {
            DataRow thisrow;

            try
            {
                for( int i=0; i<_rs.Rows.Count; i++ )
                {
                    thisrow = _rs.Rows[ i ];
                    if( thisrow[ sFieldName ].ToString() == sFieldValue )
                    {
                        _currentrow = i;
                        return true;
                    }
                }
            }
            catch( Exception )
            {
            }
            return false;
        }
		#endregion

        #region Edit/Update
        /// <summary>
        /// Delete the current record from recordset
        /// </summary>
        public void Delete()
        {
            // Set the mode to the delete mode
            _edit_mode = RsEditMode.eDelete;
            // The row is only marked as deleted here. The database row goes when Update runs the
            // delete command.
            _rs.Rows[ _currentrow ].Delete();
        }

        /// <summary>
        /// Add a new record to this recordset
        /// </summary>
        public void AddNew()
        {
            if( _readonly == true )
            {
                throw new SystemException("Can't add new record when in read only mode");
            }

            // The new row goes at the end, and _currentrow points at it, so the following
            // SetFieldValue calls fill that row.
            _rs.Rows.Add( _rs.NewRow() );
            _currentrow = _rs.Rows.Count - 1;
            _edit_mode = RsEditMode.eAddNew;
        }

        /// <summary>
        /// Event called after we do an update to the database for a new record, we check for our new key, 
        /// and set the row key value for the new row to the value obtained from the database, so we can 
        /// use this immediately to link together master/detail recordsets 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _adapter_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
        {
            // Only successful inserts need the generated key. Updates and deletes already carry
            // their key.
            if (e.Status==UpdateStatus.Continue&&e.StatementType==StatementType.Insert)
            {
                try
                {
                    e.Row[_identity_field_name]=int.Parse(_cmdGetIdentity.ExecuteScalar().ToString());
                    // The key value set above would otherwise leave the row marked as modified.
                    e.Row.AcceptChanges();
                }
                catch (Exception) {
                }
            }
        }

        /// <summary>
        /// Sets the internal flag to edit mode
        /// </summary>
        public void Edit()
        {
            if( _readonly == true )
            {
                throw new SystemException("Can't add new record when in read only mode");
            }
            // Set the mode to the edit mode
            _edit_mode = RsEditMode.eEdit;
        }

        /// <summary>
        /// Build the correct insert/update/delete command based on the mode set previously.
        /// Uses the OleCommandBuilder object to do the hard work creating command with
        /// automatic parameters substituded (hence the use on ? in the sql expressions
        /// Execute the command to update the database.
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            if (_readonly == true)
            {
                return false;
            }
            try
            {
                if (_buildUpdateCommand())
                {
                    _adapter.Update(_rs);
                    return true;
                }
            }
            catch (SystemException e)
            {
                _error = e.Message;
            }
            return false;
        }
        #endregion

		#region Properties
        public DbDatabase Database
        {
            get
            {
                return _db;
            }
        }

        /// <summary>
        /// Called by Update to build the correct insert/update/delete command
        /// </summary>
        /// <returns></returns>
        private bool _buildUpdateCommand()
        {
            if (_edit_mode == RsEditMode.eAddNew)
            {
                if (_adapter == null)
                {
                    _adapter = new OleDbDataAdapter();
                }
                _adapter.InsertCommand = _cmd_builder.GetInsertCommand();
            }
            else if (_edit_mode == RsEditMode.eEdit)
            {
                _adapter.UpdateCommand = _cmd_builder.GetUpdateCommand();
            }
            else if (_edit_mode == RsEditMode.eDelete)
            {
                _adapter.DeleteCommand = _cmd_builder.GetDeleteCommand();
            }
            else
            {
                return false;
            }
            return true;
        }

        private bool _isOpen()
        {
            if (_rs == null)
            {
                return false;
            }
            if (_rs.IsInitialized == false)
            {
                return false;
            }
            return true;
        }

        public string IdentityFieldName
        {
            get 
            {
                return _identity_field_name;
            }
            set
            {
                _identity_field_name = value;
            }
        }
        public string ErrorMessage
        {
            get { return _error; }
        }

        public System.Data.DataTable RsDataTable
        {
            get
            {
                return _rs;
            }
        }
        #endregion

        #region Tidyup

        public void Dispose()
        {
            if (_rs != null)
            {
                _rs.Dispose();
            }
            if (_adapter != null)
            {
                _adapter.Dispose();
            }
            if (_reader != null)
            {
                _reader.Dispose();
            }
        }

        #endregion
	}
}
