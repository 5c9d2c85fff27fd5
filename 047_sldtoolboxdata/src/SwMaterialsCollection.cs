using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace sldtoolboxdata
{
    /// <summary>
    /// The names of the materials in the host's material databases (*.sldmat XML files) of a
    /// folder, offered for one value of a material custom property.
    /// </summary>
    public class SwMaterialsCollection : List<string>
    {
        public SwMaterialsCollection(string sMaterialPath, CustomPropertyValue propertyValue)
        {
            if (!Directory.Exists(sMaterialPath))
                return;
            foreach (string sFile in Directory.GetFiles(sMaterialPath, "*.sldmat"))
            {
                XmlDocument doc = new XmlDocument();
                try
                {
                    doc.Load(sFile);
                }
                catch (XmlException)
                {
                    continue;
                }
                foreach (XmlElement material in doc.SelectNodes("//*[local-name()='material']"))
                {
                    if (material.HasAttribute("name"))
                        Add(material.GetAttribute("name"));
                }
            }
        }
    }
}
