/*
 * Rejects every triplet it is built for: isValid posts the status key
 * "ConstrRefPlnErrMsg.ThreePlanesSelected" with the flag true and always returns false, leaving
 * construction to InvalidPlane_c.
 */
using System;
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class PlPlPlInvalidPlane_c: InvalidPlane_c
    {
        public PlPlPlInvalidPlane_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid() 
        {
            Triplet.setCoreStatusMessage("ConstrRefPlnErrMsg.ThreePlanesSelected", true);
            GC.KeepAlive(this);
            return false;
        }
    }
}
