/*
 * Sketch tool operations that share one shape: each class forwards its couplers, its component
 * and, in one constructor, a feature to SketchOperation_c, then sets the request's PacketType to
 * its own tool's packet class. Both constructors of each class set the same type, so the form with
 * a feature and the form without one work on the same packet. Builders such as
 * apiCommand_c.CreateOperation pick the constructor by argument count: five with a feature, four
 * without.
 */
using IxreLor;
using CmdInterface;

namespace SketchOperation
{
    /// <summary>
    /// Jog line: the linear entity and the points of the jog.
    /// </summary>
    public class JogLineOperation_c : SketchOperation_c
    {
        /// <summary>
        /// This runs after the base constructor, so Request must already be a ProfileRequest_c;
        /// otherwise the as cast yields null and setting PacketType throws.
        /// </summary>
        public JogLineOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.JogLinePacket_c);
        }

        /// <summary>
        /// The four-argument form passes no feature to the base; only PacketType is set here, as in
        /// the five-argument form.
        /// </summary>
        public JogLineOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.JogLinePacket_c);
        }
    }

    /// <summary>
    /// Offset entities: the curves to offset and the offset flags.
    /// </summary>
    public class OffsetEntitiesOperation_c : SketchOperation_c
    {
        /// <summary>
        /// Same pattern with OffsetEntitiesPacket_c: the base builds the request, and this
        /// constructor chooses the packet class.
        /// </summary>
        public OffsetEntitiesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.OffsetEntitiesPacket_c);
        }

        public OffsetEntitiesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.OffsetEntitiesPacket_c);
        }
    }

    /// <summary>
    /// Sketch fillet: the corners to round and the radius.
    /// </summary>
    public class SketchFilletOperation_c : SketchOperation_c
    {
        /// <summary>
        /// SketchFilletPacket_c selects the fillet packet for a request that the base builds around
        /// the given feature.
        /// </summary>
        public SketchFilletOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.SketchFilletPacket_c);
        }

        public SketchFilletOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.SketchFilletPacket_c);
        }
    }

    /// <summary>
    /// Intersection curves: the faces whose intersections become sketch curves.
    /// </summary>
    public class IntersectionCurvesOperation_c : SketchOperation_c
    {
        /// <summary>
        /// IntersectionCurvesPacket_c is the packet type that IntersectionCurvesUi_c's bindings
        /// name, so this type must stay in step with that panel's attributes.
        /// </summary>
        public IntersectionCurvesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.IntersectionCurvesPacket_c);
        }

        /// <summary>
        /// The form without a feature sets the same packet class, so that panel binds alike with or
        /// without a feature.
        /// </summary>
        public IntersectionCurvesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.IntersectionCurvesPacket_c);
        }
    }

    /// <summary>
    /// Toggle construction geometry: the sketch entities to switch.
    /// </summary>
    public class ConstructionGeomOperation_c : SketchOperation_c
    {
        /// <summary>
        /// ConstructionGeomPacket_c is the packet for the toggle tool; the same cast precondition
        /// on Request holds here.
        /// </summary>
        public ConstructionGeomOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.ConstructionGeomPacket_c);
        }

        /// <summary>
        /// The four-argument form, reached when no feature is passed.
        /// </summary>
        public ConstructionGeomOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.ConstructionGeomPacket_c);
        }
    }
}
