using System;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// Status codes returned by the structured-storage interfaces in propsys.cs; negative values
    /// are failures.
    /// </summary>
    [ComVisible(false)]
    public enum HRESULT : int
    {
        S_OK = 0,
        S_FALSE = 1,
    }

    /// <summary>
    /// Access and sharing modes for opening storages and streams.
    /// </summary>
    [Flags]
    [ComVisible(false)]
    public enum STGM : int
    {
        STGM_READ = 0x0,
        STGM_READWRITE = 0x2,
        STGM_SHARE_EXCLUSIVE = 0x10,
        STGM_SHARE_DENY_NONE = 0x40,
        STGM_TRANSACTED = 0x10000,
        STGM_PRIORITY = 0x40000,
    }

    [Flags]
    [ComVisible(false)]
    public enum STGC : int
    {
        STGC_DEFAULT = 0,
    }

    [ComVisible(false)]
    public enum STGMOVE : int
    {
        STGMOVE_MOVE = 0,
        STGMOVE_COPY = 1,
    }

    [ComVisible(false)]
    public enum STATFLAG : int
    {
        STATFLAG_DEFAULT = 0,
        STATFLAG_NONAME = 1,
    }

    /// <summary>
    /// Selects whether a PROPSPEC carries a property id or a name.
    /// </summary>
    [ComVisible(false)]
    public enum PRSPEC : int
    {
        PRSPEC_LPWSTR = 0,
        PRSPEC_PROPID = 1,
    }

    /// <summary>
    /// Variant type tags of a PROPVARIANT.
    /// </summary>
    [ComVisible(false)]
    public enum VARTYPE : short
    {
        VT_EMPTY = 0,
        VT_I4 = 3,
        VT_DATE = 7,
        VT_BSTR = 8,
        VT_BOOL = 11,
        VT_INT = 22,
        VT_LPSTR = 30,
        VT_LPWSTR = 31,
    }

    /// <summary>
    /// One entry of a property enumeration (IEnumSTATPROPSTG).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public struct STATPROPSTG_S
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpwstrName;
        public int propid;
        public VARTYPE vt;
    }

    /// <summary>
    /// One entry of a property-set enumeration (IEnumSTATPROPSETSTG).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public struct STATPROPSETSTG_S
    {
        public Guid fmtid;
        public Guid clsid;
        public int grfFlags;
        public System.Runtime.InteropServices.ComTypes.FILETIME mtime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ctime;
        public System.Runtime.InteropServices.ComTypes.FILETIME atime;
        public int dwOSVersion;
    }

    /// <summary>
    /// The same record as STATPROPSETSTG_S, filled in by IPropertyStorage.Stat.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComVisible(false)]
    public class STATPROPSETSTG
    {
        public Guid fmtid;
        public Guid clsid;
        public int grfFlags;
        public System.Runtime.InteropServices.ComTypes.FILETIME mtime;
        public System.Runtime.InteropServices.ComTypes.FILETIME ctime;
        public System.Runtime.InteropServices.ComTypes.FILETIME atime;
        public int dwOSVersion;
    }
}
