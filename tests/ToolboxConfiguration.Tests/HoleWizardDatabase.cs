/*
 * Builds a throwaway browser database for the hole-wizard tests. The constructor creates an empty
 * temporary file, opens it through DbDatabase and runs the schema and seed statements. Tests then
 * change tables with Run and read single values back with Scalar. Dispose closes the connection
 * and clears the SQLite pool before it deletes the file.
 */
using System;
using System.IO;

namespace ToolboxConfiguration.Tests
{
    /// <summary>
    /// A browser database in a temporary SQLite file with two standards that have holes and one
    /// that has none. Ansi Inch lists its subcategories in AI_TYPES; the hole rows of its bolts
    /// table are of no hole type the tool shows (hole items need the running application).
    /// </summary>
    public sealed class HoleWizardDatabase : IDisposable
    {
        public readonly string File;
        public readonly DbDatabase Db;

        public HoleWizardDatabase()
        {
            // The random eight-hex-digit suffix taken from a GUID keeps separate test databases,
            // including leftover ones, from sharing a file name.
            File = Path.Combine(Path.GetTempPath(), "swbrowser" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sldedb");
            // Writes a zero-length file so that the file exists before DbDatabase opens it.
            System.IO.File.WriteAllBytes(File, new byte[0]);
            Db = new DbDatabase(File, true);
            string error = "";
            // A failed open turns the reported error text into an exception, so the test stops
            // instead of running without a database.
            if (!Db.Open(false, ref error)) throw new InvalidOperationException(error);
            // Ansi Inch has OrderId 1 and DIN has 2, which is the order the tests expect them to
            // be listed in, and PEM Inch has HasHoles 0. Only Ansi Inch names a smart-fastener
            // table, AI_TYPE_BS, and its category row and both type rows point at that table.
            Run("create table [standards] ([key] integer primary key, [Name] text, [Enabled] boolean, [Protected] boolean, [TableNamePrefix] text, " +
                "[TypeID] text, [CategoryID] text, [SmartFastenerComponentTables] text, [HasHoles] boolean, [OrderId] integer)",
                "insert into [standards] ([Name], [Enabled], [Protected], [TableNamePrefix], [TypeID], [CategoryID], [SmartFastenerComponentTables], [HasHoles], [OrderId]) values " +
                "('DIN', 1, 1, 'DIN_', 'DIN_TYPES', 'DIN_CATEGORIES', '', 1, 2), ('Ansi Inch', 1, 1, 'AI_', 'AI_TYPES', 'AI_CATEGORIES', 'AI_TYPE_BS', 1, 1), " +
                "('PEM Inch', 1, 1, 'PEM_', 'PEM_TYPES', 'PEM_CATEGORIES', '', 0, 3)",
                "create table [AI_CATEGORIES] ([Name] text, [TypeID] text, [Enabled] boolean)",
                "insert into [AI_CATEGORIES] values ('Bolts and Screws', 'AI_TYPE_BS', 1)",
                "create table [AI_TYPES] ([ID] text, [Name] text, [CategoryID] text, [HasHoles] boolean)",
                "insert into [AI_TYPES] values ('AI_BS_SHS', 'Socket Head Screws', 'AI_TYPE_BS', 1), ('AI_BS_HB', 'Hex Bolts', 'AI_TYPE_BS', 1)",
                "create table [AI_TYPE_BS] ([ID] text, [Title] text, [PartNumberID] text, [DataTable] text, [ValidHoleTypes] integer, [Enabled] boolean)",
                "insert into [AI_TYPE_BS] values ('AI_BS_SHS', 'Socket Head Cap Screw', 'SHCSCREW_AI_BS_PN', '_cbore_size', 0, 1)",
                "create table [DIN_TYPES] ([ID] text, [CategoryID] text, [HasHoles] boolean)");
        }

        public void Run(params string[] statements)
        {
            string error = "";
            foreach (string sql in statements)
            {
                // Stops at the first statement that fails, and earlier statements of the same call
                // stay applied.
                if (!Db.ExecuteSQL(sql, ref error)) throw new InvalidOperationException(error);
            }
        }

        public object Scalar(string sql)
        {
            // Uses the underlying SQLite connection directly and returns the first column of the
            // first row; counts come back as long, which is why the tests compare with 2L.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(sql, Db.DbSQLiteConn))
                return cmd.ExecuteScalar();
        }

        public void Dispose()
        {
            Db.DbSQLiteConn.Close();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            // A delete that fails with IOException is ignored, so cleanup does not fail the test.
            try { System.IO.File.Delete(File); } catch (IOException) { }
        }
    }
}
