using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using SolidWorks.Interop.swdocumentmgr;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Wraps one part file, opened both as an OLE structured storage for reading properties and as
    /// a Document Manager document for writing hidden properties.
    /// </summary>
    public class StorageDocument : IDisposable
    {
        // ivars
        private string iFilename;
        private bool iOpenedReadonly = false;

        private IStorage iStgRoot = null;
        private IPropertySetStorage iPropSetStorage = null;
        private IPropertyStorage iPropStorage = null;

        Dictionary<string, object> iPropertyDictionary = null;

        ISwDMDocument2 iDmDoc;

        /// <summary>
        /// A Document Manager application is created for every instance, using the licence key from
        /// SwVersion.
        /// </summary>
        ISwDMApplication iDocManagerApp = (new SwDMClassFactoryClass()).GetApplication(SwVersion.SwDocumentManagerLicenseKey());


        #region Constructors and Destructor
        /// <summary>
        /// The Document Manager handle is taken here, before Open is called, so
        /// SetUserPropertyValue works even when Open is never called.
        /// </summary>
        public StorageDocument(string sFilename)
        {
            iFilename = sFilename;
            SwDmDocumentOpenError nRet;
            ISwDMDocument discardDocument = iDocManagerApp.GetDocument(iFilename, SwDmDocumentType.swDmDocumentPart, false, out nRet);
            iDmDoc = (ISwDMDocument2)discardDocument;
        }

        #endregion

        #region MsStorageWrapper Public interface

        /// <summary>
        /// Returns false with sErrorMessage set for a missing file, a storage failure or an
        /// exception. A failure to open the property set returns false and leaves the message
        /// unchanged.
        /// </summary>
        public bool Open(bool bOpenReadonly, ref string sErrorMessage)
        {
            try
            {
                if (!File.Exists(iFilename))
                {
                    sErrorMessage = "File [" + iFilename + "] does not exist";
                    return false;
                }

                // Open the storage file
                HRESULT hr = Ole32.StgOpenStorage(iFilename, null,
                                      bOpenReadonly ? (STGM.STGM_TRANSACTED | STGM.STGM_READ | STGM.STGM_SHARE_DENY_NONE) : (STGM.STGM_READWRITE | STGM.STGM_SHARE_EXCLUSIVE),
                                      null,
                                      0,
                                      out iStgRoot);

                // Unless bOpenReadonly is set, the storage is opened read-write and share-exclusive,
                // so other writers to the file are blocked until Dispose.
                if (HRESULT_UTILITY.FAILED(hr))
                {
                    sErrorMessage = "Failed to open [" + iFilename + "], error" + hr;
                    return false;
                }

                // The root storage is cast to get at its property sets.
                iPropSetStorage = (object)iStgRoot as IPropertySetStorage;

                // Open the summary information stream property set
                Guid IDualFMTID = new Guid("D5CDD505-2E9C-101B-9397-08002B2CF9AE");
                // Opens the property set whose format ID is given above, exclusively, read-only
                // or read-write as requested.
                hr = iPropSetStorage.Open(ref IDualFMTID,
                                          (bOpenReadonly ? STGM.STGM_READ : STGM.STGM_READWRITE) | STGM.STGM_SHARE_EXCLUSIVE,
                                          out iPropStorage);
                if (HRESULT_UTILITY.FAILED(hr))
                {
                    return false;
                }

                // Recorded only after both opens succeed.
                iOpenedReadonly = bOpenReadonly;

            }
            catch (System.Exception ex)
            {
                sErrorMessage = "Exception caught trying to open [" + iFilename + "], error" + ex.Message;
                return false;
            }

            return true;
        }

// Collect custom properties
        private bool iLoadCustomProperties()
        {
            if (iPropertyDictionary == null)
            {
                iPropertyDictionary = new Dictionary<string, object>();
            }

            HRESULT hr;

            IEnumSTATPROPSTG pEnumPropStg;
            hr = iPropStorage.Enum(out pEnumPropStg);
            if (HRESULT_UTILITY.FAILED(hr))
            {
                return false;
            }

            // Buffers of one element, because properties are read one at a time.
            STATPROPSTG_S[] rgProp = new STATPROPSTG_S[1];
            PROPSPEC_S[] rgPropSpec = new PROPSPEC_S[1];
            PROPVARIANT_S[] rgPropvarResult = new PROPVARIANT_S[1];

            string sTemp;
            int c;
            object temp;

            // Next returns 0 (S_OK) while items remain, so the loop stops on S_FALSE or on any
            // error.
            hr = pEnumPropStg.Next(1, rgProp, out c);
            while (hr == 0)
            {
                // Properties without a name are skipped; only named properties can be looked up by
                // the caller.
                if (rgProp[0].lpwstrName != null)
                {
                    // Read the value of every custom property
                    rgPropSpec[0].ulKind = PRSPEC.PRSPEC_LPWSTR;
                    // The name is passed by string, so the property is looked up by name and not
                    // by ID.
                    rgPropSpec[0].propid = Marshal.StringToCoTaskMemUni(rgProp[0].lpwstrName);

                    sTemp = rgProp[0].lpwstrName;

                    hr = iPropStorage.ReadMultiple(1, rgPropSpec, rgPropvarResult);
                    if (HRESULT_UTILITY.FAILED(hr))
                    {
                        return false;
                    }

                    try
                    {
                        temp = ObjectFromPROPVARIANT_S(ref rgPropvarResult[0]);
                        iPropertyDictionary.Add(sTemp, temp);
                    }
                    catch (ArgumentException)
                    {
                    }
                }

                hr = pEnumPropStg.Next(1, rgProp, out c);
            }

            return true;
        }

        /// <summary>
        /// Function to convert a PROPVARIANT to a corresponding native C Sharp VT type
        /// </summary>
        /// <param name="propvar">PROPVARIANT to Convert</param>
        /// <returns>C# type for value stored in variant.</returns>
        /// <fq_name>MSStorageAPIServer.ObjectFromPROPVARIANT_S</fq_name>
        public static object ObjectFromPROPVARIANT_S(ref PROPVARIANT_S propvar)
        {
            switch (propvar.vt)
            {
                // four-byte signed integer. 
                // MarshalAs replaced with simple cast since we know
                // what type is hidden in the void*.
                case VARTYPE.VT_I4:
                case VARTYPE.VT_INT:
                    return (int)propvar.data1;

                // VT_DATE is a C++ DATE. This is actually an OLE automation type, and is defined as the whole
                // part representing the number of days since 1899/12/31. the fractal part is the time of day as a fraction
                // of 1 day.
                case VARTYPE.VT_DATE:
                    return DateTime.FromOADate(BitConverter.Int64BitsToDouble((long)(uint)(int)propvar.data1 | ((long)(int)propvar.data2 << 32)));

                // BSTRs are wrapped in an unmanaged CLR structure
                case VARTYPE.VT_BSTR:
                    return Marshal.PtrToStringBSTR(propvar.data1);

                // boolean
                case VARTYPE.VT_BOOL:
                    // Any non-zero value is true, so VARIANT_TRUE (-1) and 1 both give true.
                    return propvar.data1 != IntPtr.Zero;

                case VARTYPE.VT_LPSTR:
                    return Marshal.PtrToStringAnsi(propvar.data1);

                case VARTYPE.VT_LPWSTR:
                    // The wide-string pointer is read from data1, like the ANSI case above.
                    return Marshal.PtrToStringUni(propvar.data1);

                default:
                    throw new ArgumentException();
            }
        }


        // get User property value
        public bool GetUserPropertyValue(string sPropertyName, ref object oPropertyValue)
        {
            if (iPropSetStorage == null)
            {
                return false;
            }

            // The cache is filled on first use and is not refreshed afterwards, so later writes
            // are not seen here.
            if ((iPropertyDictionary == null) && (!iLoadCustomProperties()))
            {
                return false;
            }

            if (!iPropertyDictionary.ContainsKey(sPropertyName))
            {
                return false;
            }

            oPropertyValue = iPropertyDictionary[sPropertyName];

            return true;
        }

        /// <summary>
        /// Writes through the Document Manager and not through the open storage. The return value
        /// is always true, whatever AddInvisibleCustomProperty reports.
        /// </summary>
        public bool SetUserPropertyValue(string sPropertyName, string sPropertyValue, SwDmCustomInfoType custInfoType, bool bSave)
        {
            iDmDoc.AddInvisibleCustomProperty(sPropertyName, custInfoType, sPropertyValue);

            if (bSave)
            {
                iDmDoc.Save();
            }

            return true;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Commit runs before the storages are released, so property changes are flushed while the
        /// storage is still open.
        /// </summary>
        public void Dispose()
        {
            //needs to be in the reverse order of the open : Commit property storage, release the property storage and relase the property set storage:
            if (iPropStorage != null)
            {
                iPropStorage.Commit(STGC.STGC_DEFAULT);
                Marshal.ReleaseComObject(iPropStorage);
            }

            //Release the property set storage
            if (iPropSetStorage != null)
            {
                Marshal.ReleaseComObject(iPropSetStorage);
            }

            //release the document
            if (iStgRoot != null)
            {
                Marshal.ReleaseComObject(iStgRoot);
            }

            if (iDmDoc != null)
            {
                Marshal.ReleaseComObject(iDmDoc);
            }
        }

        #endregion
    }
}
