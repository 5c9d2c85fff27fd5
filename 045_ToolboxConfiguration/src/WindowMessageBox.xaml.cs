/*
 * Shows a custom modal message box whose buttons and captions follow a MessageBoxButton choice,
 * with an optional help button. The constructor stores the message, title and button mode.
 * OnSourceInitialized lays out the buttons when the window handle is created, so HelpTopicID must
 * be set before the window is shown for the help button to appear. Each click handler maps the
 * pressed button to a MessageBoxResult in _result and closes the window. The caller then reads
 * Result.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for WindowMessageBox.xaml
    /// </summary>
    public partial class WindowMessageBox : Window
    {
        MessageBoxButton                _options;
        string                          _message;
        string                          _title;
        string                          _help_topic;
        /// <summary>
        /// Starts as Cancel, so closing through onCloseWindow, or any path that sets nothing,
        /// reports Cancel.
        /// </summary>
        MessageBoxResult                _result;

        /// <summary>
        /// Uses the resource title, and makes App.MainWindow the owner unless the main window is
        /// itself a WindowMessageBox.
        /// </summary>
        public WindowMessageBox(MessageBoxButton options, string sMessage)
        {
            this.InitializeComponent();

            this._result        = MessageBoxResult.Cancel;
            this._options       = options;
            this._message       = sMessage;
            this._title         = App.GetResourceString(ResourceStrings.msgBoxTitle);

            if (!(App.MainWindow is WindowMessageBox))
                this.Owner = App.MainWindow;
        }
        public WindowMessageBox(MessageBoxButton options, string sMessage,string sTitle)
        {
            this.InitializeComponent();

            _result             = MessageBoxResult.Cancel;
            _options            = options;
            _message            = sMessage;
            _title              = sTitle;

            if (!(App.MainWindow is WindowMessageBox))
                this.Owner = App.MainWindow;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Turns the literal four-character sequence backslash, r, backslash, n into a real
            // line break, so a message "A\r\nB" stored with escaped characters shows as two lines.
            if (_message.Contains("\\r\\n") == true)
                _message = _message.Replace("\\r\\n", Environment.NewLine);
            this.label1.Text = _message;
            this.Title = _title;

            switch (this._options)
            {
                case MessageBoxButton.OK:
                // Any other value falls back to the single-OK layout.
                default:
                    {
                        this.button1.Content = App.GetResourceString(ResourceStrings.buttonOk);
                        this.button1.IsDefault = true;
                        button1.Focus();
                        // The lone OK button is both default and cancel, so Enter and Esc each
                        // click it and yield OK.
                        this.button1.IsCancel = true;
                    }
                    break;

                case MessageBoxButton.OKCancel:
                    {
                        this.button1.Content = App.GetResourceString(ResourceStrings.buttonOk);
                        this.button1.IsDefault = true;
                        this.button1.Focus();
                        this.button2.Content = App.GetResourceString(ResourceStrings.buttonCancel);
                        this.button2.IsCancel = true;
                        this.button2.Visibility = Visibility.Visible;
                    }
                    break;

                case MessageBoxButton.YesNoCancel:
                    {
                        this.button1.Content = App.GetResourceString(ResourceStrings.buttonYes);
                        this.button1.IsDefault = true;
                        this.button1.Focus();
                        this.button2.Content = App.GetResourceString(ResourceStrings.buttonNo);
                        // The No button is neither default nor cancel; Esc goes to button3 and so
                        // to Cancel.
                        this.button3.Content = App.GetResourceString(ResourceStrings.buttonCancel);
                        this.button3.IsCancel = true;
                        this.button2.Visibility = Visibility.Visible;
                        this.button3.Visibility = Visibility.Visible;
                    }
                    break;

                case MessageBoxButton.YesNo:
                    {
                        this.button1.Content = App.GetResourceString(ResourceStrings.buttonYes);
                        this.button1.IsDefault = true;
                        this.button1.Focus();
                        this.button2.Content = App.GetResourceString(ResourceStrings.buttonNo);
                        this.button2.IsCancel = true;
                        this.button2.Visibility = Visibility.Visible;
                    }
                    break;
            }

            // Help is offered only when HelpTopicID holds a non-empty topic at this point.
            if (string.IsNullOrEmpty(_help_topic) == false)
            {
                button4.Content = App.GetResourceString(ResourceStrings.ttHelp);
                button4.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Maps button1 to OK in the OK and OKCancel modes and to Yes in the two Yes/No modes, then
        /// closes.
        /// </summary>
        private void OnClickButton1(object sender, RoutedEventArgs e)
        {
            switch (this._options)
            {
                case MessageBoxButton.OK:
                case MessageBoxButton.OKCancel:
                    this._result = MessageBoxResult.OK;
                    break;

                case MessageBoxButton.YesNoCancel:
                case MessageBoxButton.YesNo:
                    this._result = MessageBoxResult.Yes;
                    break;
            }
            this.Close();
        }
        /// <summary>
        /// button2 means Cancel in OKCancel mode and No in YesNo and YesNoCancel; in OK mode it
        /// leaves _result unchanged.
        /// </summary>
        private void OnClickButton2(object sender, RoutedEventArgs e)
        {
            switch (this._options)
            {
                case MessageBoxButton.OKCancel:
                    this._result = MessageBoxResult.Cancel;
                    break;

                case MessageBoxButton.YesNoCancel:
                case MessageBoxButton.YesNo:
                    this._result = MessageBoxResult.No;
                    break;
            }
            this.Close();
        }
        /// <summary>
        /// button3 is shown only in YesNoCancel mode, where it always means Cancel.
        /// </summary>
        private void OnClickButton3(object sender, RoutedEventArgs e)
        {
            this._result = MessageBoxResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// Opens help for the stored topic without closing the window or changing the result.
        /// </summary>
        private void OnClickButton4(object sender, RoutedEventArgs e)
        {
            App.ShowHelp(_help_topic);
        }

        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }
        /// <summary>
        /// Closing here leaves _result as it was, normally its initial Cancel.
        /// </summary>
        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Null if the running Application is not a tbConfigureApp, since the cast uses as.
        /// </summary>
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
        /// <summary>
        /// Read after ShowDialog returns; it holds Cancel until a button handler sets it.
        /// </summary>
        public MessageBoxResult Result
        {
            get { return this._result; }
        }
        public string HelpTopicID
        {
            get { return this._help_topic; }
            set { this._help_topic = value; }
        }
    }
}
