/*
 * Parses dependency text such as "[Size=<3>][Type=Hex]" into dependencies. Each dependency names a
 * data field and lists the segments that compute the value it must match. RuleDependencies splits
 * the text at square brackets, RuleDependency splits off the field name at '=' and breaks the rest
 * into segments, and RuleDependencySegment classifies each piece. A piece can be static text, a
 * rule's current value written "<n>", or a rule's field written "n@field". GetFilter evaluates
 * every dependency against the fastener and joins them into a row filter that RuleDef appends to
 * its enabled-rows filter.
 */
using System.Collections.Generic;
using System.Collections;
using System;

namespace ContentBase
{
    public class RuleDependencies : IEnumerable
    {
        private List<RuleDependency> _rule_dependencies = new List<RuleDependency>();

        public RuleDependencies(string sInput)
        {
            // "[Size=<3>][Type=Hex]" yields two dependencies, "Size=<3>" and "Type=Hex".
            string sCurDependency = "";
            foreach (char c in sInput)
            {
                switch (c)
                {
                    case '[':
                        // Brackets only delimit entries. Text after the last ']' is never added,
                        // and text outside brackets joins the next entry.
                        break;

                    case ']':
                        AddDependency(sCurDependency);
                        sCurDependency = "";
                        break;

                    default:
                        sCurDependency += c;
                        break;
                }
            }
        }

        public string GetFilter(Fastener theFastener)
        {
            string sReturn = string.Empty;
            foreach (RuleDependency dependency in _rule_dependencies)
            {
                if (sReturn != "")
                {
                    sReturn += " AND ";
                }
                // Single quotes in the evaluated value are doubled for the filter syntax. For
                // example, Size evaluating to "M5" and Type to "Hex" give "[Size]='M5' AND
                // [Type]='Hex'". An empty list gives an empty string.
                sReturn += string.Format("[{0}]='{1}'", dependency.FieldName, dependency.Evaluate(theFastener).Replace("'", "''"));
            }
            return sReturn;
        }

