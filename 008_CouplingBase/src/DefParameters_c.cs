/*
 * Builds a family of selection factories, each tying one wrapper type to a native select-type
 * block by handing both to the WrapperFactory_c base constructor. Most classes are abstract and
 * only fix the wrapper type, leaving subclasses to supply the select types. A few override
 * createManipulatorCoupler so that a selection handle gets a direction or loop coupler.
 * ConstSurfFactory and MultipleSketchConvertEntityFactory are concrete: each creates its own
 * select types and returns a null reference from RefWrapper. MultipleSketchConvertEntityFactory
 * also keeps a chain flag and an optional selections interface, and the interface's checkbox state
 * takes precedence over the flag once initialize has set it.
 */
using CmdInterface;
using IxreLor;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
namespace CouplingBase
{
    //this is used to create linewrapper_w
    [CLSCompliant(false)]
    public abstract class LineSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// The caller's select-type pointer goes to the base unchanged, together with the line
        /// wrapper type. Nothing here checks it for null, so what a null pointer does is up to the
        /// base constructor.
        /// </summary>
        public unsafe LineSelectFactory(uoSelectType_c* selectTypes) : base(typeof(LineWrapper_w), selectTypes) {

        }

#pragma warning restore 1591

    }

    //this is used to create curvewrapper_w
    [CLSCompliant(false)]
    public abstract class CurveSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// Same pattern as the line factory: only the wrapper type differs.
        /// </summary>
        public unsafe CurveSelectFactory(uoSelectType_c* selectTypes) : base(typeof(CurveWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create PlaneWrapper_w
    [CLSCompliant(false)]
    public abstract class PlaneSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe PlaneSelectFactory(uoSelectType_c* selectTypes) : base(typeof(PlaneWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create surfacewrapper_w
    [CLSCompliant(false)]
    public abstract class SurfaceSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// Subclasses decide which native select types map to the surface wrapper.
        /// </summary>
        public unsafe SurfaceSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SurfaceWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create constsurfwrapper_w
    [CLSCompliant(false)]
    public abstract class ConstSurfSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe ConstSurfSelectFactory(uoSelectType_c* selectTypes) : base(typeof(ConstSurfWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    /// <summary>
    /// This is the only concrete class among the simple factories, so it can be created directly
    /// with no argument.
    /// </summary>
    [CLSCompliant(false)]
    public class ConstSurfFactory : ConstSurfSelectFactory
    {
        /// <summary>
        /// Calls uoSelectType_c.New() for its own select types, so callers pass nothing.
        /// </summary>
        public unsafe ConstSurfFactory() : base(uoSelectType_c.New()) { }

        /// <summary>
        /// The result of RefWrapper is cast to the const-surface reference type. Because RefWrapper
        /// below returns null, each wrapper built here gets a null reference.
        /// </summary>
        public override unsafe CoreWrapper_w CoreWrapper(uoSelectedObj_c* selObj)
        {
            return new ConstSurfWrapper_w((moConstSurfRef_w*)RefWrapper(selObj));
        }

        protected override unsafe moRefWrapper_c* RefWrapper(uoSelectedObj_c* selObj)
        {
            // Returns null for every selected object, whatever it points to.
            return null;
        }
    }

    // This gets a single face of a solid which has a number of resulting faces
    [CLSCompliant(false)]
    public abstract class SingleFaceSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// Binds subclasses to SingleFaceWrapper_w, so one face is wrapped per selection rather
        /// than the whole set of resulting faces.
        /// </summary>
        public unsafe SingleFaceSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SingleFaceWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create ProfileWrapper_w
    [CLSCompliant(false)]
    public abstract class ProfileSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe ProfileSelectFactory(uoSelectType_c* selectTypes) : base(typeof(ProfileWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create LinearSketchEntWrapper_w
    [CLSCompliant(false)]
    public abstract class LinearSketchEntSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe LinearSketchEntSelectFactory(uoSelectType_c* selectTypes) : base(typeof(LinearSketchEntWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create SketchEntWrapper_w
    [CLSCompliant(false)]
    public abstract class SketchEntSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe SketchEntSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SketchEntWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create SketchPointWrapper_w
    [CLSCompliant(false)]
    public abstract class SketchPointSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe SketchPointSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SketchPointWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create SketchIntersectionPointWrapper_w
    [CLSCompliant(false)]
    public abstract class SketchIntersectionPointSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe SketchIntersectionPointSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SketchIntersectionPointWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create SingleSketchFilletWrapper_w
    [CLSCompliant(false)]
    public abstract class SingleSketchFilletSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe SingleSketchFilletSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SingleSketchFilletWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create EdgeWrapper_w
    [CLSCompliant(false)]
    public abstract class EdgeSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe EdgeSelectFactory(uoSelectType_c* selectTypes) : base(typeof(EdgeWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create EdgeDirectionWrapper_w
    [CLSCompliant(false)]
    public abstract class EdgeDirectionSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// The wrapper type is nested inside HemRequest_c.HemMainPacket_c, so this factory depends
        /// on that request class.
        /// </summary>
        public unsafe EdgeDirectionSelectFactory(uoSelectType_c* selectTypes) : base(typeof(HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    /// <summary>
    /// Keeps the edge-direction wrapper type from its base and adds only the choice of manipulator
    /// coupler.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class DirectionManipulatorSelectFactory : EdgeDirectionSelectFactory
    {

#pragma warning disable 1591

        public unsafe DirectionManipulatorSelectFactory(uoSelectType_c* selectTypes) : base(selectTypes) {

        }

#pragma warning restore 1591

        /// <summary>
        /// Each call creates a new DirectionManipulatorCoupler_c around the given handle. No
        /// coupler is cached or shared between handles.
        /// </summary>
        public override IManipulatorCoupler createManipulatorCoupler(SelHandleCoupler_c selHandle)
        {
            return new DirectionManipulatorCoupler_c(selHandle);
        }
    }

    //this is used to create MultiEdgeWrapper_w
    [CLSCompliant(false)]
    public abstract class MultiEdgeSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe MultiEdgeSelectFactory(uoSelectType_c* selectTypes) : base(typeof(MultiEdgeWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create EdgeFaceWrapper_w
    [CLSCompliant(false)]
    public abstract class EdgeFaceSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe EdgeFaceSelectFactory(uoSelectType_c* selectTypes) : base(typeof(EdgeFaceWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create EdgeFaceBendWrapper_w
    [CLSCompliant(false)]
    public abstract class EdgeFaceBendSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// The wrapper type is nested in SolidToSheetMetalRequest_c.BendRipMainPacket_c, as are the
        /// rip wrappers below.
        /// </summary>
        public unsafe EdgeFaceBendSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w), selectTypes) {
        }

#pragma warning restore 1591
    }

    /// <summary>
    /// Adds no members. It forwards the select types unchanged, so it shares the bend wrapper type
    /// with its base.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class EdgeFaceBendDerivedFactory : EdgeFaceBendSelectFactory
    {

#pragma warning disable 1591

        public unsafe EdgeFaceBendDerivedFactory(uoSelectType_c* selectTypes) : base(selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create EdgeRipWrapper_w
    [CLSCompliant(false)]
    public abstract class EdgeRipSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe EdgeRipSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w), selectTypes) {
        }

#pragma warning restore 1591
    }

    /// <summary>
    /// Like the bend-derived class, it forwards the select types and inherits the rip wrapper type.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class EdgeRipDerivedFactory : EdgeRipSelectFactory
    {

#pragma warning disable 1591

        public unsafe EdgeRipDerivedFactory(uoSelectType_c* selectTypes) : base(selectTypes) {

        }

#pragma warning restore 1591
    }

    [CLSCompliant(false)]
    public abstract class ProfileRipSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe ProfileRipSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w), selectTypes) {
        }

#pragma warning restore 1591
    }

    /// <summary>
    /// Adds nothing beyond forwarding, so it still produces the profile-rip wrapper.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class ProfileRipDerivedFactory : ProfileRipSelectFactory
    {

#pragma warning disable 1591

        public unsafe ProfileRipDerivedFactory(uoSelectType_c* selectTypes) : base(selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create FacePlaneAxisWrapper_w
    [CLSCompliant(false)]
    public abstract class FacePlaneAxisSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe FacePlaneAxisSelectFactory(uoSelectType_c* selectTypes) : base(typeof(FacePlaneAxisWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create SketchIntersectionFaceWrapper_w
    [CLSCompliant(false)]
    public abstract class SketchIntersectionFaceSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// The type passed to the base is the nested FaceWrapper_w, not the outer
        /// SketchIntersectionFaceWrapper_w.
        /// </summary>
        public unsafe SketchIntersectionFaceSelectFactory(uoSelectType_c* selectTypes) : base(typeof(SketchIntersectionFaceWrapper_w.FaceWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    //this is used to create LoopWrapper_w
    [CLSCompliant(false)]
    public abstract class LoopSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        public unsafe LoopSelectFactory(uoSelectType_c* selectTypes) : base(typeof(LoopWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }

    /// <summary>
    /// Unlike the other abstract factories, this one does not fix a wrapper type. It only fixes the
    /// loop manipulator coupler.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class LoopManipulatorSelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// The caller chooses the wrapper type, and it is passed straight to the base. This lets
        /// different wrappers share the loop manipulator.
        /// </summary>
        public unsafe LoopManipulatorSelectFactory(Type type, uoSelectType_c* selectTypes) : base(type, selectTypes) {

        }

#pragma warning restore 1591

        /// <summary>
        /// Each call builds a new LoopManipulatorCoupler_c for the handle.
        /// </summary>
        public override IManipulatorCoupler createManipulatorCoupler(SelHandleCoupler_c selHandle)
        {
            return new LoopManipulatorCoupler_c(selHandle);
        }
    }

    /// <summary>
    /// Selects sketch entities for conversion, optionally following connected entities as a chain.
    /// </summary>
    [CLSCompliant(false)]
    public class MultipleSketchConvertEntityFactory : WrapperFactory_c
    {
        /// <summary>
        /// Fallback chaining setting, written by setChain and by the Chain setter. isChaining reads
        /// it only while m_selInterface is null.
        /// </summary>
        protected bool m_chain;
        /// <summary>
        /// Set by initialize. While it is non-null, its chain checkbox overrides m_chain in
        /// isChaining.
        /// </summary>
        protected ISelectionsInterface m_selInterface;

        /// <summary>
        /// Creates its own select types like ConstSurfFactory, so it needs no constructor argument.
        /// </summary>
        public unsafe MultipleSketchConvertEntityFactory() : base(typeof(MultipleConvertEntityWrapper_w), uoSelectType_c.New()) { }

        /// <summary>
        /// The converted entities are gathered into the wrapper as the chain is followed; a
        /// selected object starts an empty one and has no single reference of its own.
        /// </summary>
        public override unsafe CoreWrapper_w CoreWrapper(uoSelectedObj_c* selObj)
        {
            return new MultipleConvertEntityWrapper_w();
        }

        protected override unsafe moRefWrapper_c* RefWrapper(uoSelectedObj_c* selObj)
        {
            // Always null, which matches the summary: the wrapper collects its entities itself.
            return null;
        }
        /// <summary>
        /// Stores the reference as given. Passing null makes isChaining fall back to the stored
        /// flag.
        /// </summary>
        public override void initialize(ISelectionsInterface runningObject)
        {
            m_selInterface = runningObject;
        }
        /// <summary>
        /// MarshalAs U1 marshals the bool as one byte for native callers. This writes the same
        /// field as the Chain setter.
        /// </summary>
        public unsafe void setChain([MarshalAs(UnmanagedType.U1)] bool chain)
        {
            m_chain = chain;
        }

        /// <summary>
        /// For example, after initialize with an interface whose IsChainChecked returns false, a
        /// later setChain(true) still yields false. After initialize(null), the same call yields
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool isChaining()
        {
            if (m_selInterface != null)
            {
                return m_selInterface.IsChainChecked();
            }
            else
            {
                return m_chain;
            }
        }

        /// <summary>
        /// Uses the same loop coupler as LoopManipulatorSelectFactory, so a chain is driven through
        /// the loop manipulator.
        /// </summary>
        public override IManipulatorCoupler createManipulatorCoupler(SelHandleCoupler_c selHandle)
        {
            return new LoopManipulatorCoupler_c(selHandle);
        }

        /// <summary>
        /// The getter returns m_chain directly and never asks the interface. Once initialize has
        /// set an interface, Chain can therefore differ from isChaining.
        /// </summary>
        public bool Chain
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_chain; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { m_chain = value; }
        }
    }

    [CLSCompliant(false)]
    public abstract class BodySelectFactory : WrapperFactory_c
    {

#pragma warning disable 1591

        /// <summary>
        /// Binds subclasses to BodyWrapper_w, so the select types they pass decide which objects
        /// are wrapped as bodies.
        /// </summary>
        public unsafe BodySelectFactory(uoSelectType_c* selectTypes) : base(typeof(BodyWrapper_w), selectTypes) {

        }

#pragma warning restore 1591
    }
}
