/*
 * Holds the ordered RuleDef list for a Fastener. The list is built from configuration rows and
 * then extended with rules generated from the fastener's custom properties; those generated rules
 * are inserted in RuleId order. Each RuleDef receives this list while the list is still being
 * built. RemoveDimensionOnlyRules prunes hidden rules that no later rule depends on. Lookups
 * return the first match or null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace ContentBase
{
    public class RulesList : IEnumerable
    {
        /// <summary>
        /// Created lazily by Add, InsertAtBeginning or AddCustomPropertyRules, so it is null after
        /// the fastener-only constructor. Count and IsValid allow for that; the other members
        /// expect a non-null list.
        /// </summary>
        private List<RuleDef> _rules_list;
        List<CustomPropertyInfo> _custom_property_data_tables;
        Fastener _the_fastener;

        public RulesList(Fastener theFastener)
        {
            _the_fastener = theFastener;
            // empty list
        }

        /// <summary>
        /// Rows become rules in table order, and custom property rules are inserted afterwards by
        /// RuleId.
        /// </summary>
        public RulesList(DataTable dtCfg, Fastener theFastener)
        {
            _the_fastener = theFastener;

            foreach (DataRow row in dtCfg.Rows)
            {
                RuleDef rd;

                rd = new RuleDef(row, _the_fastener, this);

                Add(rd);
            }
            AddCustomPropertyRules();
        }

        /// <summary>
        /// Returns the index of the first rule whose RuleId is at least ruleId, or Count if there
        /// is none. With IDs 1, 5, 9 and ruleId 6 the result is 2, so inserting there keeps an
        /// ascending list ascending.
        /// </summary>
        internal int FindRuleListIndex( int ruleId )
        {
            int i = 0;
            foreach( RuleDef r in _rules_list )
            {
                if (r.RuleId >= ruleId)
                {
                    break;
                }
                i++;
            }

            return i;
        }

        public void AddCustomPropertyRules()
        {
            if (_the_fastener.CustomProperties == null) return;

            // Incremented for every generated rule, so the two rules built for one property get
            // consecutive indexes.
            int cpItemIndex = 0;

            foreach (ToolboxCustomPropertyListItem tcp in _the_fastener.CustomProperties)
            {
                // need this for setting part via custom property even if applied 0
                //  applied=0 ==> rule is hidden.  rule missing just means "no rules for this table"
                if (tcp.Applied && tcp.PropertyDefinition.NewCfgPerValue && tcp.PropertyDefinition.Type != CustomPropertyType.eInput)
                {
                    // Add the rule controller for this custom property
                    RuleDef newRule1 = new RuleDef(tcp, cpItemIndex++, false, _the_fastener, this);
                    // Needed here because the fastener-only constructor leaves the list unset
                    // before this method is called.
                    if (_rules_list == null)
                        _rules_list = new List<RuleDef>();
                    _rules_list.Insert(FindRuleListIndex(newRule1.RuleId), newRule1);

                    // We know data tables should be of type table because the custom properties that are choice lists need to be tables
                    if (tcp.PropertyDefinition.Type == CustomPropertyType.eChoiceList)
                    {

                        if (_custom_property_data_tables == null)
                        {
                            _custom_property_data_tables = new List<CustomPropertyInfo>();
                        }

                        // Records the first generated rule's data table name together with the
                        // property, for later lookup through CustomPropertyTables.
                        _custom_property_data_tables.Add(new CustomPropertyInfo(newRule1.DataTableName, tcp));


                    }

                    // The outer test already requires this, so every qualifying property also gets
                    // a second rule built with the flag set to true.
                    if (tcp.PropertyDefinition.NewCfgPerValue)
                    {
                        // Add the rule controller for this custom property
                        RuleDef newRule2 = new RuleDef(tcp, cpItemIndex++, true, _the_fastener, this);
                        _rules_list.Insert(FindRuleListIndex(newRule2.RuleId), newRule2);

                        // We know that this needs to be added to the custom property valueRule
                        RuleDef rdConfigurationName = FindById(999);
                        // When rule 999 exists, the second rule's ID is appended to its display
                        // value definitions as a custom property suffix.
                        if (rdConfigurationName != null)
                            rdConfigurationName.DisplayValueDefinitions.AddCustomPropertySuffix(newRule2.RuleId);

                    }
                }
            }

            return;
        }

        /// <summary>
        /// Runs in two passes. The first marks a hidden rule Disabled when no rule after it reports
        /// a dependency on its ID. The second walks backward so that removals do not shift the
        /// indexes still to be visited. Any rule already Disabled is removed as well, hidden or
        /// not.
        /// </summary>
        public void RemoveDimensionOnlyRules()
        {
            // find any hidden rule that does not have a dependency
            for (int i=0; i<_rules_list.Count; i++)
            {
                RuleDef r = _rules_list[i];
                if (r.DisplayType == RuleDisplayTypeEnum.Hidden)
                {
                    bool bHasDependency = false;
                    // try to find a dependency (if we find, then we keep hidden rule)
                    for (int j = i + 1; j < _rules_list.Count; j++)
                    {
                        RuleDef r2 = _rules_list[j];
                        if (r2.HasDependency(r.RuleId))
                        {
                            bHasDependency = true;
                        }
                    }
                    if (!bHasDependency)
                    {
                        r.Disabled = true;
                    }
                }
            }

            // now remove them from the list (can't remove them while enumerating...

            for (int i=_rules_list.Count - 1; i >= 0; i--)
            {
                RuleDef r = _rules_list[i];
                if (r.Disabled)
                {
                    _rules_list.Remove(r);
                }
            }
        }

        /// <summary>
        /// A null list is invalid. The check stops at the first rule that fails, and the message
        /// that rule's IsValid left in sErrorMessage is passed back.
        /// </summary>
        public bool IsValid( ref string sErrorMessage )
        {
            if( _rules_list == null )
                return false;
                
            foreach( RuleDef r in _rules_list )
            {
                if( ! r.IsValid( ref sErrorMessage ) )
                    return false;
            }

            return true;
        }

        internal void Add( RuleDef rd )
        {
            if( _rules_list == null )
                _rules_list = new List<RuleDef>();

            _rules_list.Add( rd );
        }

        internal void InsertAtBeginning( RuleDef rdItem )
        {
            if (_rules_list == null)
                _rules_list = new List<RuleDef>();

            _rules_list.Insert(0, rdItem);
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates the live list, so changing it during enumeration throws.
            return _rules_list.GetEnumerator();
        }

        public List<CustomPropertyInfo> CustomPropertyTables
        {
            get
            {
                return _custom_property_data_tables;
            }
        }

        public int Count
        {
            get
            {
                if (_rules_list == null) return 0;
                return _rules_list.Count;
            }
        }

        public RuleDef FindById( int ruleId )
        {
            // Returns the first rule with that ID, or null if there is none.
            return _rules_list.Find(rd => rd.RuleId == ruleId);
        }

        public RuleDef FindByName(string sRuleName)
        {
            return _rules_list.Find(rd => rd.Name == sRuleName);
        }

        internal RuleDef Item( int nCurrentRuleIndex )
        {
            return _rules_list[ nCurrentRuleIndex ];
        }

        public List<RuleDef> Rules
        {
            // Exposes the internal list itself, so changes made through it change this RulesList.
            get { return _rules_list; }
        }


    }

    /// <summary>
    /// Pairs a choice-list custom property with the data table name of the rule generated for it.
    /// </summary>
    public class CustomPropertyInfo
    {
        private string _table_name;
        private ToolboxCustomPropertyListItem _cust_prop_item;

        public CustomPropertyInfo(string sTableName, ToolboxCustomPropertyListItem li)
        {
            _table_name = sTableName;
            _cust_prop_item = li;
        }
    
        public string TableName
        {
            get
            {
                return _table_name;
            }
        }

        public ToolboxCustomPropertyListItem PropertyInfo
        {
            get
            {
                return _cust_prop_item;
            }
        }

    }
}
