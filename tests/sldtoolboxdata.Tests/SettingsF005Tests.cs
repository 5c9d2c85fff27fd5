using System;
using System.IO;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class SettingsF005Tests
    {
        [Fact]
        public void UncheckingAWasherOptionKeepsTheOneTheUserChose()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tbset" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "toolboxsettings.ini"), "[SmartFastenerSettings]\nSmartFastenerShowWasherSizes=0\n");
            TbReg general = new TbReg("General");
            try
            {
                using (new SavedRegistryValues(general.GetKey, "Toolbox Data Location"))
                {
                    general.SetValue("Toolbox Data Location", folder);
                    ToolboxSettings settings = new ToolboxSettings();
                    // a radio group sets the new option and clears the old one
                    settings.WasherMatchGreaterThanTolerance = true;
                    settings.WasherMatchExact = false;
                    settings.WasherMatchUnrestricted = false;
                    Assert.True(settings.WasherMatchGreaterThanTolerance);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
