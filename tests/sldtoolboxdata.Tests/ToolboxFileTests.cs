/*
 * Checks that loading a part path that does not exist, with no vault and the most-recent option,
 * returns the failed-to-find-file code.
 */
using System.IO;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class ToolboxFileTests
    {
        [Fact]
        public void LoadWithoutVaultReportsAMissingFile()
        {
            string sMissing = Path.Combine(Path.GetTempPath(), "missing-toolbox-part.sldprt");
            Assert.Equal(ErrorEnums.eFailedToFindFile, new ToolboxFile().Load(sMissing, null, GetLatestOptions.eMostRecent));
        }
    }
}
