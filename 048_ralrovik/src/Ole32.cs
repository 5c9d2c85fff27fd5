/*
 * Opens a compound (structured-storage) file through the OLE32 StgOpenStorage export and offers
 * sign-based success and failure tests for the status code it returns.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using sldtoolboxdata;

namespace ralrovik
{
    [ComVisible(false)]
    public class Ole32
    {
        [DllImport("OLE32.DLL", EntryPoint = "StgOpenStorage")]
        public static extern HRESULT StgOpenStorage(
                [MarshalAs(UnmanagedType.LPWStr)] string pwcsName,
                IStorage pstgPriority,
                    STGM grfMode,
                [MarshalAs(UnmanagedType.LPArray)] string[] snbExclude,
                    int reserved,
                out IStorage ppstgOpen);
    }

    [ComVisible(false)]
    public class HRESULT_UTILITY
    {

        #region Helper Methods for status codes returned from compound storage

        public static bool SUCCEEDED(HRESULT hr)
        {
            // This follows the HRESULT rule that the severity bit is the sign bit, so any negative
            // value fails, while zero and positive codes such as S_FALSE (1) count as success.
            return hr >= 0;
        }

        public static bool SUCCEEDED(int hr)
        {
            return hr >= 0;
        }

        public static bool FAILED(HRESULT hr)
        {
            return hr < 0;
        }
        public static bool FAILED(int hr)
        {
            return hr < 0;
        }
        #endregion
    }
}
