/*
 * Sketch operations built on the generic feature operation with a profile request, told apart by
 * packet type. SketchOperation_c exposes the modified request as a profile request and keeps the
 * feature name out of the title. Each subclass constructor runs the base constructor first, then
 * sets the request's PacketType to its own nested packet type.
 */
using IxreLor;
using CmdInterface;



namespace SketchOperation
{
    public class SketchOperation_c: OperationBase.FeatureOperation_c<IxreLor.ProfileRequest_c>
    {
        public SketchOperation_c() { }

        public SketchOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) { }

        public SketchOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp) { }

        /// <summary>
        /// Reads m_modifiedRequest, not Request; the as cast yields null rather than throwing when
        /// that field holds another request type.
        /// </summary>
        public ProfileRequest_c ProfileRequest
        {
            get { return m_modifiedRequest as ProfileRequest_c; }
        }

        /// <summary>
        /// Gives false for this class and both subclasses, since neither overrides it.
        /// </summary>
        public override bool UseFeatureNameInTitle()
        {
            return false;
        }
    }

    /// <summary>
    /// Has no parameterless constructor, so it is only created with the couplers and core
    /// component.
    /// </summary>
    public class SplitLineOperation_c : SketchOperation_c
    {
        /// <summary>
        /// Needs the base constructor to leave Request as a ProfileRequest_c; otherwise the cast
        /// yields null and the assignment throws a NullReferenceException.
        /// </summary>
        public SplitLineOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat) {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.SplitEntityPacket_c);
        }

        public SplitLineOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp) {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.SplitEntityPacket_c);
        }
    }

    /// <summary>
    /// Like SplitLineOperation_c, but both constructors set ConvertEntitiesPacket_c as the packet
    /// type.
    /// </summary>
    public class ConvertEntitiesOperation_c : SketchOperation_c
    {
        public ConvertEntitiesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat) : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.ConvertEntitiesPacket_c);
        }

        public ConvertEntitiesOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface, ISelectionsCoupler selCoupler, CoreComponent_c coreComp) : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            (Request as ProfileRequest_c).PacketType = typeof(ProfileRequest_c.ConvertEntitiesPacket_c);
        }
    }
}
