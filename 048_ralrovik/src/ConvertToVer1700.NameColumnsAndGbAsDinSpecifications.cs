using System;
using System.Collections.Generic;
using sldtoolboxdata;

namespace ralrovik
{
    partial class ConvertToVer1700 : ToolboxUpdate
    {
        /// <summary>
        /// Builds the 13 field rows for the part-name column (grid item 313), replacing any list
        /// built before. The ValueList row is added last, at index 12, where callers write the part
        /// name. Adding, removing or reordering rows moves that index.
        /// </summary>
        private void addPartNameFieldValueList(ToolboxFile tf)
        {
            partNameFieldValueList = new List<FieldValue>();

            partNameFieldValueList.Add(new FieldValue("Grid_Item_Number", "313"));
            partNameFieldValueList.Add(new FieldValue("Grid_Item_Name", "Part Name"));
            // Designated-standard components show the column as disabled, so it is visible but
            // read-only. All other components keep it hidden.
            if (isDesignatedStandard(tf))
            {
                partNameFieldValueList.Add(new FieldValue("Grid_Item_Type", "disabled"));
            }
            else
            {
                partNameFieldValueList.Add(new FieldValue("Grid_Item_Type", "hidden"));
            }
            partNameFieldValueList.Add(new FieldValue("Controller", "false"));
            partNameFieldValueList.Add(new FieldValue("Dimension", null));
            partNameFieldValueList.Add(new FieldValue("NoUnitConversion", "false"));
            partNameFieldValueList.Add(new FieldValue("AltDataSource", null));
            partNameFieldValueList.Add(new FieldValue("RelationField", null));
            partNameFieldValueList.Add(new FieldValue("OnFeatures", null));
            partNameFieldValueList.Add(new FieldValue("OffFeatures", null));
            partNameFieldValueList.Add(new FieldValue("OrderBy", null));
            // ParameterID repeats the grid item number, so both values must change together.
            partNameFieldValueList.Add(new FieldValue("ParameterID", "313"));
            partNameFieldValueList.Add(new FieldValue("ValueList", ""));
        }

        /// <summary>
        /// Fills the ValueList row with the part name and queues one "config" update keyed on
        /// Grid_Item_Number=313. The tuf1701 and updateManager parameters are not read here.
        /// </summary>
        private void addPartNameFieldValueInConfigTable(ToolboxFile tf, string specifiedPartName,
            ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            addPartNameFieldValueList(tf);

            // For these helical gear part numbers the name is wrapped as a template, so "X"
            // becomes "{<Grid22> X}". Contains is a substring test, so any ID that includes one of
            // these keys takes this path.
            if (tf.PartNumberID.Contains("GEAR_HELICAL_L_DIN_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_HELICAL_L_ISO_PT_PN") ||
                tf.PartNumberID.Contains("GEAR_HELICAL_L_GB_PT_PN"))
            {
                string specifiedPartNumber = "{<Grid22> " + specifiedPartName + "}";
                // Index 12 is the ValueList row added last in addPartNameFieldValueList.
                partNameFieldValueList[12].iFieldValue = specifiedPartNumber;
            }
            else
            {
                partNameFieldValueList[12].iFieldValue = specifiedPartName;
            }

            // The queued entry holds the list itself, not a copy. The next rebuild assigns a new
            // list, so entries already queued are not changed by it.
            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=313", partNameFieldValueList));
        }

        /// <summary>
        /// Same as addPartNameFieldValueInConfigTable, but the value is never wrapped for gear part
        /// numbers. Callers choose what goes in specifiedPartName.
        /// </summary>
        private void addEmptyPartNameFieldValueInConfigTable(ToolboxFile tf, string specifiedPartName,
            ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            addPartNameFieldValueList(tf);
            partNameFieldValueList[12].iFieldValue = specifiedPartName;

            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=313", partNameFieldValueList));
        }

