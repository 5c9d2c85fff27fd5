/*
 * Holds the sizing values of one hole as settable properties with no logic; numbers default to 0
 * and EndCondition to null when nothing assigns them, so a zero can mean either an unset value or
 * a real zero.
 */
namespace swAutoDrawingsHoleCallout
{
    public class CustomSizingAndOptions
    {
        public double AngleAtBottom { get; set; }
        public double BlindHoleDepth { get; set; }
        public double CounterboreDepth { get; set; }
        public double CounterboreDiameter { get; set; }
        /// <summary>
        /// EndCondition is free text rather than an enum, so any string is accepted.
        /// </summary>
        public string EndCondition { get; set; }
        public double FarSideCountersinkAngle { get; set; }
        public double FarSideCountersinkDiameter { get; set; }
        public double CountersinkAngle { get; set; }
        public double CountersinkDiameter { get; set; }
        public double NearSideCountersinkAngle { get; set; }
        public double NearSideCountersinkDiameter { get; set; }
        public double ThroughHoleDiameter { get; set; }
        public double UnderHeadCounterSinkAngle { get; set; }
        public double UnderHeadCounterSinkDiameter { get; set; }
        public double TaperedAngle { get; set; }
        public double TaperedDiameter { get; set; }
    }
}
