/*
 * Application settings class that lazily creates and exposes one shared instance through Value.
 */
using System.Configuration;
using System.Runtime.CompilerServices;

namespace customPropsManaged.Properties
{
    public class Settings : System.Configuration.ApplicationSettingsBase
    {

        // Private objects
        static object m_SyncObject = new object();
        static Settings m_Value;

        public static Settings Value
        {
            get
            {
                if ((m_Value == null))
                {
                    System.Threading.Monitor.Enter(m_SyncObject);
                    // Checked again under the lock, so two threads that both saw null cannot each
                    // create an instance.
                    if ((m_Value == null))
                    {
                        try
                        {
                            m_Value = new Settings();
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(m_SyncObject);
                        }
                    }
                }
                return m_Value;
            }
        }
    }
}
