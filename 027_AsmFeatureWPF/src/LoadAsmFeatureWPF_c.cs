/*
 * Declares a public class whose only member is an empty parameterless constructor.
 */
using System.Resources;

namespace AsmFeatureWPF
{
    public class LoadAsmFeatureWPF_c
    {
        public LoadAsmFeatureWPF_c()
        {
        }
    }
}
