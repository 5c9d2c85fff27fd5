using System.IO;

namespace CmdInterface
{
    /// <summary>
    /// The IContentXml interface is used access the part-number.xml file in the case of
    /// the 3DCC and the ldrblckmgr.xml file in the case of Library Feature Manager (LFM)
    /// </summary>
    public interface IContentXml
    {
        /// <summary>
        /// 3DCC content is saved from a caller-supplied XML string, while the generic save takes no
        /// argument.
        /// </summary>
        void save3DCCXmlContent(string xmlString);
        void saveGenericXmlContent();
        void load3DCCXmlContent();
        void loadGenericXmlContent();
        void savePartNumberXml();
        void loadPartNumberXml();
        /// <summary>
        /// The part-number stream is held in memory between the set and get calls.
        /// </summary>
        void setMemoryStream(MemoryStream memoryStream);
        MemoryStream getMemoryStream();
        void deletePartNumberStream();
    }
}
