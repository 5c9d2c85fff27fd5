/*
 * Splits a display-value string into typed segments and later renders them as text through a
 * ToolboxSolver. DisplayValueDefinition's constructor scans the input once and calls AddSegment
 * whenever a segment ends, so segments keep input order. Literal text, field names, rule values,
 * conditionals and comma-separated lines each become a typed DisplayValueSegment. Callers render
 * the list with Evaluate, or enumerate it and call GetItemValue on each segment, which also
 * reports line breaks and solves conditionals by reparsing their result. AddCustomPropertySuffix
 * and RemoveCustomPropertySuffixes add, and later strip, disposable rule-value segments without
 * touching the parsed ones.
 */
using System.Text;
using System.Collections;
using System.Collections.Generic;
namespace sldtoolboxdata
{
    /// <summary>
    /// This class parses the text string specifying the Toolbox's rule value that
    /// is to be shown in the task pane or in custom properties. The string consists of static text
    /// that is simple displayed and "replacement tokens" that are either parameters that comes from a
    /// rule calculation or the value of a Toolbox table field.
    /// </summary>
    public class DisplayValueDefinition : IEnumerable
    {
        /// <summary>
        /// Starts true and is set false only when a ']' closes something other than a field name,
        /// or a '&gt;' closes something other than a rule value; no other input marks the
        /// definition invalid.
        /// </summary>
        private bool                    _is_valid;
        /// <summary>
        /// Segments in input order; the constructor, AddSegment and AddCustomPropertySuffix append,
        /// and RemoveCustomPropertySuffixes removes only the disposable ones.
        /// </summary>
        private List<DisplayValueSegment>   _segment_list = new List<DisplayValueSegment>();

        /// <summary>
        /// Scans one character at a time: '$' marks a conditional that ends on the fourth '$', '['
        /// and ']' wrap a field name, '&lt;' and '&gt;' wrap a rule value, and ',' outside braces
        /// breaks multi-line text. An empty input leaves the segment list empty.
        /// </summary>
        public DisplayValueDefinition (string sDbInput)
        {
            _is_valid = true;
            // Type of the text being collected in sbSegment, which is the type it gets when
            // flushed, so each delimiter flushes before changing it or resets it after a flush.
            ValueSegmentType eType = ValueSegmentType.StringSegment;
            StringBuilder sbSegment = new StringBuilder ("");
            // Set by '{' and not cleared anywhere in the constructor, so once a '{' is seen every
            // later comma is kept as text.
            bool    bInMultiLineSegment=false;

            // Counts '$' signs in the open conditional: 0 means outside one, 1 to 3 inside, and
            // the fourth closes it. For "$a$b$c$" the levels run 1, 2, 3, 4 and one Conditional
            // segment "$a$b$c$" is stored with its dollar signs kept.
            int nCondLevel = 0;
            foreach (char c in sDbInput)
            {
                switch (c)
                {
                    case '$':
                        // Text collected before the first '$' is stored under its own type so it
                        // is not merged into the conditional.
                        if (nCondLevel == 0 && sbSegment.Length != 0)
                        {
                            AddSegment (eType, sbSegment.ToString());
                            sbSegment.Clear();
                        }
                        // The '$' itself stays in the text, so RuleConditional receives the full
                        // delimited string.
                        sbSegment.Append (c);
                        if (nCondLevel == 0)
                        {
                            // first conditional statement
                            eType = ValueSegmentType.Conditional;
                        }
                        ++nCondLevel;
                        if (nCondLevel == 4)
                        {
                            AddSegment (eType, sbSegment.ToString());
                            nCondLevel = 0;
                            sbSegment.Clear();
                            eType = ValueSegmentType.StringSegment;
                        }
                        break;
                    // For "a,b" outside braces, "a" is flushed as MultiLineStringSegment at the
                    // comma and "b" keeps that type and is stored at the end, giving two lines; a
                    // comma at the start or right after a flush still adds an empty segment.
                    case ',':
                        if (bInMultiLineSegment == false)
                        {
                            if (eType == ValueSegmentType.StringSegment || eType == ValueSegmentType.MultiLineStringSegment)
                            {
                                // start of a multi line text segment
                                eType = ValueSegmentType.MultiLineStringSegment;
                                AddSegment (eType, sbSegment.ToString());
                                sbSegment.Clear();
                            }
                            else
                            {
                                // Inside a field name, rule value or conditional the comma is
                                // ordinary text.
                                sbSegment.Append (c);
                            }
                        }
                        else
                        { 
                            sbSegment.Append (c);
                        }
                        break;
                    // The brace itself is dropped from the text.
                    case '{':
                        bInMultiLineSegment = true;
                        break;
                    // A closing brace flushes the collected text under the current type and keeps
                    // that type for what follows.
                    case '}':
                        if (sbSegment.Length != 0)
                        {
                            AddSegment (eType, sbSegment.ToString());
                            sbSegment.Clear();
                        }
                        break;
                    // Inside a conditional '[' is kept verbatim for RuleConditional; elsewhere the
                    // bracket is dropped and only the name between the brackets is stored.
                    case '[':
                        if (eType != ValueSegmentType.Conditional)
                        {
                            if (sbSegment.Length != 0)
                            {
                                AddSegment (eType, sbSegment.ToString());
                                sbSegment.Clear();
                            }
                            eType = ValueSegmentType.FieldValue;
                        }
                        else
                        {
                            sbSegment.Append (c);
                        }
                        break;
                    case ']':
                        if (eType != ValueSegmentType.Conditional)
                        {
                            // A ']' with no matching '[' marks the definition invalid, but the
                            // text is still stored under its current type.
                            if (eType != ValueSegmentType.FieldValue)
                            {
                                _is_valid = false;
                            }
                            // Added even when empty, so "[]" yields a FieldValue segment with an
                            // empty name; parsing then returns to plain text, so a multi-line type
                            // is not resumed after a field.
                            AddSegment (eType, sbSegment.ToString());
                            sbSegment.Clear();
                            eType = ValueSegmentType.StringSegment;
                        }
                        else
                        {
                            sbSegment.Append (c);
                        }
                        break;
                    // Angle brackets are dropped: "Size: <12> mm" yields StringSegment "Size: ",
                    // RuleValue "12" and StringSegment " mm".
                    case '<':
                        if (nCondLevel > 0)
                        {
                            sbSegment.Append (c);
                        }
                        else
                        {
                            if (sbSegment.Length != 0)
                            {
                                AddSegment (eType, sbSegment.ToString());
                                sbSegment.Clear();
                            }
                            eType = ValueSegmentType.RuleValue;
                        }
                        break;
                    case '>':
                        if (nCondLevel > 0)
                        {
                            sbSegment.Append (c);
                        }
                        else
                        {
                            if (eType != ValueSegmentType.RuleValue)
                            {
                                _is_valid = false;
                            }
                            // Inside a conditional this branch is not reached; elsewhere the text
                            // is stored even when empty.
                            AddSegment (eType, sbSegment.ToString());
                            sbSegment.Clear();
                            eType = ValueSegmentType.StringSegment;
                        }
                        break;
                    default:
                        sbSegment.Append (c);
                        break;
                }
            }

            // Flushes trailing text: an unclosed '[' or '<' still stores its text as a field or
            // rule value without clearing IsValid, and an unfinished conditional is stored as
            // Conditional.
            if (sbSegment.Length != 0)
            {
                AddSegment (eType, sbSegment.ToString());
                sbSegment.Clear();
            }
        }

