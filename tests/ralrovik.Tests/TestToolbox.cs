/*
 * Sets up a throwaway toolbox on disk and a manager aimed at it. Part builds a hex-nut dataset,
 * lets the caller change it, and writes it through ToolboxStorage; Read gets a dataset back the
 * same way. Zip, Sql and Manager fill in the media folder, the browser database and the manager's
 * paths. Dispose clears file attributes before deleting, since update steps can leave part files
 * read-only.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using OpenMcdf;
using ralrovik;
using sldtoolboxdata;

namespace ralrovik.Tests
{
    /// <summary>
    /// A toolbox installation in a temporary folder: part files (compound files holding a toolbox
    /// dataset) under browser\, the SQLite browser database under lang\english\ and an
    /// installation media folder for zip files. Paths end in a separator, as the updater expects.
    /// </summary>
    public sealed class TestToolbox : IDisposable
    {
        public readonly string Folder;
        public readonly string Browser;
        public readonly string Media;
        public readonly string Database;

        public TestToolbox()
        {
            // Eight hex characters of a GUID. The trailing '/' lets later paths be built by plain
            // concatenation.
            Folder = Path.Combine(Path.GetTempPath(), "tbupd" + Guid.NewGuid().ToString("N").Substring(0, 8)) + "/";
            Browser = Folder + "browser/";
            Media = Folder + "media/";
            // Only the folder is created here; the database file appears when Sql first opens it.
            Database = Folder + "lang/english/swbrowser.sldedb";
            Directory.CreateDirectory(Browser);
            Directory.CreateDirectory(Media);
            Directory.CreateDirectory(Path.GetDirectoryName(Database));
        }

        /// <summary>
        /// A hex nut part: properties, a config grid with rules 1 and 999, and MainData sizes.
        /// </summary>
        public string Part(string sRelative, string sPartNumberID, Action<DataSet> change = null)
        {
            string file = Browser + sRelative;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            DataSet ds = new DataSet("part");
            DataTable props = ds.Tables.Add("properties");
            props.Columns.Add("name", typeof(string));
            props.Columns.Add("value", typeof(string));
            props.Rows.Add("IsToolboxPart", "Yes");
            props.Rows.Add("TBOX_Title", "Hex Nut");
            props.Rows.Add("TBOX_Enabled", "True");
            props.Rows.Add("TBOX_ComponentType", "20");
            props.Rows.Add("TBOX_PartNumberID", sPartNumberID);
            props.Rows.Add("TBOX_Unit", "MM");
            DataTable config = ds.Tables.Add("config");
            config.Columns.Add("Grid_Item_Number", typeof(int));
            foreach (string col in new[] { "Grid_Item_Name", "Grid_Item_Type", "AltDataSource", "ValueList", "RelationField", "OrderBy", "ParameterID", "Dimension", "OnFeatures", "OffFeatures" })
                config.Columns.Add(col, typeof(string));
            config.Columns.Add("Controller", typeof(bool));
            config.Columns.Add("NoUnitConversion", typeof(bool));
            // Rule 1 is the controller taking sizes from MainData. Rule 999 is the hidden
            // configuration name, '{<Grid1>}', so the configurations are named M6 and M8.
            config.Rows.Add(1, "Size", "STRING_COMBO", "MainData", "{[size]}", "", "size", "1", "", "", "", true, false);
            config.Rows.Add(999, "Configuration Name", "HIDDEN", "", "{<Grid1>}", "", "", "999", "", "", "", false, false);
            DataTable main = ds.Tables.Add("MainData");
            main.Columns.Add("size", typeof(string));
            main.Columns.Add("Enabled", typeof(bool));
            main.Rows.Add("M6", true);
            main.Rows.Add("M8", true);
            if (change != null)
                change(ds);
            // An empty compound file is created and closed first; WriteDataset then writes into
            // it. Any result but eOk throws.
            using (RootStorage.Create(file)) { }
            if (new ToolboxStorage(file).WriteDataset(ref ds) != ErrorEnums.eOk)
                throw new InvalidOperationException("part not written");
            return file;
        }

        /// <summary>
        /// Throws unless the read returns eOk. ManagerTests uses it to feed a part's dataset into a
        /// replace step.
        /// </summary>
        public static DataSet Read(string file)
        {
            DataSet ds = null;
            if (new ToolboxStorage(file).ReadDataset(ref ds) != ErrorEnums.eOk)
                throw new InvalidOperationException("dataset not read");
            return ds;
        }

        /// <summary>
        /// A zip in the media folder whose entries are copies of the given file.
        /// </summary>
        public string Zip(string sZipName, string sContentFile, params string[] entries)
        {
            string zip = Media + sZipName;
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string entry in entries)
                    archive.CreateEntryFromFile(sContentFile, entry);
            }
            return zip;
        }

        /// <summary>
        /// Runs statements on the browser database (created on first use).
        /// </summary>
        public void Sql(params string[] statements)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Database))
            {
                conn.Open();
                foreach (string sql in statements)
                    using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                        cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The update folder path is only set here; tests that save packages create it themselves.
        /// </summary>
        public ToolboxUpdateManager Manager()
        {
            ToolboxUpdateManager manager = new ToolboxUpdateManager();
            manager.UseSQLiteDB = true;
            manager.RunAutomatically = true;
            manager.ToolboxFolder = Folder;
            manager.ToolboxUpdateFolder = Folder + "updates/";
            manager.ZipFileFolder = Media;
            manager.ToolboxDatabaseFilename = Database;
            return manager;
        }

        public void Dispose()
        {
            // Read-only files left by update steps would stop the recursive delete, so every file
            // is reset to Normal first.
            foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, FileAttributes.Normal);
            Directory.Delete(Folder, true);
        }
    }
}
