/*
 * Constraint that holds a line wrapper and a plane wrapper, set through its properties, and
 * reports through IsNormal what Module1.bqtl returns for their two native references. Both
 * wrappers start null, and IsNormal returns false until both are set.
 */
namespace IxreLor
{
    public class LnPlNormal_c : ModelRefConstraint_c
    {
        //Fields
        private LineWrapper_w m_line;
        private PlaneWrapper_w m_plane;

        //Methods
        public LnPlNormal_c()
        {
            this.m_line = null;
            this.m_plane = null;
        }

        /// <summary>Whether the line is normal to the plane.</summary>
        public unsafe bool IsNormal()
        {
            // The && chain stops at the first null wrapper, so bqtl is called only when both Ref
            // values can be read.
            return m_line != null && m_plane != null && Module1.bqtl(m_line.Ref, m_plane.Ref);
        }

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

        public PlaneWrapper_w Plane
        {
            get
            {
                return this.m_plane;
            }
            set
            {
                this.m_plane = value;
            }
        }
    }
}