        /// <summary>
        /// Builds the standard-name column rows (grid item 312) with the same 13-row layout.
        /// ValueList is at index 12.
        /// </summary>
        private void addStandardNameFieldValueList(ToolboxFile tf)
        {
            standardNameFieldValueList = new List<FieldValue>();

            standardNameFieldValueList.Add(new FieldValue("Grid_Item_Number", "312"));
            standardNameFieldValueList.Add(new FieldValue("Grid_Item_Name", "Standard"));
            if (isDesignatedStandard(tf))
            {
                // Some designated-standard components hide the Standard column and leave only part
                // name and specification visible. Every other designated-standard component shows
                // it disabled.
                if (isStandardColDisabledToolBoxComponent(tf))
                {
                    standardNameFieldValueList.Add(new FieldValue("Grid_Item_Type", "hidden"));
                }
                else
                {
                    standardNameFieldValueList.Add(new FieldValue("Grid_Item_Type", "disabled"));
                }
            }
            else
            {
                standardNameFieldValueList.Add(new FieldValue("Grid_Item_Type", "hidden"));
            }
            standardNameFieldValueList.Add(new FieldValue("Controller", "false"));
            standardNameFieldValueList.Add(new FieldValue("Dimension", null));
            standardNameFieldValueList.Add(new FieldValue("NoUnitConversion", "false"));
            standardNameFieldValueList.Add(new FieldValue("AltDataSource", null));
            standardNameFieldValueList.Add(new FieldValue("RelationField", null));
            standardNameFieldValueList.Add(new FieldValue("OnFeatures", null));
            standardNameFieldValueList.Add(new FieldValue("OffFeatures", null));
            standardNameFieldValueList.Add(new FieldValue("OrderBy", null));
            standardNameFieldValueList.Add(new FieldValue("ParameterID", "312"));
            standardNameFieldValueList.Add(new FieldValue("ValueList", ""));
        }

        /// <summary>
        /// Writes the standard name into ValueList and queues a config update keyed on
        /// Grid_Item_Number=312.
        /// </summary>
        private void addStandardNameFieldValueInConfigTable(ToolboxFile tf, string specifiedStandardName,
            ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            addStandardNameFieldValueList(tf);

            standardNameFieldValueList[12].iFieldValue = specifiedStandardName;

            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=312", standardNameFieldValueList));
        }

        /// <summary>
        /// Same as the method above. It is a separate entry point so callers can pass an empty
        /// standard name.
        /// </summary>
        private void addEmptyStandardNameFieldValueInConfigTable(ToolboxFile tf, string specifiedStandardName,
            ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            addStandardNameFieldValueList(tf);

            standardNameFieldValueList[12].iFieldValue = specifiedStandardName;

            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=312", standardNameFieldValueList));
        }

        /// <summary>
        /// Builds the specification column rows (grid item 314), with ValueList again at index 12.
        /// Visibility follows the same designated-standard rule as the part-name column.
        /// </summary>
        private void addSpecificationNameFieldValueList(ToolboxFile tf)
        {
            specificationFieldValueList = new List<FieldValue>();

            specificationFieldValueList.Add(new FieldValue("Grid_Item_Number", "314"));
            specificationFieldValueList.Add(new FieldValue("Grid_Item_Name", "Specification"));
            if (isDesignatedStandard(tf))
            {
                specificationFieldValueList.Add(new FieldValue("Grid_Item_Type", "disabled"));
            }
            else
            {
                specificationFieldValueList.Add(new FieldValue("Grid_Item_Type", "hidden"));
            }
            specificationFieldValueList.Add(new FieldValue("Controller", "false"));
            specificationFieldValueList.Add(new FieldValue("Dimension", null));
            specificationFieldValueList.Add(new FieldValue("NoUnitConversion", "false"));
            specificationFieldValueList.Add(new FieldValue("AltDataSource", null));
            specificationFieldValueList.Add(new FieldValue("RelationField", null));
            specificationFieldValueList.Add(new FieldValue("OnFeatures", null));
            specificationFieldValueList.Add(new FieldValue("OffFeatures", null));
            specificationFieldValueList.Add(new FieldValue("OrderBy", null));
            specificationFieldValueList.Add(new FieldValue("ParameterID", "314"));
            specificationFieldValueList.Add(new FieldValue("ValueList", ""));
        }

