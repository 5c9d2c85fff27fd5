using System;

namespace IxreLor
{
public partial class ConstrRefPlaneRequest_c
{
    /// <summary>A new feature starts from a container holding an empty geometry triplet.</summary>
    public override DataPacket_c InitializePacket()
    {
        ConstrainedRefPlane_c packet = new ConstrainedRefPlane_c();
        packet.ActivePacket = new GeometryConstraintTriplet_c();
        packet.Initialize(this, 0);
        return packet;
    }

    /// <summary>
    /// The page's update-plane button (shown for a parallel-to-screen reference): the plane is to
    /// be solved again, for the current view, from the page's values, so they count as changed
    /// and the packet's plane status is evaluated again. False when the plane cannot be solved.
    /// </summary>
    public bool OnUpdatePlaneButton(DataPacket_c packet)
    {
        isValueChangedInPM = true;
        return packet.Validate(this);
    }

    public partial class GeometryConstraintTriplet_c
    {
        /// <summary>A constraint measured from the axis of a radial (cylindrical, conical) reference.</summary>
        public abstract class RadialGeom_c : ConstrainedGeom_c
        {
        }

        /// <summary>Builds the native plane data from the native data of the three constraints.</summary>
        protected override unsafe moRefPlnData_c* CreateData(Request_c request, moRefPlane_c* dataOwner, int index)
        {
            moRefPlaneGeometry_c** geoms = stackalloc moRefPlaneGeometry_c*[3];
            for (int i = 0; i < 3; i++)
            {
                ConstrainedGeom_c geom = GetConstrainedGeom(i);
                geoms[i] = geom == null ? null : geom.CreateData();
            }
            ConstrRefPlaneRequest_c constrRequest = request as ConstrRefPlaneRequest_c;
            Type evalType = constrRequest == null ? null : constrRequest.GetCurrentEvaluatorType(this);
            if (evalType == null)
                return null;
            RefPlaneEvaluator_c evaluator = (RefPlaneEvaluator_c)Activator.CreateInstance(evalType, new object[] { constrRequest, this });
            return evaluator.convertToConstraintGenRefPlane(geoms, dataOwner);
        }
    }

    public partial class Angle_c
    {
        /// <summary>The plane holds the line and makes the angle with the plane.</summary>
        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            GeometryWrapper_w lnWrapper = new GeometryWrapper_w((moRefWrapper_c*)m_line.Ref);
            GeometryWrapper_w plnWrapper = new GeometryWrapper_w((moRefWrapper_c*)m_plane.Ref);
            GeometryConstraintTriplet_c retVal = new GeometryConstraintTriplet_c();
            retVal.SetConstrainedGeom(new GeometryConstraintTriplet_c.CoincidentGeom_c(LineRefIndex, lnWrapper), LineRefIndex);
            retVal.SetConstrainedGeom(new GeometryConstraintTriplet_c.AngleGeom_c(PlaneRefIndex, plnWrapper, m_angle, m_flip, 1), PlaneRefIndex);
            return retVal;
        }
    }

    public partial class ConeNormalPlane_c
    {
        /// <summary>The plane goes through the axis of the cone and makes the angle with the plane.</summary>
        public override unsafe ConstrRefPlaneDataPacket_c convertToThreeGeoms(ConstrRefPlaneRequest_c request)
        {
            int surfRefIndex = 3 - PlaneRefIndex - LineRefIndex;
            GeometryWrapper_w surfWrapper = new GeometryWrapper_w((moRefWrapper_c*)m_surface.Ref);
            GeometryWrapper_w plnWrapper = new GeometryWrapper_w((moRefWrapper_c*)m_plane.Ref);
            GeometryConstraintTriplet_c retVal = new GeometryConstraintTriplet_c();
            retVal.SetConstrainedGeom(new GeometryConstraintTriplet_c.ThruAxisGeom_c(surfRefIndex, surfWrapper), surfRefIndex);
            retVal.SetConstrainedGeom(new GeometryConstraintTriplet_c.AngleGeom_c(PlaneRefIndex, plnWrapper, m_angle, false, 1), PlaneRefIndex);
            return retVal;
        }
    }
}
}
