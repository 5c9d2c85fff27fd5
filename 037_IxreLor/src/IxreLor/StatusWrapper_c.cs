/*
 * Owns a native status object and releases it once, from Dispose or from the finalizer, whichever
 * comes first.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Remoting;

namespace IxreLor
{
    public class StatusWrapper_c : IDisposable
    {
        unsafe private utStatus_c* m_status;

        unsafe public StatusWrapper_c(utStatus_c* status)
        {
            m_status = status;
        }

        /// <summary>
		/// Default constructor
		/// </summary>
        unsafe public StatusWrapper_c()
        {
            m_status = null;
        }


        ~StatusWrapper_c()
        {
            DeleteResources();
        }

        unsafe private void DeleteResources()
        {
            utStatus_c* status;
            status = m_status;

            // Clearing m_status after release turns later calls into no-ops, so Dispose followed
            // by finalization, or two Dispose calls, frees the object only once. The wrapper from
            // the default constructor holds null and releases nothing.
            if (status != null)
            {
                // The status gets earlyReturn before it is deleted, and that order is kept on both
                // paths.
                StatusWrapperWrapper.earlyReturn(status);
                StatusWrapperWrapper.delete(status);
                m_status = null;
            }
        }


        /// <summary>
        /// Set the underlying status
        /// </summary>
        public unsafe utStatus_c* Status
        {
            get
            {
                return m_status;
            }

            set
            {
                // The setter only swaps the pointer. Whatever it held before is not released here,
                // and the new value is what the wrapper will later release.
                m_status = value;
            }
        }

        // Implement IDisposable
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
          if (disposing)
          {
            DeleteResources();
            return;
          }

            // The finalizer path also releases the native status, because it is unmanaged memory
            // that nothing else will free.
            DeleteResources();
        }

        /// <summary>
		/// Dispose of underlying native object
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    
}
