/*
 * Parses a value-list string one character at a time into an ordered list of typed segments, which
 * callers enumerate and evaluate in order to build the text shown to the user. Plain text becomes
 * string segments, square brackets become field-value segments, angle brackets become rule-value
 * segments, and text between a first and fourth '$' becomes a single conditional segment. Commas
 * seen before any '{' split the text into multi-line pieces. A ']' or '>' that closes the wrong
 * kind of segment clears the validity flag, but parsing still finishes. Segments can also be
 * appended or removed after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ContentBase
{
    /// <summary>Rule value definitions.  Evaluated to produce final displayed value presented to user</summary>
    /// <remarks>Conditional strings are parsed looking for $n.</remarks>
    public class DisplayValueDefinition : IEnumerable
    {
        /// <summary>
        /// Set to false by the first ']' that closes a non-field segment or '&gt;' that closes a
        /// non-rule segment, and never set back to true.
        /// </summary>
        private bool _is_valid;
        private List<DisplayValueSegment> _segment_list = new List<DisplayValueSegment>();

        /// <summary>
        /// Constructor, creates segment from Def String definition.
        /// </summary>
        /// <param name="sDbInput">Value definition: ex."{2.0.:10.0:1} {<3>-<5>mm}"</param>
        public DisplayValueDefinition(string sDbInput)
        {
            // Worked example: "{2.0.:10.0:1} {<3>-<5>mm}" yields six segments in order: String
            // "2.0.:10.0:1", String " ", RuleValue "3", String "-", RuleValue "5", String "mm".
            // Braces are dropped, and each bracket or brace boundary flushes the pending text.
            _is_valid = true;
            ValueSegmentType segmentType = ValueSegmentType.StringSegment;
            string item = "";

            // Once any '{' has been seen, this stays true for the rest of the input, so every
            // later comma is kept as literal text.
            bool bIsSpecifiedLength = false;
            // Counts the '$' characters of the open conditional; it is 0 whenever no conditional
            // is open.
            int conditionalDollarCount = 0;

            foreach (Char ch in sDbInput)
            {
                switch (ch)
                {
                    case '$':
                        // Text collected before a conditional starts is flushed under its own
                        // type, so it is not merged into the conditional.
                        if (conditionalDollarCount == 0 && item != "")
                        {
                            AddSegment(segmentType, item);
                            item = "";
                        }
                       
                        item += ch;

                        if (conditionalDollarCount == 0)
                        {
                            // The '$' characters stay in the text. For example, "$a$b$c$" becomes
                            // one Conditional segment holding exactly that string.
                            segmentType = ValueSegmentType.Conditional;
                            
                        }

                        // wait for the end of the conditional, marked by the fourth '$'
                        if (++conditionalDollarCount == 4)
                        {
                            // The fourth '$' ends the conditional and returns to plain text, so a
                            // following '$' starts a new conditional.
                            AddSegment(segmentType, item);
                            conditionalDollarCount = 0;
                            item = "";
                            segmentType = ValueSegmentType.StringSegment;
                        }
                        break;

                    case ',':
                        // A comma splits only before any '{' and only while the type is
                        // StringSegment or NotSolvedYet. Otherwise, for example inside a
                        // conditional, it is kept as text.
                        if (bIsSpecifiedLength == false)
                        {
                            if (segmentType == ValueSegmentType.StringSegment || segmentType == ValueSegmentType.NotSolvedYet)
                            {
                                // The type stays MultiLineStringSegment after the split, so later
                                // commas fall through to be kept as text. "a,b,c" gives MultiLine
                                // "a" followed by MultiLine "b,c".
                                segmentType = ValueSegmentType.MultiLineStringSegment;
                                AddSegment(segmentType, item);
                                item = "";
                                break;
                            }
                        }
                        item += ch;
                        break;

                    case '{':
                        // The '{' itself is never stored.
                        bIsSpecifiedLength = true;
                        break;

                    case '}':
                        // '}' flushes pending text under the current type without resetting it,
                        // and is not stored itself.
                        if (item != "")
                        {
                            AddSegment(segmentType, item);
                            item = "";
                        }
                        break;

                    case '[':
                        // Inside a conditional, brackets are part of the conditional text, not
                        // field references.
                        if(segmentType == ValueSegmentType.Conditional)
                        {
                             item += ch;
                        }
                        else
                        {
                            if (item != "")
                            {
                                AddSegment(segmentType, item);
                                item = "";
                            }
                            segmentType = ValueSegmentType.FieldValue;
                        }
                        break;

                    case ']':
                        if (segmentType == ValueSegmentType.Conditional)
                        {
                            item += ch;
                        }
                        else
                        {
                            // A stray ']' still adds the pending text, possibly empty, under its
                            // current type. It only clears the validity flag.
                            if(segmentType != ValueSegmentType.FieldValue)
                            {
                                _is_valid = false;
                            }
                            AddSegment(segmentType, item);
                            item = "";
                            segmentType = ValueSegmentType.StringSegment;
                        }

                        break;

                    case '<':
                        // Inside a conditional, angle brackets are kept as text, just like square
                        // brackets.
                        if (conditionalDollarCount > 0)
                        {
                            item += ch;
                        }
                        else
                        {
                            if (item != "")
                            {
                                AddSegment(segmentType, item);
                                item = "";
                            }
                            segmentType = ValueSegmentType.RuleValue;
                        }
                        break;

                    case '>':
                        if (conditionalDollarCount > 0)
                        {
                            item += ch;
                        }
                        else
                        {
                            // A '>' that does not close a '<' clears the validity flag but still
                            // emits the pending text and resets the type to plain string.
                            if (segmentType != ValueSegmentType.RuleValue)
                            {
                                _is_valid = false;
                            }
                            AddSegment(segmentType, item);
                            item = "";
                            segmentType = ValueSegmentType.StringSegment;
                        }
                        break;

                    default:
                        item += ch;
                        break;
                }
            }
            // Text left after the last character, for example an unfinished conditional or field,
            // is added under whatever type was active.
            if (item != "")
            {
                AddSegment(segmentType, item);
                item = "";
            }
        }

        public bool IsValid
        {
            get { return _is_valid; }
        }

        #region IEnumerable Members

        /// <summary>
        /// An input that produces no segments leaves the list empty.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _segment_list.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Public, so callers can append segments after parsing. The new segment goes to the end
        /// and is evaluated last.
        /// </summary>
        public void AddSegment(ValueSegmentType SegmentType, string sValue)
        {
            if (_segment_list == null)
            {
                _segment_list = new List<DisplayValueSegment>();
            }
            _segment_list.Add(new DisplayValueSegment(sValue, SegmentType));
        }

        /// <summary>
        /// Appends a segment built from a rule id rather than from parsed text.
        /// </summary>
        public void AddCustomPropertySuffix(int nRuleId)
        {
            if (_segment_list == null)
            {
                _segment_list = new List<DisplayValueSegment>();
            }
            _segment_list.Add(new DisplayValueSegment(nRuleId));
        }

        public void RemoveCustomPropertySuffixes()
        {
            // Removes every segment whose Disposable flag is set and keeps the order of the rest.
            _segment_list.RemoveAll(segment => segment.Disposable);
        }

        public bool HasFieldReference
        {
            get
            {
                // Returns true at the first segment reporting a field reference. An empty list
                // gives false.
                foreach (DisplayValueSegment segment in _segment_list)
                {
                    if (segment.HasFieldReference)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
