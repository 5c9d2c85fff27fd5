/*
 * Line-and-point collinearity constraint: IsCollinear passes both native references to
 * CInterface.moIsPointOnLine. It returns false, without the native call, while either the line or
 * the point wrapper is still null.
 */
namespace IxreLor
{
    public class LnPtCollinear_c : CollinearContraint_c
    {
        public override unsafe bool IsCollinear()
        {
            // Short-circuit order matters: the null checks must come first so that Ref is never
            // read from a missing wrapper.
            return m_line != null && m_point != null && CInterface.moIsPointOnLine(m_line.Ref, m_point.Ref);
        }

        //Fields
        private LineWrapper_w m_line;
        private PointWrapper_w m_point;

        //Properties
        public LineWrapper_w Line
        {
            get
            {
                return this.m_line;
            }
            set
            {
                this.m_line = value;
            }
        }

        public PointWrapper_w Point
        {
            get
            {
                return this.m_point;
            }
            set
            {
                this.m_point = value;
            }
        }
    }
}
