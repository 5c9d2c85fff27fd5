/*
 * Code-behind for a WPF page that edits a toolbox library shown as a tree (Standards_Tree) bound
 * to the application's ToolboxLibrary. Selecting a tree node sets _current_selection, rebinds the
 * side lists and, for a file with rules and no solve table yet, starts a BackgroundWorker that
 * solves every configuration into a table shown in ConfigGrid. The routed commands registered in
 * the constructor (cut, copy, paste, rename, delete, new folder, add file, import, export, build
 * configs, dump) read _current_selection and _current_cut_copy_selection, so they depend on a tree
 * selection having happened first. When a solve must be redone while the worker is busy, callers
 * cancel it and set _regen_table, and the completion handler restarts it on whatever file is then
 * selected. The custom property handlers edit definitions through a dialog and push accepted
 * changes through the root directory.
 */
#region Using Directives
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml.Serialization;
using Microsoft.Win32;

using sldtbapi = sldtoolboxdata;
using sldtoolboxdata;
#endregion

namespace ToolboxConfiguration
{
    public partial class PageToolboxData_c : Page
    {
        #region Data Members

        /// <summary>
        /// The toolbox item behind the tree node last selected. It is assigned only in
        /// TreeSelectionChanged and is read by most command handlers, which dereference it without
        /// a null check.
        /// </summary>
        private sldtbapi.ToolboxItemBase _current_selection = null;
        /// <summary>
        /// The item marked by the last cut or copy, acting as the page's clipboard for OnPaste.
        /// Pasting does not clear it, so the same item can be pasted again until another cut or
        /// copy replaces it.
        /// </summary>
        private sldtbapi.ToolboxItemBase _current_cut_copy_selection = null;
        /// <summary>
        /// True when the clipboard item came from a cut. It is passed to PasteItem, so the paste
        /// moves the item instead of copying it.
        /// </summary>
        private bool _cut_mode = false;
        /// <summary>
        /// Records which layout storyboard ran last, so TreeSelectionChanged plays "hideFolders"
        /// only when moving onto a file and "showFolders" only when moving off one, not on every
        /// selection.
        /// </summary>
        private bool _isFastenerGridShowing = false;
        /// <summary>
        /// Set from the argument of ToolboxFileDataChanged. When true, the solver is reset before
        /// the next solve run; whichever path consumes it resets it to false.
        /// </summary>
        private bool _regen_rules = false;
        /// <summary>
        /// Restart request: set when a solve has to be redone while the worker is still busy.
        /// RunWorkerCompleted clears it and reruns the worker instead of displaying the cancelled
        /// run's results.
        /// </summary>
        private bool _regen_table = false;
        /// <summary>
        /// Guards Window_Loaded, so the one-time setup there (root expansion, grid field names,
        /// task pane expansion, navigation hook) runs once even if Loaded is raised again.
        /// </summary>
        private bool _window_loaded = false;
        /// <summary>
        /// The single worker used for every solve run. It supports cancellation, and because only
        /// one run may be active, the selection and data-change handlers check IsBusy before
        /// starting it.
        /// </summary>
        private BackgroundWorker _worker_thread;
        #endregion

        #region Properties

