/*
 * Wraps a native moRefWrapper_c pointer for face, loop and edge selections, exposing it through
 * RefWrapper so CoreWrapper_w's IsNull and IsMissing can test it. IXmlSerializable writes that
 * pointer with WriteWrapper and restores it with ReadWrapper. Native cleanup runs through
 * disposeMembers from Dispose, or from the finalizer if Dispose was never called. The concrete
 * wrappers add only constructors that pass a pointer to the base.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace IxreLor
{
	/// <summary>
	/// This wrapper may fetch or represent any planar or non-planar Face or Loop.
	/// </summary>
	public abstract partial class GeometryWrapperBase : CoreWrapper_w, IXmlSerializable, IDisposable
	{
		unsafe moRefWrapper_c* m_ref;
		bool m_persistentChain;
		public unsafe GeometryWrapperBase()
		{
			// Starting as a null pointer makes a new wrapper report IsNull as true until ReadXml
			// assigns Ref.
			m_ref = (moRefWrapper_c*)0L;
		}

		~GeometryWrapperBase()
		{
			ReleaseRef();
		}

		private void ReleaseRef()
		{
			disposeMembers();
		}

		public unsafe moRefWrapper_c* Ref
		{
			get { return m_ref; }
			private set { m_ref = value; }
		}

		public override unsafe moRefWrapper_c* RefWrapper
		{
			get { return m_ref; }
		}

		public virtual unsafe void WriteXml(XmlWriter writer)
		{
			WriteWrapper(writer, RefWrapper);
		}

		public virtual unsafe void ReadXml(XmlReader reader)
		{
			Ref = ReadWrapper(reader);
		}

		public virtual XmlSchema GetSchema()
		{
			return null;
		}

		[HandleProcessCorruptedStateExceptions]

		protected virtual void Dispose([MarshalAs( UnmanagedType.U1 )]bool disposing)
		{
			disposeMembers();
		}

		public void Dispose()
		{
			Dispose( true );
			// Suppressing finalization after cleanup keeps the finalizer from calling
			// disposeMembers a second time.
			GC.SuppressFinalize( this );
			GC.KeepAlive( this );
		}

		[return: MarshalAs( UnmanagedType.U1 )]
		public bool IsPersistentChain()
		{
			return m_persistentChain;
		}
	}
	public class EdgeFaceWrapper_w : GeometryWrapperBase
	{
		public EdgeFaceWrapper_w()
		{
		}

		public unsafe EdgeFaceWrapper_w( moRefWrapper_c* _ref )
			: base( _ref )
		{
		}
	}

	public class FacePlaneAxisWrapper_w : GeometryWrapperBase
	{
		public FacePlaneAxisWrapper_w()
		{
		}

		public unsafe FacePlaneAxisWrapper_w( moRefWrapper_c* _ref )
			: base( _ref )
		{
		}
	}

	public class LoopWrapper_w : GeometryWrapperBase
	{
		public LoopWrapper_w()
		{
		}

		public unsafe LoopWrapper_w( moRefWrapper_c* _ref )
			: base( _ref )
		{
		}
	}
}
