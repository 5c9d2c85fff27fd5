namespace IxreLor
{
    /// <summary>
    /// Holds the points for a collinear test; the array's length is not checked here and it may be
    /// null.
    /// </summary>
    public class PtPtPtCollinear_c : CollinearContraint_c
    {
        // Private Fields
        //Fields
        private PointWrapper_w[] m_pts;

        // Properties
        public PointWrapper_w[] Points
        {
            get
            {
                return this.m_pts;
            }
            set
            {
                this.m_pts = value;
            }
        }
    }
}
