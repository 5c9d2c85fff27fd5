/*
 * Builds a reference plane from per-reference constraints given in a host API call. The base
 * constructor unpacks couplers and view, and createOperation opens the plane operation on the
 * edited plane or a new one. finishAPICommand runs it through apiCommand_c.Finish.
 * populateDataPacket pairs each selected reference with its slot's constraint mask, value and
 * count, and Constraint decodes the mask into the matching constrained-reference object.
 */
using System.Collections.Generic;
using CmdInterface;
using IxreLor;
using RefGeomOperation;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

namespace APICoupler
{
    public abstract partial class NewRefPlaneConstraintCouplerBase
    {
        protected unsafe NewRefPlaneConstraintCouplerBase(apiData_c* data)
        {
            m_apiData = (apiNewConstraintRefplaneData_c*)data;
            apiCommand_c.Read(data, out m_baseDoc, out m_coreModel, out m_coreComp, out m_cmdCoupler, out m_emptySelCoupler, out m_apiSelCoupler);
            InitGraphics(data->modelView);
        }

        /// <summary>The plane to edit; none makes the operation create one.</summary>
        protected virtual unsafe moFeature_c* EditedFeature { get { return null; } }

        protected virtual unsafe void createOperation()
        {
            m_operation = apiCommand_c.CreateOperation<ConstrRefPlaneOperation_c>(m_cmdCoupler, m_graphicsCoupler, m_emptySelCoupler, m_coreComp, EditedFeature);
            // The API flag is true only when a new plane is made, that is, when EditedFeature is
            // null.
            m_operation.FeatureRequest.IsBeingCreatedByAPI = EditedFeature == null;
        }

        protected virtual bool finishAPICommand()
        {
            return apiCommand_c.Finish(m_operation, m_dataPacket, InitApiUndo, RecordCommand);
        }
    }

    public partial class apiNewConstraintRefplaneCoupler_c
    {
        public unsafe apiNewConstraintRefplaneCoupler_c(apiNewConstraintRefplaneData_c* data, moFeature_c* feature) : base((apiData_c*)data, feature)
        {
            m_data = data;
        }

        protected override unsafe moFeature_c* EditedFeature { get { return Feature; } }

        /// <summary>
        /// Each selected reference (up to three, in selection order) with the constraint, value
        /// and plane count the call gives it (the inverse of the constraints' convertConstraintForAPI).
        /// </summary>
        protected override unsafe bool populateDataPacket()
        {
            List<GeometryWrapper_w> references = apiCommand_c.Selected<GeometryWrapper_w>(APISelectionCoupler);
            // At most three references are used: with five selected, slots 0 to 2 are filled and
            // the rest are ignored, while with one selected only slot 0 is set.
            for (int i = 0; i < references.Count && i < 3; i++)
                DataPacket.SetConstrainedGeom(Constraint(i, references[i], m_data->constraint[i], m_data->value[i], m_data->count[i]), i);
            // A non-empty selection is enough for success, whatever constraints the slots decode
            // to.
            return references.Count > 0;
        }

        private static Triplet.ConstrainedGeom_c Constraint(int i, GeometryWrapper_w reference, int mask, double value, int count)
        {
            // The reverse flag is read from the whole mask, but only some kinds pass it on.
            bool reverse = (mask & (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ReverseSense_c) != 0;
            // Only the mask's low twelve bits are compared against the kinds, so flag bits above
            // them do not change which case matches.
            switch ((moRefPlaneSolverGeomMask_e)(mask & 0xfff))
            {
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Tangent_c:
                    return new Triplet.TangentGeom_c(i, reference, reverse);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Angle_c:
                    // Only the angle and distance kinds use both value and count;
                    // parallel-to-screen uses value alone.
                    return new Triplet.AngleGeom_c(i, reference, value, reverse, count);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Parallel_c:
                    return new Triplet.ParallelGeom_c(i, reference);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Perpendicular_c:
                    // Perpendicular ignores reverse and takes the set-origin-on-curve flag
                    // instead.
                    return new Triplet.PerpendicularGeom_c(i, reference, (mask & (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_SetOriginOnCurve_c) != 0);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_MidPlane_c:
                    return new Triplet.MidPlaneGeom_c(i, reference, reverse);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Distance_c:
                    return new Triplet.DistanceGeom_c(i, reference, value, reverse, count);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Projection_c:
                    bool sketchNormal = (mask & (int)moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_Projection_OnSketchNormal_c) != 0;
                    // The sketch-normal flag chooses sketch-normal projection, and its absence
                    // chooses surface-normal projection.
                    return new Triplet.ProjectionGeom_c(i, reference, sketchNormal ? ProjectionType_e.eSketchNormal : ProjectionType_e.eSurfaceNormal, reverse);
                case moRefPlaneSolverGeomMask_e.moRefPlaneSolverGeomMask_ParallelToScreen_c:
                    return new Triplet.ParallelToScreenGeom_c(i, reference, value, reverse);
            }
            // Any low-bits value not listed above yields a coincident constraint.
            return new Triplet.CoincidentGeom_c(i, reference);
        }

        protected override unsafe void InitApiUndo()
        {
            UndoObject = m_data->data.undo;
        }

        /// <summary>
        /// RecordCommand is passed as a callback to apiCommand_c.Finish, and this override leaves
        /// it empty.
        /// </summary>
        protected override void RecordCommand()
        {
        }
    }
}
