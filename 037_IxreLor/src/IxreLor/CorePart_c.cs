/*
 * Wraps a native part model, built from a model pointer or a model context.
 */
using CoreInterface;

namespace IxreLor
{
    public class CorePart_c : CoreModel_c
    {
        public unsafe CorePart_c(moModel_c* model) : base(model) 
        { 
        }

        public unsafe CorePart_c(ModelContext_c* context) : base(context) 
        {
        }
    }
}
