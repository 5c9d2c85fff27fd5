using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace IxreLor
{
  /// <summary>
  /// Summary description for ProfileRequest_c.
  /// </summary>
  public partial class ProfileRequest_c : ProfileFeatureRequest
  {
    public Type m_packetType;
    public unsafe uoSketch* m_sketch;
    public ISketchTool m_sketchToolsCoupler;
    public ProfileRequest_c(CoreComponent_c coreComp, CoreFeature_c coreFeat)
      : base(coreComp, coreFeat)
    {
      m_packetType = null;
    }

    public ProfileRequest_c(CoreComponent_c coreComp)
      : base(coreComp)
    {
      m_packetType = null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override bool FinishEdit(DataPacket_c packet)
    {
      return (true);
    }

    public override void CancelCreation(DataPacket_c packet,
      [MarshalAs(UnmanagedType.U1)] bool rebuild)
    {
    }

    public override void CancelEdit()
    {
    }

    public Type PacketType
    {
      get
      {
        return m_packetType;
      }
      set
      {
        m_packetType = value;
      }
    }

    public unsafe uoSketch* Sketch
    {
      get
      {
        return m_sketch;
      }
      set
      {
        m_sketch = value;
      }
    }


    public virtual ISketchTool SketchTools
    {
      get
      {
        return m_sketchToolsCoupler;
      }
      set
      {
        m_sketchToolsCoupler = value;
      }
    }


    public override DataPacket_c InitializePacket()
    {
      CoreProfile_c packet = new CoreProfile_c();
      packet.Initialize(this, 0);
      return packet;
    }

    // Profile Request
    // These methods only exist so that the Profile Request
    // does not have to provide them.
    // Profile Request actually is using Main Profile Packets.
    public abstract class MainProfilePacket_c : MainDataPacket_c
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool CreateFeature(Request_c request, int index)
      {
        return true;
      }
    }

    // This is the root data packet for all profile requests
    // it provides the dynamic creation of the types
    // Which means, there is no out of the box action for
    // Profile Request packets.

    public class CoreProfile_c : RootDataPacket_c
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Initialize(Request_c request, int index)
      {
        // make the decision based on the tools
        ProfileRequest_c profileRequest = request as ProfileRequest_c;
        // When the request is not a ProfileRequest_c, or no packet type has been chosen, nothing
        // is created and false is returned.
        if (profileRequest != null && profileRequest.PacketType != null)
        {
          // Builds the concrete packet from the Type set on the request; a null PacketType or a
          // type that is not a MainDataPacket_c leaves initialization failing with no active
          // packet.
          ActivePacket = Activator.CreateInstance(profileRequest.PacketType) as MainDataPacket_c;
          if (ActivePacket != null)
          {
            // The created packet gets the same request and index, so its own Initialize decides
            // whether the request entry at that index still exists.
            ActivePacket.Initialize(profileRequest, index);
            GC.KeepAlive(this);
            return true;
          }
          else
          {
            return false;
          }
        }
        GC.KeepAlive(this);
        return false;
      }
    }

    // Sketch entities defined in plane or in space
    // SketchEntitySubmittable -- submittable if the packet is a single sketch entity packet
    // that accepts the wrapper.
    public class SketchEntitySubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet,
                                CoreWrapper_w wrapper)
      {
        // Only single-entity packets are accepted; any other packet type is never submittable
        // through this attribute.
        SingleSketchEntPacket_c ssep = packet as SingleSketchEntPacket_c;
        if (ssep != null)
        {
          bool ssb = ssep.IsSubmittable(request, wrapper);
          GC.KeepAlive(this);
          return ssb;
        }
        else
        {
          return false;
        }

      }
    }
    // SingleSketchEntPacket -- Sketch entity can be in 3D or it can be in a sketch
    public abstract class SingleSketchEntPacket_c : MainProfilePacket_c
    {
      private SketchEntWrapper_w m_SketchEnt;

      public SingleSketchEntPacket_c()
      {
        m_SketchEnt = null;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool IsSubmittable(Request_c request, CoreWrapper_w wrapper)
      {
        return true;
      }

      // SketchEnt - sketch entity that might be in 3-dimesions or in a sketch
      [SketchEntitySubmittable]
      public SketchEntWrapper_w SketchEnt
      {
        get
        {
          return m_SketchEnt;
        }
        set
        {
          m_SketchEnt = value;
        }
      }
    }

    // Sketch Entities List validation
    public class SketchListSubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet,
                                CoreWrapper_w wrapper)
      {
        // Only packets derived from MultipleSketchEntPacket_c pass; every other packet type is
        // rejected.
        MultipleSketchEntPacket_c msep = packet as MultipleSketchEntPacket_c;
        if (msep != null)
        {
          bool mssb = msep.IsSubmittable(request, wrapper);
          GC.KeepAlive(this);
          return mssb;
        }
        else
        {
          return false;
        }
      }
    }


    // MultipleSketchEntPacket_
    public abstract class MultipleSketchEntPacket_c : MainProfilePacket_c
    {
      private List<SketchEntWrapper_w> m_SketchEntArray;

      public MultipleSketchEntPacket_c()
      {
        m_SketchEntArray = new List<SketchEntWrapper_w>();
      }

      public void clearSketchEntArray()
      {
        // The event args are built before the list is cleared so that one notification covers the
        // whole removal.
        WrapperEventArgs_c sketchEntArrayWrapper = new ClearWrapperRemovedEventArgs_c(
                                                                "SketchEntArray",
                                                                null);

        // Clearing the list empties the packet, so EmptyPacket reports true after this call.
        m_SketchEntArray.Clear();

        // indirect notifycation since multiple properites are changed.
        NotifyPropertyChanged(sketchEntArrayWrapper);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public virtual bool IsSubmittable(Request_c request, CoreWrapper_w wrapper)
      {
        return true;
      }

      // SketchEntArray - array of sketch entities that might be 3D or 2D
      [SketchListSubmittable]
      [VariableSizeArray]
      public List<SketchEntWrapper_w> SketchEntArray
      {
        get
        {
          return m_SketchEntArray;
        }
        set
        {
          m_SketchEntArray = value;
        }
      }

      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // A packet with no sketch entities counts as empty; any single entry makes it non-empty.
          return SketchEntArray.Count > 0 ? false : true;
        }
      }
    }

    /////////////////////////////////////////////////////////////
    public class ConstructionGeomPacket_c : MultipleSketchEntPacket_c
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        return true;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        ProfileRequest_c profileRequest = request as ProfileRequest_c;

        // The cast result is indexed without a null check, so this packet expects to be created
        // only for a ProfileRequest_c.
        if (profileRequest[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }
        return true;
      }
    }

    public class IntersectionCurvesSubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool IsSubmittable(Request_c request, DataPacket_c packet,
                                CoreWrapper_w wrapper)
      {
        ProfileRequest_c profileRequest = request as ProfileRequest_c;
        IntersectionCurvesPacket_c ICP = packet as IntersectionCurvesPacket_c;
        // Wrappers that are not intersection face wrappers are always rejected, whatever the
        // packet holds.
        SketchIntersectionFaceWrapper_w SKIntWrap = wrapper as SketchIntersectionFaceWrapper_w;
        if (SKIntWrap != null)
        {
          // ICP is dereferenced without a null check, so the attribute assumes it sits only on an
          // IntersectionCurvesPacket_c.
          int numSelections = ICP.IntersectionCurveArray.Count;
          moRefWrapper_c* refWrapper = SKIntWrap.RefWrapper;
          // A result of zero from CompareRefType is the condition for going on; the wrapper must
          // first match the first reference type.
          if (NativeCore.CompareRefType((CObject*)refWrapper, NativeCore.FirstRefType()) == 0)
          {
            // The second reference type can be waived only when the sketch tools report 3D, so
            // SketchTools must be set before this check runs.
            if (NativeCore.CompareRefType((CObject*)refWrapper, NativeCore.SecondRefType()) == 0 ||
                profileRequest.SketchTools.Is3D())
            {
              // The call inside this branch has its result discarded, so either path at this level
              // returns true.
              if (NativeCore.CompareRefType((CObject*)refWrapper, NativeCore.ThirdRefType()) == 0 &&
                  NativeCore.CompareRefType((CObject*)refWrapper, NativeCore.FourthRefType()) == 0)
              {
                NativeCore.CompareRefType((CObject*)refWrapper, NativeCore.SecondRefType());
              }
              return true;
            }
          }
        }
        return (false);
      }
    }

    // IntersectionCurvesPacket
    public partial class IntersectionCurvesPacket_c : MultipleSketchEntPacket_c
    {
      // List of Selected Objects
      private List<SketchIntersectionFaceWrapper_w> m_IntersectionCurveArray;
      private bool m_Exact;
      /// <summary>
      /// Starts false and is meant to be refreshed whenever the intersection curve list is
      /// replaced.
      /// </summary>
      private bool m_MeshBodySelected = false;

      public IntersectionCurvesPacket_c()
      {
        // Exact mode is the default for a new packet until ExactToggle changes it.
        m_Exact = true;
        m_IntersectionCurveArray = new List<SketchIntersectionFaceWrapper_w>();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        // The validity of a Packet gets checked after any modifications
        // A validity 'no' stops the preview from being executed

        return true;

      }
      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        // The initialization of a packet is used to initialize the packet
        // the first time when it gets created

        ProfileRequest_c ProfReq = request as ProfileRequest_c;

        // if the current Profile Request does not exist anymore stop creating the packet
        if (ProfReq[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }
        return true;
      }

      [IntersectionCurvesSubmittable]
      [VariableSizeArray]
      public List<SketchIntersectionFaceWrapper_w> IntersectionCurveArray
      {
        get
        {
          return m_IntersectionCurveArray;
        }
        set
        {
          m_IntersectionCurveArray = value;
          // Replacing the list triggers the mesh body check, so MeshBodySelected follows the new
          // selection; changing the list in place does not trigger it.
          checkRefWrappersForMeshBody();
        }
      }

      // IsEmptyPacket (public)
      // tells the Packet if the Packet is empty or not
      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // The packet is empty only when both the inherited sketch entity list and the
          // intersection curve list have no entries.
          if (SketchEntArray.Count <= 0 && IntersectionCurveArray.Count <= 0)
            return true;
          else
            return false;
        }
      }
      public bool ExactToggle
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_Exact;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_Exact = value;
        }
      }

      // Keep track of when a mesh body is selected so we can
      // preselect the entire surface.
      public bool MeshBodySelected
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_MeshBodySelected;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_MeshBodySelected = value;
        }
      }
    }
    //////////////////////////////////////////////////////////////////////////////////
    // Jog Line Editor

    public class JogLineSubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
      {
        MultipleSketchEntPacket_c msep = packet as MultipleSketchEntPacket_c;
        if (msep != null)
          return msep.IsSubmittable(request, wrapper);
        SingleSketchEntPacket_c ssep = packet as SingleSketchEntPacket_c;
        return ssep != null && ssep.IsSubmittable(request, wrapper);
      }

    }

    public class JogLinePacket_c : MainProfilePacket_c
    {
      private CorePoint_s m_BreakStartPoint;
      private CorePoint_s m_BreakEndPoint;
      private CorePoint_s m_nearPoint;
      private CorePoint_s m_nextPoint;
      private CorePoint_s m_screenNearPoint;
      private CorePoint_s m_screenNextPoint;

      private List<LinearSketchEntWrapper_w> m_linearSketchEntArray;

      public JogLinePacket_c()
      {
        // The break end point is not reset here and keeps its default until it is set through
        // BreakEndPoint.
        m_nearPoint = null;
        m_nextPoint = null;
        m_screenNearPoint = null;
        m_screenNextPoint = null;

        m_linearSketchEntArray = new List<LinearSketchEntWrapper_w>();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        // The validity of a Packet gets checked after any modifications
        // A validity 'no' stops the preview from being executed
        return true;

      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        // The initialization of a packet is used to initialize the packet
        // the first time when it gets created

        ProfileRequest_c ProfReq = request as ProfileRequest_c;

        // if the current Profile Request does not exist anymore stop creating the packet
        if (ProfReq[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }

        return true;
      }

      /// <summary>
      /// ClearAll resets the pick and break start points but leaves BreakEndPoint and the linear
      /// entity list as they are.
      /// </summary>
      public override void ClearAll()
      {
        //don't allow to clear the first point when its in the point 
        //array...you cant remove points after reading the first point
        //also dont clear out first snapable edge, or when you click
        //your first point..it would also clear it out.
        m_nearPoint = null;
        m_nextPoint = null;
        m_screenNearPoint = null;
        m_screenNextPoint = null;
        // Resetting the screen near point here is what lets the ScreenNearPoint setter accept a
        // new value, since that setter writes only while the point is null.
        m_BreakStartPoint = null;
      }

      public LinearSketchEntWrapper_w getSketchWrapper()
      {
        // Only the first linear entity is used; an empty list returns null.
        List<LinearSketchEntWrapper_w>.Enumerator i = LinearSketchEntArray.GetEnumerator();
        if (i.MoveNext())
        {
          LinearSketchEntWrapper_w wrap = i.Current;
          GC.KeepAlive(this);
          return wrap;
        }
        return null;
      }

      public void RemoveLineSegment()
      {
        // This only raises a removal notification for the list; the list itself is not changed
        // here, so listeners must do the removal.
        WrapperEventArgs_c lineSegmentWrapper = new ClearWrapperRemovedEventArgs_c("LinearSketchEntArray",
                                                   null);
        NotifyPropertyChanged(lineSegmentWrapper);
      }

      // property to get near point in 3d
      public CorePoint_s NearPoint
      {
        get
        {
          return m_nearPoint;
        }
        set
        {
          m_nearPoint = value;
        }
      }

      // property to get next point in 3d
      public CorePoint_s NextPoint
      {
        get
        {
          return m_nextPoint;
        }
        set
        {
          m_nextPoint = value;
        }
      }


      public CorePoint_s BreakStartPoint
      {
        get { return m_BreakStartPoint; }
        set { m_BreakStartPoint = value; }
      }

      public CorePoint_s BreakEndPoint
      {
        get { return m_BreakEndPoint; }
        set { m_BreakEndPoint = value; }
      }

      // in model space: Yes, get the near and next point on the first
      // line cuz we have to setup bearing on first point before second
      // point to guarantee snapping of all directions.

      public CorePoint_s ScreenNearPoint
      {
        get
        {
          return m_screenNearPoint;
        }
        set
        {
          // Write-once: after the first point is stored, later assignments are ignored until
          // ClearAll sets it back to null.
          if (m_screenNearPoint == null)
          {
            m_screenNearPoint = value;
          }
        }
      }

      // used to get the current position....
      public CorePoint_s ScreenPoint
      {
        get { return m_screenNextPoint; }
        // The setter discards the value, so ScreenPoint can only read the next screen point and
        // never changes it.
        set
        {
        }
      }

      // OUT: array of linear sketch entities
      [JogLineSubmittable]
      [VariableSizeArray]
      public List<LinearSketchEntWrapper_w> LinearSketchEntArray
      {
        get
        {
          return m_linearSketchEntArray;
        }
        set
        {
          m_linearSketchEntArray = value;
        }
      }

      // IsEmptyPacket (public)
      // tells the Packet if the Packet is empty or not
      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // Emptiness depends only on the linear entity list; the stored points do not count.
          if (LinearSketchEntArray.Count > 0)
            return false;
          else
            return true;
        }
      }
    }

    // SplitEntity (handles Break Here and Break All as well)
    public class SplitEntityPacket_c : SingleSketchEntPacket_c
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        return true;
      }

      private CorePoint_s m_savedScreenPoint;
      private CorePoint_s m_screenPoint;
      private CorePoint_s m_splitPoint;         // screen point from master_c
      private CorePoint_s m_splitSavedPoint;    // screen point from master_c in break cases.
      private bool m_fromAPI;
      private SketchEntWrapper_w m_savedSketchEnt;
      private ClosedStatus_e m_closedStatus;

      public SplitEntityPacket_c()
      {
        m_savedScreenPoint = null;
        m_screenPoint = null;
        m_splitPoint = null;
        m_splitSavedPoint = null;
        m_fromAPI = false;
        m_savedSketchEnt = null;
        // A new split packet starts in click-to-split mode.
        m_closedStatus = ClosedStatus_e.eClickToSplit;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        // The initialization of a packet is used to initialize the packet
        // the first time when it gets created
        ProfileRequest_c ProfReq = request as ProfileRequest_c;

        // if the current Profile Request does not exist anymore stop creating the packet
        if (ProfReq[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }
        return true;
      }

      public override CoreInterface.CoreStatus_c DataRequiresPreApplyWarning(Request_c request)
      {
        // No extra warning is computed; the packet's current status is passed back unchanged.
        return CoreStatus;
      }

      #region Properties
      public CorePoint_s SavedScreenPoint
      {
        get { return m_savedScreenPoint; }
        set { m_savedScreenPoint = value; }
      }

      public CorePoint_s ScreenPoint
      {
        get { return m_screenPoint; }
        set { m_screenPoint = value; }
      }

      public CorePoint_s SplitPoint
      {
        get { return m_splitPoint; }
        set { m_splitPoint = value; }
      }

      public CorePoint_s SplitSavedPoint
      {
        get { return m_splitSavedPoint; }
        set { m_splitSavedPoint = value; }
      }

      // related to API only
      public bool FromAPI
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get { return m_fromAPI; }
        [param: MarshalAs(UnmanagedType.U1)]
        set { m_fromAPI = value; }
      }

      [SketchEntitySubmittable]
      [OptionalModelRef]
      public SketchEntWrapper_w SavedSketchEnt
      {
        get { return m_savedSketchEnt; }
        set { m_savedSketchEnt = value; }
      }

      public ClosedStatus_e ClosedStatus
      {
        get
        {
          return m_closedStatus;
        }
        set
        {
          // Assigning the value it already has raises no change notification.
          if (value != m_closedStatus)
          {
            m_closedStatus = value;
            NotifyPropertyChanged("ClosedStatus");
          }
        }
      }
      #endregion
    }

    //////////////////////////////////////////////////////////////////////////////////////////////
    // Convert Entity Packet
    public class ConvertEntitySubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
      {
        MultipleSketchEntPacket_c msep = packet as MultipleSketchEntPacket_c;
        if (msep != null)
          return msep.IsSubmittable(request, wrapper);
        SingleSketchEntPacket_c ssep = packet as SingleSketchEntPacket_c;
        return ssep != null && ssep.IsSubmittable(request, wrapper);
      }

    }

    public partial class ConvertEntitiesPacket_c : MultipleSketchEntPacket_c
    {
      private List<MultipleConvertEntityWrapper_w> m_ConvertEntArray;
      private List<MultipleConvertEntityWrapper_w> m_BackUpConvertEntArray;
      private LoopDictionary_c m_LoopMap;
      private FaceDictionary_c m_FaceMap;
      private bool m_Chain;
      private bool m_normalDistanceValid;
      private double m_dist;
      private bool m_internalNotify;

      // Constructor to initialize the packet
      public ConvertEntitiesPacket_c()
      {
        m_ConvertEntArray = new List<MultipleConvertEntityWrapper_w>();
        m_BackUpConvertEntArray = new List<MultipleConvertEntityWrapper_w>();
        m_FaceMap = new FaceDictionary_c();
        m_LoopMap = new LoopDictionary_c();
        m_Chain = false;
        m_normalDistanceValid = false;
        m_internalNotify = false;
        m_dist = 0;
      }

      // Validates the packet after an interactive change - override if needed.      
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        // The validity of a Packet gets checked after any modifications
        //Validity is set to false if the ConvertEntArray is empty
        return (ConvertEntArray.Count > 0);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index) // Initializes when create new feature when cycle to new feature
      {
        ProfileRequest_c profileRequest = request as ProfileRequest_c;

        // if the current Profile Request does not exist anymore stop creating the packet
        if (profileRequest[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }

        return true;
      }

      // Below is an update routine for handling deselection by removing 
      // entity from the convert entity array when the event is fired
      //  that tells us that some property has changed.
      public override void OnLastPropertyChanged(string last, Enum changeType,
                            Request_c request)
      {
        // If the last property change was adding or removing an item
        // from the convert entity array
        if (last == "ActivePacket.ConvertEntArray")
        {
          MultipleConvertEntityWrapper_w oldValue = null;
          // Takes a copy of the current list, so the backup does not share the live list that
          // later edits change.
          List<MultipleConvertEntityWrapper_w> tempArray =
              new List<MultipleConvertEntityWrapper_w>();

          MultipleConvertEntityWrapper_w currValue;
          List<MultipleConvertEntityWrapper_w>.Enumerator i = ConvertEntArray.GetEnumerator();
          if (i.MoveNext())
          {
            do
            {
              currValue = i.Current;
              tempArray.Add(currValue);
            } while (i.MoveNext());
          }

          // For each element in m_BackUpConvertEntArray, if the element is not
          //   in the ConvertEntArray, deselect it.
          List<MultipleConvertEntityWrapper_w>.Enumerator j = m_BackUpConvertEntArray.GetEnumerator();
          if (j.MoveNext())
          {
            do
            {
              oldValue = j.Current;
              // Changes raised by SelectEdge set m_internalNotify, which skips deselection here so
              // that an internal removal does not start a second removal.
              if (!m_internalNotify && oldValue != null)
              {
                if (ConvertEntArray != null)
                {
                  // Anything that was in the backup but has left the current list was removed, so
                  // its loop selection for the face is dropped.
                  if (!ConvertEntArray.Contains(oldValue))
                  {
                    DeSelectIfSelected(oldValue);
                  }
                }
              }
            } while (j.MoveNext());
          }

          // Update the BackUpConvertEntArray with the current ConvertEntArray
          // to assist in de-selection in the future.
          m_BackUpConvertEntArray = tempArray;
        }


      }

      // This method gets called whenever the user selects an edge or 
      //  the user selects an edge that causes the loop to be formed.
      [return: MarshalAs(UnmanagedType.U1)]
      public unsafe bool SelectEdge(MultipleConvertEntityWrapper_w gw, bool* loopRemoved)
      {
        // findFaces decides whether the edge closes or breaks a loop and reports through
        // loopRemoved; a null result means there is nothing to remove.
        MultipleConvertEntityWrapper_w fw = findFaces(gw, loopRemoved);

        if (fw != null)
        {
          ConvertEntArray.Remove(fw);

          WrapperEventArgs_c curveWrapper = new WrapperRemovedEventArgs_c("ConvertEntArray",
                                                  fw);
          // The flag is set only for the length of the notification, so OnLastPropertyChanged
          // ignores the deselection pass it would otherwise cause.
          m_internalNotify = true;
          NotifyPropertyChanged(curveWrapper);
          m_internalNotify = false;
          return true;
        }
        return false;
      }

      // This is the major call back handle when a Convert Entity's face is selected.
      [return: MarshalAs(UnmanagedType.U1)]
      public bool SelectFace(MultipleConvertEntityWrapper_w gw)
      {
        MultipleConvertEntityWrapper_w fw = FindInLoopMap(gw);

        // Picking a face that is already a loop map key toggles it off, and false is returned.
        if (fw != null)// Selected a pre-existing selected face....deselect
        {
          RemoveFaceSelection(fw);
          return false;
        }

        // The result is inverted: true means makeEdgesLoopsForFace reported failure.
        return !makeEdgesLoopsForFace(gw);
      }

      // This is the major call back handle when a Convert Entity's is deselected.
      [return: MarshalAs(UnmanagedType.U1)]
      public bool DeSelectIfSelected(MultipleConvertEntityWrapper_w gw)
      {
        return RemoveLoopSelectionForFace(gw);
      }

      // Find In LoopMap finds whether an object is in loop map or not
      public MultipleConvertEntityWrapper_w FindInLoopMap(MultipleConvertEntityWrapper_w gw)
      {
        // A linear search using Equals instead of a dictionary lookup, so keys are matched by
        // value equality and the stored key instance is returned.
        Dictionary<MultipleConvertEntityWrapper_w, List<MultipleConvertEntityWrapper_w>>.Enumerator i =
            m_LoopMap.GetEnumerator();
        if (i.MoveNext())
        {
          do
          {
            KeyValuePair<MultipleConvertEntityWrapper_w, List<MultipleConvertEntityWrapper_w>> kp =
                i.Current;
            if (gw != null && gw.Equals(kp.Key))
            {
              MultipleConvertEntityWrapper_w key = kp.Key;
              GC.KeepAlive(this);
              return key;
            }
          } while (i.MoveNext());
        }
        GC.KeepAlive(this);
        return null;
      }

      // Added here cuz it looks like Master_c is smart about not putting in more than
      // one LOOP against a selected face.
      [return: MarshalAs(UnmanagedType.U1)]
      public bool AddToMaps(MultipleConvertEntityWrapper_w edgeWrapper,
                            MultipleConvertEntityWrapper_w faceWrapper, int loopID)
      {
        // The edge list for a face is created only the first time the face is seen, so later edges
        // add to the existing list.
        if (FindInLoopMap(faceWrapper) == null) // initialize the list only once in the
          // dictionary
        {
          m_LoopMap[faceWrapper] = new List<MultipleConvertEntityWrapper_w>();
        }
        // After the step above the key is always present, so the edge is always added; the same
        // edge can be added more than once.
        if (m_LoopMap.ContainsKey(faceWrapper))
          m_LoopMap[faceWrapper].Add(edgeWrapper);
        // The first face recorded for a loop ID is kept; a later face with the same ID does not
        // replace it.
        if (!m_FaceMap.ContainsKey(loopID))
          m_FaceMap[loopID] = faceWrapper;
        GC.KeepAlive(this);
        return true;
      }

      // This is a generic methods to remove any loop based selections associated
      //  with a face.
      [return: MarshalAs(UnmanagedType.U1)]
      public bool RemoveLoopSelectionForFace(MultipleConvertEntityWrapper_w gw)
      {
        List<MultipleConvertEntityWrapper_w> wl;
        Dictionary<MultipleConvertEntityWrapper_w, List<MultipleConvertEntityWrapper_w>>.Enumerator i =
            m_LoopMap.GetEnumerator();
        if (i.MoveNext())
        {
          KeyValuePair<MultipleConvertEntityWrapper_w, List<MultipleConvertEntityWrapper_w>> kp;
          do
          {
            kp = i.Current;

            wl = kp.Value;

            if (wl == null)
            {
              continue;
            }

            // Goes backwards so that RemoveAt does not move entries that have not been checked
            // yet.
            bool found = false;
            for (int j = wl.Count - 1; j >= 0; --j)
            {
              MultipleConvertEntityWrapper_w candidateGw = wl[j];
              if (candidateGw != null && candidateGw.Equals(gw))
              {
                wl.RemoveAt(j);
                found = true;
              }
            }
            if (!found)
            {
              continue;
            }
            // Once a face has no edges left its key is removed; the notification goes out after
            // the removal.
            if (wl.Count <= 0)
            {
              WrapperEventArgs_c curveWrapper = new WrapperAddedEventArgs_c("ConvertEntArray",
                                                     kp.Key);
              // The dictionary is changed while it is being enumerated; this is only valid because
              // the method returns right away without calling MoveNext again.
              m_LoopMap.Remove(kp.Key);
              NotifyPropertyChanged(curveWrapper);
            }
            // The method returns at the first face whose edge list held the edge; if no face
            // holds it, false is returned.
            GC.KeepAlive(this);
            return true;

          } while (i.MoveNext());
        }
        return false;
      }

      #region Properties
      //  PACKET DATA MEMBERS   (IN & OUT)
      // IN: (array of sketch entitiy wrapper that needs to be convereted)
      [VariableSizeArray]
      [ConvertEntitySubmittable]
      public List<MultipleConvertEntityWrapper_w> ConvertEntArray
      {
        get
        {
          return m_ConvertEntArray;
        }
        set
        {
          m_ConvertEntArray = value;
        }
      }
      // OUT: Map of all selected loop to a face...I dont think we need to
      // interactively change it through a property change.
      public LoopDictionary_c LoopMap
      {
        get
        {
          return m_LoopMap;
        }
        set
        {
          m_LoopMap = value;
        }
      }
      // OUT: Map of all selected face to a loop...
      public FaceDictionary_c FaceMap
      {
        get
        {
          return m_FaceMap;
        }
        set
        {
          m_FaceMap = value;
        }
      }
      public bool Chain
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_Chain;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_Chain = value;
        }
      }
      // are adjacent models enabled to use normal = true, tangent = false
      public bool NormalDistanceValid
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_normalDistanceValid;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_normalDistanceValid = value;
        }
      }
      // the normal distance to be olnly used if adjacent models is enabled and
      // normal chosen
      public double NormalDistance
      {
        get
        {
          return m_dist;
        }
        set
        {
          m_dist = value;
        }
      }

      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // Only the convert list decides emptiness, not the inherited sketch entity list.
          if (this.ConvertEntArray.Count > 0)
            return false;
          else
            return true;
        }
      }
      #endregion
    }

    // Offset Entity
    public class OffsetEntitySubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet,
                                CoreWrapper_w wrapper)
      {
        // Every wrapper is accepted for the offset curve list, with no type check.
        return true;
      }
    }

    public class OffsetEntitiesPacket_c : MultipleSketchEntPacket_c
    {

      private List<SketchEntWrapper_w> m_OffsetCurveArray;
      private bool m_selectChain;

      private bool m_addDimensions;
      private bool m_biDirectional;
      private bool m_makeBaseConstruction;
      private bool m_capEnds;

      public OffsetEntitiesPacket_c()
      {
        // The option flags are not set here and start as false.
        m_OffsetCurveArray = new List<SketchEntWrapper_w>();
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        return true;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Apply(Request_c request, int index)
      {
        return true;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        ProfileRequest_c ProfReq = request as ProfileRequest_c;

        // If current Profile request no longer exists, stop creating packet.
        if (ProfReq[index] == null)
        {
          GC.KeepAlive(this);
          return false;
        }

        return true;
      } // Init


      // Offset Curve to see the preview
      [OffsetEntitySubmittable]
      [VariableSizeArray]
      public List<SketchEntWrapper_w> OffsetCurveArray
      {
        get
        {
          return m_OffsetCurveArray;
        }
        set
        {
          m_OffsetCurveArray = value;
        }
      }

      public bool SelectChain
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_selectChain;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_selectChain = value;
        }
      }

      public bool AddDimensions
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_addDimensions;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_addDimensions = value;
        }
      }

      public bool BiDirectional
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_biDirectional;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_biDirectional = value;
        }
      }

      public bool MakeBaseConstruction
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_makeBaseConstruction;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_makeBaseConstruction = value;
        }
      }

      //cap ends
      public bool CapEnds
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_capEnds;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_capEnds = value;
        }
      }

      // IsEmptyPacket (public)
      // tells the Packet if the Packet is empty or not
      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // Empty only when neither the inherited entity list nor the offset curve list has
          // entries.
          if ((this.SketchEntArray.Count <= 0) && (OffsetCurveArray.Count <= 0))
            return true;
          else
            return false;
        }
      }
    }

    // Sketch Fillet
    // SketchFilletSubmittable -- submittable if the request is a profile request
    // and the packet is a sketch fillet packet that accepts the wrapper.
    public class SketchFilletSubmittable : IsSubmittableHintAttr
    {
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool IsSubmittable(Request_c request, DataPacket_c packet,
                                CoreWrapper_w wrapper)
      {
        SketchFilletPacket_c sfp = packet as SketchFilletPacket_c;
        // The request type and the packet type are both checked before the packet is asked.
        if (request is ProfileRequest_c && sfp != null)
        {
          bool sfb = sfp.isSketchEntitySubmittable(request, packet, wrapper);
          GC.KeepAlive(this);
          return sfb;
        }
        else
        {
          return false;
        }
      }
    }

    public class SketchFilletPacket_c : MultipleSketchEntPacket_c
    {

      private List<MultipleSketchFilletWrapper_w> m_FilletEntArray;
      private bool m_showFillet;
      private bool m_showVirtualIntersections;
      private bool m_keepConstrainedCorners;
      private bool m_dimensionEachFillet;
      private double m_filletRadius;


      // ************************************************************************
      //
      // Description - Public Constructor used to initialize the underlying
      //               event packets (properties) that exist within the packet.
      //
      // Parameters  - None
      //
      // Returns     - None
      // ************************************************************************

      public SketchFilletPacket_c()
      {
        m_showVirtualIntersections = false;
        m_keepConstrainedCorners = false;
        m_dimensionEachFillet = false;
        // The constructor sets 10, but Initialize sets the radius to 0.01 again, so a packet that
        // has been initialized starts at 0.01.
        m_filletRadius = 10;
        m_FilletEntArray = new List<MultipleSketchFilletWrapper_w>();
      }



      // ************************************************************************
      //
      // Description - Validates that the fillet radius will produce valid
      //               results.
      //
      // Parameters  - None
      //
      // Returns     - true if the packet is valid, false otherwise
      // ************************************************************************

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Validate(Request_c request)
      {
        // The radius must be greater than 0.001; for example 0.01 passes, while 0.001 and 0 fail
        // and stop the preview.
        return m_filletRadius > 0.001;
      }


      // ************************************************************************
      //
      // Description - Called just before a fillet is created.
      //
      // Parameters  - IN:  request - the user request.
      //               IN:  index   - model index
      //
      // Returns     - True if all "required" values are valid & will allow a
      //               fillet to be created.  False is returned otherwise.
      // ************************************************************************

      [return: MarshalAs(UnmanagedType.U1)]
      public override unsafe bool Initialize(Request_c request, int index)
      {
        ProfileRequest_c profileRequest = request as ProfileRequest_c;

        // Initialize resets the options each time it runs, so values from an earlier feature are
        // not kept.
        m_showVirtualIntersections = false;
        m_keepConstrainedCorners = false;
        m_dimensionEachFillet = false;

        // too small a number doesn't get valid interior solution
        m_filletRadius = 0.01;

        // profileRequest is dereferenced without a null check, so the request must be a
        // ProfileRequest_c.
        if (profileRequest.ModelFeature == null)
        {
          GC.KeepAlive(this);
          return false;
        }

        return true;

      }

      // ************************************************************************
      //
      // Description - Properties that can be set through the UI.
      //
      // Parameters  - None
      //
      // Returns     - None
      // ************************************************************************

      #region Submittable Properties

      // fillet array to send to the fillet block
      [SketchFilletSubmittable]
      [VariableSizeArray]
      public List<MultipleSketchFilletWrapper_w> FilletEntArray
      {
        get
        {
          return m_FilletEntArray;
        }
        set
        {
          m_FilletEntArray = value;
        }
      }


      // The radius of the fillet.  Must be > 0.0
      [LengthUnitsAttr]
      public double FilletRadius
      {
        get
        {
          return m_filletRadius;
        }
        set
        {
          m_filletRadius = value;
        }
      }

      public bool ShowVirtualIntersections
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_showVirtualIntersections;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_showVirtualIntersections = value;
        }
      }

      public bool KeepConstrainedCorners
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_keepConstrainedCorners;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_keepConstrainedCorners = value;
        }
      }

      public bool DimensionEachFillet
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_dimensionEachFillet;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_dimensionEachFillet = value;
        }
      }


      public bool ShowFillet
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          return m_showFillet;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
          m_showFillet = value;
        }
      }
      #endregion

      // IsEmptyPacket (public)
      // tells the Packet if the Packet is empty or not
      [XmlIgnore]
      public override bool EmptyPacket
      {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
          // Empty only when both the inherited entity list and the fillet list have no entries.
          if ((this.SketchEntArray.Count <= 0) && (FilletEntArray.Count <= 0))
            return true;
          else
            return false;
        }
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public bool isSketchEntitySubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
      {
        return true;
      }

      public unsafe void MakeSelObjForFillet(NativeRecord12* edges, moModel_c* model)
      {

          // The edge and model pointers are not used; the result of AddFillet is discarded.
          AddFillet();

      }

      [return: MarshalAs(UnmanagedType.U1)]
      private bool AddFillet()
      {
        return false;
      }
    }
  }
}
