/*
 * Declares managed views of the Windows structured-storage and property-set COM interfaces, along
 * with the IDs, flags and structures they pass. An IStorage reaches streams and sub-storages, and
 * IPropertySetStorage.Create or Open yields an IPropertyStorage. That interface reads and writes
 * values as parallel arrays of PROPSPEC_S keys and PROPVARIANT_S values, and each Enum method
 * returns one of the enumerator interfaces. Every method is PreserveSig, so failures come back as
 * HRESULT values instead of exceptions, and the caller has to check each result.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace sldtoolboxdata
{
    /// <summary>
    /// The same number recurs across property sets (2 is both PIDSI_TITLE and PIDDSI_CATEGORY), so
    /// an ID only has meaning together with the format ID of the set it is read from. C# permits
    /// the duplicate values, but ToString of such a value may return any of the matching names.
    /// </summary>
    [ComVisible(false)]
    public enum PROPID
    {
        PID_DICTIONARY = 0,			// dictionary
        PID_CODEPAGE = 1,			// code page
        PID_FIRST_USABLE = 2,		//
        PID_FIRST_NAME_DEFAULT = 0xFFF,
        /// <summary>
        /// Values of 0x80000000 and above overflow int, so the unchecked casts store them as
        /// negatives: 0x80000000 becomes -2147483648 and 0xFFFFFFFF becomes -1.
        /// </summary>
        PID_LOCALE = unchecked((int)0x80000000),
        PID_MODIFY_TIME = unchecked((int)0x80000001),
        PID_SECURITY = unchecked((int)0x80000002),
        PID_BEHAVIOR = unchecked((int)0x80000003),
        PID_ILLEGAL = unchecked((int)0xFFFFFFFF),
        /// <summary>
        /// IDs from 0x80000000 through 0xBFFFFFFF are reserved and read-only. As signed ints this
        /// range runs from -2147483648 to -1073741825.
        /// </summary>
        PID_MIN_READONLY = unchecked((int)0x80000000),
        PID_MAX_READONLY = unchecked((int)0xBFFFFFFF),
        // Property IDs for the DiscardableInformation Property Set
        PIDDI_THUMBNAIL = 0x00000002,		// VT_CF
        // Property IDs for the SummaryInformation Property Set
        PIDSI_TITLE = 0x00000002,		// VT_LPSTR
        PIDSI_SUBJECT = 0x00000003,		// VT_LPSTR
        PIDSI_AUTHOR = 0x00000004,		// VT_LPSTR
        PIDSI_KEYWORDS = 0x00000005,		// VT_LPSTR
        PIDSI_COMMENTS = 0x00000006,		// VT_LPSTR
        PIDSI_TEMPLATE = 0x00000007,		// VT_LPSTR
        PIDSI_LASTAUTHOR = 0x00000008,		// VT_LPSTR
        PIDSI_REVNUMBER = 0x00000009,		// VT_LPSTR
        PIDSI_EDITTIME = 0x0000000a,		// VT_FILETIME (UTC)
        PIDSI_LASTPRINTED = 0x0000000b,		// VT_FILETIME (UTC)
        PIDSI_CREATE_DTM = 0x0000000c,		// VT_FILETIME (UTC)
        PIDSI_LASTSAVE_DTM = 0x0000000d,		// VT_FILETIME (UTC)
        PIDSI_PAGECOUNT = 0x0000000e,		// VT_I4
        PIDSI_WORDCOUNT = 0x0000000f,		// VT_I4
        PIDSI_CHARCOUNT = 0x00000010,		// VT_I4
        PIDSI_THUMBNAIL = 0x00000011,		// VT_CF
        PIDSI_APPNAME = 0x00000012,		// VT_LPSTR
        PIDSI_DOC_SECURITY = 0x00000013,   	// VT_I4
        // Property IDs for the DocSummaryInformation Property Set
        PIDDSI_CATEGORY = 0x00000002,		// VT_LPSTR
        PIDDSI_PRESFORMAT = 0x00000003,		// VT_LPSTR
        PIDDSI_BYTECOUNT = 0x00000004,		// VT_I4
        PIDDSI_LINECOUNT = 0x00000005,		// VT_I4
        PIDDSI_PARCOUNT = 0x00000006,		// VT_I4
        PIDDSI_SLIDECOUNT = 0x00000007,		// VT_I4
        PIDDSI_NOTECOUNT = 0x00000008,		// VT_I4
        PIDDSI_HIDDENCOUNT = 0x00000009,		// VT_I4
        PIDDSI_MMCLIPCOUNT = 0x0000000A,		// VT_I4
        PIDDSI_SCALE = 0x0000000B,		// VT_BOOL
        PIDDSI_HEADINGPAIR = 0x0000000C,		// VT_VARIANT | VT_VECTOR
        PIDDSI_DOCPARTS = 0x0000000D,		// VT_LPSTR | VT_VECTOR
        PIDDSI_MANAGER = 0x0000000E,		// VT_LPSTR
        PIDDSI_COMPANY = 0x0000000F,		// VT_LPSTR
        PIDDSI_LINKSDIRTY = 0x00000010,		// VT_BOOL
        // Property IDs for the VideoSummaryInformation Property Set
        PIDVSI_STREAM_NAME = 0x00000002,	// VT_LPSTR
        PIDVSI_FRAME_WIDTH = 0x00000003,	// VT_I4
        PIDVSI_FRAME_HEIGHT = 0x00000004,	// VT_I4
        PIDVSI_FRAME_COUNT = 0x00000005,	// VT_I4
        PIDVSI_FRAME_RATE = 0x00000006,	// VT_I4
        PIDVSI_TIMELENGTH = 0x00000007,	// VT_I4
        PIDVSI_DATA_RATE = 0x00000008,	// VT_I4
        PIDVSI_SAMPLE_SIZE = 0x00000009,	// VT_I4
        PIDVSI_COMPRESSION = 0x0000000A,	// VT_LPSTR
        PIDVSI_STREAM_NUMBER = 0x0000000B,	// VT_UI1
        // Property IDs for the AudioSummaryInformation Property Set
        PIDASI_FORMAT = 0x00000002,			// VT_LPSTR
        PIDASI_TIMELENGTH = 0x00000003,			// VT_I4
        PIDASI_AVG_DATA_RATE = 0x00000004,			// VT_I4
        PIDASI_SAMPLE_RATE = 0x00000005,			// VT_I4
        PIDASI_SAMPLE_SIZE = 0x00000006,			// VT_I4
        PIDASI_CHANNEL_COUNT = 0x00000007,			// VT_I4
        PIDASI_STREAM_NUMBER = 0x00000008,			// VT_UI1
        PIDASI_STREAM_NAME = 0x00000009,			// VT_LPSTR
        PIDASI_COMPRESSION = 0x0000000A,			// VT_LPSTR
        // Property IDs for the MediaFileSummaryInformation Property Set
        PIDMSI_EDITOR = 0x00000002,		// VT_LPSTR
        PIDMSI_SUPPLIER = 0x00000003,		// VT_LPSTR
        PIDMSI_SOURCE = 0x00000004,		// VT_LPSTR
        PIDMSI_SEQUENCE_NO = 0x00000005,		// VT_LPSTR
        PIDMSI_PROJECT = 0x00000006,		// VT_LPSTR
        PIDMSI_STATUS = 0x00000007,		// VT_UI4
        PIDMSI_OWNER = 0x00000008,		// VT_LPSTR
        PIDMSI_RATING = 0x00000009,		// VT_LPSTR
        PIDMSI_PRODUCTION = 0x0000000A,		// VT_FILETIME (UTC)
        PIDMSI_COPYRIGHT = 0x0000000B,		// VT_LPSTR
    
    }

    /// <summary>
    /// Options for IPropertySetStorage.Create. The nonzero values are distinct bits meant to be
    /// ORed, so NONSIMPLE with ANSI gives 3. ANSI stores the set's strings in its code page instead
    /// of as Unicode.
    /// </summary>
    [ComVisible(false)]
    public enum PROPSETFLAG : int
    {
        PROPSETFLAG_DEFAULT = 0,
        PROPSETFLAG_NONSIMPLE = 1,
        PROPSETFLAG_ANSI = 2,
        PROPSETFLAG_UNBUFFERED = 4,
        PROPSETFLAG_CASE_SENSITIVE = 8
    }

    [ComVisible(false)]
    [Guid("0000013B-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IEnumSTATPROPSETSTG
    {
        /// <summary>
        /// Fills up to celt entries of rgelt. SizeParamIndex 0 sizes the array from celt, so the
        /// caller allocates at least celt slots. pceltFetched reports how many were filled, and by
        /// COM enumerator convention S_FALSE signals that fewer than celt remained.
        /// </summary>
        [PreserveSig]
        HRESULT Next(Int32 celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] STATPROPSETSTG_S[] rgelt,
        out Int32 pceltFetched);

        [PreserveSig]
        HRESULT Skip(int celt);

        [PreserveSig]
        HRESULT Reset();

        [PreserveSig]
        HRESULT Clone(out IEnumSTATPROPSETSTG ppenum);
    };

    [ComVisible(false)]
    [Guid("00000139-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IEnumSTATPROPSTG
    {
        /// <summary>
        /// Same contract as IEnumSTATPROPSETSTG.Next, but it yields the entries of one property
        /// set, as returned by IPropertyStorage.Enum.
        /// </summary>
        [PreserveSig]
        HRESULT Next(Int32 celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] STATPROPSTG_S[] rgelt,
        out Int32 pceltFetched);

        [PreserveSig]
        HRESULT Skip(int celt);

        [PreserveSig]
        HRESULT Reset();

        [PreserveSig]
        HRESULT Clone(out IEnumSTATPROPSTG ppenum);
    }

    [ComVisible(false)]
    [Guid("0000000d-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IEnumSTATSTG
    {
        [PreserveSig]
        HRESULT Next(Int32 celt, [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] System.Runtime.InteropServices.ComTypes.STATSTG[] rgelt,
        out Int32 pceltFetched);

        [PreserveSig]
        HRESULT Skip(int celt);

        [PreserveSig]
        HRESULT Reset();

        [PreserveSig]
        HRESULT Clone(out IEnumSTATSTG ppenum);
    };

    [ComVisible(false)]
    [Guid("0000013A-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPropertySetStorage
    {
        /// <summary>
        /// Creates the property set identified by the format ID rfmtid and records pclsid as its
        /// class ID. grfFlags takes PROPSETFLAG bits and grfMode takes STGM access bits. The Guids
        /// go by reference because the native signature takes pointers to them.
        /// </summary>
        [PreserveSig]
        HRESULT Create([In] ref Guid rfmtid, [In] ref Guid pclsid, PROPSETFLAG grfFlags,
            STGM grfMode,
            out IPropertyStorage ppprstg);

        /// <summary>
        /// Opens an existing set by its format ID; ppprstg is usable only when the returned HRESULT
        /// reports success.
        /// </summary>
        [PreserveSig]
        HRESULT Open([In] ref Guid rfmtid, STGM grfMode, out IPropertyStorage ppprstg);

        [PreserveSig]
        HRESULT Delete([In] ref Guid rfmtid);

        [PreserveSig]
        HRESULT Enum(out IEnumSTATPROPSETSTG ppenum);
    };

    /// <summary>
    /// Natural alignment matches the native PROPSPEC layout; IntPtr carries either a numeric id or a string
    /// pointer, as ulKind selects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    [ComVisible(false)]
    public struct PROPSPEC_S
    {
        public PRSPEC ulKind;
        /// <summary>
        /// With natural alignment in a 64-bit process the struct takes 16 bytes: 4 for ulKind, 4 of
        /// padding and 8 for this field. In a 32-bit process it takes 8.
        /// </summary>
        public IntPtr propid;
    }

    /// <summary>
    /// A form of property key that holds the numeric ID and the name in separate fields; the
    /// marshaler turns lpwstr into a native UTF-16 string pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public struct PROPSPEC
    {
        public PRSPEC ulKind;
        public PROPID propid;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpwstr;
    }

    /// <summary>
    /// The value slot passed to ReadMultiple and WriteMultiple. vt says how to interpret data1 and
    /// data2, which hold small scalars inline and strings, blobs and vectors as pointers. Values
    /// returned by ReadMultiple can reference native memory that the caller must release with
    /// PropVariantClear or FreePropVariantArray.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public struct PROPVARIANT_S
    {
        public VARTYPE vt;	// VARTYPE --- Variant Type
        public short wReserved1;
        public short wReserved2;
        public short wReserved3;
        public IntPtr data1;
        public IntPtr data2;
    }

    [ComVisible(false)]
    [Guid("00000138-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IPropertyStorage
    {
        /// <summary>
        /// Reads cpspec properties in one call, so rgpspec and rgpropvar must each hold cpspec
        /// entries. A requested property that does not exist comes back as VT_EMPTY instead of as
        /// an error, and S_FALSE means none of them were found.
        /// </summary>
        [PreserveSig]
        HRESULT ReadMultiple(int cpspec,
              [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
                PROPSPEC_S[] rgpspec,
        [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        PROPVARIANT_S[] rgpropvar);

        /// <summary>
        /// Writes cpspec key/value pairs. propidNameFirst is the lowest ID the set may assign to a
        /// property keyed by name; it must be at least PID_FIRST_USABLE (2), and
        /// PID_FIRST_NAME_DEFAULT (4095) is the usual choice.
        /// </summary>
        [PreserveSig]
        HRESULT WriteMultiple(int cpspec,
          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        PROPSPEC_S[] rgpspec,
        [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        PROPVARIANT_S[] rgpropvar,
        int propidNameFirst);

        [PreserveSig]
        HRESULT DeleteMultiple(int cpspec,
          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
PROPSPEC_S[] rgpspec);

        /// <summary>
        /// Looks up names for cpropid numeric IDs. Each rglpwstrName slot receives a native string
        /// pointer, or IntPtr.Zero where an ID has no name; read it with Marshal.PtrToStringUni and
        /// release it with Marshal.FreeCoTaskMem.
        /// </summary>
        [PreserveSig]
        HRESULT ReadPropertyNames(int cpropid,
          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        Int32[] rgpropid,
        [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        IntPtr[] rglpwstrName);

        [PreserveSig]
        HRESULT WritePropertyNames(int cpropid,
          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        Int32[] rgpropid,
        [In, MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.LPWStr, SizeParamIndex = 0)]
        string[] rglpwstrName);

        [PreserveSig]
        HRESULT DeletePropertyNames(int cpropid,
          [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
        Int32[] rgpropid);

        /// <summary>
        /// In transacted mode, writes reach the underlying storage only at Commit, and Revert drops
        /// every change since the last commit.
        /// </summary>
        [PreserveSig]
        HRESULT Commit(STGC grfCommitFlags);

        [PreserveSig]
        HRESULT Revert();


        [PreserveSig]
        HRESULT Enum(out IEnumSTATPROPSTG ppenum);

        [PreserveSig]
        HRESULT SetTimes([In] ref FILETIME pctime, [In] ref FILETIME patime, [In] ref FILETIME pmtime);

        [PreserveSig]
        HRESULT SetClass([In] ref Guid clsid);

        [PreserveSig]
        HRESULT Stat([Out] STATPROPSETSTG pstatpsstg);
    }

    [ComImport]
    [Guid("0000000b-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(false)]
    public interface IStorage
    {
        /// <summary>
        /// Creates a named stream; reserved1 and reserved2 must be 0.
        /// </summary>
        [PreserveSig]
        HRESULT CreateStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                    STGM grfMode, int reserved1, int reserved2, out IStream ppstm);
        /// <summary>
        /// reserved1 must be IntPtr.Zero and reserved2 must be 0. grfMode must include a
        /// share-exclusive flag for the call to succeed.
        /// </summary>
        [PreserveSig]
        HRESULT OpenStream([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                    IntPtr reserved1, STGM grfMode, int reserved2, out IStream ppstm);

        [PreserveSig]
        HRESULT CreateStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                    STGM grfMode, int reserved1, int reserved2, out IStorage ppstg);

        /// <summary>
        /// For a plain open, pstgPriority and snbExclude are passed as null and reserved as 0.
        /// </summary>
        [PreserveSig]
        HRESULT OpenStorage([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                        IStorage pstgPriority, STGM grfMode,
                        [MarshalAs(UnmanagedType.LPArray)]
                        string[] snbExclude, int reserved,
                        out IStorage ppstg);

        /// <summary>
        /// Copies this storage's contents into pstgDest, skipping the ciidExclude interface IDs
        /// listed in rgiidExclude and the elements named in snbExclude.
        /// </summary>
        [PreserveSig]
        HRESULT CopyTo(
            int ciidExclude,
            [MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude,
            [MarshalAs(UnmanagedType.LPArray)] string[] snbExclude,
            IStorage pstgDest);

        [PreserveSig]
        HRESULT MoveElementTo([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                               IStorage pstgDest,
                               [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName,
                               STGMOVE grfFlags);

        [PreserveSig]
        HRESULT Commit(STGC grfCommitFlags);

        [PreserveSig]
        HRESULT Revert();

        [PreserveSig]
        HRESULT EnumElements(int reserved1, IntPtr reserved2, int reserved3,
            out IEnumSTATSTG ppenum);

        [PreserveSig]
        HRESULT DestroyElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsName);

        [PreserveSig]
        HRESULT RenameElement([MarshalAs(UnmanagedType.LPWStr)] string pwcsOldName,
                                [MarshalAs(UnmanagedType.LPWStr)] string pwcsNewName);

        [PreserveSig]
        HRESULT SetElementTimes([MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                                 [In] ref FILETIME pctime, [In] ref FILETIME patime,
                                 [In] ref FILETIME pmtime);

        [PreserveSig]
        HRESULT SetClass([In] ref Guid clsid);

        /// <summary>
        /// Only the bits set in grfMask change, and each takes its value from grfStateBits.
        /// </summary>
        [PreserveSig]
        HRESULT SetStateBits(int grfStateBits, int grfMask);

        /// <summary>
        /// grfStatFlag controls whether pstatstg receives the element name; asking for no name
        /// avoids allocating one.
        /// </summary>
        [PreserveSig]
        HRESULT Stat(out System.Runtime.InteropServices.ComTypes.STATSTG pstatstg, STATFLAG grfStatFlag);
    }
}
