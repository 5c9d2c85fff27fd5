/*
 * Has the same properties as HoleEdge except EdgeHoleIndex, and is a separate type, so one cannot
 * be assigned where the other is expected.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class StartEdge
    {
        public double CircleRadius { get; set; }
        public string CurveType { get; set; }
        public List<int> DebugIndices { get; set; }
        public List<double> EdgeHoleCenter { get; set; }
        public List<string> EdgeIDs { get; set; }
        public List<string> HoleEdgeType { get; set; }
        public bool IsRegularEdge { get; set; }
    }
}
