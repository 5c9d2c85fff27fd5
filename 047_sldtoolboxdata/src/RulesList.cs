using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Data.SqlTypes;

namespace sldtoolboxdata
{

	#region Rules List

	/// <summary>
	/// The list of rules that define the configurable options of 
	/// a file.  Can solve upon fullfilling parameters returning
	/// the resulting part configuration.
	/// </summary>
	public class RulesList : IEnumerable
	{

		#region Public Methods

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public RulesList(ToolboxFile tFile, ToolboxSolver theSolver)
		{
			iToolboxItem = tFile;
			DataTable dt = tFile.ItemDataSet.Tables["config"];
			foreach (DataRow dr in dt.Rows)
			{
				Add(new RuleDef(dr, this, theSolver));
			}
			// This must follow the config rows and come before the custom property rules, because
			// it casts every rule in the list to RuleDef.
			SetupSpecialLengthUI();

			// Add the Custom Properties that are defined for this type of
			// component as part of the rules list.
			iAddCustomPropertyRules(tFile.CustomPropertyDefinitions, theSolver);
			// Columns are numbered last so that the inserted custom property rules are counted in
			// list order.
			iInitColumns();
		}

		/// <summary>
		/// Assignes the values for all of the grid and name columns that should
		/// be displayed in the configuration table UI.
		/// </summary>
		private void iInitColumns()
		{
			int nColumnNumber = 0;
			foreach (RuleDefBase rdb in _rules_list) 
			{
				if (rdb.ShowInConfigTable)
				{
					if (rdb is RuleDefCustomProperty)
					{
						RuleDefCustomProperty rdbCustomProperty = rdb as RuleDefCustomProperty;
						// A custom property rule gets a column only when it is not an Edit, has no
						// definition, or is stored as a configuration property without a new
						// configuration per value. Column numbers stay contiguous over the rules
						// that get one.
						if (rdbCustomProperty.DisplayType != RuleDisplayTypeEnum.Edit ||
							rdbCustomProperty.CustomPropertyDefinition == null ||
							(!rdbCustomProperty.CustomPropertyDefinition.NewCfgPerValue &&
							rdbCustomProperty.CustomPropertyDefinition.AddAsCfgProperty))
						{
							rdb.ColumnNumber = nColumnNumber++;
						}
					}
					else 
					{
						rdb.ColumnNumber = nColumnNumber++;
					}
				}
			}
		}

		/// <summary>
		/// This method solves all of the rules in the Rule List.  Should be
		/// called after a ResolveRuleChange returns eOk.  Systematically
		/// goes through all the configurable options in order attempting
		/// to find a valid part.
		/// </summary>
		/// <returns>errCannotBeFound, errNeedMoreParameters or errOk</returns>
		public ErrorEnums SolveAllRules(int nAfterRuleID, string sGridValues, ref string sErrorMessage)
		{
			ErrorEnums theError = ErrorEnums.eOk;

			// If there are grid values then we are restoring the UI state based upon
			// the passed in values.
			GridValues newGridValues = null;
			if (!string.IsNullOrEmpty(sGridValues))
				newGridValues = new GridValues(sGridValues);

			// Before each solve runs it advances the value to the next available
			// value, starting at the beginning
			foreach (RuleDefBase rdb in _rules_list)
			{
				// Rules with an ID at or below nAfterRuleID keep their current values; passing 0
				// re-solves every rule with a positive ID.
				if (rdb.RuleId > nAfterRuleID)
				{
					// Solve this grid item.  When we are restoring a state create a new
					// default value.  Otherwise we will let Solve determine the default.
					theError = rdb.Solve(ref sErrorMessage, iGetSolveValueMethod(rdb),
						iGetDefaultValue(newGridValues, rdb), true);
					// Solving stops at the first failing rule, so later rules keep whatever values
					// they held before.
					if (theError != ErrorEnums.eOk)
						break;
				}
			}

			// For the items that display the toolbox part comment, update the value to
			// what is stored for this specific part (instead of what is stored in the
			// rule).  The comment configuration item was moved from the configuration
			// name rule (RuleID == 999) to its own rule item (RuleID == 998).  Still need
			// to handle this case to remain backward compatible.
			iUpdateCommentValue();

			// Get the custom property values for any custom properties that have
			// the FillWithoutVariation set. This custom property executes during the initial
			// component insertion (describeComponentInsertVariables), so need to get these
			// value before it runs.
			iUpdateCustomPropertyRuleValues(nAfterRuleID);

			// If Eok, we have a valid structure
			return theError;
		}

