/*
 * Defines plain data holders for part records (old and new grid, parameter and configuration
 * values, filenames, locations and standard details) and a class that turns custom property rules
 * in a database into the property list for one fastener. The constructor of CustomPropsInDatabase
 * reads property definitions and keeps the apply-to rules that name a known definition, taking
 * custom-value rules first and then the rest. It then drops definitions that no rule uses, loads
 * their values and drops list-type definitions left without values. GetCustomPropertiesForItem
 * only reads the two lists the constructor built, and it returns null when no rule was kept.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using sldtoolboxdata;
using Xceed.Zip;
using Xceed.FileSystem;

namespace ralrovik
{
    /// <summary>
    /// Pairs a standard with a table name. Both fields are public and are set once by the
    /// constructor.
    /// </summary>
    public class globalTable
    {
        public string iStandard;
        public string iTable;

        public globalTable(string sStandard, string sTable)
        {
            iStandard = sStandard;
            iTable = sTable;
        }
    }

    public class dupFileSpec
    {
        public string iPartNumberID;
        public string iMasterPartNumberID;
        public string iMasterFilename;
        public string iNewFilename;

        /// <summary>
        /// The master part number comes first in the argument list, while the field order puts the
        /// part number first, so callers must pass the master ID before the new part's ID.
        /// </summary>
        public dupFileSpec(string sMasterPartNumberID, string sPartNumberID, string sMasterFilename, string sNewFilename)
        {
            iPartNumberID = sPartNumberID;
            iMasterPartNumberID = sMasterPartNumberID;
            iMasterFilename = sMasterFilename;
            iNewFilename = sNewFilename;
        }
    }
    /// <summary>
    /// The part number ID has no getter and is read through the public field.
    /// </summary>
    public class partWasherData
    {
        public string tfPartNumberid;
        public string tfOldGridNumber;
        public string tfTableName;

        public partWasherData(string sPartnumberId, string soldGridNumber, string stableName)
        {
            tfPartNumberid = sPartnumberId;
            tfOldGridNumber = soldGridNumber;
            tfTableName = stableName;
        }
        public string getOldGridNumber()
        {
            return tfOldGridNumber;
        }
        public string getTableName()
        {
            return tfTableName;
        }
    }

    /// <summary>
    /// Keeps a part's parameter ID before and after duplication. The part number ID is only
    /// reachable through its public field.
    /// </summary>
    public class partparmeterIdData
    {
        public string tfPartNumberid;
        public string tfOldParmterId;
        public string tfNewParamterId;

        public partparmeterIdData(string sPartnumberId, string sOldParamterId, string sNewParamterId)
        {
            tfPartNumberid = sPartnumberId;
            tfOldParmterId = sOldParamterId;
            tfNewParamterId = sNewParamterId;
        }
        public string getOldParameterId()
        {
            return tfOldParmterId;
        }
        public string getNewParamterId()
        {
            return tfNewParamterId;
        }
    }
    public class partDuplicateConfigData
    {
        public string tfPartNumberid;
        public string tfOldConfigrationData;
        public string tfNewConfigurationData;

        public partDuplicateConfigData(string sPartnumberId, string sOldConfigrationData, string sNewConfigurationData)
        {
            tfPartNumberid = sPartnumberId;
            tfOldConfigrationData = sOldConfigrationData;
            tfNewConfigurationData = sNewConfigurationData;
        }
        /// <summary>
        /// This constructor can only be called from inside the class, and it leaves tfPartNumberid
        /// null.
        /// </summary>
        private partDuplicateConfigData(string sOldConfigrationData, string sNewConfigurationData)
        {
            tfOldConfigrationData = sOldConfigrationData;
            tfNewConfigurationData = sNewConfigurationData;
        }
        public string getOldConfigData()
        {
            return tfOldConfigrationData;
        }
        public string getNewConfigData()
        {
            return tfNewConfigurationData;
        }
    }

    public class partHeadContactData
    {
        public string tfExistingGridData;
        public string tfExistingParamterId;

        /// <summary>
        /// The part number argument is accepted but not stored, because no field holds it.
        /// </summary>
        public partHeadContactData(string sPartnumberId, string sExistingGridData, string sExistingParamterId)
        {
            tfExistingGridData = sExistingGridData;
            tfExistingParamterId = sExistingParamterId;
        }
        public string getExistingGridData()
        {
            return tfExistingGridData;
        }
        public string getExistingParamterId()
        {
            return tfExistingParamterId;
        }
    }
    /// <summary>
    /// Unlike the other holders, its fields are private, so the getters are the only way to read
    /// the source and destination.
    /// </summary>
    public class partMoveCopyData
    {
        private string iSourceLoc;
        private string iDestinationLoc;

        public partMoveCopyData(string sourceLoc, string destinationLoc)
        {
            iSourceLoc = sourceLoc;
            iDestinationLoc = destinationLoc;
        }
        public string getSourceLoc()
        {
            return iSourceLoc;
        }
        public string getDesinationLoc()
        {
            return iDestinationLoc;
        }
    }
    public class partPitchData
    {
        public string tfExistingGridData;
        public string tfExistingParamterId;

        /// <summary>
        /// Like partHeadContactData, this constructor ignores sPartnumberId and keeps only the grid
        /// data and the parameter ID.
        /// </summary>
        public partPitchData(string sPartnumberId, string sExistingGridData, string sExistingParamterId)
        {
            tfExistingGridData = sExistingGridData;
            tfExistingParamterId = sExistingParamterId;
        }
        public string getExistingGridData()
        {
            return tfExistingGridData;
        }
        public string getExistingParamterId()
        {
            return tfExistingParamterId;
        }
    }

    /// <summary>
    /// Seven public fields describe a part's place in a standard. Only the part name and user
    /// standard have getters.
    /// </summary>
    public class partStandardData
    {
        public string tfStandard;
        public string tfCategory;
        public string tfSubCategory;
        public string tfPartnumberId;
        public string tfPartName;
        public string tfUserStandard;
        public string tfSpecification;

        public partStandardData(string sStandard, string sCategory, string sSubCategory, string sPartnumberId, string sPartName, string sUserStandard, string sSpecification)
        {
            tfStandard = sStandard;
            tfCategory = sCategory;
            tfSubCategory = sSubCategory;
            tfPartnumberId = sPartnumberId;
            tfPartName = sPartName;
            tfUserStandard = sUserStandard;
            tfSpecification = sSpecification;
        }

        public string getPartName()
        {
            return tfPartName;
        }
        public string getUserStandard()
        {
            return tfUserStandard;
        }
    }
    public class FileSpec
    {
        public string iStandard;
        public string iCategory;
        public string iSubCategory;
        public string iPnId;
        public string iFilename;
        public string iAltFilename;

        public FileSpec(string sStandard, string sCategory, string sSubCategory, string sPnId,
                        string sFilename, string sAltFilename)
        {
            iStandard = sStandard;
            iCategory = sCategory;
            iSubCategory = sSubCategory;
            iPnId = sPnId;
            iFilename = sFilename;
            iAltFilename = sAltFilename;
        }
    }

    public class CustomPropsInDatabase
    {
        /// <summary>
        /// This stays null until the first definition row is read. If the definition table is
        /// empty, the constructor returns while both lists are still null.
        /// </summary>
        private List<CustPropDefinition> iPropDefs;
        /// <summary>
        /// This stays null when no apply-to row names a known definition.
        /// GetCustomPropertiesForItem checks it and returns null in that case.
        /// </summary>
        private List<CustPropApplyTo> iApplyTo;

        public CustomPropsInDatabase(DbDatabase pDb, bool bColor)
        {
            // The definition record set is disposed when this block ends, including after the
            // early returns below.
            using (RsCustomPropertyDefinition rs = new RsCustomPropertyDefinition(pDb, bColor))
            {
                while (!rs.IsEOF())
                {
                    if (iPropDefs == null)
                        iPropDefs = new List<CustPropDefinition>();
                    iPropDefs.Add(new CustPropDefinition(rs));
                    rs.MoveNext();
                }
                // With no definitions, no apply-to rules are read, so every later lookup returns
                // null.
                if (iPropDefs == null)
                    return;
                RsCustomPropertyApplyTo rsApp = new RsCustomPropertyApplyTo(pDb, false);
                // Makes two passes over the same record set. Pass 0 keeps only eCustomValues rules
                // and pass 1 keeps every other mode, so custom-value rules are appended to
                // iApplyTo first.
                for (int i = 0; i < 2; i++)
                {
                    // Rewinds the record set so the second pass sees every row again.
                    rsApp.MoveFirst();
                    while (!rsApp.IsEOF())
                    {
                        // A soft-checked rule with no standard, category, subcategory or fastener
                        // is skipped in both passes.
                        if (string.IsNullOrEmpty(rsApp.Standard) &&
                           string.IsNullOrEmpty(rsApp.Category) &&
                           string.IsNullOrEmpty(rsApp.Subcategory) &&
                           string.IsNullOrEmpty(rsApp.Fastener) &&
                           rsApp.ApplyToMode == CustomPropertyApplyToMode.eSoftChecked)
                        {
                            rsApp.MoveNext(); continue;
                        }
                        if (i == 0 && rsApp.ApplyToMode != CustomPropertyApplyToMode.eCustomValues)
                        {
                            rsApp.MoveNext(); continue;
                        }
                        else if (i > 0 && rsApp.ApplyToMode == CustomPropertyApplyToMode.eCustomValues)
                        {
                            rsApp.MoveNext(); continue;
                        }

                        // Rule names are matched to definitions without regard to case. Rules for
                        // names with no definition are dropped.
                        bool bFound = false;
                        foreach (CustPropDefinition prop in iPropDefs)
                        {
                            if (string.Compare(prop.Name, rsApp.Name, true) == 0)
                            {
                                bFound = true;
                                break;
                            }
                        }
                        if (bFound)
                        {
                            if (iApplyTo == null)
                                iApplyTo = new List<CustPropApplyTo>();
                            CustPropApplyTo cApp = new CustPropApplyTo(rsApp);
                            iApplyTo.Add(cApp);
                        }
                        rsApp.MoveNext();
                    }
                }
                if (iApplyTo == null)
                    return;
                // List.Sort uses CustPropApplyTo's own default comparison, so that type decides
                // the order in which GetCustomPropertiesForItem scans rules.
                iApplyTo.Sort();

                // Walks backwards so that removing an entry does not shift unvisited ones. For
                // definitions [A,B,C] where only C has a rule, i=2 keeps C, i=1 removes B and i=0
                // removes A.
                for (int i = (iPropDefs.Count - 1); i >= 0; i--)
                {
                    CustPropDefinition p = iPropDefs[i];
                    bool bFound = false;
                    foreach (CustPropApplyTo a in iApplyTo)
                    {
                        if (string.Compare(p.Name, a.Name, true) == 0)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                        iPropDefs.Remove(p);
                }

                // One value record set is shared, and each remaining definition loads its own
                // values from it.
                using (RsCustomPropertyValue rs2 = new RsCustomPropertyValue(pDb))
                {
                    foreach (CustPropDefinition prop in iPropDefs)
                    {
                        prop.AddValues(rs2);
                    }
                    // Only list-type definitions are removed for lacking values, so list
                    // definitions that remain always have a non-null, non-empty PropValues. Other
                    // types are kept even with no values.
                    for (int i = (iPropDefs.Count - 1); i >= 0; i--)
                    {
                        CustPropDefinition cProp = iPropDefs[i];
                        if (cProp.Type == CustomPropertyType.eCustomPropertyList)
                        {
                            if (cProp.PropValues == null || cProp.PropValues.Count == 0)
                                iPropDefs.Remove(cProp);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Builds fresh definitions for one fastener from the stored definitions and rules. A
        /// returned definition's values are new copies, so changing their Enabled or Default flags
        /// does not touch the stored data.
        /// </summary>
        internal CustomPropertyDefinitions GetCustomPropertiesForItem(FastenerSpecs pFastSpec)
        {
            if (iApplyTo == null)
                return null;

            // This stays null, and null is returned, when no rule matches the fastener.
            CustomPropertyDefinitions cProps = null;

            foreach (CustPropDefinition prop in iPropDefs)
            {
                CustPropDefinition fndProp = null;
                foreach (CustPropApplyTo app in iApplyTo)
                {
                    // A rule with an empty standard applies to every fastener. Otherwise its
                    // standard must equal Category1, and each of category, subcategory and
                    // fastener must be empty or equal Category2, Category3 and PartNumberID, all
                    // compared without regard to case.
                    if (string.IsNullOrEmpty(app.Standard) ||
                        (string.Compare(app.Standard, pFastSpec.Category1, true) == 0 &&
                        (string.IsNullOrEmpty(app.Category) || string.Compare(app.Category, pFastSpec.Category2, true) == 0) &&
                        (string.IsNullOrEmpty(app.Subcategory) || string.Compare(app.Subcategory, pFastSpec.Category3, true) == 0) &&
                        (string.IsNullOrEmpty(app.Fastener) || string.Compare(app.Fastener, pFastSpec.PartNumberID, true) == 0)))
                    {
                        // The name is compared here with exact, case-sensitive equality. fndProp
                        // is not reset between rules, so after it is set, each later rule that
                        // matches the fastener builds another definition from it using that rule's
                        // values.
                        if (prop.Name == app.Name)
                            fndProp = prop;
                        if (fndProp != null)
                        {
                            CustomPropertyDefinition cProp = new CustomPropertyDefinition(fndProp.Name, fndProp.Type, fndProp.AddAsCfgProperty,
                                fndProp.NewCfgPerValue, fndProp.ShowInPropMgr, fndProp.IsMaterial, fndProp.PropGuid);
                            if (cProp.Type == CustomPropertyType.eCustomPropertyList)
                            {
                                int iCount = 0;
                                // Override values come first, in the rule's order, and unknown IDs
                                // are skipped. The rest of the definition's values follow,
                                // disabled. For definition values 1,2,3 and a rule listing [3,1],
                                // the result is 3 and 1 enabled and 2 disabled, with indexes
                                // 0,1,2.
                                if (app.HasOverrideValues)
                                {
                                    foreach (int iVid in app.Values)
                                    {
                                        CustPropValue cValue = fndProp.GetValue(iVid);
                                        if (cValue != null)
                                        {
                                            cProp.AddCustomPropertyValue(cValue.Value, cValue.CfgSuffix, cValue.MaterialName, cValue.MaterialDB, cValue.ValueID, iCount++);
                                        }
                                    }

                                    // No null check is needed, because the constructor removed
                                    // list definitions without values.
                                    foreach (CustPropValue cValue in fndProp.PropValues)
                                    {
                                        if(!app.Values.Contains(cValue.ValueID))
                                            cProp.AddCustomPropertyValue(cValue.Value, cValue.CfgSuffix, cValue.MaterialName, cValue.MaterialDB, cValue.ValueID, iCount++).Enabled = false;
                                    }
                                }
                                else
                                {
                                    if (fndProp.PropValues != null)
                                    {
                                        foreach (CustPropValue cValue in fndProp.PropValues)
                                        {
                                            cProp.AddCustomPropertyValue(cValue.Value, cValue.CfgSuffix, cValue.MaterialName, cValue.MaterialDB, cValue.ValueID, iCount++);
                                        }
                                    }
                                }
                                // Only the first value in enumeration order is marked as the
                                // default, which the break enforces.
                                if (cProp.ValuesCount > 0)
                                {
                                    foreach (CustomPropertyValue v in cProp.Values)
                                    {
                                        v.Default = true;
                                        break;
                                    }
                                }
                            }
                            else if (cProp.Type == CustomPropertyType.eText)
                            {
                                // A text rule sets a default only when it holds exactly one entry,
                                // using that entry's string form.
                                if (app.Values != null && app.Values.Count == 1)
                                {
                                    cProp.DefaultValue = app.Values[0].ToString();
                                }
                            }
                            else if (cProp.Type == CustomPropertyType.eDate && !app.HasOverrideValues)
                            {
                                int iCount = 0;
                                if (fndProp.PropValues != null)
                                {
                                    foreach (CustPropValue cValue in fndProp.PropValues)
                                    {
                                        cProp.AddCustomPropertyValue(cValue.Value, cValue.CfgSuffix, cValue.MaterialName, cValue.MaterialDB, cValue.ValueID, iCount++);
                                    }
                                    if (cProp.ValuesCount > 0)
                                    {
                                        foreach (CustomPropertyValue v in cProp.Values)
                                        {
                                            v.Default = true;
                                        }
                                    }
                                }
                            }
                            // The name check ignores case, so the first definition built for a
                            // name wins and later matching rules for the same name are discarded.
                            bool bFound = false;
                            // The first definition skips the duplicate scan because the collection
                            // is new and empty.
                            if (cProps == null)
                                cProps = new CustomPropertyDefinitions();
                            else
                            {
                                foreach (CustomPropertyDefinition p in cProps)
                                {
                                    if (string.Compare(p.Name, cProp.Name, true) == 0)
                                    {
                                        bFound = true;
                                        break;
                                    }
                                }
                            }
                            if (!bFound)
                                cProps.AddCustomProperty(cProp);
                        }
                    }
                }
            }
            return cProps;

        }
    }
}
