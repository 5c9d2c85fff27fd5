/*
 * Tests the individual update steps, alone or in small groups. Run wraps the given steps in a
 * fresh package numbered 9000, registers it with the manager and processes it at once, so
 * afterwards each test can read every step's UpdateState and Status. ConverterTests reuses Run to
 * drive whole converters. Steps are added in the order passed, and several tests depend on a later
 * step seeing the files or rows an earlier one left. Each test owns a TestToolbox that xUnit
 * disposes afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ralrovik;
using sldtoolboxdata;
using Xunit;

namespace ralrovik.Tests
{
    /// <summary>
    /// The leaf steps, each run through a package processed by the update manager.
    /// </summary>
    public class StepTests : IDisposable
    {
        readonly TestToolbox _tb = new TestToolbox();

        public void Dispose()
        {
            _tb.Dispose();
        }

        internal static ToolboxUpdateFile Run(ToolboxUpdateManager manager, params ToolboxUpdate[] steps)
        {
            // A new package per call, so steps from earlier runs are never mixed in.
            ToolboxUpdateFile package = new ToolboxUpdateFile();
            package.Version = 9000;
            package.Description = "Test";
            // Added in argument order; the tests below depend on that order, for example the
            // delete that must follow the refused move.
            foreach (ToolboxUpdate step in steps)
                package.AddUpdate(step);
            // Registered before processing so ProcessUpdates finds it in the manager's list.
            manager.AddUpdatesFile(package);
            manager.ProcessUpdates(null);
            // The returned package holds the combined state: one failed step leaves it in
            // eEncounteredError, as the file step test checks.
            return package;
        }

        static bool IsReadOnly(string file)
        {
            return (File.GetAttributes(file) & FileAttributes.ReadOnly) != 0;
        }

        [Fact]
        public void FileStepsCopyMoveDeleteAndSetReadOnly()
        {
            string a = _tb.Part("iso/nuts/a.sldprt", "A_PN");
            string b = _tb.Part("iso/nuts/b.sldprt", "B_PN");
            string c = _tb.Part("iso/nuts/c.sldprt", "C_PN");
            string d = _tb.Part("iso/nuts/d.sldprt", "D_PN");
            ToolboxUpdateCopyFile copy = new ToolboxUpdateCopyFile(a, _tb.Browser + "iso/copies/a2.sldprt");
            ToolboxUpdateMoveFile move = new ToolboxUpdateMoveFile(b, _tb.Browser + "iso/moved/b.sldprt");
            // Targets d, which still exists at this point, so without Overwrite the move is
            // refused with 'already exists' and c stays.
            ToolboxUpdateMoveFile blocked = new ToolboxUpdateMoveFile(c, d);
            // Runs after the refused move, so d is removed while c remains.
            ToolboxUpdateDeleteFile delete = new ToolboxUpdateDeleteFile(d);
            ToolboxUpdateSetFileReadOnly readOnly = new ToolboxUpdateSetFileReadOnly(_tb.Browser + "iso/moved/b.sldprt");
            ToolboxUpdateFile package = Run(_tb.Manager(), copy, move, blocked, delete, readOnly);

            Assert.Equal(UpdateState.eCompleted, copy.UpdateState);
            Assert.True(File.Exists(_tb.Browser + "iso/copies/a2.sldprt"));
            // The copy also leaves its source read-only.
            Assert.True(IsReadOnly(a));
            Assert.False(File.Exists(b));
            Assert.Equal(UpdateState.eEncounteredError, blocked.UpdateState);
            Assert.Contains("already exists", blocked.Status);
            Assert.True(File.Exists(c));
            Assert.False(File.Exists(d));
            Assert.True(IsReadOnly(_tb.Browser + "iso/moved/b.sldprt"));
            // One failed step is enough for the whole package to end in error.
            Assert.Equal(UpdateState.eEncounteredError, package.UpdateState);

            blocked.Overwrite = true;
            // A step can be processed on its own with any manager; c now moves to the freed d path
            // and takes its part number with it.
            Assert.True(blocked.Process(_tb.Manager()));
            Assert.False(File.Exists(c));
            // The part number is read from the properties table of the file now at d.
            Assert.Equal("C_PN", TestToolbox.Read(d).Tables["properties"].Select("name='TBOX_PartNumberID'")[0]["value"]);
        }

        [Fact]
        public void ZipStepsAddOneFileAndExtractTheRest()
        {
            string nut = _tb.Part("tmp/nut.sldprt", "NUT_PN");
            // One part's content is stored under three entry names in a single zip.
            string zip = _tb.Zip("iso.zip", nut, "iso/nuts/hex nut_iso.sldprt", "iso/nuts/thin nut_iso.sldprt", "iso/washers/washer_iso.sldprt");
            // Destinations start with a backslash and are relative to the library; the second
            // argument is the part number.
            ToolboxUpdateAddfile add = new ToolboxUpdateAddfile("\\iso\\nuts\\hex nut_iso.sldprt", "HNUT_ISO_PN");
            ToolboxUpdateAddfile missing = new ToolboxUpdateAddfile("\\iso\\nuts\\none.sldprt", "NONE_PN");
            ToolboxUpdateExtractZip extract = new ToolboxUpdateExtractZip(zip, _tb.Browser);
            // UpdateCount counts entries still to extract: three for the whole zip, one when a
            // single entry name is given.
            Assert.Equal(3, extract.UpdateCount);
            // Built only to check its count; it is not run.
            ToolboxUpdateExtractZip one = new ToolboxUpdateExtractZip(zip, "washer_iso.sldprt", _tb.Folder + "other");
            Assert.Equal(1, one.UpdateCount);
            // The add runs first and places the hex nut read-only, yet the extract of the same
            // entry still completes.
            Run(_tb.Manager(), add, missing, extract);

            Assert.True(add.UpdateState == UpdateState.eCompleted, add.Status);
            Assert.True(IsReadOnly(_tb.Browser + "iso/nuts/hex nut_iso.sldprt"));
            Assert.Equal(UpdateState.eEncounteredError, missing.UpdateState);
            Assert.Contains("Could not find file", missing.Status);
            Assert.True(extract.UpdateState == UpdateState.eCompleted, extract.Status);
            // The count falls to zero once every entry has been extracted.
            Assert.True(extract.UpdateCount == 0, extract.Status);
            Assert.True(File.Exists(_tb.Browser + "iso/nuts/thin nut_iso.sldprt"));
            // Index 4 of the properties table holds the part number: NUT_PN shows that the washer
            // is the zipped part.
            Assert.Equal("NUT_PN", TestToolbox.Read(_tb.Browser + "iso/washers/washer_iso.sldprt").Tables["properties"].Rows[4]["value"]);
        }

        [Fact]
        public void RecordStepsChangeDeleteAddRecordsAndAddAColumn()
        {
            string part = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            // Starts read-only: the record steps must still write to it, and the flag is checked
            // again at the end.
            File.SetAttributes(part, FileAttributes.ReadOnly);
            ToolboxUpdateChangeRecordValue change = new ToolboxUpdateChangeRecordValue(part, "MainData", "size='M6'", "size", "M6x1", true);
            // Removes the M8 row; after addSingle appends one, MainData ends with two rows.
            toolboxDeleterecordvalue delete = new toolboxDeleterecordvalue(part, "MainData", "size='M8'", true);
            // Its M6x1 filter only matches because the change step ran first and renamed M6.
            ToolboxUpdateAddnewColumn column = new ToolboxUpdateAddnewColumn(part, "MainData", "size='M6x1'", "thread", "coarse", false);
            // size already exists, so instead of adding a column this writes M5 into the matched
            // row.
            ToolboxUpdateAddnewColumn existing = new ToolboxUpdateAddnewColumn(part, "MainData", "size='M6x1'", "size", "M5", false);
            ToolboxUpdateChangeRecordValue noTable = new ToolboxUpdateChangeRecordValue(part, "Missing", "x=1", "y", "z", true);
            // The last argument decides whether a missing table is an error: true fails with
            // 'Table Missing not found', false completes quietly.
            ToolboxUpdateChangeRecordValue noTableQuiet = new ToolboxUpdateChangeRecordValue(part, "Missing", "x=1", "y", "z", false);
            // FieldValue reads the database kind from the WPF application, which Mono lacks: these
            // add rows without field values.
            ToolboxUpdateAddRecord add = new ToolboxUpdateAddRecord(part, "config", "Grid_Item_Number = 210", new List<FieldValue>(), true);
            // Appends a row with no values, which shows up below as a DBNull size in the second
            // row.
            ToolboxUpdateAddMiltipleRecord addSingle = new ToolboxUpdateAddMiltipleRecord(part, "MainData", "size='M10'", new List<FieldValue>(), true);
            Run(_tb.Manager(), change, delete, column, existing, noTable, noTableQuiet, add, addSingle);

            Assert.Equal(UpdateState.eCompleted, change.UpdateState);
            Assert.Equal(UpdateState.eCompleted, delete.UpdateState);
            Assert.Equal(UpdateState.eCompleted, column.UpdateState);
            Assert.Equal(UpdateState.eCompleted, existing.UpdateState);
            Assert.Equal(UpdateState.eEncounteredError, noTable.UpdateState);
            Assert.Contains("Table Missing not found", noTable.Status);
            Assert.Equal(UpdateState.eCompleted, noTableQuiet.UpdateState);
            Assert.Equal(UpdateState.eCompleted, add.UpdateState);
            Assert.Equal(UpdateState.eCompleted, addSingle.UpdateState);
            Assert.True(IsReadOnly(part));

            DataSet ds = TestToolbox.Read(part);
            DataTable main = ds.Tables["MainData"];
            Assert.Equal(2, main.Rows.Count);
            // the existing field is set on the row the filter matched
            Assert.Equal("M5", main.Rows[0]["size"]);
            Assert.Equal("coarse", main.Rows[0]["thread"]);
            Assert.Equal(DBNull.Value, main.Rows[1]["size"]);
            DataTable config = ds.Tables["config"];
            Assert.Equal(3, config.Rows.Count);
            // The added config row is the third and holds 999 in Grid_Item_Number.
            Assert.Equal(999, config.Rows[2]["Grid_Item_Number"]);
        }

        [Fact]
        public void ChangeRecordValueFillsAnEmptyNumberField()
        {
            // diameter is a double column here, and the existing M6 row has no value in it, so the
            // step must turn the text "6" into a number.
            string part = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN", ds => ds.Tables["MainData"].Columns.Add("diameter", typeof(double)));
            ToolboxUpdateChangeRecordValue change = new ToolboxUpdateChangeRecordValue(part, "MainData", "size='M6'", "diameter", "6", true);
            Run(_tb.Manager(), change);

            Assert.True(change.UpdateState == UpdateState.eCompleted, change.Status);
            // The stored value comes back as the double 6.0, not as the string.
            Assert.Equal(6.0, TestToolbox.Read(part).Tables["MainData"].Select("size='M6'")[0]["diameter"]);
        }

        [Fact]
        public void ReplaceDatasetAndAssignCustomProperties()
        {
            string part = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            string other = _tb.Part("iso/nuts/other.sldprt", "OTHER_PN");
            DataSet replacement = TestToolbox.Read(other);
            // The other part's data plus an M12 row replaces this part's whole dataset, part
            // number included.
            replacement.Tables["MainData"].Rows.Add("M12", true);
            ToolboxUpdateReplaceDataset replace = new ToolboxUpdateReplaceDataset(replacement, part);

            CustomPropertyDefinitions existing = new CustomPropertyDefinitions();
            CustomPropertyDefinition finish = new CustomPropertyDefinition("Finish", CustomPropertyType.eText, false, false, true, false, Guid.NewGuid());
            existing.AddCustomProperty(finish);
            // A Finish property is written straight into the part before the run.
            Assert.Equal(ErrorEnums.eOk, new ToolboxStorage(part).WriteCustomProperties(ref existing));
            CustomPropertyDefinitions defs = new CustomPropertyDefinitions();
            CustomPropertyDefinition material = new CustomPropertyDefinition("Material", CustomPropertyType.eChoiceList, true, false, true, true, Guid.NewGuid());
            material.AddCustomPropertyValue("Steel", "", "AISI 1020", "steel.sldmat", 1, 0);
            defs.AddCustomProperty(material);
            ToolboxUpdateAssignCustomProperties assign = new ToolboxUpdateAssignCustomProperties(part, defs);
            // Declares assign dependent on replace, which is also passed to Run ahead of it.
            assign.AddDependency(replace);
            Run(_tb.Manager(), replace, assign);

            Assert.True(replace.UpdateState == UpdateState.eCompleted, replace.Status);
            Assert.True(assign.UpdateState == UpdateState.eCompleted, assign.Status);
            ToolboxFile file = new ToolboxFile();
            Assert.Equal(ErrorEnums.eOk, file.Load(part));
            Assert.Equal("OTHER_PN", file.PartNumberID);
            // Three rows: those taken from the other part plus the added M12.
            Assert.Equal(3, file.ItemDataSet.Tables["MainData"].Rows.Count);
            CustomPropertyDefinitions read = null;
            Assert.Equal(ErrorEnums.eOk, new ToolboxStorage(part).ReadCustomProperties(ref read));
            // Existing properties are kept and new ones are appended: Finish stays first and
            // Material follows.
            Assert.Equal(new[] { "Finish", "Material" }, new[] { read.Items[0].Name, read.Items[1].Name });
        }

        [Fact]
        public void AssignMetadataStopsAtTheRefusedDocumentManager()
        {
            string part = _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            ToolboxUpdateAssignMetadata meta = new ToolboxUpdateAssignMetadata(part);
            meta.AddMetadataItem(ToolboxProperties.IsToolboxPart, "Yes");
            // A path with no file behind it fails earlier, with 'Could not find file'.
            ToolboxUpdateAssignMetadata gone = new ToolboxUpdateAssignMetadata(_tb.Browser + "none.sldprt");
            Run(_tb.Manager(), meta, gone);

            Assert.Equal(UpdateState.eEncounteredError, meta.UpdateState);
            // The step fails with a message made of the full path and ' not processed'.
            Assert.Equal(part + " not processed", meta.Status);
            Assert.Contains("Could not find file", gone.Status);
        }

        [Fact]
        public void BuildIndexWritesANewLibraryIndex()
        {
            _tb.Part("iso/nuts/hex nut.sldprt", "HNUT_PN");
            // A bogus index that the step must replace.
            File.WriteAllText(_tb.Browser + "ToolboxFiles.index", "stale");
            ToolboxUpdateBuildIndex index = new ToolboxUpdateBuildIndex(_tb.Folder);
            Run(_tb.Manager(), index);

            Assert.Equal(UpdateState.eCompleted, index.UpdateState);
            ToolboxLibrary library = new ToolboxLibrary();
            // CheckIndexFile accepts the rewritten index.
            Assert.True(library.CheckIndexFile(_tb.Browser));
            Assert.Equal(ErrorEnums.eOk, library.Initialize(_tb.Browser));
            Assert.NotNull(library.FindToolboxByPartNumberID("HNUT_PN"));
        }
    }
}
