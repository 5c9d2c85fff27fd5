/*
 * Exercises the version converters against a throwaway toolbox built by TestToolbox. Each test
 * lays out part files, zips or database tables, then runs a converter as the only step of a
 * package through StepTests.Run, so the manager processes both that package and the one the
 * converter writes in the same pass. Afterwards the test checks the generated package in the
 * manager's update folder and the files and index left on disk. Generated links the two halves: it
 * asserts the package file exists and returns the matching entry from manager.Updates. xUnit
 * builds a new instance for every fact, so each test gets its own TestToolbox and nothing is
 * shared between tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using ralrovik;
using sldtoolboxdata;
using Xunit;

namespace ralrovik.Tests
{
    /// <summary>
    /// Converters run in their package by the manager: each writes the package of its steps from
    /// the library folder (and browser database), and the manager processes it in the same run.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        /// <summary>
        /// Created per test instance and disposed by xUnit after the fact, so folders and database
        /// never leak between tests.
        /// </summary>
        readonly TestToolbox _tb = new TestToolbox();

        public void Dispose()
        {
            _tb.Dispose();
        }

        static bool IsReadOnly(string file)
        {
            // A file counts as read-only when the ReadOnly bit is set, whatever other attribute
            // bits are present.
            return (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0;
        }

        ToolboxUpdateFile Generated(ToolboxUpdateManager manager, string sFilename)
        {
            // The manager's log text is the failure message, so a package that was never written
            // shows why in the test output.
            Assert.True(File.Exists(manager.ToolboxUpdateFolder + sFilename), File.ReadAllText(manager.LogFilename));
            // Single fails the test unless exactly one registered package carries this bare
            // filename.
            return manager.Updates.Single(f => f.Filename == sFilename);
        }

        [Fact]
        public void ConvertToVer1604MarksTheLibraryReadOnlyAndFixesPinGrids()
        {
            string nut = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            string pin = _tb.Part("iso/pins/parallel pin.sldprt", "PARALLEL8735_ISO_PINS_PN");
            string done = _tb.Part("iso/pins/done.sldprt", "DONE_PN");
            // Already read-only before the run, so the two read-only steps expected below belong
            // to the nut and the pin.
            File.SetAttributes(done, FileAttributes.ReadOnly);
            ToolboxUpdateManager manager = _tb.Manager();
            ConvertToVer1604 converter = new ConvertToVer1604();
            // The converter is itself the step; the manager picks up the 1605_Update.tbox it
            // writes within this same ProcessUpdates call.
            StepTests.Run(manager, converter);

            ToolboxUpdateFile package = Generated(manager, "1605_Update.tbox");
            Assert.Equal(2, package.Updates.OfType<ToolboxUpdateSetFileReadOnly>().Count());
            // Only the pin file's record changes are counted here: two of them. The nut's grid is
            // not checked.
            Assert.Equal(2, package.Updates.OfType<ToolboxUpdateChangeRecordValue>().Count(u => u.Filename.EndsWith("parallel pin.sldprt")));
            // Completed, not merely written: the manager processed the generated package within
            // this run.
            Assert.Equal(UpdateState.eCompleted, package.UpdateState);
            Assert.True(IsReadOnly(nut) && IsReadOnly(pin));
        }

        [Fact]
        public void ConvertToVer2400AddsTheMissingAnsiParts()
        {
            // A wing nut already in the library; the converter is expected to queue no add step
            // for it.
            _tb.Part("ansi inch/nuts/wing nuts/type b1 wing nut_ai.sldprt", "AI_TYPE_B1_WING_NUT_PN");
            string content = _tb.Part("tmp/nut.sldprt", "CONTENT_PN");
            // Only an inch zip is provided, holding the type A wing nut. The test still expects
            // metric add steps and a 'Could not find Zip' error in the package.
            _tb.Zip("ansi_inch.zip", content, "ansi inch/nuts/wing nuts/type a wing nut_ai.SLDPRT");
            ToolboxUpdateManager manager = _tb.Manager();
            StepTests.Run(manager, new ConvertToVer2400(_tb.Folder));

            // This converter writes a compressed package, hence the .gz name.
            ToolboxUpdateFile package = Generated(manager, "2401_Update.tbox.gz");
            toolbox2400AnsiInchupdateaddfile[] inch = package.Updates.OfType<toolbox2400AnsiInchupdateaddfile>().ToArray();
            // Destination paths start with a backslash, use backslashes throughout and keep the
            // upper-case extension of the zip entry name.
            Assert.Contains(inch, u => u.DestinationFilename == "\\ansi inch\\nuts\\wing nuts\\type a wing nut_ai.SLDPRT" && u.UpdateState == UpdateState.eCompleted);
            // The part present before the run gets no add step.
            Assert.DoesNotContain(inch, u => u.DestinationFilename.Contains("type b1 wing nut"));
            Assert.NotEmpty(package.Updates.OfType<toolbox2400AnsiMetricupdateaddfile>());
            // The completed add has placed the file from the zip into the browser folder.
            Assert.True(File.Exists(_tb.Browser + "ansi inch/nuts/wing nuts/type a wing nut_ai.SLDPRT"));
            Assert.Contains("Could not find Zip", package.ErrorString);
        }

        [Fact]
        public void ConvertToVer2400EndsWithTheIndexOfTheMovedPins()
        {
            _tb.Part("ansi inch/pins/all pins/taper pin_ai.sldprt", "TP_AI_PINS_PN");
            // An index is written before the run so the converter has a library listing the taper
            // pin.
            Assert.Equal(ErrorEnums.eOk, new ToolboxLibrary().Initialize(_tb.Browser));
            ToolboxUpdateManager manager = _tb.Manager();
            // the move is queued when the part's path holds the folder ending in a backslash
            manager.ToolboxFolder = _tb.Folder.TrimEnd('/') + "\\";
            // The converter is given the same backslash-ended folder that the manager holds.
            StepTests.Run(manager, new ConvertToVer2400(manager.ToolboxFolder));

            // The pin moves out of 'all pins' into a 'Tapered Pins' folder.
            Assert.True(File.Exists(_tb.Browser + "ansi inch/pins/Tapered Pins/taper pin_ai.sldprt"));
            ToolboxLibrary library = new ToolboxLibrary();
            // A fresh library reads the index from disk. The reopened index must already list the
            // moved path, so the run itself rewrote it.
            Assert.Equal(ErrorEnums.eOk, library.Initialize(_tb.Browser));
            // Backslashes become slashes so the comparison holds whichever separator the index
            // stores.
            Assert.EndsWith("Tapered Pins/taper pin_ai.sldprt", library.FindToolboxByPartNumberID("TP_AI_PINS_PN").Filename.Replace('\\', '/'));
        }

        [Fact]
        public void ConvertToVer1702FillsMissingNutDiameters()
        {
            // The callback adds a diameter column to MainData before the part is written. Rows are
            // given as size, a boolean column and diameter.
            string nut = _tb.Part("mil/nuts/hex nut_mil.sldprt", "HND_MIL_NUTS_PN", ds =>
            {
                DataTable main = ds.Tables["MainData"];
                main.Columns.Add("diameter", typeof(string));
                // An empty diameter, which the converter is expected to fill from the size.
                main.Rows.Add("#4", true, "");
                // Already has a diameter, which must survive the run unchanged.
                main.Rows.Add("1/2", true, "0.5");
            });
            // Only an empty version table is created in the database for this converter.
            _tb.Sql("create table [version] (CurrentVersion text)");
            ToolboxUpdateManager manager = _tb.Manager();
            StepTests.Run(manager, new ConvertToVer1702(_tb.Folder, _tb.Database));

            ToolboxUpdateFile package = Generated(manager, "1703_Update.tbox");
            Assert.Equal(UpdateState.eCompleted, package.UpdateState);
            DataTable result = TestToolbox.Read(nut).Tables["MainData"];
            // Expected value filled in for the #4 row; the 1/2 row keeps its 0.5.
            Assert.Equal("0.112", result.Select("size='#4'")[0]["diameter"]);
            Assert.Equal("0.5", result.Select("size='1/2'")[0]["diameter"]);
        }

        [Fact]
        public void ConvertToVer1600MovesPartsIntoFastenerFoldersAndRestoresMissingOnes()
        {
            string nut = _tb.Part("iso/nuts/hex nut_iso.sldprt", "HNUT_ISO_PN");
            // The hex nut's content is zipped under the thin nut's path. The database lists the
            // thin nut, but the library lacks it, so the converter restores it from iso.zip.
            _tb.Zip("iso.zip", nut, "iso/nuts/thin nut_iso.sldprt");
            // Two standards are defined. ISO is unprotected, with one Nuts category, one Hex Nuts
            // type and two nut rows. PEM is marked protected and is expected to be skipped. The
            // nut rows name their tables with '?', and the tables created carry the ISO_ prefix in
            // its place.
            _tb.Sql("create table [version] (CurrentVersion text)",
                "insert into [version] values ('16.0')",
                "create table [standards] (Name text, CategoryID text, TypeID text, IsToolbox integer, Protected integer, TableNamePrefix text, DefaultUnits text, SmartFastenerComponentTables text)",
                "insert into [standards] values ('ISO', 'ISO_Categories', 'ISO_Types', 1, 0, 'ISO_', 'Metric', '')",
                "insert into [standards] values ('PEM', 'PEM_Categories', 'PEM_Types', 1, 1, 'PEM_', 'Metric', '')",
                "create table [ISO_Categories] (Name text, TypeID text)",
                "insert into [ISO_Categories] values ('Nuts', 'ISO_NUTS')",
                "create table [ISO_Types] (id text, Name text, CategoryID text)",
                "insert into [ISO_Types] values ('HNUT', 'Hex Nuts', 'ISO_NUTS')",
                "create table [ISO_NUTS] (id text, filename text, partnumberid text, AltFilename text, title text, StackComponent text, enabled integer, PartUnits text, configurationtable text, datatable text, DataTableSortField text)",
                "insert into [ISO_NUTS] values ('HNUT', 'iso\\nuts\\hex nut_iso.sldprt', 'HNUT_ISO_PN', '', 'Hex Nut', 'False', 1, '', '?_HNUT_CFG', '?_HNUT_DATA', 'size')",
                "insert into [ISO_NUTS] values ('HNUT', 'iso\\nuts\\thin nut_iso.sldprt', 'TNUT_ISO_PN', '', 'Thin Nut', 'False', 1, '', '?_HNUT_CFG', '?_HNUT_DATA', 'size')",
                "create table [ISO_HNUT_CFG] (grid_item_number integer, grid_item_name text, grid_item_type text, controller integer, altdatasource text, valuelist text, relationfield text, orderby text, parameterid text)",
                "insert into [ISO_HNUT_CFG] values (1, 'Size', 'STRING_COMBO', 1, '', '{[size]}', '', '', '1')",
                "create table [ISO_HNUT_DATA] (enabled integer, size text)",
                "insert into [ISO_HNUT_DATA] values (1, 'M6')");
            // an index written before the run
            Assert.Equal(ErrorEnums.eOk, new ToolboxLibrary().Initialize(_tb.Browser));
            ToolboxUpdateManager manager = _tb.Manager();
            ConvertToVer1600 converter = new ConvertToVer1600(_tb.Folder, _tb.Database);
            StepTests.Run(manager, converter);

            // Packages are named per standard as 1601_Convert <name>.tbox. PEM gets none, and the
            // log records that it was ignored.
            ToolboxUpdateFile package = Generated(manager, "1601_Convert ISO.tbox");
            Assert.False(File.Exists(manager.ToolboxUpdateFolder + "1601_Convert PEM.tbox"));
            Assert.Contains("Ignoring standard PEM", File.ReadAllText(manager.LogFilename));
            // Only the hex nut exists in the library, so exactly one move is queued.
            ToolboxUpdateMoveFile move = package.Updates.OfType<ToolboxUpdateMoveFile>().Single();
            Assert.Equal(UpdateState.eCompleted, move.UpdateState);
            Assert.True(File.Exists(_tb.Browser + "iso/nuts/Hex Nuts/hex nut_iso.sldprt"));
            // Moved, not copied: nothing is left at the old path.
            Assert.False(File.Exists(nut));
            // The thin nut comes back through a single extract step. It lands in its old folder,
            // not in a type folder.
            Assert.Equal(UpdateState.eCompleted, package.Updates.OfType<ToolboxUpdateExtractZip>().Single().UpdateState);
            Assert.True(File.Exists(_tb.Browser + "iso/nuts/thin nut_iso.sldprt"));
            // the index the later converters read lists the nut where it moved to
            ToolboxLibrary library = new ToolboxLibrary();
            Assert.Equal(ErrorEnums.eOk, library.Initialize(_tb.Browser));
            Assert.EndsWith("Hex Nuts/hex nut_iso.sldprt", library.FindToolboxByPartNumberID("HNUT_ISO_PN").Filename.Replace('\\', '/'));
        }

        [Fact]
        public void ConvertToVer1600MarksThePartReplacedByItsAlternateFileAsNoToolboxPart()
        {
            _tb.Part("iso/nuts/hex nut_iso.sldprt", "HNUT_ISO_PN");
            // Both files carry the same part number. The database row names the second one as the
            // AltFilename of the first.
            _tb.Part("iso/nuts/hex nut alt_iso.sldprt", "HNUT_ISO_PN");
            _tb.Sql("create table [version] (CurrentVersion text)",
                "insert into [version] values ('16.0')",
                "create table [standards] (Name text, CategoryID text, TypeID text, IsToolbox integer, Protected integer, TableNamePrefix text, DefaultUnits text, SmartFastenerComponentTables text)",
                "insert into [standards] values ('ISO', 'ISO_Categories', 'ISO_Types', 1, 0, 'ISO_', 'Metric', '')",
                "create table [ISO_Categories] (Name text, TypeID text)",
                "insert into [ISO_Categories] values ('Nuts', 'ISO_NUTS')",
                "create table [ISO_Types] (id text, Name text, CategoryID text)",
                "insert into [ISO_Types] values ('HNUT', 'Hex Nuts', 'ISO_NUTS')",
                "create table [ISO_NUTS] (id text, filename text, partnumberid text, AltFilename text, title text, StackComponent text, enabled integer, PartUnits text, configurationtable text, datatable text, DataTableSortField text)",
                "insert into [ISO_NUTS] values ('HNUT', 'iso\\nuts\\hex nut_iso.sldprt', 'HNUT_ISO_PN', 'iso\\nuts\\hex nut alt_iso.sldprt', 'Hex Nut', 'False', 1, '', '?_HNUT_CFG', '?_HNUT_DATA', 'size')",
                "create table [ISO_HNUT_CFG] (grid_item_number integer, grid_item_name text, grid_item_type text, controller integer, altdatasource text, valuelist text, relationfield text, orderby text, parameterid text)",
                "insert into [ISO_HNUT_CFG] values (1, 'Size', 'STRING_COMBO', 1, '', '{[size]}', '', '', '1')",
                "create table [ISO_HNUT_DATA] (enabled integer, size text)",
                "insert into [ISO_HNUT_DATA] values (1, 'M6')");
            ToolboxUpdateManager manager = _tb.Manager();
            StepTests.Run(manager, new ConvertToVer1600(_tb.Folder, _tb.Database));

            // the alternate file is moved in; the original part is queued to lose its Toolbox flag
            ToolboxUpdateFile package = Generated(manager, "1601_Convert ISO.tbox");
            // The single move takes the alternate file, not the file named in the filename column.
            Assert.EndsWith("hex nut alt_iso.sldprt", package.Updates.OfType<ToolboxUpdateMoveFile>().Single().Filename);
            ToolboxUpdateAssignMetadata meta = package.Updates.OfType<ToolboxUpdateAssignMetadata>().Single();
            Assert.EndsWith("hex nut_iso.sldprt", meta.Filename.Replace('\\', '/'));
            // Exactly one metadata item is queued, checked by both name and value.
            Assert.Equal("IsToolboxPart", meta.MetadataItems.Single().Name);
            Assert.Equal("0", meta.MetadataItems.Single().Value);
        }

        [Fact]
        public void ConvertToVer1602HandlesThePartAfterABadFileOnItsOwn()
        {
            _tb.Part("iso/bolts/screw_iso.sldprt", "SHSSCREW_AI_BS_PN");
            // The last column of the standard names ISO_BOLTS as its smart fastener table. Here
            // the enabled column is stored as the text 'True' rather than as an integer.
            _tb.Sql("create table [version] (CurrentVersion text)",
                "insert into [version] values ('16.0')",
                "create table [standards] (Name text, CategoryID text, TypeID text, IsToolbox integer, Protected integer, TableNamePrefix text, DefaultUnits text, SmartFastenerComponentTables text)",
                "insert into [standards] values ('ISO', 'ISO_Categories', 'ISO_Types', 1, 0, 'ISO_', 'Metric', 'ISO_BOLTS')",
                "create table [ISO_Categories] (Name text, TypeID text)",
                "insert into [ISO_Categories] values ('Bolts', 'ISO_BOLTS')",
                "create table [ISO_Types] (id text, Name text, CategoryID text)",
                "insert into [ISO_Types] values ('HB', 'Hex Bolts', 'ISO_BOLTS')",
                "create table [ISO_BOLTS] (id text, filename text, partnumberid text, AltFilename text, title text, StackComponent text, enabled text, PartUnits text, configurationtable text, datatable text, DataTableSortField text)",
                "insert into [ISO_BOLTS] values ('HB', 'iso\\bolts\\screw_iso.sldprt', 'SHSSCREW_AI_BS_PN', '', 'Screw', 'False', 'True', '', '?_HB_CFG', '?_HB_DATA', 'size')",
                "insert into [ISO_BOLTS] values ('HB', 'iso\\bolts\\bolt_iso.sldprt', 'HBOLT_ISO_PN', '', 'Bolt', 'False', 'True', '', '?_HB_CFG', '?_HB_DATA', 'size')");
            ToolboxUpdateManager manager = _tb.Manager();
            StepTests.Run(manager, new ConvertToVer1602(_tb.Folder, _tb.Database));

            // the bolt (not yet in the library) of the smart fastener table is marked as one,
            // although the bad file came first
            ToolboxUpdateFile package = Generated(manager, "1603_Update ISO.tbox");
            // Only the presence of a record change for the bolt is checked; the screw's outcome is
            // not asserted.
            Assert.Contains(package.Updates.OfType<ToolboxUpdateChangeRecordValue>(), u => u.Filename.Contains("bolt_iso"));
        }

        [Fact]
        public void ConvertToVer1700OfTheManagerReadsTheLibraryOfTheBrowserFolder()
        {
            string bolt = _tb.Part("din/bolts/hex bolt_din.sldprt", "HBOLT_DIN_PN");
            ToolboxUpdateManager manager = _tb.Manager();
            // Set before Initialize, so the manager sets itself up as a new installation.
            manager.NewInstallation = true;
            // Initialize with null must succeed and register the manager's own packages, including
            // one with version 1700.
            Assert.True(manager.Initialize(null));
            // Single fails the test unless exactly one registered package has version 1700.
            ToolboxUpdateFile convert = manager.Updates.Single(f => f.Version == 1700);
            // The package and its first step are both set to waiting so the following
            // ProcessUpdates runs them now.
            convert.UpdateState = convert.Updates[0].UpdateState = UpdateState.eWaitingToProcess;
            manager.ProcessUpdates(null);

            // the part is under the DIN standard, a designated one: its grid gets no hidden name rows
            ToolboxUpdateFile package = Generated(manager, "1701_Update.tbox");
            Assert.Equal(UpdateState.eCompleted, package.UpdateState);
            // After the run, the bolt's config table may hold no row with grid item number 313.
            Assert.Empty(TestToolbox.Read(bolt).Tables["config"].Select("Grid_Item_Number = 313"));
        }
    }
}
