/*
 * Checks how a library index and a part's custom properties are read back from binary streams. The
 * first test saves an index, backdates its write time and reopens the library, showing the saved
 * file is read and not rebuilt. The other two tests put a serialized UnrelatedRecord where an
 * index or the CustomProperties stream belongs. They then use the record's static counter to show
 * that reading never constructs it.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using OpenMcdf;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    /// <summary>
    /// A plain serializable type that is no part of a toolbox index; it counts how often a
    /// stream brought one to life.
    /// </summary>
    [Serializable]
    public class UnrelatedRecord
    {
        /// <summary>
        /// Static, so it accumulates across every test in the process; tests compare it before and
        /// after rather than against zero.
        /// </summary>
        public static int Restored;

        /// <summary>
        /// The formatter calls this after restoring an instance, so each materialized record raises
        /// the count by one.
        /// </summary>
        [OnDeserialized]
        void Counted(StreamingContext context)
        {
            Restored++;
        }
    }

    public class IndexLoadTests
    {
        [Fact]
        public void ASavedIndexIsReadBackInsteadOfBeingRebuilt()
        {
            using (TestLibrary testLib = new TestLibrary())
            {
                ToolboxLibrary lib = testLib.Open();
                ToolboxFile bolt = (ToolboxFile)lib.LoadByPartNumberID("BOLT_PN");
                CustomPropertyDefinition finish = new CustomPropertyDefinition("Finish", CustomPropertyType.eChoiceList, true, true, true, false, Guid.NewGuid());
                finish.AddCustomPropertyValue("Zinc", "-ZN", "", "", 1, 0);
                bolt.CustomPropertyDefinitions = new CustomPropertyDefinitions();
                Assert.Equal(ErrorEnums.eOk, bolt.ApplyCustomProperty(finish));
                Assert.Equal(ErrorEnums.eOk, lib.Save(null));
                string sIndex = Path.Combine(testLib.Folder, "ToolboxFiles.index");
                // A fixed past time; if reopening rewrote the index, the timestamp would move off
                // it.
                DateTime written = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                File.SetLastWriteTimeUtc(sIndex, written);

                ToolboxLibrary reopened = testLib.Open();
                // a rebuilt index would have been written again
                Assert.Equal(written, File.GetLastWriteTimeUtc(sIndex));
                ToolboxFile reread = (ToolboxFile)reopened.LoadByPartNumberID("BOLT_PN");
                Assert.Equal("Hex Bolt", reread.Title);
                // The custom property applied before saving comes back through the saved index.
                Assert.Equal("Finish", reread.CustomPropertyDefinitions.Items[0].Name);
            }
        }

        [Fact]
        public void AnIndexHoldingAnotherTypeIsNotMaterialized()
        {
            using (TestLibrary testLib = new TestLibrary())
            {
                using (Stream stream = File.Create(Path.Combine(testLib.Folder, "ToolboxFiles.index")))
                {
                    // The index file holds a wholly different serialized type.
                    new BinaryFormatter().Serialize(stream, new UnrelatedRecord());
                }
                int nBefore = UnrelatedRecord.Restored;
                // the unreadable index is replaced by a fresh one
                Assert.Equal("Hex Bolt", ((ToolboxFile)testLib.Open().LoadByPartNumberID("BOLT_PN")).Title);
                // An unchanged counter means no UnrelatedRecord was constructed while the index
                // was read.
                Assert.Equal(nBefore, UnrelatedRecord.Restored);
            }
        }

        [Fact]
        public void CustomPropertiesHoldingAnotherTypeAreNotMaterialized()
        {
            using (TestLibrary testLib = new TestLibrary())
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, new UnrelatedRecord());
                    // Opens the part as a compound file and overwrites the CustomProperties stream
                    // inside ThirdPtyStore/swTboxData with the foreign object.
                    using (RootStorage root = RootStorage.Open(testLib.BoltFile, FileMode.Open, FileAccess.ReadWrite))
                    {
                        Storage tbStorage = root.OpenStorage("ThirdPtyStore").OpenStorage("swTboxData");
                        using (CfbStream stream = tbStorage.CreateStream("CustomProperties"))
                        {
                            stream.Write(ms.ToArray(), 0, (int)ms.Length);
                        }
                        root.Flush();
                    }
                }
                int nBefore = UnrelatedRecord.Restored;
                CustomPropertyDefinitions read = null;
                // Reading reports eExceptionCaught rather than handing back the foreign object,
                // and read gets no definitions.
                Assert.Equal(ErrorEnums.eExceptionCaught, new ToolboxStorage(testLib.BoltFile).ReadCustomProperties(ref read));
                Assert.Equal(nBefore, UnrelatedRecord.Restored);
            }
        }
    }
}
