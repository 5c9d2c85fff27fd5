/*
 * Identity and context record that XmlSerializer writes into the XML file packed with each upload.
 * DoSend sets every property except UserName, setting MachineIPName only when the host lookup
 * returns an entry. FileInfoDataList carries one FileInfoData per uploaded file.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace swfeedback
{
    #region IdInfo Class
    [Serializable]
    public class IdInfo
    {
        private string strSerialNumber;
        private string strMachineName;
        private string strMachineIPName;
        private string strUsageID;
        /// <summary>
        /// DoSend never sets this, so it stays null and the user name is not written to the record.
        /// </summary>
        private string strUserName;
        private string strProductName;
        private string strProductVersion;
        private string strEmailAddress;
        private string strSender;
        private string strFileList;
        /// <summary>
        /// Braced GUID of an asynchronous send, or empty for a synchronous one; it matches the
        /// prefix of the uploaded file names.
        /// </summary>
        private string strGuidPrefix;
        public string SerialNumber
        {
            get { return strSerialNumber; }
            set { strSerialNumber = value; }
        }
        public string MachineName
        {
            get { return strMachineName; }
            set { strMachineName = value; }
        }
        public string MachineIPName
        {
            get { return strMachineIPName; }
            set { strMachineIPName = value; }
        }
        public string UsageID
        {
            get { return strUsageID; }
            set { strUsageID = value; }
        }
        public string UserName
        {
            get { return strUserName; }
            set { strUserName = value; }
        }
        public string ProductName
        {
            get { return strProductName; }
            set { strProductName = value; }
        }
        public string ProductVersion
        {
            get { return strProductVersion; }
            set { strProductVersion = value; }
        }
        public string EmailAddress
        {
            get { return strEmailAddress; }
            set { strEmailAddress = value; }
        }
        public string Sender
        {
            get { return strSender; }
            set { strSender = value; }
        }
        public string FileList
        {
            get { return strFileList; }
            set { strFileList = value; }
        }
        public string GuidPrefix
        {
            get { return strGuidPrefix; }
            set { strGuidPrefix = value; }
        }

        /// <summary>
        /// Written as a FileInfoDataArray element with one FileInfoData child per entry.
        /// </summary>
        [XmlArrayItem(typeof(FileInfoData))]
        [XmlArray("FileInfoDataArray")]
        public List<FileInfoData> FileInfoDataList
        {
            get { return lstFileInfoData; }
            set { lstFileInfoData = value; }
        }
        /// <summary>
        /// OptionalField affects only runtime binary or SOAP serialization, letting older streams
        /// without this field load, where the list is then null because initializers do not run.
        /// XmlSerializer ignores the attribute and relies on the initializer.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private List<FileInfoData> lstFileInfoData = new List<FileInfoData>();
    }
    #endregion
}
