/*
 * Builds a SQLite browser database for the ContentBase tests. The constructor creates an empty
 * file under a random name, opens it, and runs the schema and the sample rows. Run executes
 * statements a test adds before LoadScrew reads the fastener by its part number ID. Dispose closes
 * the connection, clears the connection pools and deletes the file.
 */
using System;
using System.IO;

namespace ContentBase.Tests
{
    /// <summary>
    /// A browser database in a temporary SQLite file: the Ansi Inch socket head cap screw with
    /// rules for size, length (by size), finish (only offered for M8) and configuration name.
    /// </summary>
    public sealed class BrowserDatabase : IDisposable
    {
        public readonly string File;
        public readonly DbDatabase Db;

        public BrowserDatabase()
        {
            // Eight hex characters of a fresh GUID give each instance its own file.
            File = Path.Combine(Path.GetTempPath(), "swbrowser" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".sldedb");
            // An empty file is written first, so the database opens an existing file.
            System.IO.File.WriteAllBytes(File, new byte[0]);
            Db = new DbDatabase(File, true);
            string error = "";
            // A failed open throws with the error text reported by Open.
            if (!Db.Open(false, ref error)) throw new InvalidOperationException(error);
            // Rule 2's relationfield ties length rows to the chosen size through <Grid1>. Rule 3's
            // conditional type makes the finish a combo for M8 and hides it for M6. Rule 999
            // builds the name from grids 1 and 2. Rows with enabled 0 (size M5 and the M8 length
            // 30) are expected not to be offered.
            Run("create table [AI_TYPE_BS] ([id] text, [PartNumberID] text, [Name] text, [ConfigurationTable] text, [DataTable] text, [Enabled] boolean)",
                "insert into [AI_TYPE_BS] values ('AI_BS_SHS', 'SHCSCREW_AI_BS_PN', 'Socket Head Cap Screw', '_SHCS_CFG', '_SHCS', 1)",
                "create table [AI_SHCS_CFG] ([grid_item_number] integer, [grid_item_name] text, [grid_item_type] text, [controller] boolean, [dimension] text, " +
                "[onfeatures] text, [offfeatures] text, [parameterid] text, [valuelist] text, [relationfield] text, [altdatasource] text)",
                "insert into [AI_SHCS_CFG] values (1, 'Size', 'STRING_COMBO', 1, '', '', '', '', '{[size]}', '', '')",
                "insert into [AI_SHCS_CFG] values (2, 'Length', 'NUMERIC_COMBO', 0, 'Length@Sketch1', '', '', '24', '{[length]}', '[size=<Grid1>]', '_SHCS_LEN')",
                "insert into [AI_SHCS_CFG] values (3, 'Finish', '$IF$<Grid1>=M8:string_combo|<Grid1>=M6:hidden$ENDIF$', 0, '', '', '', '', '{[finish]}', '', '_FIN')",
                "insert into [AI_SHCS_CFG] values (999, 'Configuration Name', 'HIDDEN', 0, '', '', '', '', '{<Grid1> x <Grid2>}', '', '')",
                "create table [AI_SHCS] ([enabled] boolean, [size] text)",
                "insert into [AI_SHCS] values (1, 'M6'), (1, 'M8'), (0, 'M5')",
                "create table [AI_SHCS_LEN] ([enabled] boolean, [size] text, [length] text)",
                "insert into [AI_SHCS_LEN] values (1, 'M6', '16'), (1, 'M6', '20'), (1, 'M8', '20'), (1, 'M8', '25'), (0, 'M8', '30')",
                "create table [AI_FIN] ([enabled] boolean, [finish] text)",
                "insert into [AI_FIN] values (1, 'Plain'), (1, 'Zinc')");
        }

        public void Run(params string[] statements)
        {
            string error = "";
            foreach (string sql in statements)
            {
                // Stops at the first failing statement; statements before it stay applied.
                if (!Db.ExecuteSQL(sql, ref error)) throw new InvalidOperationException(error);
            }
        }

        public Fastener LoadScrew()
        {
            FastenerDataset dataset = new FastenerDataset("SHCSCREW_AI_BS_PN");
            // A false Load becomes an exception, so a test fails at loading instead of later.
            if (!dataset.Load(Db, "Ansi Inch", "AI_", "AI_TYPE_BS")) throw new InvalidOperationException("not loaded");
            return new Fastener(dataset);
        }

        public void Dispose()
        {
            Db.DbSQLiteConn.Close();
            // Pools are cleared after closing so that no pooled connection holds the file; a
            // failed delete is ignored.
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            try { System.IO.File.Delete(File); } catch (IOException) { }
        }
    }
}
