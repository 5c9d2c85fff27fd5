using System;
using System.Reflection;
using System.Windows;

using IxreLor;

namespace CmdInterface
{
    /// <summary>
    /// ITabController describes the necessary items to express SolidWorks Command
    /// capabilities to facilitate DirectEdit integration
    /// Since the driving INTERFACE is ITabInterface, and holds the pool of
    /// items necessary for tab support, UIs under management must derive
    /// from ITabInterface
    /// </summary>
	public interface IUserInterface
	{
		// Supports monitoring of the sessions behavior or activity, Common-Tabbing, Callout Cache Handling
		/// <summary>
		/// Regarding DirectEdit, this exposes whether or not to listen for a feature edit event via OnModifyAttributes
		/// Useful to some features that want to do their own update behavior, rather than model.Update() via OnModify
		/// from the dispositioner
		/// </summary>
		bool ProcessChangeHint { get; }

		/// <summary>
		/// Command Command is in model update called from IUserInterface.ProvideInitialWarnings
		/// </summary>
		bool InUpdate { get; }

		/// <summary>
		/// Indicates command is in close called from DirectiveEditor.UnregisterForSwEvent or DirectiveEditor.SelectSelectionHandlerWindow
		/// </summary>
		bool InClose { get; set; }

		/// <summary>
		/// The DriveWorks Wizard uses these to store this string in the template for later command identification
		/// </summary>
		string PageTitle { get; set; }

		/// <summary>
		/// Indicates how the command is being closed for this instance
		///  called from DirectiveEditor.SelectSelectionHandlerWindow
		/// </summary>
		DveCloseMethod_e CloseMethod { get; set; }

		/// <summary>
		/// This method is used for the Selection Bars.
		/// It updates each of the selection bar nodes with the the data members
		/// stored on the core packet as printed in the comment block at the
		/// beginning of the xsd (particularly attribute tags).
		/// While in this method, the user interface will disable the command's
		/// indication that the properties were user modified.
		/// </summary>
		/// <param name="packet"> the DataPacket_c that the command maintains</param>
		void UpdateAttributeNodesFromRequest (DataPacket_c packet);

		/// <summary>
		/// will provide commands a mechanism to essentially run a routine before the model update running the command.
		/// This routine is finally executed from DocumentDispositioner::ProcessEditor
		/// </summary>
		/// <param name="packet">A DataPacket_c used mostly for initial warnings</param>
		void ProvideInitialWarnings (DataPacket_c packet);

		/// <summary>
		/// will provide a means to augment the attribute node list during xml processing
		/// </summary>
		/// <param name="pInfo">The PropertyInfo object from reflection</param>
		/// <param name="node">The node to base the action on</param>
		/// <param name="attrr">An attribute of the node</param>
		void AddPacketAttribute (PropertyInfo pInfo, object node, Attribute attrr);

		/// <summary>
		/// Called when the window is shown 
		/// </summary>
		void InitializeFocus ();

		/// <summary>
		/// Called from the DocumentDispositioner on an OnSolidWorksDataOnCommand
		/// and InClose is FALSE for the appropriate IUserInterface
		/// This method is expected to 
		/// 1) Check for missing references on the datapacket for the current command
		/// 2) Display the No callout selected dialog 
		/// If OK is returned from the dialog, the OnCancel method will be called.
		/// 
		/// If the user selects Continue from the dialog, we resume the current command. 
		/// We do this by calling AddIn.GetOpenPropertyManagerPage(pageTitle).Activate()
		/// </summary>
		bool CheckMissingRefOnEdit ();

		/// <summary>
		/// This method checks all the controls on the IUserInterface
		/// and removes the focus from all of them except the control passed
		/// in as an argument (sender).  This method works around the 
		/// unfortunate unchecking of the group box when a control inside
		/// the groupbox receives focus (which causes the parent control
		/// to become unchecked in the WPF code).
		/// </summary>
		void ClearAllFocus (object sender);

