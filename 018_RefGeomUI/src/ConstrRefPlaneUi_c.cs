/*
 * Exposes the input panel for building a constrained reference plane as a SelectionUserInterface_c
 * whose public properties are binding objects, each tied by attributes to a packet type nested in
 * IxreLor.ConstrRefPlaneRequest_c and a dotted path inside it. One plane-wide group works on
 * ActivePacket. Three parallel sections work on Geometry0, Geometry1 and Geometry2, one per
 * reference, each holding a radio button per constraint kind, labels, a selection box and per-kind
 * parameter controls. The only hand-written behaviour is HandleButtonClick: it copies the panel's
 * values into the active packet, asks the request to recompute, then refreshes the graphics.
 */
using System.Windows;
using System.Windows.Controls;
using Controls;
using CmdInterface;
using UiBase;
using Manipulator;
using OperationBase;
using RefGeomOperation;

namespace RefGeomUI
{
  /// <summary>
  /// Represents the user interface in the constrained reference plane Model Def
  /// </summary>
  public class ConstrRefPlaneUi_c : SelectionUserInterface_c
  {

    /// <summary>
    /// Create constrained reference plane UI object 
    /// </summary>
    public ConstrRefPlaneUi_c(ConstrRefPlaneOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler)
      : base(operation, selectionInterface, envCoupler)
    {
      // These four base-class properties get fixed values for every instance, and no other member
      // of this class assigns them again. The title is passed as the key string
      // "ConstrRefPlaneWin_c.Title", not as literal display text.
      PageTitleKey = "ConstrRefPlaneWin_c.Title";
      UseAutoSavedSettings = false;
      IsPinned = false;
      UseSelectionForPin = true;
    }

