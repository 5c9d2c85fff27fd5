/*
 * Parses an expression of the form $IF$ case|case $ENDIF$ and returns the value of the first case
 * whose condition holds for a given solver. Each case is 'left=right:value'. Both sides become
 * DisplayValueDefinitions, which are evaluated against the solver and compared as strings.
 */
using System;
using System.Collections.Generic;

namespace sldtoolboxdata
{
	class RuleConditional
	{
		private List<RuleConditionalSegment> _segments;

		public RuleConditional(string sInput)
		{
			string sUpper = "";
			if (sInput.Length > 0)
			{
				// Upper-casing under a forced English culture makes the marker search
				// culture-independent. The offsets found in the copy are then used to cut the case
				// text from the original input.
				using (new ForceEnglishCulture())
				{
					sUpper = sInput.ToUpper();
				}
			}
			int start = sUpper.IndexOf("$IF$");
			int end = sUpper.IndexOf("$ENDIF$");
			start += 4; //put past the $IF$
			string sCaseValue = sInput.Substring(start, end - start);
			string sCaseTrimmed = sCaseValue.Trim();
			string[] sCaseArray = sCaseTrimmed.Split('|');
			_segments = new List<RuleConditionalSegment>();
            foreach (string sCase in sCaseArray)
            {
                _segments.Add(new RuleConditionalSegment(sCase));
            }

		}

		/// <summary>
		/// Cases are tried in written order. An empty string is returned when none matches.
		/// </summary>
		public string Solve(ToolboxSolver theFastener)
		{
			foreach (RuleConditionalSegment rcs in _segments)
			{
				if (rcs.Evaluate(theFastener))
				{
					return rcs.Value;
				}
			}
			return "";
		}

		/// <summary>
		/// True when any case value contains both '[' and ']', in any order.
		/// </summary>
		public bool HasFieldReference
		{
			get
			{
				foreach (RuleConditionalSegment rcs in _segments)
				{
					if (rcs.Value.Contains("[") && rcs.Value.Contains("]"))
					{
						return true;
					}
				}
				return false;

			}
		}
	}
	class RuleConditionalSegment
	{
		private DisplayValueDefinition _leftside;
		private DisplayValueDefinition _rightside;

		private RuleConditionalComparison _comparison_type;

		private string _left;
		private string _right;
		private string _value;

		public RuleConditionalSegment(string sInput)
		{
			// Only the first two colon-separated parts are used, so text after a second ':' is
			// dropped.
			string[] sSingle = sInput.Split(':');
			string sCompare = sSingle[0].Trim();
			this._value = sSingle[1];//this part can have grid and field references
			_comparison_type = RuleConditionalComparison.Error;
			// A case without '=' stays Error, and Evaluate returns false for it.
			if (sCompare.Contains("="))
			{
				_comparison_type = RuleConditionalComparison.Equal;
				_left = StringUtil.LeftOf(sCompare, '=').Trim();
				_right = StringUtil.RightOf(sCompare, '=').Trim();
			}

			_leftside = new DisplayValueDefinition(_left);
			_rightside = new DisplayValueDefinition(_right);
		}

		public bool Evaluate(ToolboxSolver theFastener)
		{
			bool bRet = false;
			RuleConditionalComparison e = _comparison_type;
			switch (e)
			{
				case RuleConditionalComparison.Equal:
					{
						string sLeft = _leftside.Evaluate(theFastener);
						string sRight = _rightside.Evaluate(theFastener);
						if (sLeft == sRight)
						{
							bRet = true;
						}
					}
					break;

			}
			return bRet;


		}

		public RuleConditionalComparison ComparisonType
		{
			get
			{
				return _comparison_type;
			}
		}
		public string Value
		{
			get
			{
				return _value;
			}
		}

	}
}
