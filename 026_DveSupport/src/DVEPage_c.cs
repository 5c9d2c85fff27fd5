/*
 * Hosts a WPF page whose controls are bound to a UserInterface_c object and its binding nodes. The
 * constructor sets the data context and resources and hands this page's tooltip, message box and
 * resource-lookup methods to the Ui as callbacks. InitUi must run once the content exists. It
 * walks the logical tree to wire every control to its binding node and event handlers, and each
 * button to a same-named public method on the Ui found by reflection. It then applies environment
 * colors and the optional What's New button and comments panel. ParentHwnd hosts the page in a
 * native child window, and Close detaches and hides the content. At most one tooltip bubble is
 * tracked per page, while the last applied theme ID is static and shared by all pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using WPFRes;
using Controls;
using CoreInterface;
using CmdInterface;
using UiBase;
namespace DveSupport
{
    public class DVEPage_c : Page
    {
        /// <summary>
        /// Resource provider, used for the resource dictionary, load timing, the main window handle
        /// and tooltip bubbles.
        /// </summary>
        private IWpfRes m_iRes;
		/// <summary>
		/// Native window hosting this page; it is created anew by each set of ParentHwnd.
		/// </summary>
		private HwndSource m_source;
        private UserInterface_c m_ui;
        /// <summary>
        /// The one tooltip bubble this page tracks: DisplayToolTip closes the old one before
        /// creating another, DestroyToolTip closes it and drops it, and ClearToolTip only drops the
        /// reference.
        /// </summary>
        private ToolTipBubble_c m_toolTip;
        private bool hasWhatsNew;
        /// <summary>
        /// Static, so it is shared by every page: -1 makes the first InitColors apply the theme
        /// brushes, and after that they are reapplied only when the environment reports a different
        /// theme ID.
        /// </summary>
        private static int m_ActiveTheme = -1;
        /// <summary>
        /// Text of Title_Bar_Block, captured when that label is connected.
        /// </summary>
        private string m_pageTitle;

        /// <summary>
        /// Leaves m_ui null, so anything that goes through Ui needs the other constructor.
        /// </summary>
        public DVEPage_c()
		{

		}

		/// <summary>
		/// Requires non-null uiObj and iRes: the page's data context becomes the Ui, and the
		/// callbacks set below route the Ui's tooltip, message box and resource requests back to
		/// this page.
		/// </summary>
		public DVEPage_c(UserInterface_c uiObj, IWpfRes iRes)
		{
            m_ui = uiObj;
            m_iRes = iRes;
            DataContext = m_ui;
            // Stays hidden until InitUi has connected controls and loaded resources.
            Visibility = Visibility.Hidden;

            // Reuses the provider's dictionary when it has one; otherwise DveResourceLoader_c
            // loads resources onto this page, timed under the "LoadResources" timer.
            if (iRes.Dictionary != null)
            {
                Resources = iRes.Dictionary;
            }
            else
            {
                iRes.IncrementalTimerStartHelper("LoadResources");
                new DveResourceLoader_c(this, iRes);
                iRes.IncrementalTimerPauseHelper("LoadResources");
            }
            Ui.DestroyToolTip = DestroyToolTip;
            Ui.DisplayToolTip = DisplayToolTip;
            Ui.DisplayMessageBox = DisplayMessageBox;
            Ui.FindStringResource = FindStringResource;
            Ui.FindSwResource = FindSwResource;
		}
        /// <summary>
        /// Order matters: controls are connected to their binding nodes before Ui.LoadResources,
        /// and the page is shown before colors are applied. Handlers are added with +=, so each
        /// call attaches another copy.
        /// </summary>
        public virtual void InitUi()
        {
            TraverseLogicalTree(this);
            Ui.LoadResources();
            Visibility = Visibility.Visible;
            InitColors();
            InitDragDrop();
            ConnectWhatsNew();
            updateDVEControlsForFeatureComments();
            KeyDown += new System.Windows.Input.KeyEventHandler(DVEPage_KeyDown);
            MouseLeftButtonDown += new MouseButtonEventHandler(DVEPage_MouseLeftButtonDown);
            MouseRightButtonDown += new MouseButtonEventHandler(DVEPage_MouseRightButtonDown);
        }

        /// <summary>
        /// A left or right click anywhere on the page dismisses the current tooltip through the Ui.
        /// </summary>
        void DVEPage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Ui.DestroyToolTipWithRepaint();
        }

        void DVEPage_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            Ui.DestroyToolTipWithRepaint();
        }

        /// <summary>
        /// Does something only when the coupler asks for What's New and the page has a StackPanel
        /// named HelpStack. The added button uses the PMButtonWhatsNew style only if that resource
        /// is a Style, and HasWhatsNew is set only when the button was actually added.
        /// </summary>
        public void ConnectWhatsNew()
        {
            if (m_ui.CommandCoupler.RequiresWhatsNew)
            {
                object o = FindName("HelpStack");
                if (o != null && o is System.Windows.Controls.StackPanel)
                {
                    System.Windows.Controls.StackPanel panel = o as System.Windows.Controls.StackPanel;
                    Button button = new Button();
                    button.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                    object objStyle = m_ui.FindSwResource("PMButtonWhatsNew");
                    if (objStyle != null && objStyle is System.Windows.Style)
                    {
                        button.Style = objStyle as System.Windows.Style;
                    }
                    button.ToolTip = m_ui.FindStringResource("WhatsNew_Button");
                    button.Click += new System.Windows.RoutedEventHandler(WhatsNewClick);
                    panel.Children.Add(button);
                    m_ui.HasWhatsNew = true;
                }
            }
        }
        /// <summary>
        /// Shows the CommentsExpander and fills the TextBox named Comment when the coupler has
        /// feature comments, and collapses the expander otherwise. Missing or mistyped controls are
        /// skipped without error.
        /// </summary>
        public void updateDVEControlsForFeatureComments()
        {
            ICmdCoupler iCommand = m_ui.CommandCoupler;
            if (iCommand.hasFeatureComments())
            {
                object o = FindName("CommentsExpander");
                if (o != null && o is System.Windows.Controls.Expander)
                {
                    (o as System.Windows.Controls.Expander).Visibility = Visibility.Visible;
                    object ocomment = FindName("Comment");
                    if (ocomment != null && ocomment is System.Windows.Controls.TextBox)
                    {
                        (ocomment as System.Windows.Controls.TextBox).Text = iCommand.getFeatureComments();
                    }
                }
            }
            else
            {
                object o = FindName("CommentsExpander");
                if (o != null && o is System.Windows.Controls.Expander)
                {
                    (o as System.Windows.Controls.Expander).Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Both dropdown handlers forward to the Ui unchanged.
        /// </summary>
        public void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            Ui.ComboBox_DropDownOpened(sender, e);
        }
        public void combBox_DropDownClosed(object sender, EventArgs e)
        {
            Ui.combBox_DropDownClosed(sender, e);
        }
        private void WhatsNewClick(object sender, System.Windows.RoutedEventArgs e)
        {
            m_ui.CommandCoupler.DisplayWhatsNew();
        }
        /// <summary>
        /// Return maps to OK. Escape either closes a context menu, when the coupler suppresses
        /// escape, or cancels. F1 goes to help. Each of these keys is marked handled so it goes no
        /// further.
        /// </summary>
        void DVEPage_KeyDown(object sender, KeyEventArgs e)
		{
			if (sender is DVEPage_c)
			{
				if (e.Key == System.Windows.Input.Key.Return)
				{
					Ui.OnOk();
                    e.Handled = true;
                    return;
				}
				if (e.Key == System.Windows.Input.Key.Escape)
				{
                    if (Ui.CommandCoupler.SuppressEscapeHandler)
                    {
                        Ui.CloseContextMenu();
                        e.Handled = true;
                        return;
                    }

                    Ui.OnCancel();
                    e.Handled = true;
                    return;
				}
                // Tab is passed to the Ui but left unhandled, so WPF's own focus navigation still
                // runs afterwards.
                if (e.Key == System.Windows.Input.Key.Tab)
                {
                    m_ui.HandleTabEvent();
                    return;
                }
				if (e.Key == System.Windows.Input.Key.F1)
				{
					Ui.HandleF1Event();
                    e.Handled = true;
                    return;
				}
                // Delete reaches the binding node only when the focused element is a ListBox
                // holding exactly one item; the node's return value decides whether the key is
                // consumed.
                if (e.Key == System.Windows.Input.Key.Delete && Ui.FrameworkElementWithFocus != null && Ui.FrameworkElementWithFocus is ListBox)
                {
                    bool handled = false;
                    ListBox lb = Ui.FrameworkElementWithFocus as ListBox;
                    if (lb != null && lb.Items.Count == 1)
                    {
                        BindingNode_c node = Ui.Binding(lb.Name);
                        if (node != null)
                        {
                            handled = node.internalKeyDown(lb, e.Key);
                        }
                    }
                    e.Handled = handled;
                }
            }
		}

		/// <summary>
		/// A second click of a double click is swallowed, so only the first click opens the flyout;
		/// both paths mark the event handled so it stops here.
		/// </summary>
		public virtual void openFlyoutFMTree(object sender, MouseButtonEventArgs e)
        {

            Ui.DestroyToolTipWithRepaint();

            if (e.ClickCount == 2)
            {
                e.Handled = true;
                return;
            }

            Ui.openFlyoutFMTree(sender, e);
            e.Handled = true;
        }

		/// <summary>
		/// Creates a native child window whose parent is the given handle and whose window name is
		/// the page's runtime type name, then makes this page its root visual.
		/// </summary>
		public IntPtr ParentHwnd
		{
			set
			{
                m_source = new HwndSource(0, unchecked((int)0x50000000), 0, 0, 0,this.GetType().ToString(), value);
				m_source.RootVisual = this;
			}
		}

        /// <summary>
        /// Marks the Ui as closing and clears DataContext so bindings to the Ui detach. If the
        /// PageBackground Border has a child, only that child is hidden; otherwise the whole
        /// content is replaced by an empty Border painted with PMBackground.
        /// </summary>
        public void Close()
        {
            Ui.InClose = true;

            bool found = false;
            object border=FindName("PageBackground");
            if (border != null && border is System.Windows.Controls.Border)
            {
                UIElement contentUI = (border as System.Windows.Controls.Border).Child;
                if (contentUI != null)
                {
                    DataContext = null;
                    contentUI.Visibility = Visibility.Hidden;
                    found = true;
                }
            }
            if (!found)
            {
                Border newBorder = new Border();
                newBorder.Background = FindResource("PMBackground") as Brush;
                DataContext = null;
                this.Content = newBorder;
            }
        }

        public UserInterface_c Ui
        {
            get { return m_ui; }
        }

        /// <summary>
        /// Selection brushes are found once and their Color is changed in place, while theme
        /// brushes are swapped for new brushes in Resources. Only the first lookup is guarded: when
        /// Selection1Color is missing, resources are loaded again and the lookup is retried.
        /// </summary>
        private void InitColors()
        {
            SolidColorBrush brush = null;
            try
            {
                brush = FindResource("Selection1Color") as SolidColorBrush;
            }
            catch (System.Windows.ResourceReferenceKeyNotFoundException)
            {
                new DveResourceLoader_c(this, m_iRes);
                brush = FindResource("Selection1Color") as SolidColorBrush;
            }
			if (brush != null)
            {
				// FromWin32 reads the value as 0x00BBGGRR, so 0x000000FF becomes R=255, G=0, B=0;
				// the alpha stays opaque through FromRgb.
				System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection1));
                brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            brush = FindResource("Selection2Color") as SolidColorBrush;
            if (brush != null)
            {
                System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection2));
				brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            brush = FindResource("Selection3Color") as SolidColorBrush;
            if (brush != null)
            {
                System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection3));
				brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            brush = FindResource("Selection4Color") as SolidColorBrush;
            if (brush != null)
            {
                System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection4));
				brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            brush = FindResource("Selection5Color") as SolidColorBrush;
            if (brush != null)
            {
                System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection5));
                brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            brush = FindResource("Selection6Color") as SolidColorBrush;
            if (brush != null)
            {
                System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetColor(SwColor.color_selection6));
                brush.Color = System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B);
            }
            // Runs only on a theme change. Any exception in the block is swallowed and the theme
            // ID is still recorded, so a failed pass is not retried until the theme ID changes
            // again. Several keys share one theme color, such as PMBackground, PMTitleBack and
            // PMTitleBorder.
            if (m_ActiveTheme != Ui.EnvironmentCoupler.GetActiveThemeID())
            {
                try
                {
                    if (FindResource("PMBackground") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_PopupBackground));
                        Resources["PMBackground"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMTitleBack") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_PopupBackground));
                        Resources["PMTitleBack"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMGroupBoxBack") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_ForegroundDialogColor));
                        Resources["PMGroupBoxBack"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMGroupBoxHeaderBack") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_ForegroundDialogColor));
                        Resources["PMGroupBoxHeaderBack"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMGroupBoxBorder") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_ItemBackTop));
                        Resources["PMGroupBoxBorder"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMTitleBorder") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_PopupBackground));
                        Resources["PMTitleBorder"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMText") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_HyperLinkText));
                        Resources["PMText"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }

                    if (FindResource("PMTitleText") is SolidColorBrush)
                    {
                        System.Drawing.Color realColor = System.Drawing.ColorTranslator.FromWin32(Ui.EnvironmentCoupler.GetThemeColor(SwThemeColor.themecolor_LightTextColor));
                        Resources["PMTitleText"] = new SolidColorBrush(System.Windows.Media.Color.FromRgb(realColor.R, realColor.G, realColor.B));
                    }
                }
                catch (Exception) { }
                m_ActiveTheme = Ui.EnvironmentCoupler.GetActiveThemeID();
            }
        }

        /// <summary>
        /// The enter, leave and over handlers do nothing; Drop marks the event handled so it stops
        /// at the page.
        /// </summary>
        private void InitDragDrop()
        {
            DragEnter += new System.Windows.DragEventHandler(DVEPage_DragEnter);
            DragLeave += new System.Windows.DragEventHandler(DVEPage_DragLeave);
            DragOver += new System.Windows.DragEventHandler(DVEPage_DragOver);
            Drop += new System.Windows.DragEventHandler(DVEPage_Drop);
        }

        void DVEPage_DragEnter(object sender, System.Windows.DragEventArgs e)
        {

        }
        void DVEPage_DragLeave(object sender, System.Windows.DragEventArgs e)
        {

        }
        void DVEPage_DragOver(object sender, System.Windows.DragEventArgs e)
        {
        }
        void DVEPage_Drop(object sender, System.Windows.DragEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Focuses the list, records it as the focused element through fe_GotFocus, and repaints
        /// its binding node.
        /// </summary>
        private void lb_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                lb.Focus();
                fe_GotFocus(sender, e);
                BindingNode_c node = Ui.Binding(lb.Name);
                if (node != null)
                {
                    node.InvalidateColors();
                }
            }
        }
        /// <summary>
        /// Every connected element has this handler, and GotFocus bubbles. Marking it handled stops
        /// ancestors from overwriting FrameworkElementWithFocus with themselves. A ListBox also
        /// pushes focus into its binding node when the node lacks it.
        /// </summary>
        private void fe_GotFocus(object sender,System.Windows.RoutedEventArgs e)
        {
            Ui.FrameworkElementWithFocus = sender;
            Ui.UpdateStatusBarPrompt();
            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                BindingNode_c node = Ui.Binding(lb.Name);
                if (node != null && !node.HasFocus)
                {
                    node.ForceFocus();
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Passes the whole SelectedItems collection to the node, so multi-selection reaches it,
        /// then repaints.
        /// </summary>
        private void lb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if (lb != null)
            {
                BindingNode_c node = Ui.Binding(lb.Name);
                if (node != null)
                {
                    node.OnListSelect(lb.SelectedItems);
                    node.InvalidateColors();
                }
            }
        }
        /// <summary>
        /// A null SelectedItem, as when the selection is cleared, is ignored; otherwise the node
        /// gets the item's string form.
        /// </summary>
        private void cb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if (cb != null)
            {
                BindingNode_c node = Ui.Binding(cb.Name);
                if ((node != null) && (cb.SelectedItem != null))
                {
                    node.OnItemSelected(cb.SelectedItem.ToString());
                }
            }
        }
        /// <summary>
        /// Any GridSplitter sharing the list's parent Grid is hooked too, so double-clicking it
        /// turns the list's autosize back on.
        /// </summary>
        private void ConnectListBox(ListBox lb)
        {
            
			lb.MouseDown += new System.Windows.Input.MouseButtonEventHandler(lb_MouseDown);
            
            
            lb.SelectionChanged += new SelectionChangedEventHandler(lb_SelectionChanged);
            if (lb.Parent is Grid)
            {
                UIElementCollection children = (lb.Parent as Grid).Children;
                for (var i = 0; i < children.Count; i++)
                {
                    if (children[i] is GridSplitter)
                    {
                        (children[i] as GridSplitter).MouseDoubleClick += new MouseButtonEventHandler(GridSplitter_MouseDoubleClick);
                    }
                }
            }
        }
        private void ConnectComboBox(ComboBox cb)
        {
            cb.SelectionChanged += new SelectionChangedEventHandler(cb_SelectionChanged);
        }
        /// <summary>
        /// Looks for a public method on the Ui's runtime type whose name equals the button's Name,
        /// and hooks the first match. Since throwOnBindFailure is false, a same-named method
        /// without a RoutedEventHandler signature yields null, and adding null attaches nothing.
        /// Title-bar names also bind IsEnabled to TitleBarButtonsEnabled on the inherited data
        /// context. For example, a Button named OnOKButton calls Ui.OnOKButton and follows
        /// TitleBarButtonsEnabled.
        /// </summary>
        private void ConnectButton(ButtonBase button)
        {
            bool found = false;
            foreach (System.Reflection.MethodInfo method in Ui.GetType().GetMethods())
            {
                if (method.Name == button.Name)
                {
                    button.Click +=Delegate.CreateDelegate(typeof(RoutedEventHandler), Ui, button.Name, false) as RoutedEventHandler;
                    if (method.Name == "OnOKButton" || method.Name== "OnCancelButton" || method.Name== "OnPinButton" || method.Name == "OnHelpButton"
                        || method.Name == "OnPreviewButton" || method.Name == "OnRedoButton" || method.Name== "OnUndoButton" || method.Name== "OnNextButton"
                        || method.Name == "OnBackButton")
                    {
                        button.SetBinding(Button.IsEnabledProperty, "TitleBarButtonsEnabled");
                    }
                    // The pin toggle's IsChecked stays in sync with Ui.IsPinned in both
                    // directions, updating on every change.
                    if (method.Name == "OnPinButton" && button is System.Windows.Controls.Primitives.ToggleButton)
                    {
                        System.Windows.Data.Binding binding = new System.Windows.Data.Binding("IsPinned");
                        binding.Mode = System.Windows.Data.BindingMode.TwoWay;
                        binding.Source = Ui;
                        binding.UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged;
                        (button as System.Windows.Controls.Primitives.ToggleButton).SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, binding);
                    }
                    found = true;
                    break;
                }
            }
            // Only an unmatched plain Button falls back to HandleButtonClick; other unmatched
            // ButtonBase controls get no click handler.
            if (!found && button is System.Windows.Controls.Button)
            {
                button.Click += Delegate.CreateDelegate(typeof(RoutedEventHandler), Ui, "HandleButtonClick", false) as RoutedEventHandler;
            }
        }
        public string getWPFPageTitle()
        {
            return m_pageTitle;
        }
        private void setWPFPageTitle(string title)
        {
            m_pageTitle=title;
        }
        /// <summary>
        /// Only the label named Title_Bar_Block is connected: its text is bound to PageTitle and
        /// read right after binding.
        /// </summary>
        private void ConnectLabel(TextBlock tb)
        {
            if (tb.Name == "Title_Bar_Block")
            {
                tb.SetBinding(TextBlock.TextProperty, "PageTitle");
                setWPFPageTitle(tb.Text);
            }
        }
        /// <summary>
        /// Every FrameworkElement, including unnamed ones, is looked up by Name for a binding node
        /// and receives the focus handler. Then at most one type-specific step runs: list box,
        /// combo box, button, or text block.
        /// </summary>
        private void ConnectControl(System.Windows.FrameworkElement fe)
        {
             
            BindingNode_c node = Ui.Binding(fe.Name);
            if (node != null)
            {
                node.ConnectBinding(fe);
            }
            fe.GotFocus += new System.Windows.RoutedEventHandler(fe_GotFocus);
            if (fe is System.Windows.Controls.ListBox)
            {
                ConnectListBox(fe as System.Windows.Controls.ListBox);
                return;
            }
            if(fe is System.Windows.Controls.ComboBox)
            {
                ConnectComboBox(fe as System.Windows.Controls.ComboBox);
                return;
            }
            if(fe is System.Windows.Controls.Primitives.ButtonBase)
            {
                ConnectButton(fe as System.Windows.Controls.Primitives.ButtonBase);
                // The pin starts from Ui.initPinned and is hidden when the page is not creating
                // and the Ui hides the pin for edits.
                if (fe is System.Windows.Controls.Primitives.ToggleButton && fe.Name=="OnPinButton")
                {
                    System.Windows.Controls.Primitives.ToggleButton pinButton = fe as System.Windows.Controls.Primitives.ToggleButton;
                    pinButton.IsChecked = Ui.initPinned();
                    if(!Ui.IsCreate && Ui.isPinHiddenforEdit)
						pinButton.Visibility = Visibility.Hidden;
                }
                
                
                
                return;
            }
            if (fe is TextBlock)
            {
                ConnectLabel(fe as TextBlock);
            }
        }
        /// <summary>
        /// Children that are not DependencyObjects, such as plain string content, are skipped.
        /// </summary>
        private void TraverseChildren<T>(T f) where T : DependencyObject
        {
            foreach (object child in LogicalTreeHelper.GetChildren(f))
            {
                if (child is DependencyObject)
                    TraverseLogicalTree(child as DependencyObject);
            }
        }
        /// <summary>
        /// Depth-first: each FrameworkElement is connected before its children. Content elements
        /// and other dependency objects are only descended into, never connected.
        /// </summary>
        private void TraverseLogicalTree(object t)
        {
            if (t is FrameworkElement)
            {
                ConnectControl((t as FrameworkElement));
                this.TraverseChildren((t as FrameworkElement));
                return;
            }
            else
            {
                if (t is FrameworkContentElement)
                {
                    this.TraverseChildren((t as FrameworkContentElement));
                    return;
                }
                if (t is DependencyObject)
                {
                    this.TraverseChildren((t as DependencyObject));
                    return;
                }
            }
        }
        /// <summary>
        /// Closes the bubble but keeps the reference, unlike DestroyToolTip.
        /// </summary>
        public void CloseToolTip()
        {
            if (m_toolTip != null)
            {
                m_toolTip.IsOpen = false;
            }
        }
        /// <summary>
        /// For a list box in the resized Grid, the node's max-height flag is set when the item
        /// count exceeds LBMaxItems_HeightLimit. Autosize is turned off when the height differs
        /// from both the autosize height and LBMinHeight, while under the limit; with 3 items the
        /// autosize height is (3+1)*16.25 = 65. The row keeps MinHeight at LBMinHeight, and the
        /// list takes the row's height once the row is at least that tall.
        /// </summary>
        protected void SelectionGrid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            try
            {
                Grid panel = (Grid)e.Source; 
                UIElementCollection panelItems = panel.Children;

                ListBox lb = null;
                for (var j = 0; j < panelItems.Count; j++)
                {
                    if (panelItems[j] is ListBox)
                    {
                        lb = (ListBox)panelItems[j];
                    }
                    if (lb != null)
                    {
                        BindingNode_c node = Ui.Binding(lb.Name);
                        if (lb.Items.Count > node.LBMaxItems_HeightLimit)
                        {
                            node.SelectionListMaxHeightReached = true;
                        }
                        else
                        {
                            node.SelectionListMaxHeightReached = false;
                        }
                        if (node.Autosize && lb.ActualHeight != (lb.Items.Count + 1) * 16.25 && !node.SelectionListMaxHeightReached && lb.ActualHeight != node.LBMinHeight) 
                        {
                            node.Autosize = false;
                        }

                        int row = Grid.GetRow(lb);

                        if (panel.RowDefinitions[row].MinHeight != node.LBMinHeight)
                        {
                            panel.RowDefinitions[row].MinHeight = node.LBMinHeight;
                        }
                        if (panel.RowDefinitions[row].ActualHeight >= node.LBMinHeight)
                        {
                            lb.Height = panel.RowDefinitions[row].ActualHeight;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// Turns autosize back on for the list box in the splitter's Grid; cast failures or missing
        /// nodes are swallowed.
        /// </summary>
        protected void GridSplitter_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            try
            {
                UIElementCollection panelItems = ((Grid)((GridSplitter)e.Source).Parent).Children;

                ListBox lb = null;
                for (var j = 0; j < panelItems.Count; j++)
                {
                    if (panelItems[j] is ListBox)
                    {
                        lb = (ListBox)panelItems[j];
                    }
                    if (lb != null)
                    {
                        BindingNode_c node = Ui.Binding(lb.Name);
                        if (node.Autosize==false)
                        {
                            node.Autosize = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }
        /// <summary>
        /// A bubble open for 0.5 seconds or less survives the call and false is returned; otherwise
        /// it is closed and forgotten, and true is returned.
        /// </summary>
        public bool DestroyToolTip()
        {
            if (m_toolTip != null && m_toolTip.SecondsSinceOpen > 0.5)
            {
                m_toolTip.IsOpen = false;
                m_toolTip = null;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only ToolTip and ModelViewToolTip statuses produce a bubble, and a non-empty ResourceKey
        /// replaces the message with that string resource. With an element, the bubble is anchored
        /// to it. Without one, a ToolTip is anchored to the page and capped at 300 wide, while a
        /// ModelViewToolTip appears at the mouse. StaysOpen keeps the bubble until it is closed
        /// explicitly.
        /// </summary>
        public void DisplayToolTip(CoreStatus_c status, FrameworkElement element)
        {
            CloseToolTip();
            if (status != null)
            {
                if (status.StatusDisplayType.Equals(CoreDisplayType_e.ToolTip) ||
                    status.StatusDisplayType.Equals(CoreDisplayType_e.ModelViewToolTip))
                {
                    if (status.ResourceKey != null && status.ResourceKey != "")
                    {
                        status.Message = FindStringResource(status.ResourceKey);
                    }
                    m_toolTip = new ToolTipBubble_c(m_iRes,status); 
                    if (element == null)
                    {
                        if (status.StatusDisplayType.Equals(CoreDisplayType_e.ToolTip))
                        {
                            m_toolTip.PlacementTarget = this;

                            m_toolTip.MaxWidth = 300;
                        }
                        else
                        {
                            m_toolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
                        }
                    }
                    else
                    {
                        m_toolTip.PlacementTarget = element;
                    }
                    m_toolTip.StaysOpen = true;
                    m_toolTip.IsOpen = true;
                    if (element != null && element is NumericCtrl_c)
                    {
                        (element as NumericCtrl_c).SelectTextBlock();
                    }
                }
            }
        }
        /// <summary>
        /// Forgets the bubble without closing it.
        /// </summary>
        public void ClearToolTip()
        {
            m_toolTip = null;
        }
        /// <summary>
        /// Returns true without showing anything for a null status or Ok severity.
        /// </summary>
        public bool DisplayMessageBox(CoreStatus_c status)
        {
            // The warning icon gives a warning box, no icon a plain one.
            if (status == null || status.Severity == CoreSeverity_e.Ok)
                return true;

            MessageBox_c message = null;
            if (status.MessageBoxIcon == CoreMessageIcon_e.NoIcon)
            {
                message = new MessageBox_c(MessageBoxIcon_e.NoIcon);
            }
            else if (status.MessageBoxIcon == CoreMessageIcon_e.WarningIcon)
            {
                message = new MessageBox_c(MessageBoxIcon_e.WarningIcon);
            }
           
            // A missing or empty ResourceKey shows the raw message; otherwise the string resource
            // is shown, or "#!key" when it is missing.
            if (status.ResourceKey == null || status.ResourceKey == "")
            {
                message.Message = status.Message;
            }
            else
            {
                message.Message = FindStringResource(status.ResourceKey);
            }
            if (status.StatusDisplayType == CoreDisplayType_e.MessageBox_Yes_No  ||
                    status.StatusDisplayType == CoreDisplayType_e.MessageBox_Ok_Cancel)
            {
                message.ShowAgain = FindStringResource("AskAgain");
            }
            else
            {
                message.ShowAgain = FindStringResource("ShowAgain");
            }

            message.Title = "SOLIDWORKS";
            // Owning the dialog by the main window handle keeps it in front of that window.
            System.Windows.Interop.WindowInteropHelper messageOwnerHelper = new WindowInteropHelper(message);

            IntPtr hwndMain = m_iRes.MainWindowHandle();
            messageOwnerHelper.Owner = hwndMain;
            // These three types return the dialog result, with a closed dialog's null counted as
            // false, and clear the Ui's dragging state. Any other type shows a dialog without
            // cancel and always returns false.
            if (status.StatusDisplayType == CoreDisplayType_e.MessageBox_Ok_Cancel ||
                status.StatusDisplayType == CoreDisplayType_e.MessageBox_Yes_No ||
                status.StatusDisplayType == CoreDisplayType_e.MessageBox_Ok)
            {
                if (status.StatusDisplayType == CoreDisplayType_e.MessageBox_Yes_No)
                {
                    message.OkButtonText = FindStringResource("Yes_Button");
                    message.CancelButtonText = FindStringResource("No_Button");
                    message.ShowCancel = true;
                    message.ShowAgainVisibility = false;
                }
                else if(status.StatusDisplayType == CoreDisplayType_e.MessageBox_Ok)
                {
                    message.OkButtonText = FindStringResource("OK_Button");
                    message.ShowAgainVisibility = false;
                }
                else if(status.StatusDisplayType == CoreDisplayType_e.MessageBox_Ok_Cancel)
                {
                    message.OkButtonText = FindStringResource("OK_Button");
                    message.CancelButtonText = FindStringResource("Cancel_Button");
                    message.ShowCancel = true;
                    message.ShowAgainVisibility = false;
                }
                bool? result = message.ShowDialog();
                Ui.setDragging(false);
                if (result == null)
                    return false;
                return (bool)result;
            }
            message.ShowCancel = false;
            message.ShowDialog();
            return false;
        }
        /// <summary>
        /// Only keys present in this page's Resources are resolved, and only string values are
        /// returned. Otherwise the result is "#!" plus the key, so a missing "AskAgain" shows as
        /// "#!AskAgain".
        /// </summary>
        public string FindStringResource(string resName)
        {
            try
            {
                if (Resources.Contains(resName))
                {
                    object value = FindResource(resName);
                    if (value is string)
                    {
                        return value as string;
                    }
                }
                return string.Format("#!{0}", resName);

            }
            catch (System.Windows.ResourceReferenceKeyNotFoundException)
            {
                return string.Format("#!{0}", resName);
            }
        }
        /// <summary>
        /// Uses the normal upward resource lookup, but returns null instead of throwing when the
        /// key is missing.
        /// </summary>
        public object FindSwResource(string resName)
        {
            try
            {
                return FindResource(resName);
            }
            catch (System.Windows.ResourceReferenceKeyNotFoundException)
            {
                return null;
            }
        }
        /// <summary>
        /// Returns false here; subclasses override it to return true.
        /// </summary>
        public virtual bool isHemDVEPage()
        {
            return false;
        }
    }
}
