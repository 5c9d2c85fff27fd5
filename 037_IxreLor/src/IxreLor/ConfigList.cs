/*
 * A configuration list whose Create returns the managed instance already registered for a native
 * pointer, or a new BaseConfig_c wrapping it when none is found.
 */
using System;
using IxreLor;
namespace IxreLor
{
    public class ConfigList : BaseConfigList
    {
        

        protected override unsafe BaseConfig_c Create(CObject *obj)
        {
            Object temp = NativeManagedTypeMap_c.GetInstance(typeof(BaseConfig_c), obj);
            if (temp != null)
            {
                GC.KeepAlive(this);
                return (temp as BaseConfig_c);
            }
            else
            {
                return new BaseConfig_c(obj);
            }
        }

        public ConfigList()
        {
        }
    }
}
