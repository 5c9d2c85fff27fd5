/*
 * Top-level container holding the units, part id, hole groups and predicted holes; both lists stay
 * null until set.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class Root
    {
        public string AngleUnit { get; set; }
        public List<GroupInfo> GroupInfo { get; set; }
        public string LengthUnit { get; set; }
        public string PartID { get; set; }
        public List<PredictedHole> PredictedHoles { get; set; }
    }
}