		/// <summary>
		/// Enables or disables all the controls on the all the tabs.
		/// The method does not enable/disable rejected or hidden controls
		/// </summary>
		void EnableAllControls (bool enable);

		/// <summary>
		/// Get the Template ID of Selectionbar Control.
		/// For example, in LFM this will return the value corresponding to ldrTemplates...
		/// </summary>
        uint getTemplateID();
        
		/// <summary>
		/// does the PM support showing the Selection Toolbar
		/// </summary>
		/// <returns>true if the PM has a Selection Toolbar support</returns>
		bool hasSelectionPopupToolbar();
		
		/// <summary>
		/// Displays or Hides the Selection Toolbar
		/// </summary>
		void setShowSelectionToolbar(bool show);

		/// <summary>
		/// Called when an OK button is pressed
		/// </summary>
		void OnOk ();

		/// <summary>
		/// Called when a close button is pressed
		/// </summary>
		void OnCancel ();


		/// <summary>
		/// Called when a confirmation corner Reset button is pressed,
		/// only for content pages when created as a PMP
		/// </summary>
		void OnExternalCancel();

		/// <summary>
		/// Used by Convert Solids so that pinning causes us
		/// to maintain property manager page against an active part
		/// when the user selects another part in the CSB or otherwise.
		/// </summary>
		void OnExternalPinButton (bool pinned);

		/// <summary>
		/// Do we need an OK button?
		/// </summary>
		bool UseOkButton ();

		/// <summary>
		/// Do we need a Cancel button
		/// </summary>
		bool UseCancelButton ();


		/// <summary>
		/// Are we using PIN
		/// </summary>
		bool UsePinButton ();

	
		/// <summary>
		/// The selections currently held by the page.
		/// </summary>
		SelectionHandleList_c getCurrentSelections ();

		/// <summary>
		/// System property added to read current LFM or Dims create or Edit mode
		/// </summary>
		bool IsCreate 
		{ get; }

		/// <summary>
		/// System property added to indicate whether to use a command's auto save behavior.
		/// </summary>
		bool UseAutoSavedSettings
		{ get; }

		/// <summary>
		/// Specific to LFM and 3DCC commands, the corner buttons RESET and PIN are visible (if last sessions did not have)
		/// and Accept and Cancel are aligned left
		/// </summary>
		bool usePinforPopUp ();

		/// <summary>
		/// Called when to display the context menu on the specific instance
		/// of the UI that requests it.
		/// </summary>
		void DisplayContextMenu (object bindingNode);

		/// <summary>
		/// Do not call Close on Esc; allows canceling selection, etc.
		/// </summary>
		bool SuppressEscapeHandler { get; set; }

		/// <summary>
		/// Use this to cleanup any Context Menu that was up when Done or Cancelled is invoked
		/// </summary>
		void CloseContextMenu ();

		/// <summary>
		/// Main call for handling a user TabEvent requesting traversal from the current element having focus,
		/// to the next element based on UI ergonomics
		/// </summary>
		bool HandleTab ();

		/// <summary>
		/// Lets callers check whether a context menu is up before closing or tabbing.
		/// </summary>
		bool IsContextMenuUp ();

		/// <summary>
		/// If supporting interfaces to handle L-alt/tab/shift-tab
		/// the tab items under management must expose this framework element.
		/// </summary>
		object FrameworkElementWithFocus { get; set; }

		/// <summary>
		/// whether to permit the dispo to preselect on new
		/// feature edit is determined by this setting
		/// </summary>
		/// <returns>true if PM is compatible with preselection on feature create</returns>
		bool AllowsPreselectionOnCreate { get; }

		/// <summary>
		/// whether to permit the dispo to preselect on edit is determined by this setting
		/// </summary>
		/// <returns>true if PM is compatible with preselection on feature edit</returns>
		bool AllowsPreselectionOnEdit { get; }

		/// <summary>
		/// Tab support is per tabbing group, as a possible key to a focus map
		/// </summary>
		object LastToHandleTab { get; set; }

		/// <summary>
		/// TabEvent Accessor: called with tabs and lalttabs
		/// </summary>
		bool HandleTabEvent ();

