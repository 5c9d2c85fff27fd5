using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.ExceptionServices;

namespace IxreLor
{
	/// <summary>
	/// This wrapper may fetch or represent any Edge or MultiEdge.
	/// </summary>
	public class EdgeWrapper_w : GeometryWrapperBase
	{
		/// <summary>
		/// The default constructor leaves the reference null.
		/// </summary>
		public EdgeWrapper_w()
		{
		}

		public unsafe EdgeWrapper_w( moRefWrapper_c* _ref )
			: base( _ref )
		{
		}
	}

	/// <summary>
	/// This wrapper may fetch or represent any planar or non-planar Edge or MultiEdge.
	/// </summary>
	public class MultiEdgeWrapper_w : GeometryWrapperBase
	{
		/// <summary>
		/// The default constructor leaves the reference null.
		/// </summary>
		public MultiEdgeWrapper_w()
		{
		}

		public unsafe MultiEdgeWrapper_w( moRefWrapper_c* _ref )
			: base( _ref )
		{
		}
	}
}
