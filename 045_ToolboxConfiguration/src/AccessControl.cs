/*
 * Reads the password, secret question, answer and operation mask from the first row of sw_access
 * when the object is built, decrypting the three strings with CPWEncrypt. Save writes them back
 * encrypted. The UiAllow properties each pass one AccessType to iAllows, which grants it when no
 * password is set, after a matching Login, or when the type's bit is in Operations. SetPassword
 * and the Operations setter change only memory, so a caller must call Save for a change to
 * persist. HasLicense asks the licence client once per instance and keeps the answer.
 */
using System;
using BelnezoLicensing;
using sldtoolboxdata;

namespace ToolboxConfiguration
{

    /// <summary>
    /// Who may change what in the configuration tool. The password, its secret question and
    /// answer, and the operations allowed without the password are kept in the sw_access table,
    /// enciphered as the updater reads them. Import and export need a licence from the host's
    /// licence service.
    /// </summary>
    public class AccessControl
    {
        /// <summary>
        /// Kept after the constructor because Save may still have to create the table.
        /// </summary>
        DbDatabase _db;
        /// <summary>
        /// Bit mask of AccessType values, combined with bitwise OR.
        /// </summary>
        int _operations;
        string _password = string.Empty;
        string _secret_question = string.Empty;
        string _secret_answer = string.Empty;
        /// <summary>
        /// Changed only by Login and SetPassword.
        /// </summary>
        bool _logged_in;
        /// <summary>
        /// Guards HasLicense so the licence client is created, and a refusal shown, at most once
        /// per instance.
        /// </summary>
        bool _license_checked;
        bool _has_license;

        public AccessControl(DbDatabase db)
        {
            _db = db;
            // Without the table every field keeps its default, so PasswordSet is false and iAllows
            // grants every operation.
            if (db.TableExists("sw_access"))
            {
                using (DbRecordset rs = new DbRecordset(db))
                {
                    // Only the first row is read; an empty table leaves the defaults as they are.
                    if (rs.Open("Select * from sw_access", true) && !rs.IsEOF())
                    {
                        _operations = rs.GetFieldValueInt("operations");
                        _password = CPWEncrypt.DecryptString(rs.GetFieldValue("field1"));
                        _secret_question = CPWEncrypt.DecryptString(rs.GetFieldValue("field2"));
                        _secret_answer = CPWEncrypt.DecryptString(rs.GetFieldValue("field3"));
                    }
                }
            }
        }

        /// <summary>
        /// Asks the licence service once; a refusal shows its message the first time.
        /// </summary>
        public bool HasLicense
        {
            get
            {
                if (!_license_checked)
                {
                    // Set before the attempt, so a failed initialisation or an exception is not
                    // retried on the next read and its message appears only once.
                    _license_checked = true;
                    // This default remains when Initialize succeeds but Checkout returns false.
                    ResourceStrings eError = ResourceStrings.errMsgLicenceCheckout;
                    try
                    {
                        LicenseClient client = new LicenseClient();
                        if (!client.Initialize())
                            eError = ResourceStrings.errMsgLicenceInit;
                        else
                            _has_license = client.Checkout("Toolbox");
                    }
                    catch (Exception)
                    {
                        eError = ResourceStrings.errMsgLicenceException;
                    }
                    // Reached after an initialisation failure, a refused checkout or an exception,
                    // each with its own message.
                    if (!_has_license)
                        TbMessageBox.ShowByKey(eError);
                }
                return _has_license;
            }
        }

        public bool PasswordSet
        {
            get { return !string.IsNullOrEmpty(_password); }
        }

        public bool LoggedIn
        {
            get { return _logged_in; }
        }

        /// <summary>
        /// Bits of AccessType allowed without the password.
        /// </summary>
        public int Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        public bool UiAllowEditContent
        {
            get { return iAllows(AccessType.eAllowEditContent); }
        }

        public bool UiAllowEditFavorites
        {
            get { return iAllows(AccessType.eAllowEditFavorites); }
        }

        public bool UiAllowAddParts
        {
            get { return iAllows(AccessType.eAllowAddParts); }
        }

        public bool UiAllowConfigureSettings
        {
            get { return iAllows(AccessType.eAllowConfigureSettings); }
        }

        public string SecretQuestion
        {
            get { return _secret_question; }
        }

        public bool Login(string sPassword)
        {
            // Exact, case-sensitive comparison. A wrong password also clears an earlier login, and
            // with no password set an empty string logs in.
            _logged_in = sPassword == _password;
            return _logged_in;
        }

        /// <summary>
        /// Shows the password when the answer matches the secret answer, ignoring case.
        /// </summary>
        public void ShowPassword(string sAnswer)
        {
            tbConfigureApp app = System.Windows.Application.Current as tbConfigureApp;
            // The answer is compared ignoring case, so "Blue" matches "blue". With no password
            // set, the incorrect-hint message is shown whatever the answer is.
            if (PasswordSet && string.Compare(sAnswer, _secret_answer, true) == 0)
                TbMessageBox.Show(string.Format(app.GetResourceString(ResourceStrings.msgPassword), _password));
            else
                TbMessageBox.ShowByKey(ResourceStrings.msgPasswordHintIncorrect);
        }

        /// <summary>
        /// An empty password removes the protection. The caller saves afterwards.
        /// </summary>
        public void SetPassword(string sPassword, string sSecretQuestion, string sSecretAnswer)
        {
            _password = sPassword ?? string.Empty;
            _secret_question = sSecretQuestion ?? string.Empty;
            _secret_answer = sSecretAnswer ?? string.Empty;
            // Whoever sets a password stays logged in, so iAllows does not lock them out. For an
            // empty password this is false, but iAllows still grants everything because
            // PasswordSet is false.
            _logged_in = PasswordSet;
        }

        /// <summary>
        /// Writes the one row of sw_access, creating the table when it is missing.
        /// </summary>
        public bool Save(ref string sError)
        {
            if (!_db.TableExists("sw_access"))
            {
                string sSQL = "Create table [sw_access] ([operations] int, [field1] varchar(255), [field2] varchar(255), [field3] varchar(255), [key] COUNTER PRIMARY KEY)";
                if (!_db.ExecuteSQL(sSQL, ref sError))
                    return false;
            }
            using (DbRecordset rs = new DbRecordset(_db))
            {
                if (!rs.Open("Select * from sw_access", false))
                {
                    sError = rs.ErrorMessage;
                    return false;
                }
                // An empty table gets a new row, otherwise the first row is edited, so the table
                // keeps a single row.
                if (rs.IsEOF())
                    rs.AddNew();
                else
                    rs.Edit();
                rs.SetFieldValue("operations", _operations);
                rs.SetFieldValue("field1", CPWEncrypt.EncryptString(_password));
                rs.SetFieldValue("field2", CPWEncrypt.EncryptString(_secret_question));
                rs.SetFieldValue("field3", CPWEncrypt.EncryptString(_secret_answer));
                if (!rs.Update())
                {
                    sError = rs.ErrorMessage;
                    return false;
                }
            }
            return true;
        }

        bool iAllows(AccessType eType)
        {
            // Example with a password set and no login: _operations 6 and a type valued 2 give 6 &
            // 2 = 2, so the operation is allowed; a type valued 1 gives 0, so it is denied.
            return !PasswordSet || _logged_in || (_operations & (int)eType) != 0;
        }
    }
}
