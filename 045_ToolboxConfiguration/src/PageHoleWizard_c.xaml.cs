/*
 * Code-behind for a page that browses hole-wizard data as a tree and edits the selected node.
 * Selecting a tree node runs TreeSelectionChanged, which stores the node's container in
 * Standards_Tree.Tag and its data in _current_selection, switches which panes are visible and
 * fills the child list and configurable-item list. The back button, the child list click and the
 * popup toggle all read that stored state, so they do nothing useful until a node has been
 * selected. Copy and delete act on the selected standard through its parent collection, first
 * pumping the dispatcher so the closed popup or dialog repaints. Key presses routed to OnKeydown
 * mark the shared top node as needing a save.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Windows.Threading;
using sldtoolboxdata;


namespace ToolboxConfiguration
{
    /// <summary>
    /// Interaction logic for PageHoleWizard_c.xaml
    /// </summary>
    public partial class PageHoleWizard_c : Page
    {
        #region Members

        /// <summary>
        /// Data object of the last tree selection; written only in TreeSelectionChanged and read by
        /// the popup toggle.
        /// </summary>
        private HwBase _current_selection;
        /// <summary>
        /// Keeps the first-node expansion in Window_Loaded from running more than once.
        /// </summary>
        bool _window_loaded;
        /// <summary>
        /// Page-level popup state, flipped on each toggle click and cleared when the popup closes.
        /// </summary>
        bool _popup_open;

        #endregion

        #region Constructor/Destructor/Init

        public PageHoleWizard_c()
        {
            // Set before InitializeComponent so bindings created while the XAML loads resolve
            // against the top node from the start.
            this.DataContext = App.TopNode;

            InitializeComponent();
            _window_loaded = false;
        }

        /// <summary>
        /// Any key routed here flags unsaved changes and then passes on to the Page's own key
        /// handling.
        /// </summary>
        protected void OnKeydown(object sender, KeyEventArgs e)
        {
            App.TopNode.NeedsSave = true;
            base.OnKeyDown(e);
        }

        #endregion

        /// <summary>
        /// when the window is loaded, expand it
        /// I don't know why IsExpanded="True" doesn't do the job, but it doesn't
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // only do this once
            if (!_window_loaded)
            {
                // ContainerFromIndex returns null when no container exists yet; in that case
                // nothing is expanded, but the flag is still set below, so no second attempt is
                // made.
                var item = Standards_Tree.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;
                if (item != null)
                {
                    item.IsExpanded = true;
                    item.IsSelected = true;
                    // Probably need to allow some idle time to expand
                    item.UpdateLayout();
                }
                _window_loaded = true;
            }
        }

        private void OnItemToolTipOpening(object sender, ToolTipEventArgs e)
        {
            TextBlock block = sender as TextBlock;
            
            if (block != null)
            {
                // Converts the block's top-left corner into tree coordinates through screen space,
                // so indentation and scrolling inside the tree are counted.
                Point top_corner = block.PointToScreen(new Point(0, 0));
                Point relative_point = Standards_Tree.PointFromScreen(top_corner);
                
                // if the text would go off of the tree
                if ((relative_point.X + block.ActualWidth) < Standards_Tree.ActualWidth)
                {
                    // The tooltip is suppressed whenever the text fits; for example X=40 and width
                    // 100 inside a 200-wide tree gives 140 < 200, so no tooltip. It shows only
                    // when the text runs past the tree's right edge.
                    e.Handled = true; // dont show a tooltip
                }
            }
        }

        #region Helpers

        /// <summary>
        /// Return an ancestor with a specific type
        /// </summary>
        /// <param name="element"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static DependencyObject GetAncestorByType(DependencyObject element, Type type)
        {
            // Recursion ends at the root of the visual tree, where the parent is null, and then
            // returns null.
            if (element == null)
            {
                return null;
            }

            // Exact type comparison, so an element whose type derives from the given type does not
            // match.
            if (element.GetType() == type)
            {
                return element;
            }

            // Climbs one visual parent per call until a match or the root.
            return GetAncestorByType(VisualTreeHelper.GetParent(element), type);
        }

        #endregion

        #region CopyStandard

        private void OnClickCopyStandard(object sender, RoutedEventArgs e)
        {
            // Opens the name popup; the create button is enabled or disabled by OnKeyStandardName
            // as the user types.
            popupNewStandardName.IsOpen = true;
            textNewStandardName.Focus();
        }

        protected void OnKeyStandardName(object sender, KeyEventArgs e)
        {
            // Escape closes the popup and clears the text, and the empty check below then disables
            // the create button.
            if (e.Key == Key.Escape)
            {
                popupNewStandardName.IsOpen = false;
                textNewStandardName.Text = string.Empty;
            }

            // Create is enabled only for non-empty text; while disabled, its image is dimmed to
            // 40% opacity.
            if (string.IsNullOrEmpty(textNewStandardName.Text))
            {
                buttonCreateStandard.IsEnabled = false;
                buttonCreateStandardImage.Opacity = 0.4;
            }
            else
            {
                buttonCreateStandard.IsEnabled = true;
                buttonCreateStandardImage.Opacity = 1.0;
            }
        }

        private void CreateStandard(string stdName)
        {
            // Acts only when the selected tree item is a standard; any other selection returns
            // without doing anything.
            HwStandard stnd = (Standards_Tree.SelectedItem as HwStandard);
            if (stnd == null)
                return;
            // The copy is done by the parent collection, so the standard's Parent is expected to
            // be an HwStandards.
            HwStandards stnds = stnd.Parent as HwStandards;
            stnds.CopyStandard(stnd, stdName);
        }

        private void OnCreateStandard(object sender, RoutedEventArgs e)
        {
            // The popup is closed and given a render pass before the copy starts; the text is read
            // before it is cleared below.
            popupNewStandardName.IsOpen = false;
            AllowUIToUpdate();
            CreateStandard(textNewStandardName.Text);
            textNewStandardName.Text = string.Empty;
        }

        private void OnClickDeleteStandard(object sender, RoutedEventArgs e)
        {
            if (Standards_Tree.SelectedItem != null)
            {
                if (Standards_Tree.SelectedItem is HwStandard)
                {
                    HwStandard stnd = (Standards_Tree.SelectedItem as HwStandard);
                    HwStandards stnds = stnd.Parent as HwStandards;

                    WindowDeleteStandardConfirmation dlg = new WindowDeleteStandardConfirmation(stnd.Name);
                    bool? rsp = dlg.ShowDialog();
                    // Only an explicit false result cancels; a null dialog result goes on to
                    // delete.
                    if ((rsp.HasValue) && (!rsp.Value))
                        return;

                    AllowUIToUpdate();
                    // The dialog's DeleteFiles choice is passed on, deciding whether the files are
                    // deleted along with the standard.
                    stnds.DeleteStandard(stnd, dlg.DeleteFiles);
                }
            }
        }

        private void AllowUIToUpdate()
        {
            // This makes sure that the UI gets updated after the dialog has closed
            // this is VERY important, otherwise you have to wait couple seconds before
            // the rendering is updated with the next page, which is very annoying to the user
            DispatcherFrame frame = new DispatcherFrame();
            // Queues a callback at Render priority that ends the nested frame, so queued work at
            // Render priority or higher is handled before the frame ends.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(delegate(object parameter)
                {
                    frame.Continue = false;
                    return null;
                }
                ), null);
            // Runs a nested message loop that blocks here until the callback above sets Continue
            // to false.
            Dispatcher.PushFrame(frame);
        }

        #endregion

        #region Events

        /// <summary>
        /// Add New definition row for a new sized hole
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickAddNewRow(object sender, RoutedEventArgs e)
        {
            // The dialog gets the selected configurable item as a hole data table; the cast yields
            // null for any other item type.
            CfgItemHoleWizDataTable data = ConfigurableItems.SelectedItem as CfgItemHoleWizDataTable;
            var wnd = new WindowNewDataRow(data) { Title = App.GetResourceString(ResourceStrings.textTitleAddNewSize) };
            wnd.ShowDialog();
        }

        /// <summary>
        /// Go up one level in the tree control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickBackupLevel(object sender, RoutedEventArgs e)
        {
            // Tag holds the container stored by TreeSelectionChanged; it is null before any node
            // has been selected.
            TreeViewItem tvi = Standards_Tree.Tag as TreeViewItem;
            if (tvi == null)
                return;
            
            HwBase selection = tvi.DataContext as HwBase;
            if (selection.Parent != null)
            {
                // Selecting the parent container raises TreeSelectionChanged again, which refills
                // the panes for the higher level.
                TreeViewItem parent = getParent(tvi);
                if (parent != null) parent.IsSelected = true;
            }
        }

        /// <summary>
        /// Tree-like control has been selected, to go down one level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickFileGrid(object sender, RoutedEventArgs e)
        {
            // The clicked row's DataContext is one of the current node's children, as bound to
            // lbStage in TreeSelectionChanged.
            var item = sender as ListViewItem;
            HwBase sel = item.DataContext as HwBase;

            TreeViewItem move_to = Standards_Tree.Tag as TreeViewItem;
            if (move_to == null)
                return;

            // Finds the clicked child by reference among the selected tree item's items; if its
            // container is not generated, the loop stops without moving.
            foreach (HwBase tmp in move_to.Items)
            {
                if( tmp == sel )
                {
                TreeViewItem next_level = move_to.ItemContainerGenerator.ContainerFromItem(tmp) as TreeViewItem;
                    if( next_level == null)
                        break;
                        
                    // Selecting the child container moves the tree down one level and raises
                    // TreeSelectionChanged for it.
                    next_level.IsSelected = true;
                    next_level.IsExpanded = true;
                    next_level.BringIntoView();
                    break;
                }
            }
            // Marked handled even when no matching child was found.
            e.Handled = true;
        }

        /// <summary>
        /// Update the variable context panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnSelchangeStandardProperties(object sender, SelectionChangedEventArgs args)
        {
            // Returns early when nothing was added, so the info pane keeps its content.
            if (args.AddedItems.Count == 0) // Known to occur at start
                return;
            ListBox lb = sender as ListBox;
            ConfigurableItemBase databind = lb.SelectedItem as ConfigurableItemBase;
            // The info pane shows the selected configurable item, or null when the selected item
            // is not a ConfigurableItemBase.
            infoPaneControl.Content = databind;
        }

        private void OnFocusStandardProperties(object sender, RoutedEventArgs e)
        {
            // When the list regains focus, the info pane shows its current selection again, for
            // example after another control replaced the pane's content.
            if (ConfigurableItems.SelectedItem != null)
                infoPaneControl.Content = ConfigurableItems.SelectedItem;
        }

        private void OnCheckTristate(object sender, RoutedEventArgs e)
        {
            CheckBox cb = e.OriginalSource as CheckBox;
            // Each time this handler runs, the checkbox that raised the event is set back to
            // unchecked.
            cb.IsChecked = false; // override tri-state to only use 2 options
        }

        private void TreeSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Stored so the back button and child list click can find the selected container
            // later.
            Standards_Tree.Tag = e.OriginalSource;
            
            // Set the selection
            TreeViewItem item = e.OriginalSource as TreeViewItem;

            // When child containers were never generated, the item is expanded and the code waits
            // at Background priority so the containers exist before the child list click looks
            // them up.
            if (item.ItemContainerGenerator.Status == System.Windows.Controls.Primitives.GeneratorStatus.NotStarted)
            {
                item.IsExpanded = true;
                //Need to wait until container is loaded!

                WaitForPriority.Wait(DispatcherPriority.Background);
            }
            _current_selection = item.DataContext as HwBase;

            // A hole item shows the property grid and second banner; any other node shows its
            // children in lbStage instead.
            if (_current_selection is HwHoleItem)
            {
                PropsNGrid.Visibility = Visibility.Visible;
                lbStage.Visibility = Visibility.Collapsed;
                ItemBanner2.Visibility = Visibility.Visible;
            }
            else
            {
                PropsNGrid.Visibility = Visibility.Collapsed;
                lbStage.Visibility = Visibility.Visible;
                ItemBanner2.Visibility = Visibility.Collapsed;
            }

            lbStage.ItemsSource = _current_selection.Children;

            ConfigurableItems.ItemsSource = _current_selection.ConfigurableItems;
            // Selecting the first item raises OnSelchangeStandardProperties, which puts that item
            // into the info pane.
            ConfigurableItems.SelectedIndex = 0;
        }

        private void OnClickSmartFastener(object sender, RoutedEventArgs e)
        {
            // Flips the page flag on each click, whatever node is selected.
            if (_popup_open)
                _popup_open = false;
            else
                _popup_open = true;

            HwHoleItem hole = _current_selection as HwHoleItem;
            // Only a hole item receives the new state; for other nodes just the flag changes.
            if (hole != null)
            {
                hole.PopupOpen = _popup_open;
            }
        }

        private void OnClosePopup(object sender, EventArgs e)
        {
            // Resets only the page flag, so the next click opens the popup again; the hole's
            // PopupOpen is not changed here.
            _popup_open = false;
        }

        #endregion

        #region Helpers

        private TreeViewItem getParent(TreeViewItem container)
        {
            // Starts from the visual parent so the container itself is never returned, and skips
            // every visual that is not a TreeViewItem.
            DependencyObject parent = VisualTreeHelper.GetParent(container);
            while (parent != null && !(parent is TreeViewItem))
                parent = VisualTreeHelper.GetParent(parent);
            return (parent as TreeViewItem);
        }

        #endregion

        #region Properties

        private tbConfigureApp App
        {
            // The running application cast to tbConfigureApp, or null if it is another type.
            get { return Application.Current as tbConfigureApp; }
        }

        #endregion

    }

}
