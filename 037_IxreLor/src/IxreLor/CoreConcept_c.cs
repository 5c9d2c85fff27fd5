using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Remoting;
using CoreInterface;

namespace IxreLor
{
    /// <summary>
    /// This is a base class for all CONCEPT based classes in solidworks. 
    /// </summary>
    public abstract partial class CoreConcept_c : ConceptBase_c
    {
        /// <summary>
        /// Built on first access and then reused.
        /// </summary>
        private ConceptList_c m_childConcepts;

        /// <summary>
        /// Constructor
        /// </summary>
        public CoreConcept_c()
        {
            m_childConcepts = null;
        }

        [CLSCompliant(false)]
        public abstract unsafe moConcept_c* Concept
        {
            get;
        }

        /// <summary>
        /// This allows exploration of the concept tree and its sub features.
        /// </summary>
        public override ConceptList_c ChildConcepts
        {
            // Never returns null; an empty list is created when needed.
            get
            {
                if (m_childConcepts == null)
                    m_childConcepts = new ConceptList_c();
                return m_childConcepts;
            }
        }
    }
}
