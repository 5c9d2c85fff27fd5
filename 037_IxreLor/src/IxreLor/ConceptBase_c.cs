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
        public abstract string Name
        {
            get;
        }

        public abstract ConceptList_c ChildConcepts
        {
            get;
        }

        public virtual void Dispose()
        {
        }
    }

    public abstract partial class CoreConcept_c
    {
        /// <summary>The concept's name in the model.</summary>
        public override unsafe string Name
        {
            get { return Concept == null ? string.Empty : new string(Concept->getName()); }
        }
    }

    /// <summary>
    /// The child concepts of a concept.
    /// </summary>
    public class ConceptList_c : List<ConceptBase_c>
    {
    }
}
