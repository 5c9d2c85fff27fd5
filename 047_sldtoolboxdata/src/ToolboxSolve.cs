using System;

namespace sldtoolboxdata
{
    /// <summary>
    /// Class to define a solved ID string
    /// </summary>
    [System.Runtime.InteropServices.Guid("AE18BBA7-502C-4afb-B3AA-F2050B504B64")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ToolboxSolve : IToolboxSolve
    {
        /// <summary>
        /// Local storage
        /// </summary>
        private ConfigElements iConfigElements;
        /// <summary>
        /// The class is COM-visible with no class interface, so COM clients reach it only through
        /// IToolboxSolve. Its fixed Guid identifies it to registered clients.
        /// </summary>
        private UiElements iUiElements;
        private ToolboxFile iToolboxFile;
        private RulesList iRulesList;
        // the ctor sets the attributes of the object by examining the RulesList provided
        /// <summary>
        /// Constructor for the ToolboxSolve class.  The elements are collected from the rules
        /// in the RulesList object.  
        /// </summary>
        /// 
        internal ToolboxSolve(RulesList rulesList)
        {

            // initialise the containers
            iConfigElements = new ConfigElements();
            iUiElements = new UiElements();
            // initialise the properties of the elements:
            iGridValues = rulesList.GridValues;
            // The rules list is kept so that PartNumber can scan it again on every read.
            iToolboxFile = rulesList.ToolboxFile;
            iRulesList = rulesList;
            string sConfigName = string.Empty;
            // Every rule is tested against every branch below, so one rule can add config elements
            // and also set a named value. Later rules overwrite earlier ones.
            foreach (RuleDefBase rule in rulesList)
            {
                if (rule.ShowInPropertyManager)
                {
                    iUiElements.Add(new UiElement(rule));
                }
                // we need to know all config elements when we create a solved file
                if (rule is RuleDef)
                {
                    RuleDef ruleDef = (rule as RuleDef);
                    if (ruleDef.ParameterID.IsParameter(ParameterType.eSize) ||
                        ruleDef.ParameterID.IsParameter(ParameterType.eBaseSize))
                    {
                        // If both a size rule and a base size rule are present, the one later in
                        // the list wins.
                        iSize = ruleDef.CurrentValue;
                    }
                    if (!String.IsNullOrEmpty(ruleDef.FeatureName))
                    {
                        if (ruleDef.FeatureType == ModelFeatureType.eSuppression)
                        {
                            if (ruleDef.OnFeatures != null)
                            {
                                foreach (string s in ruleDef.OnFeatures)
                                {
                                    // Empty names in OnFeatures are skipped rather than turned
                                    // into config elements.
                                    if (!String.IsNullOrEmpty(s))
                                    {
                                        iConfigElements.Add(new ConfigElement(ruleDef, s, "resolved", false));
                                    }
                                }
                            }
                            if (ruleDef.OffFeatures != null)
                            {
                                foreach (string s in ruleDef.OffFeatures)
                                {
                                    // The state strings "resolved" and "suppressed" are passed
                                    // with unit conversion off.
                                    iConfigElements.Add(new ConfigElement(ruleDef, s, "suppressed", false));
                                }
                            }
                        }
                        else
                        {
                            // for eDimension, eConstant and eEquation types
                            iConfigElements.Add(new ConfigElement(ruleDef, ruleDef.FeatureName, ruleDef.CurrentValue, ruleDef.ConvertUnit));
                        }
                    }
                }
                if (rule is RuleDefCustomProperty)
                {
                    RuleDefCustomProperty ruleCP = (rule as RuleDefCustomProperty);
                    // Custom properties reach the configuration only when their definition asks
                    // for a configuration property.
                    if (ruleCP.CustomPropertyDefinition != null && ruleCP.CustomPropertyDefinition.AddAsCfgProperty == true)
                    {
                        if (ruleCP.HasValue && ruleCP.CustomPropertyDefinition != null)
                        {
                            iConfigElements.Add(new ConfigElement(ruleCP, ruleCP.Name, ruleCP.CurrentValue, false));
                        }
                        if (ruleCP.IsMaterial)
                        {
                            // For materials the element's name is the material database and its
                            // value is the material name; the type is then changed to eMaterial.
                            ConfigElement config = new ConfigElement(ruleCP, ruleCP.MaterialDB, ruleCP.MaterialName, false);
                            config.FeatureType = ModelFeatureType.eMaterial;
                            iConfigElements.Add(config);
                        }
                    }
                }
                // CustomConfigName
                if (rule.RuleId == 998)
                {
                    iComment = rule.CurrentValue;
                }
                // configname
                if (rule.RuleId == 999)
                {
                    sConfigName = rule.CurrentValue;
                }
                // baseDesignation
                if (rule.RuleId == 1000)
                {
                    iBaseDesignation = rule.CurrentValue;
                }
                // Designation
                if (rule.RuleId == 1001)
                {
                    iDesignation = rule.CurrentValue;
                }
            }
            
            // An empty configuration name leaves whatever ConfigName the ConfigElements container
            // already had.
            if (!String.IsNullOrEmpty(sConfigName))
            {
                iConfigElements.ConfigName = sConfigName;
            }
        }


        /// <summary>
        /// Gets the string passed to solved file as grid criteria
        /// </summary>
        private string iGridValues;
        public string GridValues
        {
            get
            {
                return iGridValues;
            }
        }
        /// <summary>
        /// Get the string which replaces $CommentFromInterface$ in the "Comment Name" when the file is solved
        /// </summary>
        private string iComment;
        public string Comment
        {
            get
            {
                return iComment;
            }
        }
        /// <summary>
        /// Get the Base Designation
        /// </summary>
        ///
        private string iBaseDesignation;
        public string BaseDesignation
        {
            get
            {
                return iBaseDesignation;
            }
        }
        /// <summary>
        /// Gets the designation
        /// </summary>
        private string iDesignation;
        public string Designation
        {
            get
            {
                return iDesignation;
            }
        }
        /// <summary>
        /// Gets the size when available
        /// </summary>
        private string iSize;
        public string Size
        {
            get
            {
                return iSize;
            }
        }
        
        /// <summary>
        /// Holds a list of key-value pairs used to represent elements updatable in the PropertyManager
        /// </summary>
        public IUiElements UiElements
        {
            get
            {
                return iUiElements;
            }
        }

        /// <summary>
        /// Holds the list of configElements
        /// </summary>
        public IConfigElements ConfigElements
        {
            get
            {
                return iConfigElements;
            }
        }
        #region === Configname ===
        /// <summary>
        /// Based on grid values - we can find the part number - note - length special case handled as explained in code
        /// </summary>
        public IPartNumber PartNumber
        {
            get
            {
                // The result is null when the config elements, the toolbox file or its part number
                // table is missing. It is recomputed on every read.
                if (iConfigElements != null && iToolboxFile != null && iToolboxFile.PartNumbers != null)
                {
                    // For the special length UI, the configuration name coming from the rules
                    // holds the preferred length, so the lookup uses grid values instead.
                    if (iToolboxFile.ApplySpecialLengthUI) // we need grid values as the configname returned by rule for ui length will be Preferred Length
                    {
                        string ruleId = string.Empty;
                        foreach (RuleDefBase rule in iRulesList)
                        {
                            if (rule is RuleDef)
                            {
                                RuleDef ruleDef = (rule as RuleDef);
                                if (ruleDef.LengthParameter == true)
                                {
                                    ruleId = ruleDef.RuleId.ToString();
                                    // Only the first length rule counts. With no length rule, an
                                    // empty rule ID is passed to the lookup.
                                    break;
                                }
                            }
                        }
                        return iToolboxFile.PartNumbers.GetPartNumberByGridValue(this.GridValues, ruleId);
                    }
                    else
                        return iToolboxFile.PartNumbers.GetPartNumberByConfigName(iConfigElements.ConfigName);
                }
                return null;
            }
        }
        #endregion === Configname ===
    }
}
