/*
 * Wraps a native base configuration pointer that it stores but never frees. The CObject
 * constructor casts without any check, so the caller must pass a configuration object. IsDerived
 * and IsActive turn the native integer into a bool, and any nonzero value means true. ToString
 * returns Name.
 */
using System;
using IxreLor;
namespace IxreLor
{
    public partial class BaseConfig_c
    {
        private unsafe moBaseConfiguration_c *m_baseConfig;
        

        public unsafe BaseConfig_c(moBaseConfiguration_c *config)
        {
            m_baseConfig = config;
        }

        public unsafe BaseConfig_c(CObject *config)
        {
            m_baseConfig = (moBaseConfiguration_c *) config;
        }

        public unsafe moBaseConfiguration_c *op_MemberSelection()
        {
            return m_baseConfig;
        }

        public unsafe moBaseConfiguration_c *op_Implicit()
        {
            return m_baseConfig;
        }

        public unsafe bool IsDerived
        {
            get
            {
                int retval;
                // A native result of 2 gives retval 1 and true. Only 0 gives false.
                if (m_baseConfig->isDerived() == 0)
                {
                    retval = 0;
                }
                else
                {
                    retval = 1;
                }
                GC.KeepAlive(this);
                return (byte) retval != 0;
            }
        }

        public unsafe bool IsActive
        {
            get
            {
                int retval;
                // Same mapping as IsDerived: zero means false and any other value means true.
                if (m_baseConfig->isActive() == 0)
                {
                    retval = 0;
                }
                else
                {
                    retval = 1;
                }
                GC.KeepAlive(this);
                return (byte) retval != 0;
            }
        }

        public override String ToString()
        {
            return Name;
        }
    }
}
