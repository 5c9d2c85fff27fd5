/*
 * Converts Toolbox data held in a database into other forms: doToolboxSettings copies the first
 * row of three settings tables into an INI file through the Win32 profile API, decoding three
 * access fields with CPWEncrypt. buildquery and getcustomPropQuery assemble SQL text with literals
 * escaped by ModifyForSQL, and getcustomPropQuery probes custom-property apply rules at broader
 * and broader scopes taken from the fastener spec. GetComponentType maps the spec's category to a
 * component type code, and the static helpers read a Toolbox settings stream from a compound
 * file's nested storages. The constructor sets up the folder, the spec, the custom-property list
 * and an XML document with a products root, all shared through fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;
using sldtoolboxdata;

namespace ralrovik
{
    public class ConvertDb
    {
        /// <summary>
        /// Folder prefix joined directly to "toolboxsettings.ini", so it needs a trailing path
        /// separator for the file to land inside the folder.
        /// </summary>
        private string iFolder = null;

        private string iDbFilename = null;

        /// <summary>
        /// Database on which doToolboxSettings and getcustomPropQuery open their recordsets.
        /// </summary>
        private DbDatabase iDatabase = null;

        /// <summary>
        /// Created in the constructor. Its CatID, pageID, TypeID and PartNumberID set the probe
        /// scopes in getcustomPropQuery, and its Category2 picks the code in GetComponentType.
        /// </summary>
        private FastenerSpecs iFastSpec = null;

        /// <summary>
        /// Output document built by the constructor: a UTF-8 declaration followed by the products
        /// element held in productsNode.
        /// </summary>
        private System.Xml.XmlDocument _xmlDocument = null;

        private System.Xml.XmlNode productsNode = null;

        /// <summary>
        /// Custom property names that getcustomPropQuery tests for visibility; the list starts
        /// empty.
        /// </summary>
        private List<string> _custom_properties = null;

        public ConvertDb(string sFolder, string sDbFilename)
        {
            iFolder = sFolder;
            iDbFilename = sDbFilename;

            iFastSpec = new FastenerSpecs();

            this._xmlDocument = new System.Xml.XmlDocument();
            // The declaration is appended before the root because an XML declaration has to be the
            // document's first node.
            System.Xml.XmlNode declNode = this._xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            this._xmlDocument.AppendChild(declNode);
            this.productsNode = this._xmlDocument.CreateElement("products");
            this._xmlDocument.AppendChild(this.productsNode);

            this._custom_properties = new List<string>();
        }

        /// <summary>
        /// Win32 call that writes key=value under a [section] of an INI file, creating the file or
        /// section when absent, and returns false on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);
        /// <summary>
        /// Copies the first row of the toolbox, smart-fastener and access tables into the
        /// ToolboxSettings, SmartFastenerSettings and General sections of toolboxsettings.ini. Each
        /// table is handled only if it has a row. The write results fall into empty if-blocks, so
        /// one failed write does not stop the rest.
        /// </summary>
        public void doToolboxSettings()
        {
            string sToolboxPath = iFolder + "toolboxsettings.ini";
            using (DbRecordset recordSet = new DbRecordset(iDatabase))
            {
                string sSQL = "Select * from sw_toolboxsettings ";
                recordSet.Open(sSQL, true);
                using (DbRecordset recordSet2 = new DbRecordset(iDatabase))
                {
                    sSQL = "Select * from sw_sfsettings ";
                    recordSet2.Open(sSQL, true);
                    using (DbRecordset recordSet3 = new DbRecordset(iDatabase))
                    {
                        sSQL = "Select * from sw_access ";
                        recordSet3.Open(sSQL, true);
                        // With all three tables empty nothing is written, and the INI file is not
                        // created.
                        if ((recordSet3.IsEOF() == true) && (recordSet.IsEOF() == true) && (recordSet2.IsEOF() == true))
                        {
                            return;
                        }
                        string sShowAsCompNameInFeatMgr = "";
                        string sShowAsDescInBOM = "";
                        string sShowAsPartNumInBOM = "";
                        string sCreatePartMode = "";
                        string sCopyPartFolder = "";
                        string sAllowDuplicatedPartNumbers = "";
                        string sChangeReadOnlyStatus = "";
                        string sSmartFastenings2 = "";
                        string sSmartFastenings3 = "";
                        string sSmartFastenings4 = "";
                        string sSmartFastenings5 = "";
                        string sSmartFastenings6 = "";
                        string sSmartFastenings9 = "";
                        string sAccessRightsOperations = "";
                        string sAccessRightsPassword = "";
                        string sAccessRightsSecretQuestion = "";
                        string sAccessRightsSecretAnswer = "";
                        // Flag columns become "1" or "0" by a case-insensitive match against
                        // "true"; any other text, including an empty value, falls to the other
                        // value.
                        if (recordSet.IsEOF() == false)
                        {
                            sAllowDuplicatedPartNumbers = (String.Compare(recordSet.GetFieldValue("AllowDuplicatePN"), "true", true) == 0) ? "1" : "0";
                            if (!WritePrivateProfileString("ToolboxSettings", "AllowDuplicatePartNumbers ", sAllowDuplicatedPartNumbers, sToolboxPath)) { }
                            sChangeReadOnlyStatus = (String.Compare(recordSet.GetFieldValue("WritingReadOnlyDocStatus"), "true", true) == 0) ? "1" : "0";
                            if (!WritePrivateProfileString("ToolboxSettings", "ChangeReadOnlyMode ", sChangeReadOnlyStatus, sToolboxPath)) { }
                            // Folder and creation-mode values are copied as stored, without
                            // conversion.
                            sCopyPartFolder = recordSet.GetFieldValue("copypartfolder");
                            if (!WritePrivateProfileString("ToolboxSettings", "CopyPartFolder ", sCopyPartFolder, sToolboxPath)) { }
                            sShowAsCompNameInFeatMgr = (String.Compare(recordSet.GetFieldValue("ShowAsCompNameInFeatMgr"), "true", true) == 0) ? "1" : "0";
                            if (!WritePrivateProfileString("ToolboxSettings", "ShowAsCompNameInFeatMgr", sShowAsCompNameInFeatMgr, sToolboxPath)) { }
                            sShowAsDescInBOM = (String.Compare(recordSet.GetFieldValue("ShowAsDescInBOM"), "true", true) == 0) ? "0" : "1";
                            if (!WritePrivateProfileString("ToolboxSettings", "ShowAsDescInBom", sShowAsDescInBOM, sToolboxPath)) { }
                            sShowAsPartNumInBOM = (String.Compare(recordSet.GetFieldValue("ShowAsPartNumInBOM"), "true", true) == 0) ? "1" : "0";
                            if (!WritePrivateProfileString("ToolboxSettings", "ShowAsPartNumInBOM", sShowAsPartNumInBOM, sToolboxPath)) { }
                            sCreatePartMode = recordSet.GetFieldValue("CreatePartMode");
                            if (!WritePrivateProfileString("ToolboxSettings", "PartCreationMode ", sCreatePartMode, sToolboxPath)) { }
                        }

                        if (recordSet2.IsEOF() == false)
                        {
                            // Smart-fastener values are copied as stored text.
                            sSmartFastenings2 = recordSet2.GetFieldValue("ShowWasherSizes");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "ShowWasherSizes", sSmartFastenings2, sToolboxPath)) { }
                            sSmartFastenings3 = recordSet2.GetFieldValue("StackChange");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "StackChange", sSmartFastenings3, sToolboxPath)) { }
                            sSmartFastenings4 = recordSet2.GetFieldValue("LengthChange");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "LengthChange", sSmartFastenings4, sToolboxPath)) { }
                            sSmartFastenings5 = recordSet2.GetFieldValue("WasherTolerance");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "WasherTolerance", sSmartFastenings5, sToolboxPath)) { }
                            sSmartFastenings6 = recordSet2.GetFieldValue("BeyondNutLength");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "BeyondNutLength", sSmartFastenings6, sToolboxPath)) { }
                            sSmartFastenings9 = recordSet2.GetFieldValue("IntoTappedHoleLength");
                            if (!WritePrivateProfileString("SmartFastenerSettings", "IntoTappedHoleLength", sSmartFastenings9, sToolboxPath)) { }
                        }
                        if (recordSet3.IsEOF() == false)
                        {
                            sAccessRightsOperations = recordSet3.GetFieldValue("operations");
                            if (!WritePrivateProfileString("General", "Operations", sAccessRightsOperations, sToolboxPath)) { }
                            // The three stored fields go through CPWEncrypt.DecryptString, so the
                            // INI receives the decoded text.
                            sAccessRightsPassword = CPWEncrypt.DecryptString(recordSet3.GetFieldValue("field1"));
                            if (!WritePrivateProfileString("General", "Password", sAccessRightsPassword, sToolboxPath)) { }
                            sAccessRightsSecretQuestion = CPWEncrypt.DecryptString(recordSet3.GetFieldValue("field2"));
                            if (!WritePrivateProfileString("General", "SecretQuestion", sAccessRightsSecretQuestion, sToolboxPath)) { }
                            sAccessRightsSecretAnswer = CPWEncrypt.DecryptString(recordSet3.GetFieldValue("field3"));
                            if (!WritePrivateProfileString("General", "SecretAnswer", sAccessRightsSecretAnswer, sToolboxPath)) { }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates an element named sNodeName in xmlCustpropDoc with nElementValue as its escaped
        /// text, appends it under pNode and returns the appended node. pNode must belong to
        /// xmlCustpropDoc, since appending a node from another document throws. That error, an
        /// invalid element name or any other exception is swallowed and gives null.
        /// </summary>
        public System.Xml.XmlNode iAppendElementToNode(ref System.Xml.XmlNode pNode, string sNodeName, string nElementValue, System.Xml.XmlDocument xmlCustpropDoc)
        {
            try
            {
                System.Xml.XmlElement valueEle = xmlCustpropDoc.CreateElement(sNodeName);
                if (valueEle == null)
                {
                    return null;
                }
                valueEle.InnerText = nElementValue;
                return pNode.AppendChild(valueEle);
            }
            catch (System.Exception) { }
            return null;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in an SQL literal: it's
        /// becomes it''s. The result is returned through sOutput, which is overwritten. A null
        /// sInput throws at Length.
        /// </summary>
        public static void ModifyForSQL(string sInput, ref string sOutput)
        {
            string sTempo = "";
            string sString = sInput;
            char c = '\0';
            int j, iLength = sString.Length;
            for (j = 0; j < iLength; j++)
            {
                c = sString[j];
                if (c == '\'')
                {
                    sTempo += "'";
                }
                sTempo += c.ToString();
            }
            sOutput = sTempo;
        }

        /// <summary>
        /// Builds a select on SW_CustomPropertyApplyto. The chosen ApplyToMode flags form an OR
        /// group. The property name and each supplied catalog, chapter, page and document ID become
        /// equality tests. Missing IDs become empty-or-null tests under kBaseOnly, or NOT NULL
        /// tests under kChildrenOnly, which are gathered into a second OR group appended last. All
        /// groups are joined by AND. Example: Checked|SoftChecked, name "Material", catalog "5",
        /// other IDs empty and kBaseOnly give WHERE ([ApplyToMode] = 'Checked' OR [ApplyToMode] =
        /// 'SoftChecked') AND [NAME] = 'Material' AND [CatalogID] = '5' AND ([ChapterID] IS NULL or
        /// [ChapterID]='') and so on.
        /// </summary>
        private string buildquery(string sPropertyName, ApplyToMode nApplyMode, UpdateMode nSelectMode, string sCatalogID, string sChapterID, string sPageID, string sDocumentID)
        {
            string sQuery = "select * from [SW_CustomPropertyApplyto]";
            string sExpression = "";
            string sAnd = "";
            string sStringTemp = "";
            List<string> oRequest = new List<string>();
            List<string> oRequestType = new List<string>();
            if ((nApplyMode & ApplyToMode.kChecked) == ApplyToMode.kChecked)
            {
                oRequestType.Add("[ApplyToMode] = 'Checked'");
            }
            if ((nApplyMode & ApplyToMode.kSoftChecked) == ApplyToMode.kSoftChecked)
            {
                oRequestType.Add("[ApplyToMode] = 'SoftChecked'");
            }
            if ((nApplyMode & ApplyToMode.kCustomValues) == ApplyToMode.kCustomValues)
            {
                oRequestType.Add("[ApplyToMode] = 'CustomValues'");
            }
            int nRequestType = oRequestType.Count;
            Boolean bWhereClause = false;
            for (int i = 0; i < nRequestType; i++)
            {
                // The first mode opens the WHERE clause and adds a parenthesis only when OR terms
                // will follow; the check after the loop closes it.
                if (i == 0)
                {
                    if (nRequestType > 1)
                    {
                        sAnd = (" WHERE (" + oRequestType[i]);
                    }
                    else
                    {
                        sAnd = (" WHERE " + oRequestType[i]);
                    }
                    bWhereClause = true;
                }
                else
                {
                    sAnd = (" OR " + oRequestType[i]);
                }
                sQuery += sAnd;
            }
            if (nRequestType > 1)
            {
                sQuery += ")";
            }
            // The name always adds a condition, so oRequest is never empty and the AND loop below
            // always appends something.
            if (!string.IsNullOrEmpty(sPropertyName))
            {
                ModifyForSQL(sPropertyName, ref sStringTemp);
                sExpression = ("[NAME] = '" + sStringTemp + "'");
            }
            else
            {
                sExpression = "[NAME] IS NULL";
            }

            // oRequestType is cleared and reused to collect the NOT NULL tests for kChildrenOnly.
            oRequestType.Clear();
            oRequest.Add(sExpression);
            sExpression = "";
            // A supplied ID takes precedence over kBaseOnly, which takes precedence over
            // kChildrenOnly if both bits are set. With neither bit and no ID, the column is not
            // filtered.
            if (!string.IsNullOrEmpty(sCatalogID))
            {
                ModifyForSQL(sCatalogID, ref sStringTemp);
                sExpression = ("[CatalogID] = '" + sStringTemp + "'");
            }
            else if ((nSelectMode & UpdateMode.kBaseOnly) == UpdateMode.kBaseOnly)
            {
                sExpression = "([CatalogID] IS NULL or [CatalogID]='')";
            }
            else if ((nSelectMode & UpdateMode.kChildrenOnly) == UpdateMode.kChildrenOnly)
            {
                oRequestType.Add("[CatalogID] IS NOT NULL");
            }
            if (!string.IsNullOrEmpty(sExpression))
            {
                oRequest.Add(sExpression);
            }
            sExpression = "";
            if (!string.IsNullOrEmpty(sChapterID))
            {
                ModifyForSQL(sChapterID, ref sStringTemp);
                sExpression = ("[ChapterID] = '" + sStringTemp + "'");
            }
            else if ((nSelectMode & UpdateMode.kBaseOnly) == UpdateMode.kBaseOnly)
            {
                sExpression = "([ChapterID] IS NULL or [ChapterID]='')";
            }
            else if ((nSelectMode & UpdateMode.kChildrenOnly) == UpdateMode.kChildrenOnly)
            {
                oRequestType.Add("[ChapterID] IS NOT NULL");
            }
            if (!string.IsNullOrEmpty(sExpression))
            {
                oRequest.Add(sExpression);
            }
            sExpression = "";
            if (!string.IsNullOrEmpty(sPageID))
            {
                ModifyForSQL(sPageID, ref sStringTemp);
                sExpression = ("[PageID] = '" + sStringTemp + "'");
            }
            else if ((nSelectMode & UpdateMode.kBaseOnly) == UpdateMode.kBaseOnly)
            {
                sExpression = "([PageID] IS NULL or [PageID]='')";
            }
            else if ((nSelectMode & UpdateMode.kChildrenOnly) == UpdateMode.kChildrenOnly)
            {
                oRequestType.Add("[PageID] IS NOT NULL");
            }
            if (!string.IsNullOrEmpty(sExpression))
            {
                oRequest.Add(sExpression);
            }
            sExpression = "";
            if (!string.IsNullOrEmpty(sDocumentID))
            {
                ModifyForSQL(sDocumentID, ref sStringTemp);
                if ((nSelectMode & UpdateMode.kChildrenOnly) == UpdateMode.kChildrenOnly)
                {    // a child cannot have a document ID associated with it
                    sExpression = ("[DocumentID] = 'sfnksjjsbbbbvkjadafsfsf'");
                }
                else
                {
                    sExpression = ("[DocumentID] = '" + sStringTemp + "'");
                }
            }
            else if ((nSelectMode & UpdateMode.kBaseOnly) == UpdateMode.kBaseOnly)
            {
                sExpression = "([DocumentID] IS NULL or [DocumentID]='')";
            }
            else if ((nSelectMode & UpdateMode.kChildrenOnly) == UpdateMode.kChildrenOnly)
            {
                oRequestType.Add("[DocumentID] IS NOT NULL");
            }
            if (!string.IsNullOrEmpty(sExpression))
            {
                oRequest.Add(sExpression);
            }
            sExpression = "";
            int nRequest = oRequest.Count;
            for (int i = 0; i < nRequest; i++)
            {
                // The first condition opens the WHERE clause only when no ApplyToMode group did;
                // otherwise every condition is joined with AND.
                if ((i == 0) && (bWhereClause == false))
                {
                    sExpression = (" WHERE " + oRequest[i]);
                    bWhereClause = true;
                }
                else
                {
                    sExpression = (" AND " + oRequest[i]);
                }
                sQuery += sExpression;
            }
            nRequestType = oRequestType.Count;
            // A WHERE clause already exists at this point, so the NOT NULL group is always joined
            // with AND. kChildrenOnly with no IDs gives AND ([CatalogID] IS NOT NULL OR
            // [ChapterID] IS NOT NULL OR [PageID] IS NOT NULL OR [DocumentID] IS NOT NULL).
            for (int i = 0; i < nRequestType; i++)
            {
                if (i == 0)
                {
                    string stringTemp;
                    if ((i == 0) && (bWhereClause == false))
                    {
                        stringTemp = " WHERE ";
                        bWhereClause = true;
                    }
                    else
                    {
                        stringTemp = " AND ";
                    }
                    if (nRequestType > 1)
                    {
                        sAnd = (stringTemp + "(" + oRequestType[i]);
                    }
                    else
                    {
                        sAnd = (stringTemp + oRequestType[i]);
                    }
                }
                else
                {
                    sAnd = (" OR " + oRequestType[i]);
                }
                sQuery += sAnd;
            }
            if (nRequestType > 1)
            {
                sQuery += ")";
            }
            return sQuery;
        }

        /// <summary>
        /// Builds a select on SW_CustomProperty whose WHERE clause lists, joined by OR, each name
        /// in _custom_properties found visible by probing its apply rules at the scopes of the
        /// current fastener spec. If the list is empty or no name qualifies, the query has no WHERE
        /// clause and selects every row.
        /// </summary>
        public string getcustomPropQuery()
        {
            string sQuery = "select * from [SW_CustomProperty]";
            List<string> oRequest = new List<string>();
            foreach (string sName in _custom_properties)
            {
                Boolean bVisible = false;
                //get the specific mode check
                // start with a full checklist all of the way down
                string sCatID = "";
                string sPNID = "";
                string sPageID = "";
                string sTypeID = "";
                if (!string.IsNullOrEmpty(iFastSpec.CatID))
                {
                    sCatID = iFastSpec.CatID;
                }
                if (!string.IsNullOrEmpty(iFastSpec.pageID))
                {
                    sPageID = iFastSpec.pageID;
                }
                if (!string.IsNullOrEmpty(iFastSpec.TypeID))
                {
                    sTypeID = iFastSpec.TypeID;
                }
                if (!string.IsNullOrEmpty(iFastSpec.PartNumberID))
                {
                    sPNID = iFastSpec.PartNumberID;
                }
                // iOption is the narrowest scope to probe. It is 0 when a part number or page ID
                // is set, 1 when neither is set but a type ID is, and 2 when part number, page and
                // type are all empty.
                int iOption = 0;
                if (string.IsNullOrEmpty(sPNID) && string.IsNullOrEmpty(sPageID))
                {
                    iOption++;
                    if (string.IsNullOrEmpty(sTypeID))
                    {
                        iOption++;
                    }
                }

                // Each pass drops the narrowest remaining ID. Pass 0 keeps part number, page, type
                // and catalog; pass 1 drops the part number; pass 2 drops the page; pass 3 drops
                // the type; pass 4 probes with no IDs. Under kBaseOnly every dropped ID becomes an
                // empty-or-null test, so pass 4 matches the rule with no scope at all.
                while (iOption < 5)
                {
                    string sFlexibleModePN = null;
                    string sFlexibleModePage = null;
                    string sFlexibleModeType = null;
                    string sFlexibleModeCat = null;
                    if (iOption <= 0)
                    {
                        sFlexibleModePN = sPNID;
                    }
                    if (iOption <= 1)
                    {
                        sFlexibleModePage = sPageID;
                    }
                    if (iOption <= 2)
                    {
                        sFlexibleModeType = sTypeID;
                    }
                    if (iOption <= 3)
                    {
                        sFlexibleModeCat = sCatID;
                    }

                    ApplyToMode iApplyMode = ApplyToMode.kChecked | ApplyToMode.kSoftChecked;
                    // The type ID fills the chapter slot and the part number fills the document
                    // slot of buildquery.
                    string sQueryTemp = buildquery(sName, iApplyMode, UpdateMode.kBaseOnly, sFlexibleModeCat, sFlexibleModeType, sFlexibleModePage, sFlexibleModePN);
                    using (DbRecordset recordSet = new DbRecordset(iDatabase))
                    {
                        // Only the first matching row is read, and a value equal to checked,
                        // ignoring case, marks the name visible.
                        if (recordSet.Open(sQueryTemp, false) && (recordSet.IsEOF() == false))
                        {
                            recordSet.MoveFirst();
                            string stemp = recordSet.GetFieldValue("ApplyToMode");
                            stemp.ToLower();
                            if (String.Compare(stemp, "checked", true) == 0)
                            {
                                bVisible = true;
                            }
                            if (stemp == "eCustomValues")
                            {
                                bVisible = false;
                            }
                        }
                    }
                    iOption++;
                }

                if (bVisible)
                {
                    string sNameTemp = "";
                    // An empty name still adds a [Name] = '' condition.
                    if (!string.IsNullOrEmpty(sName))
                    {
                        ModifyForSQL(sName, ref sNameTemp);
                    }
                    oRequest.Add("[Name] = '" + sNameTemp + "'");
                }
            }
            // Visible names are joined with OR and parenthesised when there are two or more.
            int nRequest = oRequest.Count;
            for (int i = 0; i < nRequest; i++)
            {
                string sAndTemp = "";
                if (i == 0)
                {
                    if (nRequest > 1)
                    {
                        sAndTemp = (" WHERE (" + oRequest[i]);
                    }
                    else
                    {
                        sAndTemp = (" WHERE " + oRequest[i]);
                    }
                }
                else
                {
                    sAndTemp = (" OR " + oRequest[i]);
                }
                sQuery += sAndTemp;
            }
            if (nRequest > 1)
            {
                sQuery += ")";
            }
            return sQuery;
        }
        /// <summary>
        /// Collects the ParameterID values of the configuration table's grid rows, then maps the
        /// spec's Category2, upper-cased, to a component type code string. Unknown categories keep
        /// the default "999", as do conditional cases whose test fails and that have no else.
        /// </summary>
        public string GetComponentType(DbDatabase db, string sCfgTable)
        {
            string sID = "999";
            //first find the index ID of parameter ID 25 
            using (DbRecordset recordSet = new DbRecordset(db))
            {
                // Only rows with grid_item_number above 0 count, and empty ParameterIDs are
                // skipped. The ordering does not affect the Contains tests below.
                string sSQL = "select * from [" + sCfgTable + "] where grid_item_number > 0 order by grid_item_number";
                recordSet.Open(sSQL);
                List<string> sParamList = new List<string>();

                while (recordSet.IsEOF() == false)
                {
                    string stemp = recordSet.GetFieldValue("ParameterID");
                    if (!string.IsNullOrEmpty(stemp))
                    {
                       sParamList.Add(stemp);
                    }

                    recordSet.MoveNext();
                }
                // Contains compares whole entries, so a test such as "221,601" matches only a
                // ParameterID stored as exactly that text. A null Category2 throws here.
                switch (iFastSpec.Category2.ToUpper())
                {
                    case "BOLTS AND SCREWS":
                        // Bolts and screws split on parameter 25: present gives "11", absent gives
                        // "10".
                        if (sParamList.Contains("25"))
                        {
                            sID = "11";
                        }
                        else
                        {
                            sID = "10";
                        }
                        break;
                    case "NUTS":
                        sID = "20";
                        break;
                    case "WASHERS":
                        sID = "30";
                        break;
                    case "BEARINGS":
                        sID = "40";
                        break;
                    case "O-RINGS":
                        sID = "50";
                        break;
                    case "RETAINING RINGS":
                        sID = "60";
                        break;
                    case "PINS":
                        sID = "70";
                        break;
                    case "STRUCTURAL MEMBERS":
                        sID = "160";
                        break;
                    case "POWER TRANSMISSION":
                        sID = "90";
                        break;
                    case "KEYS":
                        sID = "150";
                        break;
                    // Both rivet labels share code "110".
                    case "RIVETS AND STUDS":
                    case "RIVETS":
                        sID = "110";
                        break;
                    case "NUTS AND FASTENERS":
                        if (sParamList.Contains("221,601"))
                        {
                            sID = "120";
                        }
                        break;
                    case "STANDOFFS":
                        if (sParamList.Contains("242,602"))
                        {
                            sID = "130";
                        }
                        break;
                    case "STUDS AND PINS":
                        if (sParamList.Contains("261,602"))
                        {
                            sID = "140";
                        }
                        break;
                    case "PINS AND KEYS":
                        if (sParamList.Contains("121,602"))
                        {
                            sID = "70";
                        }
                        else
                        {
                            sID = "150";
                        }
                        break;
                    // The tests run in order, so a list holding both "61,601" and "81,601" gives
                    // "30". Matching none of the three leaves "999".
                    case "WASHERS AND RINGS":
                        if (sParamList.Contains("61,601"))
                        {
                            sID = "30";
                        }
                        else if (sParamList.Contains("81,601"))
                        {
                            sID = "50";
                        }
                        else if (sParamList.Contains("101,602"))
                        {
                            sID = "60";
                        }
                        break;
                }
            }

            return sID;
        }
        /// <summary>
        /// Keeps at most the last 31 characters, the longest element name a compound-file storage
        /// accepts, so a 40-character ID loses its first 9. A null name throws.
        /// </summary>
        public static string GetValidStorageNodeName(string sBaseName)
        {
            if (sBaseName.Length <= 31)
            {
                return sBaseName;
            }
            return sBaseName.Substring(sBaseName.Length - 31);
        }
        /// <summary>
        /// Reads the whole swTboxSettings stream of the given storage and decodes it as UTF-16
        /// little-endian text into sReadValue. Returns true only when the stream opened, was not
        /// empty and every byte was read; otherwise sReadValue keeps its prior value. COM errors
        /// are swallowed. The stream is released in a separate block, so it is freed after a
        /// failure too.
        /// </summary>
        private static unsafe bool iReadFromTboxGeneralStorage(ref IStorage ITboxComponentStgRoot, ref string sReadValue)
        {
            if (ITboxComponentStgRoot == null)
            {
                return false;
            }
            // Streams inside a storage must be opened share-exclusive; with no access bits set,
            // this opens the stream read-only.
            Int32 mode = (Int32)(STGM.STGM_SHARE_EXCLUSIVE);
            IStream ISETTINGS = null;
            System.Boolean bValue = false;
            System.Runtime.InteropServices.ComTypes.STATSTG pStmStat = new System.Runtime.InteropServices.ComTypes.STATSTG();
            try
            {
                ITboxComponentStgRoot.OpenStream("swTboxSettings", System.IntPtr.Zero, (STGM)mode, 0, out ISETTINGS);
                if (ISETTINGS != null)
                {
                    pStmStat.cbSize = 0;
                    // STATFLAG_NONAME asks only for the size, so no name string is allocated.
                    ISETTINGS.Stat(out pStmStat, (int)STATFLAG.STATFLAG_NONAME);
                    if (pStmStat.cbSize > 0)
                    {
                        System.Int64 nLongValue = (System.Int64)pStmStat.cbSize;
                        System.Byte[] binBuffer = new System.Byte[nLongValue];
                        UInt32 nBytesRead = 0;
                        // The method is unsafe because the byte count is returned through a
                        // pointer to this local. Comparing that count with the size rejects a
                        // short read.
                        ISETTINGS.Read(binBuffer, (int)nLongValue, new System.IntPtr(&nBytesRead));
                        if (nBytesRead == nLongValue)
                        {
                            System.Text.UnicodeEncoding ucodeEncoder = new System.Text.UnicodeEncoding();
                            sReadValue = ucodeEncoder.GetString(binBuffer);
                            bValue = true;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            try
            {
                if (ISETTINGS != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ISETTINGS);
                }
            }
            catch (System.Exception)
            {
            }
            return bValue;
        }
        /// <summary>
        /// Opens sFilename as a compound file and walks ThirdPtyStore, then swTboxGeneral, then the
        /// storage named by the last 31 characters of sComponentID. bTboxStorageExists reports
        /// whether swTboxGeneral was reached. With sContents null, the result only tells whether
        /// the swTboxSettings stream opens; with sContents non-null, even an empty string, the
        /// stream text is read into it. A missing file or an unopened root gives false, and every
        /// opened object is released before returning.
        /// </summary>
        public static bool DoesTboxComponentStorageExist(string sFilename, string sComponentID, ref bool bTboxStorageExists, ref string sContents)
        {
            // this is only for checking for typetable based components which have the tbox general stuff in.
            bTboxStorageExists = false;
            if (System.IO.File.Exists(sFilename) == false)
            {
                return false;
            }
            // Opens the file read-only in priority mode; a null PSS means the file could not be
            // opened as a compound file.
            Int32 mode = (Int32)(STGM.STGM_PRIORITY);
            IStorage PSS = null;
            Ole32.StgOpenStorage(sFilename, null, (STGM)mode, null, 0, out PSS);
            if (PSS == null)
            {
                return false;
            }
            bool localDoesTboxComponentStorageExist = false;
            IStorage THIRDPARTYSTORE = null;
            IStorage TBOXGENERAL = null;
            IStorage COMPONENTSTORAGE = null;
            IStream ISETTINGS = null;

            try
            {
                // Nested storages and streams are opened share-exclusive, as structured storage
                // requires for child elements.
                mode = (Int32)(STGM.STGM_SHARE_EXCLUSIVE);
                PSS.OpenStorage("ThirdPtyStore", null, (STGM)mode, null, 0, out THIRDPARTYSTORE);
                if (THIRDPARTYSTORE != null)
                {
                    THIRDPARTYSTORE.OpenStorage("swTboxGeneral", null, (STGM)mode, null, 0, out TBOXGENERAL);
                    if (TBOXGENERAL != null)
                    {
                        bTboxStorageExists = true;
                        string swBMA_ComponentIDStorageName = GetValidStorageNodeName(sComponentID);
                        TBOXGENERAL.OpenStorage(swBMA_ComponentIDStorageName, null, (STGM)mode, null, 0, out COMPONENTSTORAGE);
                        if (COMPONENTSTORAGE != null)
                        {
                            if (sContents == null)
                            {
                                COMPONENTSTORAGE.OpenStream("swTboxSettings", IntPtr.Zero, (STGM)mode, 0, out ISETTINGS);
                                localDoesTboxComponentStorageExist = (ISETTINGS != null) ? true : false;
                            }
                            else
                            {
                                localDoesTboxComponentStorageExist = iReadFromTboxGeneralStorage(ref COMPONENTSTORAGE, ref sContents);
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            // Objects are released innermost first, in reverse of the order they were opened, and
            // each only if it was obtained.
            try
            {
                if (ISETTINGS != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ISETTINGS);
                }
                if (COMPONENTSTORAGE != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(COMPONENTSTORAGE);
                }
                if (TBOXGENERAL != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(TBOXGENERAL);
                }
                if (THIRDPARTYSTORE != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(THIRDPARTYSTORE);
                }
                if (PSS != null)
                {
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(PSS);
                }
            }
            catch (System.Exception)
            {
            }
            return localDoesTboxComponentStorageExist;
        }
        /// <summary>
        /// Sets sValueSetting to sDefaultValue first, then replaces it with the inner text of the
        /// node that the XPath sChildNodeName selects under partNumXmlNode. A missing node, a null
        /// partNumXmlNode or a bad expression leaves the default, since exceptions are swallowed.
        /// Example: with a child &lt;PartNumber&gt;A12&lt;/PartNumber&gt;, "PartNumber" yields
        /// "A12".
        /// </summary>
        public static void iGetPartNumXmlNodeValue(ref System.Xml.XmlNode partNumXmlNode, ref string sValueSetting, string sChildNodeName, string sDefaultValue)
        {
            sValueSetting = sDefaultValue;
            try
            {
                System.Xml.XmlNode partNumValueNode = partNumXmlNode.SelectSingleNode(sChildNodeName);
                if (partNumValueNode == null)
                {
                    return;
                }
                sValueSetting = partNumValueNode.InnerText;
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Does this coloumn only contain valid numeric fields
        /// </summary>
        /// <param name="tableIn">The input table</param>
        /// <param name="columnName">The column to check</param>
        /// <returns>true if we only have valid fields</returns>
        public bool ColumnHasAllNumericFields(System.Data.DataTable tableIn, String columnName)
        {
            // An empty table yields true; a column name the table lacks throws.
            foreach (System.Data.DataRow row in tableIn.Rows)
            {
                double temp;
                // Cells that are not strings, such as DBNull or values in a numeric-typed column,
                // become null through as and fail TryParse, so they count as non-numeric. Parsing
                // follows the current culture.
                if (!double.TryParse(row[columnName] as String, out temp))
                {
                    // if any numeric col fails then we are invalid
                    return false;
                }
            }
            return true;                                    // no fields failed were all ok
        }
    } // ConvertDb    
} // ralrovik namespace
