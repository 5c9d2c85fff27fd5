/*
 * Holds the custom property definitions in a lazily created observable collection and applies
 * edited definitions to it. Matching is by UniqueID through CustomPropertyDefinition.Equals. A
 * match is updated in place through CopyValues or CopyValuesOnEdit, which report what changed as
 * CustomPropertyChangeType flags. Items stays null until the first add, while enumeration returns
 * an empty sequence in that state.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Generic;

namespace sldtoolboxdata
{
    [Serializable]
    public class CustomPropertyDefinitions : IEnumerable, ICloneable
    {
        ObservableCollection<CustomPropertyDefinition> iCustomPropertyDefinitions;

        /// <summary>
        /// Adds or merges a definition. If the stored instance itself is passed, the method returns
        /// at once. A definition with the same UniqueID is merged and its changes are ORed into
        /// eChangeType. Otherwise a clone is stored, so later edits to def do not reach the list,
        /// and eChangeType is replaced with AddProperty rather than ORed.
        /// </summary>
        public ErrorEnums ApplyCustomProperty(CustomPropertyDefinition def, ref CustomPropertyChangeType eChangeType)
        {
            if (iCustomPropertyDefinitions == null)
            {
                iCustomPropertyDefinitions = new ObservableCollection<CustomPropertyDefinition>();
            }
            foreach (CustomPropertyDefinition existing in iCustomPropertyDefinitions)
            {
                if (def == existing)
                {
                    return ErrorEnums.eOk;
                }
                if (existing.Equals(def))
                {
                    existing.CopyValues(def, ref eChangeType);

                    return ErrorEnums.eOk;
                }
            }
            iCustomPropertyDefinitions.Add(def.Clone() as CustomPropertyDefinition);
            eChangeType = CustomPropertyChangeType.AddProperty;
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Only updates, never adds. An unknown definition, or the stored instance itself, gives
        /// NoChange. CopyValues shares def's value objects rather than cloning them.
        /// </summary>
        public CustomPropertyChangeType UpdateCustomProperty(CustomPropertyDefinition def)
        {
            CustomPropertyChangeType eChangeType = CustomPropertyChangeType.NoChange;

            if (iCustomPropertyDefinitions != null)
            {
                foreach (CustomPropertyDefinition existing in iCustomPropertyDefinitions)
                {
                    if (def == existing)
                    {
                        return eChangeType;
                    }
                    if (existing.Equals(def))
                    {
                        eChangeType = CustomPropertyChangeType.NoChange;

                        existing.CopyValues(def, ref eChangeType);


                        break;
                    }
                }
            }
            return eChangeType;
        }

        /// <summary>
        /// Works like UpdateCustomProperty but goes through CopyValuesOnEdit, which clones the
        /// edited values and keeps each matched value's enabled and default state.
        /// </summary>
        public CustomPropertyChangeType UpdateCustomPropertyOnEdit(CustomPropertyDefinition def)
        {
            CustomPropertyChangeType eChangeType = CustomPropertyChangeType.NoChange;

            if (iCustomPropertyDefinitions != null)
            {
                foreach (CustomPropertyDefinition existing in iCustomPropertyDefinitions)
                {
                    if (def == existing)
                    {
                        return eChangeType;
                    }
                    if (existing.Equals(def))
                    {
                        eChangeType = CustomPropertyChangeType.NoChange;

                        existing.CopyValuesOnEdit(def, ref eChangeType);
                        break;
                    }
                }
            }

            return eChangeType;
        }

        public bool Contains(CustomPropertyDefinition def)
        {
            if (iCustomPropertyDefinitions != null)
            {
                foreach (CustomPropertyDefinition existing in iCustomPropertyDefinitions)
                {
                    if (existing.Equals(def))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// ObservableCollection.Remove uses Equals, so the first stored definition with the same
        /// UniqueID is removed, which is not necessarily the same instance. The result is eOk even
        /// when nothing matched.
        /// </summary>
        public ErrorEnums RemoveCustomProperty(CustomPropertyDefinition def)
        {
            if (iCustomPropertyDefinitions != null)
            {
                iCustomPropertyDefinitions.Remove(def);
            }
            return ErrorEnums.eOk;
        }

        /// <summary>
        /// Stores def itself, not a clone, and without the duplicate check that ApplyCustomProperty
        /// does.
        /// </summary>
        public void AddCustomProperty(CustomPropertyDefinition def)
        {
            if (iCustomPropertyDefinitions == null)
            {
                iCustomPropertyDefinitions = new ObservableCollection<CustomPropertyDefinition>();
            }
            iCustomPropertyDefinitions.Add(def);
        }

        public IEnumerator GetEnumerator()
        {
            // The list is created lazily, so an empty enumeration is returned until a property is added.
            if (iCustomPropertyDefinitions == null)
            {
                return new List<CustomPropertyDefinition>().GetEnumerator();
            }
            return iCustomPropertyDefinitions.GetEnumerator();
        }


        /// <summary>
        /// Null until the first definition is added.
        /// </summary>
        public ObservableCollection<CustomPropertyDefinition> Items
        {
            get { return iCustomPropertyDefinitions; }
        }

        #region ICloneable Members

        /// <summary>
        /// Makes a deep copy in which each definition is cloned with its UniqueID kept, so
        /// definitions still match between the copy and the original.
        /// </summary>
        public object Clone()
        {
            CustomPropertyDefinitions defs = new CustomPropertyDefinitions();
            if (Items != null)
            {
                foreach (CustomPropertyDefinition item in Items)
                {
                    defs.AddCustomProperty(item.Clone() as CustomPropertyDefinition);
                }
            }
            return defs;
        }

        #endregion
    }
}
