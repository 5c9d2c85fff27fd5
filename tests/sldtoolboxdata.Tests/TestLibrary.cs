/*
 * The constructor writes three files. BoltDataSet goes to ansi/hexbolt.sldprt. The root holds a
 * user part from ToolboxFile.CreateUserFile with rows Short and Long. ansi/plain.sldprt is an
 * empty compound file. WritePart creates the empty compound file and writes a dataset into it,
 * throwing through Assert on any result but eOk. Open initialises a new ToolboxLibrary over the
 * folder on each call.
 */
using System;
using System.Data;
using System.IO;
using OpenMcdf;
using sldtoolboxdata;

namespace sldtoolboxdata.Tests
{
    /// <summary>
    /// A small toolbox library in a temporary folder: a bolt whose rules pick a size and a length,
    /// a user part, and a part file without toolbox data. The datasets are written through
    /// ToolboxStorage into otherwise empty compound files.
    /// </summary>
    public sealed class TestLibrary : IDisposable
    {
        public readonly string Folder;
        public readonly string BoltFile;
        public readonly string UserFile;

        public TestLibrary()
        {
            // Eight hex characters of a GUID; unlike TestToolbox, paths here are built with
            // Path.Combine and carry no trailing separator.
            Folder = Path.Combine(Path.GetTempPath(), "tblib" + Guid.NewGuid().ToString("N").Substring(0, 8));
            string ansi = Path.Combine(Folder, "ansi");
            Directory.CreateDirectory(ansi);
            BoltFile = Path.Combine(ansi, "hexbolt.sldprt");
            UserFile = Path.Combine(Folder, "userpart.sldprt");
            WritePart(BoltFile, BoltDataSet());
            ErrorEnums eRet = ErrorEnums.eOk;
            // Two rows are added to the UserLib_Data table of the dataset that CreateUserFile
            // builds, before the part is written.
            ToolboxFile user = ToolboxFile.CreateUserFile(UserFile, ref eRet);
            DataTable configs = user.ItemDataSet.Tables["UserLib_Data"];
            configs.Rows.Add("Short", true);
            configs.Rows.Add("Long", true);
            WritePart(UserFile, user.ItemDataSet);
            using (RootStorage.Create(Path.Combine(ansi, "plain.sldprt"))) { }
        }

        public static void WritePart(string sFile, DataSet ds)
        {
            using (RootStorage.Create(sFile)) { }
            Assert(new ToolboxStorage(sFile).WriteDataset(ref ds));
        }

        /// <summary>
        /// A local helper, not xUnit's Assert, so it also works in the constructor; it throws with
        /// the enum name.
        /// </summary>
        static void Assert(ErrorEnums e)
        {
            if (e != ErrorEnums.eOk) throw new InvalidOperationException(e.ToString());
        }

        static DataSet BoltDataSet()
        {
            DataSet ds = new DataSet("bolt");
            DataTable config = ds.Tables.Add("config");
            foreach (string col in new[] { "Grid_Item_Name", "Grid_Item_Type", "Dimension", "AltDataSource", "ValueList", "RelationField", "OnFeatures", "OffFeatures", "OrderBy", "ParameterID" })
                config.Columns.Add(col, typeof(string));
            config.Columns.Add("Grid_Item_Number", typeof(int));
            config.Columns.Add("Controller", typeof(bool));
            config.Columns.Add("NoUnitConversion", typeof(bool));
            // Rule 1, the controller, lists sizes from Bolt_Size. Rule 2 lists lengths from
            // Bolt_Length filtered by [size=<Grid1>] and drives Length@Sketch1. Rule 999 names the
            // configuration '{<Grid1> x <Grid2>}', so M8 and 25 give "M8 x 25".
            AddRule(config, 1, "Size", "STRING_COMBO", true, "Bolt_Size", "{[size]}", "", "", "size", "1");
            AddRule(config, 2, "Length", "NUMERIC_COMBO", false, "Bolt_Length", "{[length]}", "[size=<Grid1>]", "Length@Sketch1", "length", "22");
            AddRule(config, 999, "Configuration Name", "HIDDEN", false, "", "{<Grid1> x <Grid2>}", "", "", "", "999");

            DataTable sizes = ds.Tables.Add("Bolt_Size");
            sizes.Columns.Add("size", typeof(string));
            sizes.Columns.Add("Enabled", typeof(bool));
            // M8 comes before M6 here, so the solver's size ordering is visible in the tests. M5
            // is disabled.
            sizes.Rows.Add("M8", true);
            sizes.Rows.Add("M6", true);
            sizes.Rows.Add("M5", false);
            DataTable lengths = ds.Tables.Add("Bolt_Length");
            lengths.Columns.Add("size", typeof(string));
            lengths.Columns.Add("length", typeof(string));
            lengths.Columns.Add("Enabled", typeof(bool));
            // Lengths are out of order, 30 before 20 and 25, so OrderBy shows in the results. The
            // M5 10 row is enabled, but its size is not.
            foreach (string s in new[] { "M6 16", "M6 20", "M8 30", "M8 20", "M8 25", "M5 10" })
                lengths.Rows.Add(s.Split(' ')[0], s.Split(' ')[1], true);

            DataTable props = ds.Tables.Add("properties");
            props.Columns.Add("name", typeof(string));
            props.Columns.Add("value", typeof(string));
            props.Rows.Add("IsToolboxPart", "Yes");
            props.Rows.Add("TBOX_Title", "Hex Bolt");
            props.Rows.Add("TBOX_Enabled", "True");
            props.Rows.Add("TBOX_ComponentType", "10");
            props.Rows.Add("TBOX_PartNumberID", "BOLT_PN");
            props.Rows.Add("TBOX_Unit", "MM");
            return ds;
        }

        /// <summary>
        /// The parameter order differs from the column order. NoUnitConversion is always false.
        /// </summary>
        static void AddRule(DataTable config, int nId, string sName, string sType, bool bController, string sTable,
            string sValues, string sRelation, string sDimension, string sOrderBy, string sParameterID)
        {
            DataRow row = config.NewRow();
            row["Grid_Item_Number"] = nId;
            row["Grid_Item_Name"] = sName;
            row["Grid_Item_Type"] = sType;
            row["Controller"] = bController;
            row["NoUnitConversion"] = false;
            row["AltDataSource"] = sTable;
            row["ValueList"] = sValues;
            row["RelationField"] = sRelation;
            row["Dimension"] = sDimension;
            row["OrderBy"] = sOrderBy;
            row["ParameterID"] = sParameterID;
            config.Rows.Add(row);
        }

        public ToolboxLibrary Open()
        {
            ToolboxLibrary lib = new ToolboxLibrary();
            Assert(lib.Initialize(Folder));
            return lib;
        }

        public void Dispose()
        {
            // IOException is ignored, so a file still in use leaves the folder behind instead of
            // failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
