/*
 * Describes one face of a hole; CylinderRadius is nullable, so a missing radius stays null, unlike
 * ConeAngle and FaceDepth, which default to 0.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class HoleFace
    {
        public double ConeAngle { get; set; }
        public List<int> DebugIndices { get; set; }
        public double FaceDepth { get; set; }
        public int FaceHoleIndex { get; set; }
        public List<string> FaceIDs { get; set; }
        public string HoleFaceType { get; set; }
        public string SurfaceType { get; set; }
        public double? CylinderRadius { get; set; }
    }
}
