/*
 * Downloads an XML settings document whose URL is a base, taken from the
 * PROPERTYMANAGERUPLOAD_SETTINGURL environment variable or a built-in default, followed by the
 * version string and ".xml". The text of its single serviceurl element becomes the service base
 * URL, and the page-URL getters append fixed paths to it. DTDs are ignored and no XmlResolver is
 * set while loading. The file also defines the overwritable_e choice.
 */
using System;
using System.Linq;
using System.Xml;


namespace propertyManagerUpload
{
	public class webServiceSettings_c
	{
	    const string m_serviceurlTag 		= "serviceurl";
		const string m_ContentManagerURL    = "/supplierservices/content-management.aspx";
		const string m_RegistrySupplierURL  = "/Register-New-Supplier.aspx";
		const string m_ForgetPasswordURL    = "/Supplier-Services.aspx?mode=forgotpassword";

        private XmlDocument m_xml;

		private string	m_serviceurl = null;
		private  string m_SettingURL=Environment.GetEnvironmentVariable("PROPERTYMANAGERUPLOAD_SETTINGURL") ?? "http://www.partsportal.example/configurator/SWConfigurator";

		public webServiceSettings_c(string swVersion)
		{
		  try
		  {				
				// With version "2008", the document name ends in "2008.xml"; no separator is
				// added.
				m_SettingURL+=swVersion+".xml";

				m_xml = new XmlDocument();
                m_xml.XmlResolver = null;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                using (XmlReader reader = XmlReader.Create(m_SettingURL, readerSettings))
                    m_xml.Load(reader);
                
			    // Load or network failures are rethrown to the caller by the catch below.
			    iRetriveServiceURL();
		  }				
		  catch (Exception e) 
		  {
			 throw e;
		  }
		}


        public bool isValid()
        {
            // False when the document has no serviceurl element or more than one.
            return null != m_serviceurl;
        }

        public string baseURL
        {
            get
            {
                return m_serviceurl;
            }
        }

        public string  getContentManagerURL()
		{
			// If m_serviceurl is null, concatenation yields just the path.
			return m_serviceurl+m_ContentManagerURL;
		}

		public string getRegistrySupplierURL()
		{
			return m_serviceurl+m_RegistrySupplierURL;
		}

		public string getForgetPasswordURL()
		{
			return m_serviceurl+m_ForgetPasswordURL;
		}

		private void iRetriveServiceURL()
		{
	       XmlElement elmServiceUrl = iGetElementByTagName (m_serviceurlTag);
			
		 if (null != elmServiceUrl)
		   m_serviceurl = elmServiceUrl.InnerText;

		}

	private XmlElement iGetElementByTagName(string tag)
	{
		XmlNodeList nodeList  = m_xml.GetElementsByTagName(tag);
		// Zero matches and several matches are both treated as absent.
		if (1 != nodeList.Count)   
			return null;

		return (XmlElement)nodeList.Item(0);
		}		
	}

	/// <summary>
	/// askme is 0, so it is the default value of an unset overwritable_e.
	/// </summary>
	public enum overwritable_e
	{
		askme=0,
		yes =1,
		no  =2,
	};


}
