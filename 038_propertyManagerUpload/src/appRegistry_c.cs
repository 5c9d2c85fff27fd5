/*
 * Keeps one user name and password for the current Windows user under a subkey of
 * HKEY_CURRENT_USER, with the password saved as a DPAPI-encrypted binary value. loadRegistry
 * copies the stored values into the two fields, the properties read and change those fields, and
 * saveRegistry writes any non-null field back. Both methods return quietly, changing nothing, when
 * the parent subkey does not exist.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace propertyManagerUpload
{
    class appRegistry_c
    {
        const string m_solidWorksSubkey = @"Software\SolidWorks";
        const string m_uploadKey = @"upload3DCC";

        const string m_usernameKey = @"username";
        const string m_passwordKey = @"password";

        /// <summary>
        /// Null until loadRegistry finds a value or a setter assigns one; while null, saveRegistry
        /// leaves the stored value as it is.
        /// </summary>
        string m_username = null;
        string m_password = null;

        public void loadRegistry()
        {
            // Opened read-only; if the parent key is missing the fields keep their current values.
            RegistryKey swRegKey = Registry.CurrentUser.OpenSubKey(m_solidWorksSubkey);
            if (swRegKey == null)
            {
                return;
            }

            RegistryKey uploadKey = swRegKey.OpenSubKey(m_uploadKey);
            if (uploadKey == null)
            {
                // Nothing to read, but the parent key is still closed before returning.
                swRegKey.Close();
                return;
            }

            object usernameValue = uploadKey.GetValue(m_usernameKey);
            if (usernameValue != null)
            {
                m_username = usernameValue.ToString();
            }
            object passwordValue = uploadKey.GetValue(m_passwordKey);
            if (passwordValue != null)
            {
                // The stored value may be a binary DPAPI blob or a plain string; iReadPassword
                // handles both forms.
                m_password = iReadPassword(passwordValue);
            }
            uploadKey.Close();            
            swRegKey.Close();
        }

        public void saveRegistry()
        {
            // Opened writable so the child key can be created; only the child is ever created,
            // never this parent.
            RegistryKey swRegKey = Registry.CurrentUser.OpenSubKey(m_solidWorksSubkey, true);
            if (swRegKey == null)
            {
                return;
            }

            RegistryKey uploadKey = swRegKey.OpenSubKey(m_uploadKey, true);
            if( uploadKey == null )
            {
                uploadKey = swRegKey.CreateSubKey(m_uploadKey);
            }
            if( uploadKey == null )
            {
                swRegKey.Close();
                return;
            }
            if (m_username != null)
            {
                uploadKey.SetValue(m_usernameKey, m_username, RegistryValueKind.String);
            }
            // Encrypted with CurrentUser scope and no extra entropy, so only the same Windows
            // account can decrypt it, and iReadPassword must also pass null entropy.
            if (password != null)
            {
                byte[] protectedPassword = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
                uploadKey.SetValue(m_passwordKey, protectedPassword, RegistryValueKind.Binary);
            }
            uploadKey.Close();
            swRegKey.Close();
        }

        /// <summary>
        /// Returns ToString() for a non-binary value, the UTF-8 text for a blob that decrypts, and
        /// null when Unprotect throws, e.g. for a blob written under another account.
        /// </summary>
        private static string iReadPassword(object storedValue)
        {
            byte[] protectedPassword = storedValue as byte[];
            if (protectedPassword == null)
            {
                return storedValue.ToString();
            }
            try
            {
                byte[] plainPassword = ProtectedData.Unprotect(protectedPassword, null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(plainPassword);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        public string username
        {
            get
            {
                return m_username;
            }
            set
            {
                m_username = value;
            }
        }

        public string password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }
    }
}
