/*
 * Wraps a native profile feature as a CoreFeature_c by casting its pointer to the feature type for
 * the base constructor.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;

namespace IxreLor
{
    public class CoreProfileFeature_c : CoreFeature_c
    {
        unsafe public CoreProfileFeature_c(moProfileFeature_c* feat)
            : base((moFeature_c*)feat)
        {
        }

        public CoreProfileFeature_c()
            : base()
        {
        }
    }
}
