/*
 * Runs the task pane that converts a solid into sheet metal: attributes tie each binding property
 * to a parameter path of the operation's SolidToSheetMetalRequest_c, and dataChanged dispatches on
 * the path that changed. Table combos are filled by scanning folders for spreadsheet files, and
 * the chosen gauge, bend or calculation table is read through the coupler in SheetMetalTools,
 * which must be set before gauge, material or OK handling runs. Under the template architecture,
 * two update methods recompute the visibility, enablement and template values of the controls.
 * m_bUpdatingUI silences dataChanged during their writes, and stored previous indexes keep a table
 * or gauge row from being reloaded.
 */
using System;
using System.Collections.Generic;
using UiBase;
using Controls;
using CmdInterface;
using CoreInterface;
using System.Windows.Controls;
using IxreLor;
using SheetMetalOperation;
using System.Windows;
using System.Windows.Media.Imaging;

namespace SheetMetalUi
{
    public class SolidToSheetMetalUi_c : UiBase.SelectionUserInterface_c
    {
        //Fields
        private int m_iPrevSelGaugeTableIndex;
        private int m_iGaugeTableSelChangeCounter;
        private int m_iGaugeValSelChangeCounter;
        private double m_gaugeThickness;
        /// <summary>
        /// Coupler behind the SheetMetalTools property. Every gauge, bend table and material lookup
        /// goes through it, and most handlers use it without a null check, so it has to be assigned
        /// before the page receives changes.
        /// </summary>
        private IConvertSMCmdCoupler m_sheetMetalTools;
        /// <summary>
        /// Folder currently searched for gauge tables. It is taken from the environment on create
        /// and replaced by the gauge Browse button, and useGaugeTableSelected copies it back into
        /// BendTablePath when the gauge option is ticked.
        /// </summary>
        private string m_GaugeTablePath;
        /// <summary>
        /// Display names of the scanned gauge tables, in the same order as the first entries of
        /// m_tablesComboBox. Its Count is also the index of the select-a-table placeholder appended
        /// after them. gaugeTableSelected only accepts indexes below Count, so the placeholder is
        /// never loaded as a table: with 3 tables the placeholder sits at 3, and 3 &lt; 3 fails.
        /// </summary>
        private List<string> m_GaugeTableFileList;
        /// <summary>
        /// True once a gauge table, from a file or from the part, has produced at least one gauge
        /// row. It is cleared when the gauge option is turned off or the gauge folder is browsed
        /// again. OnOKButton only sends gauge indexes to the coupler while it is true, and the
        /// drop-down close handler restores the placeholder while it is false.
        /// </summary>
        private bool m_igaugeTableSelected;
        /// <summary>
        /// Bend allowance combo index last stored by allowTypeChanged. Code that adds or removes
        /// the gauge table entry sets it to 4 or 0 so that it matches the new selection.
        /// </summary>
        private int m_prevBendAllownceIndex;
        /// <summary>
        /// While true, dataChanged returns immediately. updateThicknessAndRadiusControls and
        /// populateGaugeDataFromExistingTable set it around their binding writes, so the values
        /// they push into controls are not handled as user edits.
        /// </summary>
        private bool m_bUpdatingUI;
        /// <summary>
        /// Set after populateGaugeDataFromExistingTable first runs from dataChanged. The gauge list
        /// read from the part is therefore built once, and later changes do not rebuild it over the
        /// user's chosen row.
        /// </summary>
        private bool m_bPopulatedExistingGaugeTableData;

        //Variables
        private System.Collections.Generic.List<double> m_gaugeRadius = new System.Collections.Generic.List<double>();
        private bool m_idisplaythickness = true;

        //Bools
        private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();
        private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();

        //Expanders for the UI       
        private ExpanderBinding_c m_fixedFaceDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_bendEdgesDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_ripEdgesDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_CornerTypeDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_ripSketchesDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_reliefDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_gaugeOptionDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_bendAllowanceDisplayGroup = new ExpanderBinding_c();
        private ExpanderBinding_c m_useMaterialDisplayGroup = new ExpanderBinding_c();       

        //Single Selection   
        private SingleSelectionBinding_c m_fixedEnt = new SingleSelectionBinding_c();

        //Thickness
        private DoubleBinding_c m_thick = new DoubleBinding_c();
        private BoolBinding_c m_reverseThickness = new BoolBinding_c();
        private BoolBinding_c m_ShowBendCallouts = new BoolBinding_c();
        private BoolBinding_c m_ShowRipCallouts = new BoolBinding_c();
        private BoolBinding_c m_ShowRipSketchCallouts = new BoolBinding_c();
        /// <summary>
        /// Gauge row last handled by the GaugeValueStr branch of dataChanged; a notification for
        /// the same row is ignored. -1 means no row has been handled yet. useGaugeTableSelected
        /// resets it to 0 and addFilesToGaugeComboBox resets it to -1.
        /// </summary>
        private int m_iPrevSelGaugeValIndex = -1;
        private DoubleBinding_c m_radius = new DoubleBinding_c();

        private BoolBinding_c m_collectAllBends = new BoolBinding_c();
        private BoolBinding_c m_linkPreMadeToDefaultRad = new BoolBinding_c();

        //MultipleSelection
        private MultipleSelectionBinding_c m_bends = new MultipleSelectionBinding_c();
        private MultipleSelectionBinding_c m_ripEdges = new MultipleSelectionBinding_c();
        private MultipleSelectionBinding_c m_ripSketches = new MultipleSelectionBinding_c();

        //Radio Buttons
        private RadioValueBinding_c m_ButtCorner = new RadioValueBinding_c();
        private RadioValueBinding_c m_OverlapCorner = new RadioValueBinding_c();
        private RadioValueBinding_c m_UnderlapCorner = new RadioValueBinding_c();

        //Manipulators
        private MultipleManipulatorBinding_c m_bendCallouts = new MultipleManipulatorBinding_c();
        private MultipleManipulatorBinding_c m_ripEdgesCallouts = new MultipleManipulatorBinding_c();
        private MultipleManipulatorBinding_c m_ripSketchesCallouts = new MultipleManipulatorBinding_c();

        //Ripline values
        private DoubleBinding_c m_gap = new DoubleBinding_c();
        private ComboBoxValueBinding_c m_reliefType = new ComboBoxValueBinding_c();
        private DoubleBinding_c m_reliefratio = new DoubleBinding_c();

        //gauge Table
        private BoolBinding_c m_overrideThickness = new BoolBinding_c();
        private BoolBinding_c m_overrideRadius = new BoolBinding_c();
        private BoolBinding_c m_keepBody = new BoolBinding_c();

        //gauge
        private BoolBinding_c m_gaugeOption = new BoolBinding_c();
        private BoolBinding_c m_useMaterialOption = new BoolBinding_c();
        private StringBinding_c m_SMGaugeText = new StringBinding_c();
        private ComboBoxValueBinding_c m_tablesComboBox = new ComboBoxValueBinding_c();
        private ButtonBinding_c m_browseButton = new ButtonBinding_c();
        private StringBinding_c m_bendTablePath = new StringBinding_c();
        private System.Windows.Forms.FolderBrowserDialog m_fileDialog = new System.Windows.Forms.FolderBrowserDialog();
        private ComboBoxValueBinding_c m_gaugeTableValueList = new ComboBoxValueBinding_c();
        private StaticBinding_c m_hemGaugeLabel = new StaticBinding_c();
        private StaticBinding_c m_SSMGaugeLabel = new StaticBinding_c();
        private DoubleBinding_c m_RipOverlapRatio = new DoubleBinding_c();
        private StaticBinding_c m_RipOverlapRatioIcon = new StaticBinding_c();
        private ComboBoxValueBinding_c m_BendAllowanceType = new ComboBoxValueBinding_c();
        private StringBinding_c m_smBendAlloaceText = new StringBinding_c();

        private BoolBinding_c m_useKeepBodyOption = new BoolBinding_c();

        //Gauge table radii
        private ComboBoxValueBinding_c m_gaugeRadiusValueList = new ComboBoxValueBinding_c();
        private StaticBinding_c m_defaultRadiusLable = new StaticBinding_c();
        private StaticBinding_c m_gaugeRadiusLable = new StaticBinding_c();
       

        //K-Factor bends

        //bend type koefficient
        private DoubleBinding_c m_ssmkfactor = new DoubleBinding_c();
        private BoolBinding_c m_customBendAllowanceChecked = new BoolBinding_c();
        private StaticBinding_c m_ssmKFactorlable = new StaticBinding_c();

        //Bend Allowance

        //Koefficient
        private StaticBinding_c m_SSMBendAllowancelable = new StaticBinding_c();
        private DoubleBinding_c m_bendAllowance = new DoubleBinding_c();

        //Bend Deduction
        //koefficient
        private StaticBinding_c m_SSMBendDeductionlable = new StaticBinding_c();
        private DoubleBinding_c m_bendDeduction = new DoubleBinding_c();

        //bend allowance Table
        private ComboBoxValueBinding_c m_bendtablesComboBox = new ComboBoxValueBinding_c();
        private ComboBoxValueBinding_c m_bendCalculationtablesComboBox = new ComboBoxValueBinding_c();

        private StringBinding_c m_bendAllowTablePath = new StringBinding_c();

        private StringBinding_c m_bendCalculationTablePath = new StringBinding_c();
        private ButtonBinding_c m_bendbrowseButton = new ButtonBinding_c();
        private ButtonBinding_c m_bendCalculationBrowseButton = new ButtonBinding_c();

        private RadioValueBinding_c m_ButtCornerOSW = new RadioValueBinding_c();
        private RadioValueBinding_c m_OverlapCornerOSW = new RadioValueBinding_c();
        private RadioValueBinding_c m_UnderlapCornerOSW = new RadioValueBinding_c();
        private RadioValueBinding_c m_RemoveCornerOSW = new RadioValueBinding_c();

        private DoubleBinding_c m_gapOSW = new DoubleBinding_c();
        private DoubleBinding_c m_RipOverlapRatioOSW = new DoubleBinding_c();

        private BoolBinding_c m_showGaugeRadius = new BoolBinding_c();
        private BoolBinding_c m_showEditRadiusOverRide = new BoolBinding_c();
        /// <summary>
        /// Holds 1 while a gauge table with rows is loaded and 0 otherwise. OverrideThickness is
        /// only activated when this bound parameter equals 1.
        /// </summary>
        private IntBinding_c m_gaugeTableIndexSelected = new IntBinding_c();
        private BoolBinding_c m_thickessSyleforEdit = new BoolBinding_c();
        private BoolBinding_c m_isinEditMode = new BoolBinding_c();
        /// <summary>
        /// Feeds ShowOverRideRadiusButton, which gates activation of OverrideRadius. It is set true
        /// when thickness comes from the gauge table, and false when thickness is overridden or no
        /// table is loaded.
        /// </summary>
        private BoolBinding_c m_showOverRideRadiusButton = new BoolBinding_c();

        /// <summary>
        /// Template override checkboxes. While the parameters box is clear,
        /// updateThicknessAndRadiusControls copies the template's gauge, thickness, radius and
        /// override flags into the controls and disables them. OnOKButton writes all three flags
        /// into the request before the base OK runs.
        /// </summary>
        private BoolBinding_c m_bOverrideTemplateParameters = new BoolBinding_c();
        private BoolBinding_c m_bOverrideTemplateAllowance = new BoolBinding_c();
        private BoolBinding_c m_bOverrideTemplateRelief = new BoolBinding_c();

        /// <summary>
        /// Sets up folders and hides controls before any binding data arrives. On create, the gauge
        /// folder comes from the environment's bend table path and the bend table combo is filled
        /// from the machine data folder. On edit, the gauge option group, the bend allowance group
        /// and the custom allowance checkbox are collapsed.
        /// </summary>
        public SolidToSheetMetalUi_c(SheetMetalOperation.SolidToSheetMetalOperation_c operation, ISelectionsCoupler selectionInterface, IEnvironmentCoupler envCoupler)
            : base(operation, selectionInterface, envCoupler)
        {
            PageTitleKey = "SheetMetalUi.ConvertToSheetMetal";
            UseAutoSavedSettings = false;

            m_GaugeTableFileList = new List<string>();
            if (operation.IsCreate())
            {
                m_GaugeTablePath = envCoupler.getBendTablePath();
                m_bendTablePath.Value = envCoupler.getBendTablePath();
                m_bendCalculationTablePath.Value = envCoupler.getFolders(39);

                // The gauge table combo (type 0) is filled from the gauge folder when the
                // allowance index is 0, and from the calculation folder when it is 4. Any other
                // index leaves it empty until a later scan.
                if (BendAllowanceType.ComboBoxIndex == 0)
                {
                    addFilesToComboBox(m_bendTablePath.Value, 0);
                }
                else if (BendAllowanceType.ComboBoxIndex == 4)
                {
                    addFilesToComboBox(m_bendCalculationTablePath.Value, 0);
                }

                // Bend tables (type 1) always come from the machine data folder and include .BTL
                // files. addFilesToComboBox preselects the first one found.
                m_bendAllowTablePath.Value = envCoupler.getFolders((int)RegProfileContents_e.MachineDataPath);
                addFilesToComboBox(m_bendAllowTablePath.Value, 1);
            }
            if (operation.IsCreate() == false)
            {
                m_gaugeOptionDisplayGroup.Visible = Visibility.Collapsed;
                m_bendAllowanceDisplayGroup.Visible = Visibility.Collapsed;
                m_customBendAllowanceChecked.Visible = Visibility.Collapsed;
            }

            m_linkPreMadeToDefaultRad.Visible = Visibility.Collapsed;
            // Remembers the current gauge table index, so a later GaugeTableNameSelected
            // notification for the same index does not reload the table.
            m_iPrevSelGaugeTableIndex = GaugeTableNames.ComboBoxIndex;
            m_SMGaugeText.Visible = Visibility.Collapsed;
            m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
            m_gaugeRadiusLable.Visible = Visibility.Collapsed;
            // Gauge table entries are file names and are shown untranslated. Relief type entries
            // are resource keys (see the ReliefType item attributes) and are translated.
            m_tablesComboBox.SetDynamicTranslation(false);
            m_reliefType.SetDynamicTranslation(true);
            SMBendAlloaceText.Visible = Visibility.Collapsed;
        }