    /// <summary>
    /// Outermost group, bound to the ConstrainedRefPlane_c packet type at the path ActivePacket.
    /// MainDisplayGroup below names the same type and path in its ModalGroupContainer attribute,
    /// which places it under this group.
    /// </summary>
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.ConstrainedRefPlane_c), "ActivePacket")]
    public BoolBinding_c RootDisplayGroup
    {
      get { return m_rootDisplayGroup; }
    }

    /// <summary>
    /// Group for the GeometryConstraintTriplet_c packet found at ActivePacket. Every Geometry0,
    /// Geometry1 and Geometry2 path further down is given relative to this triplet type or to one
    /// of its nested geometry types.
    /// </summary>
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "ActivePacket")]
    [ModalGroupContainer(typeof(IxreLor.ConstrRefPlaneRequest_c.ConstrainedRefPlane_c), "ActivePacket")]
    public BoolBinding_c MainDisplayGroup
    {
      get { return m_mainDisplayGroup; }
    }

    /// <summary>
    /// Uses the same integer path, ActivePacket.PlaneStatus, that the IntEnableDependency on
    /// FlipNormal watches. One status value therefore selects the status text shown here and also
    /// governs whether the flip-normal check box is enabled.
    /// </summary>
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "ActivePacket.PlaneStatus")]
    public StringLookupBinding_c UpdateStatus
    {
      get { return m_updateStatus; }
    }

    /// <summary>
    /// Bound read-only: the colour comes from ActivePacket.StatusColor and the panel does not write
    /// it back. The third argument names the target property as StatusColor.
    /// </summary>
    [ModelParameterReadOnly(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "ActivePacket.StatusColor", "StatusColor")]
    public ColorBinding_c StatusLabelColor
    {
      get { return m_statusColor; }
    }    

    // -- First Geometry --

    public ExpanderBinding_c FirstReference
    {
      // Expander for the first reference's section. Unlike the controls that follow, it carries no
      // attribute, so it is not tied to any packet path.
      get { return m_geometryExpander0; }
    }

    /// <summary>
    /// This attribute and the three after it all belong to CoincidentButton0, because C# attaches
    /// every attribute list to the next declaration and the blank line does not change that. The
    /// Geometry0 modal container is therefore declared on the same property that sets the
    /// coincident option.
    /// </summary>
    [ModalGroupContainer(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "Geometry0")]

    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0.GeomWrapper", InactiveState_e.Unused)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0")]
    public RadioValueBinding_c CoincidentButton0
    {
      // Only the coincident button also depends on the object in Geometry0.GeomWrapper, with
      // InactiveState_e.Unused given as the state for that dependency. The other nine buttons in
      // this section carry only Hide and a packet type.
      get { return m_coincidentButton0; }
    }

    /// <summary>
    /// DistanceButton0 through PTSButton0 follow one pattern. Each is hidden when inactive and
    /// grouped under Geometry0 by exactly one nested geometry type, so each button stands for one
    /// concrete subtype of the first reference's constraint (here DistanceGeom_c).
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0")]
    public RadioValueBinding_c DistanceButton0
    {
      get { return m_distanceButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0")]
    public RadioValueBinding_c AngleButton0
    {
      get { return m_angleButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry0")]
    public RadioValueBinding_c ParallelButton0
    {
      get { return m_parallelButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry0")]
    public RadioValueBinding_c PerpendicularButton0
    {
      get { return m_perpendicularButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry0")]
    public RadioValueBinding_c TangentButton0
    {
      get { return m_tangentButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0")]
    public RadioValueBinding_c ProjectionButton0
    {
      get { return m_projectionButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry0")]
    public RadioValueBinding_c ThruAxisButton0
    {
      get { return m_thruAxisButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry0")]
    public RadioValueBinding_c MidPlaneButton0
    {
      get { return m_midPlaneButton0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry0")]
    public RadioValueBinding_c PTSButton0
    {
      // PTS pairs with ParallelToScreenGeom_c. The same abbreviation appears again in the
      // PTSDistance and PTSReverse paths used by the parameter controls further down.
      get { return m_ptsButton0; }
    }


    /// <summary>
    /// Seven labels follow, one for each kind except distance, angle and parallel to screen. Each
    /// label's StaticVisibility names the path Geometry0.Unused on its own geometry type, so each
    /// label is tied to a different subtype even though the path text is the same.
    /// </summary>
    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0.GeomWrapper", InactiveState_e.Unused)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0.Unused")]
    public StaticBinding_c CoincidentLabel0
    {
      // Repeats the Geometry0.GeomWrapper dependency of CoincidentButton0, so the coincident
      // button and its label are tied to the same wrapper object and inactive state.
      get { return m_coincidentLabel0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry0.Unused")]
    public StaticBinding_c ParallelLabel0
    {
      // Same shape as the remaining labels in this section: Hide when inactive, plus a static
      // visibility on Geometry0.Unused for its own geometry type.
      get { return m_parallelLabel0; }
    }


    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry0.Unused")]
    public StaticBinding_c PerpendicularLabel0
    {
      get { return m_perpendicularLabel0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry0.Unused")]
    public StaticBinding_c TangentLabel0
    {
      get { return m_tangentLabel0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.Unused")]
    public StaticBinding_c ProjectionLabel0
    {
      get { return m_projectionLabel0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry0.Unused")]
    public StaticBinding_c ThruAxisLabel0
    {
      get { return m_thruAxisLabel0; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry0.Unused")]
    public StaticBinding_c MidPlaneLabel0
    {
      get { return m_midPlaneLabel0; }
    }

    // -- Second Geometry --

    public ExpanderBinding_c SecondReference
    {
      // Second reference section. From here to MidPlaneLabel1 each binding mirrors the first
      // section with Geometry0 replaced by Geometry1, so an attribute change made for one
      // reference has to be repeated in the other two sections to keep them alike.
      get { return m_geometryExpander1; }
    }

    /// <summary>
    /// As with Geometry0, this container attribute applies to CoincidentButton1, the next
    /// declaration, despite the blank line before the other attributes.
    /// </summary>
    [ModalGroupContainer(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "Geometry1")]

    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1.GeomWrapper", InactiveState_e.Unused)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1")]
    public RadioValueBinding_c CoincidentButton1
    {
      // The GeomWrapper dependency here watches Geometry1.GeomWrapper, the slot filled through the
      // Reference1 selection box further down.
      get { return m_coincidentButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1")]
    public RadioValueBinding_c DistanceButton1
    {
      get { return m_distanceButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1")]
    public RadioValueBinding_c AngleButton1
    {
      get { return m_angleButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry1")]
    public RadioValueBinding_c ParallelButton1
    {
      get { return m_parallelButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry1")]
    public RadioValueBinding_c PerpendicularButton1
    {
      get { return m_perpendicularButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry1")]
    public RadioValueBinding_c TangentButton1
    {
      get { return m_tangentButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1")]
    public RadioValueBinding_c ProjectionButton1
    {
      get { return m_projectionButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry1")]
    public RadioValueBinding_c ThruAxisButton1
    {
      get { return m_thruAxisButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry1")]
    public RadioValueBinding_c MidPlaneButton1
    {
      get { return m_midPlaneButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry1")]
    public RadioValueBinding_c PTSButton1
    {
      // Parallel-to-screen option for the second reference. As in the other sections, no label
      // exists for this kind, nor for distance or angle.
      get { return m_ptsButton1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1.GeomWrapper", InactiveState_e.Unused)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1.Unused")]
    public StaticBinding_c CoincidentLabel1
    {
      // Like CoincidentLabel0, this carries both the wrapper dependency and the Unused static
      // visibility, here on Geometry1.
      get { return m_coincidentLabel1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry1.Unused")]
    public StaticBinding_c ParallelLabel1
    {
      get { return m_parallelLabel1; }
    }


    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry1.Unused")]
    public StaticBinding_c PerpendicularLabel1
    {
      get { return m_perpendicularLabel1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry1.Unused")]
    public StaticBinding_c TangentLabel1
    {
      get { return m_tangentLabel1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.Unused")]
    public StaticBinding_c ProjectionLabel1
    {
      get { return m_projectionLabel1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry1.Unused")]
    public StaticBinding_c ThruAxisLabel1
    {
      get { return m_thruAxisLabel1; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry1.Unused")]
    public StaticBinding_c MidPlaneLabel1
    {
      get { return m_midPlaneLabel1; }
    }

    // -- Third Geometry --

    public ExpanderBinding_c ThirdReference
    {
      // Third reference section, bound to Geometry2. Its radio buttons and labels match the
      // previous two sections member for member.
      get { return m_geometryExpander2; }
    }

    /// <summary>
    /// Applies to CoincidentButton2 along with the attributes after the blank line, not to
    /// ThirdReference above it.
    /// </summary>
    [ModalGroupContainer(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "Geometry2")]

    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2.GeomWrapper", InactiveState_e.Unused)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2")]
    public RadioValueBinding_c CoincidentButton2
    {
      // Watches Geometry2.GeomWrapper, the slot tied to the Reference2 selection box.
      get { return m_coincidentButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2")]
    public RadioValueBinding_c DistanceButton2
    {
      get { return m_distanceButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2")]
    public RadioValueBinding_c AngleButton2
    {
      get { return m_angleButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry2")]
    public RadioValueBinding_c ParallelButton2
    {
      get { return m_parallelButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry2")]
    public RadioValueBinding_c PerpendicularButton2
    {
      get { return m_perpendicularButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry2")]
    public RadioValueBinding_c TangentButton2
    {
      get { return m_tangentButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2")]
    public RadioValueBinding_c ProjectionButton2
    {
      get { return m_projectionButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry2")]
    public RadioValueBinding_c ThruAxisButton2
    {
      get { return m_thruAxisButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry2")]
    public RadioValueBinding_c MidPlaneButton2
    {
      get { return m_midPlaneButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [PacketGroup(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry2")]
    public RadioValueBinding_c PTSButton2
    {
      // Maps ParallelToScreenGeom_c at Geometry2. Its parameter controls are PTSDistanceValue2,
      // PTSReverseDirection2 and UpdatePlaneButton2 near the end of the class.
      get { return m_ptsButton2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [ObjectBasedVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2.GeomWrapper", InactiveState_e.Unused)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2.Unused")]
    public StaticBinding_c CoincidentLabel2
    {
      // Same pair of visibility attributes as the coincident labels of the other two sections, on
      // Geometry2.
      get { return m_coincidentLabel2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelGeom_c), "Geometry2.Unused")]
    public StaticBinding_c ParallelLabel2
    {
      get { return m_parallelLabel2; }
    }


    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry2.Unused")]
    public StaticBinding_c PerpendicularLabel2
    {
      get { return m_perpendicularLabel2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry2.Unused")]
    public StaticBinding_c TangentLabel2
    {
      get { return m_tangentLabel2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.Unused")]
    public StaticBinding_c ProjectionLabel2
    {
      get { return m_projectionLabel2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ThruAxisGeom_c), "Geometry2.Unused")]
    public StaticBinding_c ThruAxisLabel2
    {
      get { return m_thruAxisLabel2; }
    }

    [InactiveState(InactiveState_e.Hide)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry2.Unused")]
    public StaticBinding_c MidPlaneLabel2
    {
      get { return m_midPlaneLabel2; }
    }


    // -- Options --

    public ExpanderBinding_c Options
    {
      // Options expander, also without attributes. FlipNormal is the only binding declared after
      // it and before the per-reference parameter controls.
      get { return m_optionsExpander; }
    }

    /// <summary>
    /// Its value is bound to ActivePacket.FlipNormal. Its enabled state follows the integer at
    /// ActivePacket.PlaneStatus, so a plane-status change can enable or disable it without the user
    /// touching it.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [IntEnableDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "ActivePacket.PlaneStatus")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c), "ActivePacket.FlipNormal")]
    public BoolBinding_c FlipNormal
    {
      get { return m_flipNormalBinding; }
    }

    // Reference 1
    [FocusFirst]
    [InactiveState(InactiveState_e.Hide)]
    [NearPointAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry0.GeomWrapper", "Geometry0.NearPoint")]
    [ModelWrapperAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry0.GeomWrapper", 2)]
    public SingleSelectionBinding_c Reference0
    {
      // Selection box for the first reference; it is the only member marked FocusFirst. Both
      // selection attributes address the base type ConstrainedGeom_c rather than a single subtype,
      // so Geometry0.GeomWrapper and Geometry0.NearPoint are bound whichever constraint kind is
      // active. The final integer is 2 here, 3 on Reference1 and 4 on Reference2.
      get { return m_reference0; }
    }

    /// <summary>
    /// Its value lives at Geometry0.SetOriginOnCurve on PerpendicularGeom_c. Its activation is
    /// tested against Geometry0.GeomWrapper through CoincidentGeom_c, with the two wrapper type
    /// names given as strings. The compiler does not check those strings, so a renamed wrapper type
    /// must be edited here by hand.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0.GeomWrapper", "IxreLor.LineWrapper_w", "IxreLor.CurveWrapper_w")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry0.SetOriginOnCurve")]
    public BoolBinding_c PerpendicularSetOrigin0
    {
      get { return m_perpendicularSetOrigin0; }
    }

    /// <summary>
    /// The path Geometry0.Angle appears in both a ModelParameter and a RegistryParameter. The
    /// registry attribute spells the type as a plain string without the IxreLor prefix, so renaming
    /// AngleGeom_c or its Angle member requires updating that string as well.
    /// </summary>
    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Angle")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c", "Geometry0.Angle", RegistryUsage_e.Data)]
    public DoubleBinding_c AngleValue0
    {
      get { return m_angleValue0; }
    }

    /// <summary>
    /// Reverse flag for the angle kind at Geometry0.Reverse on AngleGeom_c. The distance and
    /// projection kinds also use a Reverse path under Geometry0, each resolved on its own type.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Reverse")]
    public BoolBinding_c AngleDirection0
    {
      get { return m_angleDirection0; }
    }

    /// <summary>
    /// Angle pattern count. Its EditVisibilityDependency with "Collapsed" watches the same
    /// Geometry0.Count path this control edits. Activation also follows
    /// Geometry0.DisableMultiplePlanesButtonDisplay. Unlike its icon, it has no StaticVisibility
    /// attribute.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Count")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Count", "Collapsed")]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.DisableMultiplePlanesButtonDisplay", "DisableMultiplePlanesButtonDisplay")]
    public IntBinding_c AnglePatternCount0
    {
      get { return m_anglePatternCount0; }
    }

    /// <summary>
    /// Shares the Count-based EditVisibilityDependency of AnglePatternCount0, so the icon and the
    /// count field follow the same Geometry0.Count value.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry0.Count", "Collapsed")]
    public StaticBinding_c AnglePatternCountIcon0
    {
      get { return m_anglePatternCountIcon0; }
    }

    /// <summary>
    /// The first reference's distance is a DistanceManipulator_c, while DistanceValue1 and
    /// DistanceValue2 are DoubleBinding_c. Only this control also binds Geometry0.DragFlip and
    /// Geometry0.DragDirection. Its activation follows Geometry0.DistanceTextBoxSelected, and the
    /// distance path is also registered as registry data.
    /// </summary>
    [InactiveState(InactiveState_e.Disable)]
    [ActivationDependencyTextBox(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.DistanceTextBoxSelected")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c", "Geometry0.Distance", RegistryUsage_e.Data)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.DragFlip")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.DragDirection")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Distance")]
    public DistanceManipulator_c DistanceValue0
    {
      get { return m_firstRefManipulator; }
    }

    /// <summary>
    /// Reverse flag for the distance kind. It is the same Geometry0.Reverse path text as
    /// AngleDirection0, but it is bound on DistanceGeom_c, so each kind keeps its own value.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Reverse")]
    public BoolBinding_c ReverseDirection0
    {
      get { return m_reverseDirection0; }
    }

    /// <summary>
    /// Distance pattern count. Unlike the angle count, it has no DisableMultiplePlanesButtonDisplay
    /// condition, so only its inactive state and the Count-based visibility govern it.
    /// </summary>
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Count")]
    [InactiveState(InactiveState_e.ShowOnly)]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Count", "Collapsed")]
    public IntBinding_c PatternCount0
    {
      get { return m_patternCount0; }
    }

    /// <summary>
    /// Icon for the distance count. It uses the same Count dependency as PatternCount0 plus a
    /// static visibility on Geometry0.Unused of DistanceGeom_c.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry0.Count", "Collapsed")]
    public StaticBinding_c PatternCountIcon0
    {
      get { return m_patternCountIcon0; }
    }

    /// <summary>
    /// Tangent flip at Geometry0.Direction on TangentGeom_c. Activation follows the flag
    /// Geometry0.DisableTangentFlipDisplay, whose member name is also passed as the third argument.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry0.DisableTangentFlipDisplay", "DisableTangentFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry0.Direction")]
    public BoolBinding_c TangentDirection0
    {
      get { return m_tangentDirection0; }
    }

    /// <summary>
    /// Same arrangement as the tangent flip, but on MidPlaneGeom_c, with
    /// Geometry0.DisableMidPlaneFlipDisplay as the condition.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry0.DisableMidPlaneFlipDisplay", "DisableMidPlaneFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry0.Direction")]
    public BoolBinding_c MidPlaneDirection0
    {
      get { return m_midPlaneDirection0; }
    }


    /// <summary>
    /// First of a radio pair over one integer. ProjectionRadio0_0 and ProjectionRadio0_1 both bind
    /// Geometry0.ProjectionType and differ only in the value they stand for: eSurfaceNormal here,
    /// eSketchNormal in the next. This option's activation is tested against Geometry0.GeomWrapper
    /// with the point wrapper type name.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry0.GeomWrapper", "IxreLor.PointWrapper_w")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.ProjectionType", (int)IxreLor.ProjectionType_e.eSurfaceNormal)]
    public RadioValueBinding_c ProjectionRadio0_0
    {
      get { return m_surfaceNormalButton0; }
    }

    /// <summary>
    /// The sketch-normal option's activation follows the flag
    /// Geometry0.DisableAlongSketchNormalButtonDisplay rather than the wrapper type used by the
    /// surface-normal option.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.DisableAlongSketchNormalButtonDisplay", "DisableAlongSketchNormalButtonDisplay")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    public RadioValueBinding_c ProjectionRadio0_1
    {
      get { return m_sketchNormalButton0; }
    }

    /// <summary>
    /// Activation compares Geometry0.ProjectionType with eSketchNormal. For example, choosing
    /// ProjectionRadio0_1 sets that value, which matches, so this reverse box becomes active;
    /// choosing ProjectionRadio0_0 sets eSurfaceNormal, which does not match.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyInt(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry0.Reverse")]
    public BoolBinding_c ProjectionCheckBox0
    {
      get { return m_projectionCheckBox0; }
    }

    /// <summary>
    /// Parallel-to-screen distance at Geometry0.PTSDistance. Unlike DistanceValue0, it has no
    /// registry attribute and no drag paths.
    /// </summary>
    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry0.PTSDistance")]
    public DoubleBinding_c PTSDistanceValue0
    {
      get { return m_ptsDistanceValue0; }
    }

    /// <summary>
    /// Uses its own PTSReverse path, not the Reverse path shared by the distance, angle and
    /// projection kinds.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry0.PTSReverse")]
    public BoolBinding_c PTSReverseDirection0
    {
      get { return m_ptsReverseDirection0; }
    }

    /// <summary>
    /// HandleButtonClick reacts only to a Button whose Name is exactly "UpdatePlaneButton0",
    /// "UpdatePlaneButton1" or "UpdatePlaneButton2", the same text as these three properties'
    /// names. Its static visibility uses Geometry0.Unused1, a different path from the labels'
    /// Unused.
    /// </summary>
    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry0.Unused1")]
    public ButtonBinding_c UpdatePlaneButton0
    {
      get { return m_updatePlaneButton0; }
    }

    // Reference 2
    [InactiveState(InactiveState_e.Hide)]
    [NearPointAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry1.GeomWrapper", "Geometry1.NearPoint")]
    [ModelWrapperAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry1.GeomWrapper", 3)]
    public SingleSelectionBinding_c Reference1
    {
      // Selection box for the second reference. It follows the Reference0 pattern on Geometry1
      // paths with the integer 3, and it carries no FocusFirst.
      get { return m_reference1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1.GeomWrapper", "IxreLor.LineWrapper_w", "IxreLor.CurveWrapper_w")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry1.SetOriginOnCurve")]
    public BoolBinding_c PerpendicularSetOrigin1
    {
      // As PerpendicularSetOrigin0, with the wrapper test on Geometry1.GeomWrapper and the value
      // at Geometry1.SetOriginOnCurve.
      get { return m_perpendicularSetOrigin1; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Angle")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c", "Geometry1.Angle", RegistryUsage_e.Data)]
    public DoubleBinding_c AngleValue1
    {
      // Angle for the second reference. The registry string again omits the IxreLor prefix and
      // must be kept in step with AngleGeom_c by hand.
      get { return m_angleValue1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Reverse")]
    public BoolBinding_c AngleDirection1
    {
      get { return m_angleDirection1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Count", "Collapsed")]
    public StaticBinding_c AnglePatternCountIcon1
    {
      // The icon is declared before its count here, the reverse of the first section. The shared
      // Geometry1.Count dependency is what links the two, not their order.
      get { return m_anglePatternCountIcon1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Count")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.Count", "Collapsed")]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry1.DisableMultiplePlanesButtonDisplay", "DisableMultiplePlanesButtonDisplay")]
    public IntBinding_c AnglePatternCount1
    {
      // Besides Geometry1.Count, activation follows Geometry1.DisableMultiplePlanesButtonDisplay,
      // as in the first section.
      get { return m_anglePatternCount1; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ActivationDependencyTextBox(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.DistanceTextBoxSelected")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c", "Geometry1.Distance", RegistryUsage_e.Data)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Distance")]
    public DoubleBinding_c DistanceValue1
    {
      // A plain DoubleBinding_c, unlike the first reference's manipulator. It has no DragFlip or
      // DragDirection paths, only the distance, its registry entry and the text-box activation
      // flag Geometry1.DistanceTextBoxSelected.
      get { return m_distanceValue1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Reverse")]
    public BoolBinding_c ReverseDirection1
    {
      // Reverse flag for the distance kind on DistanceGeom_c at Geometry1.Reverse.
      get { return m_reverseDirection1; }
    }

    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Count")]
    [InactiveState(InactiveState_e.ShowOnly)]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Count", "Collapsed")]
    public IntBinding_c PatternCount1
    {
      get { return m_patternCount1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry1.Count", "Collapsed")]
    public StaticBinding_c PatternCountIcon1
    {
      get { return m_patternCountIcon1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry1.DisableTangentFlipDisplay", "DisableTangentFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry1.Direction")]
    public BoolBinding_c TangentDirection1
    {
      // Tangent flip for the second reference, gated by Geometry1.DisableTangentFlipDisplay.
      get { return m_tangentDirection1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry1.DisableMidPlaneFlipDisplay", "DisableMidPlaneFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry1.Direction")]
    public BoolBinding_c MidPlaneDirection1
    {
      get { return m_midPlaneDirection1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry1.GeomWrapper", "IxreLor.PointWrapper_w")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.ProjectionType", (int)IxreLor.ProjectionType_e.eSurfaceNormal)]
    public RadioValueBinding_c ProjectionRadio1_0
    {
      // Surface-normal half of the Geometry1.ProjectionType radio pair; its activation is tested
      // against the point wrapper type in Geometry1.GeomWrapper.
      get { return m_surfaceNormalButton1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.DisableAlongSketchNormalButtonDisplay", "DisableAlongSketchNormalButtonDisplay")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    public RadioValueBinding_c ProjectionRadio1_1
    {
      get { return m_sketchNormalButton1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyInt(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry1.Reverse")]
    public BoolBinding_c ProjectionCheckBox1
    {
      // Active only while Geometry1.ProjectionType equals eSketchNormal, the value set by
      // ProjectionRadio1_1.
      get { return m_projectionCheckBox1; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry1.PTSDistance")]
    public DoubleBinding_c PTSDistanceValue1
    {
      // Parallel-to-screen distance for the second reference, bound to the model value only, with
      // no registry entry.
      get { return m_ptsDistanceValue1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry1.PTSReverse")]
    public BoolBinding_c PTSReverseDirection1
    {
      get { return m_ptsReverseDirection1; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry1.Unused1")]
    public ButtonBinding_c UpdatePlaneButton1
    {
      // The click on this button reaches HandleButtonClick by its Name "UpdatePlaneButton1", the
      // same text as this property's name.
      get { return m_updatePlaneButton1; }
    }

    // Reference 3
    [InactiveState(InactiveState_e.Hide)]
    [NearPointAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry2.GeomWrapper", "Geometry2.NearPoint")]
    [ModelWrapperAllSubTypes(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ConstrainedGeom_c), "Geometry2.GeomWrapper", 4)]
    public SingleSelectionBinding_c Reference2
    {
      // Selection box for the third reference on Geometry2 paths, with the integer 4.
      get { return m_reference2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2.GeomWrapper", "IxreLor.LineWrapper_w", "IxreLor.CurveWrapper_w")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.PerpendicularGeom_c), "Geometry2.SetOriginOnCurve")]
    public BoolBinding_c PerpendicularSetOrigin2
    {
      // Activation tests Geometry2.GeomWrapper against the line and curve wrapper type names given
      // as strings.
      get { return m_perpendicularSetOrigin2; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Angle")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c", "Geometry2.Angle", RegistryUsage_e.Data)]
    public DoubleBinding_c AngleValue2
    {
      // Angle at Geometry2.Angle, with the same model and registry pairing as the other two
      // sections.
      get { return m_angleValue2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Reverse")]
    public BoolBinding_c AngleDirection2
    {
      get { return m_angleDirection2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry2.DisableTangentFlipDisplay", "DisableTangentFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.TangentGeom_c), "Geometry2.Direction")]
    public BoolBinding_c TangentDirection2
    {
      get { return m_tangentDirection2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry2.DisableMidPlaneFlipDisplay", "DisableMidPlaneFlipDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.MidPlaneGeom_c), "Geometry2.Direction")]
    public BoolBinding_c MidPlaneDirection2
    {
      // Mid-plane flip for the third reference, gated by Geometry2.DisableMidPlaneFlipDisplay.
      get { return m_midPlaneDirection2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Count", "Collapsed")]
    public StaticBinding_c AnglePatternCountIcon2
    {
      get { return m_anglePatternCountIcon2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Count", "Collapsed")]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.DisableMultiplePlanesButtonDisplay", "DisableMultiplePlanesButtonDisplay")]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.AngleGeom_c), "Geometry2.Count")]
    public IntBinding_c AnglePatternCount2
    {
      // The ModelParameter comes last in this attribute list, unlike AnglePatternCount0 and
      // AnglePatternCount1, but it names the same kind of Count path.
      get { return m_anglePatternCount2; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ActivationDependencyTextBox(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.DistanceTextBoxSelected")]
    [RegistryParameter("ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c", "Geometry2.Distance", RegistryUsage_e.Data)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Distance")]
    public DoubleBinding_c DistanceValue2
    {
      // Plain DoubleBinding_c, like DistanceValue1, activated by
      // Geometry2.DistanceTextBoxSelected.
      get { return m_distanceValue2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Reverse")]
    public BoolBinding_c ReverseDirection2
    {
      get { return m_reverseDirection2; }
    }

    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Count")]
    [InactiveState(InactiveState_e.ShowOnly)]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Count", "Collapsed")]
    public IntBinding_c PatternCount2
    {
      get { return m_patternCount2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Unused")]
    [EditVisibilityDependency(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.DistanceGeom_c), "Geometry2.Count", "Collapsed")]
    public StaticBinding_c PatternCountIcon2
    {
      get { return m_patternCountIcon2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomWrapper(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.CoincidentGeom_c), "Geometry2.GeomWrapper", "IxreLor.PointWrapper_w")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.ProjectionType", (int)IxreLor.ProjectionType_e.eSurfaceNormal)]
    public RadioValueBinding_c ProjectionRadio2_0
    {
      // Surface-normal half of the Geometry2.ProjectionType pair; the sketch-normal half follows.
      get { return m_surfaceNormalButton2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyGeomConditionDisplay(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.DisableAlongSketchNormalButtonDisplay", "DisableAlongSketchNormalButtonDisplay")]
    [ModelParameterValue(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    public RadioValueBinding_c ProjectionRadio2_1
    {
      get { return m_sketchNormalButton2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [ActivationDependencyInt(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.ProjectionType", (int)IxreLor.ProjectionType_e.eSketchNormal)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ProjectionGeom_c), "Geometry2.Reverse")]
    public BoolBinding_c ProjectionCheckBox2
    {
      // Active only while Geometry2.ProjectionType equals eSketchNormal.
      get { return m_projectionCheckBox2; }
    }

    [InactiveState(InactiveState_e.Disable)]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry2.PTSDistance")]
    public DoubleBinding_c PTSDistanceValue2
    {
      get { return m_ptsDistanceValue2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [ModelParameter(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry2.PTSReverse")]
    public BoolBinding_c PTSReverseDirection2
    {
      get { return m_ptsReverseDirection2; }
    }

    [InactiveState(InactiveState_e.ShowOnly)]
    [HandleTabKey]
    [StaticVisibility(typeof(IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c.ParallelToScreenGeom_c), "Geometry2.Unused1")]
    public ButtonBinding_c UpdatePlaneButton2
    {
      // Handled by name in HandleButtonClick as "UpdatePlaneButton2". Shown according to
      // Geometry2.Unused1.
      get { return m_updatePlaneButton2; }
    }

    /////////////////////////////////////////////////////////////////////
    #region ModelDefPage_c Implementation

    /// <summary>
    /// Returns the template id of this model def page
    /// </summary>
    public override uint getTemplateID()
    {
      // The same constant is returned on every call, whatever the operation, packet or selected
      // geometry.
      return 14434;
    }

    /// <summary>
    /// Only the three update-plane buttons are acted on; a null sender, a non-Button or any other
    /// Button name returns with no effect. For those three the order matters: the panel's values go
    /// into the active packet first, so OnUpdatePlaneButton works on what the user currently sees;
    /// the display is updated last, from the same request and packet.
    /// </summary>
    public override void HandleButtonClick(object sender, RoutedEventArgs e)
    {
      if (sender != null && sender is Button)
      {
        // The as cast cannot yield null here, because the is test on the line above already
        // succeeded.
        Button button = sender as Button;

        if (button.Name == "UpdatePlaneButton0" || button.Name == "UpdatePlaneButton1" || button.Name == "UpdatePlaneButton2") // update plane button clicked(none of the reference is being accepted)
        {
          // The request is fetched from the operation on each click and cast to
          // ConstrRefPlaneRequest_c, the type whose nested packets the attributes in this class
          // name.
          IxreLor.ConstrRefPlaneRequest_c request = Operation.Request as IxreLor.ConstrRefPlaneRequest_c;
          // All three buttons use the root group node's packet attribute, so the same packet is
          // handed on whichever reference section the click came from.
          Controls.PacketGroupAttribute packetGroupAttribute = RootGroupNode.RootPacketAttribute();
          IxreLor.DataPacket_c packet = packetGroupAttribute.DataPacket; // get active packet
          // This must run before OnUpdatePlaneButton; otherwise the request would see the packet
          // as it stood before the latest edits in the panel.
          packetGroupAttribute.TransferDataToPacket(packet); // update packet with data set in UI
          request.OnUpdatePlaneButton(packet); // Request on update button clicked
          // Runs after the request has processed the packet, so the display is drawn from the
          // request's state after the update.
          Operation.GraphicsCoupler.updateDisplay(request, packet); // update on the graphics screen
        }
      }
    }

    /// <summary>
    /// Forwards every change notification to the base class unchanged, so this page reacts to
    /// edited properties exactly as SelectionUserInterface_c does.
    /// </summary>
    public override void dataChanged(Controls.PacketGroupAttribute sender, string corePropertyChanged)
    {
      base.dataChanged(sender, corePropertyChanged);
    }

    #endregion // ModelDefPage_c Implementation
    /////////////////////////////////////////////////////////////////////
    #region Member data

    // -- First Reference --
    BoolBinding_c m_rootDisplayGroup = new BoolBinding_c();
    /// <summary>
    /// Each binding field is created by its initializer and never reassigned in this class, so
    /// every property getter returns the same non-null object for the page's lifetime. Field
    /// initializers run before the base constructor, so these objects already exist while
    /// SelectionUserInterface_c's constructor runs.
    /// </summary>
    BoolBinding_c m_mainDisplayGroup = new BoolBinding_c();
    StringLookupBinding_c m_updateStatus = new StringLookupBinding_c();
    /// <summary>
    /// The three per-reference expanders and the options expander, returned by FirstReference,
    /// SecondReference, ThirdReference and Options.
    /// </summary>
    ExpanderBinding_c m_geometryExpander0 = new ExpanderBinding_c();
    ExpanderBinding_c m_geometryExpander1 = new ExpanderBinding_c();
    ExpanderBinding_c m_geometryExpander2 = new ExpanderBinding_c();
    ExpanderBinding_c m_optionsExpander = new ExpanderBinding_c();

    /// <summary>
    /// Ten radio bindings for the first reference, one per constraint kind, in the same order as
    /// their properties. The two groups below repeat the list with suffixes 1 and 2.
    /// </summary>
    RadioValueBinding_c m_coincidentButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_distanceButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_angleButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_parallelButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_perpendicularButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_tangentButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_projectionButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_thruAxisButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_midPlaneButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_ptsButton0 = new RadioValueBinding_c();

    /// <summary>
    /// Seven label bindings per reference; there are no label fields for distance, angle or
    /// parallel to screen.
    /// </summary>
    StaticBinding_c m_coincidentLabel0 = new StaticBinding_c();
    StaticBinding_c m_parallelLabel0 = new StaticBinding_c();
    StaticBinding_c m_perpendicularLabel0 = new StaticBinding_c();
    StaticBinding_c m_tangentLabel0 = new StaticBinding_c();
    StaticBinding_c m_projectionLabel0 = new StaticBinding_c();
    StaticBinding_c m_thruAxisLabel0 = new StaticBinding_c();
    StaticBinding_c m_midPlaneLabel0 = new StaticBinding_c();

    // -- Second Reference --
    RadioValueBinding_c m_coincidentButton1 = new RadioValueBinding_c();
    /// <summary>
    /// Radio bindings for the second reference, backing DistanceButton1 through PTSButton1.
    /// </summary>
    RadioValueBinding_c m_distanceButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_angleButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_parallelButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_perpendicularButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_tangentButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_projectionButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_thruAxisButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_midPlaneButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_ptsButton1 = new RadioValueBinding_c();

    StaticBinding_c m_coincidentLabel1 = new StaticBinding_c();
    StaticBinding_c m_parallelLabel1 = new StaticBinding_c();
    StaticBinding_c m_perpendicularLabel1 = new StaticBinding_c();
    StaticBinding_c m_tangentLabel1 = new StaticBinding_c();
    StaticBinding_c m_projectionLabel1 = new StaticBinding_c();
    StaticBinding_c m_thruAxisLabel1 = new StaticBinding_c();
    StaticBinding_c m_midPlaneLabel1 = new StaticBinding_c();

    // -- Third Reference --
    RadioValueBinding_c m_coincidentButton2 = new RadioValueBinding_c();
    /// <summary>
    /// Radio bindings for the third reference, backing DistanceButton2 through PTSButton2.
    /// </summary>
    RadioValueBinding_c m_distanceButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_angleButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_parallelButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_perpendicularButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_tangentButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_projectionButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_thruAxisButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_midPlaneButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_ptsButton2 = new RadioValueBinding_c();

    /// <summary>
    /// Label bindings for the third reference, matching the seven labels of the other sections.
    /// </summary>
    StaticBinding_c m_coincidentLabel2 = new StaticBinding_c();
    StaticBinding_c m_parallelLabel2 = new StaticBinding_c();
    StaticBinding_c m_perpendicularLabel2 = new StaticBinding_c();
    StaticBinding_c m_tangentLabel2 = new StaticBinding_c();
    StaticBinding_c m_projectionLabel2 = new StaticBinding_c();
    StaticBinding_c m_thruAxisLabel2 = new StaticBinding_c();
    StaticBinding_c m_midPlaneLabel2 = new StaticBinding_c();

    /// <summary>
    /// Selection binding for the first reference. The parameter fields after it back the Geometry0
    /// controls, and the groups for references 1 and 2 below follow the same order.
    /// </summary>
    SingleSelectionBinding_c m_reference0 = new SingleSelectionBinding_c();
    DoubleBinding_c m_angleValue0 = new DoubleBinding_c();
    DoubleBinding_c m_distanceValue0 = new DoubleBinding_c();
    BoolBinding_c m_reverseDirection0 = new BoolBinding_c();
    IntBinding_c m_patternCount0 = new IntBinding_c();
    StaticBinding_c m_patternCountIcon0 = new StaticBinding_c();
    /// <summary>
    /// Backing fields for ProjectionRadio0_0 and ProjectionRadio0_1, the two values of
    /// Geometry0.ProjectionType.
    /// </summary>
    RadioValueBinding_c m_surfaceNormalButton0 = new RadioValueBinding_c();
    RadioValueBinding_c m_sketchNormalButton0 = new RadioValueBinding_c();
    BoolBinding_c m_projectionCheckBox0 = new BoolBinding_c();
    BoolBinding_c m_perpendicularSetOrigin0 = new BoolBinding_c();
    BoolBinding_c m_angleDirection0 = new BoolBinding_c();
    StaticBinding_c m_anglePatternCountIcon0 = new StaticBinding_c();
    IntBinding_c m_anglePatternCount0 = new IntBinding_c();
    BoolBinding_c m_tangentDirection0 = new BoolBinding_c();
    BoolBinding_c m_midPlaneDirection0 = new BoolBinding_c();
    DoubleBinding_c m_ptsDistanceValue0 = new DoubleBinding_c();
    BoolBinding_c m_ptsReverseDirection0 = new BoolBinding_c();
    /// <summary>
    /// Backs UpdatePlaneButton0. The click itself is recognised by name in HandleButtonClick, which
    /// does not read this field.
    /// </summary>
    ButtonBinding_c m_updatePlaneButton0 = new ButtonBinding_c();

    /// <summary>
    /// Parameter bindings for the second reference, in the same order as the first group.
    /// </summary>
    SingleSelectionBinding_c m_reference1 = new SingleSelectionBinding_c();
    DoubleBinding_c m_angleValue1 = new DoubleBinding_c();
    DoubleBinding_c m_distanceValue1 = new DoubleBinding_c();
    BoolBinding_c m_reverseDirection1 = new BoolBinding_c();
    IntBinding_c m_patternCount1 = new IntBinding_c();
    StaticBinding_c m_patternCountIcon1 = new StaticBinding_c();
    RadioValueBinding_c m_surfaceNormalButton1 = new RadioValueBinding_c();
    RadioValueBinding_c m_sketchNormalButton1 = new RadioValueBinding_c();
    BoolBinding_c m_projectionCheckBox1 = new BoolBinding_c();
    BoolBinding_c m_perpendicularSetOrigin1 = new BoolBinding_c();
    BoolBinding_c m_angleDirection1 = new BoolBinding_c();
    StaticBinding_c m_anglePatternCountIcon1 = new StaticBinding_c();
    IntBinding_c m_anglePatternCount1 = new IntBinding_c();
    BoolBinding_c m_tangentDirection1 = new BoolBinding_c();
    BoolBinding_c m_midPlaneDirection1 = new BoolBinding_c();
    DoubleBinding_c m_ptsDistanceValue1 = new DoubleBinding_c();
    BoolBinding_c m_ptsReverseDirection1 = new BoolBinding_c();
    /// <summary>
    /// Backs UpdatePlaneButton1, handled by name like the other two update buttons.
    /// </summary>
    ButtonBinding_c m_updatePlaneButton1 = new ButtonBinding_c();

    /// <summary>
    /// Parameter bindings for the third reference, in the same order again.
    /// </summary>
    SingleSelectionBinding_c m_reference2 = new SingleSelectionBinding_c();
    DoubleBinding_c m_angleValue2 = new DoubleBinding_c();
    DoubleBinding_c m_distanceValue2 = new DoubleBinding_c();
    BoolBinding_c m_reverseDirection2 = new BoolBinding_c();
    IntBinding_c m_patternCount2 = new IntBinding_c();
    StaticBinding_c m_patternCountIcon2 = new StaticBinding_c();
    RadioValueBinding_c m_surfaceNormalButton2 = new RadioValueBinding_c();
    RadioValueBinding_c m_sketchNormalButton2 = new RadioValueBinding_c();
    BoolBinding_c m_projectionCheckBox2 = new BoolBinding_c();
    BoolBinding_c m_perpendicularSetOrigin2 = new BoolBinding_c();
    BoolBinding_c m_angleDirection2 = new BoolBinding_c();
    StaticBinding_c m_anglePatternCountIcon2 = new StaticBinding_c();
    IntBinding_c m_anglePatternCount2 = new IntBinding_c();
    BoolBinding_c m_tangentDirection2 = new BoolBinding_c();
    BoolBinding_c m_midPlaneDirection2 = new BoolBinding_c();
    DoubleBinding_c m_ptsDistanceValue2 = new DoubleBinding_c();
    BoolBinding_c m_ptsReverseDirection2 = new BoolBinding_c();
    /// <summary>
    /// Backs UpdatePlaneButton2.
    /// </summary>
    ButtonBinding_c m_updatePlaneButton2 = new ButtonBinding_c();

    /// <summary>
    /// Plane-wide bindings not tied to one reference: the flip-normal check box on
    /// ActivePacket.FlipNormal and the status colour read from ActivePacket.StatusColor.
    /// </summary>
    BoolBinding_c m_flipNormalBinding = new BoolBinding_c();
    ColorBinding_c m_statusColor = new ColorBinding_c();
    /// <summary>
    /// Backs DistanceValue0, the one distance control built as a manipulator and bound to the
    /// DragFlip and DragDirection paths.
    /// </summary>
    DistanceManipulator_c m_firstRefManipulator = new DistanceManipulator_c();

    DistanceManipulator_c m_secondRefManipulator = new DistanceManipulator_c();

    DistanceManipulator_c m_thirdRefManipulator = new DistanceManipulator_c();
    #endregion
  }
}
