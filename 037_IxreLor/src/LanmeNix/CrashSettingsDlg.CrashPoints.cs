/*
 * Fills a combo box with the locations in the crash-point dictionary iCrashes when the dialog
 * loads, and on Save hands that same dictionary back to the native host and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanmeNix
{
    public partial class CrashSettingsDlg
    {
        /// <summary>The crash points the host knows: location to crash type (null for none).</summary>
        private IDictionary<string, string> createCrashDictionary()
        {
            return NativeMethods.suCrash_getCrashPoints();
        }

        private void CrashSettingsDlg_Load(object sender, EventArgs e)
        {
            foreach (string location in iCrashes.Keys)
                comboBoxLocation.Items.Add(location);
            // Guards the empty case, since setting SelectedIndex to 0 on an empty list would
            // throw.
            if (comboBoxLocation.Items.Count > 0)
                comboBoxLocation.SelectedIndex = 0;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            NativeMethods.suCrash_setCrashPoints(iCrashes);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
