/*
 * Runs a two-step upload from the window: login_Click hands the typed user, the password and any
 * chosen supplier to a background loginWorker_c. login_Completed keeps the returned session, fills
 * the supplier box and saves the credentials to App.settings. upload_Click then passes that
 * session, the supplier and the chosen file to an uploadWorker_c, whose progress drives the
 * progress bar. cancel_Click asks the running upload to stop through m_upload, which
 * upload_Completed clears. The login and upload buttons are disabled while either worker runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace propertyManagerUpload
{
    /// <summary>
    /// Logs the user in to a supplier catalogue with loginWorker_c, then uploads a model file to it
    /// with uploadWorker_c.
    /// </summary>
    public partial class uploadWindow : Window
    {
        /// <summary>
        /// Handed to the login worker; after a successful login it is read as the user's suppliers,
        /// and index 0 is the default one.
        /// </summary>
        List<supplier_c> m_suppliers = new List<supplier_c>();
        supplier_c m_supplier;
        /// <summary>
        /// Session returned by the last login, or null after a failed one.
        /// </summary>
        string m_session;
        string m_user;
        uploadWorker_c m_upload;

        public uploadWindow()
        {
            InitializeComponent();
            // Prefilled from saved settings, which login_Completed rewrites after each successful
            // login.
            userBox.Text = App.settings.username;
            passwordBox.Password = App.settings.password;
        }

        private void login_Click(object sender, RoutedEventArgs e)
        {
            // With no supplier chosen the worker looks the user's suppliers up and logs in to the
            // first; a chosen one is logged in to directly.
            m_supplier = supplierBox.SelectedItem as supplier_c;
            m_user = userBox.Text;
            loginWorker_c login = new loginWorker_c(m_suppliers, m_supplier == null ? null : m_supplier.name, m_user, passwordBox.Password);
            login.RunWorkerCompleted += login_Completed;
            loginButton.IsEnabled = uploadButton.IsEnabled = false;
            statusText.Text = "Logging in...";
            login.RunWorkerAsync();
        }

        private void login_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            loginButton.IsEnabled = true;
            // A result that is not a string counts as a failed login, the same as an error.
            m_session = e.Error == null ? e.Result as string : null;
            if (m_session == null)
            {
                statusText.Text = e.Error != null ? e.Error.Message : "Login failed.";
                return;
            }
            // No supplier was chosen, so the worker logged in to the first one in the list.
            if (m_supplier == null)
                m_supplier = m_suppliers[0];
            // A fresh array gives the box a new ItemsSource value on every login, so it rebuilds
            // its items even though m_suppliers stays the same list object.
            supplierBox.ItemsSource = m_suppliers.ToArray();
            supplierBox.SelectedItem = m_supplier;
            App.settings.username = m_user;
            App.settings.password = passwordBox.Password;
            App.settings.save();
            uploadButton.IsEnabled = true;
            statusText.Text = "Logged in to " + m_supplier.name + ".";
        }

        private void browse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            if (dialog.ShowDialog(this) == true)
                fileBox.Text = dialog.FileName;
        }

        private void upload_Click(object sender, RoutedEventArgs e)
        {
            // Uses the session and supplier kept by login_Completed.
            m_upload = new uploadWorker_c(m_session, m_supplier.name, m_supplier.id, m_user, fileBox.Text);
            // BackgroundWorker raises ProgressChanged on the thread that called RunWorkerAsync,
            // here the UI thread, so the bar can be set directly.
            m_upload.ProgressChanged += (s, p) => progressBar.Value = p.ProgressPercentage;
            m_upload.RunWorkerCompleted += upload_Completed;
            progressBar.Value = 0;
            loginButton.IsEnabled = uploadButton.IsEnabled = false;
            cancelButton.IsEnabled = true;
            statusText.Text = "Uploading...";
            m_upload.RunWorkerAsync();
        }

        private void upload_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cleared so that cancel_Click has nothing to cancel once the upload is over.
            m_upload = null;
            loginButton.IsEnabled = uploadButton.IsEnabled = true;
            cancelButton.IsEnabled = false;
            // An error takes precedence over cancellation when the message is chosen.
            statusText.Text = e.Error != null ? e.Error.Message : e.Cancelled ? "Upload cancelled." : "Upload complete.";
        }

        private void cancel_Click(object sender, RoutedEventArgs e)
        {
            if (m_upload != null)
                m_upload.CancelAsync();
        }
    }
}
