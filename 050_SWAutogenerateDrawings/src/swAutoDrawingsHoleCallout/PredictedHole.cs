/*
 * Collects the data for one hole: its type, direction, start point and start edge, its sizing
 * values, and extra edge and face data; the nested objects and lists are null until assigned.
 */
using System.Collections.Generic;

namespace swAutoDrawingsHoleCallout
{
    public class PredictedHole
    {
        public string BodyID { get; set; }
        public CustomSizingAndOptions CustomSizingAndOptions { get; set; }
        public string DecodeType { get; set; }
        public List<double> DrillDirection { get; set; }
        public ExtraInfo ExtraInfo { get; set; }
        public int HoleIndex { get; set; }
        public string HoleType { get; set; }
        public StartEdge StartEdge { get; set; }
        public List<double> StartPoint { get; set; }
    }
}
