using System;

using IxreLor;
using CmdInterface;
using OperationBase;
using CouplingBase;


namespace APICoupler
{
    /// <summary>
    /// To be derived by apiFeatureCommand classes. 
    /// Generic non-functional interaction between Native and API 
    /// CommandCoupler. The API derived class will overide specific 
    /// functionality to be provided 
    /// </summary>
    public class apiFeatureCommand_c : IFeatureCmdCoupler
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public apiFeatureCommand_c()
        { }

        /// <summary>
        /// Run not used by API
        /// </summary>
        public virtual Boolean Run() { return false; }
        
        /// <summary>
        /// Done not used by API
        /// </summary>
        public virtual Boolean Done() { return false; }

        /// <summary>
        /// PinDownDone not used by API
        /// </summary>
        public virtual Boolean PinDownDone(System.Int32 count) { return false; }

        /// <summary>
        /// Cancel
        /// </summary>
        public virtual Boolean Cancel() { return false; }

        /// <summary>
        /// Abort
        /// </summary>
        public virtual Boolean Abort() { return false; }
        
        /// <summary>
        /// OnExternalCancel
        /// </summary>
        public virtual void OnExternalCancel() { }

        /// <summary>
        /// InitSelections not used by API
        /// </summary>
        public virtual void InitSelections() { }

        /// <summary>
        /// ReInitUndo not used by API
        /// </summary>
        public virtual void ReInitUndo() { }

        /// <summary>
        /// SetConfirmationCursor not used by API
        /// </summary>
        public virtual void SetConfirmationCursor() { }

        /// <summary>
        /// SetDefaultPrompt not used by API
        /// </summary>
        public virtual void SetDefaultPrompt(System.String message) { }

        /// <summary>
        /// DisplayHelp not used by API
        /// </summary>
        public virtual void DisplayHelp() { }

        /// <summary>
        /// openFlyoutFMTree not used by API
        /// </summary>
        public virtual void openFlyoutFMTree() { }

        /// <summary>
        /// SuppressEscapeHandler property.
        /// </summary>
        public virtual Boolean SuppressEscapeHandler
        {
            // The getter always reports false and the setter discards the value, so the escape
            // handler is never suppressed for API callers.
            get { return false; }
            set { }
        }

        /// <summary>
        /// PinState property. 
        /// </summary>
        public virtual Boolean PinState
        {
            // Reads as unpinned whatever was assigned; the setter keeps no state, so a later read
            // never reflects an earlier write.
            get { return false; }
            set { }
        }
        
        /// <summary>
        /// Modified not used by API
        /// </summary>
        public virtual void Modified() { }

        /// <summary>
        /// Record not used by API
        /// </summary>
        public virtual void Record(DataPacket_c packet) { }
        
        /// <summary>
        /// ModelFeature property
        /// </summary>
        public virtual CoreFeature_c ModelFeature
        {
            // Write-only and ignored: the assigned feature is not stored, so nothing here can hand
            // it back or act on it.
            set { }
        }

        
        /// <summary>
        /// RequiresWhatsNew not currently required by API
        /// </summary>
        public virtual Boolean RequiresWhatsNew
        {
            // Always false, so DisplayWhatsNew is not expected to be reached through this coupler.
            get { return false; }
        }

        /// <summary>
        /// DisplayWhatsNew not required by API
        /// </summary>
        public virtual void DisplayWhatsNew() { }


        /// <summary>
        /// setFeatureForFeatUnDoObj not used by API
        /// </summary>
        public virtual void setFeatureForFeatUnDoObj(CoreFeature_c featIn) { }

        /// <summary>
        /// cleanCreateUndoObject not required by API
        /// </summary>
        public virtual void cleanCreateUndoObject() { }

        /// <summary>
        /// setDragging
        /// </summary>
        public virtual void setDragging(System.Boolean drag) { }

        /// <summary>
        /// createOnScreenWnd not required by API
        /// </summary>
        public virtual void createOnScreenWnd(double x, 
                                              double y, 
                                              CoreWrapper_w wrapper)
        { }

        /// <summary>
        /// setOnScreenWndPos not required by API
        /// </summary>
        public virtual void setOnScreenWndPos(double x,double y)
        { }
        
        /// <summary>
        /// destroyOnScreenWnd not required by API
        /// </summary>
        public virtual void destroyOnScreenWnd()
        { }

        /// <summary>
        /// updateManipulatorStrings not required by API
        /// </summary>
        public virtual void updateManipulatorStrings()
        { }
        
        /// <summary>
        /// setOnScreenWndVisibility not required by API
        /// </summary>
        public virtual void setOnScreenWndVisibility(System.Boolean visible)
        { }

         /// <summary>
        /// IsConvertSolidCmdCoupler
        /// </summary>
        public virtual bool IsConvertSolidCmdCoupler()
        { return false; }

        /// <summary>
        /// SetManipulatorCoupler not required by API
        /// </summary>
        public virtual void SetManipulatorCoupler(IManipulatorCoupler manipCoupler)
        { }

        /// <summary>
        /// OnEditFeatureComments not required by API
        /// </summary>
        public virtual void OnEditFeatureComments()
        { }

        /// <summary>
        /// OnDeleteFeatureComments not required by API
        /// </summary>
        public virtual void OnDeleteFeatureComments()
        { }

        /// <summary>
        /// hasFeatureComments not required by API
        /// </summary>
        public virtual bool hasFeatureComments()
        { return false; }

        /// <summary>
        /// getFeatureComments not required by API
        /// </summary>
        public virtual string getFeatureComments()
        { return null; }
    }
}
