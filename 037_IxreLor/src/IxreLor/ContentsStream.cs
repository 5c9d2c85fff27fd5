/*
 * An archive stream fixed to the "Contents" node, with a stream name chosen by the caller.
 */
using System;
using IxreLor;
namespace IxreLor
{
    internal class ContentsStream : ArchiveStream
    {
        
        public unsafe ContentsStream(ModelContext_c* modelContext, String stream) : base(modelContext, "Contents", stream)
        {
        }
    }
}
