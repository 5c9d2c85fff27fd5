/*
 * Tests how ToolboxSettings and the registry wrappers get their values. A helper writes an ini
 * into a temporary folder and points the General key's data location at it while one check runs.
 * It then deletes the folder. Other tests write under a random subkey and check that the key path
 * carries the program version. They also check that WpfRegistrycontrol reads a value that exists
 * only under the older 2008 key.
 */
using System;
using System.IO;
using sldtoolboxdata;
using Xunit;

namespace sldtoolboxdata.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Runs check on settings read from a data location whose toolboxsettings.ini holds ini.
        /// </summary>
        static void WithSettingsFrom(string ini, Action<ToolboxSettings> check)
        {
            // The random eight-character suffix keeps repeated or parallel runs from sharing one
            // folder.
            string folder = Path.Combine(Path.GetTempPath(), "tbset" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            // The {folder} placeholder is replaced so that an ini can name the temporary folder
            // itself, for example as CopyFileDirectory.
            File.WriteAllText(Path.Combine(folder, "toolboxsettings.ini"), ini.Replace("{folder}", folder));
            TbReg general = new TbReg("General");
            try
            {
                // The data location is set inside this using block and ToolboxSettings is built
                // after it, so the settings read the ini in the temporary folder.
                using (new SavedRegistryValues(general.GetKey, "Toolbox Data Location"))
                {
                    general.SetValue("Toolbox Data Location", folder);
                    check(new ToolboxSettings());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ToolboxSettingsComeFromTheIniFileInTheDataLocation()
        {
            WithSettingsFrom("[ToolboxSettings]\nCopyFileType=1\nCopyFileDirectory={folder}\nAllowPartNumberDuplicates=True\n" +
                "[SmartFastenerSettings]\nSmartFastenerShowWasherSizes=2\nSmartFastenerBeyondNutLength=3.5\n", settings =>
            {
                // With CopyFileType=1 the test expects parts to be created but not configurations.
                Assert.True(settings.CreateParts);
                Assert.False(settings.CreateConfigs);
                Assert.True(settings.AllowDuplicatePartNumbers);
                Assert.True(settings.IsValid());
                // SmartFastenerShowWasherSizes=2 is expected to select the unrestricted washer
                // option.
                Assert.True(settings.WasherMatchUnrestricted);
                Assert.Equal("3.5", settings.BeyondNutLength);
                // IntoTappedHoleLength is absent from the ini, so 1.5 is the value expected when
                // nothing is given.
                Assert.Equal("1.5", settings.IntoTappedHoleLength);
            });
        }

        [Fact]
        public void UncheckingAWasherOptionKeepsTheOneTheUserChose()
        {
            WithSettingsFrom("[SmartFastenerSettings]\nSmartFastenerShowWasherSizes=0\n", settings =>
            {
                // a radio group sets the new option and clears the old one
                settings.WasherMatchGreaterThanTolerance = true;
                // Clearing the other two options after the new one is set must not clear the new
                // one.
                settings.WasherMatchExact = false;
                settings.WasherMatchUnrestricted = false;
                Assert.True(settings.WasherMatchGreaterThanTolerance);
            });
        }

        [Fact]
        public void SettingsAreReadFromTheKeyOfTheProgramVersion()
        {
            string subKey = "tbtest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TbReg reg = new TbReg(subKey);
            reg.SetValue("Toolbox Data Location", "C:\\tb");
            // HKEY_CURRENT_USER\software\<app>\<app> <version>\<subkey>
            string[] path = reg.GetKey().Name.Split('\\');
            try
            {
                Assert.Equal(path[2] + " 2026", path[3]);
                string sValue = "";
                Assert.True(new TbReg(subKey).GetStringValue("Toolbox Data Location", ref sValue));
                Assert.Equal("C:\\tb", sValue);
            }
            finally
            {
                // Joining from index 1 drops the hive name, so only the random subkey's tree is
                // deleted relative to HKEY_CURRENT_USER.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(string.Join("\\", path, 1, path.Length - 1));
            }
        }

        [Fact]
        public void WpfRegistrySettingsFallBackToAnOlderVersion()
        {
            string subKey = "tbtest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            EnvironmentCore.WpfRegistrycontrol reg = new EnvironmentCore.WpfRegistrycontrol(subKey);
            reg.SetValue("Modal Commands", 2);
            // the same key under the 2008 version: software\<app>\<app> 2008\WPF\<subkey>
            string[] current = reg.GetKey().Name.Split('\\');
            // Only the version segment is swapped, which gives software, app, "app 2008", WPF and
            // the subkey.
            string older = string.Join("\\", current[1], current[2], current[2] + " 2008", current[4], current[5]);
            // Ask Regen is written only under the older key, so reading it proves the fallback.
            // The string "0" is expected to read as false.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(older).SetValue("Ask Regen", "0");
            try
            {
                bool bAsk = true;
                Assert.True(reg.GetBoolValue("Ask Regen", ref bAsk));
                Assert.False(bAsk);
                int nModal = 0;
                // A fresh instance must find Modal Commands under the current key.
                Assert.True(new EnvironmentCore.WpfRegistrycontrol(subKey).GetIntValue("Modal Commands", ref nModal));
                Assert.Equal(2, nModal);
            }
            finally
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(older);
                // A count of 5 takes segments 1 to 5, from software down to the random subkey.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(string.Join("\\", current, 1, 5));
            }
        }
    }
}
