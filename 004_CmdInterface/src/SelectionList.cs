/*
 * Builds, by reflection over a data type's public properties, the list of property selections a
 * command accepts, and checks whether a list of selection handles fits them. ProcessSelections and
 * ProcessSelectionsForProperty choose a selection class for each property from its ModelRef
 * attributes, or a single selection for an unattributed wrapper-typed property, and add it stamped
 * with the list's selection order. The matching methods pass one ProcessedSels dictionary through
 * the selections in list order, so a handle claimed by an earlier selection is not claimed again
 * by later ones that check it. SelectionSet_c keys such lists by type with a type comparer.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using CoreInterface;

using IxreLor;

namespace CmdInterface
{
    #region class SelectionList_c - A list of selections
    /// <summary>
    /// Capacity starts at 8; this is not a limit on the count.
    /// </summary>
    public class SelectionList_c : List<PropertySelection_c>
    {
        //------------------------------------------------------------------
        // Constructors
        //------------------------------------------------------------------

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectionListOrder">The selection list order. Always be careful about the value of this parameter.
        /// Many algorithms rely on a implicit ordering of selections by selection time, and if the value of this
        /// is not correct it can break these algorithms. Be sure to pass in the result of Command_c.UniqueSelectionListOrder
        /// to ensure that we have no conflicts between different selections of different commands.</param>
        public SelectionList_c(int selectionListOrder)
            : base(8)
        {
            // Every selection created by this list receives this order value.
            m_selectionListOrder = selectionListOrder;
        }

        public SelectionList_c(SelectionList_c set)
            : base(8)
        {
            // Shallow copy: both lists share the same selection objects, so state held by a
            // selection is shared too.
            foreach (PropertySelection_c sel in set)
            {
                Add(sel);
            }
            m_selectionListOrder = set.SelectionListOrder;
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Lazy: selections are tested only while the caller iterates, and changing the list during
        /// that iteration makes List's enumerator throw.
        /// </summary>
        public IEnumerable<TOut> Filter<TOut>() where TOut : PropertySelection_c
        {
            foreach (PropertySelection_c sel in this)
            {
                if (sel is TOut)
                {
                    yield return (TOut)sel;
                }
            }
        }

        public bool AllowsMoreSelections(SelectionHandleList_c hList)
        {
            foreach (PropertySelection_c sel in this)
            {
                if (sel.AllowsMoreSelections(hList))
                {
                    return true;
                }
            }
            // An empty list allows no more selections.
            return false;
        }

        public bool canMatchSelections(SelectionHandleList_c hList)
        {
            PropertySelection_c.ProcessedSels processedSels = new PropertySelection_c.ProcessedSels();
            foreach (PropertySelection_c sel in this)
            {
                // every selection must be satisfied by this list,
                // otherwise we can't match them.
                if (!sel.Satisfied(hList, processedSels))
                {
                    // Handles that no selection claims do not cause a failure here, unlike
                    // matchesPrecisely; an empty selection list returns true.
                    return false;
                }
            }
            return true;
        }

        public bool IsLimited()
        {
            foreach (PropertySelection_c sel in this)
            {
                if (!sel.IsLimited())
                {
                    // True only if every selection is limited; an empty list counts as limited.
                    return false;
                }
            }
            return true;
        }

        public bool matchesPrecisely(SelectionHandleList_c hList)
        {
            PropertySelection_c.ProcessedSels processedSels = new PropertySelection_c.ProcessedSels();
            foreach (PropertySelection_c sel in this)
            {
                if (!sel.Satisfied(hList, processedSels))
                {
                    return false;
                }
            }
            foreach (SelectionHandle_c handle in hList)
            {
                if (!processedSels.ContainsKey(handle))
                {
                    // Every handle must also be claimed. Example: a single selection for type A
                    // with handles [A, A] claims the first A; the second is unclaimed, so this
                    // returns false while canMatchSelections returns true.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns whether or not any selection in this list takes the passed in type as a wrapper.
        /// </summary>
        /// <param name="selType"></param>
        /// <returns></returns>
        public bool willTakeSelType(Type selType)
        {
            // True as soon as any selection accepts the type; an empty list returns false.
            foreach (PropertySelection_c sel in this)
            {
                if (sel.MatchesSelType(selType))
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Processes the selections for just a single property 
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="property"></param>
        public void ProcessSelectionsForProperty(Type dataType, string property)
        {
            // Trim the property name
            string propertyName = property.Contains(".") ?
                property.Substring(property.LastIndexOf(".") + 1) : property;

            // Find the property and process it
            foreach (PropertyInfo propInfo in dataType.GetProperties())
            {
                // The match is exact and case-sensitive, and "X.Y" was trimmed to "Y"; if no
                // property matches, nothing is added and no error is raised.
                if (propInfo.Name == propertyName)
                {
                    processPropertyInfo(propInfo);
                    return;
                }
            }
            return;
        }

        public void ProcessSelections(Type dataType)
        {
            // Reflection does not guarantee property order, and the order added here is the order
            // the matching methods use.
            foreach (PropertyInfo propForParam in dataType.GetProperties())
            {
                processPropertyInfo(propForParam);
            }
        }

        /// <summary>
        /// Processes a select based on its PropertyInfo
        /// </summary>
        /// <param name="propForParam"></param>
        private void processPropertyInfo(PropertyInfo propForParam)
        {
            PropertySelection_c sel = null;
            // The property type is read from its public getter.
            Type typeForParam = propForParam.GetGetMethod().ReturnType;
            // Only attributes declared directly on the property count.
            object[] attributes = propForParam.GetCustomAttributes(
                typeof(ModelRefAttribute), false);
            // Each attribute replaces sel, so if several are present only the last one's selection
            // is added.
            foreach (ModelRefAttribute attribute in attributes)
            {
                if (attribute is FixedModelRefs)
                {
                    FixedModelRefs fixedAttribute = attribute as FixedModelRefs;
                    // IsSubclassOf excludes CoreWrapper_w itself, so the element type must be a
                    // strict subclass.
                    if (typeForParam.IsArray && typeForParam.GetElementType().IsSubclassOf(typeof(CoreWrapper_w)))
                    {
                        sel = new FixedArraySelection_c(propForParam, fixedAttribute, SelectionListOrder);
                    }
                    else if (typeForParam.IsArray)
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array of CoreWrapper_w objects."));
                    }
                    else
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array."));
                    }
                }
                else if (attribute is FixedSizeArray)
                {
                    FixedSizeArray sizedAttribute = attribute as FixedSizeArray;
                    if (typeForParam.IsArray && typeForParam.GetElementType().IsSubclassOf(typeof(CoreWrapper_w)))
                    {
                        // The fixed size comes from the attribute.
                        sel = new FixedSizeArraySelection_c(propForParam, sizedAttribute.Size, SelectionListOrder);
                    }
                    else if (typeForParam.IsArray)
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array of CoreWrapper_w objects."));
                    }
                    else
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array."));
                    }
                }
                else if (attribute is VariableSizeArray)
                {
                    Type elementType = null;
                    // The element type comes from the first generic argument, so this needs a
                    // generic collection. A plain array is not generic, so an array of wrappers
                    // falls through to the exception below.
                    if (typeForParam.IsGenericType)
                    {
                        Type[] args = typeForParam.GetGenericArguments();
                        if (args.GetLength(0) > 0)
                        {
                            elementType = args[0];
                        }
                    }

                    if (elementType != null && elementType.IsSubclassOf(typeof(CoreWrapper_w)))
                    {
                        // The optional variant is a subtype of the variable-size attribute and
                        // only sets the optional flag.
                        bool bOptional = attribute is OptionalVariableSizeArray;
                        sel = new VariableSizeArraySelection_c(propForParam, bOptional, SelectionListOrder);
                    }
                    else if (typeForParam.IsArray)
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array of CoreWrapper_w objects."));
                    }
                    else
                    {
                        throw new ApplicationException(String.Format("A FixedModelRefs attribute can "
                            + "only be used on a propery that takes an array."));
                    }
                }
                else if (attribute is AnyModelRefs)
                {
                    // Any property with this attribute makes processing throw.
                    throw new ApplicationException(String.Format("AnyModelRefs Attribute is not "
                        + "implemented yet."));
                }
                else if (attribute is OptionalModelRef)
                {
                    sel = new OptionalSelection_c(typeForParam, propForParam, SelectionListOrder);
                }
                else if (attribute is SingleModelRef)
                {
                    sel = new SingleSelection_c(typeForParam, propForParam, SelectionListOrder);
                }
                else
                {
                    // Any other ModelRefAttribute subtype throws, so every attribute kind must be
                    // handled above.
                    throw new ApplicationException(String.Format("Unhandled wrapper attribute {0}",
                        attribute.GetType().ToString()));
                }
            }
            // With no usable attribute, a wrapper-typed property gets a single selection;
            // properties of other types are skipped.
            if (sel == null && typeForParam.IsSubclassOf(typeof(CoreWrapper_w)))
            {
                sel = new SingleSelection_c(typeForParam, propForParam, SelectionListOrder);
            }
            if (sel != null)
            {
                Add(sel);
            }
        }
        #endregion
        //------------------------------------------------------------------
        // Private Members
        //------------------------------------------------------------------

        #region Private Methods

        protected int SelectionListOrder { get { return m_selectionListOrder; } }
        #endregion

        /// <summary>
        /// Set once in a constructor and passed to each selection this list creates.
        /// </summary>
        private int m_selectionListOrder;
    }
    #endregion

    #region class SelectionSet_c - A set of selection lists templatized generically on the type
    /// <summary>
    /// This class stores a set of selection lists
    /// </summary>
    public class SelectionSet_c : SortedList<System.Type, SelectionList_c>
    {
        //------------------------------------------------------------------
        // Constructors
        //------------------------------------------------------------------

        #region Constructors
        public SelectionSet_c()
            : base(8, new CoreInterface.TypeComparer_c())
        { }
        #endregion
    }
    #endregion
}
