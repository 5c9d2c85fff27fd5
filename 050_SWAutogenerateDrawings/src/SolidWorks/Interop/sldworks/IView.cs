/*
 * Declares the COM interface of a drawing view, covering its suppression, scale, position,
 * configuration, display mode and name, plus commands that insert a bill-of-materials table and
 * import model annotations. Values whose shape varies, such as the outline and position, cross as
 * VARIANTs typed dynamic, while the base view comes back late-bound through IDispatch. Every
 * member is dispatched by its id, so the ids must stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SolidWorks.Interop.sldworks
{
    [Guid("83A33D50-27C5-11CE-BFD4-00400513BB57")]
    [ComImport]
    public partial interface IView
    {
        [DispId(16)]
        int SuppressState
        {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a VARIANT, so the caller must cast or index the dynamic result at run time; this
        /// declaration does not fix its layout.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        dynamic GetOutline();
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ShowExploded([In] bool ShowIt);

        [DispId(87)]
        string ReferencedConfiguration
        {
            [DispId(87)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(87)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(110)]
        int UseSheetScale
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(114)]
        dynamic Position
        {
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Name has no setter, so a view cannot be renamed through this interface.
        /// </summary>
        [DispId(147)]
        string Name
        {
            [DispId(147)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Type is a raw int, so callers compare it against int codes themselves, for example by
        /// casting it to an enum.
        /// </summary>
        [DispId(148)]
        int Type
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(207)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        dynamic GetBaseView();
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetDisplayEdgesInShadedMode();
        [DispId(293)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName2();
        /// <summary>
        /// Takes ten positional parameters, so each call must supply all of them in order; the two
        /// strings marshal as BSTRs, and the result is a typed BomTableAnnotation.
        /// </summary>
        [DispId(414)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        BomTableAnnotation InsertBomTable4([In] bool UseAnchorPoint, [In] double X, [In] double Y, [In] int AnchorType, [In] int BomType, [In] [MarshalAs(UnmanagedType.BStr)] string Configuration, [In] [MarshalAs(UnmanagedType.BStr)] string TableTemplate, [In] bool Hidden, [In] int IndentedNumberingType, [In] bool DetailedCutList);

        [DispId(451)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SetDisplayMode4([In] bool UseParent, [In] int Mode, [In] bool Faceted, [In] bool Edges, [In] bool CThreadHighQuality);

        /// <summary>
        /// All five switches are required and passed in order; the method returns nothing, so
        /// success has to be judged from the view afterwards.
        /// </summary>
        [DispId(459)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportAnnotations([In] bool IncludeDesignAnnotations, [In] bool IncludeCosmeticThreads, [In] bool IncludeDimXpertAnnotations, [In] bool IncludeHiddenFeatureItems, [In] bool Include3DViewAnnotations);
    }
}
