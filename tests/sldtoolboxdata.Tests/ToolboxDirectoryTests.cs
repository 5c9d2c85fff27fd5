/*
 * Tests that saving a library renames a retitled folder on disk and that pasting an item onto a
 * part leaves the tree unchanged. Each test works on a TestLibrary that is disposed at the end.
 */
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
                // Exactly one child folder titled ansi is expected, so Single throws if there are
                // none or several.
                ToolboxDirectory ansi = lib.ToolboxDirectory.Children.OfType<ToolboxDirectory>().Single(d => d.Title == "ansi");
                ansi.Title = "iso";
                Assert.Equal(ErrorEnums.eOk, lib.Save(null));
                // Retitling the folder and saving must rename it on disk under the library folder
                // and leave the library clean.
                Assert.True(Directory.Exists(Path.Combine(testLib.Folder, "iso")));
                Assert.False(lib.IsDirty);
            }
        }

        [Fact]
        public void ItemCutAndPastedOntoAPartStaysInItsFolder()
        {
            using (TestLibrary testLib = new TestLibrary())
            {
                ToolboxLibrary lib = testLib.Open();
                ToolboxDirectory root = lib.ToolboxDirectory;
                ToolboxFile user = root.Children.OfType<ToolboxFile>().Single(f => f.IsUserPart);
                // The index is recorded so the test can confirm that the refused paste did not
                // move the item.
                int nIndex = root.Children.IndexOf(user);
                ToolboxFile bolt = (ToolboxFile)lib.LoadByPartNumberID("BOLT_PN");
                // a part takes no children, so the paste is refused
                Assert.Same(user, bolt.PasteItem(user, string.Empty, true));
                Assert.Equal(nIndex, root.Children.IndexOf(user));
                Assert.Same(root, user.Parent);
                Assert.Empty(bolt.Children);
            }
        }
    }
}
