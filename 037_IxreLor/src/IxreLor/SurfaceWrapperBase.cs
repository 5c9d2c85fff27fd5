/*
 * Wraps a native surface reference, used as a member of GeometryWrapper_w and
 * FaceSurfaceWrapper_w. The pointer starts null and is exposed typed and as moRefWrapper_c*, which
 * the composites test to choose a member. It is written to XML by the inherited WriteWrapper and
 * released by disposeMembers on both disposal paths.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace IxreLor
{
    /// <remarks/>
    public abstract partial class SurfaceWrapperBase : CoreWrapper_w, IXmlSerializable, IDisposable
    {
        /// <summary>
        /// A null value here makes RefWrapper null, so composites skip this surface in favour of
        /// later members.
        /// </summary>
        private unsafe moSurfaceRef_w* m_ref;		// private reference to underlying core structure
        private bool m_persistentChain;
        

        /// <remarks/>
        public unsafe SurfaceWrapperBase()
            : base()
        {
            m_ref = null;
        }

        /// <remarks/>
        private void Dispose_()
        {
            disposeMembers();
        }

        public unsafe moSurfaceRef_w* Ref
        {
            get { return m_ref; }
        }

		public override unsafe moRefWrapper_c* RefWrapper 
		{
			get {return (moRefWrapper_c*)m_ref;}
		}

		#region IXmlSerializable Members

		public virtual unsafe void WriteXml(System.Xml.XmlWriter writer)
		{
			WriteWrapper(writer, this.RefWrapper);

		}

		public virtual System.Xml.Schema.XmlSchema GetSchema() {return null;}

		#endregion

        public virtual void initRefFromRefWrapper(CoreWrapper_w refWrapper)
        {
        }

        /// <summary>
        /// disposeMembers runs whether disposing is true or false; the public Dispose adds
        /// finalizer suppression.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                disposeMembers();
            } else {
                // this is the finalize call, so we do not want to call GC.SuppressFinalize(this)
                disposeMembers();
            }
        }

        /// <remarks/>
        public void Dispose()
        {
            // Disposes, suppresses the finalizer, then keeps the object reachable through the end
            // of the call.
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }

    /// <remarks/>
    public class SurfaceWrapper_w : SurfaceWrapperBase
    {
		public SurfaceWrapper_w()
			: base()
		{
		}
		public unsafe SurfaceWrapper_w(moSurfaceRef_w* _ref):base(_ref){}
    }
}
