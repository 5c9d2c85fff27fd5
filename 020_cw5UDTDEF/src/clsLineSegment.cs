namespace cw5UDTDEF
{
    /// <summary>
    /// One straight segment of a loop, stored as start and end points in global axis coordinates.
    /// </summary>
    [System.Serializable()]
    public class clsLineSegment
    {
        public int id = 0;          // id of the line segment in the loop
        public int segNo = 0;       // Unique number within the loop
        public int LoopNo = 0;      // Unique number within the set of LoopNos
        public double x1 = 0;       // Global axis start position
        public double y1 = 0;
        public double x2 = 0;       // end co ords
        public double y2 = 0;
        public double IncludeAngle = 0;
    }
}
