/*
 * Tests ToolboxSettings against a throwaway browser database and the per-user registry key under
 * ToolboxSettings.REG_PATH. Registry writes happen inside a SavedRegistryValues scope built from
 * the names in Written. Whether toolbox or smart-fastener settings are shared or per-user is read
 * from the database, and a later instance reads back what Save stored. A failed Save leaves the
 * shared table in place; a successful per-user Save drops it.
 */
using System.IO;
using sldtoolboxdata;
using sldtoolboxdata.Tests;
using Xunit;

namespace ContentBase.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Every registry value name the tests cause Save to write, handed to SavedRegistryValues
        /// for each test's scope.
        /// </summary>
        static readonly string[] Written = { "CopyFileType", "CopyFileDirectory", "ShowAsCompNameInFeatMgr", "ShowAsDescInBOM", "ShowAsPartNumInBOM",
            "AllowPartNumberDuplicates", "ReadOnlyFlagDocuments", "SmartFastenerShowWasherSizes", "SmartFastenerStackChange", "SmartFastenerLengthChange",
            "SmartFastenerShowWasherSizesTolPerc", "SmartFastenerBeyondNutLength", "SmartFastenerIntoTappedHoleLength", "GenericFastener_Unknown" };

        [Fact]
        public void PerUserSettingsDropTheSharedTableAndComeBackFromTheRegistry()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                // A single column is enough, because the table only has to exist.
                browser.Run("create table [SW_ToolboxSettings] ([CreatePartMode] int)");
                // ResourceString returns the enum name, so a Save error comes back as its key,
                // such as "errCopyPartFolderDoesNotExist".
                ToolboxSettings settings = new ToolboxSettings(browser.Db) { AllStandards = new ListStandards(), ResourceString = e => e.ToString() };
                // the table's presence, not a stored flag, selects the shared settings
                Assert.True(settings.GlobalToolboxSettings);
                // The same table leaves the smart-fastener settings per-user, so the two scopes
                // are decided separately.
                Assert.False(settings.GlobalSFSettings);
                using (new SavedRegistryValues(new TbReg(ToolboxSettings.REG_PATH).GetKey, Written))
                {
                    string error = "";
                    settings.LocalToolboxSettings = true;
                    settings.CreateParts = true;
                    settings.copyPartFolder = Path.Combine(Path.GetTempPath(), "missing-folder-for-parts");
                    // Save refuses a copy folder that does not exist and keeps the shared table.
                    Assert.False(settings.Save(ref error));
                    Assert.Equal("errCopyPartFolderDoesNotExist", error);
                    Assert.True(browser.Db.TableExists("SW_ToolboxSettings"));

                    settings.copyPartFolder = Path.GetTempPath();
                    settings.WasherMatchExact = true;
                    settings.BeyondNutLength = "3";
                    Assert.True(settings.Save(ref error), error);
                    // The successful per-user save removes the shared table, which is what makes
                    // the reread instance local.
                    Assert.False(browser.Db.TableExists("SW_ToolboxSettings"));

                    // A fresh instance shows which values were persisted, as opposed to held in
                    // memory.
                    ToolboxSettings reread = new ToolboxSettings(browser.Db) { AllStandards = new ListStandards() };
                    Assert.True(reread.LocalToolboxSettings);
                    Assert.True(reread.CreateParts);
                    Assert.False(reread.CreateConfigs);
                    Assert.Equal(Path.GetTempPath(), reread.copyPartFolder);
                    Assert.True(reread.WasherMatchExact);
                    Assert.Equal("3", reread.BeyondNutLength);
                    // Freshly loaded settings start clean.
                    Assert.False(reread.IsDirty);
                }
            }
        }

        [Fact]
        public void APerUserSaveKeepsTheStoredGenericFastener()
        {
            const string stored = "AM_CATEGORIES~AM_TYPE_BS~AM_BS_SHS~SHCSCREW_AM_BS_PN";
            using (BrowserDatabase browser = new BrowserDatabase())
            using (new SavedRegistryValues(new TbReg(ToolboxSettings.REG_PATH).GetKey, Written))
            {
                TbReg reg = new TbReg(ToolboxSettings.REG_PATH);
                // The stored value is put in place before the settings load, so Save must carry it
                // through unchanged.
                reg.SetValue("GenericFastener_Unknown", stored);
                ToolboxSettings settings = new ToolboxSettings(browser.Db) { AllStandards = new ListStandards() };
                // No shared table exists here, so the smart-fastener settings are per-user.
                Assert.True(settings.LocalSFSettings);
                settings.StackChange = true;
                string error = "";
                Assert.True(settings.Save(ref error), error);

                string value = "";
                Assert.True(reg.GetStringValue("GenericFastener_Unknown", ref value));
                Assert.Equal(stored, value);
            }
        }

        [Fact]
        public void UncheckingAWasherOptionKeepsTheOneTheUserChose()
        {
            using (BrowserDatabase browser = new BrowserDatabase())
            {
                // No registry scope is opened because this test never saves.
                ToolboxSettings settings = new ToolboxSettings(browser.Db) { AllStandards = new ListStandards() };
                // a radio group sets the new option and clears the old one
                settings.WasherMatchGreaterThanTolerance = true;
                // Clearing options that are already off must not clear the one just chosen.
                settings.WasherMatchExact = false;
                settings.WasherMatchUnrestricted = false;
                Assert.True(settings.WasherMatchGreaterThanTolerance);
            }
        }
    }
}