		/// <summary>
		/// Gets the default value from a saved VariationValues string
		/// for the requested rule.
		/// </summary>
		private string iGetDefaultValue(GridValues gv, RuleDefBase rdb)
		{
			if (gv == null)
				return null;
			else
				return gv.ItemValue(rdb);
		}

		/// <summary>
		/// Gets the solve value method that should be used for the requested rule.
		/// </summary>
		private SolveValueMethod iGetSolveValueMethod(RuleDefBase rdb)
		{
			// Under eRestoreSome, the configuration name rule (999) is solved without a default so
			// that it is derived from the other rules.
			if (iRestoreMode == RestoreMode_e.eRestoreSome && rdb.RuleId == 999)
				return SolveValueMethod.eUseNone;
			else
				return SolveValueMethod.eUseDefaultValue;
		}

		/// <summary>
		/// This method will configure the base size of the control for
		/// an incoming string.
		/// </summary>
		public ErrorEnums SolveForSize(string sSize, string sGridValues)
		{
			ErrorEnums eSolveResult = ErrorEnums.eSizeNotFound;

			// Restore to valid rules
			RestoreMode = RestoreMode_e.eRestoreSome;

			// eSize is preferred; eBaseSize is only the fallback when no eSize rule exists.
			RuleDef rdbSearch = FindByParameterType(ParameterType.eSize);
			if (rdbSearch == null)
				rdbSearch = FindByParameterType(ParameterType.eBaseSize);
			if (rdbSearch != null)
			{
				string sErrorMsg = string.Empty;
				eSolveResult = SolveAllRules(0, sGridValues, ref sErrorMsg);

				// Each pass compares the size rule (case-insensitively) and then advances the
				// controller, re-solving only the rules after the size rule. The loop ends on a
				// match, on the last controller value or on a solve error.
				while (eSolveResult == ErrorEnums.eOk)
				{
					if (string.Compare(rdbSearch.CurrentValue, sSize, true) == 0)
						return ErrorEnums.eOk;

					if (!IncrementController())
						return ErrorEnums.eSizeNotFound;

					eSolveResult = SolveAllRules(rdbSearch.RuleId, sGridValues, ref sErrorMsg);
				}
			}
			return eSolveResult;
		}

		/// <summary>
		/// This method will configure the pieces of the structure to match
		/// the part configuration setforth in the arguments.  The result may
		/// not exist.
		/// </summary>
		public ErrorEnums SolveForSizeAndLength(string sSize, double nLength,
			bool bGreaterLengthNeeded, string sGridValues)
		{
			ErrorEnums eSolveResult = ErrorEnums.eSizeNotFound;
			eSolveResult = SolveForSize(sSize, sGridValues);

			// Bring up the length and configure accordingly.
			if (eSolveResult == ErrorEnums.eOk)
				eSolveResult = SolveForLength(nLength, bGreaterLengthNeeded, sGridValues);

			return eSolveResult;
		}

