/*
 * A component list whose Create reuses the managed CoreComponent_c already registered for a native
 * pointer. When none is found, it wraps the pointer in a new one.
 */
using System;
using IxreLor;
namespace IxreLor
{
    public class CoreComponentCollection : CoreComponentList
    {
        protected override unsafe CoreComponent_c Create(CObject *obj)
        {
            object temp = NativeManagedTypeMap_c.GetInstance(typeof(CoreComponent_c), obj);
            if (temp != null)
            {
                GC.KeepAlive(this);
                return temp as CoreComponent_c;
            }
            else
            {
                return new CoreComponent_c(obj);
            }
        }

        public CoreComponentCollection()
        {
        }
    }
}
