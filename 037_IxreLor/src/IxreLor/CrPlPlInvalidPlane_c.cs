/*
 * Rejects every triplet it is built for: isValid posts the status key
 * "ConstrRefPlnErrMsg.TwoPlnsAndInconsSel" with the flag true and always returns false, leaving
 * construction to InvalidPlane_c.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class CrPlPlInvalidPlane_c: InvalidPlane_c
    {
        public CrPlPlInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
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
