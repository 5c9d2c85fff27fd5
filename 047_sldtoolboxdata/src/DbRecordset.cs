using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;

namespace sldtoolboxdata
{
    /// <summary>
    /// Provides the capability of reading and writing to an ms access or sqlite
    /// database file.
    /// </summary>
    public class DbRecordset : IDisposable
    {
        /// <summary>
        /// Each instance uses exactly one of the two field sets, chosen by _db.IsSQLite. A
        /// read-only recordset uses only the command and a forward-only reader. A writable one
        /// fills _rs through the adapter and moves through it with _currentrow.
        /// </summary>
        DbDatabase _db;
        OleDbCommand _command;
        OleDbDataAdapter _adapter;
        OleDbDataReader _reader;
        OleDbCommandBuilder _cmd_builder;
        SQLiteCommand _sqlitecommand;
        SQLiteDataAdapter _sqliteadapter;
        SQLiteDataReader _sqlitereader;
        SQLiteCommandBuilder _sqlitecmd_builder;
        private DataTable _rs;
        private string _error;
        private RsEditMode _edit_mode;
        private int _rowcount;
        private int _currentrow;
        private bool _readonly;
        private bool _iseof;
        private string _identity_field_name;

        /// <summary>
        /// Each writable Open assigns this recordset's identity command; its Close or Dispose
        /// disposes it.
        /// </summary>
        OleDbCommand _cmdGetIdentity;
        SQLiteCommand _sqlitecmdGetIdentity;

        /// <summary>
        /// Constructor for the recordset class
        /// </summary>
        /// <param name="db">This recordset's database</param>
        public DbRecordset(DbDatabase db)
        {
            _db = db;
            _rowcount = _currentrow = 0;
            _readonly = false;
            _edit_mode = RsEditMode.eRead;
            // This is the default identity column. Subclasses whose key is named differently, such
            // as Index, must set IdentityFieldName before the Update that inserts, because the
            // name is read in RowUpdated.
            _identity_field_name = "key";
        }

        ~DbRecordset()
        {
            // Runs Close when the object is collected without an explicit Close or Dispose.
            Close();
        }

        /// <summary>
        /// Opens a recordset in read only mode
        /// </summary>
        /// <param name="sqlQuery">The SQL query used to generate the 
        /// recordset</param>
        /// <returns>True if able to open recordset</returns>
        public bool Open(string sqlQuery) 
        {
            // The single-argument form opens read-only, so MoveFirst, Find and the field setters
            // are not available.
            return Open(sqlQuery, true);
        }

        /// <summary>
        /// Opens a recordset or table
        /// </summary>
        /// <param name="sqlQuery">An SQL query used to generate the 
        /// recordset.</param>
        /// <param name="bReadonly">True to open the recordset as Readonly</param>
        /// <returns> True Return value indicates success or failure</returns>
        public bool Open(string sqlQuery, bool bReadonly)
        {
            bool bSuccess = true;
            try
            {
                // Both paths set _readonly, which later tells the getters whether to read the live
                // reader or the filled table.
                if (_db.IsSQLite)
                    bSuccess = OpenSQLite(sqlQuery, bReadonly);
                else
                    bSuccess = OpenAccess(sqlQuery, bReadonly);
            }
            catch (System.SystemException e)
            {
                // On failure the recordset reports EOF, so a caller's while (!IsEOF()) loop does
                // nothing, and the message is kept in ErrorMessage.
                _error = e.Message;
                _iseof = true;
                bSuccess = false;
            }
            return bSuccess;
        }

