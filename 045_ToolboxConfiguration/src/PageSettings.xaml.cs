/*
 * One page class serves three pages: nPage decides which panel is visible, and only page 4 builds
 * the permission checkboxes. All three pages bind to App.Settings. OnSavePermissions checks the
 * entries, folds the checked boxes into an operation mask, stores mask and password in the shared
 * AccessControl and saves it immediately.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Pages 3 to 5 of the tool: user settings, permissions and smart fasteners. The settings
    /// are saved with the rest when the tool closes; permissions when confirmed here.
    /// </summary>
    public partial class PageSettings : Page
    {
        int _page;

        public PageSettings(int nPage)
        {
            InitializeComponent();
            _page = nPage;
            DataContext = App.Settings;
            // Any number other than 3, 4 or 5 collapses all three panels.
            UserSettingsPanel.Visibility = nPage == 3 ? Visibility.Visible : Visibility.Collapsed;
            PermissionsPanel.Visibility = nPage == 4 ? Visibility.Visible : Visibility.Collapsed;
            SmartFastenersPanel.Visibility = nPage == 5 ? Visibility.Visible : Visibility.Collapsed;
            if (nPage == 4)
            {
                AccessControl ac = App.ToolboxAccessControl;
                // One checkbox per AccessType value. The label drops the first character, so
                // eAllowAddParts becomes "AllowAddParts", and Tag keeps the value for saving.
                foreach (AccessType eType in Enum.GetValues(typeof(AccessType)))
                {
                    CheckBox check = new CheckBox();
                    check.Content = eType.ToString().Substring(1);
                    check.Tag = eType;
                    check.IsChecked = (ac.Operations & (int)eType) != 0;
                    OperationsList.Children.Add(check);
                }
                editSecretQuestion.Text = ac.SecretQuestion;
            }
        }

        /// <summary>
        /// Keeps the checked operations and the password (both entries must match; a password
        /// needs a question and an answer) in the database.
        /// </summary>
        private void OnSavePermissions(object sender, RoutedEventArgs e)
        {
            AccessControl ac = App.ToolboxAccessControl;
            if (editPassword.Password != editPasswordAgain.Password)
            {
                TbMessageBox.ShowByKey(ResourceStrings.errPasswordsIncorrect);
                return;
            }
            // The checks run in order; the first failure shows its message and returns before
            // anything is changed.
            if (editPassword.Password.Length > 0 && editSecretQuestion.Text.Length == 0)
            {
                TbMessageBox.ShowByKey(ResourceStrings.errNoSecretQuestion);
                return;
            }
            if (editPassword.Password.Length > 0 && editSecretAnswer.Text.Length == 0)
            {
                TbMessageBox.ShowByKey(ResourceStrings.errNoSecretQuestionAnswer);
                return;
            }
            // Example: boxes whose types are 1 and 4 give 1 | 4 = 5.
            int nOperations = 0;
            foreach (CheckBox check in OperationsList.Children)
            {
                if (check.IsChecked == true)
                    nOperations |= (int)check.Tag;
            }
            ac.Operations = nOperations;
            // Empty password entries leave the current password, question and answer as they are.
            if (editPassword.Password.Length > 0)
                ac.SetPassword(editPassword.Password, editSecretQuestion.Text, editSecretAnswer.Text);
            string sError = string.Empty;
            // The mask is saved even when the password was not changed.
            if (!ac.Save(ref sError))
                TbMessageBox.Show(sError);
        }

        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }
}
