/*
 * Wraps a native sketch-contour reference the same way the other base wrappers do.
 * ContourWrapper_w adds its own pointer cleanup, which runs before the base's disposal on both the
 * explicit and the finalizer path. BodyWrapper_w, a plain geometry wrapper, is the type
 * SketchIntersectionFaceWrapper_w uses for its body.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace IxreLor
{
    /// <remarks/>
    public abstract partial class ContourWrapperBase : CoreWrapper_w, IXmlSerializable, IDisposable
    {
        /// <summary>
        /// Null after the parameterless constructor; RefWrapper and WriteXml both go through this
        /// pointer cast to moRefWrapper_c*.
        /// </summary>
        private unsafe moSketchContourRef_w* m_ref;		// private reference to underlying core structure
        private bool m_persistentChain;
        

        /// <remarks/>
        public unsafe ContourWrapperBase()
            : base()
        {
            m_ref = null;
        }

        /// <remarks/>
        private void Dispose_()
        {
            disposeMembers();
        }

        public unsafe moSketchContourRef_w* Ref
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

        /// <summary>
        /// Whether called with true or false, this releases members through disposeMembers;
        /// suppressing finalization is left to the public Dispose.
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
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }

    /// <remarks/>
    public partial class ContourWrapper_w : ContourWrapperBase
    {
		/// <summary>
		/// Starts null when the object is built.
		/// </summary>
		private unsafe moComponent_c *m_component = null; //internal pointer - not in ref&

		public ContourWrapper_w()
			: base()
		{
		}

		private void Dispose_()
		{
			cleanupptr();
		}

		/// <summary>
		/// Runs this class's cleanup before the base's. On explicit disposal the base call sits in
		/// finally, so base members are still released if cleanup throws, and the exception still
		/// propagates. The finalizer path does the same, calling cleanupptr directly and then
		/// base.Dispose(false).
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			unsafe
			{
				if (disposing)
				{
					try
					{
						Dispose_();
					}
					finally
					{
						//like this so that the exception gets propogated - fxcop
						base.Dispose(true);
					}
				}
				else
				{
					try
					{
						cleanupptr();
					}
					finally
					{
						base.Dispose(false);

					}
				}
			}
		}
	}
    /// <summary>
    /// The parameterless constructor implicitly calls GeometryWrapperBase's parameterless
    /// constructor; the other wraps an existing native reference.
    /// </summary>
    public class BodyWrapper_w : GeometryWrapperBase
    {

		public BodyWrapper_w()
		{
		}

        public unsafe BodyWrapper_w(moRefWrapper_c* _ref)
            : base(_ref)
        {
        }
    }
}
