/*
 * Gathers the application's settings: the user's credentials, which are delegated to
 * appRegistry_c, a list of resource dictionary URIs, an overwrite mode, and web-service URLs taken
 * from a webServiceSettings_c built for one version string. setSWVersion must be called before
 * baseURL or any URL getter, because m_wsSettings stays null until then; isValid reports whether
 * that has happened and whether those settings are valid. load and save touch only the
 * credentials; the URI list and overwrite mode are not persisted here.
 */
using System.Collections.Generic;

namespace propertyManagerUpload
{
    public class appSettings_c
    {
        appRegistry_c m_registry = new appRegistry_c();
        System.Collections.Generic.List<string> m_resourceDictionaryURIArray = new System.Collections.Generic.List<string>();

        webServiceSettings_c m_wsSettings;
        overwritable_e m_overwritable;
        string m_swVersion;

        public appSettings_c()
        {
            // siteoforigin pack URIs resolve against the folder the application was launched from;
            // these two always come first, and setStringDictionaryURI appends after them.
            m_resourceDictionaryURIArray.Add("pack://siteoforigin:,,,/PMResourceDictionary.xaml");
            m_resourceDictionaryURIArray.Add("pack://siteoforigin:,,,/featureicondictionary.xaml");
        }

        public void setSWVersion(string swVersion)
        {
            m_swVersion = swVersion;
            // Each call replaces the previous web-service settings object.
            m_wsSettings = new webServiceSettings_c(swVersion);
        }

        public void load()
        {
            m_registry.loadRegistry();
        }
        public void save()
        {
            m_registry.saveRegistry();
        }

        public bool isValid()
        {
            return m_swVersion != null &&
                m_wsSettings != null && m_wsSettings.isValid();
        }

        public string baseURL
        {
            get
            {
                // Dereferences m_wsSettings directly, so this getter and the URL methods below
                // fail if setSWVersion has not run.
                return m_wsSettings.baseURL;
            }
        }

        public string getContentManagerURL()
        {
            return m_wsSettings.getContentManagerURL();
        }

        public string getRegistrySupplierURL()
        {
            return m_wsSettings.getRegistrySupplierURL();
        }

        public string getForgetPasswordURL()
        {
            return m_wsSettings.getForgetPasswordURL();
        }

        public void setStringDictionaryURI(string stringDictionaryURI)
        {
            // Appends without checking for duplicates; adding the same URI twice puts it in the
            // list twice.
            m_resourceDictionaryURIArray.Add(stringDictionaryURI);
        }
        public System.Collections.Generic.List<string> resourceDictionaryURIArray
        {
            get
            {
                // Returns the live list, so a caller's changes alter these settings.
                return m_resourceDictionaryURIArray;
            }
        }

        public string username
        {
            get
            {
                // Passes straight through to the registry object; a changed value reaches the
                // registry only when save is called.
                return m_registry.username;
            }
            set
            {
                m_registry.username = value;
            }
        }

        public string password
        {
            get
            {
                return m_registry.password;
            }
            set
            {
                m_registry.password = value;
            }
        }
        public overwritable_e overwritable
        {
            get
            {
                return m_overwritable;
            }
            set
            {
                m_overwritable = value;
            }
        }
    }
}
