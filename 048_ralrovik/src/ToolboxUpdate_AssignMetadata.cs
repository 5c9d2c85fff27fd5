/*
 * Collects custom-property name/value pairs for one part file and, when the update runs, writes
 * them as invisible custom properties through the document manager. AddMetadataItem builds the
 * list, using the enum value's name as the property name. ProcessUpdate checks that the file
 * exists, gets a document-manager application, checks the file out through the update manager and
 * makes it writable. It then adds or overwrites each property, saves, closes and releases the
 * document, and checks the file in. Every failure is logged and returns false, except a failed
 * check-in, which only logs a warning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using sldtoolboxdata;
using SolidWorks.Interop.swdocumentmgr;

namespace ralrovik
{
    [Serializable]
    public class TbMetadataItem
    {
        // attributes
        private string iPropertyName;
        private string iPropertyValue;

        /// <summary>
        /// A fixed name/value pair; both values are set here and exposed read-only.
        /// </summary>
        public TbMetadataItem(string sName, string sValue)
        {
            iPropertyName = sName;
            iPropertyValue = sValue;
        }

        public string Name { get { return iPropertyName; } }
        public string Value { get { return iPropertyValue; } }
    }

    [Serializable]
    public class ToolboxUpdateAssignMetadata : ToolboxUpdate
    {
        // attributes
        private List<TbMetadataItem> iMetadataItems;

        public ToolboxUpdateAssignMetadata(string sFilename) : base(sFilename)
        {
        }

        public void AddMetadataItem(ToolboxProperties eProperty, string sPropertyValue)
        {
            // The property name is the enum value's ToString(), which is its member name for a
            // defined member.
            string sPropertyName = eProperty.ToString();

            // Created lazily, so MetadataItems stays null until the first item is added.
            if (iMetadataItems == null)
            {
                iMetadataItems = new List<TbMetadataItem>();
            }

            TbMetadataItem item = new TbMetadataItem(sPropertyName, sPropertyValue);
            iMetadataItems.Add(item);
        }

        public override bool ProcessUpdate(ToolboxUpdateManager updateManager)
        {
            ISwDMApplication documentManager = null;

            try
            {
                if (!File.Exists(Filename))
                {
                    LogError("Could not find file " + Filename);
                    return false;
                }

                documentManager = new SwDMClassFactoryClass().GetApplication(SwVersion.SwDocumentManagerLicenseKey());
            }
            catch (Exception ex)
            {
                LogException(ex, " assigning metadata to " + Filename);
                return false;
            }

            if (documentManager == null)
            {
                LogError(Filename + " not processed");
                return false;
            }


            // Check out
            if (!updateManager.CheckOutFile(Filename))
            {
                LogError("PDM failed to check out '" + Filename);
                return false;
            }

            // The writable wrapper is disposed when the block ends, including the early return
            // when the document cannot be opened.
            using (new MakeFileWritable(Filename))
            {
                SwDmDocumentOpenError nRet;
                // Opened as a part with false as the read-only argument. Only a null result is
                // treated as failure; nRet is not inspected.
                ISwDMDocument discardDocument = documentManager.GetDocument(Filename, SwDmDocumentType.swDmDocumentPart, false, out nRet);
                if (discardDocument == null)
                {
                    LogError(Filename + " not processed");
                    return false;
                }


                ISwDMDocument2 document = (ISwDMDocument2)discardDocument;

                try
                {
                    // If no item was ever added, the list is null, the foreach throws, and the
                    // catch logs the exception and returns false.
                    foreach (TbMetadataItem item in iMetadataItems)
                    {

                        // Values that are exactly "Yes" or "No" are stored as Yes/No properties;
                        // anything else is stored as text. When Add returns false, Set overwrites
                        // the existing property. The exception is IsToolboxPart, whose existing
                        // value is kept.
                        if (item.Value == @"Yes" || item.Value == @"No")
                        {
                            if (!document.AddInvisibleCustomProperty(item.Name, SwDmCustomInfoType.swDmCustomInfoYesOrNo, item.Value))
                            {
                                if (item.Name.ToString() != @"IsToolboxPart")
                                    document.SetInvisibleCustomProperty(item.Name, item.Value);
                            }
                        }
                        else if (!document.AddInvisibleCustomProperty(item.Name, SwDmCustomInfoType.swDmCustomInfoText, item.Value))
                        {
                            document.SetInvisibleCustomProperty(item.Name, item.Value);
                        }
                    }

                    // Saved and closed before check-in, so the vault receives the edited file.
                    document.Save();
                    if (document != null)
                    {
                        document.CloseDoc();
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(document);
                    }

                    // Check in
                    if (!updateManager.CheckInFile(Filename))
                    {
                        LogWarning("PDM Failed to check in file " + Filename);
                    }
                }
                catch (Exception ex)
                {
                    LogException(ex, " adding metadata for " + Filename);
                    return false;
                }
            }

            return true;
        }

        #region Public Interface

        /// <summary>
        /// Gets list of MetadataItem instances.
        /// </summary>
        public List<TbMetadataItem> MetadataItems
        {
            get { return iMetadataItems; }
        }
        #endregion
    }
}
