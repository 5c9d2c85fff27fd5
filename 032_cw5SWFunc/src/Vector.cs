namespace cw5SWFunc
{
    /// <summary>
    /// A 2D direction or displacement: dx along X, dy along Y.
    /// </summary>
    public class Vector
    {
        public double dx;
        public double dy;
    }
}
