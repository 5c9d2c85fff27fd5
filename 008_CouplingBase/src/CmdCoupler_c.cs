/*
 * Supplies the shared base behaviour for command couplers. It holds native pointers to the
 * document, model view, command, getter command and getter mode, plus managed getter-command,
 * selections, mouse and graphics couplers, and exposes them through accessors. Most interface
 * members are defaults returning true, false or null, left for derived couplers to override. The
 * RMB-option, chain-select, pin and edit-sketch properties keep a managed copy and mirror it into
 * the xaml flyout window when one is attached. Calls that reach native code or the flyout end with
 * GC.KeepAlive, so the coupler stays reachable until those calls return.
 */
using System;
using CmdInterface;
using IxreLor;
using WPFSupport;

namespace CouplingBase
{
    /// <summary>
    /// Coupling base class for derived, stock command couplers.
    /// </summary>
    public  abstract partial class CmdCoupler_c : ICmdCoupler
    {

        #region PROTECTED_MEMBERS
        /// <summary>
        /// Raw native pointers that are only read and dereferenced here, so whoever assigns them
        /// must keep the pointed-to objects alive while the coupler runs.
        /// </summary>
        protected unsafe uiBaseDoc_c* m_baseDoc;
        protected unsafe uiModelView_c* m_modelView;
        /// <summary>
        /// m_baseCmd receives the block-state and suppress-escape calls; m_getterCmd receives
        /// suppress-escape and InitializeSelections.
        /// </summary>
        protected unsafe CouplingCmdBase_c* m_baseCmd;
        protected unsafe GetterCmdBase_c* m_getterCmd;
        protected unsafe GetterModeBase_c* m_getterMode;

        protected GetterCmdCoupler_c m_getterCmdCoupler;
        protected SelectionsCoupler_c m_selectionsCoupler;
        protected MouseCoupler_c m_mouseCoupler;
        protected IUserInterface m_uiInterface;
        /// <summary>
        /// Replaced both by InitGraphics and by the public GraphicsCoupler setter, so whichever
        /// runs last wins.
        /// </summary>
        protected IGraphicsCoupler m_graphicsCoupler;
        protected CmdContext_c m_commandContext;
        /// <summary>
        /// The getters for the RMB options read these copies, so they report the last value set
        /// even when no flyout window is attached.
        /// </summary>
        protected bool m_wantSelectTangencyRMBOption;
        protected bool m_wantSelectLoopRMBOption;
        protected bool m_wantSelectMidPointRMBOption;
        /// <summary>
        /// Kept as an int and passed to the flyout unchanged; its meaning is left to WPFDve_c.
        /// </summary>
        protected int m_wantChainSelect;
        protected int m_orgLenSigDigits;
        protected int m_orgAngSigDigits;
        protected bool m_bIsRunningEditSketch;

        protected WPFSupport.WPFDve_c m_xamlWnd;// Holds the hard form management
                          // container of xaml flyout, 
                          // null if the command is
                          // not hardformed on a xaml
                          // object
        protected unsafe virtual void PushBlockState()
        {
            // With no native command attached this is a no-op, which lets Abort and
            // OnExternalCancel run before a command exists.
            if (m_baseCmd != null)
                m_baseCmd->PushBlockState();
        }

        protected unsafe virtual void PopBlockState()
        {
            if (m_baseCmd != null)
                m_baseCmd->PopBlockState();
        }
        #endregion //PROTECTED_MEMBERS

        #region INTERFACE_IMPLEMENTATIONS

        public virtual bool Run()
        { 
            return true;
        }
        /// <summary>
        /// Abort pops the native block state while Cancel below does not, so the two exits leave
        /// the native block-state stack differently.
        /// </summary>
        public virtual bool Abort() 
        {
            PopBlockState();
            return true; 
        }
        public virtual bool Cancel() 
        {
            return true; 
        }

