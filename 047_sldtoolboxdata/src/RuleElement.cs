/*
 * Carries one rule's values for COM callers. The rule id, controller flag and current value are
 * copied from the RuleDefBase at construction. The parameter type is read from the parameter of a
 * RuleDef and otherwise left at its default. Later changes to the RuleDefBase do not reach this
 * object. ConfigElement derives from it and overwrites Value and ParameterType after this
 * constructor runs.
 */
using System;
using System.Runtime.InteropServices;

using SolidWorks.Interop.sldworks;


namespace sldtoolboxdata
{
    /// <summary>
    /// Summary description for RuleElement.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true),GuidAttribute("B93B79CA-925F-45ba-AAD6-22561106D156")]
    public class RuleElement : IRuleElement
    {
        String iCurrentValue;
        int iID;
        bool iIsController;
        ParameterType iParameterType;

        public RuleElement(RuleDefBase rdb)
        {
            iID = rdb.RuleId;
            if (rdb is RuleDef)
            {
                RuleDef rd = (rdb as RuleDef);
                iParameterType = rd.ParameterID.MainParameterType;
            }
            iIsController = rdb.Controller;
            iCurrentValue = rdb.CurrentValue;
        }

        #region Com Interface

        public int ID
        {
            get{return iID;}
            set{iID = value;}
        }
        public String Value
        {
            get{return iCurrentValue;}
            set{iCurrentValue = value;}
        }
        public ParameterType ParameterType
        {
            get{return iParameterType;}
            set{iParameterType = value;}
        }
        public bool IsController
        {
            get{return iIsController;}
            set{iIsController = value;}
        }
        #endregion
    }
}