		/// <summary>
		/// Configures the pieces of the structure according to the length.
		/// </summary>
		public ErrorEnums SolveForLength(double nLength, bool bGreaterLengthNeeded, string sGridValues)
		{
			// Restore to valid rules
			RestoreMode = RestoreMode_e.eRestoreSome;

			// Find the length parameter ID of type BoltLength or PinLength
			ParameterType eLengthType = ParameterType.eBoltLength;
			if (iToolboxItem.ComponentType == ToolboxComponentType.Pin)
				eLengthType = ParameterType.ePinLength;

			RuleDef rdbLength = FindByParameterType(eLengthType);

			// For the thread tapping bolt the length parameter type is BoltLength 
			// but the thread length is PinLength
			if (rdbLength == null)
				rdbLength = GetLengthParameter();

			// Find the length we are searching for
			double nFoundLength = 999.99;
			if (bGreaterLengthNeeded)
				nFoundLength = 0;

			// Record a solve error.
			string sErrorMsg = string.Empty;

			// Locale independent parsing
			CultureInfo ci = new CultureInfo("en-US");

			iRestoreMode = RestoreMode_e.eRestoreSome;

			if (rdbLength != null)
			{
				// Start by moving from the max length to next,
				// down.  This is to prevent having only the longest
				// sized component be chosen.
				nFoundLength = double.Parse(rdbLength.CurrentValue, ci.NumberFormat);
				while (nFoundLength > nLength)
				{
					// The loop ends when the first value is reached, the length matches
					// within 0.0001, or a previous-value move fails.
					if (rdbLength.AtFirstValue || Math.Abs(nFoundLength - nLength) < .0001)
						break;

					// If bool says to stay then break out!
					if (rdbLength.MoveToPreviousValue())
					{
						nFoundLength = double.Parse(rdbLength.CurrentValue, ci.NumberFormat);
					}
					else
						break;
				}


				// Now check after the default min.
				while (true)
				{
					nFoundLength = double.Parse(rdbLength.CurrentValue, ci.NumberFormat);
					if (Math.Abs(nFoundLength - nLength) < .0001)
						break;

					// When a greater length is not needed this settles on the longest value not
					// above nLength. With values 10, 12, 16 and nLength 14, it steps up from 10 to
					// 16, then back to 12.
					if (!bGreaterLengthNeeded)
					{
						if (nFoundLength > nLength)
						{
							if (!rdbLength.AtFirstValue)
							{
								if (!rdbLength.MoveToPreviousValue())
									return ErrorEnums.eSizeNotFound;
							}
							break;
						}
						else if (nFoundLength <= nLength)
						{
							if (!rdbLength.AtLastValue)
							{
								if (!rdbLength.MoveToNextValue())
									return ErrorEnums.eSizeNotFound;
							}
							else
								break;
						}
					}
					else
					{
						// When a greater length is needed this settles on the first value above
						// nLength. With values 10, 12, 16 and nLength 14, it stops at 16; if every
						// value is below, it stops at the last one.
						if (nFoundLength > nLength)
						{
							break;
						}
						else
						{
							if (!rdbLength.AtLastValue)
							{
								if (!rdbLength.MoveToNextValue())
									return ErrorEnums.eSizeNotFound;
							}
							else
								break;
						}
					}
				}
				// Only rules after the length rule are re-solved so that the chosen length is kept
				// while its dependants follow it.
				return SolveAllRules(rdbLength.RuleId, sGridValues, ref sErrorMsg);
			}

			return ErrorEnums.eOk;
		}

		/// <summary>
		/// This method will solve to a diameter and a length for a given set of parameters
		/// including a connection type.
		/// </summary>
		public ErrorEnums SolveForDiameterAndLength(double nDiameter, double nLength, bool bGreaterLengthNeeded,
			bool bInsideDiameter, string sGridValues)
		{
			// Restore to valid rules
			RestoreMode = RestoreMode_e.eRestoreSome;

			ErrorEnums eSolveResult = SolveForDiameter(nDiameter, bInsideDiameter, sGridValues);
			if (eSolveResult == ErrorEnums.eOk)
				eSolveResult = SolveForLength(nLength, bGreaterLengthNeeded, sGridValues);

			return eSolveResult;
		}