        /// <summary>
        /// Loads the gauge table at path through the coupler and appends the radii of gauge row
        /// index to radstr. The list is not cleared first, so a caller reusing it gets the new
        /// radii after any old ones. radstr must not be null.
        /// </summary>
        public override void getCouplerData(string path, int index, System.Collections.Generic.List<double> radstr)
        {
            SheetMetalTools.setGaugeTablePath(path);
            SheetMetalTools.getGaugeTableEnv();
            System.Collections.Generic.List<double> radii = SheetMetalTools.getGaugeRadii(index);
            for (int i = 0; i < radii.Count; i++)
            {
                radstr.Add(radii[i]);
            }
        }

        public IConvertSMCmdCoupler SheetMetalTools
        {
            get
            {
                return m_sheetMetalTools;
            }
            set
            {
                m_sheetMetalTools = value;
            }
        }

        /// <summary>
        /// Index 1 selects the no-table-in-path text and any other value selects the use-gauge
        /// text. The tooltip is only set when the element is a WPF ComboBox and the resource lookup
        /// returned a non-empty string.
        /// </summary>
        public void changeGaugeTableToolTip(int index)
        {
            string tooltip = "";
            if (index == 1)
            {
                tooltip = this.FindStringResource("SheetMetalUi.NoGaugeTableInPath");
            }
            else
            {
                tooltip = this.FindStringResource("SheetMetalUi.UseGaugeOption");
            }

            System.Windows.Controls.ComboBox cbox = this.m_tablesComboBox.Element as System.Windows.Controls.ComboBox;
            if (cbox != null && tooltip != "")
            {
                cbox.ToolTip = tooltip;
            }
        }

        /// <summary>
        /// Swaps the picture shown beside the gauge table allowance entry to match the table's bend
        /// type. K-Factor, Bend Allowance and Bend Deduction each pick their own image, and any
        /// other string keeps the K-factor image. Every Label in the SSMGaugeLabel element whose
        /// content is an Image gets the new source. That element must be a DockPanel, or the cast
        /// yields null and the loop throws.
        /// </summary>
        public void changeAllowanceLable(string tableType)
        {
            System.Windows.Media.Imaging.BitmapImage swResource = FindSwResource("HEM_Kfactor") as BitmapImage;
            if (tableType.Equals("K-Factor"))
            {
                swResource = FindSwResource("HEM_Kfactor") as System.Windows.Media.Imaging.BitmapImage;
            }
            else if (tableType.Equals("Bend Allowance"))
            {
                swResource = FindSwResource("HEM_BA") as BitmapImage;
            }
            else if (tableType.Equals("Bend Deduction"))
            {
                swResource = FindSwResource("HEM_BD") as BitmapImage;
            }
            foreach (var childnode in (m_SSMGaugeLabel.Element as DockPanel).Children)
            {
                System.Windows.Controls.Label ssmkFactorLabel = (childnode as System.Windows.Controls.Label);
                if (ssmkFactorLabel != null && swResource != null)
                {
                    System.Windows.Controls.Image im = ssmkFactorLabel.Content as System.Windows.Controls.Image;
                    if (im != null)
                        im.Source = swResource;
                }
            }
        }

