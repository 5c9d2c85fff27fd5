/*
 * Keeps two byte streams, a part's DataSet and its custom property definitions, in the nested
 * storage ThirdPtyStore\swTboxData of an OLE compound file, using OpenMcdf. The public read and
 * write methods convert between objects and bytes: XML with an inline schema for the DataSet, and
 * BinaryFormatter for the property definitions. They pass those bytes to iReadStream or
 * iWriteStream. Each of those calls opens the file, finds or creates the nested storage through
 * iOpenToolboxStorage, and closes the file again. Storage failures come back as an ErrorEnums
 * code, with text left in ErrorMessage.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using OpenMcdf;

namespace sldtoolboxdata
{
    /// <summary>
    /// Reads and writes the toolbox data kept inside a part file's OLE structured storage: the
    /// part's DataSet (XML with its schema) and its custom property definitions (binary), both in
    /// the storage ThirdPtyStore\swTboxData.
    /// </summary>
    public class ToolboxStorage : IDisposable
    {
        private const string sThirdPartyStorage = "ThirdPtyStore";
        private const string sToolboxStorage = "swTboxData";
        private const string sDatasetStream = "Dataset";
        private const string sCustomPropertiesStream = "CustomProperties";

        /// <summary>
        /// Path of the compound file. Every operation reopens it, so no file handle is held between
        /// calls.
        /// </summary>
        private string iFilename;
        /// <summary>
        /// Holds the message of the latest failure. It is set only on failure and never cleared, so
        /// after a later eOk it may describe an earlier call.
        /// </summary>
        private string iErrorMessage = string.Empty;

        public ToolboxStorage(string sFilename)
        {
            iFilename = sFilename;
        }

        public string ErrorMessage
        {
            get { return iErrorMessage; }
        }

        /// <summary>
        /// True when the file holds a toolbox dataset.
        /// </summary>
        public bool HasToolboxStorage()
        {
            // Any exception, such as a missing file or one that is not a compound file, yields
            // false rather than an error code.
            try
            {
                using (RootStorage root = RootStorage.OpenRead(iFilename))
                {
                    Storage tbStorage = iOpenToolboxStorage(root, false);
                    return tbStorage != null && tbStorage.ContainsEntry(sDatasetStream);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public ErrorEnums ReadDataset(ref DataSet dsDataset)
        {
            byte[] data = null;
            // eOk with data still null means the storage or the Dataset stream is absent, and this
            // method treats that case as an error.
            ErrorEnums eRetVal = iReadStream(sDatasetStream, ref data);
            if (eRetVal != ErrorEnums.eOk)
            {
                return eRetVal;
            }
            if (data == null)
            {
                iErrorMessage = "No toolbox dataset in " + iFilename;
                return ErrorEnums.eFailedToLoadMetadata;
            }
            try
            {
                // The DataSet is assigned to dsDataset only after ReadXml succeeds, so a failed
                // read leaves the caller's value untouched.
                DataSet ds = new DataSet();
                using (MemoryStream ms = new MemoryStream(data))
                {
                    // ReadSchema pairs with WriteDataset's WriteSchema. The inline schema restores
                    // the tables and column types before the rows are loaded.
                    ds.ReadXml(ms, XmlReadMode.ReadSchema);
                }
                dsDataset = ds;
            }
            catch (Exception e)
            {
                iErrorMessage = "Failed to read the dataset of " + iFilename + ", " + e.Message;
                return ErrorEnums.eExceptionCaught;
            }
            return ErrorEnums.eOk;
        }

        public ErrorEnums WriteDataset(ref DataSet dsDataset)
        {
            if (dsDataset == null)
            {
                iErrorMessage = "No dataset to write";
                return ErrorEnums.eErrorInvalidArgument;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // WriteXml runs outside any try, so an exception it throws reaches the caller
                // instead of becoming an ErrorEnums code.
                dsDataset.WriteXml(ms, XmlWriteMode.WriteSchema);
                return iWriteStream(sDatasetStream, ms.ToArray());
            }
        }

        /// <summary>
        /// A file without custom properties is normal: eOk comes back and cpDefs stays null.
        /// </summary>
        public ErrorEnums ReadCustomProperties(ref CustomPropertyDefinitions cpDefs)
        {
            byte[] data = null;
            ErrorEnums eRetVal = iReadStream(sCustomPropertiesStream, ref data);
            // An error code or an absent stream returns here. In the absent case eOk comes back
            // and cpDefs keeps the value it had.
            if (eRetVal != ErrorEnums.eOk || data == null)
            {
                return eRetVal;
            }
            try
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    cpDefs = (CustomPropertyDefinitions)new BinaryFormatter { Binder = new ToolboxTypesBinder() }.Deserialize(ms);
                }
            }
            catch (Exception e)
            {
                iErrorMessage = "Failed to read the custom properties of " + iFilename + ", " + e.Message;
                return ErrorEnums.eExceptionCaught;
            }
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// An empty list removes the stored custom properties.
        /// </summary>
        public ErrorEnums WriteCustomProperties(ref CustomPropertyDefinitions cpDefs)
        {
            if (cpDefs == null || cpDefs.Items == null || cpDefs.Items.Count == 0)
            {
                // Null data makes iWriteStream delete the stream without creating any storage, so
                // a file that never had custom properties gains no storages.
                return iWriteStream(sCustomPropertiesStream, null);
            }
            using (MemoryStream ms = new MemoryStream())
            {
                // Serialize also runs outside a try, so its exceptions reach the caller.
                new BinaryFormatter().Serialize(ms, cpDefs);
                return iWriteStream(sCustomPropertiesStream, ms.ToArray());
            }
        }

        /// <summary>
        /// The storage reads the compound file itself and needs no Document Manager.
        /// </summary>
        public void setDocManager(SolidWorks.Interop.swdocumentmgr.ISwDMApplication docManager)
        {
        }

        /// <summary>
        /// There is nothing to release, because each operation opens and closes the file inside its
        /// own using block.
        /// </summary>
        public void Dispose()
        {
        }

        private static Storage iOpenToolboxStorage(Storage root, bool bCreate)
        {
            Storage thirdParty;
            // Each level is opened first and created only when bCreate is true. Without bCreate, a
            // missing ThirdPtyStore or swTboxData gives null.
            if (!root.TryOpenStorage(sThirdPartyStorage, out thirdParty))
            {
                if (!bCreate)
                    return null;
                thirdParty = root.CreateStorage(sThirdPartyStorage);
            }
            Storage tbStorage;
            if (!thirdParty.TryOpenStorage(sToolboxStorage, out tbStorage))
            {
                if (!bCreate)
                    return null;
                tbStorage = thirdParty.CreateStorage(sToolboxStorage);
            }
            return tbStorage;
        }

        /// <summary>
        /// data stays null when the stream is absent.
        /// </summary>
        private ErrorEnums iReadStream(string sStreamName, ref byte[] data)
        {
            // This check returns eFailedToFindFile for a missing file. That keeps it apart from
            // eExceptionCaught, which comes back when an existing file cannot be opened as
            // structured storage.
            if (!File.Exists(iFilename))
            {
                iErrorMessage = "File not found: " + iFilename;
                return ErrorEnums.eFailedToFindFile;
            }
            try
            {
                using (RootStorage root = RootStorage.OpenRead(iFilename))
                {
                    Storage tbStorage = iOpenToolboxStorage(root, false);
                    CfbStream stream;
                    // A missing storage or stream is not an error here: data stays null and eOk is
                    // returned.
                    if (tbStorage != null && tbStorage.TryOpenStream(sStreamName, out stream))
                    {
                        using (stream)
                        using (MemoryStream ms = new MemoryStream())
                        {
                            stream.CopyTo(ms);
                            data = ms.ToArray();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                iErrorMessage = "Failed to open the structured storage of " + iFilename + ", " + e.Message;
                return ErrorEnums.eExceptionCaught;
            }
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Replaces the stream; null data deletes it.
        /// </summary>
        private ErrorEnums iWriteStream(string sStreamName, byte[] data)
        {
            if (!File.Exists(iFilename))
            {
                iErrorMessage = "File not found: " + iFilename;
                return ErrorEnums.eFailedToFindFile;
            }
            try
            {
                using (RootStorage root = RootStorage.Open(iFilename, FileMode.Open, FileAccess.ReadWrite))
                {
                    // Storages are created only when there is data to write. A delete on a file
                    // that lacks them gets a null tbStorage and adds nothing.
                    Storage tbStorage = iOpenToolboxStorage(root, data != null);
                    if (tbStorage != null && tbStorage.ContainsEntry(sStreamName))
                    {
                        // The old stream is removed before the new one is created, so the write
                        // replaces the previous content instead of extending it.
                        tbStorage.Delete(sStreamName);
                    }
                    if (data != null)
                    {
                        // tbStorage cannot be null here, because data != null made
                        // iOpenToolboxStorage create any missing level.
                        using (CfbStream stream = tbStorage.CreateStream(sStreamName))
                        {
                            stream.Write(data, 0, data.Length);
                        }
                    }
                    root.Flush();
                }
            }
            catch (Exception e)
            {
                iErrorMessage = "Failed to write the structured storage of " + iFilename + ", " + e.Message;
                return ErrorEnums.eExceptionCaught;
            }
            return ErrorEnums.eOk;
        }
    }
}
