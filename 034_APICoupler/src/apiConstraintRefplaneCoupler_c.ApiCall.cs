/*
 * Turns a host API call for a constrained reference plane into a run of the plane operation. The
 * base constructor reads the document, model, component, command and selection couplers out of the
 * raw call data and sets up graphics on its model view. createOperation builds the operation on
 * EditedFeature and stores it in m_operation, which finishAPICommand later hands to
 * apiCommand_c.Finish with the packet and with InitApiUndo and RecordCommand as callbacks, so
 * createOperation must run first. The derived coupler copies the call's plane values when it is
 * built, and populateDataPacket combines them with the current API selection to fill the packet's
 * three constrained slots.
 */
using System.Collections.Generic;
using CmdInterface;
using IxreLor;
using RefGeomOperation;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

namespace APICoupler
{
    public abstract partial class RefPlaneConstraintCouplerBase
    {
        protected unsafe RefPlaneConstraintCouplerBase(apiData_c* data)
        {
            m_apiData = (apiConstraintRefplaneData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The plane to edit; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<ConstrRefPlaneOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
            // The request is flagged as made by the API only when there is no feature to edit, so
            // a new plane gets true and an edited one gets false.
            m_operation.FeatureRequest.IsBeingCreatedByAPI = EditedFeature == null;
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public partial class apiConstraintRefplaneCoupler_c
    {
        public unsafe apiConstraintRefplaneCoupler_c(apiConstraintRefplaneData_c* data, moFeature_c* feature) : base((apiData_c*)data, feature)
        {
            // m_data is kept for the plane type and undo object read later, and the four values
            // below are what Plane passes to the plane kinds.
            m_data = data;
            m_angle = data->angle;
            m_distance = data->distance;
            m_reverse = data->reverse;
            m_projection = data->projection;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return Feature; } }

        /// <summary>
        /// The plane of the call's kind through the selected references, as the three constrained
        /// references of the packet. False when a reference the kind needs is not selected.
        /// </summary>
        protected override unsafe bool populateDataPacket()
        {
            // Plane gives null for a missing reference or an unlisted type, and the call then ends
            // with false before the packet is written.
            ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c plane = Plane((apiRefPlaneType_e)m_data->type);
            if (plane == null)
                return false;
            // The kind-specific packet is reshaped into three constrained references, which the
            // loop copies into slots 0, 1 and 2 by index.
            Triplet triplet = (Triplet)plane.convertToThreeGeoms(Request);
            for (int i = 0; i < 3; i++)
                DataPacket.SetConstrainedGeom(triplet.GetConstrainedGeom(i), i);
            return true;
        }

        private ConstrRefPlaneRequest_c.ConstrRefPlaneDataPacket_c Plane(apiRefPlaneType_e type)
        {
            PlaneWrapper_w plane = Selected<PlaneWrapper_w>();
            LineWrapper_w line = Selected<LineWrapper_w>();
            List<PointWrapper_w> points = apiCommand_c.Selected<PointWrapper_w>(APISelectionCoupler);
            // Only the first selected point counts for every kind except ThreePoints, so a second
            // point is ignored by LinePoint, ParallelThruPoint, NormalToCurve and
            // ParallelToScreen.
            PointWrapper_w point = points.Count > 0 ? points[0] : null;
            switch (type)
            {
                case apiRefPlaneType_e.Distance:
                    return plane == null ? null : new ConstrRefPlaneRequest_c.Distance_c(m_distance, plane, m_reverse);
                case apiRefPlaneType_e.Angle:
                    return plane == null || line == null ? null : new ConstrRefPlaneRequest_c.Angle_c(plane, line, m_angle, m_reverse, m_projection);
                case apiRefPlaneType_e.ThreePoints:
                    // With five points selected, GetRange(0, 3) keeps the first three of the list,
                    // while two points give null.
                    return points.Count < 3 ? null : new ConstrRefPlaneRequest_c.PointPointPointConstraint(points.GetRange(0, 3).ToArray());
                case apiRefPlaneType_e.LinePoint:
                    return line == null || point == null ? null : new ConstrRefPlaneRequest_c.LinePt_c(line, point);
                case apiRefPlaneType_e.ParallelThruPoint:
                    return plane == null || point == null ? null : new ConstrRefPlaneRequest_c.Parallel_c(plane, point);
                case apiRefPlaneType_e.NormalToCurve:
                    CurveWrapper_w curve = Selected<CurveWrapper_w>();
                    return curve == null || point == null ? null : new ConstrRefPlaneRequest_c.Normal_c(curve, point, false);
                case apiRefPlaneType_e.ParallelToScreen:
                    return point == null ? null : new ConstrRefPlaneRequest_c.ParallelToScreen_c(m_distance, point, m_reverse);
            }
            return null;
        }

        private T Selected<T>() where T : CoreWrapper_w
        {
            // The as-cast turns any result that is not a T into null, which the switch reads as a
            // reference that is not selected.
            return APISelectionCoupler.createWrapper(typeof(T)) as T;
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = m_data->data.undo;
        }
    }
}
