using System;

namespace IxreLor
{
    /// <summary>
    /// This class serializes a vector.
    /// </summary>
    public class CoreVector_s
    {
        //the vector itself.
        private double[] m_ijk;

        /// <summary>
        /// Copies the components, so later changes to the native vector do not reach this object.
        /// </summary>
        [CLSCompliant(false)]
        unsafe public CoreVector_s(mgUnitVector_c* vc)
        {
            Double i, k, j;
           
            m_ijk = new Double[3];

            i = vc->i;
            m_ijk[0] = i;
            j = vc->j;
            m_ijk[1] = j;
            k = vc->k;
            m_ijk[2] = k;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CoreVector_s(double i, double j, double k)
        {
            m_ijk = new Double[3];
            m_ijk[0] = i;
            m_ijk[1] = j;
            m_ijk[2] = k;
        }

        public CoreVector_s()
        {
            m_ijk = new Double[3];
            m_ijk[0] = 0.0;
            m_ijk[1] = 0.0;
            m_ijk[2] = 0.0;
        }

        /// <summary>
        /// Themethod that modifies the values in this vector class.
        /// </summary>
        public void Set(double i, double j, double k)
        {
            m_ijk[0] = i;
            m_ijk[1] = j;
            m_ijk[2] = k;
        }

        //asignation operator
        [System.Runtime.CompilerServices.SpecialName()]
        public void op_Assign(CoreVector_s v)
        {
            m_ijk[0] = v.m_ijk[0];
            m_ijk[1] = v.m_ijk[1];
            m_ijk[2] = v.m_ijk[2];
        }

        /// <summary>
        /// Invert the vectors direction.
        /// </summary>
        public void Flip()
        {
            m_ijk[0] *= -1.0;
            m_ijk[1] *= -1.0;
            m_ijk[2] *= -1.0;
        }

        /// <summary>
        /// Accessor for vector member i.
        /// </summary>
        public double I
        {
            get { return m_ijk[0]; }
            set { m_ijk[0] = value; }
        }

        /// <summary>
        /// Accessor for vector member j.
        /// </summary>
        public double J
        {
            get { return m_ijk[1]; }
            set { m_ijk[1] = value; }
        }

        /// <summary>
        /// Accessor for vector member k.
        /// </summary>
        public double K
        {
            get { return m_ijk[2]; }
            set { m_ijk[2] = value; }
        }
    }
}
