/*
 * Wraps one connection to the browser database, choosing at construction between OleDb with the
 * Jet provider and System.Data.SQLite. The one-argument constructor picks OleDb. Open must succeed
 * before ExecuteSQL, ReadTable or TableExists, which build their commands on the chosen
 * connection. Every public operation catches exceptions and reports failure as false or null, with
 * the message in sError where there is one.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SQLite;

/// <summary>
/// The toolbox browser database: the Access file swbrowser.mdb through OleDb, or its SQLite
/// conversion swbrowser.sldedb. Recordsets run on DbConn or DbSQLiteConn once Open succeeded.
/// </summary>
public class DbDatabase
{
    private string _filename;
    private bool _use_sqlite;
    private OleDbConnection _oledb_conn;
    private SQLiteConnection _sqlite_conn;

    public DbDatabase(string sFilename)
        : this(sFilename, false)
    {
    }

    public DbDatabase(string sFilename, bool bUseSQLite)
    {
        _filename = sFilename;
        _use_sqlite = bUseSQLite;
    }

    /// <summary>
    /// Opens the connection; bExclusive opens the Access file with no sharing.
    /// </summary>
    public bool Open(bool bExclusive, ref string sError)
    {
        try
        {
            if (_use_sqlite)
            {
                // Checked first because SQLite creates an empty database when the file is missing,
                // which would then open without error.
                if (!System.IO.File.Exists(_filename))
                {
                    sError = "Database not found: " + _filename;
                    return false;
                }
                SQLiteConnectionStringBuilder csb = new SQLiteConnectionStringBuilder();
                csb.DataSource = _filename;
                _sqlite_conn = new SQLiteConnection(csb.ConnectionString);
                _sqlite_conn.Open();
            }
            else
            {
                OleDbConnectionStringBuilder csb = new OleDbConnectionStringBuilder();
                csb.Provider = "Microsoft.Jet.OLEDB.4.0";
                csb.DataSource = _filename;
                if (bExclusive)
                {
                    // Share Exclusive keeps other processes from opening the Access file while
                    // this connection holds it.
                    csb["Mode"] = "Share Exclusive";
                }
                _oledb_conn = new OleDbConnection(csb.ConnectionString);
                _oledb_conn.Open();
            }
        }
        catch (Exception e)
        {
            sError = e.Message;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Runs a statement; values fill its ? markers in order.
    /// </summary>
    public bool ExecuteSQL(string sSQL, ref string sError, params object[] values)
    {
        try
        {
            using (DbCommand cmd = iCommand(sSQL, values))
            {
                cmd.ExecuteNonQuery();
            }
        }
        catch (Exception e)
        {
            sError = e.Message;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Reads the rows of a query; values fill its ? markers in order. Null when it fails.
    /// </summary>
    public DataTable ReadTable(string sQuery, ref string sError, params object[] values)
    {
        DataTable table = new DataTable();
        try
        {
            // The adapter type must match the command's provider, so the command is cast back to
            // SQLite or OleDb by the same flag.
            using (DbCommand cmd = iCommand(sQuery, values))
            using (DbDataAdapter adapter = _use_sqlite ? (DbDataAdapter)new SQLiteDataAdapter((SQLiteCommand)cmd) : new OleDbDataAdapter((OleDbCommand)cmd))
            {
                adapter.Fill(table);
            }
        }
        catch (Exception e)
        {
            sError = e.Message;
            // Failure is marked by null rather than an empty table, since a query that matches no
            // rows returns an empty table.
            return null;
        }
        return table;
    }

    DbCommand iCommand(string sSQL, object[] values)
    {
        DbCommand cmd = _use_sqlite ? (DbCommand)new SQLiteCommand(sSQL, _sqlite_conn) : new OleDbCommand(sSQL, _oledb_conn);
        // Parameters get no names and are added in order, so the nth value fills the nth marker. A
        // null value is sent as DBNull.Value.
        foreach (object value in values)
        {
            DbParameter param = cmd.CreateParameter();
            param.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }
        return cmd;
    }

    public bool TableExists(string sTableName)
    {
        try
        {
            if (_use_sqlite)
            {
                using (SQLiteCommand cmd = new SQLiteCommand("SELECT count(*) FROM sqlite_master WHERE type='table' AND name=@name COLLATE NOCASE", _sqlite_conn))
                {
                    cmd.Parameters.AddWithValue("@name", sTableName);
                    return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
                }
            }
            // The restriction array is catalog, schema, table name and table type, so only user
            // tables of that name are listed.
            DataTable tables = _oledb_conn.GetSchema("Tables", new string[] { null, null, sTableName, "TABLE" });
            return tables.Rows.Count > 0;
        }
        catch (Exception)
        {
            // Any error, such as a connection that was never opened, reads as the table not
            // existing.
            return false;
        }
    }

    public OleDbConnection DbConn
    {
        get { return _oledb_conn; }
    }

    public SQLiteConnection DbSQLiteConn
    {
        get { return _sqlite_conn; }
    }

    public bool IsSQLite
    {
        get { return _use_sqlite; }
    }
}
