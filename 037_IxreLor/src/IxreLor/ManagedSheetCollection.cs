/*
 * Creates sheet wrappers by reusing the managed object registered for a native pointer in
 * NativeManagedTypeMap_c, or by making a new CoreSheet_c when none is registered.
 */
using System;

namespace IxreLor
{
    public class ManagedSheetCollection: CoreSheetCollection
    {
        protected override unsafe CoreSheet_c Create(CObject* obj)
        {
            object instance;
            instance = NativeManagedTypeMap_c.GetInstance(typeof(CoreSheet_c), obj);
            if (instance != null) {
                System.GC.KeepAlive(this);
                // A registered object that is not a CoreSheet_c comes back as null here rather
                // than falling through to a new wrapper.
                return instance as CoreSheet_c;

            }
            return new CoreSheet_c(obj);

        }
    }
}
