/*
 * Parses lookup conditions of the form "[Field=value]" and turns them into a filter string whose
 * values are resolved through a ToolboxSolver. RuleDependencies splits the input at each ']' into
 * RuleDependency objects. Each RuleDependency splits at its first '=' into a field name and a
 * value, and cuts the value into RuleDependencySegment pieces that are static text, a whole rule
 * value or a rule's field. GetFilter evaluates every dependency and joins the terms with AND,
 * while the query methods report which rules and segment kinds the conditions use.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace sldtoolboxdata
{
    /// <summary>
    /// Parses input of the form "[Field=value][Field=value]" into one dependency per closing
    /// bracket; text after the last ']' is dropped, and an input with no ']' leaves the list empty.
    /// </summary>
    public class RuleDependencies : IEnumerable
    {
        /// <summary>
        /// Dependencies in input order; nothing here removes entries.
        /// </summary>
        private List<RuleDependency>    _rule_dependencies = new List<RuleDependency>();

        /// <summary>
        /// '[' is skipped and only ']' ends a dependency, so text between a ']' and the next '['
        /// starts the next one: "[A=1] x[B=2]" gives "A=1" and " xB=2", whose field name trims to
        /// "xB".
        /// </summary>
        public RuleDependencies (string sInput)
        {
            StringBuilder sb = new StringBuilder ("");
            foreach (char c in sInput)
            {
                switch (c)
                {
                    case '[':
                        break;
                    case ']':
                        AddDependency (sb.ToString());
                        sb.Clear();
                        break;
                    default:
                        sb.Append (c);
                        break;
                }
            }
        }

        /// <summary>
        /// For dependencies "A=1" and "B=O'Neil" the result is "[A]='1' AND [B]='O''Neil'": single
        /// quotes in evaluated values are doubled, and " AND " goes before every term but the
        /// first. An empty list returns an empty string.
        /// </summary>
        public string GetFilter (ToolboxSolver theSolver)
        {
            StringBuilder filter = new StringBuilder (string.Empty);
           
            foreach (RuleDependency rd in _rule_dependencies)
            {
                if (filter.ToString() != "")
                {
                    filter.Append (" AND ");
                }
                filter.Append (string.Format("[{0}]='{1}'", rd.FieldName, rd.Evaluate (theSolver).Replace ("'", "''")));
            }
            return filter.ToString();

        }

        public bool HasFieldReference
        {
            get {
                foreach (RuleDependency rd in _rule_dependencies)
                {
                    if (rd.HasDependencyType (RuleDependencyType.RuleFieldValue))
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only when there is at least one dependency and each one holds at least one static
        /// text segment; an empty list gives false, and so does any dependency without '=', since
        /// it has no segments.
        /// </summary>
        public bool HasStaticDependencies
        {
            get {
                bool hasOne = false;
                foreach (RuleDependency rd in _rule_dependencies)
                {
                    if (rd.HasDependencyType (RuleDependencyType.StaticString) == false)
                    {
                        return false;
                    }
                    hasOne = true;
                }
                return hasOne;
            }
        }
        /// <summary>
        /// An empty set counts as valid; a single dependency without '=' makes the whole set
        /// invalid.
        /// </summary>
        public bool IsValid ()
        {
            foreach (RuleDependency rd in _rule_dependencies)
            {
                if (rd.IsValid == false)
                {
                    return false;
                }
            }
            return true;
        }
        private void AddDependency (string sInput)
        {
            if (_rule_dependencies == null)
            {
                _rule_dependencies = new List<RuleDependency>();
            }
            _rule_dependencies.Add (new RuleDependency (sInput));
        }

        public IEnumerator GetEnumerator()
        {
            return _rule_dependencies.GetEnumerator();
        }
    }

    /// <summary>
    /// One "Field=value" condition; the value is kept as segments and only turned into text by
    /// Evaluate.
    /// </summary>
    public class RuleDependency
    {
        /// <summary>
        /// Null until the first segment is added, which never happens for input without '=' or with
        /// an empty value; methods here check for null, but DependencySegments can return it.
        /// </summary>
        private List<RuleDependencySegment> _segments;
        private string  _field_name;
        private bool    _is_valid = false;

        /// <summary>
        /// Splits at the first '=', so any later '=' stays in the value. Without '=' the object
        /// keeps IsValid false, a null field name and no segments.
        /// </summary>
        public RuleDependency (string sInput)
        {
            int nPos = sInput.IndexOf ('=');
            if (nPos == -1)
            {
                // error no dependency check
                return;
            }
            _is_valid = true;
            _field_name = sInput.Substring (0,nPos).Trim();
            string sValue = sInput.Substring (nPos+1).Trim();

            string sSegment = string.Empty;
            // '<' closes any text before it and '>' closes the rule reference: "ab<3>cd" gives
            // "ab", "<3>" and "cd", while "3@Width" stays one segment. Every segment passed on is
            // non-empty, which RuleDependencySegment relies on when it reads the first character.
            foreach (char c in sValue )
            {
                switch (c)
                {
                    case '<':
                        if (sSegment != string.Empty)
                        {
                            AddSegment (sSegment);
                            sSegment = string.Empty;
                        }
                        sSegment += c;
                        break;
                    case '>':
                        sSegment += c;
                        AddSegment (sSegment);
                        sSegment = string.Empty;
                        break;
                    default:
                        sSegment += c;
                        break;
                }
            }

            if (sSegment != "")
            {
                AddSegment (sSegment);
            }
        }

        /// <summary>
        /// Returns false when the dependency has no segments, as HasDependencyType does.
        /// </summary>
        public bool HasDependency (int nRuleID)
        {
            if (_segments == null)
                return false;
            foreach (RuleDependencySegment rds in _segments)
            {
                // Only rule references count; static text never matches a rule ID.
                if ((rds.Type == RuleDependencyType.RuleFieldValue) || (rds.Type == RuleDependencyType.RuleValue))
                {
                    if (rds.RuleID == nRuleID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasDependencyType (RuleDependencyType eType)
        {
            if (_segments == null)
                return false;
            foreach (RuleDependencySegment rds in _segments)
            {
                if (rds.Type == eType)
                    return true;
            }
            return false;
        }

        private void AddSegment (string sValue)
        {
            if (_segments == null)
            {
                _segments = new List<RuleDependencySegment>();
            }
            _segments.Add (new RuleDependencySegment (sValue));
        }

        /// <summary>
        /// Concatenates segment results in order; a dependency without segments yields an empty
        /// string.
        /// </summary>
        public string Evaluate (ToolboxSolver theSolver)
        {
            string sValue = string.Empty;
            if (_segments == null)
                return sValue;
            foreach (RuleDependencySegment rds in _segments)
            {
                switch (rds.Type)
                {
                    case  RuleDependencyType.StaticString:
                        sValue += rds.Value;
                        break;
                    case RuleDependencyType.RuleValue:
                        sValue += theSolver.GetRuleDefValue (rds.RuleID);
                        break;
                    case RuleDependencyType.RuleFieldValue:
                        sValue += theSolver.GetRuleDefFieldValue (rds.RuleID, rds.RuleFieldName);
                        break;
                }
            }
            return sValue;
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

    /// <summary>
    /// One piece of a dependency value: static text, a whole rule value in angle brackets, or a
    /// rule field written as "rule@field".
    /// </summary>
    public class RuleDependencySegment
    {
        private string  _dependency_string;
        private RuleDependencyType
                        _dependency_type;
        private int     _rule_id;
        private string  _rule_fieldname;

        public RuleDependencySegment (string sValue)
        {
            // An '@' anywhere takes precedence over angle brackets.
            int nPos = sValue.IndexOf ('@');
            if (nPos == -1)
            {
                // A value like "<12>" is passed to RuleUtils.GetRuleID with its brackets kept;
                // sValue[0] requires non-empty input.
                if ((sValue[0] == '<') && (sValue [sValue.Length-1] == '>'))
                {
                    _rule_id = RuleUtils.GetRuleID (sValue);
                    _dependency_type = RuleDependencyType.RuleValue;
                }
                else if (sValue.Length > 0)
                {
                    _dependency_string = sValue;
                    _dependency_type = RuleDependencyType.StaticString;
                }
            }
            else
            {
                // The part before '@' is a rule ID: "controller" in any letter case maps to rule
                // 1, otherwise Convert.ToInt32 parses it and throws on non-numeric text; "5@Width"
                // gives rule 5 and field "Width".
                string s = sValue.Substring (0,nPos).Trim ();
                s = s.ToLower();
                if (s == "controller")
                {
                    _rule_id = 1;
                }
                else
                {
                    _rule_id = System.Convert.ToInt32 (s);
                }
                _rule_fieldname = sValue.Substring (nPos+1).Trim();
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
        public string  RuleFieldName
        {
            get { return _rule_fieldname; }
        }
        public string Value
        {
            get { return _dependency_string; }
        }

    }

}
