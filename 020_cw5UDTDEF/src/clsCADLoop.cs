/*
 * Holds a loop of line segments together with placement offsets, height, rotation and a filter
 * status; AddLineSegment grows the array and keeps nLineSegments in step with it.
 */
namespace cw5UDTDEF
{
    [System.Serializable()]
    public class clsCADLoop
    {
        public string Name = null;
        public clsLineSegment[] LineSegments = null;
        public string AssociatedCADFeature = null;
        public double XOffset = 0;
        public double YOffset = 0;
        public double zOffset = 0;
        public double zHeight = 0;
        public double Rotation = 0;
        public LoopStatus FilterStatus = LoopStatus.hsFILTEREDIN;
        /// <summary>
        /// Equals LineSegments.Length after each AddLineSegment call, and LineSegments stays null
        /// while this is 0.
        /// </summary>
        public int nLineSegments;

        public enum LoopStatus
        {
            hsFILTEREDIN = 0,
            hsFILTEREDOUT = 1,
            hsMOVED = 2,
            hsCHANGED = 4,
            hsUPDATED = 8,
            hsNEWINSTANCE = 32
        }

        public clsCADLoop()
        {
            nLineSegments = 0;
        }

        /// <summary>
        /// Returns the new segment typed as object, so callers must cast it to clsLineSegment to
        /// fill in its fields.
        /// </summary>
        public object AddLineSegment()
        {
            clsLineSegment NewLineSegment;
            NewLineSegment = new clsLineSegment();
            // Copies the existing segments into a new array one slot longer, so each add costs a
            // full copy; on the first call the null array yields a one-element array.
            LineSegments = (clsLineSegment[])Microsoft.VisualBasic.CompilerServices.Utils.CopyArray(LineSegments, new clsLineSegment[nLineSegments + 1]);
            LineSegments[nLineSegments] = NewLineSegment;
            nLineSegments += 1;
            return NewLineSegment;
        }
    }
}
