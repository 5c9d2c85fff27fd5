using System.Linq;

using CmdInterface;
using IxreLor;
using CoreInterface;


namespace OperationBase
{
    /// <summary>
    /// Feature operation for sketch-based features. The constructors cover base and non-base
    /// sketches for creation and edit.
    /// </summary>
    public class SketchFeatureOperation_c<REQUEST> :
        FeatureOperation_c<REQUEST> where REQUEST : FeatureRequest_c
    {
        // there's 4 cases for sketching: creation of base sketch, creation of 
        // non-base sketch, edit of base sketch, edit of non-base sketch
        // for edits, there's 2 cases for non-base sketch:
        //  1) direct feature edit - constructor 1
        //  2) from spine/path edit - constructor 2 (w/ specified component)

        // This constructor is for edits, when sketch is part feature like extrude
        public SketchFeatureOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreFeature_c coreFeat)
            : base(clrCommand, grInterface, selCoupler, coreComp, coreFeat)
        {
        }

        // This constructor is for edit of sketch (it knows it is Base sketch or not) and creation of BASE sketch
        public SketchFeatureOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp, CoreProfileFeature_c coreSketch)
            : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            // Creation mode is forced whatever the sketch is, and the request is given the sketch
            // profile to build from. FeatureRequest has to be usable once the base constructor has
            // returned.
            m_originalFeature = null;
            FeatureRequest.SketchBasedProfileFeature = coreSketch;
        }

        // This constructor is for creation of NON-BASE sketch
        public SketchFeatureOperation_c(IFeatureCmdCoupler clrCommand, IGraphicsCoupler grInterface,
            ISelectionsCoupler selCoupler, CoreComponent_c coreComp)
            : base(clrCommand, grInterface, selCoupler, coreComp)
        {
            // With no original feature, IsCreate() is true, so cancel runs CancelCreation and a
            // failed apply may delete the feature in progress.
            m_originalFeature = null;
        }
    }

 }
