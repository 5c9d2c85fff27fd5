/*
 * Evaluators that reject a reference-plane selection outright. InvalidPlane_c reports no valid
 * constraint types, is never valid and refuses Apply. Its per-geometry constraint choices still
 * come from the base class. The Pt* subclasses also post an error status message on the triplet
 * each time isValid is queried, then return false, so querying validity is what surfaces the
 * error.
 */
using System;

namespace IxreLor
{
    /// <summary>
    /// Fallback evaluator whose every check fails; getConstrintTypes still defers to the base class
    /// so slot choices stay available.
    /// </summary>
    public class InvalidPlane_c : RefPlaneEvaluator_c
    {

        public InvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        /// <summary>
        /// Returning false here also makes the base isValid false for subclasses that do not
        /// override it.
        /// </summary>
        public override bool hasValidConstraintTypes()
        {
            return false;
        }

        public override bool isValid()
        {
            return false;
        }

        public override ValidTypesData_c getConstrintTypes(int index)
        {
            return base.getConstrintTypes(index);
        }

        /// <summary>
        /// Never applies anything, whatever the request or index.
        /// </summary>
        public override bool Apply(ConstrRefPlaneRequest_c request, int index)
        {
            return false;
        }

    }

    public class PtPtLnInvalidPlane_c : InvalidPlane_c
    {

        public PtPtLnInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        /// <summary>
        /// Sets the status message as a side effect, flagged with true, before reporting invalid.
        /// </summary>
        public override bool isValid()
        {

            this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsAndIncompatibleSel", true);
			// Keeps this evaluator reachable until the status call has returned.
			GC.KeepAlive(this);
			return false;
        }
    }

    public class PtPtCrInvalidPlane_c : InvalidPlane_c
    {

        public PtPtCrInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        public override bool isValid()
        {

            this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsAndIncompatibleSel", true);
            GC.KeepAlive(this);
            return false;
        }
    }

    public class PtPtSfInvalidPlane_c : InvalidPlane_c
    {

        public PtPtSfInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        public override bool isValid()
        {

            this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPointsAndIncompatibleSel", true);
            GC.KeepAlive(this);
            return false;
        }
    }

    public class PtLnLnInvalidPlane_c : InvalidPlane_c
    {

        public PtLnLnInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        public override bool isValid()
        {

            // Same pattern as the Pt-Pt classes, but with a different message key.
            this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoLinesAndOtherSel", true);
            GC.KeepAlive(this);
            return false;
        }
    }

    public class PtLnCrInvalidPlane_c : InvalidPlane_c
    {

        public PtLnCrInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet)
            : base(request, triplet)
        {
        }

        public override bool isValid()
        {

            // Uses the generic message key rather than a combination-specific one.
            this.Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.InvalidSelectionSet", true);
            GC.KeepAlive(this);
            return false;
        }
    }
}
