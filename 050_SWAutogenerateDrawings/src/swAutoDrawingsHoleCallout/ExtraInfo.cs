/*
 * Groups a hole's edges and faces; the counts are stored apart from the lists, and nothing here
 * keeps them equal to the list sizes.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class ExtraInfo
    {
        public List<HoleEdge> HoleEdges { get; set; }
        public List<HoleFace> HoleFaces { get; set; }
        public int NumOfHoleEdges { get; set; }
        public int NumOfHoleFaces { get; set; }
    }
}