        public bool IsValid
        {
            get { return _is_valid; }
        }
        public IEnumerator GetEnumerator()
        {
            return _segment_list.GetEnumerator();
        }

        /// <summary>
        /// Appends in call order; the segment constructor decides from the type whether the text
        /// becomes a rule ID, a conditional or literal text.
        /// </summary>
        public void AddSegment (ValueSegmentType SegmentType, string sValue)
        {
            if (_segment_list == null)
            {
                _segment_list = new List<DisplayValueSegment>();
            }
            _segment_list.Add (new DisplayValueSegment (sValue, SegmentType));
        }

        /// <summary>
        /// Adds a RuleValue segment for the given rule ID, marked disposable, which is what
        /// RemoveCustomPropertySuffixes later deletes.
        /// </summary>
        public void AddCustomPropertySuffix (int nRuleId)
        {
            if (_segment_list == null)
            {
                _segment_list = new List<DisplayValueSegment>();
            }
            _segment_list.Add (new DisplayValueSegment(nRuleId));
        }

        /// <summary>
        /// Remove the custom property suffix segments that were added to the list
        /// </summary>
        public void RemoveCustomPropertySuffixes()
        {
            // Parsed segments are never disposable, so only suffixes added through
            // AddCustomPropertySuffix are removed.
            _segment_list.RemoveAll (s => s.Disposable);
        }

