/*
 * Exposes a model document's COM members: late-bound selection access, path and type queries, view
 * and redraw commands, save, and typed getters for the feature, extension and configuration
 * managers. Each member is reached by its dispatch id, so the ids and signatures must match the
 * CAD type library. Results such as the save status and toggle flag come back as plain ints and
 * bools for callers to check.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.sldworks
{
    [Guid("B90793FB-EF3D-4B80-A5C4-99959CDB6CEB")]
    [ComImport]
    public partial interface IModelDoc2
    {
        /// <summary>
        /// Marshalled as IDispatch and typed dynamic, so member calls on the returned manager bind
        /// at run time and a misspelled name fails only then.
        /// </summary>
        [DispId(65537)]
        dynamic SelectionManager
        {
            [DispId(65537)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(65537)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(65608)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        string GetPathName();

        /// <summary>
        /// Through an IModelDoc2 reference this hides object.GetType, so the call returns the
        /// document's int type code rather than a System.Type.
        /// </summary>
        [DispId(65609)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetType();

        [DispId(65844)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SetUserPreferenceToggle([In] int UserPreferenceValue, [In] bool OnFlag);
        [DispId(65852)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowNamedView2([In] [MarshalAs(UnmanagedType.BStr)] string VName, [In] int ViewId);

        [DispId(65865)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GraphicsRedraw2();

        [DispId(66071)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ViewZoomtofit2();

        [DispId(66222)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int SaveAs3([In] [MarshalAs(UnmanagedType.BStr)] string NewName, [In] int SaveAsVersion, [In] int Options);
        [DispId(66263)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSelection2([In] bool All);
        /// <summary>
        /// Unlike SelectionManager, these three getters return typed interfaces and have no setter.
        /// </summary>
        [DispId(66304)]
        FeatureManager FeatureManager
        {
            [DispId(66304)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(66306)]
        ModelDocExtension Extension
        {
            [DispId(66306)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(66307)]
        ConfigurationManager ConfigurationManager
        {
            [DispId(66307)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }
}
