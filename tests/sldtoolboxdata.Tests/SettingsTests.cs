using System;
using System.IO;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ToolboxSettingsComeFromTheIniFileInTheDataLocation()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tbset" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "toolboxsettings.ini"),
                "[ToolboxSettings]\nCopyFileType=1\nCopyFileDirectory=" + folder + "\nAllowPartNumberDuplicates=True\n" +
                "[SmartFastenerSettings]\nSmartFastenerShowWasherSizes=2\nSmartFastenerBeyondNutLength=3.5\n");
            TbReg general = new TbReg("General");
            general.SetValue("Toolbox Data Location", folder);
            try
            {
                ToolboxSettings settings = new ToolboxSettings();
                Assert.True(settings.CreateParts);
                Assert.False(settings.CreateConfigs);
                Assert.True(settings.AllowDuplicatePartNumbers);
                Assert.True(settings.IsValid());
                Assert.True(settings.WasherMatchUnrestricted);
                Assert.Equal("3.5", settings.BeyondNutLength);
                Assert.Equal("1.5", settings.IntoTappedHoleLength);
            }
            finally
            {
                general.GetKey().DeleteValue("Toolbox Data Location");
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WpfRegistrySettingsFallBackToAnOlderVersion()
        {
            string subKey = "tbtest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Microsoft.Win32.RegistryKey older = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"software\solidworks\solidworks 2008\WPF\" + subKey);
            older.SetValue("Ask Regen", "0");
            try
            {
                EnvironmentCore.WpfRegistrycontrol reg = new EnvironmentCore.WpfRegistrycontrol(subKey);
                bool bAsk = true;
                Assert.True(reg.GetBoolValue("Ask Regen", ref bAsk));
                Assert.False(bAsk);
                reg.SetValue("Modal Commands", 2);
                int nModal = 0;
                Assert.True(new EnvironmentCore.WpfRegistrycontrol(subKey).GetIntValue("Modal Commands", ref nModal));
                Assert.Equal(2, nModal);
            }
            finally
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"software\solidworks\solidworks 2008\WPF\" + subKey);
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"software\solidworks\solidworks \WPF\" + subKey);
            }
        }
    }
}