		/// <summary>
		/// F1 Key handling for content pages, 3DCC pages and pop-ups under management.
		/// This event handler use's the PMP's UI control Tag property, which contains a string
		/// embedding a Topic ID. For example, DWWIZ056, the Topic ID maps to 56.
		/// 
		/// </summary>
		bool HandleF1Event ();

		/// <summary>
		/// All framework elements with or having focus must expose the FrameworkElement object
		/// so that the Tab Manager can organize them based on visibility and enabled.
		/// </summary>
		void addTabhadlerElement (object element);

		/// <summary>
		/// An interface to support SolidWorks Units Conversion
		/// </summary>
		IUnitsConversion UnitsConversion { get; }

		/// <summary>
		/// An interface to access the SolidWorks environment
		/// </summary>
		IEnvironmentCoupler EnvironmentCoupler { get; }

		/// <summary>
		/// Gives access to the settings coupler, which persists command options.
		/// </summary>
		ISettingsCoupler SettingsCoupler { get; }

		/// <summary>
		/// An interface particularly for dispo to handle Accept and Cancel verbs
		/// </summary>
		ICmdCoupler CommandCoupler { get; }

		/// <summary>
		/// Expected to be called back from Database system interface implementation
		/// DatabaseContext.GetComponentFamilyFromComponent
		/// </summary>
		/// <param name="path">this should be a string list object, whatever is necessary to maintain since this is expected to be called twice. One to gather counts, fill stuff, maybe the second word will use the same items upon once the asynch code calls back</param>
		/// <param name="index">an index, -1 for first pass returning the count, varied for second pass of listing items requested</param>
		void getCouplerData (string path, int index, System.Collections.Generic.List<double> lststr);

		/// <summary>
		/// Interface to synchronize environment with UI, door from UI to Environment
		/// </summary>
		void TransferSettingsFromEnvironment ();

		/// <summary>
		/// Interface to synchronize environment with UI,door from Environment to UI
		/// </summary>
		void TransferSettingsToEnvironment ();

		/// <summary>
		/// Interface to synchronize environment with UI,door from Environment to UI
		/// </summary>
		void TransferSettingsFromRegistry ();


		/// <summary>
		/// Interface to synchronize environment with UI,door from Environment to UI
		/// </summary>
		void TransferSettingsToRegistry ();

		/// <summary>
		/// A call to destroy a tip and err on the side of a repaint
		/// </summary>
		bool DestroyToolTipWithRepaint ();


		/// <summary>
		/// Framework UI delegate to FindStringResources method
		/// </summary>
		FindStringResourceDelegate FindStringResource { get; set; }

		/// <summary>
		/// Framework UI delegate to FindResources method
		/// </summary>
		FindResourceObjectDelegate FindSwResource { get; set; }

        /// <summary>
        /// Framework UI delegate to destroy the current ToolTip
        /// </summary>
		DestroyToolTipDelegate DestroyToolTip { get; set; }

		/// <summary>
		/// Framework UI delegate to display a ToolTip
		/// </summary>
		DisplayToolTipDelegate DisplayToolTip { get; set; }

		/// <summary>
		/// Framework UI Delegate to display a message in a message box
		/// </summary>
		DisplayMessageBoxDelegate DisplayMessageBox { get; set; }

		/// <summary>
		/// The UI's ability to provide ressources to internalize strings to be
		/// displayed or partially displayed
		/// </summary>
        string UiString(string key);

		/// <summary>
		/// Entry point for notification of selected items in the selection list box
		/// Called from Dispositioner.SelectSelectionHandlerWindow
		/// </summary>
		void OnSelectItemsInListBox(SelectionHandleList_c selectedList);

		/// <summary>
		/// Used to indicate that the PropertyManager requires additional space to
		/// display the What's New.
		/// </summary>
		bool HasWhatsNew
		{
		   // HasWhatsNew is settable, so the page can claim extra space at run time.
		   get;
		   set;
		}

    }
}
