/*
 * Wraps a native moLineRef_w pointer for line selections; RefWrapper casts it to the
 * moRefWrapper_c pointer type that CoreWrapper_w checks, WriteXml serializes that cast pointer,
 * and disposeMembers frees native state from Dispose or the finalizer.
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
	/// This wrapper may fetch or represent any MLine or Line.
	/// </summary>
	public abstract partial class LineWrapperBase : CoreWrapper_w, IXmlSerializable, IDisposable
	{
		unsafe moLineRef_w* m_ref;
		bool m_persistentChain;
		public unsafe LineWrapperBase()
		{
			m_ref = (moLineRef_w*)0;
		}

		~LineWrapperBase()
		{
			ReleaseRef();
		}

		private void ReleaseRef()
		{
			disposeMembers();
		}

		public unsafe moLineRef_w* Ref
		{
			get { return m_ref; }
		}

		public override unsafe moRefWrapper_c* RefWrapper
		{
			// The cast keeps a null m_ref null, so IsNull and IsMissing stay true for an unset
			// line wrapper.
			get { return (moRefWrapper_c*)m_ref; }
		}

		public virtual unsafe void WriteXml(XmlWriter writer)
		{
			WriteWrapper(writer, RefWrapper);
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
			GC.SuppressFinalize( this );
			// KeepAlive holds this object reachable until Dispose(true) has returned, so it cannot
			// be finalized while its native pointer is still in use.
			GC.KeepAlive( this );
		}
	}

	public class LineWrapper_w : LineWrapperBase
	{
		public LineWrapper_w()
		{
		}

		public unsafe LineWrapper_w( moLineRef_w* _ref )
			: base( _ref )
		{
		}
	}
}
