/*
 * Each test opens a ToolboxLibrary over a fresh TestLibrary and reaches parts as ToolboxFile
 * objects, looked up by part number id or by file name. The tests cover indexing, size and length
 * solving, listing every configuration, and a choice-list custom property that multiplies
 * configurations. They also cover raw ToolboxStorage reads and writes. Tests that save reload the
 * part with a new ToolboxFile, so the checked values come from the file and not from memory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class LibraryTests : IDisposable
    {
        readonly TestLibrary _lib = new TestLibrary();

        public void Dispose()
        {
            _lib.Dispose();
        }

        [Fact]
        public void InitializeIndexesThePartFilesAndFindsThemByPartNumber()
        {
            ToolboxLibrary lib = _lib.Open();
            // Initialize writes ToolboxFiles.index in the library root; the second Open below
            // reads it back.
            Assert.True(File.Exists(Path.Combine(_lib.Folder, "ToolboxFiles.index")));
            ToolboxFile bolt = (ToolboxFile)lib.LoadByPartNumberID("BOLT_PN");
            Assert.Equal("Hex Bolt", bolt.Title);
            // Slashes are normalised because the library may report the file name with
            // backslashes.
            Assert.Equal(_lib.BoltFile, bolt.Filename.Replace('\\', '/'));
            // the file without toolbox data is left out; the user part got a random part number id
            Assert.Null(lib.LoadByFileName("plain.sldprt"));
            ToolboxFile user = (ToolboxFile)lib.LoadByFileName("userpart.sldprt");
            Assert.True(user.IsUserPart);
            Assert.EndsWith("_PN", user.PartNumberID);

            // a second library reads the saved index
            Assert.Equal("Hex Bolt", ((ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN")).Title);
            // A folder that does not exist gives eInvalidFolder.
            Assert.Equal(ErrorEnums.eInvalidFolder, new ToolboxLibrary().Initialize(Path.Combine(_lib.Folder, "missing")));
        }

        [Fact]
        public void SolverPicksSizeAndLength()
        {
            ToolboxSolver solver = ((ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN")).Solver;
            // The M8 lengths are 20, 25 and 30. For 24, which no row has, false picks the 20 below
            // and true the 25 above.
            Assert.Equal(ErrorEnums.eOk, solver.SolveForSizeAndLength("M8", 24, false, ""));
            Assert.Equal("M8 x 20", solver.GetSolve(0).ConfigElements.ConfigName);
            Assert.Equal(ErrorEnums.eOk, solver.SolveForSizeAndLength("M8", 24, true, ""));
            Assert.Equal("M8 x 25", solver.GetSolve(0).ConfigElements.ConfigName);
            // Element 0 is the length rule, whose Dimension column names Length@Sketch1; its value
            // comes back as the string "25".
            IConfigElement length = solver.GetSolve(0).ConfigElements.GetElement(0);
            Assert.Equal("Length@Sketch1", length.FeatureName);
            Assert.Equal("25", length.FeatureValue);
            // M10 is not in Bolt_Size, so the size is not found.
            Assert.Equal(ErrorEnums.eSizeNotFound, solver.SolveForSize("M10"));
            // restoring saved grid values gives back the same configuration
            Assert.Equal(ErrorEnums.eOk, solver.Restore("1=M6^2=20^999="));
            Assert.Equal("M6 x 20", solver.GetSolve(0).ConfigElements.ConfigName);
        }

        [Fact]
        public void SolveAllConfigsListsEveryCombination()
        {
            ToolboxSolver solver = ((ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN")).Solver;
            List<string> names = new List<string>();
            Assert.Equal(ErrorEnums.eOk, solver.SolveAllConfigs(null, solve => names.Add(solve.ConfigElements.ConfigName)));
            // The order follows the OrderBy columns, not row order: M6 before M8, and 20, 25, 30.
            // The disabled size M5 drops its M5 x 10 row.
            Assert.Equal(new[] { "M6 x 16", "M6 x 20", "M8 x 20", "M8 x 25", "M8 x 30" }, names);
        }

        [Fact]
        public void ChoiceListPropertyWithAConfigurationPerValueMultipliesConfigurations()
        {
            ToolboxFile bolt = (ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN");
            CustomPropertyDefinition finish = new CustomPropertyDefinition("Finish", CustomPropertyType.eChoiceList, true, true, true, false, Guid.NewGuid());
            // Zinc is marked default, which is the value a size-only solve picks below.
            finish.AddCustomPropertyValue("Zinc", "-ZN", "", "", 1, 0).Default = true;
            finish.AddCustomPropertyValue("Plain", "-PL", "", "", 2, 1);
            bolt.CustomPropertyDefinitions = new CustomPropertyDefinitions();
            Assert.Equal(ErrorEnums.eOk, bolt.ApplyCustomProperty(finish));
            bolt.ResetSolver();

            ToolboxSolver solver = bolt.Solver;
            List<string> names = new List<string>();
            Assert.Equal(ErrorEnums.eOk, solver.SolveAllConfigs(null, solve => names.Add(solve.ConfigElements.ConfigName)));
            // Five size and length combinations times two finishes gives 10. Each combination
            // appears with Zinc then Plain, and the value suffix is appended to the name.
            Assert.Equal(10, names.Count);
            Assert.Equal(new[] { "M6 x 16-ZN", "M6 x 16-PL" }, names.GetRange(0, 2));
            // A size-only solve takes the first M8 length, 20, and the default finish. That is why
            // both the grid values and the name carry Zinc.
            Assert.Equal(ErrorEnums.eOk, solver.SolveForSize("M8"));
            IToolboxSolve solve = solver.GetSolve(0);
            Assert.Contains("Finish=Zinc", solve.GridValues);
            Assert.Equal("M8 x 20-ZN", solve.ConfigElements.ConfigName);
        }

        [Fact]
        public void SaveWritesTitleAndPartNumbersIntoThePartFile()
        {
            ToolboxFile bolt = (ToolboxFile)_lib.Open().LoadByPartNumberID("BOLT_PN");
            bolt.Title = "Hex Bolt ISO";
            // The arguments are part number, description, configuration name and grid values.
            Assert.Equal(ErrorEnums.eOk, bolt.PartNumbers.Add("4711", "bolt m8x20", "M8 x 20", "1=M8^2=20"));
            Assert.Equal(ErrorEnums.eOk, bolt.Save());
            // A successful Save leaves no dirty flags.
            Assert.Equal(ToolboxDirtyFlags.None, bolt.Dirty);

            ToolboxFile reloaded = new ToolboxFile();
            Assert.Equal(ErrorEnums.eOk, reloaded.Load(_lib.BoltFile));
            Assert.Equal("Hex Bolt ISO", reloaded.Title);
            Assert.Equal("4711", reloaded.PartNumbers.GetPartNumberByConfigName("M8 x 20").PartNumberValue);
            // Solving the reloaded part to M8 x 20 brings up the stored description.
            Assert.Equal(ErrorEnums.eOk, reloaded.Solver.SolveForSizeAndLength("M8", 20, false, ""));
            Assert.Equal("bolt m8x20", reloaded.Solver.GetSolve(0).PartNumber.Description);
        }

        [Fact]
        public void PartNumberTypedInTheConfigurationGridIsSavedWithThePart()
        {
            ToolboxLibrary lib = _lib.Open();
            ToolboxFile bolt = (ToolboxFile)lib.LoadByPartNumberID("BOLT_PN");
            ToolboxSolver solver = bolt.Solver;
            Assert.Equal(ErrorEnums.eOk, solver.SolveAllConfigs(null, null));
            int nGridValues = solver.GetColumn(ColumnType.colGridValues);
            // The grid values string includes 999=name. Single fails unless exactly one row
            // matches.
            System.Data.DataRow row = solver.SolveTable.Rows.Cast<System.Data.DataRow>().Single(r => r[nGridValues].ToString() == "1=M8^2=25^999=M8 x 25");
            row[solver.GetColumn(ColumnType.colPartNumber)] = "4712";
            // what the page does when the grid reports an edit
            bolt.PartNumbers.Dirty = true;
            // The library's dirty state follows the part-number flag set just above.
            Assert.True(lib.IsDirty);
            Assert.Equal(ErrorEnums.eOk, bolt.Save());

            ToolboxFile reloaded = new ToolboxFile();
            Assert.Equal(ErrorEnums.eOk, reloaded.Load(_lib.BoltFile));
            Assert.Equal("4712", reloaded.PartNumbers.GetPartNumberByConfigName("M8 x 25").PartNumberValue);
        }

        [Fact]
        public void StorageWithoutToolboxDataReportsItAndCustomPropertiesRoundTrip()
        {
            // plain.sldprt is a compound file with no toolbox data, so it reports
            // eFailedToLoadMetadata. A missing file reports eFailedToFindFile instead.
            ToolboxStorage plain = new ToolboxStorage(Path.Combine(_lib.Folder, "ansi", "plain.sldprt"));
            System.Data.DataSet ds = null;
            Assert.False(plain.HasToolboxStorage());
            Assert.Equal(ErrorEnums.eFailedToLoadMetadata, plain.ReadDataset(ref ds));
            Assert.Equal(ErrorEnums.eFailedToFindFile, new ToolboxStorage(Path.Combine(_lib.Folder, "none.sldprt")).ReadDataset(ref ds));

            CustomPropertyDefinitions defs = new CustomPropertyDefinitions();
            CustomPropertyDefinition material = new CustomPropertyDefinition("Material", CustomPropertyType.eChoiceList, true, false, true, true, Guid.NewGuid());
            material.AddCustomPropertyValue("Steel", "", "AISI 1020", "steel.sldmat", 1, 0);
            defs.AddCustomProperty(material);
            ToolboxStorage bolt = new ToolboxStorage(_lib.BoltFile);
            // Custom properties are written into the bolt's storage and read back into a new
            // object; the material name survives the trip. The toolbox data is still detected
            // afterwards.
            Assert.Equal(ErrorEnums.eOk, bolt.WriteCustomProperties(ref defs));
            CustomPropertyDefinitions read = null;
            Assert.Equal(ErrorEnums.eOk, bolt.ReadCustomProperties(ref read));
            Assert.Equal("AISI 1020", read.Items[0].GetValue(0).MaterialName);
            Assert.True(bolt.HasToolboxStorage());
        }
    }
}
