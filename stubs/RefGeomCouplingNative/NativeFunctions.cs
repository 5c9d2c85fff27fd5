// Stand-in for the host CAD program's native functions that 040 (RefGeomCoupling) calls through
// Module1: releasing the native handle, buffer and preview body the module holds. Each frees the
// block it is handed (kernel objects come from the kernel stand-in's heap).
internal static unsafe partial class Module1
{
    internal static void ajm(ATL.NativeHandle* handle) => KernelObjects.Delete(handle);
    internal static void ack(NativeBuffer* buffer) => KernelObjects.Delete(buffer);
    internal static void akv(gcBody_w* body, int flags) => KernelObjects.Delete(body);
}
