/*
 * Represents one piece of a display value and turns it into text for a Fastener. The string
 * constructor keeps only what its segment type needs: a rule ID for rule references, a parsed
 * RuleConditional for conditionals, or the raw text otherwise. The int constructor builds a rule
 * reference flagged Disposable. GetItemValue renders the segment; a conditional expands by parsing
 * its solved text as a new DisplayValueDefinition and rendering each nested segment in turn.
 */
namespace ContentBase
{
    public class DisplayValueSegment
    {

        private string _item_value;
        private ValueSegmentType _item_type;
        private RuleConditional _conditional;
        private int _rule_id;
        private bool _disposable;


        /// <summary>
        /// For a RuleValue, only the ID taken from sItem by RuleUtils.GetRuleID is stored and
        /// _item_value stays null, so the '~' prefix check in GetItemValue never applies to it.
        /// </summary>
        public DisplayValueSegment(string sItem, ValueSegmentType SegmentType)
        {
           
            _item_type = SegmentType;

            if (SegmentType == ValueSegmentType.RuleValue)
            {
                _rule_id = RuleUtils.GetRuleID(sItem);
            }
            else if (SegmentType == ValueSegmentType.Conditional)
            {
                _conditional = new RuleConditional(sItem);
            }
            else
            {
                _item_value = sItem;
                // Only plain-text segment types get -1 here; a Conditional segment keeps the
                // default rule ID of 0.
                _rule_id = -1;
            }

            _disposable = false;
           
        }
        
        /// <summary>
        /// Segments built from a bare rule ID are the only ones flagged Disposable.
        /// </summary>
        public DisplayValueSegment(int nRuleID)
        {
            _item_type = ValueSegmentType.RuleValue;
            _rule_id = nRuleID;
            _disposable = true;
        }

        /// <summary>
        /// bNewLine is cleared first and set true when the stored text starts with '~' or the
        /// segment is a MultiLineStringSegment. nDataTableRuleID selects the rule whose field a
        /// FieldValue segment reads.
        /// </summary>
        public string GetItemValue(Fastener theFastener, int nDataTableRuleID, ref bool bNewLine)
        {
            string sOut = "";

            bNewLine = false;
            bool bDummyLine = false;

            string sItemValue = _item_value;

            // A leading '~' requests a line break and is stripped, so '~Size' renders as 'Size'
            // with bNewLine true.
            if (!string.IsNullOrEmpty(_item_value) && _item_value[0] == '~')
            {
                bNewLine = true;
                sItemValue = _item_value.Substring(1);
            }

            switch (_item_type)
            {
                case ValueSegmentType.FieldValue:
                    sOut = theFastener.GetRuleDefFieldValue(nDataTableRuleID, sItemValue);
                    break;
                case ValueSegmentType.RuleValue:
                    sOut = theFastener.GetRuleDefValue(_rule_id);
                    break;
                case ValueSegmentType.MultiLineStringSegment:
                    sOut = sItemValue;
                    bNewLine = true;
                    break;
                case ValueSegmentType.StringSegment:
                    sOut = sItemValue;
                    break;
                case ValueSegmentType.Conditional:
                    // The solved text is parsed as a new definition and evaluated recursively. The
                    // nested segments' new-line flags land in bDummyLine and are discarded, so only
                    // this segment's own flag reaches the caller.
                    string val = _conditional.Solve(theFastener);
                    // An empty solved string gives an empty result without building a nested
                    // definition.
                    if (val.Length > 0)
                    {
                        DisplayValueDefinition newdef = new DisplayValueDefinition(val);
                        foreach (DisplayValueSegment item in newdef)
                        {
                            sOut += item.GetItemValue(theFastener, nDataTableRuleID, ref bDummyLine);
                        }
                    }
                    break;
                default:
                    break;

            }

            return sOut;

        }
        public string ItemValue
        {
            get { return _item_value; }
        }

        public int RuleID
        {
            get { return _rule_id; }
        }

        public ValueSegmentType ItemType
        {
            get { return _item_type; }
        }

        /// <summary>
        /// A conditional reports a field reference only if its parsed condition does; every other
        /// non-field type reports false.
        /// </summary>
        public bool HasFieldReference
        {
            get 
            {
                if (_item_type == ValueSegmentType.FieldValue) return true;
                if (_item_type == ValueSegmentType.Conditional)
                {
                    return _conditional.HasFieldReference;
                }
                return false; 
            }
        }

        public bool Disposable
        {
            get
            {
                return _disposable;
            }
        }
    }
}
