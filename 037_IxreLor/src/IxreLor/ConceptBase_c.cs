using System;
using System.Collections.Generic;
using CoreInterface;

namespace IxreLor
{
    /// <summary>
    /// Base of every concept (model, feature): a named node of the concept tree.
    /// </summary>
    public abstract class ConceptBase_c : IConcept, IDisposable
    {
        public virtual string Name
        {
            get { return string.Empty; }
        }

        public abstract ConceptList_c ChildConcepts
        {
            get;
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// The child concepts of a concept.
    /// </summary>
    public class ConceptList_c : List<ConceptBase_c>
    {
    }
}
