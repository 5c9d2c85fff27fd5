using System;
using System.Collections.Generic;
using System.Reflection;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    public class apiUserInterface_c: IUserInterface
    {
        public apiUserInterface_c()
        { }

        /// <summary>
        /// InUpdate property (not required by the API)
        /// </summary>
	    public virtual Boolean InUpdate
        {
            get { return false; }
        }

        /// <summary>
        /// ProcessChangeHint property (not required by the API)
        /// </summary>
        public virtual Boolean ProcessChangeHint
        {
            get { return false; }
        }

        /// <summary>
        /// IsCreate property (not required by the API)
        /// </summary>
        public virtual Boolean IsCreate
        {
            get { return false; }
        }

        /// <summary>
        /// UseAutoSavedSettings property (not required by the API)
        /// </summary>
        public virtual Boolean UseAutoSavedSettings
        {
            get { return false; }
        }

        /// <summary>
        /// InClose property(not required by the API)
        /// </summary>
        public virtual Boolean InClose
        {
            set { }
            // The setter keeps nothing, so this always reads false even after true is assigned.
            get { return false; }
        }

        /// <summary>
        /// CloseMethod property (not required by the API)
        /// </summary>
        public virtual DveCloseMethod_e CloseMethod
        {
            set {  }
            // Returns the enum's default (zero) value whatever was last set.
            get { return new DveCloseMethod_e(); }
        }

        /// <summary>
        /// AllowsPreselectionOnCreate property(not required by the API)
        /// </summary>
        public virtual Boolean AllowsPreselectionOnCreate
        {
            get { return false; }
        }

        /// <summary>
        /// AllowsPreselectionOnEdit property (not required by the API)
        /// </summary>
        public virtual Boolean AllowsPreselectionOnEdit
        {
            get { return false; }
        }

        /// <summary>
        /// UnitsConversion property (not required by the API)
        /// </summary>
        public virtual IUnitsConversion UnitsConversion
        {
            // Null, so callers must not rely on unit conversion through this interface.
            get { return null; }
        }

        /// <summary>
        /// EnvironmentCoupler property
        /// </summary>
        public virtual IEnvironmentCoupler EnvironmentCoupler
        {
            // A new EnvironmentCoupler_c is built on every read, so two reads never return the
            // same instance.
            get { return new EnvironmentCoupler_c(); }
        }

        /// <summary>
        /// SettingsCoupler property (not required by the API)
        /// </summary>
        public virtual ISettingsCoupler SettingsCoupler
        {
            // Null settings coupler; the TransferSettings methods below are no-ops to match.
            get { return null; }
        }

        /// <summary>
        /// CommandCoupler property (not required by the API)
        /// </summary>
        public virtual ICmdCoupler CommandCoupler
        {
            // No command coupler is offered through the UI; feature command couplers are held by
            // the command classes instead.
            get { return null; }
        }


        /// <summary>
        /// TransferSettingsFromEnvironment (not required by the API)
        /// </summary>
        public virtual void TransferSettingsFromEnvironment()
        { }

        /// <summary>
        /// TransferSettingsToEnvironment (not required by the API)
        /// </summary>
        public virtual void TransferSettingsToEnvironment()
        { }

        /// <summary>
        /// TransferSettingsFromRegistry (not required by the API)
        /// </summary>
        public virtual void TransferSettingsFromRegistry()
        { }

        /// <summary>
        /// TransferSettingsToRegistry (not required by the API)
        /// </summary>
        public virtual void TransferSettingsToRegistry()
        { }

        /// <summary>
        /// DestroyToolTipWithRepaint (not required by the API)
        /// </summary>
        public virtual Boolean DestroyToolTipWithRepaint()
        { return false; }

        /// <summary>
        /// FindStringResource property (not required by the API)
        /// </summary>
        public virtual FindStringResourceDelegate FindStringResource
        {                                                   
            set {  }
            // Delegate setters are ignored and getters return null, so any caller must null-check
            // before invoking one.
            get { return null; }
        }

        /// <summary>
        /// FindSwResource property (not required by the API)
        /// </summary>
        public virtual FindResourceObjectDelegate FindSwResource
        {
            set {  }
            get { return null; }
        }

        /// <summary>
        /// DestroyToolTip property (not required by the API)
        /// </summary>
        public virtual DestroyToolTipDelegate DestroyToolTip
        {
            set { }
            get { return null; }
        }

        /// <summary>
        /// DisplayToolTip property (not required by the API)
        /// </summary>
        public virtual DisplayToolTipDelegate DisplayToolTip
        {
            set {  }
            get { return null; }
        }

        /// <summary>
        /// DisplayMessageBox property (not required by the API)
        /// </summary>
        public virtual DisplayMessageBoxDelegate DisplayMessageBox
        {
            set { }
            get { return null; }
        }

        /// <summary>
        /// FrameworkElementWithFocus property (not required by the API)
        /// </summary>
        public virtual System.Object FrameworkElementWithFocus
        {
            set { }
            // Focus is never tracked; the assigned element is dropped.
            get { return null; }
        }

        /// <summary>
        /// LastToHandleTab property (not required by the API)
        /// </summary>
        public virtual System.Object LastToHandleTab
        {
            get { return null; }
            // Getter sits before setter here, unlike the other properties, but it behaves the
            // same: nothing is stored.
            set { }
        }

        /// <summary>
        /// addTabhadlerElement (not required by the API)
        /// </summary>
        public virtual void addTabhadlerElement(System.Object element)
        { }
        
        /// <summary>
        /// HandleTabEvent (not required by the API)
        /// </summary>
        public virtual Boolean HandleTabEvent()
        { return false;}

        /// <summary>
        /// HandleF1Event (not required by the API)
        /// </summary>
        public virtual Boolean HandleF1Event()
        {
            // False marks F1 as unhandled by this interface.
            return false;
        }

        /// <summary>
        /// UpdateAttributeNodesFromRequest(not required by the API)
        /// </summary>
        public virtual void UpdateAttributeNodesFromRequest(DataPacket_c packet)
        { }

        /// <summary>
        /// ProvideInitialWarnings (not required by the API)
        /// </summary>
        public virtual void ProvideInitialWarnings(DataPacket_c packet)
        { }
            

        /// <summary>
        /// AddPacketAttribute(not required by the API)
        /// </summary>
        public virtual void AddPacketAttribute(System.Reflection.PropertyInfo pInfo,
                                               System.Object               node,
                                               System.Attribute            attrr)
        { }

        /// <summary>
        /// InitializeFocus(not required by the API)
        /// </summary>
        public virtual void InitializeFocus()
        { }

	    /// <summary>
	    /// CheckMissingRefOnEdit (not required by the API)
	    /// </summary>
	    public virtual Boolean CheckMissingRefOnEdit()
        { return false; }

        /// <summary>
        /// ClearAllFocus(not required by the API)
        /// </summary>
        public virtual void ClearAllFocus(System.Object sender)
        { }

        /// <summary>
        /// EnableAllControls (not required by the API)
        /// </summary>
        public virtual void EnableAllControls(Boolean enable)
        { }

        /// <summary>
        /// getTemplateID (not required by the API)
        /// </summary>
        public virtual uint getTemplateID()
        { return 0; }

        /// <summary>
        /// OnOk
        /// </summary>
        public virtual void OnOk()
        { }  

        /// <summary>
        /// OnCancel
        /// </summary>
        public virtual void OnCancel()
        { }

        /// <summary>
        /// OnExternalCancel
        /// </summary>
        public virtual void OnExternalCancel()
        { }

        /// <summary>
        /// OnExternalPinButton (not required by the API)
        /// </summary>
        public virtual void OnExternalPinButton(Boolean pinned)
        { }

        /// <summary>
        /// UseOkButton
        /// </summary>
        public virtual Boolean UseOkButton()
        { return false; }
            

        /// <summary>
        /// UseCancelButton
        /// </summary>
        public virtual Boolean UseCancelButton()
        { return false; }
            

        /// <summary>
        /// UsePinButton
        /// </summary>
        public virtual Boolean UsePinButton()
        { return false; }
            
        /// <summary>
        /// DisplayContextMenu (not required by the API)
        /// </summary>
        public virtual void DisplayContextMenu(System.Object bindingNode)
        { }

        /// <summary>
        /// usePinforPopUp (not required by the API)
        /// </summary>
        public virtual Boolean usePinforPopUp()
        { return false; }

        /// <summary>
        /// GetCouplerData (not required by the API)
        /// </summary>
        public virtual void getCouplerData(System.String path, System.Int32 index,
			List<System.Double> str)
        { }

        /// <summary>
        /// SuppressEscapeHandler property.
        /// </summary>
        public virtual Boolean SuppressEscapeHandler
        {
            // Same fixed-false, no-storage behaviour as on the feature command coupler.
            get { return false; }
            set { }
        }

        /// <summary>
        /// PinState property. 
        /// </summary>
        public virtual Boolean PinState
        {
            get { return false; }
            set { }
        }


        /// <summary>
        /// PageTitle property (not required by the API)
        /// </summary>
        public virtual String PageTitle
        {
            set { }
            // Empty title rather than null, so string use of the title does not need a null check.
            get { return ""; }
        }

        /// <summary>
        /// HasWhatsNew property (not required by the API)
        /// </summary>
        public virtual Boolean HasWhatsNew
        {
            set { }
            // Always false whatever is assigned, consistent with no What's New display.
            get { return false; }
        }

        /// <summary>
        /// CloseContextMenu (not required by the API)
        /// </summary>
        public virtual void CloseContextMenu()
        { }

        /// <summary>
        /// IsContextMenuUp (not required by the API)
        /// </summary>
        public virtual Boolean IsContextMenuUp()
        { return false; }

        /// <summary>
        /// HandleTab (not required by the API)
        /// </summary>
        public virtual Boolean HandleTab()
        { return true;}

        /// <summary>
        /// UiString (not required by the API)
        /// </summary>
        public virtual String UiString(String key)
        { return "Undo";}

        /// <summary>
        /// getCurrentSelections (not required by the API)
        /// </summary>
        public virtual SelectionHandleList_c getCurrentSelections()
        { return null; }

        /// <summary>
        /// OnSelectItemsInListBox(not required by the API)
        /// </summary>
        public virtual void OnSelectItemsInListBox(SelectionHandleList_c selectedList)
        { }

        /// <summary>
        /// hasSelectionPopupToolbar(not required by the API)
        /// </summary>
        public virtual Boolean hasSelectionPopupToolbar()
        { return false; }

        /// <summary>
        /// setShowSelectionToolbar(not required by the API)
        /// </summary>
        public virtual void setShowSelectionToolbar(Boolean show)
        { }
    }

}