        public virtual void Record(DataPacket_c packet) 
        { 
        }
        /// <summary>
        /// An external cancel unwinds the block state the same way Abort does.
        /// </summary>
        public virtual void OnExternalCancel()
        {
            PopBlockState();
        }
        public virtual bool PinDownDone(int count)
        {
            return true;
        }
        public virtual void ReInitUndo() { }
        public virtual bool IsConvertSolidCmdCoupler()
        {
            return false;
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

        public virtual CoreFeature_c ModelFeature { get { return null; }
            set { } }

        public virtual Request_c Request { get { return null; } }
        #endregion // INTERFACE_IMPLEMENTATIONS

        #region INTERFACE_IMPLEMENTATIONS_OF_ICommandCoupler

        public virtual unsafe bool SuppressEscapeHandler
        {
            get { return m_suppressEscape; }
            // Writes the managed flag first, then forwards it to the base command and then to the
            // getter command; both pointers are dereferenced, so both must be set before this is
            // assigned.
            set
            {
                m_suppressEscape = value;
                m_baseCmd->SetSuppressEscape(value);
                m_getterCmd->SetSuppressEscape(value);

                // Keeps this coupler reachable until the native calls above have returned, so it
                // cannot be finalized mid-call.
                GC.KeepAlive(this);
            }
        }
        public virtual void openFlyoutFMTree()
        {
            // Without an attached flyout window the call does nothing.
            if (m_xamlWnd != null)
            {
                m_xamlWnd.OnTitlePanelClicked();
            }
            GC.KeepAlive(this);
        }

        public virtual unsafe GetterModeBase_c* CreateGetterMode()
        {
            return null;
        }

        public virtual bool PinState
        {
            // With no flyout window the value is dropped rather than stored, so the getter then
            // reports false.
            set
            {
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.setPinned(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                // Short-circuit returns false when no window is attached, without calling
                // getPinned.
                bool retVal = m_xamlWnd != null && m_xamlWnd.getPinned();
                GC.KeepAlive(this);
                return retVal;
            }
        }

        public bool WantSelectTangencyInRMBOptions
        {
            set
            {
                // Pattern shared by the following option setters: store the copy first, then push
                // it to the flyout only if one exists.
                m_wantSelectTangencyRMBOption = value;
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.wantSelectTangencyInRMBOptions(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                return m_wantSelectTangencyRMBOption;
            }
        }

        public bool WantSelectLoopInRMBOptions
        {
            set
            {
                m_wantSelectLoopRMBOption = value;
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.wantSelectLoopInRMBOptions(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                return m_wantSelectLoopRMBOption;
            }
        }

        public bool WantSelectMidPointInRMBOptions
        {
            set
            {
                m_wantSelectMidPointRMBOption = value;
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.wantSelectMidPointInRMBOptions(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                return m_wantSelectMidPointRMBOption;
            }
        }

        public int WantChainSelect
        {
            set
            {
                m_wantChainSelect = value;
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.wantChainSelect(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                return m_wantChainSelect;
            }
         }

        public bool IsRunningEditSketchCmd
        {
            set
            {
                m_bIsRunningEditSketch = value;
                if (m_xamlWnd != null)
                {
                    m_xamlWnd.setIsRunningEditSketch(value);
                }
                GC.KeepAlive(this);
            }
            get
            {
                return m_bIsRunningEditSketch;
            }
        }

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

        #endregion // INTERFACE_IMPLEMENTATIONS_OF_ICommandCoupler

        #region PROTECTED_METHODS

        /// <summary>
        /// Attaching or clearing the flyout here decides whether the option setters, PinState and
        /// EnableButton reach a window or only store or return defaults.
        /// </summary>
        protected WPFDve_c WPFDveControl
        {
            get
            {
                return m_xamlWnd;
            }

            set
            {
                m_xamlWnd = value;
            }
        }

        protected MouseCoupler_c MouseCoupler
        {
            get
            {
                return m_mouseCoupler;
            }
        }
        protected virtual void InitUndo() { }
        protected virtual void InitRedo() { }
        /// <summary>
        /// Replaces any current graphics coupler with a default one whose display calls all do
        /// nothing; modelView is passed in but not kept by that coupler.
        /// </summary>
        protected virtual unsafe void InitGraphics(
            uiModelView_c* modelView /* in */
            )
        {
            m_graphicsCoupler = new DefaultGraphicsCoupler_c(modelView);
        }
        /// <summary>
        /// Sets the model view cursor, then resets the application cursor, in that order;
        /// m_modelView must be set.
        /// </summary>
        public virtual unsafe void SetConfirmationCursor()
        {
            m_modelView->SetMouseCursor();
            m_modelView->ResetApplicationMouseCursor();
            GC.KeepAlive(this);
        }
        public virtual unsafe void InitSelections()
        {
            // Same call GetterCmdCoupler_c.InitSelections makes, but through this coupler's own
            // m_getterCmd pointer.
            m_getterCmd->InitializeSelections(
                );
            GC.KeepAlive(this);
        }

        #endregion // PROTECTED_METHODS
        #region INTERFACE_ACCESSORS
        public IUserInterface UserInterface
        {
            get
            {
                return m_uiInterface;
            }
            set
            {
                m_uiInterface = value;
            }
        }
        public SelectionsCoupler_c SelectionsCoupler
        {
            get
            {
                return m_selectionsCoupler;
            }
        }
        public IGraphicsCoupler GraphicsCoupler
        {
            get
            {
                return m_graphicsCoupler;
            }
            set
            {
                m_graphicsCoupler = value;
            }
        }
        public unsafe uiBaseDoc_c* BaseDoc
        {
            get
            {
                return m_baseDoc;
            }
        }
        public unsafe uiModelView_c* ModelView
        {
            get
            {
                return m_modelView;
            }
        }
        public unsafe CouplingCmdBase_c* CouplingCmdBase
        {
            get
            {
                return m_baseCmd;
            }
        }
        public CmdContext_c CommandContext
        {
            get
            {
                return m_commandContext;
            }
        }
        public GetterCmdCoupler_c GetterCmd
        {
            get
            {
                return m_getterCmdCoupler;
            }
        }
        #endregion //INTERFACE_ACCESSORS

        #region INTERFACE_PIECES

        public bool EnableButton(int buttonTypeIn, bool enable)
        {
            bool retVal = false;
            // Reads the field once into a local so the null check and the call use the same
            // window.
            WPFDve_c dialog = m_xamlWnd;
            if (dialog != null)
            {
                // Returns whatever the flyout reports; with no flyout the result stays false, so
                // callers cannot tell a missing window from a refused button.
                retVal = dialog.EnableButton(buttonTypeIn, enable);
                GC.KeepAlive(this);
            }
            else
            {
                GC.KeepAlive(this);
            }

            return retVal;
        }
        /// <summary>
        ///  Set the Feature for Undo do object, necessary for commands that implement IFeatureCoupling interface.
        /// </summary>
        public virtual void setFeatureForFeatUnDoObj(CoreFeature_c featIn) { }
        /// <summary>
        /// Default does nothing; paired with setFeatureForFeatUnDoObj for couplers that manage an
        /// undo object.
        /// </summary>
        public virtual void cleanCreateUndoObject() { }
        #endregion // INTERFACE_PIECES
    }
}