        /// <summary>
        /// Loads the gauge table picked in GaugeTableNames. It asks the coupler for the gauge rows,
        /// copies the k-factor, process name, 2009-format flag and bend type into the controls and
        /// the request, selects row 0 and its first radius, and adds or removes the gauge table
        /// allowance entry. It runs only when the selected index is a real table and differs from
        /// m_iPrevSelGaugeTableIndex.
        /// </summary>
        public void gaugeTableSelected(SolidToSheetMetalRequest_c SSMFeatReq)
        {
            int iidx = GaugeTableNames.ComboBoxIndex;

            // Rejects -1 (nothing selected), the placeholder (its index equals the table count)
            // and a repeat of the table already loaded. Callers that must reload the same index
            // first set m_iPrevSelGaugeTableIndex to -1.
            if (iidx >= 0 && iidx < m_GaugeTableFileList.Count && m_iPrevSelGaugeTableIndex != iidx)
            {
                string selTableName = GaugeTableNames.getCurrentValue();
                m_SMGaugeText.Visible = Visibility.Visible;
                m_SMGaugeText.Enabled = false;
                m_gaugeTableValueList.ClearItems();
                m_gaugeTableValueList.clearValueDictionary();
                m_gaugeRadiusValueList.ClearItems();
                m_gaugeRadiusValueList.clearValueDictionary();

                string procName = "";
                System.Collections.Generic.List<string> gaugeList = new System.Collections.Generic.List<string>(0);

                // The coupler fills gaugeList with the table's gauge names. procName is passed
                // empty, and the real process name is read back with getProcName afterwards.
                m_sheetMetalTools.getGaugeTableData(selTableName, procName, gaugeList);

                if (gaugeList.Count > 0)
                {
                    // A table k-factor is only copied when it lies in (0, 1]. For example, 0.44
                    // replaces the field, while 0 or 1.5 leaves the current k-factor untouched.
                    if (m_sheetMetalTools.getKFactor() > 0 && m_sheetMetalTools.getKFactor() <= 1.0)
                    {
                        m_ssmkfactor.DoubleValue = m_sheetMetalTools.getKFactor();
                    }

                    m_igaugeTableSelected = true;
                    procName = m_sheetMetalTools.getProcName();
                    m_SMGaugeText.Visible = Visibility.Visible;
                    bool b2009Format = m_sheetMetalTools.is2009Format();
                    string smBendType = m_sheetMetalTools.getSMBendType();
                    SSMFeatReq.set2009format(b2009Format);
                    SSMFeatReq.setGaugeBendType(smBendType);
                    m_SMGaugeText.Value = m_sheetMetalTools.getProcName();

                    for (int i = 0; i < gaugeList.Count; i++)
                    {
                        m_gaugeTableValueList.AddItemEntry(0, gaugeList[i], gaugeList[i]);
                    }
                    m_iPrevSelGaugeTableIndex = iidx;
                    // Row 0 becomes the active gauge, so thickness and the radius lists below come
                    // from row 0 whatever was selected before.
                    GaugeTableValueList.ComboBoxIndex = 0;
                    SheetThickness.DoubleValue = m_sheetMetalTools.getGaugeThickness(0);

                    // radii and radstr describe the same radii as numbers and as display strings.
                    // radii[0] is read below, so row 0 of every loaded table must offer at least
                    // one radius.
                    System.Collections.Generic.List<double> radii = m_sheetMetalTools.getGaugeRadii(0);
                    System.Collections.Generic.List<string> radstr = m_sheetMetalTools.getGaugeRadiiString(0);
                    m_gaugeRadiusValueList.ClearItems();
                    m_gaugeRadiusValueList.clearValueDictionary();
                    for (int i = 0; i < radstr.Count; i++)
                    {
                        m_gaugeRadiusValueList.AddItemEntry(i, radstr[i], radstr[i]);
                    }

                    // With neither override ticked, the gauge radius combo replaces the numeric
                    // radius field and thickness is locked to the table value. With thickness
                    // overridden, only the radius value is refreshed and the field stays editable.
                    if (this.OverrideThickness.IsChecked == false)
                    {
                        if (this.OverrideRadius.IsChecked == false)
                        {
                            this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                            this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                            this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                        }
                        this.m_gaugeRadiusValueList.ComboBoxIndex = 0;
                        this.DefaultBendRadius.DoubleValue = radii[0];
                        this.SheetThickness.Enabled = false;
                        this.m_SMGaugeText.Enabled = false;
                        this.m_SMGaugeText.Visible = Visibility.Visible;
                    }
                    else
                    {
                        this.m_gaugeRadiusValueList.ComboBoxIndex = 0;
                        this.DefaultBendRadius.DoubleValue = radii[0];
                    }
                    // The allowance combo holds four fixed entries. The gauge table entry is
                    // appended as index 4 for 2009-format tables, so a count of 4 means it is
                    // absent and 5 means present. Adding it also selects it and sets
                    // m_prevBendAllownceIndex to 4.
                    string format2009Text = FindStringResource("SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c");
                    if (b2009Format == true && m_BendAllowanceType.getItemCount() == 4)
                    {
                        this.m_BendAllowanceType.AddItem(format2009Text);
                        this.m_BendAllowanceType.OnItemSelected(format2009Text);
                        this.m_prevBendAllownceIndex = 4;
                        this.m_smBendAlloaceText.Visible = Visibility.Visible;
                        m_smBendAlloaceText.Enabled = false;
                    }
                    if (b2009Format == true)
                    {
                        changeAllowanceLable(smBendType);
                        if (m_BendAllowanceType.getItemCount() == 5)
                        {
                            this.m_BendAllowanceType.OnItemSelected(format2009Text);
                        }
                        m_SMGaugeText.Enabled = false;
                    }
                    else
                    {
                        // For tables that are not 2009 format, the gauge table entry is removed.
                        // Index 0 is selected first, so the combo is not left pointing at the
                        // removed item.
                        if (m_BendAllowanceType.getItemCount() == 5)
                        {
                            m_BendAllowanceType.ComboBoxIndex = 0;
                            m_prevBendAllownceIndex = 0;
                            m_BendAllowanceType.RemoveItemString(format2009Text);
                            m_customBendAllowanceChecked.Enabled = false;
                        }
                        m_SMGaugeText.Enabled = false;
                    }
                    // GaugeTableSeleted is set on the request only when thickness is not
                    // overridden. Setting m_gaugeTableIndexSelected to 1 activates
                    // OverrideThickness through its binding attribute.
                    if (OverrideThickness.IsChecked == false)
                    {
                        if (OverrideRadius.IsChecked == false)
                        {
                            m_showGaugeRadius.IsChecked = true;
                            m_gaugeTableIndexSelected.Integer = 1;
                            ShowOverRideRadiusButton.IsChecked = true;
                            DefaultBendRadius.Visible = Visibility.Collapsed;
                            DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                        }
                        SheetThickness.Enabled = false;
                        SSMFeatReq.GaugeTableSeleted = true;
                    }
                    ResetFocusForMultiSelection();
                }
                else
                {
                    // A table with no gauge rows is still recorded as the current index, so it is
                    // not reread on every notification. Its controls are hidden, and the process
                    // name is set to the marker string !FileNotFound.
                    m_iPrevSelGaugeTableIndex = iidx;
                    m_showGaugeRadius.IsChecked = false;
                    GaugeTableValueList.Visible = Visibility.Collapsed;
                    m_SMGaugeText.Visible = Visibility.Collapsed;
                    m_SMGaugeText.Value = "!FileNotFound";
                    m_gaugeTableIndexSelected.Integer = 0;
                    ShowOverRideRadiusButton.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Reacts to the gauge option checkbox. Both previous-selection indexes are reset first, so
        /// the next table or row chosen is loaded even if its index matches the old one. When
        /// unticked, all gauge-driven state is cleared and thickness and radius become editable.
        /// When ticked, the gauge folder is restored and the placeholder entry is appended after
        /// the tables and selected.
        /// </summary>
        public void useGaugeTableSelected()
        {
            m_iPrevSelGaugeValIndex = 0;
            m_iPrevSelGaugeTableIndex = -1;
            if (GaugeTableNames != null && UseGaugeOption.IsChecked == false)
            {
                GaugeTableNames.ComboBoxIndex = 0;
                m_SMGaugeText.Value = "";
                m_showGaugeRadius.IsChecked = false;
                m_gaugeTableIndexSelected.Integer = 0;
                ShowOverRideRadiusButton.IsChecked = false;
                SheetThickness.Enabled = true;
                DefaultBendRadius.Enabled = true;
                this.m_SMGaugeText.Visible = Visibility.Collapsed;
                this.m_SMGaugeText.Enabled = false;
                this.m_gaugeTableValueList.Visible = Visibility.Collapsed;
                this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                this.DefaultBendRadius.Visible = Visibility.Visible;
                this.DefaultBendRadiusLable.Visible = Visibility.Visible;
                this.m_overrideThickness.Visible = Visibility.Collapsed;
                this.m_overrideRadius.Visible = Visibility.Collapsed;
                m_igaugeTableSelected = false;
                // This switches the allowance type back to K-factor only when the gauge table entry
                // (index 4) is selected.
                if (this.m_BendAllowanceType.ComboBoxIndex == 4)
                {
                    string format2009 = FindStringResource("SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMKFactor_c");
                    this.m_BendAllowanceType.OnItemSelected(format2009);
                    this.m_smBendAlloaceText.Visible = Visibility.Collapsed;
                }
            }
            else if (this.UseGaugeOption.IsChecked == true)
            {
                // BendTablePath is bound to the gauge table path parameter, so the gauge folder is
                // written back into the request here.
                this.m_bendTablePath.Value = m_GaugeTablePath;
                this.m_SMGaugeText.Enabled = false;
                if (this.GaugeTableNames.ComboBoxIndex <= 0)
                {
                    this.m_gaugeTableValueList.Visible = Visibility.Collapsed;
                }
                this.m_smBendAlloaceText.Enabled = false;
                this.m_smBendAlloaceText.Value = FindStringResource("SheetMetalWPF.GaugeTableText");

                string gaugeTableName = "SelectGaugeTable";
                string selText = this.FindStringResource("SheetMetalUi.SelectGaugeTable");
                this.UpdateFlag = true;
                // The placeholder goes at index Count (0 when no tables were found), one past the
                // last table, so the bound check in gaugeTableSelected rejects it. For example, 2
                // tables give the placeholder index 2. UpdateFlag is raised while the combo is
                // edited.
                if (!m_tablesComboBox.ContainsItem(selText))
                {
                    int k = 0;
                    if (m_GaugeTableFileList != null)
                    {
                        k = m_GaugeTableFileList.Count;
                    }

                    if (k <= 0)
                    {
                        k = 0;
                    }
                    this.m_tablesComboBox.AddItemEntry(k, selText, gaugeTableName);
                    this.m_tablesComboBox.OnItemSelected(selText);
                }
                else
                {
                    this.m_tablesComboBox.OnItemSelected(selText);
                }
                this.UpdateFlag = false;
            }
        }
        /// <summary>
        /// Re-syncs the controls after the bend allowance type changes. Index 1 or 2 may load a
        /// table list from the machine data folder, and index 0, 3 or 4 tells the coupler that no
        /// bend table is selected. Thickness is then re-locked for a loaded gauge table, the custom
        /// allowance checkbox is disabled, and focus is reset.
        /// </summary>
        public void allowTypeChanged()
        {
            if (this.m_BendAllowanceType.ComboBoxIndex == 1)
            {
                if (m_tablesComboBox.getItemCount() < 1)
                {
                    this.m_bendAllowTablePath.Value = this.EnvironmentCoupler.getFolders((int)RegProfileContents_e.MachineDataPath);
                    if (this.m_bendAllowTablePath.Value != "")
                    {
                        addFilesToComboBox(m_bendAllowTablePath.Value, 1);
                    }
                }
            }
            else if (this.m_BendAllowanceType.ComboBoxIndex == 2)
            {
                // The calculation table list is scanned only while it is empty. After the first
                // fill, a different folder reaches it only through its Browse button.
                if (this.m_bendCalculationtablesComboBox.getItemCount() < 1)
                {
                    this.m_bendCalculationTablePath.Value = this.EnvironmentCoupler.getFolders((int)RegProfileContents_e.MachineDataPath);
                    if (this.m_bendCalculationTablePath.Value != "")
                    {
                        addFilesToComboBox(m_bendCalculationTablePath.Value, 2);
                    }
                }
            }
            else if (this.m_BendAllowanceType.ComboBoxIndex > -1 && this.m_BendAllowanceType.ComboBoxIndex != 1)
            {
                m_sheetMetalTools.setBandTableNotSelected();
            }
            if (this.m_BendAllowanceType.ComboBoxIndex != m_prevBendAllownceIndex)
            {
                this.ResetFocusForMultiSelection();
                m_prevBendAllownceIndex = this.m_BendAllowanceType.ComboBoxIndex;
            }
            if (this.IsCreate == true)
            {
                if (this.OverrideRadius.IsChecked == true || this.OverrideThickness.IsChecked == true)
                {
                    this.m_showGaugeRadius.IsChecked = false;
                }
            }
            // Thickness stays locked while a gauge table supplies it, even after the allowance
            // type changes, as long as neither override is ticked.
            if (this.IsCreate == true && this.OverrideRadius.IsChecked == false && this.OverrideThickness.IsChecked == false && this.m_igaugeTableSelected == true)
            {
                this.SheetThickness.Enabled = false;
            }
            this.m_customBendAllowanceChecked.Enabled = false;
            if (this.m_SMGaugeText.Visible == Visibility.Visible)
            {
                this.m_SMGaugeText.Enabled = false;
            }
            this.ResetFocusForMultiSelection();
        }
        /// <summary>
        /// Points the coupler at the chosen bend table by joining the folder, a backslash and the
        /// current value of the combo. For example, "Tables" and "AL" give "Tables\AL".
        /// </summary>
        public void bendTableSelected()
        {
            string strPath = this.m_bendAllowTablePath.Value + "\\" + this.m_bendtablesComboBox.getCurrentValue();
            m_sheetMetalTools.setBandtablePath(strPath);
        }
        /// <summary>
        /// Uses the same joining as bendTableSelected, with the calculation folder and combo. Both
        /// write through setBandtablePath, so whichever ran last decides the table the coupler
        /// uses.
        /// </summary>
        public void bendCalculationTableSelected()
        {
            string strPath = this.m_bendCalculationTablePath.Value + "\\" + this.m_bendCalculationtablesComboBox.getCurrentValue();
            m_sheetMetalTools.setBandtablePath(strPath);
        }

        /// <summary>
        /// Applies parameters stored with the part material. The coupler is only asked while the
        /// gauge option is off; with it on, the type is -1. Type 0 selects a gauge table, type 1 a
        /// bend table and type 2 a bend calculation table. Type 3 supplies thickness ranges that
        /// pick the allowance method and value for the current thickness. Each path records its
        /// choice in the request, and a negative type shows a status tooltip instead.
        /// </summary>
        public void useSMParametersFromMeterial(SolidToSheetMetalRequest_c SSMFeatReq)
        {
            int iparamType = UseGaugeOption.IsChecked == false ? m_sheetMetalTools.getSMParamsFromMaterial() : -1;
            if (iparamType == 0)
            {
                // useGaugeTableSelected must run before the index is set, because it clears
                // m_iPrevSelGaugeTableIndex so gaugeTableSelected will reload. If the material's
                // table name is not in the scanned list, FindIndex gives -1 and gaugeTableSelected
                // does nothing.
                this.UseGaugeOption.IsChecked = true;
                this.useGaugeTableSelected();
                int index = m_GaugeTableFileList.FindIndex(name => name == this.m_sheetMetalTools.getGaugeTableNameFromMaterial());
                this.GaugeTableNames.ComboBoxIndex = index;
                this.gaugeTableSelected(SSMFeatReq);
                SSMFeatReq.makeSMMaterialData(iparamType, m_sheetMetalTools.getFullGaugeTableNameFromMaterial());
            }
            else if (iparamType == 1)
            {
                // allowTypeChanged runs first so the bend table combo is filled. The material's
                // folder and table name then replace the selection, and bendTableSelected passes
                // the joined path to the coupler.
                this.BendAllowanceType.ComboBoxIndex = 1;
                this.allowTypeChanged();
                this.m_bendAllowTablePath.Value = m_sheetMetalTools.getBendTablePathFromMaterial();
                this.m_bendtablesComboBox.OnItemSelected(m_sheetMetalTools.getBendTableNameFromMaterial());
                this.bendTableSelected();
                SSMFeatReq.makeSMMaterialData(iparamType, m_sheetMetalTools.getFullBendTableNameFromMaterial());
            }
            else if (iparamType == 2)
            {
                this.BendAllowanceType.ComboBoxIndex = 2;
                this.allowTypeChanged();
                this.m_bendCalculationTablePath.Value = m_sheetMetalTools.getBendCalTablePathFromMaterial();
                this.m_bendCalculationtablesComboBox.OnItemSelected(m_sheetMetalTools.getBendCalTableNameFromMaterial());
                this.bendCalculationTableSelected();
                SSMFeatReq.makeSMMaterialData(iparamType, m_sheetMetalTools.getFullBendCalTableNameFromMaterial());
            }
            else if (iparamType == 3)
            {
                SSMFeatReq.makeSMMaterialThicknessRangeData(m_sheetMetalTools.getThicknessRangeFromOpArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeFromValArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeToOpArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeToValArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeUnitArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeDevMethodArrayFromMaterial(),
                                                            m_sheetMetalTools.getThicknessRangeDevValArrayFromMaterial());

                // Maps the method of the matching range to an allowance combo index: method 0
                // stays 0, method 1 becomes 3 and method 2 becomes 4. The range value goes into
                // the k-factor, bend allowance or bend deduction field. A thickness outside every
                // range (index below 0) leaves the allowance untouched.
                int index = m_sheetMetalTools.findThicknessRange(m_thick.DoubleValue);
                if (index >= 0)
                {
                    int iMethod = m_sheetMetalTools.getThicknessRangeDevMethodArrayFromMaterial()[index];
                    BendAllowanceType.ComboBoxIndex = iMethod > 0 ? iMethod + 2 : iMethod;
                    allowTypeChanged();

                    List<double> listVals = m_sheetMetalTools.getThicknessRangeDevValArrayFromMaterial();
                    if (iMethod == 0)
                    {
                        m_ssmkfactor.DoubleValue = listVals[index];
                    }
                    else if (iMethod == 1)
                    {
                        m_bendAllowance.DoubleValue = listVals[index];
                    }
                    else if (iMethod == 2)
                    {
                        m_bendDeduction.DoubleValue = listVals[index];
                    }
                }
            }

            // No material parameters were applied. If the gauge option is on, the material option
            // is unticked and an Ok status says the gauge table is in use; otherwise a warning
            // reports missing parameters. In both cases the status is shown as a tooltip on the
            // material checkbox.
            if (iparamType < 0)
            {
                CoreStatus_c status;

                if (UseGaugeOption.IsChecked == true)
                {
                    status = new
                        CoreStatus_c("SheetMetalUi.GaugeTableChecked", null, CoreInterface.CoreSeverity_e.Ok);
                    m_useMaterialOption.IsChecked = false;
                }
                else
                {
                    // Display some status highlighting that there are paramaters missing
                    status = new
                        CoreStatus_c("SheetMetalUi.MaterialParamsAreMissing", null, CoreInterface.CoreSeverity_e.Warning);
                }
                this.DisplayToolTip(status, UseMaterialOption.Element);
            }
        }

        /// <summary>
        /// Receives the parameter path of every change and updates the dependent controls. The base
        /// handler runs first, so bindings already hold the new value. The branches below are
        /// independent and several may run for one change. Every call not stopped by m_bUpdatingUI
        /// ends by refreshing allowance and relief enablement and hiding the link-premade-radii
        /// checkbox.
        /// </summary>
        public override void dataChanged(Controls.PacketGroupAttribute sender, string corePropertyChanged)
        {
            if (m_bUpdatingUI == true)
            {
                return;
            }

            SheetMetalOperation.SolidToSheetMetalOperation_c op = this.Operation as SheetMetalOperation.SolidToSheetMetalOperation_c;
            SolidToSheetMetalRequest_c ssmFeatReq = op.Request as SolidToSheetMetalRequest_c;

            // Flags the request when the bend selection list changes; this is done before the base
            // handler runs.
            if (corePropertyChanged == "ActivePacket.EdgeFaceBendsArray")
                ssmFeatReq.m_bBendsAddedOrModified = true;

            base.dataChanged(sender, corePropertyChanged);

            if (corePropertyChanged == null)//This is called when BendSelection button is pressed.
            {
                if (this.UseGaugeOption.IsChecked == false) //not using gauge table from sw
                {
                    // Without the gauge option, the gauge table allowance entry is removed, so the
                    // combo offers only its four fixed entries.
                    string format2009Text = FindStringResource("SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c");
                    int ikcount = this.m_BendAllowanceType.getItemCount();
                    // Index 4 is moved to 0 before the gauge table entry is removed, so the combo
                    // is not left pointing at a removed item.
                    if (this.UseGaugeOption.IsChecked == false && ikcount == 5)
                    {
                        if (this.m_BendAllowanceType.ComboBoxIndex == 4)
                        {
                            this.m_BendAllowanceType.ComboBoxIndex = 0;
                        }
                    }
                    this.m_BendAllowanceType.RemoveItemString(format2009Text);
                    ikcount = this.m_BendAllowanceType.getItemCount();
                }

                // When no gauge tables were found in the folder, the table combo tooltip says that
                // none exist.
                if (this.m_GaugeTableFileList.Count <= 0)
                {
                    changeGaugeTableToolTip(1);
                }
                else
                {
                    changeGaugeTableToolTip(0);
                }
                // Material parameters are applied again, or discarded from the request when the
                // material option is off.
                if (this.UseMaterialOption.IsChecked == true)
                {
                    useSMParametersFromMeterial(ssmFeatReq);
                }
                else
                {
                    ssmFeatReq.deleteSMMaterialData();
                }

                // While valid material data drives the feature, the custom allowance checkbox and
                // the allowance type are locked. The gauge option, table combo and Browse button
                // are disabled while the material option is ticked.
                if (ssmFeatReq.bValidSMMaterial())
                {
                    m_customBendAllowanceChecked.Enabled = false;
                    UseGaugeOption.Enabled = !UseMaterialOption.IsChecked;

                    this.m_tablesComboBox.Enabled = !UseMaterialOption.IsChecked;
                    this.m_browseButton.Enabled = !UseMaterialOption.IsChecked;

                    updateAllowanceAndReliefControl(ssmFeatReq, false);
                    this.BendAllowanceType.Enabled = false;
                }
                else
                {
                    UseMaterialOption.IsChecked = false;
                }
            }

            // After Find All Bends, with a status pending, the base handler is run again with a
            // null path.
            if (LastStatus != null && corePropertyChanged == "ActivePacket.FindAllBends")
            {
                base.dataChanged(sender, null);
            }
            else if (corePropertyChanged == "TableSubPacket")
            {
                this.allowTypeChanged();
            }

            // Pre-made bend radii on the callouts are relabelled: -Original- when unlinked,
            // -Default- when linked to the default radius.
            if (LinkPreMadeRadsToDefault.IsChecked == false &&
                corePropertyChanged == "ActivePacket.LinkPreMadeRadsToDefault")
            {
                this.m_bendCallouts.SetDefaultRadiusOnAllPreMadeBends("-Original-");
            }
            else if (LinkPreMadeRadsToDefault.IsChecked == true &&
                    corePropertyChanged == "ActivePacket.LinkPreMadeRadsToDefault")
            {
                this.m_bendCallouts.SetDefaultRadiusOnAllPreMadeBends("-Default-");
            }

            // Changes to the on-screen rip type, gap or overlap ratio refresh the manipulator
            // labels. Choosing the remove-corner type (value 3) or changing the bend list closes
            // the on-screen window.
            if (corePropertyChanged == "ActivePacket.RipTypeOSW" ||
                corePropertyChanged == "ActivePacket.RipGapOSW" ||
                corePropertyChanged == "ActivePacket.RipOverlapRatioOSW")
            {
                this.CommandCoupler.updateManipulatorStrings();
            }
            if (corePropertyChanged == "ActivePacket.RipTypeOSW" && RemoveCornerOSW.IsChecked == true)
            {
                this.CommandCoupler.destroyOnScreenWnd();
            }
            if (corePropertyChanged == "ActivePacket.EdgeFaceBendsArray")
            {
                this.CommandCoupler.destroyOnScreenWnd();
            }

            // Table picks in the allowance subpacket are pushed to the coupler as joined paths.
            if (corePropertyChanged == "TableSubPacket.selectedTableName")
            {
                bendTableSelected();
            }
            if (corePropertyChanged == "TableSubPacket.selectedBendCalculationTableName")
            {
                bendCalculationTableSelected();
            }
            if (corePropertyChanged == "ActivePacket.GaugeTableNameSelected")
            {
                gaugeTableSelected(ssmFeatReq);
            }
            // A new gauge row sets thickness from that row and rebuilds the radius list. The first
            // radius is chosen through OnItemSelected when the radius combo is visible, and by
            // index otherwise. radii[0] is read whenever the radius is not overridden, so every
            // row must supply at least one radius.
            if (corePropertyChanged == "ActivePacket.GaugeValueStr")
            {
                int newSelIndex = this.m_gaugeTableValueList.ComboBoxIndex;
                if (newSelIndex >= 0 && m_iPrevSelGaugeValIndex != newSelIndex)
                {
                    string selected = GaugeTableValueList.getCurrentValue();
                    m_iPrevSelGaugeValIndex = newSelIndex;
                    SheetThickness.DoubleValue = m_sheetMetalTools.getGaugeThickness(newSelIndex);
                    System.Collections.Generic.List<string> radstr = m_sheetMetalTools.getGaugeRadiiString(newSelIndex);
                    System.Collections.Generic.List<double> radii = m_sheetMetalTools.getGaugeRadii(newSelIndex);
                    if (radstr.Count > 0)
                    {
                        m_gaugeRadiusValueList.ClearItems();
                        m_gaugeRadiusValueList.clearValueDictionary();
                        for (int i = 0; i < radstr.Count; i++)
                        {
                            m_gaugeRadiusValueList.AddItemEntry(i, radstr[i], radstr[i]);
                        }

                        if (this.m_gaugeRadiusValueList.Visible == Visibility.Visible)
                        {
                            this.m_gaugeRadiusValueList.OnItemSelected(radstr[0]);
                        }
                        else
                        {
                            m_gaugeRadiusValueList.ComboBoxIndex = 0;
                        }
                    }
                    if (m_overrideRadius.IsChecked == false)
                    {
                        DefaultBendRadius.DoubleValue = radii[0];
                    }
                }
            }

            // Turning the material option on or off applies or discards material data. For
            // thickness-range data, the allowance type is reselected for the current thickness.
            // bUseMaterial is true whenever a parameter type was recorded, which lets
            // updateAllowanceAndReliefControl run even outside the template architecture. Invalid
            // data unticks the option, and the gauge option is disabled while it is ticked.
            if (corePropertyChanged == "ActivePacket.UseMaterialOption")
            {
                if (this.UseMaterialOption.IsChecked == true)
                {
                    useSMParametersFromMeterial(ssmFeatReq);
                }
                else
                {
                    ssmFeatReq.deleteSMMaterialData();
                }

                if (ssmFeatReq.bValidSMMaterial())
                {
                    if (ssmFeatReq.getSMMaterialParamType() == 3)
                    {
                        int index = m_sheetMetalTools.findThicknessRange(m_thick.DoubleValue);
                        if (index >= 0)
                        {
                            int iMethod = m_sheetMetalTools.getThicknessRangeDevMethodArrayFromMaterial()[index];
                            BendAllowanceType.ComboBoxIndex = iMethod > 0 ? iMethod + 2 : iMethod;
                            allowTypeChanged();
                        }
                    }

                    updateAllowanceAndReliefControl(ssmFeatReq, ssmFeatReq.getSMMaterialParamType() >= 0);
                }
                else
                {
                    UseMaterialOption.IsChecked = false;
                }

                this.UseGaugeOption.Enabled = !UseMaterialOption.IsChecked;
            }

            if (corePropertyChanged == "ActivePacket.GaugeOption")
            {
                useGaugeTableSelected();
            }

            // Ticking Override Thickness frees the thickness field, hides the radius override
            // button and shows the numeric radius field in place of the gauge radius list.
            // Unticking locks thickness to the gauge row again. Unless the radius is overridden,
            // it also restores the gauge radius list and the Override Radius box.
            if (corePropertyChanged == "ActivePacket.OverrideThickness")
            {
                if (OverrideThickness.IsChecked == true)
                {
                    this.SheetThickness.Enabled = true;
                    ShowOverRideRadiusButton.IsChecked = false;
                    if (OverrideRadius.IsChecked == false)
                    {
                        this.DefaultBendRadius.Visible = Visibility.Visible;
                        this.DefaultBendRadius.Enabled = true;
                        this.DefaultBendRadiusLable.Visible = Visibility.Visible;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                        this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                        this.m_overrideRadius.Visible = Visibility.Collapsed;
                        this.m_showGaugeRadius.IsChecked = false;
                    }

                    if (OverrideRadius.IsChecked == true)
                    {
                        m_showGaugeRadius.IsChecked = false;
                        this.DefaultBendRadius.Visible = Visibility.Visible;
                        this.DefaultBendRadiusLable.Visible = Visibility.Visible;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                        this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                        this.m_overrideRadius.Visible = Visibility.Collapsed;
                    }
                }

                else  //uncheck
                {
                    this.SheetThickness.Enabled = false;
                    ShowOverRideRadiusButton.IsChecked = true;

                    if (this.OverrideRadius.IsChecked == false)
                    {
                        this.m_showGaugeRadius.IsChecked = true;
                        this.DefaultBendRadius.Visible = Visibility.Collapsed;
                        this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                        this.m_gaugeRadiusValueList.Enabled = true;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                        this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                        this.m_overrideRadius.Visible = Visibility.Visible;
                    }
                }
            }
            // Override Radius swaps between the gauge radius list and the numeric radius field,
            // both on create and on edit. On create, if thickness is not overridden, the gauge row
            // list and the Override Thickness box are also shown.
            if (corePropertyChanged == "ActivePacket.OverrideRadius")
            {
                if (this.IsCreate == true)
                {
                    if (this.OverrideRadius.IsChecked == true)
                    {
                        this.m_showGaugeRadius.IsChecked = false;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                        this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                        this.DefaultBendRadius.Visible = Visibility.Visible;
                        this.DefaultBendRadiusLable.Visible = Visibility.Visible;
                        if (this.OverrideThickness.IsChecked == false)
                        {
                            this.m_gaugeTableValueList.Visible = Visibility.Visible;
                            this.m_gaugeTableValueList.Enabled = true;
                            this.m_overrideThickness.Visible = Visibility.Visible;
                        }
                    }
                    else
                    {
                        this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                        this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                        this.DefaultBendRadius.Visible = Visibility.Collapsed;
                        this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                        this.m_showGaugeRadius.IsChecked = true;
                    }
                }
                else
                {
                    if (this.OverrideRadius.IsChecked == true)
                    {
                        this.m_showGaugeRadius.IsChecked = false;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                        this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                        this.DefaultBendRadius.Visible = Visibility.Visible;
                        this.DefaultBendRadiusLable.Visible = Visibility.Visible;
                        DefaultBendRadius.Enabled = true;
                    }
                    else
                    {
                        this.m_showGaugeRadius.IsChecked = true;
                        this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                        this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                        this.DefaultBendRadius.Visible = Visibility.Collapsed;
                        this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                    }
                }
            }
            // Only indexes above 0 copy the radius string into the numeric field. The radius at
            // index 0 is already written as radii[0] whenever a table or gauge row is loaded.
            if (corePropertyChanged == "ActivePacket.GaugeRadiusValue")
            {
                if (GaugeRadiusValueList.ComboBoxIndex > 0)
                {
                    DefaultBendRadius.Value = GaugeRadiusValueList.getCurrentValue();
                }
            }
            // With the gauge option on, a radius change decides again which radius control is
            // visible. The numeric field shows when no gauge radius is selected or the radius is
            // overridden, and the gauge list shows when neither override is ticked. Override
            // Radius stays hidden while thickness is overridden.
            if (corePropertyChanged == "ActivePacket.DefaultRadius" && UseGaugeOption.IsChecked == true)
            {
                int radiusIndex = this.GaugeRadiusValueList.ComboBoxIndex;
                if (radiusIndex < 0 || this.OverrideRadius.IsChecked == true)
                {
                    this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                    this.DefaultBendRadius.Visible = Visibility.Visible;
                    this.DefaultBendRadius.Enabled = true;

                }
                if (this.OverrideThickness.IsChecked == false && this.OverrideRadius.IsChecked == false && radiusIndex >= 0)
                {
                    this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                    this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                    this.DefaultBendRadius.Visible = Visibility.Collapsed;
                    this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                    this.m_showGaugeRadius.IsChecked = true;
                }
                if (this.OverrideThickness.IsChecked == true)
                {
                    this.m_overrideRadius.Visible = Visibility.Collapsed;
                }
            }
            if (corePropertyChanged == "ActivePacket.SheetThickness")
            {
                if (this.OverrideThickness.IsChecked == true)
                {
                    this.m_overrideRadius.Visible = Visibility.Collapsed;
                }

                // For thickness-range material data, a thickness change can move into another
                // range. For example, if findThicknessRange returns 1 and the method array holds 0
                // then 1, method 1 maps to combo index 1 + 2 = 3, and the second value goes into
                // the bend allowance field.
                if (ssmFeatReq.getSMMaterialParamType() == 3)
                {
                    int index = m_sheetMetalTools.findThicknessRange(m_thick.DoubleValue);
                    if (index >= 0)
                    {
                        int iMethod = m_sheetMetalTools.getThicknessRangeDevMethodArrayFromMaterial()[index];
                        BendAllowanceType.ComboBoxIndex = iMethod > 0 ? iMethod + 2 : iMethod;
                        allowTypeChanged();

                        List<double> listVals = m_sheetMetalTools.getThicknessRangeDevValArrayFromMaterial();
                        if (iMethod == 0)
                        {
                            m_ssmkfactor.DoubleValue = listVals[index];
                        }
                        else if (iMethod == 1)
                        {
                            m_bendAllowance.DoubleValue = listVals[index];
                        }
                        else if (iMethod == 2)
                        {
                            m_bendDeduction.DoubleValue = listVals[index];
                        }
                    }

                }

                updateAllowanceAndReliefControl(ssmFeatReq, ssmFeatReq.getSMMaterialParamType() >= 0);
            }
            if (corePropertyChanged == "ActivePacket.ShowGaugeRadius" && this.OverrideThickness.IsChecked == true)
            {
                this.m_overrideRadius.Visible = Visibility.Collapsed;
            }
            // Without the template architecture, or when the request shows its own gauge table
            // picker, the gauge row and radius controls are hidden while the gauge option is off,
            // and the template override checkboxes stay hidden. Otherwise, on create, the gauge
            // data stored in the part is loaded once and the template-driven update methods run.
            if (!ssmFeatReq.m_bNewMBSMArchEnabled || ssmFeatReq.ShowGaugeTableSelectionControls == true)
            {
                if (this.UseGaugeOption.IsChecked == false && IsCreate == true)
                {
                    m_SMGaugeText.Visible = Visibility.Collapsed;
                    this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                    this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
                    this.m_overrideThickness.Visible = Visibility.Collapsed;
                    this.m_overrideRadius.Visible = Visibility.Collapsed;
                    this.GaugeTableValueList.Visible = Visibility.Collapsed;
                }

                this.OverrideTemplateParameters.Visible = Visibility.Collapsed;
                this.OverrideTemplateAllowance.Visible = Visibility.Collapsed;
                this.OverrideTemplateRelief.Visible = Visibility.Collapsed;
            }
            else
            {
                if (!m_bPopulatedExistingGaugeTableData && IsCreate && this.UseGaugeOption.IsChecked == true)
                {
                    populateGaugeDataFromExistingTable();
                    m_bPopulatedExistingGaugeTableData = true;
                }

                updateThicknessAndRadiusControls(ssmFeatReq);
                updateAllowanceAndReliefControl(ssmFeatReq);
            }

            // Runs on every change that is not suppressed. Passing true when material data exists
            // makes it update enablement even outside the template architecture.
            updateAllowanceAndReliefControl(ssmFeatReq, ssmFeatReq.getSMMaterialParamType() >= 0);
            this.m_linkPreMadeToDefaultRad.Visible = Visibility.Collapsed;
        }

        /// <summary>
        /// Sets the visibility, enablement and values of the gauge, thickness and radius controls
        /// under the template architecture. Each control is handled in two steps: a presence test,
        /// then enablement that requires the parameters override box. While that box is clear, the
        /// template's stored value is copied in. The method runs under m_bUpdatingUI, so its own
        /// writes do not re-enter dataChanged.
        /// </summary>
        public void updateThicknessAndRadiusControls(SolidToSheetMetalRequest_c SSMFeatReq)
        {
            // Nothing is updated outside the template architecture or when the request shows the
            // gauge table picker.
            if (SSMFeatReq.m_bNewMBSMArchEnabled == false || SSMFeatReq.ShowGaugeTableSelectionControls == true)
            {
                this.OverrideTemplateParameters.Visible = Visibility.Collapsed;
                return;
            }

            m_bUpdatingUI = true;

            // Editing hides the gauge and material choices entirely.
            if (IsCreate == false)
            {
                GaugeOptionDisplayGroup.Visible = Visibility.Collapsed;
                UseMaterialDisplayGroup.Visible = Visibility.Collapsed;
            }
            //creation
            else if (SSMFeatReq.ShowGaugeTableSelectionControls == false)
            {
                // A gauge table stored in the part replaces the file picker. Only the gauge option
                // checkbox is shown, and the table combo, label, process name and Browse button
                // are hidden.
                if (SSMFeatReq.m_bIsGaugeTableAvailableInPart)
                {
                    GaugeOptionDisplayGroup.Visible = Visibility.Visible;
                    m_gaugeOption.Visible = Visibility.Visible;
                    m_tablesComboBox.Visible = Visibility.Collapsed;
                    m_hemGaugeLabel.Visible = Visibility.Collapsed;
                    m_SMGaugeText.Visible = Visibility.Collapsed;
                    m_browseButton.Visible = Visibility.Collapsed;
                }
                else
                {
                    GaugeOptionDisplayGroup.Visible = Visibility.Collapsed;

                    // Without a part gauge table, the material group is hidden when the material
                    // names a gauge table (type 0). It is shown for any other non-negative type
                    // and left as it is for negative types.
                    int iparamType = m_sheetMetalTools.getSMParamsFromMaterial();
                    if (iparamType == 0)
                        UseMaterialDisplayGroup.Visible = Visibility.Collapsed;
                    else if (iparamType >= 0)
                        UseMaterialDisplayGroup.Visible = Visibility.Visible;
                }
            }
            else
            {
                GaugeOptionDisplayGroup.Visible = Visibility.Visible;
                GaugeOptionDisplayGroup.Visible = Visibility.Visible;
                m_tablesComboBox.Visible = Visibility.Visible;
                m_hemGaugeLabel.Visible = Visibility.Visible;
                m_SMGaugeText.Visible = Visibility.Visible;
                m_browseButton.Visible = Visibility.Visible;
            }

            if (SSMFeatReq.ShowGaugeTableSelectionControls == false)
            {
                this.OverrideTemplateParameters.Visible = Visibility.Visible;
            }
            else
            {
                this.OverrideTemplateParameters.Visible = Visibility.Collapsed;
            }

            this.OverrideTemplateParameters.Enabled = true;

            if (IsCreate == false && SSMFeatReq.m_bSMDataFeatUsesGaugeOptions == true)
            {
                //Editing an existing SM Feature which was using Gauge Options.
                //Can't change this option to the template override checkbox
                this.OverrideTemplateParameters.Enabled = false;
            }

            // Gauge Option Presence
            bool bGaugePresent = IsCreate == true && SSMFeatReq.m_bIsGaugeTableAvailableInPart == true && m_gaugeOption.IsChecked == true && m_overrideThickness.IsChecked == false;
            // The gauge row list appears only on create, with a part gauge table, the gauge option
            // ticked and thickness not overridden. It is editable only with the parameters
            // override ticked.
            if (bGaugePresent == true)
            {
                m_gaugeTableValueList.Visible = Visibility.Visible;
            }
            else
            {
                m_gaugeTableValueList.Visible = Visibility.Collapsed;
            }

            // Enablement
            if (bGaugePresent == true)
            {
                if (m_bOverrideTemplateParameters.IsChecked == true)
                {
                    m_gaugeTableValueList.Enabled = true;
                }
                else
                {
                    m_gaugeTableValueList.Enabled = false;
                }

                // With the override clear, the template's gauge index is forced onto the row list.
                if (!m_bOverrideTemplateParameters.IsChecked)
                {
                    GaugeTableValueList.ComboBoxIndex = SSMFeatReq.m_iSelectedGaugeFromTemplate;
                }
            }

            m_thick.Visible = Visibility.Visible;
            // Thickness is editable only when all three hold: the parameters override is ticked;
            // thickness does not come from a gauge (it is overridden, there is no part table, or
            // the option is off); and this is a create or a feature that did not use gauge
            // options. For example, override ticked, part table present, option ticked and
            // thickness not overridden gives false, so the gauge row decides thickness.
            bool isThicknessEnabled = m_bOverrideTemplateParameters.IsChecked &&
                (m_overrideThickness.IsChecked || !SSMFeatReq.m_bIsGaugeTableAvailableInPart || !m_gaugeOption.IsChecked)
                && (IsCreate == true || SSMFeatReq.m_bSMDataFeatUsesGaugeOptions == false);
            if (isThicknessEnabled == true)
            {
                m_thick.Enabled = true;
            }
            else
            {
                m_thick.Enabled = false;
            }

            // With the override clear, thickness shows the template value.
            if (!m_bOverrideTemplateParameters.IsChecked)
            {
                m_thick.DoubleValue = SSMFeatReq.m_dThicknessFromTemplate;
            }

            // Gauge Option Presence
            bool bOverrideThicknessAppears = IsCreate == true && SSMFeatReq.m_bIsGaugeTableAvailableInPart == true && m_gaugeOption.IsChecked == true;
            // The Override Thickness box appears under the same create, part table and gauge
            // option test as the gauge row list, but whatever its own state.
            if (bOverrideThicknessAppears == true)
            {
                m_overrideThickness.Visible = Visibility.Visible;
            }
            else
            {
                m_overrideThickness.Visible = Visibility.Collapsed;
            }

            // Enablement
            if (bOverrideThicknessAppears == true)
            {
                if (m_bOverrideTemplateParameters.IsChecked == true)
                {
                    m_overrideThickness.Enabled = true;
                }
                else
                {
                    m_overrideThickness.Enabled = false;
                }
                // With the override clear, the box takes the template's override-thickness flag.
                if (!m_bOverrideTemplateParameters.IsChecked)
                {
                    m_overrideThickness.IsChecked = SSMFeatReq.m_bOverrideThicknessFlagFromTemplate;
                }
            }

            // Gauge Option Presence
            bool bisRadiusPresent = SSMFeatReq.m_bIsGaugeTableAvailableInPart == false || m_gaugeOption.IsChecked == false ||
                                    m_overrideThickness.IsChecked == true || m_overrideRadius.IsChecked == true;
            // bisRadiusPresent is the exact negation of bIsGaugeTableListPresent below. At any
            // time, exactly one of the numeric radius field and the gauge radius list is visible.
            if (bisRadiusPresent == true)
            {
                m_radius.Visible = Visibility.Visible;
                m_defaultRadiusLable.Visible = Visibility.Visible;
            }
            else
            {
                m_radius.Visible = Visibility.Collapsed;
                m_defaultRadiusLable.Visible = Visibility.Collapsed;
            }

            // Enablement
            if (bisRadiusPresent == true)
            {
                // The numeric radius follows the thickness rule: editable with the override
                // ticked, on create or when the edited feature did not use gauge options.
                // Otherwise it shows the template radius while the override is clear.
                if (m_bOverrideTemplateParameters.IsChecked == true
                    && (IsCreate == true || SSMFeatReq.m_bSMDataFeatUsesGaugeOptions == false))
                {
                    m_radius.Enabled = true;
                    m_defaultRadiusLable.Enabled = true;
                }
                else
                {
                    m_radius.Enabled = false;
                    m_defaultRadiusLable.Enabled = false;
                }

                if (!m_bOverrideTemplateParameters.IsChecked)
                {
                    m_radius.DoubleValue = SSMFeatReq.m_dRadiusFromTemplate;
                }
            }

            // Gauge Option Presence
            bool bIsGaugeTableListPresent = SSMFeatReq.m_bIsGaugeTableAvailableInPart == true && m_gaugeOption.IsChecked == true && m_overrideThickness.IsChecked == false && m_overrideRadius.IsChecked == false;
            if (bIsGaugeTableListPresent == true)
            {
                m_gaugeRadiusValueList.Visible = Visibility.Visible;
                m_gaugeRadiusLable.Visible = Visibility.Visible;
            }
            else
            {
                m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
                m_gaugeRadiusLable.Visible = Visibility.Collapsed;
            }

            // Enablement
            if (bIsGaugeTableListPresent == true)
            {
                if (m_bOverrideTemplateParameters.IsChecked == true)
                {
                    m_gaugeRadiusValueList.Enabled = true;
                    m_gaugeRadiusLable.Enabled = true;
                }
                else
                {
                    m_gaugeRadiusValueList.Enabled = false;
                    m_gaugeRadiusLable.Enabled = false;
                }

                //selects the radius from the template SM Data
                if (!m_bOverrideTemplateParameters.IsChecked)
                {
                    // Matches the template radius by its display string. With no match, the
                    // current index is kept.
                    for (int i = 0; i < m_gaugeRadiusValueList.getItemCount(); i++)
                    {
                        string bendRadiusString = m_gaugeRadiusValueList.GetItemString(i);
                        if (SSMFeatReq.m_GaugeRadiusString == bendRadiusString)
                        {
                            m_gaugeRadiusValueList.ComboBoxIndex = i;
                            break;
                        }
                    }
                }
            }

            // Gauge Option Presence
            bool bIsRadiusOverriddenAppears = IsCreate == true && SSMFeatReq.m_bIsGaugeTableAvailableInPart == true
                                                && m_gaugeOption.IsChecked == true && m_overrideThickness.IsChecked == false;
            // Override Radius appears under the same test as the gauge row list, so it is hidden
            // once thickness is overridden.
            if (bIsRadiusOverriddenAppears == true)
            {
                m_overrideRadius.Visible = Visibility.Visible;
            }
            else
            {
                m_overrideRadius.Visible = Visibility.Collapsed;
            }

            // Enablement
            if (bIsRadiusOverriddenAppears == true)
            {
                if (m_bOverrideTemplateParameters.IsChecked == true)
                {
                    m_overrideRadius.Enabled = true;
                }
                else
                {
                    m_overrideRadius.Enabled = false;
                }
                // With the parameters override clear, the box takes the template's override-radius
                // flag.
                if (!m_bOverrideTemplateParameters.IsChecked)
                {
                    m_overrideRadius.IsChecked = SSMFeatReq.m_bOverrideRadiusFlagFromTemplate;
                }
            }

            m_bUpdatingUI = false;
        }

        /// <summary>
        /// Enables the bend allowance and relief controls from the template override boxes. Outside
        /// the template architecture, or when the request shows its gauge picker, the override
        /// boxes are hidden and the method stops unless bUseMaterial is true. In that case the
        /// enablement below still applies.
        /// </summary>
        public void updateAllowanceAndReliefControl(SolidToSheetMetalRequest_c SSMFeatReq, bool bUseMaterial = false)
        {
            if (SSMFeatReq.m_bNewMBSMArchEnabled == false || SSMFeatReq.ShowGaugeTableSelectionControls == true)
            {
                this.OverrideTemplateAllowance.Visible = Visibility.Collapsed;
                this.OverrideTemplateRelief.Visible = Visibility.Collapsed;
                if (bUseMaterial == false)
                {
                    return;
                }
            }

            if (SSMFeatReq.ShowGaugeTableSelectionControls == false)
            {
                this.OverrideTemplateAllowance.Visible = Visibility.Visible;
                this.OverrideTemplateRelief.Visible = Visibility.Visible;
            }
            else
            {
                this.OverrideTemplateAllowance.Visible = Visibility.Collapsed;
                this.OverrideTemplateRelief.Visible = Visibility.Collapsed;
            }

            // Allowance controls are editable only when the allowance override is ticked and
            // material is not supplying values. With the material option ticked, every allowance
            // control is disabled whatever the override says.
            if ((m_bOverrideTemplateAllowance.IsChecked == true && m_useMaterialOption.IsChecked == false))
            {
                m_BendAllowanceType.Enabled = true;
                m_ssmkfactor.Enabled = true;
                m_bendtablesComboBox.Enabled = true;
                m_bendbrowseButton.Enabled = true;
                m_bendAllowance.Enabled = true;
                m_bendDeduction.Enabled = true;
                m_bendCalculationtablesComboBox.Enabled = true;
                m_bendCalculationBrowseButton.Enabled = true;
            }
            else
            {
                m_BendAllowanceType.Enabled = false;
                m_ssmkfactor.Enabled = false;
                m_bendtablesComboBox.Enabled = false;
                m_bendbrowseButton.Enabled = false;
                m_bendAllowance.Enabled = false;
                m_bendDeduction.Enabled = false;
                m_bendCalculationtablesComboBox.Enabled = false;
                m_bendCalculationBrowseButton.Enabled = false;
            }

            // Relief type and ratio depend only on the relief override box.
            if (m_bOverrideTemplateRelief.IsChecked == true)
            {
                m_reliefType.Enabled = true;
                m_reliefratio.Enabled = true;
            }
            else
            {
                m_reliefType.Enabled = false;
                m_reliefratio.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the gauge row and radius lists from the gauge table already stored in the part,
        /// following the steps gaugeTableSelected takes after reading its rows. Unlike
        /// gaugeTableSelected, it leaves the k-factor, process name, the request's format and bend
        /// type, and m_iPrevSelGaugeTableIndex untouched. It returns early when the part has no
        /// gauge table and holds m_bUpdatingUI for the whole fill.
        /// </summary>
        public void populateGaugeDataFromExistingTable()
        {
            SheetMetalOperation.SolidToSheetMetalOperation_c op = this.Operation as SheetMetalOperation.SolidToSheetMetalOperation_c;
            SolidToSheetMetalRequest_c ssmFeatReq = op.Request as SolidToSheetMetalRequest_c;

            if (!ssmFeatReq.m_bIsGaugeTableAvailableInPart)
            {
                return;
            }

            m_bUpdatingUI = true;
            m_gaugeTableValueList.ClearItems();
            m_gaugeTableValueList.clearValueDictionary();
            m_gaugeRadiusValueList.ClearItems();
            m_gaugeRadiusValueList.clearValueDictionary();

            System.Collections.Generic.List<string> gaugeList = new System.Collections.Generic.List<string>(0);
            // This is called first, ahead of getExistingGauges and the per-row thickness and
            // radius getters that follow.
            m_sheetMetalTools.prepareDataForExistingGaugetable();
            m_sheetMetalTools.getExistingGauges(gaugeList);

            if (gaugeList.Count > 0)
            {
                m_igaugeTableSelected = true;
                bool b2009Format = m_sheetMetalTools.is2009Format();
                string smBendType = m_sheetMetalTools.getSMBendType();

                for (int i = 0; i < gaugeList.Count; i++)
                {
                    m_gaugeTableValueList.AddItemEntry(0, gaugeList[i], gaugeList[i]);
                }

                GaugeTableValueList.ComboBoxIndex = 0;
                SheetThickness.DoubleValue = m_sheetMetalTools.getGaugeThickness(0);

                System.Collections.Generic.List<double> radii = m_sheetMetalTools.getGaugeRadii(0);
                System.Collections.Generic.List<string> radstr = m_sheetMetalTools.getGaugeRadiiString(0);

                m_gaugeRadiusValueList.ClearItems();
                m_gaugeRadiusValueList.clearValueDictionary();
                for (int i = 0; i < radstr.Count; i++)
                {
                    m_gaugeRadiusValueList.AddItemEntry(i, radstr[i], radstr[i]);
                }

                if (this.OverrideThickness.IsChecked == false)
                {
                    if (this.OverrideRadius.IsChecked == false)
                    {
                        this.m_gaugeRadiusValueList.Visible = Visibility.Visible;
                        this.m_gaugeRadiusLable.Visible = Visibility.Visible;
                        this.DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                    }
                    this.m_gaugeRadiusValueList.ComboBoxIndex = 0;
                    // As in gaugeTableSelected, row 0 must have at least one radius, because
                    // radii[0] is read without a check.
                    this.DefaultBendRadius.DoubleValue = radii[0];
                    this.SheetThickness.Enabled = false;
                    this.m_SMGaugeText.Enabled = false;
                    this.m_SMGaugeText.Visible = Visibility.Visible;
                }
                else
                {
                    this.m_gaugeRadiusValueList.ComboBoxIndex = 0;
                    this.DefaultBendRadius.DoubleValue = radii[0];
                }
                string format2009Text = FindStringResource("SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c");
                if (b2009Format && m_BendAllowanceType.getItemCount() == 4)
                {
                    this.m_BendAllowanceType.AddItem(format2009Text);
                    this.m_BendAllowanceType.OnItemSelected(format2009Text);
                    this.m_prevBendAllownceIndex = 4;
                    this.m_smBendAlloaceText.Visible = Visibility.Visible;
                    m_smBendAlloaceText.Enabled = false;
                }
                if (b2009Format)
                {
                    changeAllowanceLable(smBendType);
                    if (m_BendAllowanceType.getItemCount() == 5)
                    {
                        this.m_BendAllowanceType.OnItemSelected(format2009Text);
                    }
                    m_SMGaugeText.Enabled = false;
                }
                else
                {
                    if (m_BendAllowanceType.getItemCount() == 5)
                    {
                        m_BendAllowanceType.ComboBoxIndex = 0;
                        m_prevBendAllownceIndex = 0;
                        m_BendAllowanceType.RemoveItemString(format2009Text);
                        m_customBendAllowanceChecked.Enabled = false;
                    }
                    m_SMGaugeText.Enabled = false;
                }
                if (OverrideThickness.IsChecked == false)
                {
                    if (OverrideRadius.IsChecked == false)
                    {
                        m_showGaugeRadius.IsChecked = true;
                        m_gaugeTableIndexSelected.Integer = 1;
                        ShowOverRideRadiusButton.IsChecked = true;
                        DefaultBendRadius.Visible = Visibility.Collapsed;
                        DefaultBendRadiusLable.Visible = Visibility.Collapsed;
                    }
                    SheetThickness.Enabled = false;
                    ssmFeatReq.GaugeTableSeleted = true;
                }
                ResetFocusForMultiSelection();
            }
            else
            {
                // A part table without rows leaves the radius controls in numeric mode.
                m_showGaugeRadius.IsChecked = false;
                ShowOverRideRadiusButton.IsChecked = false;
            }
            m_bUpdatingUI = false;
        }

        /// <summary>
        /// This gets called automatically when a Combobox dropdown opens.
        /// Removes the "select gauge table" placeholder entry from the gauge table list.
        /// </summary>
        /// <param name="sender">combobox sender</param>
        /// <param name="e">event arguments</param>
        public override void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (sender != null && sender is System.Windows.Controls.ComboBox &&
                (sender as System.Windows.Controls.ComboBox).Name == "GaugeTableNames")
            {
                string selText = this.FindStringResource("SheetMetalUi.SelectGaugeTable");
                if (this.m_tablesComboBox.ContainsItem(selText))
                {
                    UpdateFlag = true;
                    this.m_tablesComboBox.RemoveItemString(selText);
                    // After the placeholder is removed, nothing is selected (-1).
                    // gaugeTableSelected ignores -1, so opening the list does not load a table.
                    this.m_tablesComboBox.ComboBoxIndex = -1;
                    UpdateFlag = false;
                }
            }
        }

        /// <summary>
        /// When the gauge table list closes without a table having been loaded, the placeholder is
        /// appended again at index Count and selected, so the combo does not stay blank.
        /// </summary>
        public override void combBox_DropDownClosed(object sender, EventArgs e)
        {
            if (sender != null && sender is System.Windows.Controls.ComboBox)
            {
                if ((sender as System.Windows.Controls.ComboBox).Name == "GaugeTableNames")
                {
                    int bendTableSelIndex = m_tablesComboBox.ComboBoxIndex;
                    string bendTableChoice = m_bendtablesComboBox.getCurrentValue();

                    if (m_igaugeTableSelected == false)
                    {
                        string gaugeTableName = "SelectGaugeTable";
                        string selText = this.FindStringResource("SheetMetalUi.SelectGaugeTable");
                        UpdateFlag = true;
                        if (!m_tablesComboBox.ContainsItem(selText))
                        {
                            int k = m_GaugeTableFileList.Count;
                            if (k <= 0)
                            {
                                k = 0;
                            }
                            this.m_tablesComboBox.AddItemEntry(k, selText, gaugeTableName);
                        }
                        UpdateFlag = false;
                        m_tablesComboBox.OnItemSelected(selText);
                    }
                }
            }
        }

        /// <summary>
        /// Commits the feature. If the root packet is valid, the on-screen window is closed first.
        /// The template override flags are copied into the request before the base OK runs. If the
        /// base leaves the root packet invalid, the window closed earlier is created again so
        /// editing can continue. The gauge row and radius indexes are read before the base call and
        /// passed to the coupler afterwards.
        /// </summary>
        public override void OnOKButton(object sender, RoutedEventArgs arg2)

        {
            bool bWasComplete_l = false;
            PacketGroupAttribute rootPacketAttribute_l = this.RootGroupNode.RootPacketAttribute();
            ICmdCoupler commandCoupler_l = this.CommandCoupler;

            if (rootPacketAttribute_l.HasValidValue() && commandCoupler_l != null)
            {
                commandCoupler_l.destroyOnScreenWnd();
                bWasComplete_l = true;
            }

            SheetMetalOperation.SolidToSheetMetalOperation_c op = this.Operation as SheetMetalOperation.SolidToSheetMetalOperation_c;
            SolidToSheetMetalRequest_c ssmFeatReq = op.Request as SolidToSheetMetalRequest_c;

            ssmFeatReq.m_bOverrideTemplateParameters = m_bOverrideTemplateParameters.IsChecked;
            ssmFeatReq.m_bOverrideTemplateAllowance = m_bOverrideTemplateAllowance.IsChecked;
            ssmFeatReq.m_bOverrideTemplateRelief = m_bOverrideTemplateRelief.IsChecked;

            int radiusidx = this.GaugeRadiusValueList.ComboBoxIndex;
            int thickidx = this.GaugeTableValueList.ComboBoxIndex;

            // The gauge table environment is saved only with the gauge option on, a row and a
            // radius chosen, a table loaded and the request showing its gauge picker.
            if (UseGaugeOption.IsChecked == true && radiusidx >= 0 && thickidx >= 0 && this.m_igaugeTableSelected
                && ssmFeatReq.m_bShowGaugeTableSelectionControls == true)
            {
                m_sheetMetalTools.setGaugeTableEnv();
            }

            base.OnOKButton(sender, arg2);

            if (!rootPacketAttribute_l.HasValidValue())

            {
                if (bWasComplete_l == true)

                {
                    commandCoupler_l.createOnScreenWnd(-1, -1, null); // bring back the edits
                }
            }
            // onOkCommand gets the row and radius indexes together with both override flags. It
            // runs whether or not the base OK left the root packet valid.
            if (UseGaugeOption.IsChecked == true && radiusidx >= 0 && thickidx >= 0 && this.m_igaugeTableSelected == true)
            {
                m_sheetMetalTools.onOkCommand(thickidx, radiusidx, this.m_overrideThickness.IsChecked, this.m_overrideRadius.IsChecked);
            }
        }

        /// <summary>
        /// Counts the folders in a semicolon-separated list as the number of separators plus one.
        /// "A;B;C" gives 3, "" gives 1, and a trailing semicolon adds an empty entry.
        /// </summary>
        public int getNumberofDir(string path)
        {
            int iNum = 1;
            char splitChar = ';';
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i].Equals(splitChar) == true)
                {
                    iNum += 1;
                }
            }
            return iNum;
        }

        /// <summary>
        /// Returns the upper-cased names, without extension, of the .xls and .xlsx files in each
        /// listed folder, plus .BTL names in their found case when type is 1. Folders that do not
        /// exist are skipped. Entries are ordered by folder, then .xls, .xlsx and .BTL.
        /// </summary>
        public System.Collections.Generic.List<string> getfileList(string path, int type)
        {
            System.Collections.Generic.List<string> folderList = new System.Collections.Generic.List<string>();
            int num = getNumberofDir(path);
            // Semicolons become '?', which cannot occur in a Windows path. Each pass cuts the text
            // before the first '?', and the last pass takes the remainder: "A;B" yields A, then B.
            path = path.Replace(";", "?");
            for (int j = 0; j < num; j++)
            {
                string pathi;
                int index = path.IndexOf("?");
                if (index == -1)
                {
                    pathi = path;
                }
                else
                {
                    pathi = path.Substring(0, index);
                    path = path.Substring(index + 1);
                }

                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(pathi);
                if (dirInfo.Exists == true)
                {
                    // On Windows, a pattern with a three-letter extension also matches longer
                    // extensions, so "*.xls" returns .xlsx files too. The IndexOf(".xlsx") test
                    // drops them here, and the second loop lists them. Names starting with '~' are
                    // skipped.
                    foreach (var fileInfo in dirInfo.GetFiles("*.xls"))
                    {
                        string strFull = fileInfo.Name;
                        int dotIndex = strFull.IndexOf(".xls");
                        if (dotIndex > 0 && strFull.IndexOf(".xlsx") < 0)
                        {
                            string file = strFull.Substring(0, dotIndex);
                            if (string.Compare(strFull.Substring(dotIndex, 4), ".xls") == 0 && !file.StartsWith("~"))
                            {
                                file = file.ToUpper();
                                folderList.Add(file);
                            }
                        }
                    }
                    foreach (var fileInfo in dirInfo.GetFiles("*.xlsx"))
                    {
                        string strFull = fileInfo.Name;
                        int dotIndex = strFull.IndexOf(".xlsx");

                        if (dotIndex > 0)
                        {
                            string file = strFull.Substring(0, dotIndex);
                            file = file.ToUpper();
                            if (!file.StartsWith("~"))
                            {
                                folderList.Add(file);
                            }
                        }
                    }
                    // Only bend tables (type 1) include .BTL files.
                    if (type == 1)
                    {
                        foreach (var fileInfo in dirInfo.GetFiles("*.BTL"))
                        {
                            string strFull = fileInfo.Name;
                            // The OrdinalIgnoreCase search finds the extension whether it is
                            // written .btl or .BTL.
                            int dotIndex = strFull.IndexOf(".btl", StringComparison.OrdinalIgnoreCase);
                            if (dotIndex > 0)
                            {
                                string file = strFull.Substring(0, dotIndex);
                                if (!file.StartsWith("~"))
                                {
                                    folderList.Add(file);
                                }
                            }
                        }
                    }
                }
            }
            return folderList;
        }


        /// <summary>
        /// Builds the list that addFilesToComboBox pairs item by item with getfileList, so it must
        /// visit the same folders with the same filters in the same order. Excel entries are the
        /// folder, a backslash and the file name; .BTL entries are the file name alone.
        /// </summary>
        public System.Collections.Generic.List<string> getFullfileNameList(string path, int type)
        {
            System.Collections.Generic.List<string> folderList = new System.Collections.Generic.List<string>();
            int num = getNumberofDir(path);
            path = path.Replace(";", "?");
            for (int j = 0; j < num; j++)
            {
                string pathi;
                int index = path.IndexOf("?");
                if (index == -1)
                {
                    pathi = path;
                }
                else
                {
                    pathi = path.Substring(0, index);
                    path = path.Substring(index + 1);
                }


                System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(pathi);
                if (dirInfo.Exists == true)
                {
                    foreach (var fileInfo in dirInfo.GetFiles("*.xls"))
                    {
                        string strFull = fileInfo.Name;

                        if (strFull.IndexOf(".xls") > 0 && strFull.IndexOf(".xlsx") < 0 && !strFull.StartsWith("~"))
                        {
                            string file = pathi + @"\" + strFull;
                            folderList.Add(file);
                        }
                    }
                    foreach (var fileInfo in dirInfo.GetFiles("*.xlsx"))
                    {
                        string strFull = fileInfo.Name;

                        if (strFull.IndexOf(".xlsx") > 0 && !strFull.StartsWith("~"))
                        {
                            string file = pathi + @"\" + strFull;
                            folderList.Add(file);
                        }
                    }
                    if (type == 1)
                    {
                        foreach (var fileInfo in dirInfo.GetFiles("*.BTL"))
                        {
                            string strFull = fileInfo.Name;
                            if (strFull.IndexOf(".btl", StringComparison.OrdinalIgnoreCase) > 0 && !strFull.StartsWith("~"))
                            {
                                folderList.Add(strFull);
                            }
                        }
                    }
                }
            }
            return folderList;
        }

        /// <summary>
        /// Rebuilds a table combo from the folders in selPath. Type 0 fills the gauge table combo
        /// and m_GaugeTableFileList and selects nothing. Type 1 fills the bend table combo,
        /// including .BTL files, and type 2 fills the calculation combo with Excel files only; both
        /// select the first file found. Any other type does nothing, and a null or empty path
        /// leaves the cleared list empty.
        /// </summary>
        public void addFilesToComboBox(string selPath, int type)
        {
            if (type == 0)
            {
                m_tablesComboBox.ClearItems();
                m_tablesComboBox.clearValueDictionary();
                m_GaugeTableFileList.Clear();

                if ((selPath != null) && (!(selPath.Equals(""))))
                {
                    System.Collections.Generic.List<string> fileList = getfileList(selPath, 0);
                    System.Collections.Generic.List<string> fullList = getFullfileNameList(selPath, 0);


                    // fileList[i] and fullList[i] describe the same file, and the display name and
                    // full path are added together as one entry.
                    for (int i = 0; i < fileList.Count; i++)
                    {
                        string strFull = fileList[i];
                        string path = fullList[i];
                        m_GaugeTableFileList.Add(strFull);
                        this.m_tablesComboBox.AddItemEntry(i, strFull, path);
                    }
                }
            }
            else if (type == 1)
            {
                m_bendtablesComboBox.ClearItems();
                m_bendtablesComboBox.clearValueDictionary();

                if ((selPath != null) && (!(selPath.Equals(""))))
                {
                    System.Collections.Generic.List<string> fileList = getfileList(selPath, 1);
                    System.Collections.Generic.List<string> fullList = getFullfileNameList(selPath, 1);


                    if (fileList.Count > 0)
                    {
                        for (int i = 0; i < fileList.Count; i++)
                        {
                            string strFull = fileList[i];
                            string path = fullList[i];
                            this.m_bendtablesComboBox.AddItemEntry(i, strFull, path);
                        }

                        this.m_bendtablesComboBox.OnItemSelected(fileList[0]);
                    }
                }
            }
            else if (type == 2)
            {
                m_bendCalculationtablesComboBox.ClearItems();
                m_bendCalculationtablesComboBox.clearValueDictionary();

                if ((selPath != null) && (!(selPath.Equals(""))))
                {
                    System.Collections.Generic.List<string> fileList = getfileList(selPath, 0);
                    System.Collections.Generic.List<string> fullList = getFullfileNameList(selPath, 0);


                    if (fileList.Count > 0)
                    {
                        for (int i = 0; i < fileList.Count; i++)
                        {
                            string strFull = fileList[i];
                            string path = fullList[i];
                            this.m_bendCalculationtablesComboBox.AddItemEntry(i, strFull, path);
                        }

                        this.m_bendCalculationtablesComboBox.OnItemSelected(fileList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the gauge table list after the gauge folder changes. It clears all gauge-driven
        /// state as useGaugeTableSelected does, scans again, and appends the placeholder.
        /// m_iPrevSelGaugeTableIndex is set to the placeholder index, so selecting the placeholder
        /// does not load anything; for example, 4 tables give the placeholder and the stored index
        /// 4. A selected gauge table allowance entry (index 4) is replaced by K-factor.
        /// </summary>
        public void addFilesToGaugeComboBox(string path, int index)
        {
            m_igaugeTableSelected = false;
            UpdateFlag = true;
            m_SMGaugeText.Value = "";
            this.SheetThickness.Enabled = true;
            this.DefaultBendRadius.Enabled = true;
            this.m_SMGaugeText.Visible = Visibility.Collapsed;
            this.m_SMGaugeText.Enabled = false;
            this.m_gaugeTableValueList.Visible = Visibility.Collapsed;
            this.m_gaugeRadiusValueList.Visible = Visibility.Collapsed;
            this.m_gaugeRadiusLable.Visible = Visibility.Collapsed;
            this.DefaultBendRadius.Visible = Visibility.Visible;
            this.DefaultBendRadiusLable.Visible = Visibility.Visible;
            this.m_overrideThickness.Visible = Visibility.Collapsed;
            this.m_overrideRadius.Visible = Visibility.Collapsed;
            m_igaugeTableSelected = false;
            m_showGaugeRadius.IsChecked = false;
            m_gaugeTableIndexSelected.Integer = 0;
            ShowOverRideRadiusButton.IsChecked = false;
            m_iPrevSelGaugeValIndex = -1;
            addFilesToComboBox(path, index);

            string gaugeTableName = "SelectGaugeTable";
            string selText = this.FindStringResource("SheetMetalUi.SelectGaugeTable");

            int iIndex = 0;
            if (m_GaugeTableFileList.Count > 0)
            {
                iIndex = m_GaugeTableFileList.Count;
            }
            if (!m_tablesComboBox.ContainsItem(selText))
            {
                this.m_tablesComboBox.AddItemEntry(iIndex, selText, gaugeTableName);
            }
            m_iPrevSelGaugeTableIndex = iIndex;
            UpdateFlag = false;
            this.m_tablesComboBox.OnItemSelected(selText);
            if (m_BendAllowanceType.ComboBoxIndex == 4)
            {
                string format2009 = FindStringResource("SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMKFactor_c");
                this.m_BendAllowanceType.OnItemSelected(format2009);
                this.SMBendAlloaceText.Visible = Visibility.Collapsed;
            }
            GaugeTableValueList.Visible = Visibility.Collapsed;
            m_SMGaugeText.Visible = Visibility.Collapsed;
        }


        /// <summary>
        /// Routes the three Browse buttons by their element names. Each shows the coupler's folder
        /// dialog, starting at the current folder. A positive result means a folder was chosen; it
        /// is read with getOutPutFolder and scanned. The gauge Browse also updates
        /// m_GaugeTablePath, the bound gauge table path and the combo tooltip.
        /// </summary>
        public override void HandleButtonClick(object sender, RoutedEventArgs argse)
        {
            if (sender != null && sender is System.Windows.Controls.Button)
            {
                System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
                if (button.Name == "BrowseButton")
                {
                    if (SheetMetalTools.showFileBrowserDialog(m_GaugeTablePath) > 0)
                    {

                        string path = SheetMetalTools.getOutPutFolder();
                        this.m_GaugeTablePath = path;

                        m_bendTablePath.Value = path;
                        addFilesToGaugeComboBox(path, 0);
                        if (this.m_tablesComboBox.getItemCount() > 0)
                        {
                            changeGaugeTableToolTip(0);
                        }
                        else
                        {
                            changeGaugeTableToolTip(1);
                        }
                    }
                }
                if (button.Name == "BendBrowseButton")
                {
                    if (SheetMetalTools.showFileBrowserDialog(m_bendAllowTablePath.Value) > 0)
                    {

                        string path = SheetMetalTools.getOutPutFolder();
                        m_bendAllowTablePath.Value = path;
                        addFilesToComboBox(path, 1);
                    }
                }

                if (button.Name == "BendCalculationBrowseButton")
                {
                    if (SheetMetalTools.showFileBrowserDialog(m_bendCalculationTablePath.Value) > 0)
                    {

                        string path = SheetMetalTools.getOutPutFolder();
                        m_bendCalculationTablePath.Value = path;
                        addFilesToComboBox(path, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes controls after the base has copied request values into the bindings. On
        /// create, the gauge radius flag is cleared when either override is ticked. The template
        /// controls are then updated, or their override boxes hidden outside the template
        /// architecture.
        /// </summary>
        public override void UpdateAttributeNodesFromRequest(IxreLor.DataPacket_c packet)
        {
            SheetMetalOperation.SolidToSheetMetalOperation_c op = this.Operation as SheetMetalOperation.SolidToSheetMetalOperation_c;
            SolidToSheetMetalRequest_c ssmFeatReq = op.Request as SolidToSheetMetalRequest_c;

            base.UpdateAttributeNodesFromRequest(packet);

            if (this.IsCreate == true)
            {
                if (OverrideRadius.IsChecked == true || OverrideThickness.IsChecked == true)
                {
                    this.m_showGaugeRadius.IsChecked = false;
                }
            }

            if (ssmFeatReq.m_bNewMBSMArchEnabled == true)
            {
                updateThicknessAndRadiusControls(ssmFeatReq);
                updateAllowanceAndReliefControl(ssmFeatReq);
            }
            else
            {
                this.OverrideTemplateParameters.Visible = Visibility.Collapsed;
                this.OverrideTemplateAllowance.Visible = Visibility.Collapsed;
                this.OverrideTemplateRelief.Visible = Visibility.Collapsed;
            }

            this.m_linkPreMadeToDefaultRad.Visible = Visibility.Collapsed;
        }


        //Properties
        [Controls.PacketGroupAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.CoreSolidToSheetmetal_c), "ActivePacket")]
        public Controls.BoolBinding_c RootDisplayGroup
        {
            get
            {
                return m_rootDisplayGroup;
            }
        }
        [Controls.ModalGroupContainerAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.CoreSolidToSheetmetal_c), "ActivePacket")]
        [Controls.PacketGroupAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket")]
        public Controls.BoolBinding_c MainDisplayGroup
        {
            get

            {
                return m_mainDisplayGroup;
            }
        }

        //Expanders for the UI
        public ExpanderBinding_c FixedFaceDisplayGroup
        {
            get
            {
                return m_fixedFaceDisplayGroup;
            }
        }

        public ExpanderBinding_c GaugeOptionDisplayGroup
        {
            get
            {
                return m_gaugeOptionDisplayGroup;
            }
        }

        public ExpanderBinding_c UseMaterialDisplayGroup
        {
            get
            {
                return m_useMaterialDisplayGroup;
            }
        }

        /// <summary>
        /// Bound to ActivePacket.GaugeOption; a change reaches dataChanged under that path and
        /// calls useGaugeTableSelected.
        /// </summary>
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeOption")]
        public BoolBinding_c UseGaugeOption
        {
            get
            {
                return m_gaugeOption;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.UseMaterialOption")]
        public BoolBinding_c UseMaterialOption
        {
            get
            {
                return m_useMaterialOption;
            }
        }

        /// <summary>
        /// Bound to ActivePacket.GaugeTablePath. It is written with the gauge folder in the
        /// constructor, by useGaugeTableSelected and by the gauge Browse button.
        /// </summary>
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeTablePath")]
        public StringBinding_c BendTablePath
        {
            get
            {
                return m_bendTablePath;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeOption", true)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.Unused4")]
        public StaticBinding_c HemGaugeLabel
        {
            get
            {
                return m_hemGaugeLabel;
            }

        }

        /// <summary>
        /// Lists the gauge tables; a selection arrives in dataChanged as
        /// ActivePacket.GaugeTableNameSelected. The drop-down handlers act only on a ComboBox named
        /// GaugeTableNames.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ComboboxListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeTableNameSelected",
                                        "GaugeTableFileNameWithOutExtArray", "GaugeTableFileNameWithExtArray")]
        [ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeOption", true)]
        public ComboBoxValueBinding_c GaugeTableNames
        {
            get
            {
                return m_tablesComboBox;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.SMGaugeTableProcname")]
        public StringBinding_c SMGaugeText
        {
            get
            {
                return m_SMGaugeText;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.Unused3")]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeOption", true)]
        public ButtonBinding_c BrowseButton
        {
            get
            {
                return m_browseButton;
            }
        }
        [Controls.FocusFirstAttribute()]
        [Controls.ModelWrapperAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.FixedEnt", 1)]
        public Controls.SingleSelectionBinding_c SheetMetalFixedEnt
        {
            get
            {
                return m_fixedEnt;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.OverrideTemplateParameters")]
        public BoolBinding_c OverrideTemplateParameters
        {
            get
            {
                return m_bOverrideTemplateParameters;
            }
        }

        /// <summary>
        /// Gauge row list; a selection arrives as ActivePacket.GaugeValueStr and sets thickness and
        /// radii from that row.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeThickness", true)]
        [Controls.EditContextVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeThickness", false)]
        [Controls.ComboboxListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeValueStr",
                                       "GaugeValueList", "GaugeValueListExt")]
        public ComboBoxValueBinding_c GaugeTableValueList
        {
            get
            {
                return m_gaugeTableValueList;
            }
        }

        /// <summary>
        /// Thickness bound to ActivePacket.SheetThickness and kept in the registry; a change
        /// re-evaluates thickness-range material data.
        /// </summary>
        [Controls.EditEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ThickessSyleforEdit")]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "SheetThickness", RegistryUsage_e.UseRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.SheetThickness")]
        public DoubleBinding_c SheetThickness
        {
            get
            {
                return m_thick;
            }
        }

        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "ReverseThickness", RegistryUsage_e.UseRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ReverseThickness")]
        public BoolBinding_c ReverseThicknessDir
        {
            get
            {
                return m_reverseThickness;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.IsinEditMode")]
        public BoolBinding_c IsinEditMode
        {
            get
            {
                return m_isinEditMode;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ThickessSyleforEdit")]
        public BoolBinding_c ThickessSyleforEdit
        {
            get
            {
                return m_thickessSyleforEdit;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeTableIndexSelected")]
        public IntBinding_c GaugeTableIndexSelected
        {
            get
            {
                return m_gaugeTableIndexSelected;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowOverRideRadiusButton")]
        public BoolBinding_c ShowOverRideRadiusButton
        {
            get
            {
                return m_showOverRideRadiusButton;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius")]
        public BoolBinding_c ShowGaugeRadius
        {
            get
            {
                return m_showGaugeRadius;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowEditRadiusOverRide")]
        public BoolBinding_c ShowEditRadiusOverRide
        {
            get
            {
                return m_showEditRadiusOverRide;
            }
        }

        /// <summary>
        /// Activated only while GaugeTableIndexSelected equals 1, that is, after gaugeTableSelected
        /// or populateGaugeDataFromExistingTable has loaded rows.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyIntAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeTableIndexSelected", 1)]
        [Controls.EditContextVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeTableIndexSelected", false)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.OverrideThickness")]
        public BoolBinding_c OverrideThickness
        {
            get
            {
                return m_overrideThickness;
            }
        }

        /// <summary>
        /// Activated only while ShowOverRideRadiusButton is true, which the gauge loaders set when
        /// thickness is not overridden.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c),
            "ActivePacket.ShowOverRideRadiusButton", true)]
        [Controls.EditContextVisibiltyDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowEditRadiusOverRide", true)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.OverrideRadius")]
        public BoolBinding_c OverrideRadius
        {
            get
            {
                return m_overrideRadius;
            }
        }

        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "KeepBody", RegistryUsage_e.UseRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.KeepBody")]
        public BoolBinding_c KeepBody
        {
            get
            {
                return m_keepBody;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.LinkPreMadeRadsToDefault")]
        public BoolBinding_c LinkPreMadeRadsToDefault
        {
            get
            {
                return m_linkPreMadeToDefaultRad;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibiltyDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius", false)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.Unused11")]
        public StaticBinding_c DefaultBendRadiusLable
        {
            get
            {
                return m_defaultRadiusLable;
            }

        }

        /// <summary>
        /// The numeric radius is active when ShowGaugeRadius is false, the opposite of
        /// GaugeRadiusValueList, so the two radius inputs trade places as ShowGaugeRadius changes.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius", false)]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "DefaultRadius", RegistryUsage_e.UseRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRadius")]
        public DoubleBinding_c DefaultBendRadius
        {
            get
            {
                return m_radius;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibiltyDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius", true)]
        [Controls.EditContextVisibiltyDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius", true)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.Unused12")]
        public StaticBinding_c GaugeRadiusLable
        {
            get
            {
                return m_gaugeRadiusLable;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowGaugeRadius", true)]
        [Controls.ComboboxListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.GaugeRadiusValue",
                                       "GaugeRadiusList", "GaugeRadiusListExt")]
        public ComboBoxValueBinding_c GaugeRadiusValueList
        {
            get
            {
                return m_gaugeRadiusValueList;
            }
        }

        public ExpanderBinding_c BendEdgesDisplayGroup
        {
            get
            {
                return m_bendEdgesDisplayGroup;
            }
        }

        /// <summary>
        /// Bend edges and faces; a change arrives as ActivePacket.EdgeFaceBendsArray, marks the
        /// request's bends as modified and closes the on-screen window.
        /// </summary>
        [ModelWrapperListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.EdgeFaceBendsArray", 2)]
        [CalloutVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w), "ActivePacket.EdgeFaceBendsArray")]
        public MultipleSelectionBinding_c BendList
        {
            get
            {
                return m_bends;
            }
        }

        [Controls.ManipulatorAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w), "ActivePacket.EdgeFaceBendsArray")]
        [ManipulatorValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w),
            "ActivePacket.EdgeFaceBendsArray",
            "ActivePacket.EdgeFaceBendsArray.Radius")]
        [CalloutBoolVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c),
            "ActivePacket.ShowBendCallouts", InactiveState_e.Hide)]
        public MultipleManipulatorBinding_c BendCallouts
        {
            get
            {
                return m_bendCallouts;
            }
        }

        /// <summary>
        /// Bound to ActivePacket.FindAllBends; after this change, dataChanged runs the base handler
        /// again when a status is pending.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.ShowOnly)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c),
            "ActivePacket.ShowCollectAllBends", true)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.FindAllBends")]
        public BoolBinding_c CollectAllBends
        {
            get
            {
                return m_collectAllBends;
            }
        }

        public ExpanderBinding_c CornerTypeDisplayGroup
        {
            get
            {
                return m_CornerTypeDisplayGroup;
            }
        }

        public ExpanderBinding_c RipEdgesDisplayGroup
        {
            get
            {
                return m_ripEdgesDisplayGroup;
            }
        }

        [ModelWrapperListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.EdgeRipsArray", 3)]
        [CalloutVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w), "ActivePacket.EdgeRipsArray")]
        public MultipleSelectionBinding_c RipEdges
        {
            get
            {
                return m_ripEdges;
            }
        }

        [ManipulatorAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w), "ActivePacket.EdgeRipsArray")]
        [ManipulatorValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeRipWrapper_w),
            "ActivePacket.EdgeRipsArray",
            "ActivePacket.EdgeRipsArray.Gap")]
        [CalloutBoolVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c),
            "ActivePacket.ShowRipCallouts", InactiveState_e.Hide)]
        public MultipleManipulatorBinding_c RipEdgesCallouts
        {
            get
            {
                return m_ripEdgesCallouts;
            }
        }

        public ExpanderBinding_c RipSketchDisplayGroup
        {
            get
            {
                return m_ripSketchesDisplayGroup;
            }
        }

        [ModelWrapperListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.SketchRipsArray", 4)]
        [CalloutVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w), "ActivePacket.SketchRipsArray")]
        public MultipleSelectionBinding_c RipSketches
        {
            get
            {
                return m_ripSketches;
            }
        }

        [ManipulatorAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w), "ActivePacket.SketchRipsArray")]
        [ManipulatorValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.ProfileRipWrapper_w),
            "ActivePacket.SketchRipsArray",
            "ActivePacket.SketchRipsArray.Gap")]
        [CalloutBoolVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c),
            "ActivePacket.ShowRipSketchCallouts", InactiveState_e.Hide)]
        public MultipleManipulatorBinding_c RipSketchCallouts
        {
            get
            {
                return m_ripSketchesCallouts;
            }
        }

        /// <summary>
        /// The three default corner radios write 0, 1 or 2 into ActivePacket.DefaultRipType.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRipType", 0)]
        public RadioValueBinding_c ButtCorner
        {
            get
            {
                return m_ButtCorner;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRipType", 1)]
        public RadioValueBinding_c OverlapCorner
        {
            get
            {
                return m_OverlapCorner;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRipType", 2)]
        public RadioValueBinding_c UnderlapCorner
        {
            get
            {
                return m_UnderlapCorner;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRipGap")]
        public DoubleBinding_c DefaultRipGap
        {
            get
            {
                return m_gap;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.Unused")]
        public StaticBinding_c DefaultRipOverlapRatioIcon
        {
            get
            {
                return m_RipOverlapRatioIcon;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.DefaultRipOverlapRatio")]
        public DoubleBinding_c DefaultRipOverlapRatio
        {
            get
            {
                return m_RipOverlapRatio;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowDefaultRipOverlapRatio", true)]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "ShowBendCallouts", RegistryUsage_e.IgnoreRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowBendCallouts")]
        public BoolBinding_c ShowBendCallouts
        {
            get
            {
                return m_ShowBendCallouts;
            }
        }

        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "ShowRipCallouts", RegistryUsage_e.IgnoreRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowRipCallouts")]
        public BoolBinding_c ShowRipCallouts
        {
            get
            {
                return m_ShowRipCallouts;
            }
        }

        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "ShowRipSketchCallouts", RegistryUsage_e.IgnoreRegistry)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowRipSketchCallouts")]
        public BoolBinding_c ShowRipSketchCallouts
        {
            get
            {
                return m_ShowRipSketchCallouts;
            }
        }

        /// <summary>
        /// Relief shapes map to values 0 to 2 of ActivePacket.AutoReliefType. The labels are
        /// resource keys, and the constructor turns on translation for this combo.
        /// </summary>
        [Controls.CalloutBoolVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.LinkPreMadeRadsToDefault", InactiveState_e.Hide)]
        [Controls.ComboBoxItemValueAttribute(0, "SheetMetalUi.Rectangular", 0)]
        [Controls.ComboBoxItemValueAttribute(1, "SheetMetalUi.Obround", 1)]
        [Controls.ComboBoxItemValueAttribute(2, "SheetMetalUi.Tear", 2)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.AutoReliefType")]
        public ComboBoxValueBinding_c ReliefType
        {
            get
            {
                return m_reliefType;
            }
        }

        public ExpanderBinding_c ReliefDisplayGroup
        {
            get
            {
                return m_reliefDisplayGroup;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Hide)]
        [Controls.ActivationDependencyBoolAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.ShowAutoReliefRatio", true)]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.AutoReliefRatio")]
        public DoubleBinding_c ReliefRatio
        {
            get
            {
                return m_reliefratio;
            }
        }

        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "BendAllowanceExpanderSel", RegistryUsage_e.UseRegistry)]
        [Controls.EditVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.BendAllowanceExpanderSel", "Collapsed")]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.BendAllowanceExpanderSel")]
        public ExpanderBinding_c BendAllowanceDisplayGroup
        {
            get
            {
                return m_bendAllowanceDisplayGroup;
            }
        }

        /// <summary>
        /// Allowance type combo; any change in its subpacket arrives as TableSubPacket and calls
        /// allowTypeChanged. The material and gauge handlers also set its index directly, with
        /// index 4 used for the appended gauge table entry.
        /// </summary>
        [Controls.ModalGroupContainerAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket")]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c", "CustBendAllowanceType", RegistryUsage_e.UseRegistry)]
        [Controls.PacketGroupAllSubTypesAttr(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "TableSubPacket")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public ComboBoxBinding_c BendAllowanceType
        {
            get

            {
                return m_BendAllowanceType;

            }
        }

        [Controls.EditVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.BendAllowanceSel", "Collapsed")]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.BendAllowanceSel")]
        [Controls.BoolDependentAttribute("BendAllowanceDisplayGroup")]
        public BoolBinding_c CustomBendAllowanceCheckbox
        {
            get
            {
                return m_customBendAllowanceChecked;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMKFactor_c), "TableSubPacket.Unused")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public StaticBinding_c SSMKFactorLabel
        {
            get
            {
                return m_ssmKFactorlable;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c", "TableSubPacket.KFactor", RegistryUsage_e.UseRegistry)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
            typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMKFactor_c))]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMKFactor_c), "TableSubPacket.KFactor")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public DoubleBinding_c SSMKfatorval
        {
            get
            {
                return m_ssmkfactor;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
             typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendTable_c))]
        [Controls.ComboboxListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendTable_c), "TableSubPacket.selectedTableName",
            "BendTableFileNameWithOutExtArray", "BendTableFileNameWithExtArray")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public ComboBoxValueBinding_c SSMBendTableType
        {
            get
            {
                return m_bendtablesComboBox;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
             typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendCalculationTable_c))]
        [Controls.ComboboxListAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendCalculationTable_c), "TableSubPacket.selectedBendCalculationTableName",
            "BendCalculationTableFileNameWithOutExtArray", "BendCalculationTableFileNameWithExtArray")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public ComboBoxValueBinding_c SSMBendCalculationTableType
        {
            get
            {
                return m_bendCalculationtablesComboBox;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendTable_c), "TableSubPacket.bendTablePath")]
        public StringBinding_c BendAllowTablePath
        {
            get
            {
                return m_bendAllowTablePath;
            }
        }


        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendCalculationTable_c), "TableSubPacket.bendCalculationTablePath")]
        public StringBinding_c BendCalculationTablePath
        {
            get
            {
                return m_bendCalculationTablePath;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
             typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendTable_c))]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendTable_c), "TableSubPacket.Unused")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public ButtonBinding_c BendBrowseButton
        {
            get
            {
                return m_bendbrowseButton;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
             typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendCalculationTable_c))]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendCalculationTable_c), "TableSubPacket.Unused")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public ButtonBinding_c BendCalculationBrowseButton
        {
            get
            {
                return m_bendCalculationBrowseButton;
            }
        }

        /// <summary>
        /// The on-screen rip type radios write 0 to 3 into ActivePacket.RipTypeOSW. dataChanged
        /// closes the on-screen window when value 3 (RemoveCornerOSW) is chosen.
        /// </summary>
        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipTypeOSW", 0)]
        public RadioValueBinding_c ButtCornerOSW
        {
            get
            {
                return m_ButtCornerOSW;
            }
        }

        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipTypeOSW", 1)]
        public RadioValueBinding_c OverlapCornerOSW
        {
            get
            {
                return m_OverlapCornerOSW;
            }
        }

        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipTypeOSW", 2)]
        public RadioValueBinding_c UnderlapCornerOSW
        {
            get
            {
                return m_UnderlapCornerOSW;
            }
        }

        [Controls.ModelParameterValueAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipTypeOSW", 3)]
        public RadioValueBinding_c RemoveCornerOSW
        {
            get
            {
                return m_RemoveCornerOSW;
            }
        }


        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendAllowance_c), "TableSubPacket.Unused")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public StaticBinding_c SSMAllowanceLabel
        {
            get
            {
                return m_SSMBendAllowancelable;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c", "TableSubPacket.BendAllowance", RegistryUsage_e.UseRegistry)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
            typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendAllowance_c))]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendAllowance_c), "TableSubPacket.BendAllowance")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public DoubleBinding_c SSMBendAllowanceval
        {
            get
            {
                return m_bendAllowance;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendDeduction_c), "TableSubPacket.Unused")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public StaticBinding_c SSMDeductionLabel
        {
            get
            {
                return m_SSMBendDeductionlable;
            }
        }

        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.RegistryParameterAttribute("SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c", "TableSubPacket.BendDeduction", RegistryUsage_e.UseRegistry)]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
            typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendDeduction_c))]
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendDeduction_c), "TableSubPacket.BendDeduction")]
        [Controls.SelectionbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected",
            "CustomBendAllowanceSelected")]
        public DoubleBinding_c SSMBendDeductionval
        {
            get
            {
                return m_bendDeduction;
            }
        }


        /// <summary>
        /// changeAllowanceLable walks this element as a DockPanel of Labels holding Images.
        /// </summary>
        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c), "TableSubPacket.Unused")]
        [Controls.PacketBasedVisibilityDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
            typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c))]
        public StaticBinding_c SSMGaugeLabel
        {
            get
            {
                return m_SSMGaugeLabel;
            }
        }



        [Controls.InactiveStateAttribute(Controls.InactiveState_e.Disable)]
        [Controls.StaticVisibilityAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c), "TableSubPacket.Unused1")]
        [Controls.PacketbasedEnableDependencyAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "TableSubPacket",
            typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c.SSMBendGaugeTable_c), "Disabled")]
        public StringBinding_c SMBendAlloaceText
        {
            get
            {
                return m_smBendAlloaceText;
            }
        }

        /// <summary>
        /// On-screen rip gap; a change refreshes the manipulator strings.
        /// </summary>
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipGapOSW")]
        public DoubleBinding_c RipGapOSW
        {
            get
            {
                return m_gapOSW;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.RipOverlapRatioOSW")]
        public DoubleBinding_c RipOverlapRatioOSW
        {
            get
            {
                return m_RipOverlapRatioOSW;
            }
        }

        /// <summary>
        /// Allowance and relief override flags, read by updateAllowanceAndReliefControl and copied
        /// into the request on OK.
        /// </summary>
        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.OverrideTemplateAllowance")]
        public BoolBinding_c OverrideTemplateAllowance
        {
            get
            {
                return m_bOverrideTemplateAllowance;
            }
        }

        [Controls.ModelParameterAttribute(typeof(IxreLor.SolidToSheetMetalRequest_c.BendRipMainPacket_c), "ActivePacket.OverrideTemplateRelief")]
        public BoolBinding_c OverrideTemplateRelief
        {
            get
            {
                return m_bOverrideTemplateRelief;
            }
        }
    }
}
