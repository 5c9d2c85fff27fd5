/*
 * Builds brace-wrapped placeholder templates such as "{<GRID1> X <GRID10>}" for IS, ISO and KS
 * parts. Each template is chosen from a part's component type and part number ID.
 * addSpecificationNameFieldValueInConfigTable picks a builder per standard and queues the result
 * as an updateList1700 entry for the "config" table. Each builder starts from a default and
 * replaces it by component type. Part-number substring checks can then replace it again, and the
 * closing brace is added at the end. For bolts and many pins, the RuleId of the solver's length
 * rule becomes a <GRIDn> placeholder. isValidFolder separately rejects directories whose title
 * contains one of seven fixed lowercase strings.
 */
using System;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using Xceed.Zip;
using Xceed.FileSystem;
using sldtoolboxdata;

namespace ralrovik
{
    internal partial class ConvertToVer1700: ToolboxUpdate
    {
        /// <summary>
        /// Builds the IS template. Within a component branch the part-number checks are separate
        /// ifs rather than else-ifs, so the last check whose substring occurs in PartNumberID
        /// decides. Component types with no branch here keep the initial "{&lt;GRID1&gt;" and
        /// return "{&lt;GRID1&gt;}".
        /// </summary>
        private string getISStandardSpecificationString(ToolboxFile tf)
        {
            string specification = "{<GRID1>";
            // Solver may be null; it is read only in the bolt branch, where it is null-checked
            // first.
            ToolboxSolver tSolver = tf.Solver;

            if (tf.ComponentType == ToolboxComponentType.Bearings)
            {
                // Bearings default to a two-placeholder form. Only the RNEEDLE part numbers listed
                // below fall back to the single GRID1 placeholder.
                specification = "{<GRID1>-<GRID3>";

                // string.Contains is ordinal and case-sensitive, so only exact uppercase
                // substrings match. The code may sit anywhere in the ID:
                // "X_KS_BEARINGS_RNEEDLE2_PN_20" still matches.
                if (tf.PartNumberID.Contains("KS_BEARINGS_RNEEDLE2_PN") || tf.PartNumberID.Contains("KS_BEARINGS_RNEEDLE1_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_RNEEDLE3_PN") || tf.PartNumberID.Contains("KS_BEARINGS_RNEEDLE3_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_RNEEDLE4_PN"))
                {
                    specification = "{<GRID1>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Bolt || tf.ComponentType == ToolboxComponentType.StructuralBolts)
            {
                // Builds the length placeholder from the length rule's RuleId. A rule with RuleId
                // 10 yields "<GRID10>", so the default bolt result becomes "{<GRID1> X <GRID10>}".
                string dimensionString = "<GRID";
                // The && short-circuits, so RulesList is never touched when the solver is null.
                // RuleId is read only after the length rule is known to be non-null.
                if (tSolver != null && tSolver.RulesList.GetLengthParameter() != null)
                {
                    string val = tSolver.RulesList.GetLengthParameter().RuleId.ToString();
                    dimensionString = dimensionString + val + ">";
                }

                specification = "{<GRID1> X " + dimensionString;

                // These part numbers replace the solver-derived length with fixed placeholders.
                // Each is a separate if, so if an ID contained more than one code, the last check
                // would decide.
                if (tf.PartNumberID.Contains("IS_BS_T2014_PN"))
                {
                    specification = "{<GRID1>-<GRID5> X <GRID10>";
                }
                if (tf.PartNumberID.Contains("IS_BS_CRF7485_PN"))
                {
                    specification = "{<GRID1> X <GRID10>";
                }
                if (tf.PartNumberID.Contains("IS_BS_CRR7486_PN"))
                {
                    specification = "{<GRID1> X <GRID10>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Nut)
            {
                specification = "{<GRID1>";

                // Either nut number maps to "{<GRID1>-<GRID70>}".
                if (tf.PartNumberID.Contains("IS_NUTS_HNUT4032_PN") || tf.PartNumberID.Contains("IS_NUTS_HNUT4033_PN"))
                {
                    specification = "{<GRID1>-<GRID70>";
                }
                if (tf.PartNumberID.Contains("IS_NUTS_TNUT_PN"))
                {
                    specification = "{<GRID2>";
                }
                // These nuts switch from a GRID placeholder to the "[sort_specification_Size]"
                // token. For example, an ID containing "IS_NUTS_CNUTP_PN" returns
                // "{[sort_specification_Size]}".
                if (tf.PartNumberID.Contains("IS_NUTS_CNUTB_PN") || tf.PartNumberID.Contains("IS_NUTS_CNUTP_PN") || tf.PartNumberID.Contains("IS_NUTS_SNUTP_PN"))
                {
                    specification = "{[sort_specification_Size]";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Pin)
            {
                // Pins default to a three-placeholder form. Only the two part numbers below reduce
                // it to "{<GRID1> X <GRID10>}".
                specification = "{<GRID20> X <GRID16>-<GRID10>";

                if (tf.PartNumberID.Contains("IS_PINS_TPET_PN") || tf.PartNumberID.Contains("IS_PINS_TPIT_PN"))
                {
                    specification = "{<GRID1> X <GRID10>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Rings)
            {
                specification = "{<GRID1>";
            }
            else if (tf.ComponentType == ToolboxComponentType.Washer)
            {
                // Washers default to GRID22. The listed part numbers reset it to GRID1, or to a
                // GRID1-GRID10 pair for SLW3063, giving "{<GRID1>-<GRID10>}".
                specification = "{<GRID22>";

                if (tf.PartNumberID.Contains("IS_WASHERS_SLW3063_PN"))
                {
                    specification = "{<GRID1>-<GRID10>";
                }
                if (tf.PartNumberID.Contains("IS_WASHERS_SLW6735_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("IS_WASHERS_SLWA_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("IS_WASHERS_SLWB_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("IS_WASHERS_SLWC_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("IS_PINS_TPET_PN") || tf.PartNumberID.Contains("IS_PINS_TPET_PN") || tf.PartNumberID.Contains("IS_PINS_TPET_PN"))
                {
                    specification = "{<GRID1>";
                }
            }

            //end specificationString with ending bracket
            specification = specification + "}";
            return specification;
        }

        /// <summary>
        /// Builds the ISO template using the same default-then-override pattern as the IS builder.
        /// It also covers Keys, Seals, PowerTransmission and RetainingRings, and it splices the
        /// length placeholder into many part-number overrides, not only into the default. Bearings
        /// here always produce "{&lt;GRID1&gt;}".
        /// </summary>
        private string getISOStandardSpecificationString(ToolboxFile tf)
        {
            string specification = "{<GRID1>";
            ToolboxSolver tSolver = tf.Solver;

            if (tf.ComponentType == ToolboxComponentType.Bearings)
            {
                specification = "{<GRID1>";
            }
            else if (tf.ComponentType == ToolboxComponentType.Bolt || tf.ComponentType == ToolboxComponentType.StructuralBolts)
            {
                string dimensionString = "<GRID";
                // Fetches the length rule once into rd and reads RuleId only when rd is non-null.
                if (tSolver != null)
                {
                    RuleDef rd = tSolver.RulesList.GetLengthParameter();
                    if (rd != null)
                    {
                        string val = rd.RuleId.ToString();
                        dimensionString = dimensionString + val + ">";
                    }
                }

                specification = "{<GRID1> X " + dimensionString;

                if (tf.PartNumberID.Contains("HCSC14580_ISO_BS_PN") || tf.PartNumberID.Contains("HSPH14583_ISO_BS_PN"))
                {
                    // Keeps the derived length and appends a literal suffix. With RuleId 10 the
                    // result is "{<GRID1> X <GRID10> -4.8}".
                    specification = "{<GRID1> X " + dimensionString + " -4.8";
                }
                if (tf.PartNumberID.Contains("SHSSCREW7379_ISO_BS_PN"))
                {
                    // Uses fixed placeholders only; the solver-derived length is ignored for this
                    // part.
                    specification = "{<GRID20> X <GRID10>";
                }
                if (tf.PartNumberID.Contains("HSCHTS14586_ISO_BS_PN"))
                {
                    // Appends a third placeholder after the length. With RuleId 10 the result is
                    // "{<GRID1> X <GRID10>-<GRID700>}".
                    specification = "{<GRID1> X " + dimensionString + "-<GRID700>";
                }
                if (tf.PartNumberID.Contains("HSPHTS14585_ISO_BS_PN"))
                {
                    specification = "{<GRID1> X <GRID20>-C";
                }
                if (tf.PartNumberID.Contains("HBOLT8765_ISO_BS_PN") || tf.PartNumberID.Contains("HBOLT8676_ISO_BS_PN"))
                {
                    // Keeps the derived length but swaps the leading GRID1 for the
                    // "[sort_specification_Size]" token.
                    specification = "{[sort_specification_Size] X " + dimensionString;
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Keys)
            {
                specification = "{<GRID1>";
                // Keys default to GRID1. Only part numbers containing the two codes below get
                // multi-placeholder forms.
                if (tf.PartNumberID.Contains("KEY_ISO_SQUARE"))
                {
                    specification = "{<GRID10> X <GRID20> X <GRID30> - <GRID40>";
                }
                if (tf.PartNumberID.Contains("ISO_KEY_WOODRUFF"))
                {
                    specification = "{<GRID1> X <GRID14>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Nut)
            {
                // Every ISO nut gets "{[sort_specification_Size]}", whatever its part number.
                specification = "{[sort_specification_Size]";
            }
            else if (tf.ComponentType == ToolboxComponentType.Seals)
            {
                specification = "{<GRID1>";
                // The two O-ring checks differ only in the literal letter after GRID30: "_01"
                // appends "A" and "_02" appends "G".
                if (tf.PartNumberID.Contains("ISO_TYPE_O-rings_01"))
                {
                    specification = "{<GRID1> X <GRID30> - A";
                }
                if (tf.PartNumberID.Contains("ISO_TYPE_O-rings_02"))
                {
                    specification = "{<GRID1> X <GRID30> - G";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Pin)
            {
                // dimensionString2 holds the length placeholder used by the pin overrides below.
                // With RuleId 12 it becomes "<GRID12>".
                string dimensionString2 = "<GRID";
                if (tSolver != null && tSolver.RulesList.GetLengthParameter() != null)
                {
                    string val = tSolver.RulesList.GetLengthParameter().RuleId.ToString();
                    specification = specification + " X <GRID" + val + ">";
                    dimensionString2 = dimensionString2 + val + ">";
                }
                // Pins whose PartNumberID matches none of the checks below end as "{<GRID1>}".
                specification = "{<GRID1>";
                if (tf.PartNumberID.Contains("CLEVIS2341_ISO_PINS_PN") || tf.PartNumberID.Contains("CLEVIS2340_ISO_PINS_PN"))
                {
                    specification = "{<GRID1> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("GROOVE8739_ISO_PINS_PN") || tf.PartNumberID.Contains("GROOVE8740_ISO_PINS_PN") ||
                    tf.PartNumberID.Contains("GROOVE8741_ISO_PINS_PN") || tf.PartNumberID.Contains("GROOVE8742_ISO_PINS_PN") ||
                    tf.PartNumberID.Contains("GROOVE8743_ISO_PINS_PN"))
                {
                    specification = "{<GRID20> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("GROOVE8744_ISO_PINS_PN") || tf.PartNumberID.Contains("GROOVE8745_ISO_PINS_PN") ||
                    tf.PartNumberID.Contains("GROOVE8746_ISO_PINS_PN") || tf.PartNumberID.Contains("GROOVE8747_ISO_PINS_PN"))
                {
                    specification = "{<GRID1> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("PARALLEL8735_ISO_PINS_PN"))
                {
                    // A fixed three-placeholder form that does not use the derived length.
                    specification = "{<GRID30> X <GRID20> - <GRID10>";
                }
                if (tf.PartNumberID.Contains("PARALLEL8734_ISO_PINS_PN"))
                {
                    specification = "{<GRID40> X " + dimensionString2 + " - <GRID30>";
                }
                if (tf.PartNumberID.Contains("PARALLEL8733_ISO_PINS_PN"))
                {
                    specification = "{<GRID20> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("PARALLEL2338_ISO_PINS_PN"))
                {
                    // Traced with RuleId 12, this gives "{<GRID50> <GRID20> X <GRID12> -
                    // <GRID40>}".
                    specification = "{<GRID50> <GRID20> X " + dimensionString2 + " - <GRID40>";
                }
                if (tf.PartNumberID.Contains("SPLIT1234_ISO_PINS_PN"))
                {
                    specification = "{[NOMINAL_DIAMETER] X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("COIL8748_ISO_PINS_PN") || tf.PartNumberID.Contains("COIL8751_ISO_PINS_PN") ||
                    tf.PartNumberID.Contains("COIL8750_ISO_PINS_PN"))
                {
                    specification = "{<GRID20> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("SPRING8752_ISO_PINS_PN") || tf.PartNumberID.Contains("SPRING13337_ISO_PINS_PN"))
                {
                    // The length placeholder runs straight into "<GRID25>" with no separator. With
                    // RuleId 12 the result is "{<GRID50> X <GRID12><GRID25> - <GRID40>}".
                    specification = "{<GRID50> X " + dimensionString2 + "<GRID25> - <GRID40>";
                }
                if (tf.PartNumberID.Contains("TAPER2339_ISO_PINS_PN"))
                {
                    specification = "{<GRID30> - <GRID40> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("TAPER8737_ISO_PINS_PN"))
                {
                    specification = "{<GRID70> X " + dimensionString2;
                }
                if (tf.PartNumberID.Contains("TAPER8736_ISO_PINS_PN"))
                {
                    // Traced with RuleId 12, this gives "{<GRID21> - <GRID70> X <GRID12>}".
                    specification = "{<GRID21> - <GRID70> X " + dimensionString2;
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.PowerTransmission)
            {
                specification = "{<GRID1>";
                // Chain part numbers keep the single-placeholder form set just above.
                if (tf.PartNumberID.Contains("CHAIN_1275_C_DIN_PT_PN") || tf.PartNumberID.Contains("CHAIN_1275_R_DIN_PT_PN") || tf.PartNumberID.Contains("CHAIN_606_D_DIN_PT_PN") || tf.PartNumberID.Contains("CHAIN_606_S_DIN_PT_PN") || tf.PartNumberID.Contains("CHAIN_606_T_DIN_PT_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("GEAR_HELICAL_L_ISO_PT_PN"))
                {
                    // Gear templates put literal letter suffixes (M, T, HA, PA, FW) directly after
                    // each placeholder and separate the pairs with spaces.
                    specification = "{<GRID1>M <GRID20>T <GRID24>HA <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_INT_SPUR_ISO_PT_PN"))
                {
                    specification = "{<GRID1>M <GRID20>T <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_SPUR_ISO_PT_PN"))
                {
                    specification = "{<GRID1>M <GRID20>T <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_RACK_SPUR_RECT_ISO_PT_PN"))
                {
                    specification = "{<GRID1>M <GRID25>PA <GRID30>FW <GRID70>PH <GRID80>L";
                }
                if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_G_ISO_PT_PN"))
                {
                    // The two bevel forms differ only in the order of the GT and PT pairs.
                    specification = "{<GRID1>M <GRID20>GT <GRID21>PT <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_BEVEL_ST_P_ISO_PT_PN"))
                {
                    specification = "{<GRID1>M <GRID20>PT <GRID21>GT <GRID25>PA <GRID30>FW";
                }
                if (tf.PartNumberID.Contains("GEAR_MITER_ST_ISO_PT_PN"))
                {
                    // This template has no space between "M" and "<GRID20>", so the result is
                    // "{<GRID1>M<GRID20>T <GRID25>PA <GRID30>FW}".
                    specification = "{<GRID1>M<GRID20>T <GRID25>PA <GRID30>FW";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.RetainingRings)
            {
                // Retaining rings use one fixed two-placeholder template with no part-number
                // checks.
                specification = "{<GRID1> X <GRID10>";
            }
            else if (tf.ComponentType == ToolboxComponentType.Washer)
            {
                // Washers default to the "[SIZE]" token. The two part numbers below switch to
                // "{<GRID10> - <GRID20>}".
                specification = "{[SIZE]";
                if (tf.PartNumberID.Contains("FW10669_ISO_WASHERS_PN") || tf.PartNumberID.Contains("FW10673_ISO_WASHERS_PN"))
                {
                    specification = "{<GRID10> - <GRID20>";
                }
            }

            specification = specification + "}";
            return specification;
        }

        /// <summary>
        /// Builds the KS template. Bearings and Bolt form an if/else-if pair, while the later types
        /// use independent ifs. Each if tests a different ComponentType value, so only one branch
        /// runs for a given type. Structural bolts have no branch here and return
        /// "{&lt;GRID1&gt;}".
        /// </summary>
        private string getKSStandardSpecificationString(ToolboxFile tf)
        {
            string specification = "{<GRID1>";

            if (tf.ComponentType == ToolboxComponentType.Bearings)
            {
                specification = "{<GRID1>";
                if (tf.PartNumberID.Contains("KS_BEARINGS_ACBB70_PN") || tf.PartNumberID.Contains("KS_BEARINGS_ACBB72_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_ACBB73_PN") || tf.PartNumberID.Contains("KS_BEARINGS_ACBB74_PN"))
                {
                    // The placeholders are joined with no separator, giving
                    // "{<GRID1><GRID2>-<GRID49>}".
                    specification = "{<GRID1><GRID2>-<GRID49>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_DGBB60_PN") || tf.PartNumberID.Contains("KS_BEARINGS_DGBB60_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_DGBB63_PN") || tf.PartNumberID.Contains("KS_BEARINGS_DGBB62_PN"))
                {
                    specification = "{<GRID1>-<GRID100>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_SABB12_PN") || tf.PartNumberID.Contains("KS_BEARINGS_SABB13_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_SABB22_PN") || tf.PartNumberID.Contains("KS_BEARINGS_SABB23_PN"))
                {
                    specification = "{<GRID1>-<GRID100>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_CRBNU3_PN") || tf.PartNumberID.Contains("KS_BEARINGS_CRBNU2_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_CRBNU23_PN"))
                {
                    // Three placeholders are concatenated with no separators:
                    // "{<GRID4><GRID1><GRID100>}".
                    specification = "{<GRID4><GRID1><GRID100>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_CRBNN30_PN"))
                {
                    specification = "{<GRID1><GRID100>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_CRBNU4_PN"))
                {
                    specification = "{<GRID4><GRID1>";
                }
                if (tf.PartNumberID.Contains("KS_BEARINGS_SARB213_PN") || tf.PartNumberID.Contains("KS_BEARINGS_SARB222_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_SARB223_PN") || tf.PartNumberID.Contains("KS_BEARINGS_SARB230_PN") ||
                    tf.PartNumberID.Contains("KS_BEARINGS_SARB231_PN") || tf.PartNumberID.Contains("KS_BEARINGS_SARB232_PN"))
                {
                    specification = "{<GRID1><GRID100>";
                }
            }
            else if (tf.ComponentType == ToolboxComponentType.Bolt)
            {
                string dimensionString = "<GRID";
                // Unlike the IS and ISO builders, this one reads the solver only inside the bolt
                // branch.
                ToolboxSolver tSolver = tf.Solver;
                if (tSolver != null && tSolver.RulesList.GetLengthParameter() != null)
                {
                    string val = tSolver.RulesList.GetLengthParameter().RuleId.ToString();
                    dimensionString = dimensionString + val + ">";
                }

                // Traced with RuleId 10, the default KS bolt is "{<GRID1> X <GRID10>}".
                specification = "{<GRID1> X " + dimensionString;
                if (tf.PartNumberID.Contains("KS_BS_EYEBOLT_PN"))
                {
                    specification = "{<GRID1>";
                }
                if (tf.PartNumberID.Contains("KS_BS_TBOLT_PN"))
                {
                    // Uses the "[SIZE]" token with a fixed GRID10 instead of the derived length.
                    specification = "{[SIZE] X <GRID10>";
                }
            }

            // Keys get no reset here. A key whose PartNumberID matches none of the three checks
            // keeps the initial "{<GRID1>" and returns "{<GRID1>}".
            if (tf.ComponentType == ToolboxComponentType.Keys)
            {
                if (tf.PartNumberID.Contains("KS_KEYS_PK_PN"))
                {
                    specification = "{<GRID20> X <GRID25> X <GRID16>-<GRID11>";
                }
                if (tf.PartNumberID.Contains("KS_KEYS_TG_PN") || tf.PartNumberID.Contains("KS_KEYS_T_PN"))
                {
                    specification = "{<GRID22> X <GRID24>-<GRID10>";
                }
                if (tf.PartNumberID.Contains("KS_KEYS_WK_PN"))
                {
                    specification = "{<GRID20> X <GRID30> X <GRID11>";
                }
            }
            if (tf.ComponentType == ToolboxComponentType.Nut)
            {
                // KS nuts default to the sort token. The DCAPNUT and SDCAPNUT numbers append
                // "-<GRID2>", giving "{[sort_specification_Size]-<GRID2>}".
                specification = "{[sort_specification_Size]";
                if (tf.PartNumberID.Contains("KS_NUTS_DCAPNUT_PN") || tf.PartNumberID.Contains("KS_NUTS_SDCAPNUT_PN"))
                {
                    specification = "{[sort_specification_Size]-<GRID2>";
                }
                if (tf.PartNumberID.Contains("KS_NUTS_HNUT4032_PN") || tf.PartNumberID.Contains("KS_NUTS_HNUT4033_PN"))
                {
                    specification = "{<GRID1>-<GRID70>";
                }
                if (tf.PartNumberID.Contains("KS_NUTS_TNUT_PN"))
                {
                    specification = "{<GRID2>";
                }
            }
            if (tf.ComponentType == ToolboxComponentType.Pin)
            {
                // KS_PINS_SP_PN yields the same template as this default. Only STP changes the
                // first placeholder, to GRID24.
                specification = "{<GRID1> X <GRID10>";
                if (tf.PartNumberID.Contains("KS_PINS_SP_PN"))
                {
                    specification = "{<GRID1> X <GRID10>";
                }
                if (tf.PartNumberID.Contains("KS_PINS_STP_PN"))
                {
                    specification = "{<GRID24> X <GRID10>";
                }
            }
            if (tf.ComponentType == ToolboxComponentType.PowerTransmission)
            {
                specification = "{<GRID1>";
                if (tf.PartNumberID.Contains("KS_PT_GEAR_HELICAL_PN"))
                {
                    // The full result is
                    // "{<GRID1>M-<GRID20>-<GRID100><GRID10>-<GRID15><GRID18>-<GRID55>}", with
                    // several placeholders joined without separators.
                    specification = "{<GRID1>M-<GRID20>-<GRID100><GRID10>-<GRID15><GRID18>-<GRID55>";
                }
                if (tf.PartNumberID.Contains("KS_PT_GEAR_SPUR_PN"))
                {
                    specification = "{<GRID1>M-<GRID20>-<GRID80><GRID10>-<GRID55>";
                }
            }
            // Rings and washers always get "{<GRID1>}", whatever their part number.
            if (tf.ComponentType == ToolboxComponentType.Rings)
            {
                specification = "{<GRID1>";
            }
            if (tf.ComponentType == ToolboxComponentType.Washer)
            {
                specification = "{<GRID1>";
            }

            specification = specification + "}";
            return specification;
        }

        /// <summary>
        /// Chooses a template builder from the part's standard and writes the result into the
        /// shared field list. It then appends one config update to toolBox1700UpdateList.
        /// </summary>
        private void addSpecificationNameFieldValueInConfigTable(ToolboxFile tf, string specification, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            // Runs first because the lines below overwrite specificationFieldValueList[12] and
            // then queue that same list.
            addSpecificationNameFieldValueList(tf);
            // This default is queued unchanged when none of the six standard checks match.
            string specificationString = "{<GRID1>}";
            string standard = tf.StandardName;
            // The standard checks run in a fixed order and the first match wins. Each check
            // compares case-insensitively. A match can come from the standard name, a USER part
            // number that contains the code, or the result of getNewDerivedStandard. A USER part
            // number containing "ISO" also contains "IS"; the IS check passes it on to the ISO
            // branch.
            if (string.Compare(standard, "gb", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("GB")) || (string.Compare(getNewDerivedStandard(tf), "gb", true) == 0))
            {
                specificationString = getGBStandardSpecificationString(tf);
            }
            else if (string.Compare(standard, "as", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("AS")) || (string.Compare(getNewDerivedStandard(tf), "as", true) == 0))
            {
                specificationString = getASStandardSpecificationString(tf);
            }
            else if (string.Compare(standard, "is", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("IS") && !tf.PartNumberID.Contains("ISO")) || (string.Compare(getNewDerivedStandard(tf), "is", true) == 0))
            {
                specificationString = this.getISStandardSpecificationString(tf);
            }
            else if (string.Compare(standard, "iso", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("ISO")) || (string.Compare(getNewDerivedStandard(tf), "iso", true) == 0))
            {
                specificationString = this.getISOStandardSpecificationString(tf);
            }
            else if (string.Compare(standard, "din", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("DIN")) || (string.Compare(getNewDerivedStandard(tf), "din", true) == 0))
            {
                specificationString = getDINStandardSpecificationString(tf);
            }
            else if (string.Compare(standard, "ks", true) == 0 || (tf.PartNumberID.StartsWith("USER") && tf.PartNumberID.Contains("KS")) || (string.Compare(getNewDerivedStandard(tf), "ks", true) == 0))
            {
                specificationString = getKSStandardSpecificationString(tf);
            }
            // Only element 12 is overwritten here; the other entries are whatever
            // addSpecificationNameFieldValueList(tf) left in the list.
            specificationFieldValueList[12].iFieldValue = specificationString;
            // Queues the table name "config", the row condition "Grid_Item_Number=314" and the
            // field list as one updateList1700 entry. This method only appends to
            // toolBox1700UpdateList.
            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=314", specificationFieldValueList));
        }

        /// <summary>
        /// Queues the same config entry as addSpecificationNameFieldValueInConfigTable, but with an
        /// empty string at index 12 instead of a template.
        /// </summary>
        private void addEmptySpecificationNameFieldValueInConfigTable(ToolboxFile tf, string specification, ToolboxUpdateFile tuf1701, List<updateList1700> toolBox1700UpdateList, ToolboxUpdateManager updateManager)
        {
            addSpecificationNameFieldValueList(tf);
            string specificationString = "";
            specificationFieldValueList[12].iFieldValue = specificationString;
            toolBox1700UpdateList.Add(new updateList1700("config", "Grid_Item_Number=314", specificationFieldValueList));
        }

        /// <summary>
        /// Returns false as soon as td.Title contains any of the seven strings, and true otherwise.
        /// Contains is ordinal and case-sensitive, so a title holding the same words only in
        /// uppercase passes. A match anywhere inside the title counts, not just a whole-title
        /// match.
        /// </summary>
        private bool isValidFolder(ToolboxDirectory td)
        {
            bool flag = true;
            string[] strArray = new string[]
            {
                "pem inch",
                "pem metric",
                "skf",
                "torrington inch",
                "torrington metric",
                "truarc",
                "unistrut"
            };
            for (int i = 0; i < strArray.Length; i = i + 1)
            {
                string compareString = strArray[i];
                if (td.Title.Contains(compareString))
                {
                    return false;
                }
            }
            // Reached only when no string in strArray occurred in the title.
            return flag;
        }
    }
}