        public bool HasFieldReference
        {
            get
            {
                foreach (RuleDependency d in _rule_dependencies)
                {
                    if (d.HasDependencyType(RuleDependencyType.RuleFieldValue))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool HasStaticDependencies
        {
            get
            {
                // True only when the list is non-empty and every dependency has at least one
                // static-text segment.
                bool bReturn = false;
                foreach (RuleDependency d in _rule_dependencies)
                {
                    if (!d.HasDependencyType(RuleDependencyType.StaticString))
                    {
                        return false;
                    }
                    bReturn = true;
                }
                return bReturn;
            }
        }

        public bool IsValid()
        {
            // An empty list is valid.
            foreach (RuleDependency d in _rule_dependencies)
            {
                if (!d.IsValid)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An input with no ']' leaves the list empty.
        /// </summary>
        private void AddDependency(string sInput)
        {
            if (_rule_dependencies == null)
            {
                _rule_dependencies = new List<RuleDependency>();
            }
            _rule_dependencies.Add(new RuleDependency(sInput));
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _rule_dependencies.GetEnumerator();
        }

        #endregion
    }

    public class RuleDependency
    {
        private List<RuleDependencySegment> _segments;
        private string _field_name;
        private bool _is_valid;

        public RuleDependency(string sInput)
        {
            // Text without '=' leaves the dependency invalid, with no field name and no segments,
            // so Evaluate returns an empty string.
            int equals = sInput.IndexOf('=');
            if (equals == -1)
            {
                return;
            }
                
            _is_valid = true;
            _field_name = sInput.Substring(0, equals).Trim();
            // Both sides are trimmed, but spaces inside static text are kept: "Size = <3> mm"
            // gives field "Size" with segments "<3>" and " mm".
            string sMeta = sInput.Substring(equals + 1).Trim();
            string sSegment = string.Empty;
            foreach (char c in sMeta)
            {
                switch (c)
                {
                    // add static string
                    case '<':
                        // A '<' flushes pending static text so that the rule reference becomes a
                        // segment of its own.
                        if (sSegment != string.Empty)
                        {
                            AddSegment(sSegment);
                            sSegment = string.Empty;
                        }
                        sSegment += c;
                        break;

                    case '>':
                        // The angle brackets stay in the segment text, which is how
                        // RuleDependencySegment recognises a rule reference.
                        sSegment += c;
                        AddSegment(sSegment);
                        sSegment = string.Empty;
                        break;

                    default:
                        sSegment += c;
                        break;
                }
            }
            // Any remaining text, such as "3@size", becomes the last segment.
            if (sSegment != "")
            {
                AddSegment(sSegment);
            }
        }

        public bool HasDependency(int nRuleID)
        {
            if (_segments == null)
            {
                return false;
            }
            foreach (RuleDependencySegment s in _segments)
            {
                // Only rule-value and rule-field segments refer to other rules; static text never
                // matches.
                if (s.Type == RuleDependencyType.RuleFieldValue ||
                    s.Type == RuleDependencyType.RuleValue)
                {
                    if (s.RuleID == nRuleID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasDependencyType(RuleDependencyType eType)
        {
            if (_segments == null)
            {
                return false;
            }
            foreach (RuleDependencySegment segment in _segments)
            {
                if (segment.Type == eType)
                {
                    return true;
                }
            }
            return false;
        }

        private void AddSegment(string sValue)
        {
            if (_segments == null)
            {
                _segments = new List<RuleDependencySegment>();
            }
            _segments.Add(new RuleDependencySegment(sValue));
        }

        public string Evaluate(Fastener theFastener)
        {
            string sReturn = string.Empty;
            if (_segments == null)
            {
                return sReturn;
            }
            foreach (RuleDependencySegment s in _segments)
            {
                switch (s.Type)
                { 
                    case RuleDependencyType.StaticString:
                        // Segments are concatenated in order. For example, "<3>" with rule 3 at
                        // "M5", followed by "x", gives "M5x".
                        sReturn += s.Value;
                        break;
                    case RuleDependencyType.RuleValue:
                        sReturn += theFastener.GetRuleDefValue(s.RuleID);
                        break;
                    case RuleDependencyType.RuleFieldValue:
                        sReturn += theFastener.GetRuleDefFieldValue(s.RuleID, s.RuleFieldName);
                        break;
                }
            }
            return sReturn;
        }

        public List<RuleDependencySegment> DependencySegments
        {
            get { return _segments; }
        }

        public bool IsValid
        {
            get { return _is_valid; }
        }

        public string FieldName
        {
            get { return _field_name; }
        }
    }

    public class RuleDependencySegment
    {
        private string _dependency_string;
        private RuleDependencyType _dependency_type;
        private int _rule_id;
        private string _rule_fieldname;

        /// <summary>
        /// String like "<15>" or "15@value" or "this is a static string"
        /// </summary>
        /// <param name="sValue">Input value to parse</param>
        public RuleDependencySegment(string sValue)
        {
            // Without '@', text wrapped in angle brackets is a rule reference and anything else is
            // static text.
            int atSign = sValue.IndexOf('@');
            if (atSign == -1)
            {
                // Indexes the first character, so the text must not be empty. The parser above
                // never produces an empty segment.
                if (sValue[0] == '<' && sValue[sValue.Length - 1] == '>')
                {
                    _rule_id = RuleUtils.GetRuleID(sValue);
                    _dependency_type = RuleDependencyType.RuleValue;
                    return;
                }
                if (sValue.Length > 0)
                {
                    _dependency_string = sValue;
                    _dependency_type = RuleDependencyType.StaticString;
                    return;
                }
            }
            else
            {
                // The part before '@' is trimmed and lower-cased. "controller" maps to rule 1; any
                // other text must parse as an integer or Convert throws.
                string sRuleID = sValue.Substring(0, atSign).Trim();
                sRuleID = sRuleID.ToLower();
                if (sRuleID == "controller") // only this form currently supported, so make list here
                {
                    _rule_id = 1;  // the controller is always rule 1!
                }
                else
                {
                    _rule_id = Convert.ToInt32(sRuleID);
                }
                // For example, "12@ length" gives rule 12 and field "length".
                _rule_fieldname = sValue.Substring(atSign + 1).Trim();
                _dependency_type = RuleDependencyType.RuleFieldValue;
            }
        }

        public int RuleID
        {
            get { return _rule_id; }
        }

        public RuleDependencyType Type
        {
            get { return _dependency_type; }
        }

        public string RuleFieldName
        {
            get { return _rule_fieldname; }
        }

        public string Value
        {
            get { return _dependency_string; }
        }
    }
}