		/// <summary>
		/// This method solves for to a diameter value in the configuration list
		/// and marches upward if bInsideDiameter is true.
		/// </summary>
		/// <SPARAM NAME="nDiameter">The value we are solving to.</SPARAM>
		/// <SPARAM NAME="bInsideDiameter">True if it is inside, false if it is the outside diameter.</SPARAM>
		/// <returns>eSizeNotFoundForDiameter or eOk</returns>
		public ErrorEnums SolveForDiameter(double nDiameter, bool bInsideDiameter, string sGridValues)
		{
			// Assumes we are going in threaded diameters!
			bool bBoltGreaterOrEqual = false;
			bool bCounterSunk = false;

			if (bInsideDiameter == true)
			{
				if (iToolboxItem.ComponentType == ToolboxComponentType.Bolt
					|| iToolboxItem.ComponentType == ToolboxComponentType.CountersunkBolt)
					bBoltGreaterOrEqual = true;
			}
			else
			{
				if (iToolboxItem.ComponentType == ToolboxComponentType.Washer)
					bCounterSunk = true;
			}

			ErrorEnums eStructureSuccess = ErrorEnums.eSizeNotFoundForDiameter;

			// Restore to valid rules
			RestoreMode = RestoreMode_e.eRestoreSome;

			RuleDef rdbDiameterValue = FindByParameterType(bInsideDiameter ?
				ParameterType.eInside :
				ParameterType.eOutside);

			if (rdbDiameterValue != null)
			{
				// Both the rule and its ID come from the first rule flagged as Controller; if none
				// is flagged, the ID is -1 and the rule is null.
				RuleDef rdbController = FindById(GetControllerID()) as RuleDef;
				int nControllerID = GetControllerID();

				// Start from the beginning and work our way up from there
				string sErrorMsg = string.Empty;
				// The diameter search always starts from the first controller value with no saved
				// grid values, so every size is tried in order from the smallest.
				eStructureSuccess = SolveAllRules(0, string.Empty, ref sErrorMsg);

				int nLoopCounter = 0;
				// Locale independent parsing
				CultureInfo ci = new CultureInfo("en-US");
				double nFoundDiameter = 999.99;
				while (eStructureSuccess == ErrorEnums.eOk)
				{
					try
					{
						nFoundDiameter = double.Parse(rdbDiameterValue.CurrentValue, ci.NumberFormat);
					}
					catch (System.FormatException)
					{
						return ErrorEnums.eSizeNotFoundForDiameter;
					}

					if (!bInsideDiameter)
					{
						if (bCounterSunk)
						{
							// For a washer which is counterbored outside diameter has to be greater than provided
							// value.
							if (nFoundDiameter > nDiameter
								&& Math.Abs(nFoundDiameter - nDiameter) >= .0001)
							{
								return ErrorEnums.eOk;
							}
						}
						else
						{
							// For a washer which is not counterbored outside diameter has to be greater or
							// equal as the provided value.
							if (nFoundDiameter >= nDiameter)
								return ErrorEnums.eOk;
							// Or equal to but not equal to min dia, so within rounding error
							if (Math.Abs(nFoundDiameter - nDiameter) < .0001)
								return ErrorEnums.eOk;
						}
					}
					else
					{
						// For a bolt head which is not counterbored, inside diameter has to be greater than provided
						// value.
						if (nLoopCounter == 0 && nFoundDiameter >= nDiameter
							&& (bBoltGreaterOrEqual || Math.Abs(nFoundDiameter - nDiameter) >= .0001))
						{
							return ErrorEnums.eSizeNotFoundForDiameter;
						}

						bool bSearchUp = false;
						// We are SearchUP if in the Cage Case -and- we have greater or equal 
						// value OR if we aren't in the CageCase and we are greater than we
						// need but not equal
						if (bBoltGreaterOrEqual)
						{
							// Or equal to but not equal to min dia, so within rounding error
							if (Math.Abs(nFoundDiameter - nDiameter) < .0001)
								bSearchUp = true;
							else if (nFoundDiameter >= nDiameter)
								bSearchUp = true;
						}
						else
						{
							// Greater than or equal
							if (Math.Abs(nFoundDiameter - nDiameter) < .0001)
								return ErrorEnums.eOk;
							// Greater than Value
							if (nFoundDiameter > nDiameter)
								bSearchUp = true;
						}


						// Both the step back and the re-solve run after the controller has moved,
						// and they only re-solve rules after the controller so the chosen size is
						// kept.
						if (bSearchUp == true)
						{
							// Go back one
							if (!rdbController.AtFirstValue)
							{
								if (!DecrementController())
									return ErrorEnums.eSizeNotFoundForDiameter;
							}

							// Solve and return
							eStructureSuccess = SolveAllRules(nControllerID, sGridValues, ref sErrorMsg);
							return eStructureSuccess;
						}
						// At the last controller value with a diameter still below the target,
						// that largest size is accepted instead of failing.
						if (rdbController.AtLastValue)
						{
							if (nFoundDiameter < nDiameter)
							{
								// Solve for this last value
								return SolveAllRules(nControllerID, sGridValues, ref sErrorMsg);
							}
						}
					}

					if (!IncrementController())
					{
						return ErrorEnums.eSizeNotFoundForDiameter;
					}
					eStructureSuccess = SolveAllRules(nControllerID, sGridValues, ref sErrorMsg);
					nLoopCounter++;
				}
			}
			return eStructureSuccess;
		}

