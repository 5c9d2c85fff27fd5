/*
 * Declares a host callback interface and a client interface that attaches to and detaches from a
 * dispatch pointer.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace sldtoolboxconfigureaddin
{
    public interface IToolboxConfigureAppCallback
    {
        /// <summary>
        /// Bool results marshal as one byte, not a four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SendMessageToUser(string message);

        IntPtr GetMainWindowHWnd();
    }

    internal interface ISwBrowserDllClient
    {
        [return: MarshalAs(UnmanagedType.U1)]
        bool Attach(IntPtr pDispatch);

        void Detach();
    }
}
