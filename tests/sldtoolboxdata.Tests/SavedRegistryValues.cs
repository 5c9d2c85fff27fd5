using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace sldtoolboxdata.Tests
{
    /// <summary>
    /// Keeps the user's values of a registry key across a test that writes them: Dispose puts
    /// back each value that was there and removes each that was not. The key is opened through
    /// the code under test (null while it does not exist).
    /// </summary>
    public sealed class SavedRegistryValues : IDisposable
    {
        readonly Func<RegistryKey> _key;
        readonly Dictionary<string, KeyValuePair<object, RegistryValueKind>> _saved = new Dictionary<string, KeyValuePair<object, RegistryValueKind>>();

        public SavedRegistryValues(Func<RegistryKey> key, params string[] names)
        {
            _key = key;
            using (RegistryKey k = key())
            {
                foreach (string name in names)
                {
                    object value = k == null ? null : k.GetValue(name, null, RegistryValueOptions.DoNotExpandEnvironmentNames);
                    _saved[name] = new KeyValuePair<object, RegistryValueKind>(value, value == null ? RegistryValueKind.Unknown : k.GetValueKind(name));
                }
            }
        }

        public void Dispose()
        {
            using (RegistryKey k = _key())
            {
                if (k == null) return;
                foreach (KeyValuePair<string, KeyValuePair<object, RegistryValueKind>> saved in _saved)
                {
                    if (saved.Value.Key == null)
                        k.DeleteValue(saved.Key, false);
                    else
                        k.SetValue(saved.Key, saved.Value.Key, saved.Value.Value);
                }
            }
        }
    }
}