        /// <summary>
        /// Builds the GB specification template. &lt;GRIDn&gt; refers to grid column n, and text in
        /// square brackets is a named value. The method adds the closing brace at the end, so each
        /// branch only sets the opening part. Unmatched component types give "{&lt;GRID1&gt;}".
        /// </summary>
        private string getGBStandardSpecificationString(ToolboxFile tf)
        {
            ToolboxSolver ts = tf.Solver;
            string specificationValue = "{<GRID1>";


            // Inside this block the checks on PartNumberID run in order and the last match wins.
            // For example, TYPE28 first gets "<GRID30>" and is then replaced by "<GRID100>".
            if (((tf.ComponentType == ToolboxComponentType.Hexagon) ||
                (tf.ComponentType == ToolboxComponentType.Fastener_Screws_and_Bolts_Hexagon_Socket)))
            {
                if (ts != null)
                {
                    // When no Size rule exists, the template stays "{<GRID1>" with no second
                    // field. If the Size rule has id 20, the template becomes "{<GRID1> X
                    // <GRID20>}".
                    RuleDef rd = ts.RulesList.FindByParameterType(ParameterType.eSize);
                    if (rd != null)
                    {
                        string gridRuleId = rd.RuleId.ToString();
                        specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                    }
                }

                if (tf.PartNumberID.Contains("GB_SCREWS_TYPE28") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE29") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE19") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE30") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE31") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE27") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE09") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE66") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE67") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE68") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE08") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE24"))
                {
                    // This fixed template replaces the one built from the Size rule above, so
                    // these screws ignore the solver.
                    specificationValue = "{<GRID1> X <GRID30>";
                }
                if (tf.PartNumberID.Contains("GB_SCREWS_TYPE28"))
                {
                    specificationValue = "{<GRID1> X <GRID100>";
                }
                if (tf.PartNumberID.Contains("GB_SCREWS_TYPE25") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE13"))
                {
                    specificationValue = "{<GRID1> X <GRID40>";
                }
                if (tf.PartNumberID.Contains("GB_SCREWS_TYPE18") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE17") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE15") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE02"))
                {
                    specificationValue = "{<GRID1> X <GRID20>";
                }
                if (tf.PartNumberID.Contains("GB_SCREWS_TYPE34") ||
                    tf.PartNumberID.Contains("GB_SCREWS_TYPE35"))
                {
                    specificationValue = "{<GRID1> X <GRID20> X <GRID24>";
                }
                if (tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE_01") ||
                tf.PartNumberID.Contains("GB_BLOTS_HEXAGON_TYPE_02") ||
                tf.PartNumberID.Contains("GB_Fastener_Bolts_TYPE_13"))
                {
                    // These bolts start from the sorted size value instead of column 1, then add
                    // the Size rule column. For example, with a rule id of 20 the result is
                    // "{[sort_specification_Size] X <GRID20>}".
                    specificationValue = "{[sort_specification_Size]";
                    if (ts != null)
                    {
                        string gridRuleId = ts.RulesList.FindByParameterType(ParameterType.eSize).RuleId.ToString();
                        specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                    }
                }
            }

            else if (((tf.ComponentType == ToolboxComponentType.Pin)) ||
                    (tf.ComponentType == ToolboxComponentType.Keys))
            {
                if (ts != null)
                {
                    // For Pins the length rule is used directly. For type 150 the rule may be
                    // missing, and then only "<GRID1>" is kept.
                    if (tf.ComponentType == ToolboxComponentType.Pin && ts.RulesList.GetLengthParameter() != null)
                    {
                        string gridRuleId = ts.RulesList.GetLengthParameter().RuleId.ToString(); ;
                        specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                    }
                    else
                    {
                        RuleDef rd = ts.RulesList.GetLengthParameter();

                        if (rd != null)
                        {
                            string gridRuleId = rd.RuleId.ToString();
                            specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                        }
                    }
                    // These part-number overrides are tested only when a solver is present.
                    // Without a solver these pins keep the plain "{<GRID1>" template.
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE02"))
                    {
                        // $IF$...$ENDIF$ selects a layout from a column value. When column 200 is
                        // "A" it is left out of the text; otherwise, under the always-true "1=1"
                        // branch, it is put in front.
                        specificationValue = "{$IF$<grid200>=A:<grid1> X <grid30>|1=1:<grid200><grid1> X <grid30>$ENDIF$";
                    }
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE01"))
                    {
                        specificationValue = "{$IF$<grid40>=A:<grid1> X <grid30> |1=1:<grid40><grid1> X <grid30>$ENDIF$";
                    }
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE17"))
                    {
                        specificationValue = "{$IF$<grid50>=A:[SIZE] X <grid30> X <grid10>|1=1:<grid50>[SIZE] X <grid30> X <grid10>$ENDIF$";
                    }
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE29"))
                    {
                        specificationValue = "{<GRID10> X <GRID30>-<GRID40>";
                    }
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE22") ||
                        tf.PartNumberID.Contains("GB_PINS_TYPE23"))
                    {
                        specificationValue = "{<GRID30> X <GRID10> X <GRID20>";
                    }
                    if (tf.PartNumberID.Contains("GB_PINS_TYPE05"))
                    {
                        specificationValue = "{<GRID10> X <GRID20> X <GRID21>";
                    }
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Nut))
            {
                specificationValue = "{[sort_specification_Size]";
            }
            else if ((tf.ComponentType == ToolboxComponentType.Flat))
            {
                if (tf.PartNumberID.Contains("GB_BEARINGS_TYPE06"))
                {
                    specificationValue = "{<GRID3>";
                }
                else
                {
                    specificationValue = "{<GRID2>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Gear)
            {
                // These are substring tests checked in order, so the first matching family decides
                // the template. The suffixes label the fields: T, HA, PA, FW, PH and L.
                if (tf.PartNumberID.Contains("GEAR_HELICAL"))
                {
                    specificationValue = "{<GRID20>T <GRID24>HA <GRID25>PA <GRID30>FW";
                }
                else if (tf.PartNumberID.Contains("GEAR_INT_SPUR"))
                {
                    specificationValue = "{<GRID20>T <GRID25>PA <GRID30>FW";
                }
                else if (tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT"))
                {
                    specificationValue = "{<GRID25>PA <GRID30>FW <GRID70>PH <GRID80>L";
                }
                else if (tf.PartNumberID.Contains("GEAR_SPUR"))
                {
                    specificationValue = "{<GRID20>T <GRID25>PA <GRID30>FW";
                }
                else if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_G"))
                {
                    specificationValue = "{<GRID20>GT <GRID21>PT <GRID25>PA <GRID30>FW";
                }
                else if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_P"))
                {
                    specificationValue = "{<GRID20>PT <GRID21>GT <GRID25>PA <GRID30>FW";
                }
                else if (tf.PartNumberID.Contains("GEAR_MITER_ST"))
                {
                    specificationValue = "{[SIZE]M <GRID20>T <GRID25>PA <GRID30>FW";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Rivets)
            {
                // Rivets look for the length rule first. If there is none, they fall back to a
                // rule named "Rivets Length", used only if it is a RuleDef.
                specificationValue = "{<GRID1>";

                RuleDef rd = ts != null ? ts.RulesList.GetLengthParameter() : null;
                if (rd != null)
                {
                    string gridRuleId = rd.RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                }
                else
                {
                    RuleDefBase rdb = ts != null ? ts.RulesList.FindByName("Rivets Length") : null;
                    if (rdb is RuleDef)
                    {
                        string gridRuleId = ((rdb as RuleDef).RuleId).ToString();
                        specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                    }
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Seals) || tf.PartNumberID.ToUpper().Contains("SEALS_TYPE"))
            {
                specificationValue = "{<GRID20> X <GRID60> X <GRID1>";
                if (tf.PartNumberID.Contains("Seals_TYPE1"))
                {
                    // The column order depends on the use: "Piston Use" in column 10 puts column
                    // 50 first; every other value puts column 40 first.
                    specificationValue = "{$IF$<grid10>=Piston Use:<grid50> X <grid40> X <grid1>|1=1:<grid40> X <grid50> X <grid1>$ENDIF$";
                }
                if (tf.PartNumberID.Contains("Seals_TYPE5"))
                {
                    specificationValue = "{$IF$<grid20>=Type Drum:G<grid70> X <grid80> X [SIZE]|1=1:S<grid70> X <grid80> X [SIZE]$ENDIF$";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Oring)
            {
                // Only these O-ring families end in "-A"; every other O-ring ends in "-G". The IDs
                // are compared exactly as written, spelling included.
                if (tf.PartNumberID.Contains("GB_TYPE_O-rings_01") ||
                        tf.PartNumberID.Contains("ISO_TYPE_O-rings_01") ||
                        tf.PartNumberID.Contains("JIS_TYPE_O-rins_02"))
                {
                    specificationValue = "{<GRID1> X <GRID30>-A";
                }
                else
                {
                    specificationValue = "{<GRID1> X <GRID30>-G";
                }
            }
            else if (((int)tf.ComponentType == 160))
            {
                if (ts != null && ts.RulesList.GetLengthParameter() != null)
                {
                    string gridRuleId = ts.RulesList.GetLengthParameter().RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                }
                if (tf.PartNumberID.Contains("GB_STRUCTURAL_TYPE02"))
                {
                    specificationValue = "{<GRID1> X <GRID20> X <GRID40>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.RetainingRings))
            {
                specificationValue = "{<GRID1>";
                // The same washer part numbers also appear under Washer below. Only the branch
                // that matches the component type applies.
                if (tf.PartNumberID.Contains("GB_WASHER_TYPE_29") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_30") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_31"))
                {
                    specificationValue = "{<GRID1> X <GRID20>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Washer))
            {
                specificationValue = "{<GRID1>";
                if (tf.PartNumberID.Contains("GB_WASHER_TYPE_29") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_30"))
                {
                    specificationValue = "{<GRID1> X <GRID20>";
                }
                else if (tf.PartNumberID.Contains("GB_WASHER_TYPE_38"))
                {
                    specificationValue = "{<GRID20>-<GRID30>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.UserPart) && (tf.PartNumberID.Contains("WASHER_TYPE")))
            {
                specificationValue = "{<GRID1> X <GRID20>";
                if (tf.PartNumberID.Contains("GB_WASHER_TYPE_20") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_50") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_21") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_22") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_23") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_24") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_25") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_26") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_27") ||
                    tf.PartNumberID.Contains("GB_WASHER_TYPE_28"))
                {
                    specificationValue = "{<GRID1>";
                }
            }

            // Every branch leaves the template open, so the single closing brace here balances the
            // "{" at the start.
            specificationValue = specificationValue + "}";
            return specificationValue;
        }

        /// <summary>
        /// Builds the AS specification template. The default is "{&lt;GRID1&gt;}", and the closing
        /// brace is added at the end.
        /// </summary>
        private string getASStandardSpecificationString(ToolboxFile tf)
        {
            string specificationValue = "{<GRID1>";
            ToolboxSolver ts = tf.Solver;
            if (tf.ComponentType == ToolboxComponentType.Flat)
            {
                specificationValue = "{<GRID1>";
            }
            else if ((tf.ComponentType == ToolboxComponentType.Hexagon) ||
                    (tf.ComponentType == ToolboxComponentType.Fastener_Screws_and_Bolts_Hexagon_Socket))
            {
                // This template is built from the Size rule column. The HBOLT part numbers then
                // add more fields after it, so with rule id 20 HBOLT4016 gives "{<GRID1> X
                // <GRID20> X <GRID30>-<GRID140>}".
                if (ts != null)
                {
                    string gridRuleId = ts.RulesList.FindByParameterType(ParameterType.eSize).RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                }
                if (tf.PartNumberID.Contains("AS_BS_HBOLT4016"))
                {
                    specificationValue = specificationValue + " X <GRID30>-<GRID140>";
                }
                if (tf.PartNumberID.Contains("AS_BS_HBOLT4018_PN"))
                {
                    specificationValue = specificationValue + "-<GRID130>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Keys))
            {
                // Type 150 changes only the square and Woodruff keys; all other type-150 parts
                // keep "{<GRID1>".
                if (tf.PartNumberID.Contains("KEY_AS_SQUARE"))
                {
                    specificationValue = "{<GRID10> X <GRID20> X <GRID30>";
                }
                else if (tf.PartNumberID.Contains("KEY_AS_WOODRUFF"))
                {
                    specificationValue = "{<GRID10> X <GRID20>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Nut))
            {
                specificationValue = "{<GRID1>";
                if (tf.PartNumberID.Contains("AS_NUTS_HSNUT1252_PN") ||
                    tf.PartNumberID.Contains("AS_NUTS_HNUT11121_PN") ||
                    tf.PartNumberID.Contains("AS_NUTS_HNUT11122_PN") ||
                    tf.PartNumberID.Contains("AS_NUTS_UHNUT2465_PN"))
                {
                    specificationValue = "{<GRID1>-<GRID70>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Pin))
            {
                specificationValue = "{<GRID1>";
                if (ts != null && ts.RulesList.GetLengthParameter() != null)
                {
                    string gridRuleId = ts.RulesList.GetLengthParameter().RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                }
            }
            else if (((int)tf.ComponentType == 160))
            {
                specificationValue = "{<GRID1>";
                if (ts != null && ts.RulesList.GetLengthParameter() != null)
                {
                    string gridRuleId = ts.RulesList.GetLengthParameter().RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleId + ">";
                }
                // These structural tubes replace the length-based template with a fixed two-column
                // one.
                if (tf.PartNumberID.Contains("AS_STRUCT_STEEL_TUH_PN") ||
                    tf.PartNumberID.Contains("AS_STRUCT_STEEL_TUL_PN") ||
                    tf.PartNumberID.Contains("AS_STRUCT_STEEL_TUM_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID10>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Washer))
            {
                specificationValue = "{<GRID1>";
            }

            specificationValue = specificationValue + "}";
            return specificationValue;
        }

        /// <summary>
        /// Builds the DIN specification template in the same form: it starts as "{&lt;GRID1&gt;"
        /// and the closing brace is added at the end.
        /// </summary>
        private string getDINStandardSpecificationString(ToolboxFile tf)
        {
            string specificationValue = "{<GRID1>";
            ToolboxSolver ts = tf.Solver;
            if ((tf.ComponentType == ToolboxComponentType.Flat))
            {
                specificationValue = "{<GRID1>";
            }
            else if ((tf.ComponentType == ToolboxComponentType.Hexagon) ||
                    (tf.ComponentType == ToolboxComponentType.Fastener_Screws_and_Bolts_Hexagon_Socket))
            {
                // gridRuleId is built up as a tag: "<GRID" plus the Size rule id and ">". For
                // example, rule id 20 gives "<GRID20>".
                string gridRuleId = "<GRID";
                if (ts != null)
                {
                    RuleDef rd = ts.RulesList.FindByParameterType(ParameterType.eSize);
                    if (rd != null)
                    {
                        string gridRuleIDString = rd.RuleId.ToString();
                        gridRuleId = gridRuleId + gridRuleIDString + ">";
                    }
                    else
                    {
                        // When no Size rule exists, eyebolts and these STS parts use fixed columns
                        // 10 and 30.
                        if (tf.PartNumberID.Contains("EYEBOLT444_DIN_BS_PN"))
                        {
                            gridRuleId = gridRuleId + "10>";
                        }
                        if (tf.PartNumberID.Contains("STS7050_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS968_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS1479_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS7051_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS7049_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS1482_DIN_BS_PN") ||
                            tf.PartNumberID.Contains("STS1483_DIN_BS_PN"))
                        {
                            gridRuleId = gridRuleId + "30>";
                        }
                    }
                }

                // The base template is replaced here, so any template assigned earlier in this
                // branch has no effect.
                specificationValue = "{<GRID1> X " + gridRuleId;
                if (tf.PartNumberID.Contains("SLPSSCREW923_DIN_BS_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID10>";
                }
                // This is checked last, so EYEBOLT580 always uses the sorted size value.
                if (tf.PartNumberID.Contains("EYEBOLT580_DIN_BS_PN"))
                {
                    specificationValue = "{[sort_specification_Size]";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Keys))
            {
                if (tf.PartNumberID.Contains("DIN_KEY_Parrallel"))
                {
                    specificationValue = "{<GRID10> X <GRID20> X <GRID30>";
                }
                else if (tf.PartNumberID.Contains("DIN_KEY_WOODRUFF"))
                {
                    specificationValue = "{<GRID10> X <GRID20>";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Nut))
            {
                specificationValue = "{[sort_specification_Size]";
                // These nuts use named size and pitch values instead of the sorted size. Example
                // output: "{[size]x[pitch]}".
                if (tf.PartNumberID.Contains("HNUT28673_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("HNUT28674_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("HNUT28675_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("RNUT1804_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("PTNUT986_FINE_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("PTNUT10512_DIN_NUTS_PN") ||
                    tf.PartNumberID.Contains("PTNUT10513_DIN_NUTS_PN"))
                {
                    specificationValue = "{[size]x[pitch]";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Oring))
            {
                specificationValue = "{<GRID1> X <GRID30>";
            }
            else if ((tf.ComponentType == ToolboxComponentType.Pin))
            {
                // gridRuleId becomes the length rule tag, which the part-number overrides below
                // reuse as the second field.
                string gridRuleId = "<GRID";
                if (ts != null && ts.RulesList.GetLengthParameter() != null)
                {
                    string gridRuleIDString = ts.RulesList.GetLengthParameter().RuleId.ToString();
                    specificationValue = specificationValue + " X <GRID" + gridRuleIDString + ">";
                    gridRuleId = gridRuleId + gridRuleIDString + ">";
                }

                // Overwrites the value built in the block above, so the template is always rebuilt
                // from gridRuleId.
                specificationValue = "{<GRID1> X " + gridRuleId;
                if (tf.PartNumberID.Contains("CLEVIS1445_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID150> X <GRID40>";
                }
                // "GROOVE" is a broad substring test. Later, more specific checks in this block
                // still replace its template.
                if (tf.PartNumberID.Contains("GROOVE"))
                {
                    specificationValue = "{<GRID20> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("PARALLEL28735_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID30> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("PARALLEL28734_DIN_PINS_PN") ||
                    tf.PartNumberID.Contains("PARALLEL28733_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID40> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("SPLIT94_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID40> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("PARALLEL22338_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID50> <GRID20> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("RIVET674_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID40>";
                }
                if (tf.PartNumberID.Contains("RIVET7340_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID20> X <GRID30>";
                }
                if (tf.PartNumberID.Contains("SPRING28752_DIN_PINS_PN") ||
                    tf.PartNumberID.Contains("SPRING213337_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID50> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("TAPER28736_DIN_PINS_PN") ||
                    tf.PartNumberID.Contains("TAPER28737_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID70> X " + gridRuleId;
                }
                if (tf.PartNumberID.Contains("TAPER22339_DIN_PINS_PN"))
                {
                    specificationValue = "{<GRID40> X " + gridRuleId;
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.Gear))
            {
                // The gear checks are independent ifs. Each part number is expected to match only
                // one of them.
                if (tf.PartNumberID.Contains("CHAIN_8188_1_D_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("CHAIN_8188_1_S_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("CHAIN_8188_1_T_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("CHAIN_8187_1_D_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("CHAIN_8187_1_S_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("CHAIN_8187_1_T_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID41> <GRID30>Z <GRID1>";
                }
                if (tf.PartNumberID.Contains("CHAIN_8181_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("GEAR_HELICAL_L_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M <GRID20>T <GRID24>HA <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_INT_SPUR_DIN_PT_PN") ||
                    tf.PartNumberID.Contains("GEAR_SPUR_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M <GRID20>T <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M <GRID25>PA <GRID30>FW <GRID70>PH <GRID80>L";
                }
                if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_G_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M <GRID20>GT <GRID21>PT <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_P_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M <GRID20>PT <GRID21>GT <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_MITER_ST_DIN_PT_PN"))
                {
                    specificationValue = "{<GRID1>M<GRID20>T <GRID25>PA <GRID30>FW";
                }
            }
            else if ((tf.ComponentType == ToolboxComponentType.RetainingRings))
            {
                if (tf.PartNumberID.Contains("RETEXT_HDD_471_DIN_RR_PN") ||
                    tf.PartNumberID.Contains("RETEXT_471_DIN_RR_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID70>";
                }
                // Contains("RETEXT_7993_DIN_RR_PN") already matches the "_2" variant, and both
                // give the same template.
                if (tf.PartNumberID.Contains("ERING_6799_DIN_RR_PN") ||
                    tf.PartNumberID.Contains("RETEXT_7993_DIN_RR_PN") ||
                    tf.PartNumberID.Contains("RETEXT_7993_DIN_RR_PN_2"))
                {
                    specificationValue = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("RETINT_HDD_472_DIN_RR_PN") ||
                    tf.PartNumberID.Contains("RETINT_472_DIN_RR_PN"))
                {
                    specificationValue = "{<GRID1> X <GRID70>";
                }
            }
            else if (((int)tf.ComponentType == 160))
            {
                specificationValue = "{<GRID1> X <GRID10>";
            }
            else if ((tf.ComponentType == ToolboxComponentType.Washer))
            {
                specificationValue = "{<GRID1>";
                // For washers, a prefix column is written before column 1. The NomID and NomOD
                // parts use named nominal values.
                if (tf.PartNumberID.Contains("FW6902_DIN_WASHERS_PN") ||
                    tf.PartNumberID.Contains("FW6903_DIN_WASHERS_PN"))
                {
                    specificationValue = "{<GRID10> <GRID1>";
                }
                if (tf.PartNumberID.Contains("FW125P1_DIN_WASHERS_PN"))
                {
                    specificationValue = "{<GRID8> <GRID1>";
                }
                if (tf.PartNumberID.Contains("SHIM988_DIN_WASHERS_PN"))
                {
                    specificationValue = "{[NomID] X [NomOD] X <GRID30>";
                }
                if (tf.PartNumberID.Contains("SUPPORT988_DIN_WASHERS_PN"))
                {
                    specificationValue = "{[NomID] X [NomOD]";
                }
                if (tf.PartNumberID.Contains("FW125P2_DIN_WASHERS_PN"))
                {
                    specificationValue = "{<GRID8> <GRID1>";
                }
                if (tf.PartNumberID.Contains("RTCW440_DIN_WASHERS_PN"))
                {
                    specificationValue = "{<GRID900> <GRID1>";
                }
                if (tf.PartNumberID.Contains("SLW6798AJ_DIN_WASHERS_PN") ||
                    tf.PartNumberID.Contains("TLW6797AJ_DIN_WASHERS_PN"))
                {
                    specificationValue = "{<GRID20> <GRID1>";
                }
            }
            // Closes the template opened in every branch.
            specificationValue = specificationValue + "}";
            return specificationValue;
        }
    }
}
