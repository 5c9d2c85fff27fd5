/*
 * Binds a CAD component's COM interface so managed code can list the component's children as a
 * late-bound VARIANT and read an integer type code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.sldworks
{
    [ComImport]
    [Guid("655D6F2A-5441-45D1-8CBA-D35FB26988E4")]
    public partial interface IComponent2
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        dynamic GetChildren();

        /// <summary>
        /// Called through an IComponent2 reference, GetType() binds to this COM call and returns an
        /// int, not a System.Type.
        /// </summary>
        [DispId(161)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetType();
    }
}