        /// <summary>
        /// Concatenates segments in list order; MultiLineStringSegment and Conditional segments
        /// match no case and add nothing here, whereas GetItemValue renders them.
        /// </summary>
        public string Evaluate(ToolboxSolver theSolver)
        {
            string sValue = string.Empty;
            foreach (DisplayValueSegment dvs in _segment_list)
            {
                switch (dvs.ItemType)
                {
                    case ValueSegmentType.RuleValue:
                        sValue += theSolver.GetRuleDefValue(dvs.RuleID);
                        break;
                    case ValueSegmentType.StringSegment:
                        sValue += dvs.ItemValue;
                        break;
                    // Field lookups use the segment's own RuleID, which the segment constructor
                    // sets to -1 for field segments; GetItemValue instead takes the table rule ID
                    // from its caller.
                    case ValueSegmentType.FieldValue:
                        sValue += theSolver.GetRuleDefFieldValue(dvs.RuleID, dvs.ItemValue);
                        break;
                }
            }
            return sValue;
        }
        /// <summary>
        /// True when any segment is a field name, or a conditional whose RuleConditional reports a
        /// field reference.
        /// </summary>
        public bool HasFieldReference
        {
            get 
            {
                foreach (DisplayValueSegment dvs in _segment_list)
                {
                    if (dvs.HasFieldReference)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
    /// <summary>
    /// One parsed piece of a display value, holding literal text, a field name, a rule ID or a
    /// RuleConditional according to its type.
    /// </summary>
    public class DisplayValueSegment
    {
        private string  _item_value;
        private ValueSegmentType
                        _item_type;
        private RuleConditional
                        _conditional;
        /// <summary>
        /// -1 for text and field segments, the parsed ID for rule values, and left at 0 for
        /// conditionals.
        /// </summary>
        private int     _rule_id;
        /// <summary>
        /// True only for segments made by the rule-ID constructor, which is how
        /// RemoveCustomPropertySuffixes finds them.
        /// </summary>
        private bool    _disposable;

        public DisplayValueSegment (string sItem, ValueSegmentType SegmentType)
        {
            _item_type = SegmentType;
            if (SegmentType == ValueSegmentType.RuleValue)
            {
                // The text is not kept for rule values, so ItemValue is null for them and the '~'
                // check in GetItemValue never applies.
                _rule_id = RuleUtils.GetRuleID(sItem);
            }
            else if (SegmentType == ValueSegmentType.Conditional)
            {
                // spilt segment into sub segments to be eval'd later
                _conditional = new RuleConditional(sItem);
            }
            else
            {
                _item_value = sItem;
                _rule_id = -1;
            }
            _disposable = false;
        }
        /// <summary>
        /// Builds a rule-value segment straight from an ID, without RuleUtils parsing.
        /// </summary>
        public DisplayValueSegment(int nRuleID)
        {
            _item_type = ValueSegmentType.RuleValue;
            _rule_id = nRuleID;
            _disposable = true;
        }

        /// <summary>
        /// Resolves one segment to text and reports through bNewLine whether it starts a new line.
        /// A leading '~' on text or a field name sets bNewLine and is stripped, so "~Width" looks
        /// up field "Width"; a MultiLineStringSegment always sets it.
        /// </summary>
        public string GetItemValue (ToolboxSolver theSolver, int nDataTableRuleID, ref bool bNewLine)
        {
            string sValue = "";
            bNewLine = false;
            bool bDummyLine = false;
            string sItemValue = _item_value;

            if (!string.IsNullOrEmpty(_item_value) &&  _item_value [0] == '~')
            {
                bNewLine = true;
                sItemValue = _item_value.Substring(1);
            }
            switch (_item_type)
            {
                case ValueSegmentType.FieldValue:
                    sValue = theSolver.GetRuleDefFieldValue (nDataTableRuleID, sItemValue);
                    break;
                case ValueSegmentType.RuleValue:
                    sValue = theSolver.GetRuleDefValue (_rule_id);
                    break;
                case ValueSegmentType.MultiLineStringSegment:
                    sValue = sItemValue;
                    bNewLine = true;
                    break;
                case ValueSegmentType.StringSegment:
                    sValue = sItemValue;
                    break;
                case ValueSegmentType.Conditional:
                    // The conditional is solved to a display-value string, reparsed with
                    // DisplayValueDefinition and each segment rendered recursively; nested line
                    // flags go to bDummyLine and are dropped, so a conditional segment always
                    // reports bNewLine false, and an empty result gives "".
                    string s = _conditional.Solve(theSolver);
                    if (s.Length > 0)
                    {
                        DisplayValueDefinition dvd = new DisplayValueDefinition(s);
                        foreach (DisplayValueSegment sub in dvd)
                        {
                            sValue += sub.GetItemValue (theSolver, nDataTableRuleID, ref bDummyLine);
                        }
                    }
                    break;
            }
            return sValue;
        }
        public string ItemValue
        {
            get { return _item_value; }
        }
        public int RuleID
        {
            get { return _rule_id; }
        }
        /// <summary>
        /// The type of field the value being defined is.
        /// </summary>
        public ValueSegmentType ItemType
        {
            get { return _item_type; }
        }

        /// <summary>
        /// Identifies whether the segment is a complex value that would require a lookup and
        /// or calculation to resolve
        /// </summary>
        public bool IsCalculatedValue
        {
            // Conditionals are not counted here even though they are solved at render time.
            get 
            {
                if ((_item_type == ValueSegmentType.FieldValue) ||
                    (_item_type == ValueSegmentType.RuleValue))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Conditional segments defer to RuleConditional.HasFieldReference.
        /// </summary>
        public bool HasFieldReference
        {
            get 
            {
                if (_item_type == ValueSegmentType.FieldValue)
                {
                    return true;
                }
                else if (_item_type == ValueSegmentType.Conditional)
                {
                    if (_conditional.HasFieldReference)
                        return true;
                }
                return false;
            }
        }

        public bool Disposable
        {
            get { return _disposable; }
        }
    }
}
