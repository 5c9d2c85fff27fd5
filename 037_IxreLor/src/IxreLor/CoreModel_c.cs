/*
 * Wraps a native model context, cast to BelnezoModelContext_c, as a concept. Concept exposes Model
 * as the native concept. UnitsConversion builds a new converter over this model on each access.
 * ChildConcepts returns the base list, and when that list is empty it fills the list with the
 * model's features first.
 */
using System;
using System.Collections.Generic;
using CoreInterface;
using IxreLor;
namespace IxreLor
{
    public partial class CoreModel_c : CoreConcept_c
    {
        private unsafe BelnezoModelContext_c *m_modelContext;
        

        public unsafe CoreModel_c(ModelContext_c *context)
        {
            // The context is cast without any check, so it must really be a BelnezoModelContext_c.
            m_modelContext = (BelnezoModelContext_c *) context;
        }

        public unsafe BelnezoModelContext_c *ModelContext
        {
            get { return m_modelContext; }
        }

        public IUnitsConversion UnitsConversion
        {
            get
            {
                return new UnitsConverter_c(this);
            }
        }

        public unsafe override moConcept_c *Concept
        {
            get
            {
                return (moConcept_c *) Model;
            }
        }

        public override ConceptList_c ChildConcepts
        {
            get
            {
                ConceptList_c retval = base.ChildConcepts;
                // Features are added only when the base list holds no children. A list that
                // already has entries is returned unchanged.
                if (retval.Count == 0)
                {
                    IEnumerator<CoreFeature_c> enumerator = Features.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            CoreFeature_c current = enumerator.Current;
                            retval.Add(current);
                        }
                    }
                    finally
                    {
                        // Disposes the enumerator even if Add throws partway through.
                        if (enumerator != null)
                        {
                            enumerator.Dispose();
                        }
                    }
                }
                GC.KeepAlive(this);
                return retval;
            }
        }
    }
}