        private bool OpenAccess(string sqlQuery, bool bReadonly)
        {
            bool bSuccess = true;
            try
            {
                _readonly = bReadonly;
                if (bReadonly)
                {
                    _command = new OleDbCommand(sqlQuery, _db.DbConn);
                    // The first row is read here, so straight after Open the getters see row one,
                    // and IsEOF is already true for an empty result.
                    _reader = _command.ExecuteReader();
                    if (_reader == null)
                    {
                        bSuccess = false;
                        _iseof = false;
                    }
                    else
                        _iseof = !_reader.Read();
                }
                else
                {
                    // SELECT @@IDENTITY returns the last id generated on this connection. It is
                    // run from RowUpdated straight after each insert, before the next row is sent.
                    _cmdGetIdentity = new OleDbCommand();
                    _cmdGetIdentity.CommandText = "SELECT @@IDENTITY";
                    _cmdGetIdentity.Connection = _db.DbConn;
                    _adapter = new OleDbDataAdapter(sqlQuery, _db.DbConn);
                    //event fired after every row is added to datasource
                    _adapter.RowUpdated += _adapter_RowUpdated;
                    // The builder derives INSERT, UPDATE and DELETE from the SELECT. The query
                    // must therefore read a single table, and must include a primary key or unique
                    // column for updates and deletes.
                    _cmd_builder = new OleDbCommandBuilder(_adapter);
                    // Brackets quote column names such as Index in the generated statements,
                    // because those names clash with SQL keywords.
                    _cmd_builder.QuotePrefix = "[";
                    _cmd_builder.QuoteSuffix = "]";
                    _rs = new DataTable();
                    // The whole result is loaded into memory. _rowcount is fixed here, and AddNew
                    // does not change it.
                    _adapter.Fill(_rs);
                    _rowcount = _rs.Rows.Count;
                    _iseof = _rowcount == 0;
                }
            }
            catch (System.SystemException e)
            {
                _error = e.Message;
                _iseof = true;
                bSuccess = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// Opens a data table as an sqlite-oriented recordset
        /// </summary>
        /// <param name="sqlQuery"> An SQL query used to generate the recordset.</param>
        /// <returns>True Return value indicates success or failure</returns>
        public bool OpenSQLite(string sqlQuery, bool bReadonly)
        {
            bool bSuccess = true;
            try
            {
                _readonly = bReadonly;
                if (bReadonly)
                {
                    // SQLite stores booleans as integers, so lowercase true in a read-only query
                    // written for Access is rewritten to 1. Writable queries are passed through
                    // unchanged.
                    sqlQuery = sqlQuery.Replace("true", "1");
                    _sqlitecommand = new SQLiteCommand(sqlQuery, _db.DbSQLiteConn);
                    _sqlitereader = _sqlitecommand.ExecuteReader();
                    if (_sqlitereader == null)
                    {
                        bSuccess = false;
                        _iseof = false;
                    }
                    else
                        _iseof = !_sqlitereader.Read();
                }
                else
                {
                    _sqlitecmdGetIdentity = new SQLiteCommand();
                    // last_insert_rowid() is per connection, like @@IDENTITY for Access, and is
                    // read in RowUpdated after each insert.
                    _sqlitecmdGetIdentity.CommandText = "SELECT last_insert_rowid()";
                    _sqlitecmdGetIdentity.Connection = _db.DbSQLiteConn;
                    _sqliteadapter = new SQLiteDataAdapter(sqlQuery, _db.DbSQLiteConn);
                    //event fired after every row is added to datasource
                    _sqliteadapter.RowUpdated += _sqliteadapter_RowUpdated;
                    _sqlitecmd_builder = new SQLiteCommandBuilder(_sqliteadapter);
                    // SQLite also accepts bracket quoting, so the same column names work on both
                    // backends.
                    _sqlitecmd_builder.QuotePrefix = "[";
                    _sqlitecmd_builder.QuoteSuffix = "]";
                    _rs = new DataTable();
                    _sqliteadapter.Fill(_rs);
                    _rowcount = _rs.Rows.Count;
                    _iseof = _rowcount == 0;
                }
            }
            catch (System.SystemException e)
            {
                _error = e.Message;
                _iseof = true;
                bSuccess = false;
            }
            return bSuccess;
        }

        /// <summary>
        /// Closes the recordset
        /// </summary>
        public void Close()
        {
            // Each backend closes only its own fields, since an instance only ever creates objects
            // for one backend.
            if (_db.IsSQLite)
                CloseSQLite();
            else
                CloseAccess();
        }

        public void CloseAccess()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader.Dispose();
                _reader = null;
            }
            if (_command != null)
            {
                _command.Dispose();
                _command = null;
            }
            if (_adapter != null)
            {
                _adapter.Dispose();
                _adapter = null;
            }
            if (_cmd_builder != null)
            {
                _cmd_builder.Dispose();
                _cmd_builder = null;
            }
            if (_rs != null)
            {
                _rs.Dispose();
                _rs = null;
            }
            if (_cmdGetIdentity != null)
            {
                _cmdGetIdentity.Dispose();
                _cmdGetIdentity = null;
            }
            // Counters are reset and EOF is set, so a loop over a closed recordset stops at once.
            _rowcount = _currentrow = 0;
            _iseof = true;
        }

