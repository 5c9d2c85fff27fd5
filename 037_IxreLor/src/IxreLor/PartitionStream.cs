/*
 * A contents stream with an empty stream name.
 */
using IxreLor;
namespace IxreLor
{
    internal class PartitionStream : ContentsStream
    {
        
        public unsafe PartitionStream(ModelContext_c* modelContext)
            : base(modelContext, "")
        {
        }
    }
}
