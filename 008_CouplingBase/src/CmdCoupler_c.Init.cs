using System;
using CmdInterface;
using CoreInterface;
using IxreLor;
using OperationBase;

namespace CouplingBase
{
    /// <summary>
    /// The start of a command and the defaults of the steps the dispositioner drives.
    /// </summary>
    public abstract partial class CmdCoupler_c
    {
        private bool m_suppressEscape;

        /// <summary>
        /// The command is finished: the block state pushed at Init is popped.
        /// </summary>
        public virtual bool Done()
        {
            PopBlockState();
            return true;
        }

        public virtual void Modified() { }
        public virtual void SetDefaultPrompt(string message) { }
        public virtual void DisplayHelp() { }
        public virtual bool RequiresWhatsNew { get { return false; } }
        public virtual void DisplayWhatsNew() { }
        public virtual void setDragging(bool drag) { }

        /// <summary>
        /// Starts the command for the host: keeps its native command, getter, document and view and
        /// the selections coupler the host made for its getter (none for a command without
        /// selections), sets up the getter, mouse and graphics couplers, blocks the host, and has the
        /// user interface manager build the operation, user interface and window that the context
        /// names. A null context keeps the one the coupler was made with.
        /// </summary>
        public unsafe virtual void Init(CmdContext_c context, CouplingCmdBase_c* baseCmd, GetterCmdBase_c* getterCmd,
            SelectionsCoupler_c selections, uiBaseDoc_c* baseDoc, uiModelView_c* modelView,
            ResourceCoupler_c resCplr, CoreComponent_c coreComp)
        {
            if (context != null)
                m_commandContext = context;
            m_baseCmd = baseCmd;
            m_getterCmd = getterCmd;
            m_baseDoc = baseDoc;
            m_modelView = modelView;
            m_getterCmdCoupler = new GetterCmdCoupler_c(getterCmd);
            m_selectionsCoupler = selections;
            if (selections != null)
                selections.BaseDoc = baseDoc;
            m_mouseCoupler = new MouseCoupler_c();
            InitGraphics(modelView);
            PushBlockState();

            object operation, ui, window;
            UserInterfaceManager.CreateUserInterface(m_commandContext, OperationArguments(coreComp),
                m_selectionsCoupler, new EnvironmentCoupler_c(), resCplr, WindowFactory(resCplr),
                out operation, out ui, out window);
            AttachUserInterface(operation as OperationBase_c, ui, window);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// What the operation is built with: this command, its graphics and selections, and the
        /// component it works in.
        /// </summary>
        protected virtual object[] OperationArguments(CoreComponent_c coreComp)
        {
            return new object[] { this, m_graphicsCoupler, m_selectionsCoupler, coreComp };
        }

        /// <summary>
        /// Builds the window over a user interface; null lets the manager build the context's window.
        /// </summary>
        protected virtual Func<object, object> WindowFactory(ResourceCoupler_c resCplr)
        {
            return null;
        }

        /// <summary>
        /// Joins what the manager built: the operation talks to the user interface, the selections
        /// and mouse go to the user interface, and a page window is hosted in the command's flyout.
        /// </summary>
        protected virtual void AttachUserInterface(OperationBase_c operation, object ui, object window)
        {
            m_uiInterface = ui as IUserInterface;
            if (operation != null)
                operation.UserInterface = m_uiInterface;
            if (m_selectionsCoupler != null)
                m_selectionsCoupler.SelectionUserInterface = ui as ISelectionsInterface;
            m_mouseCoupler.MouseInterface = ui as IMouseInterface;
            if (window != null)
                HostWindow(window);
        }

        // Kept apart so that a command without a window never loads the page types.
        private void HostWindow(object window)
        {
            DveSupport.DVEPage_c page = window as DveSupport.DVEPage_c;
            if (page != null)
                m_xamlWnd = new WPFSupport.WPFDve_c(page);
        }
    }
}
