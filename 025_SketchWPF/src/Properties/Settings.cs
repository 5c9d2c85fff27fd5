/*
 * Application settings class exposing one shared instance, created on the first read of Value.
 */
using System.Configuration;

namespace SketchWPF.Properties
{
    public class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings m_Value;
        private static object m_SyncObject = new object();
        public static Settings Value
        {
            get
            {
                if (m_Value == null)
                {
                    System.Threading.Monitor.Enter(m_SyncObject);
                    // Checked again under the lock so two threads that both saw null create only
                    // one instance.
                    try { if (m_Value == null) { m_Value = new Settings(); } } finally { System.Threading.Monitor.Exit(m_SyncObject); }
                }
                return m_Value;
            }
        }
    }
}
