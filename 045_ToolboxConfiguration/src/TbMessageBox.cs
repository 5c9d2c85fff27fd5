using System.Windows;


namespace ToolboxConfiguration
{
    // This class is a wrapper around the custom message box that we use. Since the contents of the
    // message box are defined by a resource string, we can use this class to avoid having to load
    // the strings in the call/etc. It just makes it cleaner

    public static class TbMessageBox
    {
        /// <summary>
        /// This shows an OK box with no title set.
        /// </summary>
        public static void Show(string sMessage)
        {
            Show(sMessage, MessageBoxButton.OK);
        }

        /// <summary>
        /// The title comes from resources and the result is discarded.
        /// </summary>
        public static void Show(string sMessage, ResourceStrings eStringTitle)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            WindowMessageBox wndMess = new WindowMessageBox(MessageBoxButton.OK, sMessage);
            wndMess.Title = app.GetResourceString(eStringTitle);
            wndMess.ShowDialog();
        }

        /// <summary>
        /// Result is read after ShowDialog returns, so it reflects the button the user closed with.
        /// </summary>
        public static MessageBoxResult Show(string sMessage, 
            MessageBoxButton options)
        {
            WindowMessageBox wndMess = new WindowMessageBox(options, sMessage);
            wndMess.ShowDialog();
            return wndMess.Result;
        }

        /// <summary>
        /// The message text is looked up from resources before the box is shown.
        /// </summary>
        public static void ShowByKey(ResourceStrings eStringMessage)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            Show(app.GetResourceString(eStringMessage));
        }

        public static MessageBoxResult ShowByKey(ResourceStrings eStringMessage,
            MessageBoxButton options)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            return Show(app.GetResourceString(eStringMessage),
                options);
        }

        /// <summary>
        /// This builds its own window instead of delegating, so HelpTopicID is set before the
        /// dialog is shown.
        /// </summary>
        public static MessageBoxResult ShowByKey(ResourceStrings eStringMessage,
            MessageBoxButton options,string sHelpTopicID)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            WindowMessageBox wndMess = new WindowMessageBox(options, app.GetResourceString(eStringMessage));
            wndMess.HelpTopicID = sHelpTopicID;
            wndMess.ShowDialog();
            return wndMess.Result;
        }

        /// <summary>
        /// Both message and title are looked up from resources.
        /// </summary>
        public static void ShowByKey(ResourceStrings eStringMessage,
        ResourceStrings eStringTitle)
        {
            tbConfigureApp app = Application.Current as tbConfigureApp;
            Show(app.GetResourceString(eStringMessage),eStringTitle);
        }
    }
}
