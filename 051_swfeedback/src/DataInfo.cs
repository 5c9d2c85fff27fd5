/*
 * Holds the upload configuration read from an XML specification and the per-file records built
 * from it. UploadSpecs carries one UploadSpec per product. Each UploadSpec names a registry
 * location for the serial number, an output folder, and lists of FileSpec and FolderSpec entries.
 * FileSpec and FolderSpec inherit path building from PathSpec, which turns a special-folder name
 * plus a sub path into an absolute directory ending in a backslash. FileInfoData records one found
 * file's name, its path relative to its spec, and the spec's type string.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Win32;

namespace swfeedback
{
    #region FileInfoData class (info about a particular file)
    /// <summary>
    /// Record for one file chosen for upload. Path is empty for files from a FileSpec and relative
    /// to the spec's directory for files found under a FolderSpec; it later decides the file's
    /// location inside the zip.
    /// </summary>
    [Serializable]
    public class FileInfoData
    {
        private string strFileName = "";
        private string strPath = "";
        private string strFileInfoType = "";

        public FileInfoData() { }

        public string FileName {
            get { return strFileName; }
            set { strFileName = value; }
        }
        public string Path {
            get { return strPath; }
            set { strPath = value; }
        }
        public string FileInfoType {
            get { return strFileInfoType; }
            set { strFileInfoType = value; }
        }

    }
    #endregion

    #region PathSpec Class (basePath and subPath)
    /// <summary>
    /// The location of a given file or directory
    /// Base path and directory structure may differ from machine to machine depending
    /// upon the SolidWorks install directory
    /// </summary>
    [Serializable]
    public abstract class PathSpec : IPathSpec
    {
        /// <summary>
        /// Must name an Environment.SpecialFolder member, matched without regard to case; it is not
        /// a literal directory.
        /// </summary>
        private string strBasePath = "";
        private string strSubPath = "";
        private string strFileSpecType = "";

        public PathSpec(){}
        //Full path = BasePath specification + SubPath specification
        public string GetBasePath()
        {
            string result = "";
            // Enum.Parse throws ArgumentException when BasePath is empty or names no member, so
            // every caller of GetPath or of a fully qualified name inherits that failure.
            Environment.SpecialFolder folderBase
                = (Environment.SpecialFolder)Enum.Parse(typeof(Environment.SpecialFolder),
                                                    BasePath,
                                                    true);
            // The trailing backslash makes the result a directory prefix: "CommonApplicationData"
            // resolving to C:\ProgramData becomes C:\ProgramData\.
            result = Environment.GetFolderPath(folderBase) + "\\";
            // Collapses a doubled separator where GetFolderPath already ends in a backslash or
            // returns an empty string. A leading UNC "\\server" prefix is kept as two backslashes.
            result = (result.StartsWith("\\\\") ? "\\" : "") + result.Replace("\\\\", "\\");
            return result;
        }

        public string GetPath()
        {
            string result = "";
            // SubPath sits between two separators. With SubPath "Logs" the result is
            // C:\ProgramData\Logs\, and with an empty SubPath the doubled backslash collapses, so
            // the result equals GetBasePath().
            result = GetBasePath() + strSubPath + "\\";
            result = (result.StartsWith("\\\\") ? "\\" : "") + result.Replace("\\\\", "\\");
            return result;
        }
        public string BasePath{
            get { return strBasePath;}
            set { strBasePath = value; }
        }
        public string SubPath{
            get { return strSubPath; }
            set { strSubPath = value; }
        }
        public string FileSpecType{
            get { return strFileSpecType; }
            set { strFileSpecType = value; }
        }

    }
    #endregion

    #region FileSpec Class (name and location)
    /// <summary>
    /// The location and name of a file
    /// </summary>
    [Serializable]
    public class FileSpec : PathSpec
    {
        private string strFileName = "";

        public FileSpec() { }
        public string GetFullyQualifiedName()
        {
            string result = "";
            // GetPath() already ends in a backslash, so the extra one is collapsed below:
            // C:\ProgramData\Logs\ plus a.log gives C:\ProgramData\Logs\a.log.
            result = GetPath() + "\\" + strFileName;
            result = (result.StartsWith("\\\\") ? "\\" : "") + result.Replace("\\\\", "\\");
            return result;
        }

        public string FileName {
            get { return strFileName; }
            set { strFileName = value; }
        }
    }
    #endregion

    #region UploadSpec class - define list of upload specifications for all products
    /// <summary>
    /// UploadSpecs - list of all UploadSpecification for all products
    /// </summary>
    [Serializable]
    public class UploadSpecs
    {
        private System.Collections.ArrayList lstUploadSpecs = new System.Collections.ArrayList();
        /// <summary>
        /// ArrayList is untyped, so this attribute tells XmlSerializer to read and write each
        /// element as an UploadSpec.
        /// </summary>
        [XmlArrayItem(typeof(UploadSpec))]
        public System.Collections.ArrayList UploadSpecList
        {
            get { return lstUploadSpecs; }
            set { lstUploadSpecs = value; }
        }

        public UploadSpecs()
        { }
    }
    #endregion

    #region UploadSpec class - defines the upload specification for one product (list of files)

    #region UploadSpec class
    [Serializable]
    public class UploadSpec
    {
        private string strProductName = "";
        private string strDefaultServer = "";
        /// <summary>
        /// Registry location that DoSend reads for the serial number reported with each upload.
        /// </summary>
        private RegistrySpec objSerialNumber = new RegistrySpec();
        /// <summary>
        /// DoSend uses its GetPath() as the folder that receives the upload XML, the upload zip and
        /// the archive subfolder.
        /// </summary>
        private FileSpec objOutputFolder = new FileSpec();
        /// <summary>
        /// FileSpec entries. Their order matters, because FindFiles tests the n-th entry against
        /// bit n-1 of the exclusion mask.
        /// </summary>
        private System.Collections.ArrayList lstFileSpecs = new System.Collections.ArrayList();
        private System.Collections.ArrayList lstFolderSpecs = new System.Collections.ArrayList();

        public UploadSpec() { }

        public string ProductName
        {
            get { return strProductName; }
            set { strProductName = value; }
        }
        public string DefaultServer
        {
            get { return strDefaultServer; }
            set { strDefaultServer = value; }
        }
        public RegistrySpec SerialNumber
        {
            get { return objSerialNumber; }
            set { objSerialNumber = value; }
        }
        public FileSpec OutputFolder
        {
            get { return objOutputFolder; }
            set { objOutputFolder = value; }
        }
        [XmlArrayItem(typeof(FileSpec))]
        public System.Collections.ArrayList FileSpecList
        {
            get { return lstFileSpecs; }
            set { lstFileSpecs = value; }
        }
        [XmlArrayItem(typeof(FolderSpec))]
        public System.Collections.ArrayList FolderSpecList
        {
            get { return lstFolderSpecs; }
            set { lstFolderSpecs = value; }
        }
    }
    #endregion
    #region FolderSpec Class
    /// <summary>
    /// The location and name of a folder and its files
    /// </summary>
    [Serializable]
    public class FolderSpec : PathSpec
    {
        private string strFolderName = "";
        /// <summary>
        /// Whether DirectorySearch also descends into subdirectories of the folder.
        /// </summary>
        private bool strSearchSubFolders;
        private string strIncludeFilter = "";

        public FolderSpec() { }

        //! \remark GetFullyQualifiedName
        public string GetFullyQualifiedName()
        {
            string result = "";
            // The result has no trailing separator: C:\ProgramData\Logs\ plus Crash gives
            // C:\ProgramData\Logs\Crash. FindFiles cuts the GetPath() prefix from found
            // directories, so relative paths start at the folder name.
            result = GetPath() + "\\" + strFolderName;
            result = (result.StartsWith("\\\\") ? "\\" : "") + result.Replace("\\\\", "\\");
            return result;
        }
        public string FolderName
        {
            get { return strFolderName; }
            set { strFolderName = value; }
        }
        public bool SearchSubFolders
        {
            get { return strSearchSubFolders; }
            set { strSearchSubFolders = value; }
        }
        public string IncludeFilter
        {
            get { return strIncludeFilter; }
            set { strIncludeFilter = value; }
        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Contract implemented by PathSpec. The properties are the serialized members, and the Get
    /// methods compute resolved directories from them.
    /// </summary>
    interface IPathSpec
    {
        string BasePath { get; set; }
        string GetBasePath();
        string GetPath();
        string SubPath { get; set; }
        string FileSpecType { get; set; }
   }
}
