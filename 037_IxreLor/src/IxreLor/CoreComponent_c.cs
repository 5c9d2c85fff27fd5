/*
 * Holds a native component pointer that starts as null and can be replaced through Component.
 * getTopModel returns that component's model, or null while no component is set. Dispose calls
 * Release whatever the value of its flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using IxreLor;
namespace IxreLor
{
    public partial class CoreComponent_c : IDisposable
    {
        private unsafe moComponent_c *m_component;
        

        public unsafe CoreComponent_c()
        {
            m_component = null;
        }

        /// <summary>
        /// Virtual, so derived types can change how the pointer is read or stored.
        /// </summary>
        public unsafe virtual moComponent_c *Component
        {
            get { return m_component; }
            set { m_component = value; }
        }

        public unsafe moModel_c *getTopModel()
        {
            moComponent_c *component_c = m_component;
            // Without a component there is no model to ask, so the method returns null.
            if (component_c != null)
            {
                moModel_c *retval = component_c->getModel();
                GC.KeepAlive(this);
                return retval;
            }
            else
            {
                GC.KeepAlive(this);
                return null;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Release runs even when disposing is false.
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
