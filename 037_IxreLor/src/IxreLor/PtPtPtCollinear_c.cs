/*
 * Three-point collinearity constraint: IsCollinear hands the three native point references to
 * CInterface.moArePointsCollinear. A null array returns false without any native call.
 */
namespace IxreLor
{
    public class PtPtPtCollinear_c : CollinearContraint_c
    {
        public override unsafe bool IsCollinear()
        {
            // The length test rejects any array other than exactly three entries. For example, two
            // or four points return false.
            return m_pts != null && m_pts.Length == 3 && CInterface.moArePointsCollinear(m_pts[0].Ref, m_pts[1].Ref, m_pts[2].Ref);
        }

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
