/*
 * Links the panel's control bindings to the hem request, and keeps the two in step through the
 * overridden handlers. Each public property returns one binding, tagged with attributes that name
 * a request packet type and path. dataChanged skips its own writes, asks before a bend table
 * switch, fills the table lists from a folder, and copies the selected edges and their flip flags
 * into the request. It then runs the base update and writes the request's saved bend allowance
 * method back into the combo boxes. SheetMetalTools must be set before Edit Hem, OK or Cancel
 * runs.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Collections.Generic;

using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Windows.Forms;
using System.Linq;
using CmdInterface;
using Controls;

namespace SheetMetalUi {
    /// <summary>
    /// This describes the HemRequest_c user interface.
    /// </summary>
    public class HemUi_c : UiBase.SelectionUserInterface_c {

        /// <summary>
        /// Coupler to the command, set only through the write-only SheetMetalTools property. The
        /// Edit Hem button, OK, Cancel and external cancel all call it directly, so it has to be
        /// assigned before any of those handlers fire.
        /// </summary>
        private ISheetMetalCmdCoupler m_sheetMetalTools;
        /// <summary>
        /// Combo indices last accepted for the bend table and bend calculation table lists. The
        /// constructor takes them from the combo boxes as they stand, and
        /// UpdateAttributeNodesFromRequest refreshes them. dataChanged compares the bend table
        /// index with its stored value to tell whether the user picked a different table.
        /// </summary>
        int m_iPrevSelBendTableIndex, m_iPrevSelBendCalculationTableIndex;
        /// <summary>
        /// Counts selectedTableName notifications since the last reset. The confirmation prompt
        /// needs a value above 1, so the first notification after construction, or after a rejected
        /// switch, passes silently. A rejected switch sets the count back to 0.
        /// </summary>
        int m_iBendTableSelChangeCounter;
        int m_iBendCalculationTableSelChangeCounter;
        /// <summary>
        /// Guard raised while code itself writes control values: the direction checkbox, the
        /// current edge item and the bend allowance combos. It is lowered right after each write.
        /// Any dataChanged call that arrives while it is raised returns at once, so these writes
        /// are not handled again as user edits.
        /// </summary>
        bool m_bIsUpdatingPM;

        /// <summary>
        /// Builds on the base selection panel, then puts the controls into a neutral start state.
        /// The gauge text is hidden, no hem type is checked, and Edit Hem stays disabled until
        /// edges are selected.
        /// </summary>
        public HemUi_c(SheetMetalOperation.HemOperation_c operation,
                        CmdInterface.ISelectionsCoupler selectionInterface,
                        CmdInterface.IEnvironmentCoupler envCoupler) : base(operation, selectionInterface, envCoupler) {
            PageTitleKey = "HemDVE_c.Title";
            // disable saving of settings which are tied to reg-settings as these settings could have been
            // changed in registry post DVE invoke
            UseAutoSavedSettings = false;

            // The gauge text is read-only from the start. After construction, dataChanged and
            // UpdateAttributeNodesFromRequest change only its visibility and text, depending on
            // whether the method combo sits at index 5.
            HemGaugeText.Enabled = false;
            HemGaugeText.Visible = System.Windows.Visibility.Collapsed;
            // All four type radios start unchecked, so none looks chosen before the type sub
            // packet is known. TransferSettingsFromRegistry may later load their state from the
            // shared TypeSizeSubPacket key. When registry settings are off, they keep this
            // unchecked state.
            HEMClosed.IsChecked = false;
            HEMOpen.IsChecked = false;
            HEMTearDrop.IsChecked = false;
            HEMRolled.IsChecked = false;

            // Off until at least one edge is selected. After each change, dataChanged sets it from
            // EdgesList.SelHandles.Count: zero handles turns it off, any other count turns it on.
            EditHemLength.Enabled = false;

            // Seeds the baselines from the combos' current indices rather than a fixed number. A
            // later notification that carries the same index therefore counts as no switch and
            // raises no prompt.
            m_iPrevSelBendTableIndex = BendTableType.ComboBoxIndex;
            m_iPrevSelBendCalculationTableIndex = BendCalculationTableType.ComboBoxIndex;
        }

        /** The root (background) packet display control state.
         * This is a toggle button control with a padding color, and an 'Expanded' flag.
         * There are no dependencies */
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemRootPacket_c),
                    "ActivePacket")]
        public Controls.BoolBinding_c RootDisplayGroup {
            get {
                return m_rootDisplayGroup;
            }
        }

        /// <summary>
        /// Each control has a private binding field that is created with the panel and a
        /// getter-only property that returns it. The same pattern repeats for every control below.
        /// Nothing in this class reassigns these fields, so each property returns the same instance
        /// for the life of the panel.
        /// </summary>
        private Controls.BoolBinding_c m_rootDisplayGroup = new Controls.BoolBinding_c();

        /** The main packet display control state.
         * This is a toggle button control with a padding color, and an 'Expanded' flag.
         * The 'Enabled' dependency is the 'IsActive' flag on the Swept cross section spline packet. */
        [ModalGroupContainer(typeof(IxreLor.HemRequest_c.HemRootPacket_c), "ActivePacket")]
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket")]
        public Controls.BoolBinding_c MainDisplayGroup {
            get {
                return m_mainDisplayGroup;
            }
        }

        /// <summary>
        /// Its attributes name both the root packet and the main packet type at ActivePacket.
        /// RootDisplayGroup names only the root packet.
        /// </summary>
        private Controls.BoolBinding_c m_mainDisplayGroup = new Controls.BoolBinding_c();
        /** The edges display group control state.
         * This is an expander button control with a padding color, and an 'Expanded' flag.
         * The 'Expanded' flag is persistent. */
        [RegistryParameter("HemRequest_c.HemMainPacket_c","EdgeDisplayGroupExpanderSel",RegistryUsage_e.WriteOnly)]
        public Controls.ExpanderBinding_c EdgesDisplayGroup {
            get {
                return m_edgesDisplayGroup;
            }
        }
        /// <summary>
        /// Carries registry state only: a write-only RegistryParameter under
        /// EdgeDisplayGroupExpanderSel. No ModelParameter links this expander to a request value.
        /// </summary>
        private Controls.ExpanderBinding_c m_edgesDisplayGroup = new Controls.ExpanderBinding_c();

        /** The direction manipulator handle of the hem edge .
         * This shall correspond to the presumed tangent direction of the edge handle */
        [Manipulator(typeof(IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w),
                    "ActivePacket.EdgesArray")]
        [ManipulatorValue(typeof(IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w),
                    "ActivePacket.EdgesArray","ActivePacket.EdgesArray.BasePoint")]
        [ManipulatorValue(typeof(IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w),
                    "ActivePacket.EdgesArray","ActivePacket.EdgesArray.Direction")]
        public Controls.MultipleManipulatorBinding_c EdgeDirections {
            get {
                return m_edgeDirections;
            }
        }
        /// <summary>
        /// All three attributes point at ActivePacket.EdgesArray on EdgeDirectionWrapper_w. The two
        /// ManipulatorValue paths are BasePoint and Direction.
        /// </summary>
        private Controls.MultipleManipulatorBinding_c m_edgeDirections = new Controls.MultipleManipulatorBinding_c();


        /** The list of hem edges.
         * 'Enabled' dependency on the edge list state. */
        [ModelWrapperList(typeof(IxreLor.HemRequest_c.HemMainPacket_c),
                    "ActivePacket.EdgesArray",1)]
        [FocusFirstAttribute]
        public Controls.MultipleSelectionBinding_c EdgesList {
            get {
                return m_edges;
            }
        }

        /// <summary>
        /// Its SelHandles drive much of the code below. dataChanged copies them into the request,
        /// compares their flip flags and uses their count to enable Edit Hem. Each handle's
        /// CoreWrapper is cast to EdgeDirectionWrapper_w wherever a flip flag is read.
        /// </summary>
        private Controls.MultipleSelectionBinding_c m_edges = new Controls.MultipleSelectionBinding_c();
        /** The hem direction.
         * If true then the hem is applied on the reverse direction of the Selected Edge. */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.HEMDirection")]
        [SelectionbasedEnableDependencyAttribute(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "NeedEnableReverseHemButton", "NeedEnableReverseHemButton")]
        public Controls.BoolBinding_c hemDirection {
            get {
                return m_direction;
            }
        }

        /// <summary>
        /// Code sets IsChecked from an edge wrapper's FlipDirection in dataChanged,
        /// UpdateAttributeNodesFromRequest and OnSelectItemsInListBox. Each of these writes happens
        /// with m_bIsUpdatingPM raised, so none of them re-enters dataChanged.
        /// </summary>
        private Controls.BoolBinding_c m_direction = new Controls.BoolBinding_c();

        /** The Edit Hem push button */
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.Unused")]
        public Controls.ButtonBinding_c EditHemLength {
            get {
                return m_editHemLength;
            }
        }

        /// <summary>
        /// Its click is handled in HandleButtonClick under the name EditHemLength. Whether it is
        /// enabled depends on the selection count, set in dataChanged, not on any attribute.
        /// </summary>
        private Controls.ButtonBinding_c m_editHemLength = new Controls.ButtonBinding_c();


        /** 'Material Side' option button control within the group. */
        [ModalGroupContainer(typeof(IxreLor.HemRequest_c.HemMainPacket_c),"HemBendPosSubPacket")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [RegistryParameter("HemRequest_c.HemMainPacket_c","HemBendPosSubPacket",RegistryUsage_e.WriteOnly)]
        [PacketGroup( typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendPosInside_c), "HemBendPosSubPacket")]
        public Controls.RadioValueBinding_c hemMaterialSide {
            get {
                return m_materialSide;
            }
        }
        /// <summary>
        /// The material side and bend side radios share the HemBendPosSubPacket registry key. Both
        /// registry transfer overrides move the two of them together through the attribute found
        /// under that name, so they must stay paired if either changes.
        /// </summary>
        private Controls.RadioValueBinding_c m_materialSide = new Controls.RadioValueBinding_c();

        /** 'Bend Side' option button control within the group. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendPosOutside_c), "HemBendPosSubPacket")]
        public Controls.RadioValueBinding_c hembendSide {
            get {
                return m_bendSide;
            }
        }
        /// <summary>
        /// Has no RegistryParameter of its own. Its registry value travels only through the
        /// explicit transfers keyed on the attribute declared on hemMaterialSide.
        /// </summary>
        private Controls.RadioValueBinding_c m_bendSide = new Controls.RadioValueBinding_c();

        /// <summary>
        /// Its expanded state is written to the registry and also bound to
        /// ActivePacket.BendAllowanceExpanderSel. CustomBendAllowanceCheckbox names this property
        /// in its BoolDependent attribute.
        /// </summary>
        [RegistryParameter("HemRequest_c.HemMainPacket_c", "BendAllowanceExpanderSel", RegistryUsage_e.WriteOnly)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.BendAllowanceExpanderSel")]
        public Controls.ExpanderBinding_c CustomBendAllowanceExpander {
            get {
                return m_customBendAllowanceExpander;
            }
        }
        /// <summary>
        /// Expander state for the custom bend allowance section. It pairs with
        /// m_customBendAllowanceChecked below through the BoolDependent attribute on the checkbox
        /// property.
        /// </summary>
        private Controls.ExpanderBinding_c m_customBendAllowanceExpander = new Controls.ExpanderBinding_c();


        /** The "Type and Size" expander state.
         * This is an expander button control with a padding color, and an 'Expanded' flag.
         * The 'Expanded' flag is persistent. */
        [RegistryParameter("HemRequest_c.HemMainPacket_c", "TypeDisplayGroupExpanderSel", RegistryUsage_e.WriteOnly)]
        public Controls.ExpanderBinding_c TypeandSizeDisplayGroup {
            get {
                return m_TypeDisplayGroup;
            }
        }
        private Controls.ExpanderBinding_c m_TypeDisplayGroup = new Controls.ExpanderBinding_c();

        /// <summary>
        /// This label also carries the ModalGroupContainer for TypeSizeSubPacket. The four type
        /// radio buttons below name the same sub packet path in their PacketGroup attributes.
        /// </summary>
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.closedType_c), "TypeSizeSubPacket.Unused")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModalGroupContainer(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TypeSizeSubPacket")]
        public Controls.StaticBinding_c HemCloseLengthLabel {
            get {
                return m_HemCloseLengthlable;
            }
        }
        private Controls.StaticBinding_c m_HemCloseLengthlable = new Controls.StaticBinding_c();

        /** Closed option button control within the group.  If the packet not present then it the control should not appear selected
         *   clearing the value binding doesn't work, as we don't know the actual state of the options in Controls (they might be on, but
         *   not synchronized)
         */        
        [RegistryParameter("HemRequest_c.HemMainPacket_c", "TypeSizeSubPacket", RegistryUsage_e.WriteOnly)]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c.closedType_c), "TypeSizeSubPacket")]
        public Controls.RadioValueBinding_c HEMClosed {
            get {
                return m_closedButton;
            }
        }
        /// <summary>
        /// Of the four type radios, only HEMClosed declares the RegistryParameter for
        /// TypeSizeSubPacket. The registry transfer overrides look up that one attribute and use
        /// its key for all four radios.
        /// </summary>
        private Controls.RadioValueBinding_c m_closedButton = new Controls.RadioValueBinding_c();

        /// <summary>
        /// The open type has two labels, shown through the Unused and Unused1 paths of openType_c.
        /// They match its two inputs, openLength and openDistance.
        /// </summary>
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.openType_c), "TypeSizeSubPacket.Unused")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemOpenLengthLabel {
            get {
                return m_HemOpenLengthlabel;
            }
        }
        private Controls.StaticBinding_c m_HemOpenLengthlabel = new Controls.StaticBinding_c();

        /** Open option button control within the group.  If the packet not present then it the control should not appear selected
       *   clearing the value binding doesn't work, as we don't know the actual state of the options in Controls (they might be on, but
       *   not synchronized)
      */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c.openType_c), "TypeSizeSubPacket")]
        public Controls.RadioValueBinding_c HEMOpen {
            get {
                return m_openButton;
            }
        }
        /// <summary>
        /// Like the other three type radios, it sits in the TypeSizeSubPacket group with an
        /// insensitive inactive state. It differs from HEMClosed in having no registry attribute.
        /// </summary>
        private Controls.RadioValueBinding_c m_openButton = new Controls.RadioValueBinding_c();

        /** Tear option button control within the group.  If the packet not present then it the control should not appear selected
      *   clearing the value binding doesn't work, as we don't know the actual state of the options in Controls (they might be on, but
      *   not synchronized)
     */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]        
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c.tearDropType_c), "TypeSizeSubPacket")]
        public Controls.RadioValueBinding_c HEMTearDrop {
            get {
                return m_tearDropButton;
            }
        }
        private Controls.RadioValueBinding_c m_tearDropButton = new Controls.RadioValueBinding_c();

        /** Rolled option button control within the group.  If the packet not present then it the control should not appear selected
     *   clearing the value binding doesn't work, as we don't know the actual state of the options in Controls (they might be on, but
     *   not synchronized)
    */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketGroup(typeof(IxreLor.HemRequest_c.HemMainPacket_c.rolledType_c), "TypeSizeSubPacket")]
        public Controls.RadioValueBinding_c HEMRolled {
            get {
                return m_rolledButton;
            }
        }
        private Controls.RadioValueBinding_c m_rolledButton = new Controls.RadioValueBinding_c();

        /** The hem length is only visible if the selection is a HemType_e.kClosed type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.closedType_c), "TypeSizeSubPacket.HemCloseLength")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.closedType_c", "TypeSizeSubPacket.HemCloseLength", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c closeLength {
            get {
                return m_closeLenthValue;
            }
        }

        /// <summary>
        /// Double bound to HemCloseLength of closedType_c and written to the registry under that
        /// type's key. Unlike the labels, it has no StaticVisibility attribute.
        /// </summary>
        private Controls.DoubleBinding_c m_closeLenthValue = new Controls.DoubleBinding_c();

        /** The hem Open Length is only visible if the selection is a HemType_e.kOpen type. or HemType_e.Roll */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.openType_c), "TypeSizeSubPacket.HemOpenLength")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.openType_c", "TypeSizeSubPacket.HemOpenLength", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c openLength {
            get {
                return m_openLenthValue;
            }
        }

        /// <summary>
        /// Bound to HemOpenLength of openType_c. Its registry key names the open type, so its
        /// stored value is kept apart from the closed length's.
        /// </summary>
        private Controls.DoubleBinding_c m_openLenthValue = new Controls.DoubleBinding_c();

        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.openType_c), "TypeSizeSubPacket.Unused1")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemGapDistanceLabel {
            get {
                return m_HemGapDistancelabel;
            }
        }

        private Controls.StaticBinding_c m_HemGapDistancelabel = new Controls.StaticBinding_c();

        /** The hem Gap Distance is only visible if the selection is a HemType_e.kOpen type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.openType_c), "TypeSizeSubPacket.HemGapDistance")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.openType_c", "TypeSizeSubPacket.HemGapDistance", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c openDistance {
            get {
                return m_openDistanceValue;
            }
        }

        /// <summary>
        /// Second open-type value, bound to HemGapDistance and labelled by HemGapDistanceLabel
        /// through the Unused1 path.
        /// </summary>
        private Controls.DoubleBinding_c m_openDistanceValue = new Controls.DoubleBinding_c();

        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.tearDropType_c), "TypeSizeSubPacket.Unused1")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemTearAngleLabel {
            get {
                return m_HemTearAnglelabel;
            }
        }

        private Controls.StaticBinding_c m_HemTearAnglelabel = new Controls.StaticBinding_c();

        /** The Tear angle length is only visible if the selection is a HemType_e.kTearDrop type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.tearDropType_c), "TypeSizeSubPacket.HemTearDropAngle")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.tearDropType_c", "TypeSizeSubPacket.HemTearDropAngle", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c tearAngle {
            get {
                return m_tearAngleValue;
            }
        }

        /// <summary>
        /// The tear drop and rolled types each pair an angle value and a radius value with two
        /// labels. Each value names its own type class in both its model and its registry
        /// attribute.
        /// </summary>
        private Controls.DoubleBinding_c m_tearAngleValue = new Controls.DoubleBinding_c();

        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.tearDropType_c), "TypeSizeSubPacket.Unused")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemTearRadiusLabel {
            get {
                return m_HemTearRadiuslabel;
            }
        }

        private Controls.StaticBinding_c m_HemTearRadiuslabel = new Controls.StaticBinding_c();

        /** The Tear radius length is only visible if the selection is a HemType_e.kTearDrop type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.tearDropType_c), "TypeSizeSubPacket.HemTearDropRadius")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.tearDropType_c", "TypeSizeSubPacket.HemTearDropRadius", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c tearRadius {
            get {
                return m_tearRadiusValue;
            }
        }

        /// <summary>
        /// Tear drop radius, bound to HemTearDropRadius. Its label uses the Unused path, while the
        /// angle label uses Unused1.
        /// </summary>
        private Controls.DoubleBinding_c m_tearRadiusValue = new Controls.DoubleBinding_c();

        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.rolledType_c), "TypeSizeSubPacket.Unused")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemRolledTearAngleLabel {
            get {
                return m_HemRolledTearAnglelabel;
            }
        }

        private Controls.StaticBinding_c m_HemRolledTearAnglelabel = new Controls.StaticBinding_c();

        /** The Rolled Tear angle length is only visible if the selection is a HemType_e.kRolled type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.rolledType_c), "TypeSizeSubPacket.HemRolledAngle")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.rolledType_c", "TypeSizeSubPacket.HemRolledAngle", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c rolledAngle {
            get {
                return m_rolledAngleValue;
            }
        }

        /// <summary>
        /// Rolled angle, bound to HemRolledAngle. Its label uses the Unused path of rolledType_c,
        /// the reverse of the tear drop pairing.
        /// </summary>
        private Controls.DoubleBinding_c m_rolledAngleValue = new Controls.DoubleBinding_c();

        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.rolledType_c), "TypeSizeSubPacket.Unused1")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemRolledRadiusLabel {
            get {
                return m_HemRolledRadiuslabel;
            }
        }

        private Controls.StaticBinding_c m_HemRolledRadiuslabel = new Controls.StaticBinding_c();

        /** The Rolled Tear radius length is only visible if the selection is a HemType_e.kRolled type. */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.rolledType_c), "TypeSizeSubPacket.HemRolledRadius")]
        [RegistryParameter("HemRequest_c.HemMainPacket_c.rolledType_c", "TypeSizeSubPacket.HemRolledRadius", RegistryUsage_e.WriteOnly)]
        public Controls.DoubleBinding_c rolledRadius {
            get {
                return m_rolledRadiusValue;
            }
        }

        /// <summary>
        /// Rolled radius, bound to HemRolledRadius and labelled through the Unused1 path.
        /// </summary>
        private Controls.DoubleBinding_c m_rolledRadiusValue = new Controls.DoubleBinding_c();

        /** Bend Allowance Type selection
           */
        [ModalGroupContainer(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket")]
        [ActivationDependencyComboBox(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "TableSubPacket.HasGaugeTable", "HemRequest_c.HemMainPacket_c.HemBendGaugeTable_c", true)]
        [PacketGroupAllSubTypesAttr(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "TableSubPacket")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.ComboBoxBinding_c BendAllowanceType {
            get {
                return m_bendAllowanceType;
            }
        }

        /// <summary>
        /// Declared as ComboBoxBinding_c but created as ComboBoxValueBinding_c. Its index picks the
        /// bend allowance method: 0 K factor, 1 bend table, 2 bend calculation table, 3 bend
        /// allowance, 4 bend deduction. This is the mapping dataChanged uses when it reads
        /// m_iBendAllowanceType; at index 5 the gauge text is shown.
        /// </summary>
        private Controls.ComboBoxBinding_c m_bendAllowanceType = new Controls.ComboBoxValueBinding_c();

        /** 
         * Binding node  Controls.ComboBoxBinding_c mirroring the combo box.
         * The choices are displayed in a combobox control below.
         */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendTable_c))]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        [ComboboxList(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendTable_c), "TableSubPacket.selectedTableName", "BendTableFileNameWithOutExtArray", "BendTableFileNameWithExtArray")]
        public Controls.ComboBoxValueBinding_c BendTableType {
            get {
                return m_tablesComboBox;
            }
        }

        /// <summary>
        /// Bend table list. addFilesToComboBox fills it with the upper-cased name without extension
        /// as display text and the full file name as the value. Item i pairs entry i of getfileList
        /// with entry i of getFullfileNameList. When the method index is 1, dataChanged stores its
        /// ComboBoxIndex in request.CurSelBendTableIndex.
        /// </summary>
        private Controls.ComboBoxValueBinding_c m_tablesComboBox = new Controls.ComboBoxValueBinding_c();

        /** Bend Calculation Table Type selection
         * */
        [InactiveState( (InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency( typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendCalculationTable_c))]
        [SelectionbasedEnableDependency( typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        [ComboboxList( typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendCalculationTable_c), "TableSubPacket.selectedBendCalculationTableName", "BendCalculationTableFileNameWithOutExtArray", "BendCalculationTableFileNameWithExtArray")]
        public Controls.ComboBoxValueBinding_c BendCalculationTableType {
            get {
                return m_bendCalculationTablesComboBox;
            }
        }

        /// <summary>
        /// Same layout as the bend table list, but filled only while the method combo is at index
        /// 2. Its index also goes into request.CurSelBendTableIndex, so the two lists share that
        /// single request field.
        /// </summary>
        private Controls.ComboBoxValueBinding_c m_bendCalculationTablesComboBox = new Controls.ComboBoxValueBinding_c();
        /** Custom Bend Allowance Checkbox enable/disable
           */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.BendAllowanceSel")]
        [BoolDependent("CustomBendAllowanceExpander")]
        public Controls.BoolBinding_c CustomBendAllowanceCheckbox {
            get {
                return m_customBendAllowanceChecked;
            }
        }

        /// <summary>
        /// Bound to ActivePacket.BendAllowanceSel. When the request's
        /// m_bIsCustomBendAllowanceSelected is true, the code that writes the saved method back
        /// into the combos is skipped.
        /// </summary>
        private Controls.BoolBinding_c m_customBendAllowanceChecked = new Controls.BoolBinding_c();

        /**
         * Path for bend table
         * */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendTable_c), "TableSubPacket.bendTablePath")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.StringBinding_c BendTablePath {
            get {
                return m_bendTablePath;
            }
        }

        /// <summary>
        /// Holds the folder the bend table list was last filled from. That is either the first
        /// entry of the machine data path, when the list was empty, or the folder picked with
        /// BrowseButton.
        /// </summary>
        private Controls.StringBinding_c m_bendTablePath = new Controls.StringBinding_c();

        /** The Browse push button */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendTable_c))]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendTable_c), "TableSubPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.ButtonBinding_c BrowseButton {
            get {
                return m_browseButton;
            }
        }

        /// <summary>
        /// Clicks arrive in HandleButtonClick as a Button named BrowseButton. A folder pick stores
        /// the path in BendTablePath and refills a list.
        /// </summary>
        private Controls.ButtonBinding_c m_browseButton = new Controls.ButtonBinding_c();

        /**
         * Path for Bend Calculation table
         * */
        [ModelParameter( typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendCalculationTable_c), "TableSubPacket.bendCalculationTablePath")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.StringBinding_c BendCalculationTablePath {
            get {
                return m_bendCalculationTablePath;
            }
        }

        /// <summary>
        /// Folder the bend calculation list was last filled from. It is set either from the machine
        /// data path or by BendCalculationBrowseButton.
        /// </summary>
        private Controls.StringBinding_c m_bendCalculationTablePath = new Controls.StringBinding_c();

        /** Bend Calculation Table Browse push button */
        [InactiveState( (InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendCalculationTable_c))]
        [StaticVisibility( typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendCalculationTable_c), "TableSubPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.ButtonBinding_c BendCalculationBrowseButton {
            get {
                return m_bendCalculationBrowseButton;
            }
        }

        /// <summary>
        /// Clicks arrive in HandleButtonClick under the name BendCalculationBrowseButton and follow
        /// the same flow as BrowseButton.
        /// </summary>
        private Controls.ButtonBinding_c m_bendCalculationBrowseButton = new Controls.ButtonBinding_c();

        /** The file dialog for the directory choose button. */
        private FolderBrowserDialog m_fileDialog = new FolderBrowserDialog();

        /** The text label for the k- factor control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemKFactor_c), "TableSubPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.StaticBinding_c HemKFactorLabel {
            get {
                return m_HemKFactorlable;
            }
        }

        private Controls.StaticBinding_c m_HemKFactorlable = new Controls.StaticBinding_c();

        /** The 'K factor' input control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemKFactor_c))]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemKFactor_c), "TableSubPacket.KFactor")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.DoubleBinding_c hemKfatorval {
            get {
                return m_kfactor;
            }
        }

        /// <summary>
        /// Set directly from request.m_KFactor when the request's saved method is K factor, in both
        /// dataChanged and UpdateAttributeNodesFromRequest.
        /// </summary>
        private Controls.DoubleBinding_c m_kfactor = new Controls.DoubleBinding_c();

        /** The text label for the Hem Allowance control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendAllowance_c), "TableSubPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.StaticBinding_c HemAllowanceLabel {
            get {
                return m_HemBendAllowancelable;
            }
        }

        private Controls.StaticBinding_c m_HemBendAllowancelable = new Controls.StaticBinding_c();

        /** The 'Hem Allowance' input control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendAllowance_c))]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendAllowance_c), "TableSubPacket.BendAllowance")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.DoubleBinding_c hemBendAllowanceval {
            get {
                return m_bendAllowance;
            }
        }

        /// <summary>
        /// Set from request.m_BendAllowance when the saved method is BendAllowance, with the method
        /// combo set to index 3.
        /// </summary>
        private Controls.DoubleBinding_c m_bendAllowance = new Controls.DoubleBinding_c();

        /**The text label for the Hem deduction  control  */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendDeduction_c), "TableSubPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.StaticBinding_c HemDeductionLabel {
            get {
                return m_HemBendDeductionlable;
            }
        }

        private Controls.StaticBinding_c m_HemBendDeductionlable = new Controls.StaticBinding_c();

        /** The 'Hem Deduction' input control   */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "TableSubPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendDeduction_c))]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendDeduction_c), "TableSubPacket.BendDeduction")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TableSubPacket_c), "CustomBendAllowanceSelected", "CustomBendAllowanceSelected")]
        public Controls.DoubleBinding_c hemBendDeductionval {
            get {
                return m_bendDeduction;
            }
        }

        /// <summary>
        /// Deduction input; both write-back paths fill it from request.m_BendAllowance with the
        /// method combo at index 4.
        /// </summary>
        private Controls.DoubleBinding_c m_bendDeduction = new Controls.DoubleBinding_c();

        [StaticVisibility( typeof(IxreLor.HemRequest_c.HemMainPacket_c.HemBendGaugeTable_c), "TableSubPacket.Unused")]
        [InactiveState( (InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.StaticBinding_c HemGaugeLabel {
            get {
                return m_HemGaugeLabel;
            }
        }

        /// <summary>
        /// Label for the gauge option, with a StaticVisibility tied to HemBendGaugeTable_c. The
        /// text next to it is managed in code instead.
        /// </summary>
        private Controls.StaticBinding_c m_HemGaugeLabel = new Controls.StaticBinding_c();

        public Controls.StringBinding_c HemGaugeText {
            get {
                return m_HemGaugeText;
            }
        }

        /// <summary>
        /// Has no attributes, so all of its state is set in code. It is disabled, and it is visible
        /// with the HemDVE_c.GaugeTableText resource only while the method combo is at index 5; at
        /// any other index it is collapsed.
        /// </summary>
        private Controls.StringBinding_c m_HemGaugeText = new Controls.StringBinding_c();

        /** Miter Gap Expander */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.MiterGapExpanderSel")]
        [ActivationDependencyGeomAdjun(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.EdgesArray", "EnableableMiterGap")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.ExpanderBinding_c MitreDisplayGroup {
            get {
                return m_miteGapExpander;
            }
        }
        /// <summary>
        /// Per its attribute, activation depends on EnableableMiterGap over
        /// ActivePacket.EdgesArray. The MiterGap value below carries no such dependency.
        /// </summary>
        private Controls.ExpanderBinding_c m_miteGapExpander = new Controls.ExpanderBinding_c();

        /** Miter Gap */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.MiterGap")]
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        public Controls.DoubleBinding_c MiterGap {
            get {
                return m_miterGap;
            }
        }
        /// <summary>
        /// Bound to ActivePacket.MiterGap; its only other attribute is the blank inactive state.
        /// </summary>
        private Controls.DoubleBinding_c m_miterGap = new Controls.DoubleBinding_c();

        /** Relief Expander */
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.ReliefRatioExpanderSel")]
        public Controls.ExpanderBinding_c ReliefDisplayGroup {
            get {
                return m_reliefDisplayGroup;
            }
        }

        /// <summary>
        /// Expander bound to ActivePacket.ReliefRatioExpanderSel. ReliefDisplayCheckbox names it in
        /// its BoolDependent attribute.
        /// </summary>
        private Controls.ExpanderBinding_c m_reliefDisplayGroup = new Controls.ExpanderBinding_c();

        /**  Relief Type */
        [ModalGroupContainer(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "CustomReliefPacket")]
        [PacketGroupAllSubTypesAttr(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefPacket")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.ComboBoxBinding_c CustomReliefType {
            get {
                return m_reliefType;
            }
        }

        /// <summary>
        /// Declared as ComboBoxBinding_c but created as ComboBoxValueBinding_c, like the bend
        /// allowance combo. Every relief control below names CustomReliefCheckBoxSelected as its
        /// enable dependency.
        /// </summary>
        private Controls.ComboBoxBinding_c m_reliefType = new Controls.ComboBoxValueBinding_c();


        /** Enable/ disable relief*/
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "ActivePacket.ReliefRatioSel")]
        [BoolDependent("ReliefDisplayGroup")]
        public Controls.BoolBinding_c ReliefDisplayCheckbox {
            get {
                return m_reliefDisplayCheckbox;
            }
        }

        /// <summary>
        /// Bound to ActivePacket.ReliefRatioSel and named as the driver of ReliefDisplayGroup.
        /// </summary>
        private Controls.BoolBinding_c m_reliefDisplayCheckbox = new Controls.BoolBinding_c();

        

        /** The "Rip Hem" button control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "CustomReliefPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c))]
        [ModelParameterValue(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c), "CustomReliefPacket.RipOrExtend", (int)IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c.HemRipExtendAction_e.kRip)]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.RadioValueBinding_c RipHem {
            get {
                return m_ripHem;
            }
        }

        /// <summary>
        /// Rip and Extend are two radios over the same CustomReliefPacket.RipOrExtend value. Each
        /// is tagged with the HemRipExtendAction_e member it stands for: kRip here, kExtend below.
        /// </summary>
        private Controls.RadioValueBinding_c m_ripHem = new Controls.RadioValueBinding_c();

        /** The "Extend Hem" button control */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveInsensitive)]
        [PacketBasedVisibilityDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c), "CustomReliefPacket", typeof(IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c))]
        [ModelParameterValue(typeof(IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c), "CustomReliefPacket.RipOrExtend", (int)IxreLor.HemRequest_c.HemMainPacket_c.TearReliefSubPacket_c.HemRipExtendAction_e.kExtend)]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.RadioValueBinding_c ExtendHem {
            get {
                return m_ExtendHem;
            }
        }

        /// <summary>
        /// Shares the TearReliefSubPacket_c visibility dependency with RipHem, so the two appear
        /// and disappear together.
        /// </summary>
        private Controls.RadioValueBinding_c m_ExtendHem = new Controls.RadioValueBinding_c();

        /** The "Obround Relief Ratio" checkbox */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.BoolBinding_c ObroundUseReliefRatio {
            get {
                return m_obroundUseReliefRatio;
            }
        }

        /// <summary>
        /// Picks which obround inputs are active. Per the true/false flags on the
        /// ActivationDependencyBool attributes below, true activates the ratio label and input, and
        /// false activates the width and depth pairs.
        /// </summary>
        private Controls.BoolBinding_c m_obroundUseReliefRatio = new Controls.BoolBinding_c();
        /** The obround Ratio label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", true)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c ObroundRatiolabel {
            get {
                return m_obroundRatiolabel;
            }
        }

        private Controls.StaticBinding_c m_obroundRatiolabel = new Controls.StaticBinding_c();

        /** The "Obround Relief Ratio" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", true)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.ObroundReliefRatio")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c ObroundReliefRatio {
            get {
                return m_obroundReliefRatio;
            }
        }

        /// <summary>
        /// Active only when UseObroundReliefRatio is true. The width and depth inputs below need it
        /// to be false.
        /// </summary>
        private Controls.DoubleBinding_c m_obroundReliefRatio = new Controls.DoubleBinding_c();

        /** The obround width label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", false)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.Unused1")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c ObroundReliefWidthLabel {
            get {
                return m_ObroundReliefWidthLabel;
            }
        }

        private Controls.StaticBinding_c m_ObroundReliefWidthLabel = new Controls.StaticBinding_c();

        /** The "Obround Relief Width" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", false)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.ObroundReliefWidth")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c ObroundReliefWidth {
            get {
                return m_obroundReliefWidth;
            }
        }

        private Controls.DoubleBinding_c m_obroundReliefWidth = new Controls.DoubleBinding_c();

        /** The obround depth label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", false)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.Unused2")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c ObroundReliefDepthLabel {
            get {
                return m_ObroundReliefDepthLabel;
            }
        }

        private Controls.StaticBinding_c m_ObroundReliefDepthLabel = new Controls.StaticBinding_c();

        /** The "Obround Relief Depth" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.UseObroundReliefRatio", false)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.ObroundReliefSubPacket_c), "CustomReliefPacket.ObroundReliefDepth")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c ObroundReliefDepth {
            get {
                return m_obroundReliefDepth;
            }
        }

        /// <summary>
        /// Last of the obround inputs, active together with the width input when the ratio option
        /// is off.
        /// </summary>
        private Controls.DoubleBinding_c m_obroundReliefDepth = new Controls.DoubleBinding_c();

        /** The "Rectangular Relief Ratio" checkbox */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.BoolBinding_c RectangleUseReliefRatio {
            get {
                return m_rectangleUseReliefRatio;
            }
        }
        /// <summary>
        /// Rectangular counterpart of the obround ratio switch: true activates the ratio label and
        /// input, false activates the width and depth pairs.
        /// </summary>
        private Controls.BoolBinding_c m_rectangleUseReliefRatio = new Controls.BoolBinding_c();

        /** The rectangle Ratio label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", true)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.Unused")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c RectangleRatiolabel {
            get {
                return m_rectangleRatiolabel;
            }
        }

        private Controls.StaticBinding_c m_rectangleRatiolabel = new Controls.StaticBinding_c();

        /** The "Rectangular Relief Ratio" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", true)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.RectangularReliefRatio")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c RectangleReliefRatio {
            get {
                return m_rectangleReliefRatio;
            }
        }

        private Controls.DoubleBinding_c m_rectangleReliefRatio = new Controls.DoubleBinding_c();

        /** The rectangle width label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", false)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.Unused1")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c RectangleReliefWidthLabel {
            get {
                return m_RectangleReliefWidthLabel;
            }
        }

        private Controls.StaticBinding_c m_RectangleReliefWidthLabel = new Controls.StaticBinding_c();

        /** The "Rectangular Relief Width" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", false)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.RectangularReliefWidth")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c RectangleReliefWidth {
            get {
                return m_rectangleReliefWidth;
            }
        }

        private Controls.DoubleBinding_c m_rectangleReliefWidth = new Controls.DoubleBinding_c();

        /** The rectangle depth label */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", false)]
        [StaticVisibility(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.Unused2")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.StaticBinding_c RectangleReliefDepthLabel {
            get {
                return m_RectangleReliefDepthLabel;
            }
        }

        private Controls.StaticBinding_c m_RectangleReliefDepthLabel = new Controls.StaticBinding_c();

        /** The "Rectangular Relief Depth" input value */
        [InactiveState((InactiveState_e)SubPacketFiller_n.Stat.inactiveBlank)]
        [ActivationDependencyBool(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.UseRectangularReliefRatio", false)]
        [ModelParameter(typeof(IxreLor.HemRequest_c.HemMainPacket_c.RectangularReliefSubPacket_c), "CustomReliefPacket.RectangularReliefDepth")]
        [SelectionbasedEnableDependency(typeof(IxreLor.HemRequest_c.HemMainPacket_c.CustomReliefPacket_c), "CustomReliefCheckBoxSelected", "CustomReliefCheckBoxSelected")]
        public Controls.DoubleBinding_c RectangleReliefDepth {
            get {
                return m_rectangleReliefDepth;
            }
        }

        /// <summary>
        /// Last rectangular input, active only with the ratio option off, like
        /// RectangleReliefWidth.
        /// </summary>
        private Controls.DoubleBinding_c m_rectangleReliefDepth = new Controls.DoubleBinding_c();

        /// <summary>
        /// Write-only setter for the coupler. Nothing in this class assigns a default, so the
        /// caller must set it before OK, Cancel, external cancel or Edit Hem is handled.
        /// </summary>
        public ISheetMetalCmdCoupler SheetMetalTools {
            set {
                m_sheetMetalTools = value;
            }
        }

        /* @param corePropertyChanged Description*/
        public override void dataChanged(Controls.PacketGroupAttribute sender, string corePropertyChanged) {

            // Ignore updates when UI is responding to PM changes - else related object wrappers are being rebuilt
            // resetting the txn darken.
            if (m_bIsUpdatingPM)
                return;

            // The hem request that this method reads and updates: its table index, its copy of the
            // selected edge wrappers, and its saved bend allowance fields.
            IxreLor.HemRequest_c request = Operation.Request as IxreLor.HemRequest_c;

            // Three exclusive cases on the changed property. The first is a bend table pick that
            // may need confirmation. The other two fire when TableSubPacket changes while the
            // method is bend table (index 1) or bend calculation table (index 2).
            if (corePropertyChanged == "TableSubPacket.selectedTableName") {
                // Counted before the index test, so even a pick that leaves the index unchanged
                // advances the counter. The prompt can appear from the second notification on.
                m_iBendTableSelChangeCounter++;
                // If a different table got selected then clear wrappers if user confirms.
                if ((BendTableType.ComboBoxIndex != m_iPrevSelBendTableIndex) && m_iBendTableSelChangeCounter > 1) {
                    // Only a value containing .XLS at a position above 0 counts as a real file.
                    // The test is case-sensitive, so PLATE.XLS or PLATE.XLSX qualifies. A null
                    // value leaves iIdx at -1, so the prompt and the baseline update are both
                    // skipped.
                    string strExtract = BendTableType.getCurrentValue();
                    int iIdx = -1;
                    if (strExtract != null) {
                        iIdx = strExtract.IndexOf(".XLS");
                    }
                    if (iIdx > 0) { // only if a actual file is selected
                                    // create a pop up to confirm change first
                        CoreInterface.CoreStatus_c statusStrQuery = new CoreInterface.CoreStatus_c("HemDVE_c.BendTableChangeQureyMessage",
                                                                     null,
                                                                     CoreInterface.CoreSeverity_e.Warning,
                                                                     CoreInterface.CoreDisplayType_e.MessageBox_Yes_No);
                        // Yes/No box shown without the host title, unlike the OK-only boxes
                        // further down, which set UseSWTitle to true.
                        statusStrQuery.UseSWTitle = false;
                        // On No, the combo goes back to the remembered index, the counter is
                        // zeroed, and the method returns. The request, the selection copy and the
                        // base update are not reached, so the rejected pick never gets into the
                        // request.
                        if (DisplayMessageBox(statusStrQuery) == false) { // reset selection back to prev selected and  fn returns
                            BendTableType.ComboBoxIndex = m_iPrevSelBendTableIndex;
                            m_iBendTableSelChangeCounter = 0;
                            return;
                        } // just continue if DisplayMessageBox returned true;
                        else
                            m_iPrevSelBendTableIndex = BendTableType.ComboBoxIndex;// update prev index
                    }
                }
            }
            else if (corePropertyChanged == "TableSubPacket" && BendAllowanceType.ComboBoxIndex == 1) {
                // Fills the list only while it is still empty. An existing list, such as one
                // filled from a browsed folder, is not replaced on later sub packet changes.
                if (m_tablesComboBox.getItemCount() < 1) {
                    BendTablePath.Value = EnvironmentCoupler.getFolders((int)CmdInterface.RegProfileContents_e.MachineDataPath);
                    int idx = BendTablePath.Value.IndexOf(";"); // if multiple paths configured, reverts to first path
                    if (idx > -1)
                        BendTablePath.Value = BendTablePath.Value.Substring(0, idx);
                    // Example: a folder setting of dirA;dirB gives idx 4, and only dirA is kept.
                    // An empty string skips the fill and leaves the list empty.
                    if (BendTablePath.Value != "")
                        addFilesToComboBox(BendTablePath.Value);
                }
            }
            else if (corePropertyChanged == "TableSubPacket" && BendAllowanceType.ComboBoxIndex == 2) {
                // Same fill rule for the calculation list. addFilesToComboBox reads the method
                // index again, and on this path it is 2, so it fills this list.
                if (m_bendCalculationTablesComboBox.getItemCount() < 1) {
                    BendCalculationTablePath.Value = EnvironmentCoupler.getFolders( (int)CmdInterface.RegProfileContents_e.MachineDataPath);
                    int idx = BendCalculationTablePath.Value.IndexOf(";"); // if multiple paths configured, reverts to first path
                    if (idx > -1)
                        BendCalculationTablePath.Value = BendCalculationTablePath.Value.Substring(0, idx);
                    if (BendCalculationTablePath.Value != "")
                        addFilesToComboBox(BendCalculationTablePath.Value);
                }
            }

            // Stores the active list's index after any fill above, so a newly filled list reports
            // its selected entry. For methods other than 1 and 2, the request's stored index stays
            // as it was.
            if (BendAllowanceType.ComboBoxIndex == 1) {
                request.CurSelBendTableIndex = m_tablesComboBox.ComboBoxIndex;
            }
            else if (BendAllowanceType.ComboBoxIndex == 2) {
                // The calculation list writes to the same request field as the bend table list;
                // the method index decides which list's index ends up there.
                request.CurSelBendTableIndex = m_bendCalculationTablesComboBox.ComboBoxIndex;
            }

            // Only a non-empty selection replaces the request's edge wrappers. With no selection,
            // the request keeps whatever copy it already had.
            CmdInterface.SelectionHandleList_c selhandlelist = getCurrentSelections();
            // Maintaining a copy of current selections to be fed to request during creation through OK button command
            if (selhandlelist != null && selhandlelist.Count > 0) {
                // Cleared first so the copy matches the current selection exactly and in selection
                // order, with nothing left over from an earlier call.
                request.removeSelEdgeWrappers();
                for (int i = 0; i < selhandlelist.Count; i++) {
                    IxreLor.CoreWrapper_w wrapper = selhandlelist[i].CoreWrapper;
                    request.addSelEdgeWrapper(wrapper);
                }
            }

            // Updating the "flip" flags and setting viser handle direction 
            CmdInterface.SelectionHandleList_c sel = EdgesList.SelHandles;
            // Collects the edges whose wrapper flip flag differs from the request's
            // FeatReqEdgesArray entry at the same position. This runs before base.dataChanged, so
            // the request still holds the earlier flags.
            CmdInterface.SelectionHandleList_c flipped = new CmdInterface.SelectionHandleList_c();
            bool flip = false;
            // The comparison runs only when both lists have the same count, pairing entries by
            // position. Example: request flags false,false against wrappers true,false gives one
            // flipped edge, with flip set to true.
            if (sel != null && sel.Count > 0 && request.FeatReqEdgesArray.Count == sel.Count) {
                for (int i = 0; i < sel.Count; i++) {
                    IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w wrapper = sel[i].CoreWrapper as IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w;
                    if (request.FeatReqEdgesArray[i].FlipDir != wrapper.FlipDirection) {
                        flipped.Add(sel[i]);
                        // With several differing edges, flip keeps the flag of the last one found;
                        // it is used only when exactly one edge differs.
                        flip = wrapper.FlipDirection;
                    }
                }
            }

            // Global update and regen            
            base.dataChanged(sender, corePropertyChanged);
            // Runs after the base update. Index 5 shows the gauge text read-only, and any other
            // index collapses it. UpdateAttributeNodesFromRequest ends with the same rule, so both
            // paths leave the text in the same state.
            if (BendAllowanceType.ComboBoxIndex == 5) {
                HemGaugeText.Enabled = false;
                HemGaugeText.Visible = Visibility.Visible;
                HemGaugeText.Value = FindStringResource("HemDVE_c.GaugeTableText");
            }
            else {
                HemGaugeText.Visible = Visibility.Collapsed;
            }


            // enable Edit Hem button if there are selections
            if (EdgesList.SelHandles.Count == 0) {
                EditHemLength.Enabled = false;
            }
            else { 
                EditHemLength.Enabled = true ;
            }

            // To set direction and edge based on flip value after regen in two cases: 1. when single edge selected 2. all selected edges flippable
            // When mixed direction selection exist, selected flipped edge only changed and corresponding CheckBox value will be set.
            if (flipped.Count == 1) {
                // Only a single changed edge moves the checkbox and the current list item. With
                // two or more changed edges, neither is touched. The guard keeps these writes out
                // of dataChanged.
                m_bIsUpdatingPM = true;
                hemDirection.IsChecked = flip;

                EdgesList.SetCurrentSelectedItem(flipped[0]);
                m_bIsUpdatingPM = false;
            }

            // Applies with exactly one selected edge, read before the base update, and custom bend
            // allowance off. The request's saved method is written back into the combo along with
            // its value or table index. Type values other than the five listed leave the combo
            // unchanged.
            if (sel != null && sel.Count == 1 && (request.m_bIsCustomBendAllowanceSelected == false))
            {
                m_bIsUpdatingPM = true;
                // Mapping from the request's method type to the combo index: KFactor 0, BendTable
                // 1, BendCalculationTable 2, BendAllowance 3, BendDeduction 4.
                if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.KFactor) {
                    BendAllowanceType.ComboBoxIndex = 0;
                    m_kfactor.DoubleValue = request.m_KFactor;
                } 
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendAllowance){
                    BendAllowanceType.ComboBoxIndex = 3;
                    m_bendAllowance.DoubleValue = request.m_BendAllowance;
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendDeduction) {
                    BendAllowanceType.ComboBoxIndex = 4;
                    // The request keeps the deduction in m_BendAllowance; it goes to the
                    // deduction input.
                    m_bendDeduction.DoubleValue = request.m_BendAllowance;
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendTable) {
                    BendAllowanceType.ComboBoxIndex = 1;
                    m_tablesComboBox.ComboBoxIndex = request.m_iCurSelBendTableIndex; // index associated with item selected
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendCalculationTable) {
                    BendAllowanceType.ComboBoxIndex = 2;
                    m_bendCalculationTablesComboBox.ComboBoxIndex = request.m_iCurSelBendTableIndex; // index associated with item selected
                }

                // Lowered only after every write-back above, so none of the combo or value writes
                // in this block is handled as a user edit.
                m_bIsUpdatingPM = false;
            }
        }

        /// <summary>
        /// Returns display names without extensions, in three passes over the folder: .xls, then
        /// .btl, then .xlsx. A missing folder gives an empty list. Order and filters match
        /// getFullfileNameList, which addFilesToComboBox relies on when it pairs the two lists by
        /// position.
        /// </summary>
        public List<string> getfileList( string path) {
            List<string> fileNames = new List<string>();
            DirectoryInfo Folder = new DirectoryInfo( path);
            if (Folder.Exists) {
                // On Windows, a three-letter pattern such as *.xls also returns .xlsx files, so
                // those are dropped in this pass and gathered in the third. IndexOf here is
                // case-sensitive, so only a lower-case .xls extension passes.
                FileInfo[] listOfFiles = Folder.GetFiles( "*.xls");
                foreach (FileInfo File in listOfFiles) {
                    string FileName = File.Name;
                    int iIdx = FileName.IndexOf( ".xlsx"); // avoid partial match for xlsx
                    if (iIdx <= 0) {
                        iIdx = FileName.IndexOf( ".xls");
                        if (iIdx > 0) {
                                string FileNameWithOutExt = FileName.Substring( 0, iIdx);
                                // Example: Steel.xls gives iIdx 5 and the entry STEEL. ~Steel.xls
                                // is skipped by the tilde test, and a name that is only .xls gives
                                // iIdx 0 and is skipped as well.
                                if( String.Compare(FileName.Substring(iIdx,4),".xls") == 0  &&
                                    !FileNameWithOutExt.StartsWith("~")) {
                                FileNameWithOutExt = FileNameWithOutExt.ToUpper();
                                fileNames.Add(FileNameWithOutExt);
                            }
                        }
                    }
                }
                // BTL names are not filtered for a leading tilde and not upper-cased, unlike the
                // two spreadsheet passes.
                FileInfo[] listOfBTLFiles = Folder.GetFiles("*.BTL");
                foreach (FileInfo BTLFile in listOfBTLFiles) {
                    string FileName = BTLFile.Name;
                    // The BTL pass matches ".btl" in any case, so "A.BTL" is listed too.
                    // The BTL name is kept in its original case.
                    int iIdx = FileName.IndexOf(".btl", StringComparison.OrdinalIgnoreCase);
                    if (iIdx > 0) {
                        string FileNameWithOutExt = FileName.Substring(0, iIdx);
                        fileNames.Add(FileNameWithOutExt);
                    }
                }




                // Third pass, for .xlsx names: upper-cased like the .xls entries, with tilde names
                // skipped. Example: Alu.xlsx gives iIdx 3 and the entry ALU.
                FileInfo[] listOfxlsFiles = Folder.GetFiles( "*.xlsx");
                foreach (FileInfo xlsFile in listOfxlsFiles) {
                    string FileName = xlsFile.Name;
                    int iIdx = FileName.IndexOf( ".xlsx");
                    if (iIdx > 0) {
                        string FileNameWithOutExt = FileName.Substring( 0, iIdx);
                        if(!FileNameWithOutExt.StartsWith("~")){
                            FileNameWithOutExt = FileNameWithOutExt.ToUpper();
                            fileNames.Add(FileNameWithOutExt);
                        }
                    }

                }
            }
            // An empty list is returned both for a missing folder and for a folder with no
            // matching files.
            return fileNames;
        }

        /// <summary>
        /// Returns the full file names of the same files, using the same three passes and filters
        /// as getfileList, so entry i here belongs to entry i there. Example: Steel.xls, A.BTL and
        /// Alu.xlsx give Steel.xls, A.BTL, Alu.xlsx here, against STEEL, A, ALU from getfileList.
        /// </summary>
        public List<string> getFullfileNameList( string path) {
            List<string> fileNames = new List<string>();
            DirectoryInfo Folder = new DirectoryInfo(path);
            if (Folder.Exists) {
                FileInfo[] listOfFiles = Folder.GetFiles("*.xls");
                foreach (FileInfo File in listOfFiles) {
                    string FileName = File.Name;
                    // The three tests repeat those of getfileList's .xls pass: .xls after the
                    // first character, no .xlsx, and no leading tilde.
                    if (FileName.IndexOf(".xls") > 0 && FileName.IndexOf(".xlsx") <= 0 && !FileName.StartsWith("~")) {
                        fileNames.Add(FileName);
                    }
                }
                FileInfo[] listOfBTLFiles = Folder.GetFiles("*.BTL");
                foreach (FileInfo BTLFile in listOfBTLFiles) {
                    string FileName = BTLFile.Name;
                    // Same case-insensitive .btl test as getfileList, with no tilde filter, so
                    // both lists gain or skip each BTL file together.
                    if (FileName.IndexOf(".btl", StringComparison.OrdinalIgnoreCase) > 0 ) {
                        fileNames.Add(FileName);
                    }
                }


                FileInfo[] listOfxlsFiles = Folder.GetFiles("*.xlsx");
                foreach (FileInfo xlsFile in listOfxlsFiles) {
                    string FileName = xlsFile.Name;
                    if (FileName.IndexOf(".xlsx") > 0 && !FileName.StartsWith("~")) {
                        fileNames.Add(FileName);
                    }

                }
            }
            return fileNames;
        }

        // Update file list in combo box
        public void addFilesToComboBox(string selPath) {
            // cleanup ComboBoxItems
            if (BendAllowanceType.ComboBoxIndex == 1) {
                // The list to refill is picked from the method combo index, not by the caller.
                // Index 1 refills the bend table list and 2 the calculation list. At any other
                // index nothing is cleared and the loop adds nothing. Items and the value
                // dictionary are both cleared so no stale display/value pair survives.
                m_tablesComboBox.ClearItems();
                m_tablesComboBox.clearValueDictionary();
            }
            else if (BendAllowanceType.ComboBoxIndex == 2) {
                m_bendCalculationTablesComboBox.ClearItems();
                m_bendCalculationTablesComboBox.clearValueDictionary();
            }

            // Two separate scans of the same folder. fullfileNames[i] is read for each i of the
            // first list, so the two scans must give equal lengths in the same order.
            List<string> fileNamesWoExt = getfileList(selPath);
            List<string> fullfileNames = getFullfileNameList(selPath);

            // On an empty result nothing is added or selected, and the just-cleared list stays
            // empty.
            if (fileNamesWoExt.Count > 0) {
                for (int i = 0; i < fileNamesWoExt.Count; i++) {

                    string strFileNameWithOutExt = fileNamesWoExt[i];
                    string strFileNameWithExt = fullfileNames[i];

                    if (BendAllowanceType.ComboBoxIndex == 1) {
                        // Item ids are the scan positions 0, 1, 2 and so on. For example, STEEL
                        // with value Steel.xls becomes item 0.
                        m_tablesComboBox.AddItemEntry(i, strFileNameWithOutExt, strFileNameWithExt);
                    }
                    else if (BendAllowanceType.ComboBoxIndex == 2) {
                        m_bendCalculationTablesComboBox.AddItemEntry(i, strFileNameWithOutExt, strFileNameWithExt);
                    }
                }
                if (BendAllowanceType.ComboBoxIndex == 1) {
                    // After filling, the first entry is selected and the combo focused. A refill
                    // therefore always lands on the first file, whatever index was set before it.
                    BendTableType.OnItemSelected(fileNamesWoExt[0]);
                    BendTableType.ForceFocus();
                }
                else if (BendAllowanceType.ComboBoxIndex == 2) {
                    BendCalculationTableType.OnItemSelected(fileNamesWoExt[0]);
                    BendCalculationTableType.ForceFocus();
                }
            }
        }

        public override void HandleButtonClick(System.Object sender, System.Windows.RoutedEventArgs e) {

            // Handles only WPF Button senders, dispatched by Name. Other senders or names do
            // nothing here, and the base handler is not called.
            if (sender != null && sender is System.Windows.Controls.Button) {
                System.Windows.Controls.Button button = sender as System.Windows.Controls.Button;
                if (button.Name == "BrowseButton") {
                    string root = "";
                    string selectedFolder = "";

                    // The dialog starts from an empty root, and only a return of 1 counts as a
                    // chosen folder. The path field is then set and a list refilled; the method
                    // index decides which list. Any other return leaves both unchanged.
                    if (EnvironmentCoupler.showFileBrowserDialog(root, ref selectedFolder) == 1) {

                        BendTablePath.Value = selectedFolder;
                        addFilesToComboBox(selectedFolder);

                    }
                }

                // Same flow as BrowseButton, but the folder goes to BendCalculationTablePath.
                // addFilesToComboBox still picks the list from the method combo index.
                if (button.Name == "BendCalculationBrowseButton") {
                    string root = "";
                    string selectedFolder = "";

                    if (EnvironmentCoupler.showFileBrowserDialog(root, ref selectedFolder) == 1) {

                        BendCalculationTablePath.Value = selectedFolder;
                        addFilesToComboBox(selectedFolder);
                    }

                }

                if (button.Name == "EditHemLength") {
                    // Starts as valid. Only the bend table method (index 1) can make it invalid:
                    // when no item is selected, the list is empty, or the selected item's string
                    // is empty. Every other method goes straight to the edit command.
                    bool bIsBendTablePathexist = true;
                    if (BendAllowanceType.ComboBoxIndex == 1) { // this validation has to be done only if bend allowance table type is selected
                        if (m_tablesComboBox.ComboBoxIndex >= 0 && m_tablesComboBox.getItemCount() > 0) {
                            string selectedBendTable = m_tablesComboBox.GetItemString(m_tablesComboBox.ComboBoxIndex);
                            if (selectedBendTable.Length <= 0 || selectedBendTable == "") {
                                bIsBendTablePathexist = false;
                            }
                        }
                        else
                            bIsBendTablePathexist = false;
                    }
                    if (bIsBendTablePathexist) {
                        // Hands off to the coupler's edit sketch command. The coupler must already
                        // have been set through SheetMetalTools.
                        m_sheetMetalTools.RunEditSketchCmd();
                    }
                    else {
                        // Shown instead of the edit command: a warning with an OK button and the
                        // host title, using the BendTableMessage key.
                        CoreInterface.CoreStatus_c statusString = new CoreInterface.CoreStatus_c("HemDVE_c.BendTableMessage",
                                                                                           null,
                                                                                           CoreInterface.CoreSeverity_e.Warning,
                                                                                           CoreInterface.CoreDisplayType_e.MessageBox_Ok);
                        statusString.UseSWTitle = true;
                        DisplayMessageBox(statusString);
                    }
                }

            } // end if
        }


        /// <summary>
        /// Shows an OK-only box with the host title. isWarning selects Warning severity, otherwise
        /// Ok. messageIn is passed where the other calls here pass a key such as
        /// HemDVE_c.BendTableMessage.
        /// </summary>
        public void DisplayMessageForHemUI(string messageIn, bool isWarning) {
            CoreInterface.CoreStatus_c statusString = new CoreInterface.CoreStatus_c(messageIn,
                                                                                       null,
                                                                                       isWarning ? CoreInterface.CoreSeverity_e.Warning : CoreInterface.CoreSeverity_e.Ok,
                CoreInterface.CoreDisplayType_e.MessageBox_Ok);
            statusString.UseSWTitle = true;
            DisplayMessageBox(statusString);
        }

        /**
         * This has been overridden to allow for the "Visible" Value to be dynamically
         * adjusted by the UI.
         */
        public override void TransferSettingsFromRegistry() {

            // Flush out any pending updates that could be lingering around in case the UI is invoked 2nd or more times.
            IxreLor.HemRequest_c request = Operation.Request as IxreLor.HemRequest_c;
            // The request's IsSwitchingPktTypesFromRegSetting flag stays raised through the whole
            // transfer, covering the base part and both radio groups, and is lowered at the end.
            // Without a hem request, the transfer runs without the flag.
            if (request != null) {
                request.IsSwitchingPktTypesFromRegSetting = true;
            }

            base.TransferSettingsFromRegistry();

            // The radio groups that share one sub packet key are read by hand after the base
            // transfer. The attribute is found by property name, and its RegEnvKey is given to
            // every radio in the group.
            Controls.RegistryParameterAttribute sideIdAttribute = 
                        RootEnvironmentNode.getEnvAttributeFromProperty("HemBendPosSubPacket") as Controls.RegistryParameterAttribute;

            // Read only when the attribute exists and getUseSettings reports true. Otherwise the
            // radios keep their current state.
            if (sideIdAttribute != null && sideIdAttribute.getUseSettings()) {
                hemMaterialSide.TransferParameterFromRegistry(sideIdAttribute.RegEnvKey);
                hembendSide.TransferParameterFromRegistry(sideIdAttribute.RegEnvKey);
            }

            Controls.RegistryParameterAttribute TypeSubPacketIDAttribute = 
                        RootEnvironmentNode.getEnvAttributeFromProperty("TypeSizeSubPacket") as Controls.RegistryParameterAttribute;

            // The four type radios read the key declared on HEMClosed. When settings are off, they
            // keep the unchecked state set in the constructor.
            if (TypeSubPacketIDAttribute != null && TypeSubPacketIDAttribute.getUseSettings()) {
                HEMClosed.TransferParameterFromRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMOpen.TransferParameterFromRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMTearDrop.TransferParameterFromRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMRolled.TransferParameterFromRegistry(TypeSubPacketIDAttribute.RegEnvKey);
            }
            if (request != null) {
                request.IsSwitchingPktTypesFromRegSetting = false;
            }
        }

        /**
         * This has been overridden to allow for the Dependencies of controls
         * to overridden and set Dynamically based on the selection made by User
         * in the UI.
         */
        public override void TransferSettingsToRegistry() {
            // Base transfer first, then the same two radio groups written under their shared keys.
            // Unlike the read side, this does not check getUseSettings, so the values are saved
            // whenever the attribute is found.
            base.TransferSettingsToRegistry();

            Controls.RegistryParameterAttribute sideIdAttribute = 
                        RootEnvironmentNode.getEnvAttributeFromProperty("HemBendPosSubPacket") as Controls.RegistryParameterAttribute;
            if (sideIdAttribute != null) {

                hemMaterialSide.TransferParameterToRegistry(sideIdAttribute.RegEnvKey);
                hembendSide.TransferParameterToRegistry(sideIdAttribute.RegEnvKey);
            }

            Controls.RegistryParameterAttribute TypeSubPacketIDAttribute = 
                        RootEnvironmentNode.getEnvAttributeFromProperty("TypeSizeSubPacket") as Controls.RegistryParameterAttribute;

            if (TypeSubPacketIDAttribute != null) {
                HEMClosed.TransferParameterToRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMOpen.TransferParameterToRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMTearDrop.TransferParameterToRegistry(TypeSubPacketIDAttribute.RegEnvKey);
                HEMRolled.TransferParameterToRegistry(TypeSubPacketIDAttribute.RegEnvKey);
            }
        }

        /** Cancel button handler*/
        public override void OnCancelButton(System.Object sender, System.Windows.RoutedEventArgs e) {
            // The coupler is notified first, then the base handler runs. OK and external cancel
            // follow the same order.
            m_sheetMetalTools.onCancelCommand();
            base.OnCancelButton(sender, e);
        }

        /** OK button handler*/
        public override void OnOKButton(System.Object sender, System.Windows.RoutedEventArgs e) {
            // OK reaches the coupler before the base OK handling, matching the order used for
            // Cancel.
            m_sheetMetalTools.onOkCommand();
            base.OnOKButton(sender, e);
        }

        /// <summary>
        /// Handles a cancel that starts outside the panel, notifying the coupler the same way the
        /// Cancel button does before the base handling.
        /// </summary>
        public override void OnExternalCancel() {
            m_sheetMetalTools.onCancelCommand();
            base.OnExternalCancel();
        }

        /** This is where the datapacket info gets transferred to the UI */
        public override void UpdateAttributeNodesFromRequest(IxreLor.DataPacket_c packet) {

            // The base update runs first, so the combo indices read below come from the packet.
            // The prior-index baselines are then refreshed for the method in use, so a later
            // dataChanged compares against the packet's table.
            base.UpdateAttributeNodesFromRequest(packet);

            // keep track of prev index
            if (BendAllowanceType.ComboBoxIndex == 1) {
                m_iPrevSelBendTableIndex = BendTableType.ComboBoxIndex;
            }
            else if (BendAllowanceType.ComboBoxIndex == 2) {
                m_iPrevSelBendCalculationTableIndex = BendCalculationTableType.ComboBoxIndex;
            }

            // Same gauge text rule as at the end of dataChanged.
            if(BendAllowanceType.ComboBoxIndex == 5)
            {
                HemGaugeText.Enabled = false;
                HemGaugeText.Visible = Visibility.Visible;
                HemGaugeText.Value = FindStringResource( "HemDVE_c.GaugeTableText");
            } else {
                HemGaugeText.Visible = Visibility.Collapsed;
            }
            

            // update checkbox after command restarts (pick or drag) if previous edge was flipped
            CmdInterface.SelectionHandleList_c sel = EdgesList.SelHandles;
            // Only the first handle is used, even when several edges are selected. Its wrapper is
            // cast to EdgeDirectionWrapper_w, and that handle becomes the current list item.
            if (sel != null && sel.Count > 0) {
                IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w wrapper = sel[0].CoreWrapper as IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w;
                m_bIsUpdatingPM = true;
                hemDirection.IsChecked = wrapper.FlipDirection;
                EdgesList.SetCurrentSelectedItem(sel[0]);
                m_bIsUpdatingPM = false;
            }

            // Update bend allowance method options, bend table selection based on what is saved in PM
            IxreLor.HemRequest_c request = Operation.Request as IxreLor.HemRequest_c;
            // Unlike dataChanged, this runs for any selection count, including none, as long as a
            // hem request exists and custom bend allowance is off. The type-to-index mapping is
            // the same.
            if (request != null && request.m_bIsCustomBendAllowanceSelected == false) {
                m_bIsUpdatingPM = true;
                if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.KFactor) {
                    BendAllowanceType.ComboBoxIndex = 0;
                    m_kfactor.DoubleValue = request.m_KFactor;
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendAllowance) {
                    BendAllowanceType.ComboBoxIndex = 3;
                    m_bendAllowance.DoubleValue = request.m_BendAllowance;
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendDeduction) {
                    BendAllowanceType.ComboBoxIndex = 4;
                    m_bendDeduction.DoubleValue = request.m_BendAllowance;
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendTable)  {
                    BendAllowanceType.ComboBoxIndex = 1;
                    // The stored index is applied before the list is checked. If the list is still
                    // empty, it is filled from the first machine data folder. addFilesToComboBox
                    // then selects the first file, replacing the index just set.
                    m_tablesComboBox.ComboBoxIndex = request.m_iCurSelBendTableIndex; // index associated with item selected

                    if (m_tablesComboBox.getItemCount() < 1) {
                        BendTablePath.Value = EnvironmentCoupler.getFolders( (int)CmdInterface.RegProfileContents_e.MachineDataPath);
                        int idx = BendTablePath.Value.IndexOf(";"); // if multiple paths configured, reverts to first path
                        if (idx > -1)
                            BendTablePath.Value = BendTablePath.Value.Substring(0, idx);
                        if (BendTablePath.Value != "")
                            addFilesToComboBox(BendTablePath.Value);
                    }
                }
                else if (request.m_iBendAllowanceType == (int)IxreLor.HemRequest_c.HemBendAllowanceType_e.BendCalculationTable) {
                    BendAllowanceType.ComboBoxIndex = 2;
                    // No fill step here when the calculation list is empty. That list is filled by
                    // dataChanged when TableSubPacket changes while the index is 2, or through its
                    // browse button.
                    m_bendCalculationTablesComboBox.ComboBoxIndex = request.m_iCurSelBendTableIndex; // index associated with item selected
                }
                // Lowered after all the write-backs, matching the guarded block in dataChanged.
                m_bIsUpdatingPM = false;
            }
        }

        public override void OnSelectItemsInListBox(CmdInterface.SelectionHandleList_c selectedList) {
            // Acts only when the first selected handle belongs to the edges list, compared by
            // SelectionListOrder. It then copies that edge's flip flag into the direction checkbox
            // under the guard. The base handler is not called.
            if (selectedList != null && selectedList.Count > 0 && ((selectedList[0].SelectionListOrder) == EdgesList.SelectionListOrder)) {
                IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w wrapper = selectedList[0].CoreWrapper as IxreLor.HemRequest_c.HemMainPacket_c.EdgeDirectionWrapper_w;
                m_bIsUpdatingPM = true;                    
                hemDirection.IsChecked = wrapper.FlipDirection;                    
                m_bIsUpdatingPM = false;
            }
        }
    }
}
