/*
 * Evaluator whose checks never succeed: hasValidConstraintTypes accepts any types, yet isValid and
 * Apply always return false, and no status message is ever set here.
 */
using System.Runtime.InteropServices;

namespace IxreLor
{
    public class NullNullNullPlaneEvaluator_c: RefPlaneEvaluator_c
    {
        public NullNullNullPlaneEvaluator_c(ConstrRefPlaneRequest_c request, ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c triplet) : base(request, triplet)
        {
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool hasValidConstraintTypes() 
        {
            return true;
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool isValid() 
        {
            hasValidConstraintTypes();
            return false;
        }

        /// <summary>
        /// Passes the index straight to RefPlaneEvaluator_c, adding no default type of its own.
        /// </summary>
        public override ValidTypesData_c getConstrintTypes(int index) 
        {
            return base.getConstrintTypes(index);
        }

                [return: MarshalAs(UnmanagedType.U1)]
        public override bool Apply(ConstrRefPlaneRequest_c request, int index) 
        {
            return false;
        }
    }
}