		/// <summary>
		/// Gets the Index of the controller.
		/// </summary>
		public int GetControllerID()
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd.Controller)
				{
					return rd.RuleId;
				}
			}
			return -1;
		}

		/// <summary>
		/// Decrements the controller.
		/// </summary>
		public bool DecrementController()
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd.Controller)
				{
					return rd.MoveToPreviousValue();
				}
			}
			return false;
		}

		/// <summary>
		/// Increments the controller (goes to the next element).
		/// </summary>
		public bool IncrementController()
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd.Controller)
				{
					return rd.MoveToNextValue();
				}
			}
			return false;
		}
		#endregion


		#region Modifiers

		/// <summary>
		/// Resolves changes in structure configuration (non-rule changes)
		/// </summary>
		/// <param name="nRuleID">The rule ID of this rule.</param>
		/// <param name="sNewValue">The new value.</param>
		public ErrorEnums Resolve(int nRuleID, string sNewValue, ref string sErrorMessage)
		{
			ErrorEnums bRes = ErrorEnums.eOk;

			// The following 2 variables are used to solve based
			// on previously *set* values.  This is not the default
			// behavior - but a specific one which overrides default
			// behaviors of the rules.
			bool bInitialized = false;

			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd.RuleId == nRuleID)
				{
					// An empty value is rejected unless the rule allows one, and the list is left
					// unchanged.
					if (string.IsNullOrEmpty(sNewValue) && !rd.CanHaveEmptyValue())
					{
						return ErrorEnums.eErrInputEmptyOrInvalid;
					}
					bInitialized = true;

					// Set the CurrentValue *before* solving rules.
					rd.CurrentValue = sNewValue;
				}
				else if (bInitialized)
				{
					bRes = rd.Solve(ref sErrorMessage, SolveValueMethod.eUseOldValue, null, true);
					if (bRes != ErrorEnums.eOk)
						break;
				}
			}

			// Update custom properties with values stored with configuration
			iUpdateCustomPropertyRuleValues(nRuleID);
			return bRes;
		}

		/// <summary>
		/// Looks for any rules that display the part comment ('<$PART_COMMENT$>' in the value)
		/// and updates those items to the correct comment for this specific part configuration.
		/// This is used for insert, init and changing the value of the configuration dropdown.
		/// </summary>
		private void iUpdateCommentValue()
		{
			// Part numbers may not exist if component has been marked dirty
			if (iToolboxItem.PartNumbers.Count > 0)
			{
				RuleDef rdbConfigurationName = FindById(999) as RuleDef;
				if (rdbConfigurationName == null)
					return;
				// The stored grid values of the part with the current configuration name supply
				// the per-part comment from rule 998.
				PartNumber pn = (PartNumber)iToolboxItem.PartNumbers.GetPartNumberByConfigName(rdbConfigurationName.CurrentValue);
				if (pn != null)
				{
					GridValues gridValues = new GridValues(pn.GridValues);
					// First check to see if we have a separate comment value stored for this part
					// and if so, store it in the rdb.
					string strComment = gridValues.ItemValue("998");
					if (!string.IsNullOrEmpty(strComment))
					{
						RuleDef rdbComment = FindById(998) as RuleDef;
						if (rdbComment != null)
							rdbComment.CurrentValue = strComment;
					}
				}
			}
		}

		/// <summary>
		/// Finds and updates custom property rules where custom property values
		/// are associated with the configuration. Should be called after any configuration
		/// update on the grid - insert, init, dropdown selection, etc.
		/// </summary>
		/// <param name="nAfterRuleID"></param>
		internal void iUpdateCustomPropertyRuleValues(int nAfterRuleID)
		{
			// This should not happen - but safer string comparison in any case
			if (iToolboxItem.Solver.ConfigCustomPropertyValues == null)
				return;
			RuleDef rdbConfigurationName = FindById(999) as RuleDef;
			// This should not happen either, same case as above
			if (rdbConfigurationName == null)
				return;
			string sCfgValue = string.Empty;
			foreach (RuleDefBase rdb in _rules_list) 
			{
				if (rdb.RuleId > nAfterRuleID)
				{
					if (rdb is RuleDefCustomProperty)
					{
						RuleDefCustomProperty rdbCustomProperty = rdb as RuleDefCustomProperty;
						if (rdbCustomProperty.CustomPropertyDefinition != null &&
							rdbCustomProperty.CustomPropertyDefinition.Type == CustomPropertyType.eText &&
							! rdbCustomProperty.CustomPropertyDefinition.NewCfgPerValue)
						{
							// Look for a value stored with this configuration
							if (iToolboxItem.Solver.ConfigCustomPropertyValues.GetConfigCustomPropertyValue(rdbConfigurationName.CurrentValue, rdbCustomProperty.Name, ref sCfgValue))
							{
								// Update the default value
								rdbCustomProperty.CurrentValue = sCfgValue;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Finds the index of a rule that has a RuleID above the specificed
		/// one so that the new rule can be inserted here.
		/// </summary>
		/// <param name="ruleId"></param>
		/// <returns></returns>
		internal int FindRuleListIndex(int ruleId)
		{
			int nIndex = 0;
			foreach (RuleDefBase rdb in _rules_list) 
			{
				if (rdb.RuleId >= ruleId)
					break;
				nIndex++;
			}
			return nIndex;
		}

		#endregion
		
		#region Collection

		/// <summary>
		/// Adds a rule for each custom property definition to this list.  Should
		/// be called by the constructor of the RulesList after the rules
		/// from config have been added.
		/// </summary>
		private void iAddCustomPropertyRules(CustomPropertyDefinitions cprops, ToolboxSolver solver)
		{
			if (cprops == null || cprops.Items == null)
				return;

			// Add a rule for each Custom Property
			int nCustomPropertyRuleId = 0;
			foreach (CustomPropertyDefinition cpDef in cprops)
			{
				RuleDefCustomProperty rdCustomProperty = new RuleDefCustomProperty(cpDef, nCustomPropertyRuleId++, this);
				if (_rules_list == null)
					_rules_list = new List<RuleDefBase>();
				// Inserting by ID keeps the list ordered by rule ID, which the "after rule ID"
				// solve loops depend on.
				_rules_list.Insert(FindRuleListIndex(rdCustomProperty.RuleId), rdCustomProperty);
				// If custom properties are added with each variation then we need another
				// rule to store the value - this is in addition to the rule to display the UI
				if (cpDef.NewCfgPerValue)
				{
					if (cpDef.Type == CustomPropertyType.eChoiceList)
					{
						// For choice lists add an extra rule to capture the typed value, if needed
						rdCustomProperty = new RuleDefCustomProperty(rdCustomProperty, nCustomPropertyRuleId++);
						_rules_list.Insert(FindRuleListIndex(rdCustomProperty.RuleId), rdCustomProperty);
					}

					// Adding custom properties with each configuration - add a
					// suffix for the rule so that the default value will show what has already
					// been set.
					RuleDef rdConfigurationName = FindById(999) as RuleDef;
					// Rule 999 comes from the config table, which may have no rows.
					if (rdConfigurationName != null)
						rdConfigurationName.DisplayValueDefinitions.AddCustomPropertySuffix(rdCustomProperty.RuleId);
				}
			}
		}

		/// <summary>
		/// Let's you know before Resolving or Solving, the
		/// values that you have.
		/// </summary>
		/// <returns>True if all values have appropriate settings..</returns>
		public bool IsValid(ref string sErrorMessage)
		{
			if (_rules_list == null)
				return false;
			else
			{
				foreach (RuleDefBase rd in _rules_list)
				{
					if (!rd.IsValid(ref sErrorMessage))
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Adds a new rule definition to the rules list.  Other than the
		/// assignment operator this is the *only* way you can do so.
		/// </summary>
		/// <param name="rd">The RuleDef to add.</param>
		internal void Add(RuleDef rd)
		{
			if (_rules_list == null)
				_rules_list = new List<RuleDefBase>();

			// First check that we don't already have one with this rule
			// ID.  We do this so that we are safe when adding multiple
			// RulesList objects together.
			foreach (RuleDefBase _rd in _rules_list)
			{
				if (_rd.RuleId == rd.RuleId)
					return;
			}
			_rules_list.Add(rd);
		}

		/// <summary>
		/// Adds a RuleDef item to the beginning of the list.  This is used
		/// only for the 'Config' column in the Configuration Table.  Every
		/// rows has this one first item.
		/// </summary>
		/// <param name="rdItem"></param>
		internal void InsertAtBeginning(RuleDef rdItem)
		{
			if (_rules_list == null)
				_rules_list = new List<RuleDefBase>();

			// This bypasses the duplicate ID check in Add and puts the rule ahead of the ID
			// ordering.
			_rules_list.Insert(0, rdItem);
		}

		/// <summary>
		/// Enumerator of all of the objects.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return _rules_list.GetEnumerator();
		}

		/// <summary>
		/// Gets the count of the objects in the list.
		/// </summary>
		public int Count
		{
			get
			{
				if (_rules_list == null)
					return 0;
				else
					return _rules_list.Count;
			}
		}

		/// <summary>
		/// Find a RuleDef by object by the rule id.  Return null if not found.
		/// </summary>
		/// <param name="ruleId">Rule Identifier.</param>
		public RuleDefBase FindById(int ruleId)
		{
			// This throws if no rule was ever added, because the list is still null then.
			return _rules_list.Find(delegate(RuleDefBase rd) { return rd.RuleId == ruleId; });
		}

		/// <summary>
		/// Find a RuleDef by object by the rule name.  Return null if not found.
		/// </summary>
		/// <param name="sRuleName">Rule name.</param>
		public RuleDefBase FindByName(string sRuleName)
		{
			return _rules_list.Find(delegate(RuleDefBase rd) { return rd.Name == sRuleName; });
		}

		/// <summary>
		/// Finds a rule based upon its type, all need to be unique.
		/// </summary>
		/// <param name="eParamType">The rule type we are looking for.</param>
		public RuleDef FindByParameterType(ParameterType eParamType)
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd is RuleDef)
				{
					RuleDef rdCur = rd as RuleDef;
					if (rdCur.ParameterID.IsParameter(eParamType))
						return rdCur;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds a rule that has the LengthParameter attribute set to true.
		/// </summary>
		public RuleDef GetLengthParameter()
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd is RuleDef)
				{
					RuleDef rdCur = rd as RuleDef;
					if (rdCur.LengthParameter)
						return rdCur;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the grid values that should be stored with this configuration.  This
		/// string is the '^' delimited list of all the (rule, value) pairs, kind of
		/// the value portion of an row in the grid.
		/// </summary>
		public string GridValues
		{
			get
			{
				string str = string.Empty;
				char chDelim = '^';
				// Every rule writes its SaveValue, so the order matches the list order. An empty
				// first SaveValue is dropped without a delimiter, and that shifts the positions of
				// later values.
				foreach (RuleDefBase rdb in _rules_list)
				{
					if (!string.IsNullOrEmpty(str))
					{
						str += chDelim;
					}
					str += rdb.SaveValue;
				}
				return str;
			}
		}

		#endregion

		#region Member Variable Properties

		/// <summary>
		///  Get an object by its index in the list.
		/// </summary>
		/// <param name="nCurrentRuleIndex">Rule index.</param>
		internal RuleDefBase Item(int nCurrentRuleIndex)
		{
			return _rules_list[nCurrentRuleIndex];
		}

		#endregion

		#region Special Length UI Item Management

		///<summary>
		/// Look for special length rule UI, setup list if found.
		///</summary>
		public void SetupSpecialLengthUI()
		{
			_specialLengthRuleUI_list = null;
			if (_rules_list == null) return;

			RuleDef rd;
			for (int i = 0; i < _rules_list.Count; ++i)
			{
				// Each rule is cast to RuleDef, so a custom property rule in the list here would
				// throw.
				rd = (RuleDef)_rules_list[i];
				if(rd.DisplayType == RuleDisplayTypeEnum.Edit) // RuleID == 999 hits this
				{
					// Once a Length edit rule is found, later Edit rules are only added when they
					// are the configuration name rule (999).
					if(_specialLengthRuleUI_list != null)
					{
						if(rd.RuleId == 999)
						{
							_specialLengthRuleUI_list.Add(rd.ColumnName);
						}
					}
					else
					{ // Check to see if the rule if a Bolt Length controller
					  // with control type edit (no dependencies) and is not a
					  // readonly edit control type.
						if (rd.ColumnName.Equals("Length", StringComparison.CurrentCultureIgnoreCase) &&
							rd.Dependencies == null && rd.Dependencies == null)
						{
							_specialLengthRuleUI_list = new List<string>();
							_specialLengthRuleUI_list.Add(rd.ColumnName);
						}
					}
				}
			} 
		}

		///<summary>
		/// returns RuleDefBase list of special length rule UI.
		///</summary>
		public List<string> GetSpecialLengthUIList { get { return _specialLengthRuleUI_list; } }

		///<summary>
		/// true if current toolbox file has special length UI, false if not.
		///</summary>
		public bool HasSpecialLengthUIList
		{
			get { if(GetSpecialLengthUIList != null) return true; else return false; }
		}
	
		#endregion

		#region Dump To File

		/// <summary>
		/// Method to dump data to file.
		/// </summary>
		/// <param name="tw">Data to be written to file.</param>
		public void DumpToFile(System.IO.TextWriter tw)
		{
			foreach (RuleDefBase rd in _rules_list)
			{
				if (rd is RuleDef)
				{
					RuleDef rdCur = rd as RuleDef;
					if (!rdCur.ConvertUnit)
						tw.WriteLine("No unit conversion: " + rdCur.FeatureName);
				}
			}
		}

		#endregion

		#region Lowest Layer - Never Touch

		/// <summary>
		/// C# 2.0 "generic" collection of rule defintiion classes.
		/// </summary>
		List<RuleDefBase> _rules_list;
		List<string> _specialLengthRuleUI_list;
		private ToolboxFile iToolboxItem;
		private RestoreMode_e iRestoreMode = RestoreMode_e.eRestoreSome;
		#endregion

		#region Properties

		public ToolboxFile ToolboxFile
		{
			get
			{
				return iToolboxItem;
			}
		}

		public RestoreMode_e RestoreMode
		{
			get
			{
				return iRestoreMode;
			}
			set
			{
				iRestoreMode = value;
			}
		}

		#endregion
	}

	#endregion
}
