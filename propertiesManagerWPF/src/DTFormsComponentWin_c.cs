using System.ComponentModel;
using System.Windows;
using CmdInterface;
using CoreInterface;
using propertiesManagerWPF.recursiverunner;
using UiBase;

namespace propertiesManagerWPF.recursiverunner
{
    /// <summary>
    /// The rule solver the design-table forms window works with.
    /// </summary>
    public interface IRuleSolver
    {
    }
}

namespace propertiesManagerWPF
{
    /// <summary>
    /// The kind of command a design-table forms window serves.
    /// </summary>
    public enum eCommandType
    {
        kCT_MSC
    }

    /// <summary>
    /// The property window of a design-table forms component, over the component's XML, file,
    /// design-table and rule-solver couplers. Closed by the user (escape or its close box), it
    /// cancels the command; the command closes it with destroyClose set.
    /// </summary>
    public class DTFormsComponentWin_c : Window
    {
        private UserInterface_c m_ui;
        private IWpfRes m_res;
        private eCommandType m_commandType;
        private IContentXml m_contentXml;
        private IContentFile m_contentFile;
        private IContentDT m_contentDT;
        private IRuleSolver m_ruleSolver;

        public DTFormsComponentWin_c(UserInterface_c ui, IWpfRes res, eCommandType commandType, IContentXml contentXml,
            IContentFile contentFile, IContentDT contentDT, IRuleSolver ruleSolver)
        {
            m_ui = ui;
            m_res = res;
            m_commandType = commandType;
            m_contentXml = contentXml;
            m_contentFile = contentFile;
            m_contentDT = contentDT;
            m_ruleSolver = ruleSolver;
            DataContext = ui;
        }

        /// <summary>
        /// Set by the command when it closes the window itself.
        /// </summary>
        public bool destroyClose { get; set; }

        /// <summary>
        /// Set once the window has started closing.
        /// </summary>
        public bool isClosing { get; private set; }

        protected override void OnClosing(CancelEventArgs e)
        {
            isClosing = true;
            base.OnClosing(e);
            if (!destroyClose && m_ui != null)
                m_ui.OnExternalCancel();
        }
    }
}
