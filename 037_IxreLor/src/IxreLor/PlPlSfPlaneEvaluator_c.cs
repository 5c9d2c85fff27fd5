/*
 * Despite deriving from InvalidPlane_c only, acts as a rejector: isValid sets status key
 * "ConstrRefPlnErrMsg.TwoPlnsAndInconsSel" with the flag true and always returns false.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class PlPlSfPlaneEvaluator_c: InvalidPlane_c
    {
        public PlPlSfPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid() 
        {
            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.TwoPlnsAndInconsSel", true);
            GC.KeepAlive(this);
            return false;
        }
    }
}
