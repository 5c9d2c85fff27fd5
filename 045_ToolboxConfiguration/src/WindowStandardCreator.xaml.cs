/*
 * Shows a small status window while a standard is being created or deleted, with the label and
 * title chosen by the copy flag. StandardName must be set before the window is shown, because
 * OnSourceInitialized formats it into the label. When a copy closes, the new standard is read back
 * from the Standards table by name and added to the HwStandards collection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowStandardCreator.xaml
    /// </summary>
    public partial class WindowStandardCreator : Window
    {
        HwStandards _all_stds;
        bool _copy_standard;
        bool _delete_parts;
        string _standard_name;

        public WindowStandardCreator(HwStandards allStds,bool bCopy)
        {
            this.Owner = App.MainWindow;
            this.InitializeComponent();
            this._copy_standard = bCopy;
            this._all_stds      = allStds;
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            if (this._copy_standard)
            {
                ctlLabel.Content = string.Format(
                                    App.GetResourceString(ResourceStrings.msgCreatingStandard),
                                    this._standard_name);

                this.Title = App.GetResourceString(ResourceStrings.textTitleCreatingStandard);
            }
            else
            {
                ctlLabel.Content = string.Format(
                                    App.GetResourceString(ResourceStrings.msgDeletingStandard),
                                    this._standard_name);
                
                this.Title = App.GetResourceString(ResourceStrings.textTitleDeletingStandard);
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this._copy_standard)
            {
                // Single quotes are doubled so a name like Bolt's stays one SQL literal; a null
                // name queries for an empty name.
                RsStandards rsNewStandard = new RsStandards(_all_stds.Database,
                        "Select * from Standards where [name]='" + (_standard_name ?? "").Replace("'", "''") + "'",true
                        );
                // A new HwStandard is added only when the name was found in the table; otherwise
                // nothing is added.
                if (!rsNewStandard.IsEOF())
                {
                    _all_stds.Children.Add(new HwStandard(_all_stds.Database,rsNewStandard,_all_stds));
                }
            }
        }

        /// <summary>
        /// Write-only; read by OnSourceInitialized and Window_Closing.
        /// </summary>
        public string StandardName
        {
            set { this._standard_name = value; }
        }
        public bool DeleteParts
        {
            set { this._delete_parts = value; }
        }
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
    }
}
