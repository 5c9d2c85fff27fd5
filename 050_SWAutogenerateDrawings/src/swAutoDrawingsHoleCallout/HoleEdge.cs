/*
 * Describes one edge of a hole as plain settable data; with no constructor, its lists stay null
 * until assigned, so readers must check them before iterating.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class HoleEdge
    {
        public double CircleRadius { get; set; }
        public string CurveType { get; set; }
        public List<int> DebugIndices { get; set; }
        public List<double> EdgeHoleCenter { get; set; }
        public int EdgeHoleIndex { get; set; }
        public List<string> EdgeIDs { get; set; }
        public List<string> HoleEdgeType { get; set; }
        public bool IsRegularEdge { get; set; }
    }
}