        /// <summary>
        /// Typed access to the running application. The 'as' cast yields null if
        /// Application.Current is not a tbConfigureApp, and every use below dereferences the result
        /// directly.
        /// </summary>
        private tbConfigureApp App
        {
            get
            {
                return Application.Current as tbConfigureApp;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Sets the data context, registers command and key bindings before InitializeComponent,
        /// then creates and wires the solve worker. The DataContext assignment swallows every
        /// exception, so if the library cannot be reached the page is built without a data context
        /// instead of failing.
        /// </summary>
        public PageToolboxData_c()
        {
            // Assign the data context here (model)
            try
            {
                DataContext = App.ToolboxLibrary;
            }
            catch (Exception)
            {
            }
            #region CommandBindings

            // Import uses CanEditPartnumbers, so it is enabled by the UiAllowEditFavorites
            // permission, while Export below is enabled by the license.
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.ImportCommand,
                            OnImport,
                            CanEditPartnumbers
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.ExportCommand,
                            OnExport,
                            CanExport
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.CreateConfigsCommand,
                            OnBuildConfigs,
                            CanBuildConfigs
                    )
            );
            // Cut, copy, rename, delete and new folder share CanEditContent, so the
            // UiAllowEditContent permission turns all of them on or off together.
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.CutCommand,
                            OnCut,
                            CanEditContent
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.CopyCommand,
                            OnCopy,
                            CanEditContent
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.PasteCommand,
                            OnPaste,
                            CanPaste
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.RenameCommand,
                            OnRename,
                            CanEditContent
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.DeleteCommand,
                            OnDelete,
                            CanEditContent
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.NewFolderCommand,
                            OnNewFolder,
                            CanEditContent
                    )
            );
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.AddFileCommand,
                            OnAddFile,
                            CanAddContent
                    )
            );
            // Dump has no CanExecute handler, so it is always enabled. The Shift+F12 key binding
            // below invokes it.
            CommandBindings.Add(
                    new CommandBinding(
                            TbCommands.DumpCommand,
                            OnDumpLibrary
                    )
            );

            #endregion

            #region InputBindings

            // Keyboard shortcuts for copy, paste, cut and the dump. Each key goes through the
            // command, so its CanExecute handler still decides whether anything happens.
            InputBindings.Add(
                    new KeyBinding(
                            TbCommands.CopyCommand,
                            Key.C,
                            ModifierKeys.Control
                    )
            );
            InputBindings.Add(
                    new KeyBinding(
                            TbCommands.PasteCommand,
                            Key.V,
                            ModifierKeys.Control
                    )
            );
            InputBindings.Add(
                    new KeyBinding(
                            TbCommands.CutCommand,
                            Key.X,
                            ModifierKeys.Control
                    )
            );
            InputBindings.Add(
                    new KeyBinding(
                            TbCommands.DumpCommand,
                            Key.F12,
                            ModifierKeys.Shift
                    )
            );
            #endregion


            InitializeComponent();

            _isFastenerGridShowing = false;
            _regen_table = false;

            _window_loaded = false;

            // RunWorkerAsync is called from the UI thread, so RunWorkerCompleted is raised back on
            // the UI thread, and the completion handler can touch controls directly. DoWork runs
            // on a pool thread.
            _worker_thread = new System.ComponentModel.BackgroundWorker();
            _worker_thread.WorkerSupportsCancellation = true;
            _worker_thread.DoWork += new System.ComponentModel.DoWorkEventHandler(_worker_thread_DoWork);
            _worker_thread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_worker_thread_RunWorkerCompleted);
        }
        
        /// <summary>
        /// Reports a validation error only when it is added, not when it is removed, so each new
        /// error produces one message box.
        /// </summary>
        void CfgFastenerAltFilename_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                TbMessageBox.Show(e.Error.ErrorContent as string, ResourceStrings.errValidationError);
            }
        }


        /// <summary>
        /// Any key press, including navigation keys, marks the top node as needing a save before
        /// the event is forwarded to the base OnKeyDown.
        /// </summary>
        protected void OnKeydown(object sender, KeyEventArgs e)
        {
            // Anytime a key is pressed we might have changed something...
            App.TopNode.NeedsSave = true;
            base.OnKeyDown(e);

        }

        /// <summary>
        /// Builds the configuration count text. Above 250000, the "too many" message is formatted
        /// with the limit instead of the count. From 1 to 250000, the count itself is shown. Zero
        /// or less clears the text. For example, 300000 gives the too-many text with 250000, and 42
        /// gives the normal text with 42.
        /// </summary>
        private void iUpdateConfigCount(int nConfigCount)
        {
            string sMessage = string.Empty;

            if (nConfigCount > 250000)
            {
                sMessage = string.Format(App.GetResourceString(ResourceStrings.textConfigCountTooMany), 250000);
            }
            else if (nConfigCount > 0)
            {
                sMessage = string.Format(App.GetResourceString(ResourceStrings.textConfigCount), nConfigCount);
            }

            tbConfigCount.Text = sMessage;
        }
        
        /// <summary>
        /// Runs after every solve, whether it finished or was cancelled. It does nothing unless the
        /// tree selection is a file. If _regen_table is set, it clears the flag, resets the solver
        /// when _regen_rules is set, reruns the worker on the selected file and returns before any
        /// display. Otherwise it plays ShowConfigs and either reports the file's error message or
        /// binds the solve table's default view to ConfigGrid.
        /// </summary>
        private void _worker_thread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ((Standards_Tree.SelectedItem is sldtbapi.ToolboxFile) == false) return;

            sldtbapi.ToolboxFile pTbFile = Standards_Tree.SelectedItem as sldtbapi.ToolboxFile;
            if (_regen_table == true)
            {
                // Clearing the flag before the restart means the rerun's own completion displays
                // its results, unless another request sets the flag again in the meantime.
                _regen_table = false;// don't want to have a perpetual recalculation loop...
                if (_regen_rules == true)
                {
                    _regen_rules = false;
                    pTbFile.ResetSolver();
                }
                // The rerun uses the file selected now, which may differ from the file the
                // cancelled run was solving.
                _worker_thread.RunWorkerAsync(pTbFile);
                return;
            }

            // On a solver error, the grid is unbound first so the previous rows are not left
            // visible behind the error message.
            if (!string.IsNullOrEmpty(pTbFile.ErrorMessage))
            {
                ConfigGrid.ItemsSource = null;
            }

            int nSolveTableCount = 0;
            if (pTbFile.Solver != null)
            {
                nSolveTableCount = pTbFile.Solver.SolveTableCount;
            }

            // Show the whole results panel now!
            Storyboard sb = (Storyboard)Resources["ShowConfigs"];
            // The results panel animation runs on both outcomes: the error path and the table
            // path.
            sb.Begin(this);

            if (!string.IsNullOrEmpty(pTbFile.ErrorMessage))
            {
                TbMessageBox.Show(pTbFile.ErrorMessage);
            }
            else
            {
                if (pTbFile != null && pTbFile.Solver != null && pTbFile.Solver.SolveTable != null)
                {
                    ConfigGrid.ItemsSource = pTbFile.Solver.SolveTable.DefaultView;
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It solves every configuration of the ToolboxFile passed as
        /// the argument, and hands over the worker itself, which is the object whose
        /// CancellationPending is set by CancelAsync. It assumes the file already has a Solver.
        /// </summary>
        private void _worker_thread_DoWork(object sender, DoWorkEventArgs e)
        {
            sldtbapi.ToolboxFile pTbFile = (sldtbapi.ToolboxFile)e.Argument;
            pTbFile.Solver.SolveAllConfigs(_worker_thread, null);
        }
        #endregion

        #region Handlers

        #region Page Handlers
        /// <summary>
        /// First-load setup: expands and selects the first container of the tree, registers the
        /// grid's editable and hidden field names, optionally walks down to an item requested from
        /// the task pane, and subscribes to navigation. The _window_loaded flag makes all of this
        /// run once.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!_window_loaded)
            {
                //expand the root item
                TreeViewItem tviRoot = (TreeViewItem)Standards_Tree.ItemContainerGenerator.ContainerFromIndex(0);
                if (tviRoot != null)
                {
                    tviRoot.IsExpanded = true;
                    tviRoot.IsSelected = true;
                    // UpdateLayout right after expanding generates the root's child containers
                    // now, so ExpandItemSelectedInTaskPane can find them through
                    // ContainerFromItem.
                    tviRoot.UpdateLayout();
                }

                // Three editable and two hidden field names are registered once here.
                // OnSelchangeStandardProperties adds further hidden names later for data table
                // items.
                this.ConfigGrid.AddEditFieldName("Part Number");
                this.ConfigGrid.AddEditFieldName("Description");
                this.ConfigGrid.AddEditFieldName("Comment");
                this.ConfigGrid.AddHiddenFieldName("hidden_key");
                this.ConfigGrid.AddHiddenFieldName("hidden_gridvalues");


                // When the application was opened for a task pane item, the tree is expanded down
                // to that item under a wait cursor. The flag is then cleared so a later load does
                // not repeat the walk.
                if (App._expand_taskpane_rmbitem)
                {
                    using (new WaitCursor())
                    {
                        ExpandItemSelectedInTaskPane(tviRoot);
                    }
                    App._expand_taskpane_rmbitem = false;
                }

                _window_loaded = true;

                // The subscription is placed inside the one-time block so the handler is attached
                // only once.
                NavigationService.Navigating += new NavigatingCancelEventHandler(NavigationService_Navigating);
            }
        }

        void NavigationService_Navigating(object sender, NavigatingCancelEventArgs e)
        {
        }

        #endregion

        #region Tree handlers

        /// <summary>
        /// Suppresses a tree item's tooltip when its text is fully visible. It converts the
        /// TextBlock's origin to tree coordinates, and if origin X plus the text width is less than
        /// the tree width, it marks the event handled so the tooltip does not open. For example,
        /// text at x=40 with width 120 in a 300-wide tree ends at 160, so there is no tooltip. With
        /// width 280 it ends at 320, and the tooltip shows.
        /// </summary>
        private void OnItemToolTipOpening(object sender, ToolTipEventArgs e)
        {
            TextBlock txt = sender as TextBlock;
            if (txt != null)
            {
                // Find out if the tooltip should be shown.
                Point screen_pos = txt.PointToScreen(new Point(0.0, 0.0));
                Point cls_pos = Standards_Tree.PointFromScreen(screen_pos);
                double x_max = cls_pos.X + txt.ActualWidth;
                if (x_max < Standards_Tree.ActualWidth)
                {
                    // The text block is completely visible
                    // Don't display the tooltip.
                    e.Handled = true;
                }
            }
        }


        /// <summary>
        /// Recursively expands the path to App._taskpane_rmbitem. Each directory whose FullPath is
        /// a case-insensitive prefix of the target is expanded and selected, then the walk either
        /// stops (exact match) or descends into it. A file matches when its Filename equals the
        /// target, ignoring case. It returns false once the target is reached, which stops every
        /// caller up the recursion. It returns true when this level did not reach it, so the
        /// caller's loop moves on to the next sibling.
        /// </summary>
        private bool ExpandItemSelectedInTaskPane(TreeViewItem container)
        {
            foreach (sldtbapi.ToolboxItemBase itemToolBox in container.Items)
            {
                if (itemToolBox is sldtbapi.ToolboxDirectory)
                {
                    sldtbapi.ToolboxDirectory pTbDirHere = itemToolBox as sldtbapi.ToolboxDirectory;
                    if (App._taskpane_rmbitem.StartsWith(pTbDirHere.FullPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        TreeViewItem tviDirHere = container.ItemContainerGenerator.ContainerFromItem(itemToolBox) as TreeViewItem;
                        if (tviDirHere != null)
                        {
                            tviDirHere.IsExpanded = true;
                            tviDirHere.IsSelected = true;
                            // UpdateLayout after expanding forces this directory's child
                            // containers to be generated before the recursive call looks them up.
                            // Without it, ContainerFromItem would return null and the walk would
                            // stop early.
                            tviDirHere.UpdateLayout();

                            if (String.Compare(pTbDirHere.FullPath, App._taskpane_rmbitem, true) == 0)
                            {
                                return false;
                            }
                            else
                            {
                                if (ExpandItemSelectedInTaskPane(tviDirHere) == false)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
                else if (itemToolBox is sldtbapi.ToolboxFile)
                {
                    sldtbapi.ToolboxFile pTbFileHere = itemToolBox as sldtbapi.ToolboxFile;
                    if (String.Compare(pTbFileHere.Filename, App._taskpane_rmbitem, true) == 0)
                    {
                        TreeViewItem tviFileHere = container.ItemContainerGenerator.ContainerFromItem(itemToolBox) as TreeViewItem;
                        if (tviFileHere != null)
                        {
                            tviFileHere.IsExpanded = true;
                            tviFileHere.IsSelected = true;
                            tviFileHere.UpdateLayout();

                            // Reaching a file always ends the search, since files have no children
                            // to descend into.
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Walks up the visual tree from element until it finds an element whose runtime type
        /// equals type exactly, so subclasses do not match. It returns null when element is null or
        /// the top of the tree is passed. There is one recursive call per level.
        /// </summary>
        public static DependencyObject GetAncestorByType(DependencyObject element, Type type)
        {
            if (element == null) return null;
            var elementType = element.GetType();
            if (elementType == type)
            {
                return element;
            }
            return GetAncestorByType(VisualTreeHelper.GetParent(element), type);
        }

        #endregion

        /// <summary>
        /// Opens the add-row dialog for the data table selected in ConfigurableItems. Both size
        /// table kinds get the "add new size" title, and other kinds keep the dialog's default.
        /// After OK, the confirmation message appears only for SIZE_TABLE, not for TWODSIZE_TABLE.
        /// </summary>
        private void OnClickAddNewRow(object sender, System.Windows.RoutedEventArgs e)
        {
            sldtbapi.CfgItemDataTable pCfgDataTable = ConfigurableItems.SelectedItem as sldtbapi.CfgItemDataTable;
            WindowNewDataRow dialog = new WindowNewDataRow(pCfgDataTable);

            if (pCfgDataTable.DataTableType == sldtbapi.DataTableType_e.SIZE_TABLE)
            {
                dialog.Title = App.GetResourceString(ResourceStrings.textTitleAddNewSize);
            }
            else if (pCfgDataTable.DataTableType == sldtbapi.DataTableType_e.TWODSIZE_TABLE)
            {
                dialog.Title = App.GetResourceString(ResourceStrings.textTitleAddNewSize);
            }

            bool? bResult = dialog.ShowDialog();

            if (bResult == true)
            {
                // Display a message confirming the new row was added
                if (pCfgDataTable.DataTableType == sldtbapi.DataTableType_e.SIZE_TABLE)
                {
                    TbMessageBox.ShowByKey(ResourceStrings.msgNewSizeAdded);
                }
            }
        }


        /// <summary>
        /// Deletes the selection. It refuses when IsLocked reports files in use and lists them.
        /// After an OK confirmation, it records the item with the root, detaches it from its
        /// parent, and moves the tree selection up one level.
        /// </summary>
        private void OnDelete(object sender, System.Windows.RoutedEventArgs e)
        {
            string LockedFiles = string.Empty;
            if (_current_selection.IsLocked(ref LockedFiles, false) == true)
            {
                TbMessageBox.Show("Error, these files are in use by another application: " + LockedFiles);
                return;
            }

            WindowMessageBox msgBox = new WindowMessageBox(MessageBoxButton.OKCancel, App.GetResourceString(ResourceStrings.msgConfirmDelete));
            msgBox.ShowDialog();

            if (msgBox.Result == MessageBoxResult.OK)
            {
                sldtbapi.RootToolboxDirectory root = _current_selection.Root as sldtbapi.RootToolboxDirectory;

                // Add the item to the list of things to delete from the global config folder if appropriate...
                root.AddDeletedToolboxItem(_current_selection);

                _current_selection.Parent.RemoveChild(_current_selection);

                // Set _current_selection to the parent (Current_selection will be null after this...
                OnClickBackupLevel(null, null);
            }
        }


        /// <summary>
        /// Adds a child directory named "New Folder" under a selected directory. The path is
        /// parent.FullPath with the name appended directly, so a FullPath of "C:\lib\" gives
        /// "C:\lib\New Folder". The new node is then selected, brought into view and focused, and
        /// its text block is put into edit mode so the name can be typed at once. For a
        /// non-directory selection, nothing happens.
        /// </summary>
        private void OnNewFolder(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_current_selection is sldtbapi.ToolboxDirectory)
            {
                sldtbapi.ToolboxDirectory parent = _current_selection as sldtbapi.ToolboxDirectory;

                sldtbapi.ToolboxDirectory new_directory = new sldtbapi.ToolboxDirectory(parent.FullPath + "New Folder", parent);
                // The root container serves only as a check that the tree has generated its
                // containers before the new folder's container is looked up.
                TreeViewItem tviRoot = (TreeViewItem)Standards_Tree.ItemContainerGenerator.ContainerFromIndex(0);
                parent.AddChild(new_directory);
                if (tviRoot != null)
                {
                    TreeViewItem test = (e.OriginalSource as TreeViewItem);
                    // The new folder's container is searched for in the TreeViewItem the command
                    // was raised on, not in the whole tree.
                    TreeViewItem tvi_new_directory = (test.ItemContainerGenerator.ContainerFromItem(new_directory)) as TreeViewItem;
                    if (tvi_new_directory != null)
                    {
                        tvi_new_directory.IsSelected = true;
                        tvi_new_directory.BringIntoView();
                        tvi_new_directory.Focus();
                        tvi_new_directory.IsEnabled = true;

                        // "EditableTextBlock" is an element Name inside the item template.
                        // FindChildFromName finds it by searching the container's visual subtree
                        // depth-first.
                        EditableTextBlock editableTxb = FindChildFromName<EditableTextBlock>(tvi_new_directory, "EditableTextBlock");
                        if (editableTxb != null)
                        {
                            editableTxb.IsInEditMode = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a text dump of the selection to "dump_&lt;Title&gt;.txt" in the root directory's
        /// folder, deleting any existing file first, and then shows the resulting path. For a file,
        /// the root is reached through its parent. For example, a root FullPath of "C:\tb" and the
        /// title "Hex" give "C:\tb\dump_Hex.txt".
        /// </summary>
        private void OnDumpLibrary(object sender, System.Windows.RoutedEventArgs e)
        {
            sldtbapi.RootToolboxDirectory pRootToolboxDir = null;

            if (_current_selection is sldtbapi.ToolboxFile)
            {
                pRootToolboxDir = _current_selection.Parent.Root as sldtbapi.RootToolboxDirectory;
            }
            else
            {
                pRootToolboxDir = _current_selection.Root as sldtbapi.RootToolboxDirectory;
            }

            string sOutFile = pRootToolboxDir.FullPath;
            // A backslash is appended only when missing, so "C:\tb" and "C:\tb\" both give the
            // same file path.
            if (!sOutFile.EndsWith("\\"))
            {
                sOutFile = sOutFile + "\\";
            }
            sOutFile = sOutFile + "dump_" + _current_selection.Title + ".txt";

            if (File.Exists(sOutFile))
            {
                File.Delete(sOutFile);

            }

            // The wait cursor covers only the Dump call. The writer is disposed after it, which
            // flushes the file before the message box reports it.
            using (TextWriter writer = File.CreateText(sOutFile))
            {
                using (new WaitCursor())
                {
                    _current_selection.Dump(writer);
                }
            }

            MessageBox.Show("Created " + sOutFile);

        }

        /// <summary>
        /// Adds a chosen *.sldprt file to the selected directory. Nothing happens when the chosen
        /// file already sits in that folder. A file whose name already exists in the folder or
        /// anywhere in the library is refused with a message. Otherwise a user file is created and
        /// attached to the directory, or the creation error code is shown.
        /// </summary>
        private void OnAddFile(object sender, System.Windows.RoutedEventArgs e)
        {
            // Try to add an sldprt file and make it a file in the toolbox config
            OpenFileDialog dlgOpenDoc = new OpenFileDialog();
            dlgOpenDoc.Filter = "SolidWorks files (*.sldprt)|*.sldprt";
            if (dlgOpenDoc.ShowDialog() == true)
            {
                sldtbapi.ToolboxDirectory parent = _current_selection as sldtbapi.ToolboxDirectory;

                string sTargetDir = parent.FullPath;
                if (!sTargetDir.EndsWith("\\"))
                {
                    sTargetDir += "\\";
                }

                string sSourceDir = System.IO.Path.GetDirectoryName(dlgOpenDoc.FileName);
                // Both directories end with a backslash before comparing, so "C:\a" and "C:\a\"
                // compare equal, ignoring case.
                if (!sSourceDir.EndsWith("\\"))
                {
                    sSourceDir += "\\";
                }

                // Only add files that are not already in the selected folder
                if (string.Compare(sSourceDir, sTargetDir, true) != 0)
                {
                    string sFileName = System.IO.Path.GetFileName(dlgOpenDoc.FileName);

                    if (File.Exists(sTargetDir + sFileName))
                    {
                        TbMessageBox.Show(string.Format(App.GetResourceString(ResourceStrings.errorFileExists), sFileName));
                        return;
                    }

                    sldtbapi.ToolboxDirectory pLibraryDir = App.ToolboxLibrary.ToolboxDirectory;
                    // The library check matches on the file name alone, so a file with the same
                    // name in any other folder of the library is also refused.
                    if (pLibraryDir != null && pLibraryDir.FindToolboxFileByFilename(sFileName, true) != null)
                    {
                        TbMessageBox.Show(string.Format(App.GetResourceString(ResourceStrings.errorFileExistsInLibrary), sFileName));
                        return;
                    }

                    sldtbapi.ErrorEnums errCode = sldtbapi.ErrorEnums.eOk;
                    sldtbapi.ToolboxFile newFile = sldtbapi.ToolboxFile.CreateUserFile(dlgOpenDoc.FileName, ref errCode);
                    if (errCode == sldtbapi.ErrorEnums.eOk)
                    {
                        // Both links are set by hand: the child's Parent and the directory's
                        // Children collection.
                        newFile.Parent = parent;
                        parent.Children.Add(newFile);

                        // Refresh my data by watching me...
                        parent.Dirty = sldtbapi.ToolboxDirtyFlags.UNSURE_CHILDREN_CHANGED;
                        parent.Dirty = sldtbapi.ToolboxDirtyFlags.CHILDREN_CHANGED;
                    }
                    else
                    {
                        TbMessageBox.Show(ErrorString.Lookup(errCode));
                    }
                }
            }
        }


        /// <summary>
        /// Moves the tree selection one level up. It first cancels any running solve without
        /// requesting a restart. It then climbs from the container in Standards_Tree.Tag to the
        /// nearest enclosing TreeViewItem and selects it. At a root item (no Parent), the selection
        /// stays. OnDelete calls it with null arguments, which it does not use.
        /// </summary>
        private void OnClickBackupLevel(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_worker_thread != null && _worker_thread.IsBusy == true) _worker_thread.CancelAsync();

            TreeViewItem currentTreeViewItem = Standards_Tree.Tag as TreeViewItem;
            if (currentTreeViewItem == null) return;

            sldtbapi.ToolboxItemBase sel_item = currentTreeViewItem.DataContext as sldtbapi.ToolboxItemBase;

            if (sel_item.Parent != null)
            {
                TreeViewItem parent_tvi = getParent(currentTreeViewItem);
                if (parent_tvi != null)
                {
                    parent_tvi.IsSelected = true;
                }

            }
        }

        /// <summary>
        /// Selects, in the tree, the item clicked in a list. Only direct children of the current
        /// tree node are matched. When found, the child is selected, expanded and scrolled into
        /// view. The event is handled in every case.
        /// </summary>
        private void OnClickFileGrid(object sender, System.Windows.RoutedEventArgs e)
        {
            ListViewItem item = sender as ListViewItem;
            sldtbapi.ToolboxItemBase sel_item = item.DataContext as sldtbapi.ToolboxItemBase;
            TreeViewItem currentTreeViewItem = Standards_Tree.Tag as TreeViewItem;
            if (currentTreeViewItem == null) return;

            // If the sel_item has the current treeitem as a parent just say we are done
            foreach (sldtbapi.ToolboxItemBase x in currentTreeViewItem.Items)
            {
                if (x == sel_item)
                {
                    TreeViewItem tvi_child = currentTreeViewItem.ItemContainerGenerator.ContainerFromItem(x) as TreeViewItem;
                    if (tvi_child != null)
                    {
                        tvi_child.IsSelected = true;
                        tvi_child.IsExpanded = true;
                        tvi_child.BringIntoView();
                    }
                    break;
                }
            }

            e.Handled = true;
        }

        /// <summary>
        /// Shows the newly selected standard property in the info pane. A change with no added
        /// items (a pure deselection) is ignored, so the pane keeps its content. For a data table
        /// item, the table's hidden field names are passed to ConfigGrid.
        /// </summary>
        private void OnSelchangeStandardProperties(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            if (args.AddedItems.Count == 0) return;

            ListBox lb = sender as ListBox;

            sldtbapi.ConfigurableItemBase config_item = lb.SelectedItem as sldtbapi.ConfigurableItemBase;
            infoPaneControl.Content = config_item;

            if (config_item is sldtbapi.CfgItemDataTable)
            {
                sldtbapi.CfgItemDataTable pCfg_item = config_item as sldtbapi.CfgItemDataTable;
                foreach (string sHiddenFieldName in pCfg_item.HiddenFields)
                {
                    this.ConfigGrid.AddHiddenFieldName(sHiddenFieldName);
                }
            }
        }

        /// <summary>
        /// Shows the selected custom property in the info pane, after clearing the standard
        /// property selection. This keeps only one of the two lists selected at a time.
        /// </summary>
        private void OnSelchangeCustomProperties(object sender, System.Windows.Controls.SelectionChangedEventArgs args)
        {
            if (args.AddedItems.Count == 0) return;

            ConfigurableItems.SelectedItem = null;

            ListBox lb = sender as ListBox;

            sldtbapi.CustomPropertyApplication cpa = lb.SelectedItem as sldtbapi.CustomPropertyApplication;
            infoPaneControl.Content = cpa;
        }

        /// <summary>
        /// When focus returns to a list, its existing selection is shown again and the other list
        /// is cleared, keeping the same one-selection rule as the change handlers.
        /// </summary>
        private void OnFocusStandardProperties(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ConfigurableItems.SelectedItem != null)
            {
                infoPaneControl.Content = ConfigurableItems.SelectedItem;
                CustomPropertyItems.SelectedItem = null;
            }
        }

        private void OnFocusCustomProperties(object sender, System.Windows.RoutedEventArgs e)
        {
            if (CustomPropertyItems.SelectedItem != null)
            {
                infoPaneControl.Content = CustomPropertyItems.SelectedItem;
                ConfigurableItems.SelectedItem = null;
            }
        }

        /// <summary>
        /// Whatever state the box cycled into, it is forced to unchecked.
        /// </summary>
        private void OnCheckTristate(object sender, System.Windows.RoutedEventArgs e)
        {
            CheckBox chk = e.OriginalSource as CheckBox;
            chk.IsChecked = false;  // checkbox was cycled 1 state past true or false - back up one state
        }

        /// <summary>
        /// Preview mouse handler on a custom property's checkbox. It first selects the list row
        /// under the click. For a definition with NewCfgPerValue, when the tree selection is a
        /// directory or a file with part numbers, it asks for confirmation. On Yes it toggles
        /// IsChecked itself, turning null into false. On No it leaves the state alone. e.Handled is
        /// never set, so the mouse event still reaches the checkbox afterwards.
        /// </summary>
        private void PreviewCustomPropertyApply(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            sldtbapi.CustomPropertyApplication pCustomProp1 = chk.DataContext as sldtbapi.CustomPropertyApplication;

            // If we click the checkbox, actually select the item too
            ListBoxItem clicked_lbi = GetAncestorByType(e.OriginalSource as DependencyObject, typeof(ListBoxItem)) as ListBoxItem;
            if (clicked_lbi != null)
            {
                // IndexFromContainer returns -1 for an element that is not a container of this
                // list, and assigning -1 clears the list's selection.
                CustomPropertyItems.SelectedIndex = CustomPropertyItems.ItemContainerGenerator.IndexFromContainer(clicked_lbi);
            }

            // Only check for hardware libraries
            if (pCustomProp1.Definition.NewCfgPerValue == true)
            {
                // Check to see if the selected node has any hardware that is derived from the library...
                bool isDerived = false;

                // Directory selection...
                if (Standards_Tree.SelectedItem is sldtbapi.ToolboxDirectory)
                {
                    isDerived = true;
                }
                else if (Standards_Tree.SelectedItem is sldtbapi.ToolboxFile)
                {
                    sldtbapi.ToolboxFile pTbFile = Standards_Tree.SelectedItem as sldtbapi.ToolboxFile;
                    if (pTbFile.PartNumbers.Count > 0)
                    {
                        isDerived = true;
                    }
                }

                if (isDerived == true)
                {
                    if (TbMessageBox.ShowByKey(ResourceStrings.msgApplyingCustomProperty, MessageBoxButton.YesNo, "HIDD_TOOLBOX_CUSTOMIZE_HARDWARE.html") == MessageBoxResult.Yes)
                    {
                        // Change the IsChecked status...
                        if (chk.IsChecked == null)
                        {
                            chk.IsChecked = false;
                            return;
                        }
                        else
                        {
                            chk.IsChecked = !(bool)chk.IsChecked;  // It should be what they clicked...
                        }
                    }
                    else
                    {
                        // Don't change the IsChecked status - check is unchanged...
                        return;
                    }
                }
            }
        }

        #region Custom Property Button Handlers
        /// <summary>
        /// Edits the selected custom property through a dialog working on a clone of its
        /// definition. On OK, a clone that compares equal to the original is discarded. Otherwise
        /// the clone is applied to the selection, the root's unapplied copy is updated, the
        /// application is told its definition changed, and custom properties are refreshed. For a
        /// file, its data set is refreshed as well.
        /// </summary>
        private void OnEditCustomProperty(object sender, RoutedEventArgs e)
        {
            // If we click the checkbox, actually select the item too
            ListBoxItem clicked_lbi = GetAncestorByType(e.OriginalSource as DependencyObject, typeof(ListBoxItem)) as ListBoxItem;
            if (clicked_lbi != null)
            {
                CustomPropertyItems.SelectedIndex = CustomPropertyItems.ItemContainerGenerator.IndexFromContainer(clicked_lbi);
            }
            
            if (CustomPropertyItems.SelectedItem is sldtbapi.CustomPropertyApplication)
            {
                sldtbapi.CustomPropertyApplication pCustomPropFound = CustomPropertyItems.SelectedItem as sldtbapi.CustomPropertyApplication;
                // Editing a clone leaves the live definition untouched when the dialog is
                // cancelled, and it lets CompareTo detect whether anything really changed.
                sldtbapi.CustomPropertyDefinition pCustomPropDef_copy = (sldtbapi.CustomPropertyDefinition)pCustomPropFound.Definition.Clone();
                // AddEmptyValue is true only while the dialog is open and is reset before the
                // definition is applied.
                pCustomPropDef_copy.AddEmptyValue = true;

                WindowCustomPropertyDefinition dlg = new WindowCustomPropertyDefinition(pCustomPropDef_copy);
                // The property being edited is excluded, so the dialog checks its name and
                // material flag only against the other properties.
                dlg.OtherCustomPropertyNames = iGetOtherCustomProperties(pCustomPropFound.Definition);
                dlg.MaterialPropertyAdded = iGetmaterialPropertyExist(pCustomPropFound.Definition);

                bool? bDialogResult = dlg.ShowDialog();
                {
                    if (bDialogResult == true)
                    {
                        // If we didn't actually change anything then presto, no point in doing anything...
                        if (pCustomPropDef_copy.CompareTo(pCustomPropFound.Definition) == 0) return;

                        pCustomPropDef_copy.AddEmptyValue = false;
                        _current_selection.UpdateCustomProperty(pCustomPropDef_copy, true);

                        // A change to ShowInPropMgr is the only case here that explicitly marks
                        // the top node as needing a save.
                        if (pCustomPropDef_copy.ShowInPropMgr != pCustomPropFound.Definition.ShowInPropMgr)
                        {
                            App.TopNode.NeedsSave = true;
                        }

                        sldtbapi.RootToolboxDirectory pRootToolboxDir = _current_selection.Root as sldtbapi.RootToolboxDirectory;
                        pRootToolboxDir.UpdateUnappliedCustomProperty(pCustomPropDef_copy);
                        pCustomPropFound.DefinitionChanged();

                        _current_selection.RefreshCustomProperties();

                        if (_current_selection is sldtbapi.ToolboxFile)
                        {
                            _current_selection.RefreshCustomPropertiesDataSet();
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Creates a new custom property through the same dialog as editing. Nothing is excluded
        /// from the name and material checks, since the definition is not yet stored. On OK it is
        /// registered with the root as unapplied, with a null first argument, and the selection's
        /// custom properties are refreshed.
        /// </summary>
        private void OnNewCustomProperty(object sender, RoutedEventArgs e)
        {
            sldtbapi.CustomPropertyDefinition cpd = new sldtbapi.CustomPropertyDefinition();
            cpd.AddEmptyValue = true;

            WindowCustomPropertyDefinition dlg = new WindowCustomPropertyDefinition(cpd);
            dlg.OtherCustomPropertyNames = iGetOtherCustomProperties(null);
            dlg.MaterialPropertyAdded = iGetmaterialPropertyExist(null);

            bool? bDialogResult = dlg.ShowDialog();
            {
                if (bDialogResult == true)
                {
                    cpd.AddEmptyValue = false;
                    sldtbapi.RootToolboxDirectory pRootToolboxDir = _current_selection.Root as sldtbapi.RootToolboxDirectory;
                    pRootToolboxDir.AddUnappliedCustomProperty(null, cpd);
                    _current_selection.RefreshCustomProperties();
                }
            }
        }

        /// <summary>
        /// Returns true when any custom property of the selection's root, other than the one whose
        /// definition Equals oneToExclude, is a material property. It stops at the first such
        /// property. It returns false when the root or its property list is missing.
        /// </summary>
        private bool iGetmaterialPropertyExist(sldtbapi.CustomPropertyDefinition oneToExclude)
        {
            bool bResult = false;
            sldtbapi.RootToolboxDirectory pRootToolboxDir = (_current_selection.Root as sldtbapi.RootToolboxDirectory);

            if (pRootToolboxDir != null && pRootToolboxDir.CustomProperties != null)
            {
                foreach (sldtbapi.CustomPropertyApplication cpa in pRootToolboxDir.CustomProperties)
                {
                    if (cpa.Definition.Equals(oneToExclude) == false)
                    {
                        if (cpa.IsMaterial == true)
                        {
                            bResult = true;
                            break;
                        }
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Collects the names of the root's custom properties, skipping the one whose definition
        /// Equals oneToExclude. It returns null instead of an empty list when the root or its list
        /// is missing or every entry is skipped. For example, with properties A, B and C while
        /// editing B, it returns ["A", "C"]. With only B, it returns null.
        /// </summary>
        private List<string> iGetOtherCustomProperties(sldtbapi.CustomPropertyDefinition oneToExclude)
        {
            List<string> sResult = null;
            sldtbapi.RootToolboxDirectory pRootToolboxDir = (_current_selection.Root as sldtbapi.RootToolboxDirectory);

            if (pRootToolboxDir != null && pRootToolboxDir.CustomProperties != null)
            {
                foreach (sldtbapi.CustomPropertyApplication cpa in pRootToolboxDir.CustomProperties)
                {
                    if (cpa.Definition.Equals(oneToExclude) == false)
                    {

                        if (sResult == null)
                        {
                            sResult = new List<string>();
                        }

                        sResult.Add(cpa.Name);
                    }
                }
            }

            return sResult;

        }
        /// <summary>
        /// Deletes the custom property on the clicked row after a Yes to a confirmation naming it.
        /// Afterwards it selects the first remaining row, or clears the info pane when the list has
        /// no items, and then refreshes the selection's custom properties.
        /// </summary>
        private void OnRemoveCustomProperty(object sender, RoutedEventArgs e)
        {
            // If we click the checkbox, actually select the item too
            ListBoxItem clicked_lbi = GetAncestorByType(e.OriginalSource as DependencyObject, typeof(ListBoxItem)) as ListBoxItem;
            if (clicked_lbi != null)
            {
                CustomPropertyItems.SelectedIndex = CustomPropertyItems.ItemContainerGenerator.IndexFromContainer(clicked_lbi);
            }
            
            if (CustomPropertyItems.SelectedItem is sldtbapi.CustomPropertyApplication)
            {
                sldtbapi.CustomPropertyApplication pCustomProp1 = (sldtbapi.CustomPropertyApplication)CustomPropertyItems.SelectedItem;

                // The message is formatted with the definition's Name as argument {0}.
                if ((TbMessageBox.Show(string.Format(App.GetResourceString(ResourceStrings.msgConfirmPropertyDelete), pCustomProp1.Definition.Name), MessageBoxButton.YesNo) == MessageBoxResult.Yes))
                {
                    sldtbapi.RootToolboxDirectory root = _current_selection.Root as sldtbapi.RootToolboxDirectory;
                    if (root != null)
                    {
                        root.DeleteCustomProperty(pCustomProp1.Definition);
                    }

                    if (CustomPropertyItems.HasItems)
                    {
                        CustomPropertyItems.SelectedIndex = 0;
                    }
                    else
                    {
                        //This is to help leave an empty panel with no SPM error due to no CPA item 
                        infoPaneControl.Content = null;
                    }

                    _current_selection.RefreshCustomProperties();
                }
            }
        }

        /// <summary>
        /// Saves pending part number edits, then asks for confirmation. The message is chosen by
        /// App.Settings.CreateParts (building parts or configurations) and formatted with the solve
        /// table count, so a table of 120 rows puts "120" in place of {0}. On OK, the creation
        /// window opens modally.
        /// </summary>
        private void OnBuildConfigs(object sender, ExecutedRoutedEventArgs e)
        {
            sldtbapi.ToolboxFile pTbFile = _current_selection as sldtbapi.ToolboxFile;
            if (pTbFile.PartNumbers != null)
            {
                pTbFile.SaveCurrentPartNumbers();
            }

            string sConfirmMsg = "";
            if (App.Settings.CreateParts == true)
            {
                sConfirmMsg = App.GetResourceString(ResourceStrings.msgBuildingParts);
            }
            else
            {
                sConfirmMsg = App.GetResourceString(ResourceStrings.msgBuildingConfigs);
            }
            if (TbMessageBox.Show(string.Format(sConfirmMsg, pTbFile.Solver.SolveTableCount.ToString()), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                WindowCreateConfigs win = new WindowCreateConfigs(pTbFile);
                win.ShowDialog();
            }
        }

        /// <summary>
        /// Cuts the selection. Locked items are refused. The previously cut or copied item gets its
        /// IsCut flag cleared and its text opacity restored to 1. The selection then becomes the
        /// clipboard item, cut mode is set, and its text is dimmed to 0.4. Dimming uses the
        /// TreeViewItem the command came from, or else searches the whole tree for the selection's
        /// container.
        /// </summary>
        private void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            if (_current_selection != null)
            {
                string LockedFiles = string.Empty;
                if (_current_selection.IsLocked(ref LockedFiles, false) == true)
                {
                    TbMessageBox.Show("Error, these files are in use by another application: " + LockedFiles);
                    return;
                }

                if (_current_cut_copy_selection != null)
                {
                    //reset the old opacity
                    _current_cut_copy_selection.IsCut = false;
                    var pTreeView = Standards_Tree;
                    var pItem = _current_cut_copy_selection;
                    // The two-level ContainerFromItem search is needed because the old item may
                    // sit at any depth, and Standards_Tree's own generator only knows top-level
                    // containers.
                    var pTreeViewItem = ContainerFromItem(pTreeView, pItem);
                    if (pTreeViewItem != null)
                    {
                        var pEditableTextBlock = this.FindChildFromName<EditableTextBlock>(pTreeViewItem, "EditableTextBlock");
                        if (pEditableTextBlock != null)
                        {
                            pEditableTextBlock.Opacity = 1;//reset the opacity
                        }
                    }
                }

                _current_cut_copy_selection = _current_selection;

            }

            _cut_mode = true;
            this._current_selection.IsCut = true;

            // dim the item being cut
            var pTreeViewItemClicked = e.OriginalSource as TreeViewItem;
            if (pTreeViewItemClicked != null)
            {
                var pEditableTextBlock = this.FindChildFromName<EditableTextBlock>(pTreeViewItemClicked, "EditableTextBlock");
                if (pEditableTextBlock != null)
                    pEditableTextBlock.Opacity = 0.4;
            }
            else
            {
                var pTreeView = Standards_Tree;
                var pItem = _current_selection;
                var pTreeViewItem = ContainerFromItem(pTreeView, pItem);
                if (pTreeViewItem != null)
                {
                    var pEditableTextBlock = this.FindChildFromName<EditableTextBlock>(pTreeViewItem, "EditableTextBlock");
                    if (pEditableTextBlock != null)
                        pEditableTextBlock.Opacity = 0.4;
                }
            }
        }
        /// <summary>
        /// Copy replaces the clipboard item and clears cut mode, so the next paste copies instead
        /// of moving.
        /// </summary>
        private void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            if (_current_selection != null)
            {
                _current_cut_copy_selection = _current_selection;
            }
            _cut_mode = false;
        }


        /// <summary>
        /// Pastes the clipboard item into the current selection, which is the destination.
        /// PasteItem moves it in cut mode and copies it otherwise. CanPaste has already ruled out
        /// pasting onto itself or into its own child.
        /// </summary>
        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            // this is the destination item
            // this is the source item - this is the item to move

            if (_current_cut_copy_selection != null)
            {

                using (new WaitCursor())
                {
                    _current_selection.PasteItem(_current_cut_copy_selection, string.Empty, _cut_mode); // does a move if in cut mode, copy otherwise
                }

            }
        }

        /// <summary>
        /// Building configurations needs both "toolbox\swbrowser.dll" beside the running executable
        /// and a license. For an executable in "C:\app", the path checked is
        /// "C:\app\toolbox\swbrowser.dll". WPF re-queries CanExecute on many input events, so this
        /// process and file lookup runs often.
        /// </summary>
        private void CanBuildConfigs(object sender, CanExecuteRoutedEventArgs e)
        {
            //can build configs if toolbox is installed and licensed

            string masterFileLocation = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            if (!(masterFileLocation.EndsWith("\\")))
                masterFileLocation += "\\";

            masterFileLocation += "toolbox\\swbrowser.dll";

            if (!File.Exists(masterFileLocation))
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = App.ToolboxAccessControl.HasLicense;
            }
        }

        /// <summary>
        /// Export is enabled by the license alone, independent of the edit permissions.
        /// </summary>
        private void CanExport(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ToolboxAccessControl.HasLicense;
        }

        /// <summary>
        /// Used by Import, so importing follows the UiAllowEditFavorites permission.
        /// </summary>
        private void CanEditPartnumbers(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ToolboxAccessControl.UiAllowEditFavorites;
        }

        /// <summary>
        /// Used only by AddFile, gated by UiAllowAddParts rather than by the general edit
        /// permission.
        /// </summary>
        private void CanAddContent(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ToolboxAccessControl.UiAllowAddParts;
        }
        private void CanEditContent(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ToolboxAccessControl.UiAllowEditContent;
        }

        /// <summary>
        /// Paste is enabled only when four checks pass in order: the edit permission, a clipboard
        /// item, a destination different from the clipboard item, and a destination that is not a
        /// child of the clipboard item. For example, after cutting "Bolts", selecting its child
        /// "Hex" disables paste, because moving a node into its own child would detach the subtree.
        /// </summary>
        private void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            // Only allow pasting if we are permitted to edit content...
            if (App.ToolboxAccessControl.UiAllowEditContent == false)
            {
                e.CanExecute = false;
                return;
            }

            // No can do if we don't have anything in the clipboard...
            if (_current_cut_copy_selection == null)
            {
                e.CanExecute = false;
                return;
            }

            // Don't allow pasting on top of itself...
            if (_current_cut_copy_selection == _current_selection)
            {
                e.CanExecute = false;
                return;
            }

            // Don't allow moving up the tree into a child of itself...
            if (_current_cut_copy_selection.HasChild(_current_selection))
            {
                e.CanExecute = false;
                return;
            }

            // Well if we have gotten this far we can
            e.CanExecute = true;
        }

        /// <summary>
        /// Rename works on the container stored in Standards_Tree.Tag at the last selection.
        /// Putting its EditableTextBlock into edit mode lets the user type the new name.
        /// </summary>
        private void OnRename(object sender, ExecutedRoutedEventArgs e)
        {
            // There is just one selected item (you can't rename more than one...
            TreeViewItem clicked_tvi = Standards_Tree.Tag as TreeViewItem;
            if (clicked_tvi == null) return;
            EditableTextBlock editableTxb = FindChildFromName<EditableTextBlock>(clicked_tvi, "EditableTextBlock");
            if (editableTxb != null)
            {
                editableTxb.IsInEditMode = true;
            }
        }

        /// <summary>
        /// Imports part data for the selected file. The suggested file name is the vendor property
        /// followed by the title, with invalid characters replaced by '-'. Only .xls files are
        /// offered. The import runs in a WindowImportExport shown non-modally, the same window
        /// OnExport uses but with false as its last argument.
        /// </summary>
        private void OnImport(object sender, ExecutedRoutedEventArgs e)
        {
            sldtbapi.ToolboxFile pTbFile = _current_selection as sldtbapi.ToolboxFile;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = StringUtil.ValidateFilename(pTbFile.GetProperty(sldtbapi.ToolboxProperties.VENDOR_NAME) + _current_selection.Title, '-');
            dlg.DefaultExt = ".xls"; // Default file extension
            dlg.Filter = "Excel documents (*.xls)|*.xls"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results 
            if (result == true)
            {
                WindowImportExport ie = new WindowImportExport(dlg.FileName, pTbFile, false);
                ie.Show();
            }
        }

        /// <summary>
        /// Export mirrors OnImport, with a save dialog and true as the window's last argument. It
        /// assumes the selection is a ToolboxFile, as enabled through the license check.
        /// </summary>
        private void OnExport(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            sldtbapi.ToolboxFile pTbFile = _current_selection as sldtbapi.ToolboxFile;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = StringUtil.ValidateFilename(pTbFile.GetProperty(sldtbapi.ToolboxProperties.VENDOR_NAME) + _current_selection.Title, '-');
            dlg.DefaultExt = ".xls"; // Default file extension
            dlg.Filter = "Excel documents (*.xls)|*.xls"; // Filter files by extension

            // Show save file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process save file dialog box results 
            if (result == true)
            {
                WindowImportExport ie = new WindowImportExport(dlg.FileName, pTbFile, true);
                ie.Show();
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// A right click focuses the tree item under the pointer without selecting it. The event is
        /// marked handled so it goes no further. The upward search matches TreeViewItem exactly, so
        /// a subclassed container would not be found.
        /// </summary>
        private void OnPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            var item = VisualUpwardSearch<TreeViewItem>(e.OriginalSource as DependencyObject) as TreeViewItem;
            if (item != null)
            {
                item.Focus();
                e.Handled = true;
            }
        }

        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }



        /// <summary>
        /// Stores the single part number checkbox in ApplySpecialLengthUI. When a solve table
        /// exists, it reapplies the special hidden fields. If that reports a positive count, it
        /// regenerates the grid columns from the view, and when the box is checked it calls the
        /// setup a second time with false.
        /// </summary>
        private void OnCheckUseSinglePartNum(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_current_selection is sldtbapi.ToolboxFile)
            {
                sldtbapi.ToolboxFile pTbFile = _current_selection as sldtbapi.ToolboxFile;
                CheckBox chk_singlepartnumber = sender as CheckBox;
                pTbFile.ApplySpecialLengthUI = (bool)chk_singlepartnumber.IsChecked;

                // Grid needs to be refreshed since the pLengthColumnDataTableName field changed (which
                // requires regeneration of the view and the components...
                DataView dataView = (pTbFile.Solver != null && pTbFile.Solver.SolveTable != null) ? pTbFile.Solver.SolveTable.DefaultView : null;
                if (dataView != null)
                {
                    // kind of an odd way to detect error - just check count of the hidden fields...
                    if (this.ConfigGrid.SetupFastenerSpecialHiddenDataFields(pTbFile, (bool)chk_singlepartnumber.IsChecked) > 0)
                    {
                        this.ConfigGrid.GenerateGridViewColumns(dataView);

                        // If we are checking the box specialprocessing must be turned off - we don't want to toggle the
                        // checkbox state...
                        if (chk_singlepartnumber.IsChecked == true)
                        {
                            // Don't want to do special processing yet....
                            this.ConfigGrid.SetupFastenerSpecialHiddenDataFields(pTbFile, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Central tree selection handler. In order, it: records the container in
        /// Standards_Tree.Tag; unbinds the grid; releases the old selection's custom property
        /// applications; disposes the old file's solve table when no solve is running; forces
        /// container generation for an unexpanded item; switches _current_selection and rebinds the
        /// lists; and toggles the configurations panel. It then fetches the latest files for
        /// directories, plays the stage storyboards on file/non-file transitions, and for files
        /// either starts a solve or binds the cached table.
        /// </summary>
        private void TreeSelectionChanged(object sender, RoutedEventArgs e)
        {
            Storyboard Expand_Whole_Stage = (Storyboard)this.Resources["showFolders"];
            Storyboard Retract_Whole_Stage = (Storyboard)this.Resources["hideFolders"];

            Standards_Tree.Tag = e.OriginalSource;
            ConfigGrid.ItemsSource = null;

            // Reset any customproperty applications - need to query it again...
            if (_current_selection != null && _current_selection.CustomPropertyApplications != null)
            {
                _current_selection.CustomPropertyApplications.Release();
            }

            // The old table is disposed only while the worker is idle, so a running solve is never
            // left with a disposed table. A busy file keeps its table.
            if ((_current_selection is sldtbapi.ToolboxFile) && (_worker_thread.IsBusy == false))
            {
                sldtbapi.ToolboxFile tbFile = _current_selection as sldtbapi.ToolboxFile;
                if (tbFile.Solver != null)
                {
                    tbFile.Solver.DisposeSolveTable();
                }
            }

            TreeViewItem item = e.OriginalSource as TreeViewItem;
            // An item that has never been expanded has no generated child containers. It is
            // expanded, and the handler waits at Background dispatcher priority before continuing,
            // so later container lookups under it can succeed.
            if (item.ItemContainerGenerator.Status == GeneratorStatus.NotStarted)
            {
                item.IsExpanded = true;
                WaitForPriority.Wait(System.Windows.Threading.DispatcherPriority.Background);
            }

            _current_selection = item.DataContext as sldtbapi.ToolboxItemBase;

            // Set _current_stage to have child nodes by default
            lbStage.ItemsSource = _current_selection.Children;

            // Set the view source for the definitions
            ConfigurableItems.ItemsSource = _current_selection.ConfigurableItems;

            // Only display Configruation panel if there are one or more standards listed
            if (_current_selection is sldtbapi.ToolboxFile && (_current_selection as sldtbapi.ToolboxFile).HasRules == true)
            {
                ConfigGrid.DataContext = _current_selection;
                ConfigurationsPanel.Visibility = Visibility.Visible;
                // Selecting the first configurable item is needed for a file with rules so the
                // configuration table info shows at once.
                ConfigurableItems.SelectedIndex = 0;
            }
            else
            {
                ConfigurationsPanel.Visibility = Visibility.Collapsed;
            }

            if (_current_selection != null)
            {
                if (_current_selection is sldtbapi.ToolboxDirectory)
                {
                    sldtbapi.ToolboxDirectory dir = _current_selection as sldtbapi.ToolboxDirectory;
                    // Each directory selection fetches its latest files. A non-OK result is only
                    // reported, and the selection still proceeds.
                    sldtbapi.ErrorEnums errcode = dir.GetLatestFiles();
                    if (errcode != sldtbapi.ErrorEnums.eOk)
                    {
                        TbMessageBox.Show("Error getting files from PDM: " + errcode.ToString());
                    }
                }

                if (_current_selection is sldtbapi.ToolboxFile)
                {
                    if (false == _isFastenerGridShowing)
                    {
                        Retract_Whole_Stage.Begin(this);
                        _isFastenerGridShowing = true;
                    }

                    if (_current_selection is sldtbapi.ToolboxFile)
                    {
                        sldtbapi.ToolboxFile pTbFile = (sldtbapi.ToolboxFile)_current_selection;

                        this.ConfigGrid.GridDataChanged += new DynamicGridView.GridDataChangedHandler(ConfigGrid_GridDataChanged);

                        //only build configs if the table is null, so we don't recompute everytime the user switches selections
                        if (pTbFile.Solver == null || pTbFile.Solver.SolveTableCount == 0)
                        {
                            if (pTbFile.HasRules == true)
                            {
                                ConfigurableItems.SelectedIndex = 0;//This is be needed for the display of the proper configuration table info
                                // BackGround thread logic for regenerating solve tabel
                                if (_worker_thread.IsBusy == true)
                                {
                                    // Track that this selection should be saved...
                                    _worker_thread.CancelAsync();
                                    // When cancelled I still have the option to restart with the same file (since this is the file selected)
                                    _regen_table = true;
                                    // Returning here skips the results animation and the final
                                    // SelectedIndex reset. The completion handler of the cancelled
                                    // run restarts the solve for the file selected at that time.
                                    return;
                                }

                                // Hide the whole results panel now
                                Storyboard Retract_ConfigsGrid = (Storyboard)this.Resources["HideConfigs"];
                                // The results panel is hidden before solving. RunWorkerCompleted
                                // shows it again through "ShowConfigs".
                                Retract_ConfigsGrid.Begin(this);
                                _regen_table = false;

                                // The data-changed handler lets later edits to this file trigger a
                                // re-solve through ToolboxFileDataChanged.
                                pTbFile.OnToolboxFileDataChanged += new sldtbapi.ToolboxFile.ToolboxFileDataChangedHandler(ToolboxFileDataChanged);
                                _worker_thread.RunWorkerAsync(pTbFile);
                            }
                        }
                        else
                        {
                            if (pTbFile.HasRules == true)
                            {
                                // Only one thread at a time...
                                if (_worker_thread.IsBusy == true)
                                {
                                    // Track that this selection should be saved...
                                    _worker_thread.CancelAsync();
                                    // When cancelled I still have the option to restart with the same file (since this is the file selected)
                                    _regen_table = true;
                                    return;
                                }

                                // An already solved file reuses its cached table instead of
                                // solving again, as long as no other solve is running.
                                System.Data.DataTable Data_Skus = pTbFile.Solver.SolveTable;
                                if (Data_Skus != null)
                                {
                                    ConfigGrid.ItemsSource = Data_Skus.DefaultView;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (true == _isFastenerGridShowing)
                    {
                        Expand_Whole_Stage.Begin(this);
                        _isFastenerGridShowing = false;
                    }
                }
            }

            //This is added to resolve the empty issue required for the ConfigurableItems propogated for datatabletypes
            ConfigurableItems.SelectedIndex = 0;

        }

        /// <summary>
        /// Any grid edit marks the selected file's part numbers dirty. The file comes from the
        /// tree's SelectedItem, not from _current_selection, and is dereferenced without a null
        /// check.
        /// </summary>
        private void ConfigGrid_GridDataChanged()
        {
            sldtbapi.ToolboxFile pTbFile = Standards_Tree.SelectedItem as sldtbapi.ToolboxFile;
            if (pTbFile.PartNumbers != null)
            {
                // Explicitly force the settingscache to refresh...
                pTbFile.PartNumbers.Dirty = true;
            }
        }

        /// <summary>
        /// Climbs the visual tree from a container to the nearest enclosing TreeViewItem, which is
        /// its parent node. It returns null for a top-level item, because the TreeView above it is
        /// not a TreeViewItem.
        /// </summary>
        private TreeViewItem getParent(TreeViewItem container)
        {
            DependencyObject parent = VisualTreeHelper.GetParent(container);

            while (parent != null && !(parent is TreeViewItem))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parent as TreeViewItem;
        }

        /// <summary>
        /// Handles a change to the selected file's data. It is ignored unless the tree selection is
        /// a file. When the worker is idle, it resets the solver if rules changed and starts a
        /// fresh solve immediately. The file solved is _current_selection, while the type check
        /// uses the tree's SelectedItem.
        /// </summary>
        private void ToolboxFileDataChanged(bool bRegenRules)
        {
            if (Standards_Tree.SelectedItem == null) return;
            if ((Standards_Tree.SelectedItem is sldtbapi.ToolboxFile) == false) return;

            _regen_rules = bRegenRules;
            // Same handoff as on selection: cancel the running solve and let the completion
            // handler restart it. That handler resets the solver first when rules changed.
            if (_worker_thread.IsBusy == true)
            {
                _worker_thread.CancelAsync();
                _regen_table = true;
                return;
            }

            sldtbapi.ToolboxFile pTbFile = _current_selection as sldtbapi.ToolboxFile;

            // Sometimes the solver cache doesn't actually get updated because the ToolboxFile doesn't handle
            // the notify for the ToolboxDataSettingsCache...
            if (_regen_rules == true)
            {
                pTbFile.ResetSolver();
            }

            _worker_thread.RunWorkerAsync(pTbFile);
            return;

        }

        /// <summary>
        /// Iterative, generic form of GetAncestorByType. It climbs until it meets an element whose
        /// type is exactly T and returns it. It returns null when the top of the visual tree is
        /// passed.
        /// </summary>
        private static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            while (source != null && source.GetType() != typeof(T))
                source = VisualTreeHelper.GetParent(source);

            return source;
        }
        #endregion

        #region FindChildFromName
        /// <summary>
        /// Search for an element of a certain type by its Name.
        /// Due to this method, I don't have to name the individual text blocks, since its recursive, and hunts them down!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="parent"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private T FindChildFromName<T>(DependencyObject parent, string name) where T : System.Windows.FrameworkElement
        {

            T foundChild = default(T);

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            // Depth-first in child order: a matching T with the requested Name is returned at
            // once. Otherwise its subtree is searched before the next sibling, so the first match
            // in pre-order wins, and default(T) (null) comes back when nothing matches.
            for (int i = 0; i < childrenCount; i++)
            {
                FrameworkElement child = VisualTreeHelper.GetChild(parent, i) as FrameworkElement;

                // If the child is not of the request child type child
                T childType = child as T;

                //if child is not null AND the name of the child = the name of the thing we are looking for.
                if (childType != null && childType.Name == name)
                {
                    foundChild = (T)childType;
                    break;
                }
                else
                {

                    // recursively drill down the tree
                    foundChild = FindChildFromName<T>(child, name);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;
                }
            }

            return foundChild;
        }


        /// <summary>
        /// Finds the container of item anywhere in the tree. It first tries the top level, then the
        /// recursive overload over nested generated containers. Items under nodes whose containers
        /// were never generated are not found, and the result is null.
        /// </summary>
        private static TreeViewItem ContainerFromItem(TreeView treeView, object item)
        {
            // Try to get tree view item.
            TreeViewItem tvi = (TreeViewItem)treeView.ItemContainerGenerator.ContainerFromItem(item);
            // If null then it's not a parent, try it's child items.
            if (tvi != null)
            {
                return tvi;
            }

            return ContainerFromItem(treeView.ItemContainerGenerator, treeView.Items, item);

        }
        /// <summary>
        /// For each child of the collection that has a generated container, it checks whether item
        /// is a direct child of that container, and then recurses into that container's items. The
        /// search is depth-first, the first hit is returned, and null is returned when no generated
        /// level holds the item.
        /// </summary>
        private static TreeViewItem ContainerFromItem(ItemContainerGenerator parentItemContainerGenerator, ItemCollection itemCollection, object item)
        {
            // Try to get tree view item.
            TreeViewItem tvi;
            TreeViewItem tviDescendent;

            foreach (object child in itemCollection)
            {

                tvi = (TreeViewItem)parentItemContainerGenerator.ContainerFromItem(child);

                if (tvi != null)
                {
                    tviDescendent = (TreeViewItem)tvi.ItemContainerGenerator.ContainerFromItem(item);
                    if (tviDescendent != null)
                    {
                        return tviDescendent;
                    }

                    var tiSiblingOfParent = ContainerFromItem(tvi.ItemContainerGenerator, tvi.Items, item);

                    if (tiSiblingOfParent != null)
                    {
                        return tiSiblingOfParent;
                    }
                }

            }
            return null;
        }
        #endregion
    }
}
