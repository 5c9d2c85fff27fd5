/*
 * Holds a mutable 3D point as a three-element array read as x, y and z, with constructors that
 * zero, set or copy the values and methods that overwrite all three in place.
 */
using CoreInterface;

namespace IxreLor
{
	public class CorePoint_s
	{
		double[] m_xyz;
		public CorePoint_s()
		{
			m_xyz = new double[3];
			m_xyz[0] = 0;
			m_xyz[1] = 0;
			m_xyz[2] = 0;
		}

		public CorePoint_s(double x, double y, double z)
		{
			m_xyz = new double[3];
			m_xyz[0] = x;
			m_xyz[1] = y;
			m_xyz[2] = z;
		}

		/// <summary>
		/// Copies the values into a new array, so later edits to either point do not affect the
		/// other; a null pt throws.
		/// </summary>
		public CorePoint_s(CorePoint_s pt)
		{
			m_xyz = new double[3];
			m_xyz[0] = pt.x;
			m_xyz[1] = pt.y;
			m_xyz[2] = pt.z;
		}

		public double x
		{
			get { return m_xyz[0]; }
			set { m_xyz[0] = value; }
		}

		public double y
		{
			get { return m_xyz[1]; }
			set { m_xyz[1] = value; }
		}

		public double z
		{
			get { return m_xyz[2]; }
			set { m_xyz[2] = value; }
		}

		public void SetCoordinates(double x, double y, double z)
		{
			m_xyz[0] = x;
			m_xyz[1] = y;
			m_xyz[2] = z;
		}

		public void op_Assign(CorePoint_s p)
		{
			m_xyz[0] = p.m_xyz[0];
			m_xyz[1] = p.m_xyz[1];
			m_xyz[2] = p.m_xyz[2];
		}
	}
}
