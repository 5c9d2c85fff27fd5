// Stand-in for the vault (PDM) API "EdmLib" (plain: there is no vault server here). The vault
// object knows no vault for any path and holds no files or folders, so the toolbox code treats
// every folder as a local folder. Only the members the toolbox code calls are declared.
using System;

namespace EdmLib
{
    public enum EdmUtility
    {
        EdmUtil_BatchGet,
        EdmUtil_BatchUnlock,
        EdmUtil_BatchListing,
        EdmUtil_BatchAdd,
    }

    public enum EdmRight
    {
        EdmRight_Read = 1,
        EdmRight_Lock = 2,
        EdmRight_Add = 4,
    }

    public enum EdmObjectType
    {
        EdmObject_File = 1,
    }

    public struct EdmSelItem
    {
        public int mlDocID;
        public int mlProjID;
    }

    public struct EdmListFile
    {
        public int mlFileID;
        public int mlFolderID;
        public int mlParam;
    }

    public struct EdmListCol
    {
    }

    public struct EdmFileInfo
    {
        public int mlFileID;
        public int mlFolderID;
    }

    /// <summary>
    /// Progress callback of a batch check-in.
    /// </summary>
    public interface IEdmUnlockOpCallback
    {
        void ProgressStep(string sMessage);
    }

    public interface IEdmSelectionList5
    {
        int Count { get; }
    }

    public interface IEdmFile5
    {
        int ID { get; }
        bool IsLocked { get; }
        int LockedByUserID { get; }
        string GetLocalPath(int lFolderID);
        void Rename(int hParentWnd, string bsNewName, bool bMoveLocalFile);
        void UnlockFile(int lParentWnd, string bsComment, int lEdmUnlockFlags, object poIEdmRefCallback);
        void UndoLockFile(int lParentWnd, bool bRollbackLocalFile);
    }

    public interface IEdmFile6 : IEdmFile5
    {
        void Move(int hParentWnd, int lSrcFolderID, int lDestFolderID, int lEdmMoveFlags);
    }

    public interface IEdmFolder5
    {
        int ID { get; }
        string LocalPath { get; }
        IEdmFolder5 ParentFolder { get; }
        IEdmFile5 GetFile(string bsFileName);
        IEdmFolder5 CreateFolderPath(string bsFolderPath, int hParentWnd);
        int AddFile(int hParentWnd, string bsPath, string bsNewName, int lEdmAddFlags);
        void CopyFile(int lFileID, int lSrcFolderID, int hParentWnd, string bsNewName, int lEdmCopyFlags);
        void DeleteFile(int hParentWnd, int lFileID, bool bForce);
        void DeleteFolder(int hParentWnd, int lFolderID, bool bForce);
        bool HasRightsEx(int lEdmRightFlags, int lFileID);
    }

    public interface IEdmFolder6 : IEdmFolder5
    {
        void Rename(int hParentWnd, string bsNewName, int lEdmRenameFlags);
        void Move(int hParentWnd, int lDestFolderID, int lEdmMoveFlags);
    }

    public interface IEdmBatchGet
    {
        void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection);
        void CreateTree(int hParentWnd, int lEdmGetCmdFlags);
        void GetFiles(int hParentWnd, object poCallback);
        IEdmSelectionList5 GetFileList(int lEdmGetFileListFlags);
    }

    public interface IEdmBatchUnlock
    {
        void AddSelection(EdmVault5 poVault, ref EdmSelItem[] ppoSelection);
        void CreateTree(int hParentWnd, int lEdmUnlockBuildTreeFlags, IEdmUnlockOpCallback poCallback);
        void UnlockFiles(int hParentWnd, IEdmUnlockOpCallback poCallback);
    }

    public interface IEdmBatchListing
    {
        void AddFile(string bsPath, DateTime oDate, int lParam, int lEdmListFlags);
        void CreateList(string bsColumnset, ref EdmListCol[] ppoColumns);
        void GetFiles(ref EdmListFile[] ppoFiles);
    }

    public interface IEdmBatchAdd
    {
        void AddFileFromPathToPath(string bsSrcPath, string bsDestFolderPath, int lEdmAddFlags, string bsNewName, int lParam);
        void AddFileFromVaultToPath(int lFileID, int lSrcFolderID, string bsDestFolderPath, int lEdmAddFlags, string bsNewName, int lParam);
        int CommitAdd(int hParentWnd, ref EdmFileInfo[] ppoResults, int lEdmAddFlags, object poCallback);
    }

    public interface IEdmVault7
    {
        IEdmFolder5 RootFolder { get; }
        void LoginAuto(string bsVaultName, int hParentWnd);
        string GetVaultNameFromPath(string bsPath);
        IEdmFile5 GetFileFromPath(string bsPath, out IEdmFolder5 ppoRetParentFolder);
        IEdmFolder5 GetFolderFromPath(string bsPath);
        object CreateUtility(EdmUtility eType);
        object GetObject(EdmObjectType eType, int lObjectID);
    }

    public interface IEdmVault11 : IEdmVault7
    {
        int GetLoggedInWindowsUserID(string bsVaultName);
    }

    public interface EdmVault5 : IEdmVault11
    {
    }

    /// <summary>
    /// A vault connection on a machine with no vault views: no path belongs to a vault.
    /// </summary>
    public class EdmVault5Class : EdmVault5
    {
        /// <summary>
        /// RootFolder is null here, while EdmLib gives the root folder of the logged-in vault.
        /// </summary>
        public IEdmFolder5 RootFolder
        {
            get { return null; }
        }

        /// <summary>
        /// Every call throws here, while EdmLib logs in to the named vault.
        /// </summary>
        public void LoginAuto(string bsVaultName, int hParentWnd)
        {
            throw new InvalidOperationException("No vault named '" + bsVaultName + "' on this machine");
        }

        public string GetVaultNameFromPath(string bsPath)
        {
            return string.Empty;
        }

        /// <summary>
        /// Null for every path here; EdmLib returns the vault file and its folder for a path in a
        /// vault view.
        /// </summary>
        public IEdmFile5 GetFileFromPath(string bsPath, out IEdmFolder5 ppoRetParentFolder)
        {
            ppoRetParentFolder = null;
            return null;
        }

        public IEdmFolder5 GetFolderFromPath(string bsPath)
        {
            return null;
        }

        /// <summary>
        /// Null for every utility type here, while EdmLib returns the batch object asked for, such
        /// as an IEdmBatchGet.
        /// </summary>
        public object CreateUtility(EdmUtility eType)
        {
            return null;
        }

        /// <summary>
        /// Null for every ID here, while EdmLib returns the object of that type and ID.
        /// </summary>
        public object GetObject(EdmObjectType eType, int lObjectID)
        {
            return null;
        }

        public int GetLoggedInWindowsUserID(string bsVaultName)
        {
            return 0;
        }
    }
}
