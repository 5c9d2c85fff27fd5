/*
 * Parses a conditional into segments, one per '|' case, and returns the value of the first segment
 * whose two sides evaluate to equal strings. Each side is built from rule values, rule field
 * values and literal text, read from the fastener at the moment of Solve, so the result follows
 * the rules' current values.
 */
using System.Collections.Generic;

namespace ContentBase
{
    /// <summary>
    /// A conditional value "$IF$ cond:value | cond:value $ENDIF$": the value of the first
    /// condition that holds. A condition compares two value definitions with '='.
    /// </summary>
    public class RuleConditional
    {
        private List<RuleConditionalSegment> _segments = new List<RuleConditionalSegment>();

        public RuleConditional(string sInput)
        {
            string sUpper = sInput.ToUpperInvariant();
            // The markers are found in an uppercase copy, so any letter case matches, but the text
            // is cut from the original, so conditions and values keep their case. For "$IF$
            // a=b:x|c=c:y $ENDIF$" the segments are "a=b:x" and "c=c:y".
            int start = sUpper.IndexOf("$IF$") + 4;
            int end = sUpper.IndexOf("$ENDIF$");
            foreach (string sCase in sInput.Substring(start, end - start).Trim().Split('|'))
            {
                _segments.Add(new RuleConditionalSegment(sCase));
            }
        }

        public string Solve(Fastener theFastener)
        {
            foreach (RuleConditionalSegment rcs in _segments)
            {
                if (rcs.Evaluate(theFastener))
                {
                    return rcs.Value;
                }
            }
            // No segment holds, or there are none: the result is an empty string.
            return "";
        }

        /// <summary>
        /// True when a value refers to a field ([name]).
        /// </summary>
        public bool HasFieldReference
        {
            // Only the values are checked, not the conditions; a value needs both brackets
            // anywhere in it.
            get { return _segments.Exists(rcs => rcs.Value.Contains("[") && rcs.Value.Contains("]")); }
        }
    }

    class RuleConditionalSegment
    {
        private DisplayValueDefinition _leftside;
        private DisplayValueDefinition _rightside;
        private RuleConditionalComparison _comparison_type = RuleConditionalComparison.Error;
        private string _value;

        public RuleConditionalSegment(string sInput)
        {
            // Only the text between the first and second colon becomes the value, untrimmed, so
            // spaces around it stay in the result.
            string[] sSingle = sInput.Split(':');
            string sCompare = sSingle[0].Trim();
            _value = sSingle[1];
            // Without '=' the type stays Error, so Evaluate returns false and this segment is
            // never chosen.
            if (sCompare.Contains("="))
            {
                _comparison_type = RuleConditionalComparison.Equal;
                _leftside = new DisplayValueDefinition(StringUtil.LeftOf(sCompare, '=').Trim());
                _rightside = new DisplayValueDefinition(StringUtil.RightOf(sCompare, '=').Trim());
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison of the evaluated sides.
        /// </summary>
        public bool Evaluate(Fastener theFastener)
        {
            return _comparison_type == RuleConditionalComparison.Equal && iEvaluate(_leftside, theFastener) == iEvaluate(_rightside, theFastener);
        }

        static string iEvaluate(DisplayValueDefinition definition, Fastener theFastener)
        {
            // The segments are joined in order; an unknown rule ID adds an empty string through
            // the fastener's lookups.
            string sValue = string.Empty;
            foreach (DisplayValueSegment dvs in definition)
            {
                switch (dvs.ItemType)
                {
                    case ValueSegmentType.RuleValue:
                        sValue += theFastener.GetRuleDefValue(dvs.RuleID);
                        break;
                    case ValueSegmentType.StringSegment:
                        sValue += dvs.ItemValue;
                        break;
                    case ValueSegmentType.FieldValue:
                        sValue += theFastener.GetRuleDefFieldValue(dvs.RuleID, dvs.ItemValue);
                        break;
                }
            }
            return sValue;
        }

        public string Value
        {
            get { return _value; }
        }
    }
}