        public void CloseSQLite()
        {
            if (_sqlitereader != null)
            {
                _sqlitereader.Close();
                _sqlitereader.Dispose();
                _sqlitereader = null;
            }
            if (_sqlitecommand != null)
            {
                _sqlitecommand.Dispose();
                _sqlitecommand = null;
            }
            if (_sqlitecmd_builder != null)
            {
                _sqlitecmd_builder.Dispose();
                _sqlitecmd_builder = null;
            }
            if (_sqliteadapter != null)
            {
                _sqliteadapter.Dispose();
                _sqliteadapter = null;
            }
            if (_sqlitecmdGetIdentity != null)
            {
                _sqlitecmdGetIdentity.Dispose();
                _sqlitecmdGetIdentity = null;
            }
            _rowcount = _currentrow = 0;
            _iseof = true;
        }

        /// <summary>
        /// Gets the value of a field in the recordset
        /// </summary>
        /// <param name="sFieldName">The name of the field </param>
        /// <returns>The value of the field as a string</returns>
        public string GetFieldValue(string sFieldName)
        {
            // Writable mode needs the filled table. This check sits outside the try, so it throws
            // instead of returning an empty string. Read-only mode reads the reader's current row.
            if (!_readonly && !_isOpen())
                throw new SystemException("Recordset not open");
            try
            {
                if (_readonly)
                {
                    if (_db.IsSQLite)
                        return _sqlitereader[sFieldName].ToString();
                    else
                        return _reader[sFieldName].ToString();
                }
                return _rs.Rows[_currentrow][sFieldName].ToString();
            }
            catch (SystemException e)
            {
                // A missing column, a read past the last row or a closed reader ends up here. The
                // error is stored and an empty string is returned. DBNull also reads as empty
                // through ToString.
                _error = e.Message;
            }
            return "";
        }

