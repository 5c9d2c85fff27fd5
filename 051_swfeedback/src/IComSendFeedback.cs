/*
 * Collects diagnostic files for a named product, packs them into zip files and posts one of them
 * to a feedback server, exposed to COM as SendFeedback. A static constructor loads the product
 * specifications once from an embedded XML resource. Send looks up the product and FindFiles
 * gathers existing files keyed by full path; then either DoSend runs at once, or the files are
 * first copied to a GUID-named temp folder and DoSend runs on a thread-pool thread through
 * BeginInvoke. DoSend writes an unencrypted archive zip, then an identity XML plus an encrypted
 * upload zip, posts the latter over HTTP and calls Cleanup. Errors come back as negative codes,
 * with their text kept for GetErrorDetail.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Net;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;


namespace swfeedback
{
    #region CheckSum Class (encrypts the user name)
    /// <summary>
    /// Rolling 16-bit keyed sum: each fed byte is mixed with the running r state, and the mixed
    /// byte is added to sum, so the result depends on byte order as well as content.
    /// </summary>
    public class CheckSum
    {
        private UInt16 r = 0;
        private UInt16 c1 = 0;
        private UInt16 c2 = 0;
        private UInt32 sum = 0;

        /// <summary>
        /// getChecksum - generate a new checksum for the string
        /// the checksum is unique for a particular string
        /// </summary>
        /// <param name="s">string</param>
        /// <returns>checksum</returns>
        public UInt32 getChecksum(string s)
        {
            // Resetting first means the same string always yields the same value, whatever was
            // computed earlier on this instance.
            clear();
            add(s);
            return sum;
        }

        public CheckSum()
        {
            clear();
        }
        private UInt32 get()
        {
            return sum;
        }
        /// <summary>
        /// clear the checksum
        /// this takes place every time we compute a checksum
        /// </summary>
        private void clear()
        {
            sum = 0;
            // Fixed starting state and multipliers; changing any of them changes every UsageID
            // sent.
            r = 55665;
            c1 = 52845;
            c2 = 22719;
        }
        private void add(byte value)
        {
            // t is the input byte XORed with the high byte of r. For the first byte of "A" (65)
            // with r = 55665, r >> 8 is 217 and t is 152, which is added to sum.
            byte t = (byte)(value ^ (r >> 8));
            // The product can exceed 16 bits, but only its low 16 bits are kept as the next r, so
            // each later t depends on every earlier byte.
            r = (UInt16)((t + r) * c1 + c2);
            sum += t;
        }
        private void add(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                // Each UTF-16 char feeds its low byte, then its high byte, so "A" contributes 65
                // and then 0; an empty string leaves sum at 0.
                add((byte)(ch & 0xFF));
                add((byte)(ch >> 8));
            }
        }
        private void add(byte[] b, UInt32 length)
        {
            for (UInt32 i = 0; i < length; i++)
                add(b[i]);
        }
    }
    #endregion
    #region ISendFeedback
    /// <summary>
    /// The interface to the feedback sender:
    ///     int Send(...);
    ///     string GetErrorDetail();
    /// </summary>
    public interface ISendFeedback
    {
        /// <summary>
        /// intExcludeFiles is a bit mask over the product's FileSpec entries, and blnExecuteAsync
        /// chooses whether the call returns before the upload is done.
        /// </summary>
        int Send(string strProductName,
                                    string strProductVersion,
                                    string strEmailAddress,
                                    string strSender,
                                    string strServer,
                                    bool blnDeleteFiles,
                                    bool blnExecuteAsync,
                                    int intExcludeFiles);
        string GetErrorDetail();
    }
    #endregion

    #region SendFeedback
    /// <summary>
    /// The implementation of the SendFeedback Interface
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [ProgId("swfeedback.SendFeedback.20")]
    [Guid("F6AC9754-F500-4ab6-BBCE-C2817DFEA298")]
    public class SendFeedback : ISendFeedback
    {
        #region member vars
        /// <summary>
        /// Passed to the zip component as the encryption code for the upload zip only; the archive
        /// zip is written without it.
        /// </summary>
        private string ENCRYPTION_CODE = "<ENCRYPTION_CODE_PLACEHOLDER>";
        /// <summary>
        /// Text of the last failure. It is reset before file finding and at the start of DoSend,
        /// and it is also written by the worker when DoSend runs asynchronously, so it can change
        /// after Send has returned 0.
        /// </summary>
        private string strException = "";
        /// <summary>
        /// Session id taken from a performance log. It is set only when found and never cleared, so
        /// a value found in an earlier call on the same instance is reused for later archive names.
        /// </summary>
        private string strSWSID = "";
        /// <summary>
        /// Signature matching DoSend, so DoSend can be started with BeginInvoke.
        /// </summary>
        public delegate int DoSendDelegate(UploadSpec objCurrentUploadSpec,
                                    string strProductName,
                                    string strProductVersion,
                                    string strEmailAddress,
                                    string strSender,
                                    string strServer,
                                    bool blnDeleteFiles,
                                    bool blnExecuteAsync,
                                    Dictionary<string,FileInfoData> lstFileInfo,
                                    string strGuid);

        /// <summary>
        /// Shared by every instance and filled once by the static constructor before the class is
        /// first used.
        /// </summary>
        private static UploadSpecs objUploadSpecs;
        private const char cGUIDOpen = '{';
        private const char cGUIDClose = '}';
        #endregion
        #region static methods
        /// <summary>
        /// static SendFeedback - always run ReadUploadSpecs.
        /// </summary>
        static SendFeedback()
        {
            objUploadSpecs = new UploadSpecs();
            string strUploadSpecsFileName = "";
            // The empty name is passed along, but ReadUploadSpecs reads only the embedded
            // resource.
            ReadUploadSpecs(strUploadSpecsFileName);
        }
        private static Stream GetEmbeddedUploadSpecsStream()
        {
            Stream result = null;
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            String[] resourceNames = myAssembly.GetManifestResourceNames();
            foreach (String resourceName in resourceNames)
            {
                // Any resource whose name contains "UploadSpecs.xml" matches; if several match,
                // the stream of the last one is kept.
                if (resourceName.IndexOf("UploadSpecs.xml") >= 0)
                {
                    result = myAssembly.GetManifestResourceStream(resourceName);
                }
            }
            return result;
        }
        private static void ReadUploadSpecs(string strUploadSpecsFileName)
        {
            // All failures, including a missing resource, are swallowed. That leaves the empty
            // UploadSpecs from the constructor, so Send then reports -5 for every product.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(UploadSpecs));
                Stream fs = GetEmbeddedUploadSpecsStream();
                if (fs != null)
                {
                    objUploadSpecs = (UploadSpecs)serializer.Deserialize(fs);
                }
                fs.Close();
            }
            catch
            { }
        }
        #endregion static methods
        #region public methods
        /// <summary>
        /// Send - execute the communication
        /// </summary>
        public int Send(string strProductName,
            string strProductVersion,
            string strEmailAddress,
            string strSender,
            string strServer,
            bool blnDeleteFiles,
            bool blnExecuteAsync,
            int intExcludeFiles)
        {
            #region find the current product specifications for the strProductName
            // Return codes: -4 no specifications, -5 unknown product, -7 file search failed, -1
            // copy or synchronous DoSend threw, -6 async start failed, and 0 once the async work
            // is started. The synchronous path returns DoSend's own 0, -1 or -2.
            if (objUploadSpecs == null)
            {
                this.strException = "Failed to load UploadSpec.xml";
                return -4;
            }
            UploadSpec objCurrentUploadSpec = GetCurrentUploadSpec(strProductName);
            if (objCurrentUploadSpec == null)
            {
                this.strException = "Invalid product name!";
                return -5;
            }
            DebugMessage("Found product name, " + strProductName + ", in upload.xml");
            #endregion find the current product specifications for the strProductName

            #region find the files to be uploaded for that product
            this.strException = "";
            Dictionary<string, FileInfoData> lstFileInfo;
            try
            {
                // FindFiles throws when a BasePath is not a special-folder name or when a file's
                // full path is added twice, for example from two folder specs; either case becomes
                // -7.
                lstFileInfo = FindFiles(objCurrentUploadSpec, intExcludeFiles);
            }
            catch (Exception eFF)
            {
                this.strException = eFF.ToString();
                return -7;
            }
            #endregion find the files to be uploaded for that product
            #region copy files (if async)
            if (blnExecuteAsync == true)
            {
                //Copy all the files
                //This isn't required for a synchronous operation
                string strGuid = "";
                Dictionary<string, FileInfoData> lstCopiedFiles = new Dictionary<string, FileInfoData>();
                try
                {
                    // The copies, keyed by their temp path, are what the background DoSend zips.
                    // With blnDeleteFiles the originals are removed here, and Cleanup later
                    // removes the temp folder named by strGuid.
                    strGuid = CopyFiles(lstFileInfo, blnDeleteFiles, out lstCopiedFiles);
                    DebugMessage("CopyFiles: " + strGuid);
                }
                catch (Exception eCF)
                {
                    this.strException = eCF.ToString();
                    return -1;
                }
                #region turn on async handling
                try
                {
                    DoSendDelegate d = new DoSendDelegate(DoSend);
                    // No callback or EndInvoke collects the result, so failures after this point
                    // show only in strException.
                    d.BeginInvoke(objCurrentUploadSpec,
                        strProductName,
                        strProductVersion,
                        strEmailAddress,
                        strSender,
                        strServer,
                        blnDeleteFiles,
                        blnExecuteAsync,
                        lstCopiedFiles,
                        strGuid, null, null);
                    DebugMessage("Async Invoked");
                    return 0;
                }
                catch (Exception eAsyncDel)
                {
                    this.strException = eAsyncDel.ToString();
                    return -6;
                }
                #endregion turn on async handling
            }
            else
            {
                int iRetVal = 0;
                DebugMessage("Calling DoSend synchronously\n" + strProductName +"\n"+ strProductVersion +"\n"+ strSender +"\n"+ strServer);
                try
                {
                    // An empty GUID tells DoSend and Cleanup that the original files are used in
                    // place, so with blnDeleteFiles the originals themselves are deleted after
                    // sending.
                    iRetVal = DoSend(objCurrentUploadSpec,
                        strProductName,
                        strProductVersion,
                        strEmailAddress,
                        strSender,
                        strServer,
                        blnDeleteFiles,
                        blnExecuteAsync,
                        lstFileInfo,
                        "");
                }
                catch (Exception eDS)
                {
                    this.strException = eDS.ToString();
                    return -1;
                }

                return iRetVal;
            }
            #endregion copy files (if async)
        }
        /// <summary>
        /// Empty after a successful synchronous send; after an asynchronous start the worker may
        /// still fill it later.
        /// </summary>
        public string GetErrorDetail()
        {
            return strException;
        }
        #endregion public methods
        #region private methods

        #region file functions
        /// <summary>
        /// CopyFiles - copy the files so that we don't touch the originals 
        /// </summary>
        /// <returns>GUID</returns>
        private string CopyFiles(Dictionary<string, FileInfoData> lstUploadFiles,
                                bool blnDeleteFiles,
                                out Dictionary<string,FileInfoData> lstCopiedFiles)
        {
            lstCopiedFiles = new Dictionary<string, FileInfoData>();
            // The braced GUID is returned so that DoSend can prefix its XML and zip names with it
            // and Cleanup can find the same temp folder.
            string strGuid = cGUIDOpen + Guid.NewGuid().ToString() + cGUIDClose;
            string strBasePath = GetTempFolder(ref strGuid);
            Directory.CreateDirectory(strBasePath);
            foreach (string strFile in lstUploadFiles.Keys)
            {
                FileInfoData objFileInfo;
                // Files deleted since FindFiles ran are skipped silently.
                if ((File.Exists(strFile)) && (lstUploadFiles.TryGetValue(strFile, out objFileInfo)) )
                {
                    string strFolderPath = strBasePath;
                    if (objFileInfo.Path.Length > 0)
                    {
                        // A non-empty relative Path recreates the folder structure under the temp
                        // folder: Path Logs\sub with FileName a.log becomes the temp folder
                        // followed by Logs\sub\a.log.
                        strFolderPath = strFolderPath + System.IO.Path.DirectorySeparatorChar
                            + objFileInfo.Path;
                    }
                    Directory.CreateDirectory(strFolderPath);
                    string strCopiedFileName = strFolderPath
                        + System.IO.Path.DirectorySeparatorChar + objFileInfo.FileName;
                    // Overwrites an existing copy; a copy failure propagates, and Send returns -1.
                    File.Copy(strFile, strCopiedFileName, true);
                    lstCopiedFiles.Add(strCopiedFileName, objFileInfo);
                    if (blnDeleteFiles == true)
                    {
                        try
                        {
                            // Deletion failures are ignored, so an original may remain while its
                            // copy is still sent.
                            File.Delete(strFile);
                        }
                        catch{ }
                    }
                }
            }
            return strGuid;
        }
        private Dictionary<string,FileInfoData> FindFiles(UploadSpec objCurrentUploadSpec, Int32 intExcludeFiles)
        {
            Dictionary<string,FileInfoData> lstDictReturnVal = new Dictionary<string,FileInfoData>();
            // Bit mask walk: the first FileSpec is tested against 1, the second against 2 and the
            // third against 4, so intExcludeFiles = 5 skips the first and third. Folder specs are
            // not tested against the mask.
            Int32 multiplier = 1;
            foreach (FileSpec objFileSpec in objCurrentUploadSpec.FileSpecList)
            {
                bool exclude = ((multiplier & intExcludeFiles) != 0);
                multiplier *= 2;
                if (exclude)
                {
                    continue;
                }
                string strFileName = objFileSpec.GetFullyQualifiedName();
                // Missing files are left out without error; their empty Path puts them at the zip
                // root.
                if (File.Exists(strFileName))
                {
                    FileInfoData objFileInfo = new FileInfoData();
                    objFileInfo.FileName = objFileSpec.FileName;
                    objFileInfo.Path = "";
                    objFileInfo.FileInfoType = objFileSpec.FileSpecType;
                    lstDictReturnVal.Add(strFileName,objFileInfo);
                }
            }
            // sort through the folders and find the files
            foreach (FolderSpec objFolderSpec in objCurrentUploadSpec.FolderSpecList)
            {
                string strFolderName = objFolderSpec.GetFullyQualifiedName();
                // Length of the folder spec's directory including its trailing backslash, used to
                // cut the relative path.
                Int32 basePathLen = objFolderSpec.GetPath().Length;
                List<string> FilesInFolder = DirectorySearch(strFolderName,
                    objFolderSpec.SearchSubFolders, objFolderSpec.IncludeFilter);
                foreach (string strFileInFolder in FilesInFolder)
                {
                    FileInfoData objFileInfo = new FileInfoData();
                    FileInfo fi = new FileInfo(strFileInFolder);
                    objFileInfo.FileName = fi.Name;
                    // With GetPath() C:\Data\ (length 8) and a file in C:\Data\Logs\sub, Path
                    // becomes Logs\sub.
                    objFileInfo.Path = fi.DirectoryName.Substring(basePathLen);
                    objFileInfo.FileInfoType = objFolderSpec.FileSpecType;
                    // A file reached by two folder specs makes this Add throw, which fails the
                    // whole search.
                    lstDictReturnVal.Add(strFileInFolder, objFileInfo);
                }
            }

            return lstDictReturnVal;
        }
        private List<string> DirectorySearch(string sDirectory, bool bRecurse, string sFilter)
        {
            List<string> alReturn = new List<string>();

            try
            {
                // Files directly in the directory that match sFilter come first, then each
                // subdirectory's results, depth-first.
                alReturn.AddRange(System.IO.Directory.GetFiles(sDirectory, sFilter));
                if (bRecurse)
                {
                    foreach (string sDir in System.IO.Directory.GetDirectories(sDirectory))
                    {
                        alReturn.AddRange(DirectorySearch(sDir, bRecurse, sFilter));
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A missing or unreadable directory only writes its message to the console;
                // whatever was gathered at this level is still returned.
                Console.WriteLine(ex.Message);
            }

            return alReturn;
        }
        #endregion file functions
        #region work methods
        /// <summary>
        /// Archive the files, pack them with the id information and upload them to the server
        /// </summary>
        private int DoSend(UploadSpec objCurrentUploadSpec,
                                    string strProductName,
                                    string strProductVersion,
                                    string strEmailAddress,
                                    string strSender,
                                    string strServer,
                                    bool blnDeleteFiles,
                                    bool blnExecuteAsync,
                                    Dictionary<string,FileInfoData> lstFileInfo,
                                    string strGuid)
        {
            #region set up upload
            strException = "";
            // A missing registry subkey or value gives no serial number.
            string strSerialNumber = (string)objCurrentUploadSpec.SerialNumber.GetValueFromRegistry();
            // The output folder path ends in a backslash, so with an empty GUID the names are just
            // upload.xml and upload.zip in that folder; an async call prefixes them with the
            // braced GUID.
            string strUploadFolder = objCurrentUploadSpec.OutputFolder.GetPath();
            string strOutputXmlFile = strUploadFolder + strGuid + "upload.xml";
            string strUploadZipFile = strUploadFolder + strGuid + "upload.zip";
            // The archive folder persists across calls: it is created once, and Cleanup does not
            // remove its zips.
            string strArchiveFolder = strUploadFolder + "CXPA";
            if (!Directory.Exists(strArchiveFolder))
            {
                try
                {
                    Directory.CreateDirectory(strArchiveFolder);
                }
                catch (Exception eCreateArchiveFolder)
                {
                    this.strException = eCreateArchiveFolder.ToString();
                    Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                    return -1;
                }
            }
            // Must run before GetSWSessionId, which prefers a session id found in a performance
            // log over a timestamp name.
            FindSWSID(lstFileInfo);
            string strArchiveFile = strArchiveFolder + System.IO.Path.DirectorySeparatorChar
                                                        + GetSWSessionId(strProductVersion) + ".zip";
            try
            {
                // The archive zip holds the files without the XML and without encryption.
                CDZipNET.ZIPRESPONSE zipStatus = ZipForArchive(strGuid, lstFileInfo, strArchiveFile);
                if (zipStatus != CDZipNET.ZIPRESPONSE.ZIPRESPONSE_Success)
                {
                    this.strException = "Zip archive returned error status: " + zipStatus.ToString();
                    Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                    return -1;
                }
            }
            catch (Exception zipEx)
            {
                this.strException = zipEx.ToString();
                Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                return -1;
            }

            CheckSum objHashGenerator = new CheckSum();
            // Only an empty string falls back to DefaultServer.
            if (strServer == "")
            {
                strServer = objCurrentUploadSpec.DefaultServer;
            }
            IdInfo objIdInfo = new IdInfo();
            objIdInfo.SerialNumber = strSerialNumber;
            objIdInfo.MachineName = GetMachineName();
            // UsageID is the CheckSum of the account user name, written as a decimal string; the
            // name itself is not put in IdInfo.
            objIdInfo.UsageID = objHashGenerator.getChecksum(GetUserName()).ToString();
            objIdInfo.ProductName = strProductName;
            objIdInfo.ProductVersion = strProductVersion;
            objIdInfo.EmailAddress = strEmailAddress;
            objIdInfo.Sender = strSender;
            objIdInfo.FileList = "";
            objIdInfo.GuidPrefix = strGuid;
            // An exception from the host lookup is not caught in this method; on the synchronous
            // path Send turns it into -1.
            IPHostEntry hostEntry = Dns.GetHostEntry(objIdInfo.MachineName);
            if (hostEntry != null)
                objIdInfo.MachineIPName = hostEntry.HostName;
            // Snapshot of the file records, written into the XML beside the files.
            objIdInfo.FileInfoDataList = new List<FileInfoData>(lstFileInfo.Values);
            try
            {
                // Writes the IdInfo XML, then an encrypted zip of the files plus that XML.
                CDZipNET.ZIPRESPONSE zipStatus = ZipForUpload(strGuid, lstFileInfo, objIdInfo, strOutputXmlFile, strUploadZipFile);
                if (zipStatus != CDZipNET.ZIPRESPONSE.ZIPRESPONSE_Success)
                {
                    this.strException = "Zip upload returned error status: " + zipStatus.ToString();
                    Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                    return -1;
                }
            }
            catch (Exception zipEx)
            {
                this.strException = zipEx.ToString();
                Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                return -1;
            }
            // The URL carries the URL-encoded product name and GUID as query values; a synchronous
            // call sends an empty GUID value.
            string strPostUrl = "http://" + strServer + "/SWFeedbackService/Upload.aspx";
            strPostUrl = strPostUrl + "?ProductName=" + HttpUtility.UrlEncode(objIdInfo.ProductName);
            strPostUrl = strPostUrl + "&GUID=" + HttpUtility.UrlEncode(strGuid);
            try
            {
                DebugMessage("Uploading the zip file with Url = " + strPostUrl);
                // The server's response text is discarded. Only an exception, such as a
                // WebException for an error status, counts as failure and gives -2.
                UploadFile(strUploadZipFile, strPostUrl);
            }
            catch (Exception eUpLoad)
            {
                strException = eUpLoad.ToString();
                DebugMessage("Caught exception message: " + strException);
                Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles,strGuid);
                return -2;
            }
            // Every return in this method goes through Cleanup first.
            Cleanup(lstFileInfo, strOutputXmlFile, strUploadZipFile, blnDeleteFiles, strGuid);
            return 0;
            #endregion send feedback information to server
        }
        /// <summary>
        /// Remove files we used for packing
        /// Remove copies of files we uploaded if active
        /// Remove copied folders if active
        /// </summary>
        private void Cleanup(Dictionary<string, FileInfoData> lstFileInfo, string strXmlFile, string strUploadZipFile,
                                bool blnDeleteFiles, string strGuid)
        {
            // Nothing is deleted unless blnDeleteFiles is set, so without it the XML and the
            // upload zip stay in the output folder.
            if (blnDeleteFiles == true)
            {
                // An empty GUID marks the synchronous path, where the keys are the original files.
                // Otherwise the keys are copies inside the temp folder, which is removed as a
                // whole.
                if (strGuid.Length == 0)
                {
                    foreach(string strFile in lstFileInfo.Keys)
                    {
                        DebugMessage("Deleting file: " + strFile + "\n strGuid = " + strGuid + "\n");
                        if (File.Exists(strFile))
                        {
                            try
                            {
                                File.Delete(strFile);
                            }
                            catch { }
                        }
                    }

                }
                else
                {
                    // strGuid is non-empty here, so GetTempFolder only rebuilds the path that
                    // CopyFiles created.
                    string strFolderPath = GetTempFolder(ref strGuid);
                    DebugMessage("Deleting folder: " + strFolderPath + "\n strGuid = " + strGuid + "\n");
                    if (Directory.Exists(strFolderPath))
                    {
                        try
                        {
                            Directory.Delete(strFolderPath, true);
                        }
                        catch { }
                    }
                }
                if (File.Exists(strXmlFile))
                {
                    try
                    {
                        File.Delete(strXmlFile);
                    }
                    catch { }
                }
                if (File.Exists(strUploadZipFile))
                {
                    try
                    {
                        File.Delete(strUploadZipFile);
                    }
                    catch { } 
                } 
            }
        }
        #endregion work methods
        #region access data methods
        private UploadSpec GetCurrentUploadSpec(string strProductName)
        {
            for (int i = 0; i < objUploadSpecs.UploadSpecList.Count; i++)
            {
                UploadSpec objPotentialSpec = (UploadSpec)objUploadSpecs.UploadSpecList[i];
                // Case-insensitive match by lower-casing both sides. The first matching spec wins,
                // and null means no product matched.
                if (objPotentialSpec.ProductName.ToLower() == strProductName.ToLower())
                {
                    return objPotentialSpec;
                }
            }
            return null;
        }
        /// <returns>machine name</returns>
        private string GetMachineName()
        {
            return Environment.MachineName;
        }
        /// <returns>username</returns>
        private string GetUserName()
        {
            return Environment.UserName;
        }
        private static string GetUploadsSpecDataPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\SolidWorks\";
        }
        #endregion access data methods
        #region upload methods
        private CDZipNET.ZIPRESPONSE ZipForArchive(string strGuid, Dictionary<string,FileInfoData> lstFileData, string strZipFile)
        {
            // The archive zip gets no XML, and encryption is off.
            return CreateZipFile(strGuid, lstFileData, "", strZipFile, false);
           
        }
        private CDZipNET.ZIPRESPONSE ZipForUpload(string strGuid, Dictionary<string,FileInfoData> lstFileData,
                                        IdInfo objIdInfo, string strXmlFile, 
                                        string strZipFile)
        {
            // If the XML cannot be written, IOError is returned and no zip is built.
            if (CreateXMLFile(strXmlFile, objIdInfo) == false)
            {
                DebugMessage("Unable to create XML file = " + strXmlFile);
                return CDZipNET.ZIPRESPONSE.ZIPRESPONSE_IOError;
            }
            return CreateZipFile(strGuid, lstFileData, strXmlFile, strZipFile, true);
        }
        private bool CreateXMLFile(string strXmlFileName, IdInfo objIdInfo)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(IdInfo));
                // The false argument overwrites, rather than appends to, an existing file of that
                // name.
                StreamWriter stream = new StreamWriter(strXmlFileName, false);
                xmlSerializer.Serialize(stream, objIdInfo);
                stream.Close();
                return true;
            }
            catch (Exception eCreate)
            {
                DebugMessage("CreateXMLFile: " + eCreate.ToString());
                strException = eCreate.ToString();
                return false;
            }
        }
        private void DebugMessage(string DbgMsg)
        {
            // When the Debug_swfeedback environment variable is set, each call shows a modal
            // message box and blocks until it is dismissed, including on the async worker thread.
            if (Environment.GetEnvironmentVariable("Debug_swfeedback") != null)
            {
                System.Windows.Forms.MessageBox.Show(DbgMsg);
            }
        }
        private string GetTempFolder(ref string strGuid)
        {
            // An empty GUID is replaced by a new braced one, which is handed back through ref.
            if (strGuid.Length == 0)
            {
                strGuid = cGUIDOpen + Guid.NewGuid().ToString() + cGUIDClose;
            }
            string strFolderPath = Path.GetTempPath();
            if (!strFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                strFolderPath = strFolderPath + Path.DirectorySeparatorChar;
            }
            // The result has no trailing separator: the temp path followed directly by the braced
            // GUID.
            strFolderPath += strGuid;
            return strFolderPath;
        }
        private CDZipNET.ZIPRESPONSE CreateZipFile(string strGuid, Dictionary<string,FileInfoData> lstFileData, string strXMLFile,
            string strZipFile, bool bEncodeFiles)
        {
            bool bDiagLog = false;
            int compressionFactor = 5;
            CDZipNET dzn = null;
            try
            {
                
                dzn = new CDZipNET();
                if (dzn != null)
                {
                    DebugMessage("Zip instance created");
                }
                else
                {
                    DebugMessage("Zip instance null");
                }
                dzn.BackgroundProcessFlag = true;
                dzn.UseEncodedBinary = false;
                dzn.WaitSeconds = 0;
                dzn.AddCommentFlag = false;
                dzn.AllQuiet = true;
                dzn.ConvertLFToCRLFFlag = false;
                dzn.DeleteOriginalFlag = false;
                dzn.DiagnosticFlag = bDiagLog;
                if (bEncodeFiles == true)
                {
                    dzn.EncryptFlag = true;
                    dzn.EncryptCode = ENCRYPTION_CODE;
                }
                else
                {
                    dzn.EncryptFlag = false;
                    dzn.EncryptCode = "";
                }
                dzn.GrowExistingFlag = true;
                dzn.NoDirectoryEntriesFlag = true;
                dzn.NoDirectoryNamesFlag = false;
                dzn.QuietFlag = true;
                dzn.ZIPFile = strZipFile;
                dzn.ZIPString = "";
                dzn.MemoryBlock = null;
                dzn.MemoryBlockSize = 0;
                dzn.CompressionFactor = compressionFactor;


                //Register a call back to set the relative paths
                ZipRenameHelper _zipHelper = new ZipRenameHelper(lstFileData);
                dzn.RenameCallbackFlag = true;
                // The callback rewrites each stored item name to the relative path recorded in
                // lstFileData, so temp and machine paths do not appear inside the zip.
                dzn.ZipRenameCallback += new CDZipNET.OnZipRenameCallback(_zipHelper.ZipRenameCallback_event);
            
                dzn.ItemList = "";
                foreach(string strFile in lstFileData.Keys)
                {
                    if (File.Exists(strFile))
                    {
                        // Each existing file is added as a quoted path followed by a space, so
                        // paths with spaces stay whole; the XML file, when given, goes last.
                        dzn.ItemList = dzn.ItemList + "\"" + strFile + "\" ";
                    }
                }
                if (strXMLFile.Length > 0)
                {
                    dzn.ItemList = dzn.ItemList + "\"" + strXMLFile + "\"";

                }

                DebugMessage("dzn.ItemList= " + dzn.ItemList);
                DebugMessage("Creating " + strZipFile);
                // Assigning the action starts the add; the ErrorCode read afterwards is the result
                // that callers compare with ZIPRESPONSE_Success.
                dzn.ActionDZ = CDZipNET.DZACTION.DZACTION_Add;
                DebugMessage("Done creating " + strZipFile + " with dzn returning errorcode : " + dzn.ErrorCode.ToString());

                return dzn.ErrorCode;
            }
            catch (Exception eCreate)
            {
                strException = eCreate.ToString();
                if (dzn != null)
                {
                    return dzn.ErrorCode;
                }
                // If the component could not be created, a fixed abort status is returned, with
                // the exception text kept in strException.
                return CDZipNET.ZIPRESPONSE.ZIPRESPONSE_DLLAbortedShutDown;
            }
        }
        private string UploadFile(string strFileName, string strUrl)
        {
            WebClient wc = new WebClient();
            // The proxy is authenticated with the current user's default credentials.
            wc.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
            DebugMessage("Uploading file = " + strFileName);
            // Sends the file as a multipart form POST; an HTTP error status raises WebException.
            byte[] bytes = wc.UploadFile(strUrl, "POST", strFileName);
            return System.Text.Encoding.ASCII.GetString(bytes);
        }
        #endregion upload methods
        #region SWSID methods
        /// <summary>
        /// Look for SWSID in Performance.log file, to wrap around zip file
        /// </summary>
        /// <param name="lstFileInfo"></param>
        private void FindSWSID(Dictionary<string,FileInfoData> lstFileInfo)
        {
            foreach(string strFile in lstFileInfo.Keys)
            {
                // The suffix test accepts both Performance.log and performance.log.
                if ((strFile.EndsWith("erformance.log")) && (File.Exists(strFile)))
                {
                    try
                    {
                        StreamReader sr = new StreamReader(strFile);
                        string strLine;
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            if (strLine.StartsWith("<SWSID>"))
                            {
                                // Takes the text between the first and the last double quote, so
                                // <SWSID value="ABC"> gives ABC; at least one character must lie
                                // between them.
                                int iFirst = strLine.IndexOf('\"');
                                int iLast = strLine.LastIndexOf('\"');
                                if (iLast > iFirst + 1)
                                {
                                    strSWSID = strLine.Substring(iFirst + 1, iLast - iFirst - 1);
                                    break;
                                }
                            }
                        }//get next line
                        sr.Close();
                        // Only the first existing matching log is read, whether or not it held an
                        // id; a read error also ends the search.
                        break;
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Convert the strVersion to a session ID for archiving
        /// </summary>
        /// <param name="strVersion"></param>
        private string GetSWSessionId(string strVersion)
        {
            if (strSWSID.Length > 0)
            {
                return strSWSID;
            }
            DateTime objCurrent = DateTime.Now;
            if (strVersion.Length == 0)
            {
                strVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            // The fallback name is the local time as 14 digits from year to seconds, an underscore
            // and the version, or the assembly version when none was given.
            return objCurrent.ToString("yyyyMMddHHmmss") + "_" + strVersion;
        }
        #endregion SWSID methods
        #endregion private methods


        #region ZipRenameHelper class definition
        /// <summary>
        /// ZipRenameHelper is to provide the call back function which _zipper calls on each 
        /// file during compression. This class allows the call back to have address to the 
        /// internal lstFileData, to allow each file to directly set up the zip location instead 
        /// of copy all the files to change the file path location.
        /// </summary>
        private class ZipRenameHelper
        {
            /// <summary>
            /// Refers to the caller's dictionary rather than a copy, so its keys are the full paths
            /// that the zip component reports back.
            /// </summary>
            private Dictionary<string, FileInfoData> m_fileData;

            /// <summary>
            /// Constructor to set the lstFileData</summary>
            /// <param name="oldDict">Old dictionary structure</param>
            public ZipRenameHelper(Dictionary<string, FileInfoData> oldDict)
            {
                m_fileData = oldDict;
            }

            /// <summary>
            /// Call back function to set the file path accordingly.</summary>
            /// <param name="ItemName">The relative path name inside zip file.</param>
            /// <param name="iDate">Date of file.</param>
            /// <param name="iTime">Time of file.</param>
            /// <param name="lAttrib">Attribute of file.</param>
            /// <param name="OrigItemName">Absolute path name of file.</param>
            /// <param name="rc">Return code from zip software.</param>
            public void ZipRenameCallback_event(ref string ItemName, ref UInt32 iDate, ref UInt32 iTime, ref UInt32 lAttrib, string OrigItemName, ref int rc)
            {
                FileInfoData objFileInfo;
                // The zip component reports paths with forward slashes; converting them back lets
                // them match the dictionary keys.
                string strAbsolutePath = OrigItemName.Replace('/', System.IO.Path.DirectorySeparatorChar);
                string strZipLocation = ItemName;
                // Get the relative path by checking in FileInfoData
                //checking in dictinary structure and get what original ItemName (full path)
                if(m_fileData.TryGetValue(strAbsolutePath, out objFileInfo))
                {                    
                    if (objFileInfo.Path.Length !=0)
                    {    
                        // Path Logs\sub with FileName a.log gives Logs/sub/a.log after the slash
                        // conversion below, while files from FileSpecs land at the zip root.
                        strZipLocation = objFileInfo.Path + 
                            System.IO.Path.DirectorySeparatorChar + objFileInfo.FileName;
                    }
                    else
                    {
                        strZipLocation = objFileInfo.FileName;
                    }
                }
                else
                {
                    // if there is no info in dictionary, then just strip out all the path
                    FileInfo finfo = new FileInfo(strAbsolutePath);
                    // Items not in the dictionary, such as the upload XML, are stored under their
                    // bare file name.
                    strZipLocation = finfo.Name;
                }

                //Now we have new File path, set to ItemName
                ItemName = strZipLocation.Replace(System.IO.Path.DirectorySeparatorChar, '/');

                DebugMessage("ZipRenameCallback:\n " + OrigItemName + "\n " + ItemName);
            }
            private void DebugMessage(string DbgMsg)
            {
                if (Environment.GetEnvironmentVariable("Debug_swfeedback") != null)
                {
                    System.Windows.Forms.MessageBox.Show(DbgMsg);
                }
            }
        }
        #endregion
    }
    #endregion
}
