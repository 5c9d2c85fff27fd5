/*
 * Stops the native runtime when an instance is disposed or finalized, guarded by a static flag
 * shared by all instances.
 */
using System;
using CoreInterface;

namespace IxreLor
{
    public partial class Initialize : IDisposable
    {
        private static bool m_initialized;
        static Initialize()
        {
        }

        ~Initialize()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool bDisposing)
        {
            UnloadManagedDLL();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void UnloadManagedDLL()
        {
            if(m_initialized)
            {
                NativeMethods.Stop();
                // Clearing the flag makes later disposals of any instance skip Stop.
                m_initialized = false;
            }
        }

    }
}