        /// <summary>
        /// Gets the value of a field in the recordset as a boolean
        /// </summary>
        /// <param name="sFieldName">The name of the field</param>
        /// <returns>the field value converted to a boolean</returns>
        public bool GetFieldValueBool(string sFieldName)
        {
            if (!_readonly && !_isOpen())
                throw new SystemException("Recordset not open");
            try
            {
                if (_readonly)
                {
                    if (_db.IsSQLite)
                        return Convert.ToBoolean(_sqlitereader[sFieldName]);
                    else
                        return Convert.ToBoolean(_reader[sFieldName]);
                }
                return Convert.ToBoolean(_rs.Rows[_currentrow][sFieldName]);
            }
            catch (SystemException e)
            {
                // Convert.ToBoolean throws for DBNull, so a null column reads as false with
                // ErrorMessage set.
                _error = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Gets the value of a field in the recordset as an int
        /// </summary>
        /// <param name="sFieldName">The name of the field</param>
        /// <returns>the field value converted to an int</returns>
        public int GetFieldValueInt(string sFieldName)
        {
            if (!_readonly && !_isOpen())
                throw new SystemException("Recordset not open");
            try
            {
                if (_readonly)
                {
                    if (_db.IsSQLite)
                        return Convert.ToInt32(_sqlitereader[sFieldName]);
                    else
                        return Convert.ToInt32(_reader[sFieldName]);
                }
                return Convert.ToInt32(_rs.Rows[_currentrow][sFieldName]);
            }
            catch (SystemException e)
            {
                // A null or non-numeric value, or one outside the Int32 range, reads as 0 with
                // ErrorMessage set.
                _error = e.Message;
            }
            return 0;
        }

        public long GetFieldValueLong(string sFieldName)
        {
            if (!_readonly && !_isOpen())
                throw new SystemException("Recordset not open");
            try
            {
                if (_readonly)
                {
                    if (_db.IsSQLite)
                        return Convert.ToInt64(_sqlitereader[sFieldName]);
                    else
                        return Convert.ToInt64(_reader[sFieldName]);
                }
                return Convert.ToInt64(_rs.Rows[_currentrow][sFieldName]);
            }
            catch (SystemException e)
            {
                // A null or non-numeric value reads as 0 with ErrorMessage set.
                _error = e.Message;
            }
            return 0;
        }


        /// <summary>
        /// Sets the Value of a field in the recordset
        /// </summary>
        /// <param name="sFieldName">The field name</param>
        /// <param name="sFieldValue">The field value as a string</param>
        public void SetFieldValue(string sFieldName, string sFieldValue)
        {
            // Setters write only to the in-memory row at _currentrow. Nothing reaches the database
            // until Update.
            if (_readonly)
                throw new SystemException("Recordset not open for write access");
            _rs.Rows[_currentrow][sFieldName] = sFieldValue;
        }

        /// <summary>
        /// Sets the Value of a field in the recordset as a boolean
        /// </summary>
        /// <param name="sFieldName">The field name</param>
        /// <param name="bFieldValue">The field value as a boolean</param>
        public void SetFieldValue(string sFieldName, bool bFieldValue)
        {
            if (_readonly)
                throw new SystemException("Recordset not open for write access");
            _rs.Rows[_currentrow][sFieldName] = bFieldValue;
        }

        public void SetFieldValue(string sFieldName, int nFieldValue)
        {
            if (_readonly)
                throw new SystemException("Recordset not open for write access");
            _rs.Rows[_currentrow][sFieldName] = nFieldValue;
        }

        public void SetFieldValue(string sFieldName, long nFieldValue)
        {
            if (_readonly)
                throw new SystemException("Recordset not open for write access");
            _rs.Rows[_currentrow][sFieldName] = nFieldValue;
        }

        /// <summary>
        /// Tests if recordset is at the end of the data 
        /// </summary>
        /// <returns>True if recordset is at the end of the data</returns>
        public bool IsEOF()
        {
            return _iseof;
        }

        /// <summary>
        /// Moves the recordset's current row to the first row
        /// </summary>
        public void MoveFirst()
        {
            // A DataReader cannot rewind, so MoveFirst is only available on writable recordsets.
            if (_readonly)
                throw new SystemException("Can't move recordset in read only mode");
            _currentrow = 0;
            _iseof = _rowcount == 0;
        }

        /// <summary>
        /// Moves the recordset to the next row or to the end of the data
        /// </summary>
        public void MoveNext()
        {
            // In read-only mode this advances the reader. In writable mode it steps the row index,
            // and EOF is reached when the index equals the row count from Open: with 3 rows, EOF
            // comes after the third MoveNext.
            if (_readonly)
            {
                if (_db.IsSQLite)
                    _iseof = !_sqlitereader.Read();
                else
                    _iseof = !_reader.Read();
            }
            else
                _iseof = ++_currentrow == _rowcount;
        }

        /// <summary>
        /// Linear search using an exact, case-sensitive match on the field's ToString. It moves to
        /// the first hit and leaves the position unchanged when nothing matches, and IsEOF is not
        /// updated. In read-only mode there is no table, the exception is swallowed and the result
        /// is false.
        /// </summary>
        public bool Find(string sFieldName, string sFieldValue)
        {
            try
            {
                for (int i = 0; i < _rs.Rows.Count; i++)
                {
                    if (_rs.Rows[i][sFieldName].ToString() == sFieldValue)
                    {
                        _currentrow = i;
                        return true;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Deletes the current row from the table.
        /// </summary>
        /// <remarks>
        /// You will have to call Update() to commit the 
        /// deletion to the database
        /// </remarks>
        public void Delete()
        {
            // The row is only marked deleted; the adapter sends the DELETE on Update.
            _edit_mode = RsEditMode.eDelete;
            _rs.Rows[_currentrow].Delete();
        }

        /// <summary>
        /// Starts a new row.  This must be called before adding a new row to the datasource
        /// </summary>
        public void AddNew()
        {
            if (_readonly)
                throw new System.SystemException("Can't add new record when in read only mode");
            // The new row goes at the end of the table and becomes current, so field setters
            // called after AddNew fill it.
            _rs.Rows.Add(_rs.NewRow());
            _currentrow = _rs.Rows.Count - 1;
            _edit_mode = RsEditMode.eAddNew;
        }

        /// <summary>
        /// After each inserted row, the generated id is fetched on the same connection and stored
        /// in IdentityFieldName. This lets callers read the new key straight after Update.
        /// </summary>
        private void _sqliteadapter_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.Status == UpdateStatus.Continue)
            {
                if (e.StatementType == StatementType.Insert)
                {
                    try
                    {
                        //get the identity(hopefully)
                        e.Row[_identity_field_name] = int.Parse(_sqlitecmdGetIdentity.ExecuteScalar().ToString());
                        // AcceptChanges marks the row unchanged again, so writing the id does not
                        // leave a pending modification for a later Update. Any failure, such as a
                        // missing column or an id outside the Int32 range, is ignored and the row
                        // keeps its old value.
                        e.Row.AcceptChanges();
                    }
                    catch (Exception) { }
                }
            }
        }

        private void _adapter_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
        {
            if (e.Status == UpdateStatus.Continue)
            {
                if (e.StatementType == StatementType.Insert)
                {
                    try
                    {
                        //get the identity(hopefully)
                        e.Row[_identity_field_name] = int.Parse(_cmdGetIdentity.ExecuteScalar().ToString());
                        e.Row.AcceptChanges();
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Starts the editing process.  Call this before modifying a record
        /// </summary>
        public void Edit()
        {
            if (_readonly)
                throw new System.SystemException("Can't add new record when in read only mode");
            _edit_mode = RsEditMode.eEdit;
        }

        /// <summary>
        /// Writes modifications back to the database after adding, deleting or editing
        /// </summary>
        /// <returns>True Return value indicates success or failure</returns>
        public bool Update()
        {
            if (_readonly)
                return false;
            try
            {
                // Update writes only after Edit, AddNew or Delete. While the mode is still eRead,
                // nothing is sent and false is returned. The mode is not reset afterwards.
                if (_buildUpdateCommand())
                {
                    if (_db.IsSQLite)
                        _sqliteadapter.Update(_rs);
                    else
                        _adapter.Update(_rs);
                    return true;
                }
            }
            catch (System.SystemException e)
            {
                _error = e.Message;
            }
            return false;
        }

        /// <summary>
        /// Returns this recordset's database
        /// </summary>
        public DbDatabase Database
        {
            get { return _db; }
        }

        //builds the command needed for adding, editing or deleting a record
        private bool _buildUpdateCommand()
        {
            if (_db.IsSQLite)
            {
                // Each mode fetches from the builder only the command it needs.
                if (_edit_mode == RsEditMode.eAddNew)
                {
                    if (_sqliteadapter == null)
                        _sqliteadapter = new SQLiteDataAdapter();
                    _sqliteadapter.InsertCommand = _sqlitecmd_builder.GetInsertCommand();
                    return true;
                }
                else if (_edit_mode == RsEditMode.eEdit)
                {
                    _sqliteadapter.UpdateCommand = _sqlitecmd_builder.GetUpdateCommand();
                    return true;
                }
                else if (_edit_mode == RsEditMode.eDelete)
                {
                    _sqliteadapter.DeleteCommand = _sqlitecmd_builder.GetDeleteCommand();
                    return true;
                }
            }
            else
            {
            if (_edit_mode == RsEditMode.eAddNew)
            {
                if (_adapter == null)
                    _adapter = new OleDbDataAdapter();
                _adapter.InsertCommand = _cmd_builder.GetInsertCommand();
                return true;
            }
            else if (_edit_mode == RsEditMode.eEdit)
            {
                _adapter.UpdateCommand = _cmd_builder.GetUpdateCommand();
                return true;
            }
            else if (_edit_mode == RsEditMode.eDelete)
            {
                _adapter.DeleteCommand = _cmd_builder.GetDeleteCommand();
                return true;
            }
            }
            return false;
        }

        //returns true if the datatable is open
        private bool _isOpen()
        {
            // Read-only recordsets never create _rs, so this is always false for them.
            if (_rs == null)
                return false;
            if (!_rs.IsInitialized)
                return false;
            return true;
        }

        /// <summary>
        /// Gets & sets the name of the autoincrement field that the 
        /// database sets after adding a record.
        /// </summary>
        /// <remarks>
        /// The name of this field must be unique among all the fields in the table
        /// </remarks>
        public string IdentityFieldName
        {
            get { return _identity_field_name; }
            set { _identity_field_name = value; }
        }

        /// <summary>
        /// Returns the most recent error
        /// </summary>
        public string ErrorMessage
        {
            get { return _error; }
        }

        /// <summary>
        /// Returns the current datatable underlying the recordset
        /// </summary>
        public DataTable RsDataTable
        {
            get { return _rs; }
        }

        /// <summary>
        /// Disposes of objects declared in this class
        /// </summary>
        public void Dispose()
        {
            if (_rs != null)
                _rs.Dispose();
            if (_adapter != null)
                _adapter.Dispose();
            if (_reader != null)
                _reader.Dispose();
            if (_command != null)
                _command.Dispose();
            if (_cmdGetIdentity != null)
                _cmdGetIdentity.Dispose();
            if (_cmd_builder != null)
                _cmd_builder.Dispose();
            if (_sqlitecmd_builder != null)
                _sqlitecmd_builder.Dispose();
            if (_sqliteadapter != null)
                _sqliteadapter.Dispose();
            if (_sqlitereader != null)
            {
                _sqlitereader.Close();
                _sqlitereader.Dispose();
                _sqlitereader = null;
            }
            if (_sqlitecommand != null)
            {
                _sqlitecommand.Dispose();
                _sqlitecommand = null;
            }
            if (_sqlitecmdGetIdentity != null)
                _sqlitecmdGetIdentity.Dispose();
        }
    }
}
