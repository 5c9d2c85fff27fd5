/*
 * Builds Access-style CDBTableData tables in memory, imports them through CSQLiteDBImpoter, and
 * reads the SQLite file back to check column types, renamed columns, primary keys and converted
 * values. Other tests run the converter executable as a process to check its exit code and its
 * per-input report files. Each test instance works in its own random temporary directory, which
 * Dispose deletes recursively.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Microsoft.CSharp;
using MSAccessToSQLiteConverter;
using Xunit;

public class ConverterTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public ConverterTests() => Directory.CreateDirectory(dir);

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Each column is a name and .NET type pair, with all three flags false, and each row string is
    /// split on commas by CRowData.
    /// </summary>
    static CDBTableData Table(string name, string[][] columns, params string[] rows)
    {
        var table = new CDBTableData(name);
        foreach (string[] c in columns) table.ColumnList.Add(new CColumnData(c[0], c[1], false, false, false));
        foreach (string r in rows) table.addRow(new CRowData(r));
        return table;
    }

    // Imports the tables as the converter does (schema, then data) and closes the file.
    string Import(params CDBTableData[] tables)
    {
        // The name is fixed, so each test can call Import only once.
        string file = Path.Combine(dir, "out.sldedb");
        var importer = new CSQLiteDBImpoter(file);
        foreach (CDBTableData t in tables)
        {
            // The schema of a table is imported before its data, table by table.
            Assert.True(importer.importTableSchema(t));
            Assert.True(importer.importTableData(t));
        }
        // Closing lets Query open the file and Dispose delete it.
        importer.CloseSQLConn();
        return file;
    }

    static List<object[]> Query(string file, string sql)
    {
        var rows = new List<object[]>();
        using (var con = new SQLiteConnection("Data Source=" + file))
        {
            con.Open();
            using (var cmd = new SQLiteCommand(sql, con))
            using (SQLiteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    // SQLite hands back integers as long and reals as double, hence the 7L and 1.0
                    // in the assertions.
                    var row = new object[r.FieldCount];
                    r.GetValues(row);
                    rows.Add(row);
                }
        }
        return rows;
    }

    [Fact]
    public void Columns_get_sqlite_types_renames_and_keys_and_values_are_mended()
    {
        string[][] cols =
        {
            new[] { "Index", "System.Int32" }, new[] { "key", "System.String" }, new[] { "Name", "System.String" },
            new[] { "Weight", "System.Double" }, new[] { "Flag", "System.Boolean" }, new[] { "NEW_FIELD_VALUE", "System.Int16" },
        };
        // The empty second row shows the defaults: "" for text and 0 for numbers. An Int16 of -1
        // ends up as 1, and the apostrophe in O'Neil survives.
        CDBTableData table = Table("parts_VER18", cols, "7,k1,O'Neil,1,True,5", "8,k2,,,,", "9,k3,x,3,False,-1");
        // A decimal comma cannot pass through CRowData's comma split, so this row is built by hand.
        var row = new CRowData();
        row.getRowDataArray().AddRange(new[] { "10", "k4", "y", "2,5", "False", "-1" });
        table.addRow(row);
        string file = Import(table);

        // table_info: cid, name, type, notnull, default, pk
        List<object[]> info = Query(file, "PRAGMA table_info(\"parts_VER18\")");
        // Index becomes Index1, and every other name is kept.
        Assert.Equal(new[] { "Index1", "key", "Name", "Weight", "Flag", "NEW_FIELD_VALUE" }, info.ConvertAll(c => (string)c[1]));
        // Boolean and Int16 both become INTEGER, Double becomes REAL and String becomes TEXT.
        Assert.Equal(new[] { "INTEGER", "TEXT", "TEXT", "REAL", "INTEGER", "INTEGER" }, info.ConvertAll(c => (string)c[2]));
        // Only the key column becomes the primary key.
        Assert.Equal(new long[] { 0, 1, 0, 0, 0, 0 }, info.ConvertAll(c => (long)c[5]));

        List<object[]> rows = Query(file, "SELECT Index1, key, Name, Weight, Flag, NEW_FIELD_VALUE FROM parts_VER18 ORDER BY Index1");
        Assert.Equal(new object[] { 7L, "k1", "O'Neil", 1.0, 1L, 5L }, rows[0]);
        Assert.Equal(new object[] { 8L, "k2", "", 0.0, 0L, 0L }, rows[1]);
        Assert.Equal(new object[] { 9L, "k3", "x", 3.0, 0L, 1L }, rows[2]);
        Assert.Equal(new object[] { 10L, "k4", "y", 2.5, 0L, 1L }, rows[3]);
    }

    [Fact]
    public void Standards_gets_a_numbered_key_and_operations_of_sw_access_is_the_primary_key()
    {
        string file = Import(
            Table("standards", new[] { new[] { "INDEX", "System.Int32" }, new[] { "Title", "System.String" } }, "5,ANSI", "6,ISO"),
            Table("sw_access", new[] { new[] { "operations", "System.String" }, new[] { "Enabled", "System.Boolean" } }, "drill,True"));

        // INDEX becomes INDEX1, and an added Key column numbers the rows 1 and 2 in insert order.
        Assert.Equal(new[] { new object[] { 5L, "ANSI", 1L }, new object[] { 6L, "ISO", 2L } },
            Query(file, "SELECT INDEX1, Title, [Key] FROM standards ORDER BY [Key]"));
        List<object[]> info = Query(file, "PRAGMA table_info(sw_access)");
        // The operations column of sw_access is the primary key, and True is stored as 1.
        Assert.Equal(1L, info[0][5]);
        Assert.Equal(new[] { new object[] { "drill", 1L } }, Query(file, "SELECT * FROM sw_access"));
    }

    [Fact]
    public void A_key_column_beside_an_Access_key_stays_a_plain_column()
    {
        var table = new CDBTableData("holes");
        // ID carries the Access key flags, so it takes the primary key and key stays plain.
        table.ColumnList.Add(new CColumnData("ID", "System.Int32", true, true, false));
        table.ColumnList.Add(new CColumnData("key", "System.String", false, false, false));
        table.addRow(new CRowData("1,k1"));
        string file = null;
        // A failed CREATE TABLE stops at a message box, so the import gets a time limit.
        Assert.True(System.Threading.Tasks.Task.Run(() => file = Import(table)).Wait(30000));

        Assert.Equal(new long[] { 1, 0 }, Query(file, "PRAGMA table_info(holes)").ConvertAll(c => (long)c[5]));
    }

    static int Run(string exe, string arguments, string workingDirectory = "")
    {
        // Under Mono the runtime executable is started, with the program path as its first
        // argument.
        bool mono = Type.GetType("Mono.Runtime") != null;
        var start = new ProcessStartInfo(mono ? Process.GetCurrentProcess().MainModule.FileName : exe,
            (mono ? "\"" + exe + "\" " : "") + arguments) { UseShellExecute = false, WorkingDirectory = workingDirectory };
        using (Process p = Process.Start(start))
        {
            // Each child process has 60 seconds to exit.
            Assert.True(p.WaitForExit(60000));
            return p.ExitCode;
        }
    }

    [Fact]
    public void A_process_ends_with_0_after_its_import_is_closed()
    {
        // The batch path reads Access through OLE DB, which Mono lacks, so a small program writes
        // and closes as that path does. Its name lets it see the converter's internal classes.
        string bin = Path.GetDirectoryName(typeof(CDBTableData).Assembly.Location), exe = Path.Combine(bin, "MSAccessToSQLiteConverter.Tests.exe");
        // The small program references the converter executable and is written beside it.
        var options = new CompilerParameters(new[] { Path.Combine(bin, "MSAccessToSQLiteConverter.exe") }, exe) { GenerateExecutable = true };
        Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, "static class P { static void Main(string[] a) { " +
            "new MSAccessToSQLiteConverter.CSQLiteDBImpoter(a[0]).CloseSQLConn(); } }").Errors);
        // The program creates and closes an importer on out.sldedb, and the run must exit with 0.
        Assert.Equal(0, Run(exe, "\"" + Path.Combine(dir, "out.sldedb") + "\""));
    }

    [Fact]
    public void Batch_reports_a_missing_input_and_keeps_an_existing_output()
    {
        string missing = Path.Combine(dir, "missing.mdb");
        string have = Path.Combine(dir, "have.mdb");
        File.WriteAllText(have, "");
        File.WriteAllText(Path.Combine(dir, "have.sldedb"), "keep");

        // One run takes both inputs and exits with 0 although neither converts. Each input gets
        // its own report named after it.
        Assert.Equal(0, Run(typeof(CDBTableData).Assembly.Location, "\"" + missing + "\" \"" + have + "\""));

        Assert.Contains("Input file: " + missing, File.ReadAllText(Path.Combine(dir, "missingReport.txt")));
        Assert.Contains("Output file: " + Path.Combine(dir, "have.sldedb") + " already exists.", File.ReadAllText(Path.Combine(dir, "haveReport.txt")));
        // The existing output is left untouched.
        Assert.Equal("keep", File.ReadAllText(Path.Combine(dir, "have.sldedb")));
    }

    [Fact]
    public void Batch_reports_a_bare_file_name_in_the_current_directory()
    {
        // A bare file name is resolved against the working directory, and the report is written
        // there.
        Assert.Equal(0, Run(typeof(CDBTableData).Assembly.Location, "missing.mdb", dir));

        // The report names the input exactly as it was given.
        Assert.Contains("Input file: missing.mdb", File.ReadAllText(Path.Combine(dir, "missingReport.txt")));
    }
}
