/*
 * Reads and writes the running application's settings, dialog values and folder paths through the
 * HostSettings static calls, each on the settings object of the running application, and shows a
 * folder picker. Setting keys come in as ints and are cast to RegKey_e with no range check.
 */
using System;
using CmdInterface;
using static HostSettings;

namespace CouplingBase
{
    unsafe public partial class EnvironmentCoupler_c
    {
        //
        //  See IEnvironmentCoupler: the selection colours are settings one after another.
        //
        virtual public int GetColor(SwColor color)
        {
            // The enum sum picks a setting by its offset: a colour whose value is 2 reads the
            // setting two places after swSelectionColor1.
            int value = swSettingsGetIntValue(swGetSettings(swGetApp()),
                BelnezoSettingsUtils.RegKey_e.swSelectionColor1 + (int)color, 0, 0, 0, 0, -1);
            GC.KeepAlive(this);
            return value;
        }

        virtual public string GetStringRegEntry(int regKey)
        {
            return swSettingsGetStringValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey);
        }

        virtual public void SetStringRegEntry(int regKey, string value)
        {
            swSetStringValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey, value);
        }

        virtual public bool GetBoolDlgEntry(string dlgKey, string regKey)
        {
            return swDialogGetBoolValue(dlgKey, regKey);
        }

        virtual public string getFolders(int folderType)
        {
            return swGetFolders(swGetApp(), folderType);
        }

        virtual public string getBendTablePath()
        {
            // Goes through GetStringRegEntry, so a derived class that overrides that method also
            // changes this path.
            return GetStringRegEntry((int)BelnezoSettingsUtils.RegKey_e.swBendTableFolder);
        }

        /// <summary>
        /// Lets the user pick a folder under rootFolder; returns 1 and the folder in selFolder when
        /// one was picked, else 0 and selFolder unchanged.
        /// </summary>
        virtual public int showFileBrowserDialog(string rootFolder, ref string selFolder)
        {
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                // The dialog opens at the earlier pick when there is one, else at rootFolder; the
                // using block disposes the dialog on both returns.
                dialog.SelectedPath = string.IsNullOrEmpty(selFolder) ? rootFolder : selFolder;
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return 0;
                selFolder = dialog.SelectedPath;
                return 1;
            }
        }
    }
}
