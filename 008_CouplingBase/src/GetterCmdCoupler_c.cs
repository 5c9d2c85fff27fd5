/*
 * Wraps one native getter command pointer as an ICmdCoupler. Apart from InitSelections, which
 * calls into that command, every member is a fixed default: lifecycle calls return true, queries
 * return false or null, and setters and notifications do nothing. Derived couplers override only
 * what they need.
 */
using System;
using IxreLor;

using CmdInterface;

namespace CouplingBase
{
    /// <summary>
    /// Coupling base class for derived, stock command couplers.
    /// </summary>
    public class GetterCmdCoupler_c : ICmdCoupler
    {

        #region PRIVATE_MEMBERS
        private unsafe GetterCmdBase_c* m_getterCmd;

        #endregion // PRIVATE_MEMBERS

        #region PUBLIC_METHODS

        public unsafe GetterCmdCoupler_c(
             GetterCmdBase_c* getterCmd
            )
        {
            // Stored without any check, so the pointer must be non-null before InitSelections is
            // called.
            m_getterCmd = getterCmd;
        }
        #endregion //PUBLIC_METHODS

        #region INTERFACE_IMPLEMENTATION
        public virtual bool Run()
        {
            return true;
        }
        public virtual bool Done() 
        { 
            return true; 
        }
        public virtual bool Abort() 
        { 
            return true; 
        }
        public virtual bool Cancel() 
        { 
            return true;
        }

        public virtual void Record(DataPacket_c packet) 
        {
        }
        public virtual void Modified()
        {
        }

        public virtual void OnExternalCancel()
        {
        }
        public virtual unsafe void InitSelections()
        {
            // The only member here that reaches native code; KeepAlive holds the coupler reachable
            // until the call returns.
            m_getterCmd->InitializeSelections(
                );
            GC.KeepAlive(this);
        }

        public virtual void ReInitUndo() { }
        public virtual bool PinDownDone(int count)
        {
            return true;
        }

        public virtual void OnEditFeatureComments() { }
        public virtual void OnDeleteFeatureComments() { }
        public virtual bool hasFeatureComments()
        {
            return false;
        }
        public virtual string getFeatureComments()
        {
            return null;
        }
        #endregion // INTERFACE_IMPLEMENTATION

        #region INTERFACE_IMPLEMENTATIONS_OF_ICommandCoupler

        /// <summary>
        /// Always reports false and discards assignments, whereas CmdCoupler_c forwards this flag
        /// to its native commands.
        /// </summary>
        public virtual bool SuppressEscapeHandler { 
            get { 
                return false; 
            }
            set { }
        }

        public unsafe GetterCmdBase_c* GetterCmd
        {
            get
            {
                return m_getterCmd;
            }
            // A public setter lets the wrapped command be swapped after construction;
            // InitSelections then uses whichever pointer is current.
            set
            {
                m_getterCmd = value;
            }
        }
        /// <summary>
        /// There is no flyout window here, so pin state always reads false and cannot be changed.
        /// </summary>
        public virtual bool PinState {
           get 
            {
                return false;
            }
            set { } 
        }
        public virtual void SetDefaultPrompt(string message) { }
        public virtual void DisplayHelp() { }
        public virtual void openFlyoutFMTree() { }
        public virtual void SetConfirmationCursor(){}

        /// <summary>
        /// Because this is false, callers have no reason to invoke DisplayWhatsNew, which does
        /// nothing anyway.
        /// </summary>
        public virtual bool RequiresWhatsNew { get { return false; } }
        public virtual void DisplayWhatsNew() { }
        public virtual void setFeatureForFeatUnDoObj(CoreFeature_c featIn){}
        public virtual void cleanCreateUndoObject() { }

        public virtual void setDragging(bool drag) { }

        public virtual void createOnScreenWnd(double x, double y, CoreWrapper_w wrapper)
        {

        }

        public virtual void setOnScreenWndPos(double x, double y)
        {

        }

        public virtual void destroyOnScreenWnd()
        {

        }

        public virtual void setOnScreenWndVisibility(bool visible)
        {

        }

        public virtual void updateManipulatorStrings()
        {

        }

        public virtual void SetManipulatorCoupler(IManipulatorCoupler manipCoupler)
        {

        }

        public virtual bool IsConvertSolidCmdCoupler()
        {
            return false;
        }
        #endregion // INTERFACE_IMPLEMENTATIONS_OF_ICommandCoupler
    }
}
