using System.IO;
using System.Linq;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class ToolboxDirectoryTests
    {
        [Fact]
        public void FolderBelowARootWithoutTrailingSeparatorIsRenamed()
        {
            using (TestLibrary testLib = new TestLibrary())
            {
                ToolboxLibrary lib = testLib.Open();
                // a first save clears the flags that the fresh index gave every item
                Assert.Equal(ErrorEnums.eOk, lib.Save(null));
                // The flags left by the first save would otherwise mix into this save, so only the
                // title change is saved here.
                ToolboxDirectory ansi = lib.ToolboxDirectory.Children.OfType<ToolboxDirectory>().Single(d => d.Title == "ansi");
                ansi.Title = "iso";
                Assert.Equal(ErrorEnums.eOk, lib.Save(null));
                // The test expects the folder on disk to follow the new title, right under the
                // library folder.
                Assert.True(Directory.Exists(Path.Combine(testLib.Folder, "iso")));
                Assert.False(lib.IsDirty);
            }
        }
    }
}
