/*
 * Runs the editor window for building property-tab templates. Controls are dragged or
 * double-clicked from a toolbox onto a preview surface, arranged inside group boxes, edited in a
 * properties panel, and saved to or loaded from XML template files whose extension selects the
 * document type. Each placed control is wrapped in a PropertyManagerControl and registered in the
 * controls map, keyed by its element grid; selection, naming, deletion and saving all go through
 * that map. A drag carries the element as XAML; while dragging, the selected control's own grid is
 * moved into the candidate slot at half opacity, and dropControl commits it. A
 * visibility-selection mode reroutes clicks so a controller control collects dependants instead of
 * changing the selection.
 */
using System;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Threading;
using Microsoft.Win32;
using PropertiesManager;
using System.Globalization;
using System.Resources;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Shapes;
using System.Collections.Specialized;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Threading;
using System.Windows.Resources;

namespace PropertiesManager
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>

    public partial class Window1 : Window
    {
        /// <summary>
        /// Visibility links read from an opened template; they are resolved by name only after
        /// every control of the file has been built.
        /// </summary>
        private List<VisibilityItem> visibilityDependants = new List<VisibilityItem>();
        /// <summary>
        /// Maps each control's element grid to its wrapper, so handlers can turn a clicked grid
        /// back into its control. It also holds the pane's grid, which means name checks and
        /// generated numbers count the pane too. The same map is passed to TemplateFile when
        /// saving.
        /// </summary>
        private Dictionary<UIElement, PropertyManagerControl> controls = new Dictionary<UIElement, PropertyManagerControl>();
        /// <summary>
        /// Set when a press on a toolbox button or a placed control may begin a drag; cleared on
        /// release, drop, combo-box drop-down moves and mouse leave.
        /// </summary>
        private bool dragStarted = false;
        /// <summary>
        /// Stays true for a blank form until a toolbox button is pressed or a file is opened; while
        /// true, opening a file skips the discard confirmation.
        /// </summary>
        private bool newForm = true;
        /// <summary>
        /// Cleared by any edit, drop, delete or property focus; CloseWindow asks for confirmation
        /// only while this is false.
        /// </summary>
        private bool saveUpToDate = true;
        /// <summary>
        /// While true, clicks on controls add visibility dependants through selectVisibility, and
        /// selectObject and the Delete shortcut stand aside.
        /// </summary>
        private bool visibilitySelection = false;
        /// <summary>
        /// Control whose visibility dependants are being picked; set from its "VisiblitySelection"
        /// property change.
        /// </summary>
        private PropertyManagerControl visibilityController;
        /// <summary>
        /// True from the creation of a toolbox control until its drop, so that preview and drop
        /// handlers place newControl rather than an already placed control.
        /// </summary>
        private bool isNew = false;
        private PropertyManagerControl newControl;
        /// <summary>
        /// Root page control; initialize makes its grid the first child of propertyPreview, and
        /// findInsertionIndex keeps index 0 reserved for it.
        /// </summary>
        private PropertyManagerPaneControl pane;
        private PropertyManagerControl selectedControl;
        /// <summary>
        /// Folder name under lang/ used for both the resource dictionary and the help file.
        /// </summary>
        string _resource_lang;
        /// <summary>
        /// First folder from the registry's template path setting, given a trailing backslash so a
        /// file name can be appended directly.
        /// </summary>
        string defaultSavePath;
        /// <summary>
        /// Path of the last opened or saved template; null for a new form. Save writes to it only
        /// when its extension matches the current pane type.
        /// </summary>
        string openedFilePath;
        /// <summary>
        /// Index at which the preview ghost was last inserted; -1 when no ghost is shown.
        /// findInsertionIndex reads it to hold the current slot near a boundary.
        /// </summary>
        int previewInsertIndex = -1;
        /// <summary>
        /// Control currently drawn at half opacity as the drag preview; its real grid has already
        /// been moved to the previewed slot.
        /// </summary>
        PropertyManagerControl previewControl;
        /// <summary>
        /// Registry value read in the constructor; 1 makes InitLang keep English regardless of the
        /// OS culture.
        /// </summary>
        int useEnglish;

        //Resources
        const string solidWorksSubkey = @"Software\SolidWorks";
        /// <summary>
        /// Subkey and value names read below solidWorksSubkey in the current user's registry hive.
        /// </summary>
        const string externalReferenceKey = "ExtReferences";
        const string templatePathKey = "Custom Property Folders";
        const string generalKey = "General";
        const string useEnglishKey = "Use English language";

        /// <summary>
        /// Lets duplicateNameError be posted through Dispatcher.BeginInvoke with the offending
        /// name.
        /// </summary>
        public delegate void duplicateErrorDelegate(string name);

        /// <summary>
        /// Reads the template folder and language flag from the registry, then loads the language
        /// resources and the XAML, and defers building the blank form to the Loaded event.
        /// </summary>
        public Window1()
        {
            try
            {
                // If the subtree is missing, key is null and the next call throws; the empty catch
                // below then leaves defaultSavePath and useEnglish at their defaults.
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(solidWorksSubkey);
                String[] subKeys = key.GetSubKeyNames();
                String latestVersionKey = "";

                // Only names sorting after every earlier match are read, and each read overwrites
                // the values from the one before. With subkeys A then B, where B sorts later, B's
                // values win. With B then A, only B is read. A later key that lacks a value keeps
                // the earlier key's value.
                foreach (String name in subKeys)
                {
                    if (name.Contains("SolidWorks"))
                    {
                        if (name.CompareTo(latestVersionKey) > 0)
                        {
                            latestVersionKey = name;
                            RegistryKey swKey = key.OpenSubKey(latestVersionKey);
                            RegistryKey extReferenceKey = swKey.OpenSubKey(externalReferenceKey);
                            if (extReferenceKey != null)
                            {
                                object objectTemplatePath = extReferenceKey.GetValue(templatePathKey);
                                if (objectTemplatePath != null)
                                {
                                    // The setting holds a semicolon-separated folder list; only
                                    // the first folder becomes the default.
                                    string[] customPropertiesSplit = objectTemplatePath.ToString().Split(';');
                                    defaultSavePath = customPropertiesSplit[0];
                                }
                            }

                            RegistryKey generalKeycaption = swKey.OpenSubKey(generalKey);
                            if (generalKeycaption != null)
                            {
                                useEnglish = (int)generalKeycaption.GetValue(useEnglishKey);
                            }
                        }
                    }
                }

                // Adds the separator that saveAsTemplate relies on when it builds defaultSavePath
                // + "template".
                if (!defaultSavePath.EndsWith("\\"))
                {
                    defaultSavePath += "\\";
                }
            }
            catch (Exception)
            {
            }

            // InitLang must run after the registry read because it tests useEnglish. It also
            // merges the language dictionary into Resources before InitializeComponent loads the
            // XAML.
            InitLang();
            InitializeComponent();
            // The blank form is built on Loaded, after GlobalData's lists exist, because
            // newTemplate depends on FindResource and the named XAML panels.
            this.Loaded += Window1_Loaded;
        }

        /// <summary>
        /// Prepares GlobalData's lists before newTemplate builds any control.
        /// </summary>
        private void Window1_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalData.initArrayLists();
            newTemplate();
        }

        /// <summary>
        /// Resets the editing surface: a fresh controls map, an empty properties panel, and a new
        /// pane whose grid is appended to propertyPreview. Callers must clear propertyPreview first
        /// when replacing a form, because this method only adds.
        /// </summary>
        private void initialize()
        {
            try
            {
                controls = new Dictionary<UIElement, PropertyManagerControl>();
                // handledEventsToo is true, so exitSelect still sees presses on the toolbox and
                // control panel that a child has already marked handled.
                Tools.AddHandler(MouseDownEvent, new MouseButtonEventHandler(exitSelect), true);
                ControlPanel.AddHandler(MouseDownEvent, new MouseButtonEventHandler(exitSelect), true);
                Properties.Children.Clear();

                pane = new PropertyManagerPaneControl(formSelectionPanel);
                // Presses on the preview background reach selectObject even if handled, which
                // selects the pane.
                propertyPreview.AddHandler(PreviewMouseDownEvent, new MouseButtonEventHandler(selectObject), true);
                propertyPreview.AddHandler(PreviewDragOverEvent, new DragEventHandler(panePreview));
                pane.PropertyChanged += control_PropertyChanged;
                pane.ShowPropertiesGrid(Properties);
                propertyPreview.Children.Add(pane.getElementGrid());
                // Registering the pane lets selectObject resolve it and lets nameExists compare
                // against its name.
                controls.Add(pane.getElementGrid(), pane);
                // Drag and visibility state from a previous form must not leak into the new one.
                selectedControl = null;
                visibilitySelection = false;
                dragStarted = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        //English is the default language
        private bool InitLang()
        {
            // Starts from English and switches only when useEnglish is not 1 and the OS culture's
            // three-letter ISO code is listed. For example, "deu" gives the "german" folder and
            // de-DE; any unlisted language stays English.
            string _cultureinfo = "en-US";
            _resource_lang = "english";

            if (useEnglish != 1)
            {
                string lang = System.Globalization.CultureInfo.CurrentCulture.ThreeLetterISOLanguageName;

                switch (lang)
                {
                    case "jpn":
                        _resource_lang = "japanese";
                        _cultureinfo = "ja-JP";
                        break;
                    case "fra":
                        _resource_lang = "french";
                        _cultureinfo = "fr-FR";
                        break;
                    case "pol":
                        _resource_lang = "polish";
                        _cultureinfo = "pl-PL";
                        break;
                    case "ces":
                        _resource_lang = "czech";
                        _cultureinfo = "cs-CZ";
                        break;
                    case "deu":
                        _resource_lang = "german";
                        _cultureinfo = "de-DE";
                        break;
                    case "spa":
                        _resource_lang = "spanish";
                        _cultureinfo = "es-ES";
                        break;
                    case "ita":
                        _resource_lang = "italian";
                        _cultureinfo = "it-IT";
                        break;
                    case "rus":
                        _resource_lang = "russian";
                        _cultureinfo = "ru-RU";
                        break;
                    // Chinese is split by the Windows language name: CHS maps to simplified, CHT
                    // to traditional, and any other Chinese variant keeps English.
                    case "zho":
                        {
                            string windowsLangName = System.Globalization.CultureInfo.CurrentCulture.ThreeLetterWindowsLanguageName;

                            switch (windowsLangName)
                            {
                                case "CHS":
                                    _resource_lang = "chinese-simplified";
                                    _cultureinfo = "zh-CN";
                                    break;

                                case "CHT":
                                    _resource_lang = "chinese";
                                    _cultureinfo = "zh-TW";
                                    break;
                            }
                            break;
                        }
                    case "kor":
                        _resource_lang = "korean";
                        _cultureinfo = "ko-KR";
                        break;
                    case "por":
                        _resource_lang = "portuguese-brazilian";
                        _cultureinfo = "pt-BR";
                        break;
                }

            }

            //change language
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(_cultureinfo);
            // The UI culture follows the chosen culture, so number and date formatting match the
            // loaded dictionary.
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

            try
            {
                ResourceDictionary dict = new ResourceDictionary();
                // Pack URI into the application's resources at lang/<folder>/PMDictionary.xaml; a
                // folder without that dictionary makes this throw.
                dict.Source = new Uri(@"pack://application:,,,/lang/" + _resource_lang + "/PMDictionary.xaml");
                this.Resources.MergedDictionaries.Add(dict);
            }
            catch (Exception f)
            {
                // The exception text is discarded; a failed load just returns false and keeps the
                // resources already present.
                f.Message.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enables or disables the toolbox buttons for non-group controls. detactObject enables
        /// them when a group box is added; deletePMC disables them when only the pane remains on
        /// the surface.
        /// </summary>
        private void fullControlSelection(bool state)
        {
            bText.IsEnabled = state;
            bList.IsEnabled = state;
            bNumber.IsEnabled = state;
            bRadio.IsEnabled = state;
            bCheck.IsEnabled = state;

        }

        /// <summary>
        /// Builds a blank form by resetting the surface and placing one group box through the same
        /// dropControl path that toolbox drops use.
        /// </summary>
        private void newTemplate()
        {
            initialize();
            newForm = true;
            isNew = true;
            Expander groupbox = new Expander();
            StackPanel gbStackPanel = new StackPanel();
            gbStackPanel.Style = FindResource("InnerPanelStyle") as Style;
            groupbox.Content = gbStackPanel;
            // The group box is created and named before the drop so that dropControl, with isNew
            // set, inserts newControl's grid.
            PropertyManagerControl gbcontrol = generateControl(groupbox);
            generateName(gbcontrol);
            newControl = gbcontrol;
            // With the pane selected, dropControl looks for the slot in propertyPreview. Point
            // (0,0) lies above the pane's midpoint, so the index starts at 0 and is bumped to 1,
            // placing the group box right after the pane.
            this.selectControl(this.pane);
            dropControl(groupbox, this.propertyPreview, new Point(0, 0));
            isNew = false;
            pane.select();
            // A freshly built blank form counts as saved, so closing it immediately does not
            // prompt.
            saveUpToDate = true;
        }

        /// <summary>
        /// Toolbox press handler. It creates and names the new control at press time, then either
        /// inserts it at once on a double click or starts a copy drag carrying its XAML.
        /// </summary>
        private void detactObject(object sender, MouseButtonEventArgs e)
        {
            newForm = false;
            FrameworkElement felt = (FrameworkElement)sender;

            // Picking a toolbox item ends any visibility selection in progress.
            if (visibilityController != null)
            {
                visibilityController.clearVisibilityHighlight();
                visibilityController.setVisibilitySelecting(false);
            }

            visibilitySelection = false;

            // The button's name picks the element to create. For any other name, felt stays the
            // pressed element and generateControl falls back to its initial group box wrapper.
            switch (felt.Name)
            {
                case "bText":
                    felt = new TextBox();
                    break;
                case "bNumber":
                    // An empty Grid stands for a numeric spinner; generateControl maps Grid to
                    // NumberSpinnerControl.
                    Grid numberGrid = new Grid();
                    felt = numberGrid;
                    break;
                case "bGB":
                    Expander gbox = new Expander();
                    StackPanel innerStack = new StackPanel();
                    innerStack.Style = FindResource("InnerPanelStyle") as Style;
                    gbox.Content = innerStack;
                    felt = gbox;
                    // Once a group box is being added, the other control buttons become usable.
                    fullControlSelection(true);
                    break;
                case "bCheck":
                    felt = new CheckBox();
                    break;
                case "bList":
                    felt = new ComboBox();
                    break;
                case "bRadio":
                    felt = new RadioButton();
                    break;

                default:
                    break;
            }

            // The wrapper is registered in controls here, before any drop, and isNew marks it as
            // pending.
            newControl = generateControl(felt);
            generateName(newControl);
            isNew = true;

            if (e.ClickCount == 2)
            {
                // unSelectAll clears only the highlighting; the selectedControl field still guides
                // the target choice below.
                this.unSelectAll();
                // The element is copied through XamlWriter and XamlReader. dropControl uses the
                // copy only for its type; with isNew set, the grid actually inserted is
                // newControl's.
                string xamlString = System.Windows.Markup.XamlWriter.Save(felt);
                XmlReader xr = XmlReader.Create(new StringReader(xamlString));
                UIElement elt = System.Windows.Markup.XamlReader.Load(xr) as UIElement;
                UIElement dropPanel = this.propertyPreview;

                // A control goes into the selected group box's content panel, or into the
                // StackPanel holding the selected control. A group box, or any item when nothing
                // is selected, goes to propertyPreview.
                if (selectedControl != null && !(felt is Expander))
                {
                    FrameworkElement parentTemp = selectedControl.getElementGrid().Parent as FrameworkElement;
                    if (selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox && felt.GetType() != typeof(Expander))
                    {
                        dropPanel = (selectedControl as GroupBoxControl).getContentPanel();
                    }
                    else if (parentTemp != null && parentTemp.GetType() == typeof(StackPanel))
                    {
                        dropPanel = parentTemp;
                    }
                }
                
                // Selecting the new control must come after the target is chosen, since
                // dropControl reads selectedControl's type to pick the panel for the index.
                this.selectControl(newControl);
                dropControl(elt as FrameworkElement, dropPanel as Panel, new Point(0, 0));
            }
            else
            {
                // Single press: start a copy drag with the XAML in the Serializable format.
                // DoDragDrop blocks until the drop or cancel ends, so isNew is cleared only
                // afterwards.
                dragStarted = true;

                if (sender is FrameworkElement)
                {
                    string xamlString = System.Windows.Markup.XamlWriter.Save(felt);
                    DataObject dragData = new DataObject();
                    dragData.SetData(System.Windows.DataFormats.Serializable, xamlString);
                    DragDrop.DoDragDrop(felt, dragData, System.Windows.DragDropEffects.Copy);
                }
            }
            isNew = false;

            base.OnPreviewMouseDown(e);
        }

        /// <summary>
        /// Drop handler for the top-level surface; it rebuilds the element from the dragged XAML
        /// and hands it to dropControl at the drop position.
        /// </summary>
        private void placeObject(object sender, DragEventArgs e)
        {
            if (selectedControl != null)
            {
                // The ghost's opacity is restored before committing, so the placed control is not
                // left half transparent.
                resetGhost();
                Panel dropPanel = e.Source as Panel;
                if (dropPanel != null)
                {
                    if (dropPanel == this.propertyPreview || dropPanel.GetType() == typeof(Expander))
                    {
                        string xamlString = e.Data.GetData(DataFormats.Serializable) as string;
                        XmlReader xr = XmlReader.Create(new StringReader(xamlString));
                        UIElement elt = System.Windows.Markup.XamlReader.Load(xr) as UIElement;
                        dropControl(elt as FrameworkElement, dropPanel, e.GetPosition(dropPanel));
                    }
                }
            }
        }

        /// <summary>
        /// Drop handler for group boxes and their inner panels; it picks the panel that should
        /// receive the element and places it there.
        /// </summary>
        private void placeInnerObject(object sender, DragEventArgs e)
        {
            if (selectedControl != null)
            {
                string xamlString = e.Data.GetData(DataFormats.Serializable) as string;
                try
                {
                    XmlReader xr = XmlReader.Create(new StringReader(xamlString));
                    UIElement elt = System.Windows.Markup.XamlReader.Load(xr) as UIElement;

                    // A control dropped onto its own element is ignored.
                    if (sender as UIElement != selectedControl.getUIElement())
                    {

                        Panel parent = null;
                        // Group boxes never nest, so a dropped group box is redirected to the top
                        // level. Other controls go into the StackPanel that received the drop, or
                        // into the content panel of the Expander.
                        if (elt is Expander)
                        {
                            parent = this.propertyPreview;
                        }
                        else if (sender.GetType() == typeof(StackPanel))
                        {
                            parent = sender as StackPanel;
                        }
                        else if (sender.GetType() == typeof(Expander))
                        {
                            parent = (sender as Expander).Content as StackPanel;
                        }

                        // If the sender is neither a StackPanel nor an Expander, parent stays null
                        // and the resulting exception is swallowed by the empty catch.
                        dropControl(elt as FrameworkElement, parent, e.GetPosition(parent));
                    }

                    xr.Close();

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Drag-over on the top-level surface. It shows a ghost only for group boxes that are not
        /// in slot 0, since that slot is reserved for the pane.
        /// </summary>
        private void panePreview(object sender, DragEventArgs e)
        {
            PropertyManagerControl control;
            // A pending toolbox control is selected here so that preview and dropControl, which
            // read selectedControl, act on it.
            if (isNew) // if new pane control
            {
                control = newControl;
                this.selectControl(newControl);
            }
            else
            {
                control = selectedControl;
            }
            if (selectedControl != null && sender == this.propertyPreview
                && control.getControlType() == PropertyManagerControl.ControlType.GroupBox
                && propertyPreview.Children.IndexOf(control.getElementGrid()) != 0)
            {
                Panel insertContainer = null;
                if (selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox)
                {
                    insertContainer = propertyPreview;
                }
                else
                {
                    insertContainer = sender as StackPanel;
                }
                preview(insertContainer, e.GetPosition(insertContainer));
            }
        }

        /// <summary>
        /// Drag-over inside a group box panel; it previews non-page controls in that panel and
        /// group boxes at the top level.
        /// </summary>
        private void previewObject(object sender, DragEventArgs e)
        {
            if (isNew) // if new control
            {
                selectControl(newControl);
            }
            if (selectedControl != null && sender != this.propertyPreview && sender is StackPanel)
            {
                // The ghost is skipped only when it is a group box whose own content panel is the
                // one under the pointer, which stops a group box from being previewed inside
                // itself.
                if (previewControl == null
                  || (previewControl != null && previewControl.getControlType() != PropertyManagerControl.ControlType.GroupBox
                  || (previewControl != null && previewControl.getControlType() == PropertyManagerControl.ControlType.GroupBox
                    && (previewControl.getUIElement() as Expander).Content != sender)))
                {
                    Panel insertContainer = null;
                    // The page itself can never be moved into a panel.
                    if (selectedControl.getControlType() == PropertyManagerControl.ControlType.PMPage)
                    {
                        return;
                    }
                    if (selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox)
                    {
                        insertContainer = propertyPreview;
                    }
                    else
                    {
                        insertContainer = sender as StackPanel;
                    }
                    preview(insertContainer, e.GetPosition(insertContainer));
                }
            }
        }

        /// <summary>
        /// Computes the slot under the pointer and moves the selected control there as a ghost,
        /// unless that would not change its position.
        /// </summary>
        private void preview(Panel dropTarget, Point dragPoint)
        {
            int insertIndex;
            if (selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox)
            {
                insertIndex = findInsertionIndex(this.propertyPreview, dragPoint);
            }
            else
            {
                insertIndex = findInsertionIndex(dropTarget, dragPoint);
            }

            // -1 means the control is not yet in this panel, for example a new control or a move
            // between panels.
            int controlIndex = dropTarget.Children.IndexOf(selectedControl.getElementGrid());

            // Inserting at the control's own index or the index just after it leaves the order
            // unchanged. For a control at index 2, insert indices 2 and 3 do nothing.
            if (controlIndex == -1 || (controlIndex != insertIndex - 1 && controlIndex != insertIndex))
            {
                // Crossing into a different slot drops the old ghost state, so previewControl is
                // null and the control is re-inserted below.
                if (insertIndex != previewInsertIndex && previewInsertIndex != -1) // if right now we are previewing the control and we hit a boundary that will change the isert
                {
                    resetGhost();
                }
                if (previewControl == null || previewControl.getElementGrid().Parent != dropTarget)
                {
                    // For a downward move of more than one slot within the same panel, the index
                    // is taken from the previous ghost index plus one, instead of the raw computed
                    // slot.
                    if (controlIndex != -1 && insertIndex > controlIndex && insertIndex - controlIndex > 1)
                    {
                        insertIndex = previewInsertIndex + 1;
                    }
                    addPreview(dropTarget, insertIndex);
                }
            }
        }

        /// <summary>
        /// Moves the selected control's real grid to insertIndex at half opacity. The drag preview
        /// is therefore the actual move, and later resets leave the control where it was last
        /// previewed.
        /// </summary>
        private void addPreview(Panel dropTarget, int insertIndex)
        {
            // A group box is never ghosted inside another group box's panel.
            if (!(this.selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox && dropTarget.Parent.GetType() == typeof(Expander)))
            {
                this.previewControl = this.selectedControl;
                if (this.previewControl.getElementGrid().Parent != null)
                {
                    // The grid must leave its current parent before insertion, because a WPF
                    // element can have only one parent.
                    Panel parentTemp = this.previewControl.getElementGrid().Parent as Panel;
                    parentTemp.Children.Remove(this.previewControl.getElementGrid());
                }
                this.previewInsertIndex = insertIndex;
                this.previewControl.getElementGrid().Opacity = 0.5; // set the control to be semi transparent
                dropTarget.Children.Insert(insertIndex, this.previewControl.getElementGrid());
            }
        }

        /// <summary>
        /// When the pointer leaves with the button up, the drop happened elsewhere or was
        /// cancelled, so the ghost state is cleared.
        /// </summary>
        private void exitPreview(object sender, MouseEventArgs e)
        {
            if (previewControl != null && e.LeftButton == MouseButtonState.Released) // trying to drop outside of the panel or still in the UIElement toolbox
            {
                resetGhost();
                previewInsertIndex = -1;
            }
        }

        /// <summary>
        /// Restores full opacity and forgets the ghost; the control's grid stays wherever the
        /// preview placed it.
        /// </summary>
        private void resetGhost()
        {
            if (previewControl != null)
            {
                previewControl.getElementGrid().Opacity = 1;
                previewControl = null;
            }
        }

        /// <summary>
        /// Commits a drop. A group box must end up at the top level and every other control inside
        /// a group box; anything else shows an error near the drop point. For existing controls no
        /// insertion happens here, because the preview already moved them; this step refreshes the
        /// properties panel.
        /// </summary>
        private void dropControl(FrameworkElement felt, Panel dropTarget, Point dropPosition)
        {
            Grid gridElt = new Grid();
            saveUpToDate = false;
            int insertIndex;
            // Group boxes are indexed against the top-level surface; other controls against the
            // target panel, which must be a StackPanel.
            if (selectedControl.getControlType() == PropertyManagerControl.ControlType.GroupBox)
            {
                insertIndex = findInsertionIndex(this.propertyPreview, dropPosition);
            }
            else
            {
                insertIndex = findInsertionIndex(dropTarget as StackPanel, dropPosition);
            }

            // A group box dropped over an inner panel is redirected to the top level.
            if (felt.GetType() == typeof(Expander) && dropTarget.Parent.GetType() == typeof(Expander))
            {
                dropTarget = this.propertyPreview;
            }

            // Allowed drops are a group box onto the top level, or any element into an inner
            // panel. A non-group control dropped on the top level falls to the error branch.
            if ((felt.GetType() == typeof(Expander) && dropTarget == this.propertyPreview) || dropTarget != this.propertyPreview)
            {
                gridElt = this.selectedControl.getElementGrid();
                if (isNew)
                {
                    gridElt = this.newControl.getElementGrid();
                    // A pending control may already sit somewhere from an earlier preview, so it
                    // is detached before being re-inserted.
                    if (gridElt.Parent!=null) //if has already been inserted before, but didn't save
                    {
                        (gridElt.Parent as Panel).Children.Remove(this.newControl.getElementGrid());
                        resetGhost();
                    }
                    // Indices past the end append, because Insert would reject an index larger
                    // than Count.
                    if (insertIndex >= dropTarget.Children.Count)
                    {
                        dropTarget.Children.Add(gridElt);
                    }
                    else
                    {
                        dropTarget.Children.Insert(insertIndex, gridElt);
                    }
                }

                this.selectedControl.getElementGrid().Focus();
                Properties.Children.Clear();
                this.selectedControl.ShowPropertiesGrid(Properties);
            }
            else
            {
                Point pt = new Point();
                // The message box expects screen-style coordinates, so the window's Left and Top
                // are added to the window-relative drop point.
                pt.X = this.Left + dropPosition.X;
                pt.Y = this.Top + dropPosition.Y;
                PMMessageBox.Show(this.FindResource("groupBoxChildError").ToString(), pt);
            }
            // Drag, pending and ghost state are cleared on every outcome, including a rejected
            // drop.
            isNew = false;
            dragStarted = false;
            resetGhost();
            previewInsertIndex = -1;
        }

        /// <summary>
        /// Makes the control's name unique by appending a number that starts at the count of
        /// registered controls. With base name "Cost" and 5 controls, it first tries "Cost5". If
        /// that is taken, the loop's first pass sets "Cost5" again (post-increment) and the next
        /// pass tries "Cost6", and so on until the name is free.
        /// </summary>
        private void generateName(PropertyManagerControl control)
        {
            string label = control.getName();

            int i = controls.Count;
            control.setName(label + i);

            while (nameExists(control))
            {
                control.setName(label + i++);
            }
        }

        /// <summary>
        /// Wraps a WPF element in the matching PropertyManagerControl subclass, chosen by its full
        /// type name. It then registers the wrapper's grid in controls, attaches the shared
        /// handlers and gives the grid a Delete context menu. Unmatched types keep the initial
        /// group box wrapper.
        /// </summary>
        private PropertyManagerControl generateControl(FrameworkElement felt)
        {
            PropertyManagerControl control = new GroupBoxControl(new Expander());
            switch (felt.GetType().ToString())
            {
                case "System.Windows.Controls.Expander":
                    {
                        Expander expander = (Expander)felt;
                        object eltcontent = expander.Content;
                        if (eltcontent is StackPanel)
                        {
                            StackPanel expanderContent = (StackPanel)eltcontent;
                            // The inner panel gets drop and drag-over handlers so controls can be
                            // dropped and previewed inside the group box; the Expander's
                            // PreviewDrop covers drops on its header.
                            expanderContent.AddHandler(DropEvent, new DragEventHandler(placeInnerObject));
                            expanderContent.AddHandler(PreviewDragOverEvent, new DragEventHandler(previewObject));
                        }
                        expander.AddHandler(PreviewDropEvent, new DragEventHandler(placeInnerObject));
                        control = new GroupBoxControl(expander);
                        break;
                    }
                case "System.Windows.Controls.TextBox":
                    {
                        TextBox txt = felt as TextBox;
                        control = new TextBoxControl(txt);
                        (control as TextBoxControl).enableValueDropDown();
                        break;
                    }
                case "System.Windows.Controls.ComboBox":
                    {
                        ComboBox cmb = felt as ComboBox;
                        // Moving with the button down closes the drop-down so the list can be
                        // dragged; leaving the list cancels the pending drag.
                        cmb.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(closeDropDowns));
                        cmb.AddHandler(MouseLeaveEvent, new MouseEventHandler(cancelDrag));
                        cmb.IsDropDownOpen = false;
                        control = new ListControl(cmb);
                        break;
                    }
                case "System.Windows.Controls.RadioButton":
                    {
                        // The radio wrapper is built with two buttons and does not use the passed
                        // element.
                        control = new RadioControl(2);
                        break;
                    }
                case "System.Windows.Controls.CheckBox":
                    {
                        control = new CheckBoxControl(felt as CheckBox);
                        break;
                    }
                case "System.Windows.Controls.Grid":
                    {
                        control = new NumberSpinnerControl(felt as Grid);
                        break;
                    }
            }

            control.setCurrentPane(this.pane);
            Grid elt = control.getElementGrid();
            // The grid is the key used by every later lookup, so it is registered before any
            // handler can fire.
            controls.Add(elt, control);
            addControlListeners(control);

            elt.ContextMenu = getControlContextMenu(control.getName());
            return control;
        }

        /// <summary>
        /// Attaches the handlers shared by all placed controls: property changes, selection,
        /// visibility picking, drag start and the Delete key.
        /// </summary>
        private void addControlListeners(PropertyManagerControl aControl)
        {
            aControl.PropertyChanged += new PropertyChangedEventHandler(control_PropertyChanged);
            Grid elt = aControl.getElementGrid();
            elt.Style = FindResource("Control_GridStyle") as Style;
            elt.AllowDrop = true;
            aControl.getUIElement().AllowDrop = true;
            // Selection uses handledEventsToo, while visibility picking does not, so a child that
            // handles a click keeps it from becoming a dependant.
            elt.AddHandler(PreviewMouseDownEvent, new MouseButtonEventHandler(selectObject), true);
            elt.AddHandler(MouseDownEvent, new MouseButtonEventHandler(selectVisibility), false);
            elt.AddHandler(PreviewMouseMoveEvent, new MouseEventHandler(moveObject));
            elt.AddHandler(PreviewKeyDownEvent, new KeyEventHandler(keyboardCommands));
            // Children inside the control that handle keys themselves can still forward Delete
            // here.
            aControl.setKeyboardEvent(new KeyEventHandler(keyboardCommands));
        }

        /// <summary>
        /// Builds the context menu with a single Delete item; deleteControl finds the control
        /// through the menu's PlacementTarget.
        /// </summary>
        private ContextMenu getControlContextMenu(string controlName)
        {
            ContextMenu cm = new ContextMenu();
            MenuItem menuItemDelete = new MenuItem();
            menuItemDelete.Header = FindResource("rightClickDelete").ToString();
            menuItemDelete.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(deleteControl));
            cm.Items.Add(menuItemDelete);
            return cm;
        }

        /// <summary>
        /// Returns the child slot for a vertical position by walking the children top to bottom and
        /// counting those whose midpoint lies above the point. Example: two children 20 high with
        /// no margins have midpoints at 10 and 30, so Y=25 gives index 1.
        /// </summary>
        private int findInsertionIndex(Panel parentPanel, Point insertionPoint)
        {
            double yCumulHeight = 0;
            int curIndex = 0;
            double threshold = 0;
            int inflationFactor = 3; // used to make the drag/drop target zone larger around a child element
            foreach (FrameworkElement child in parentPanel.Children)
            {
                double height = child.ActualHeight;
                // Children with zero height contribute no top margin, so collapsed elements do not
                // shift the thresholds.
                if (height > 0)
                {
                    yCumulHeight += child.Margin.Top + height;
                }
                else
                {
                    yCumulHeight += height;
                }

                threshold = yCumulHeight - height / 2;
                if (insertionPoint.Y >= threshold)
                {
                    curIndex++;
                }
                else
                {
                    break;
                }
                yCumulHeight += child.Margin.Bottom;

            }

            // Within 3 units of the last threshold checked, the current ghost slot is kept. This
            // stops the ghost from flickering between two slots at a boundary.
            if (previewInsertIndex > 0 && previewInsertIndex != curIndex)
            {
                if (insertionPoint.Y > threshold - inflationFactor && insertionPoint.Y <= threshold + inflationFactor)
                {
                    curIndex = previewInsertIndex;
                }
            }

            if (parentPanel == this.propertyPreview && curIndex > parentPanel.Children.Count && curIndex > 1)
            {
                curIndex = parentPanel.Children.Count - 1;
            }
            
            // Slot 0 of the top-level surface belongs to the pane, so anything aimed there goes to
            // slot 1.
            if (parentPanel.Name == "propertyPreview" && curIndex == 0)
            {
                curIndex++;
            }
            return curIndex;
        }

        /// <summary>
        /// While a controller is picking dependants, a left press on a control adds it to the
        /// controller's list, except for the group box that contains the controller.
        /// </summary>
        private void selectVisibility(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                FrameworkElement felt = (FrameworkElement)sender;

                if (visibilitySelection)
                {
                    if (controls[felt].getControlType() != PropertyManagerControl.ControlType.GroupBox || (controls[felt].getUIElement() as Expander).Content as StackPanel != visibilityController.getElementGrid().Parent)
                    {
                        controls[felt].select();
                        selectedControl = controls[felt];
                        visibilityController.addDependant(controls[felt]);

                        e.Handled = true;
                    }
                }
            }
        }

        //controls the selecting of the controls 
        private void selectObject(object sender, MouseButtonEventArgs e)
        {
            if (!visibilitySelection)
            {
                FrameworkElement felt = (FrameworkElement)sender;
                if (sender == propertyPreview)
                {
                    selectControl(pane);
                }
                else
                {
                    selectControl(controls[felt]);
                    dragStarted = true;
                }
                Properties.Children.Clear();
                selectedControl.ShowPropertiesGrid(Properties);
                if (!e.Handled)
                {
                    // A press on the Expander's toggle button flips IsExpanded here and is marked
                    // handled.
                    if (e.Source.GetType() == typeof(Expander) && e.OriginalSource is FrameworkElement && (e.OriginalSource as FrameworkElement).TemplatedParent.GetType() == typeof(ToggleButton))
                    {
                        (e.Source as Expander).IsExpanded = !(e.Source as Expander).IsExpanded;
                        e.Handled = true;
                    }
                }
                base.OnPreviewMouseDown(e);
            }
        }

        /// <summary>
        /// Makes the given control the only selected one. Configuration options are hidden when the
        /// pane is a drawing pane type.
        /// </summary>
        private void selectControl(PropertyManagerControl control)
        {
            unSelectControl();
            control.select();
            control.setConfigurationVisibility(!(pane.getPaneType() == PropertyManagerPaneControl.PaneType.Drawing));
            selectedControl = control;
        }

        private void unSelectControl()
        {
            if (selectedControl != null)
            {
                selectedControl.unselect();
                selectedControl = null;
            }
        }

        /// <summary>
        /// Clears highlighting on every control but leaves the selectedControl field as it is;
        /// callers reset it themselves when needed.
        /// </summary>
        private void unSelectAll()
        {
            foreach (PropertyManagerControl e in controls.Values)
            {
                e.unselect();
            }
        }

        /// <summary>
        /// Ends visibility picking when the user presses the toolbox, the control panel outside the
        /// controller's current selecting box, or the bare preview surface inside the scroll
        /// viewer.
        /// </summary>
        private void exitSelect(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && visibilitySelection)
            {
                // && binds tighter than ||, so the second clause reads as (ControlPanel and not
                // the selecting box) or (scroll viewer and the surface itself).
                if (sender == Tools || (sender == ControlPanel && e.Source != visibilityController.currentSelectingBox || sender == TaskPaneScroll && e.OriginalSource == propertyPreview))
                {
                    this.unSelectAll();
                    selectedControl = null;
                    if (visibilityController != null)
                    {
                        visibilityController.clearVisibilityHighlight();
                        visibilityController.setVisibilitySelecting(false);
                    }
                }
            }
            // The press is left unhandled so the normal handlers still run.
            e.Handled = false;
        }

        /// <summary>
        /// While the button is down over a combo box, its drop-down is closed so the movement can
        /// become a drag; any other move cancels the pending drag.
        /// </summary>
        private void closeDropDowns(object sender, MouseEventArgs e)
        {
            if (sender is ComboBox && e.LeftButton == MouseButtonState.Pressed)
            {
                (sender as ComboBox).IsDropDownOpen = false;
                return;
            }

            dragStarted = false;
            
        }

        private void cancelDrag(object sender, MouseEventArgs e)
        {
            dragStarted = false;
        }

        /// <summary>
        /// Starts a move drag of the selected control when a press on a control is followed by
        /// movement with the left button still down. Releasing the button disarms the drag.
        /// </summary>
        private void moveObject(object sender, MouseEventArgs e)
        {
            Point mouseloc = e.GetPosition(this.propertyPreview);

            if (dragStarted && e.LeftButton == MouseButtonState.Pressed)
            {
                if (sender is UIElement)
                {
                    // The dragged control is the selected one, not necessarily the sender, because
                    // selectObject has already selected the pressed control.
                    UIElement element = selectedControl.getElementGrid();
                    PropertyManagerControl control = controls[element];
                    try
                    {
                        string xamlString = System.Windows.Markup.XamlWriter.Save(control.getUIElement());
                        DataObject dragData = new DataObject();
                        dragData.SetData(System.Windows.DataFormats.Serializable, xamlString);
                        dragStarted = true;
                        // In an editable list, movement over its text box is left for text
                        // selection instead of dragging.
                        if (control is ListControl && e.OriginalSource is TextBox)
                        {
                            return;
                        }
                        DragDrop.DoDragDrop(element, dragData, System.Windows.DragDropEffects.Move);
                    }
                    catch (Exception ex)
                    {
                        // Serialization or drag failures are swallowed, and the move is simply not
                        // started.
                        ex.Message.ToString();
                        return;
                    }
                }
            }
            else if (e.LeftButton == MouseButtonState.Released)
            {
                dragStarted = false;
            }
            base.OnPreviewMouseMove(e);
        }

        /// <summary>
        /// Shows the duplicate-name message at the mouse position, offset by the window's Left and
        /// Top.
        /// </summary>
        public void duplicateNameError(string name)
        {
            Point pt = new Point();
            pt.X = this.Left + Mouse.GetPosition(this).X;
            pt.Y = this.Top + Mouse.GetPosition(this).Y;
            PMMessageBox.Show(this.FindResource("duplicateNameErrorPart1").ToString() + name + this.FindResource("duplicateNameErrorPart2").ToString(), pt);
        }
        /// <summary>
        /// Handler that listens to all PropertyManagerControls for changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any reported property change marks the form unsaved before the specific cases are
            // handled.
            PropertyManagerControl modifiedControl = sender as PropertyManagerControl;
            saveUpToDate = false;

            switch (e.PropertyName)
            {
                case "Name":
                    // A clash reverts the name at once. The message is posted with BeginInvoke, so
                    // it appears after the current change handling finishes.
                    if (nameExists(modifiedControl))
                    {
                        duplicateErrorDelegate del = new duplicateErrorDelegate(duplicateNameError);
                        this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, del, modifiedControl.getName());
                        modifiedControl.revertName();
                    }
                    break;
                // The property name is matched exactly as the sending control spells it. Entering
                // the mode highlights the controller's current dependants; leaving it only clears
                // the highlights.
                case "VisiblitySelection":
                    visibilityController = modifiedControl;
                    visibilitySelection = visibilityController.isVisibilitySelecting();
                    this.unSelectAll();

                    if (visibilitySelection)
                    {
                        List<PropertyManagerControl> selectList = visibilityController.getCurrentVisibilityList();
                        foreach (PropertyManagerControl item in selectList)
                        {
                            item.select();
                        }
                    }

                    break;
                // Changing the pane type makes every text box control rebuild its value drop-down.
                case "PaneType":
                    foreach (PropertyManagerControl control in controls.Values)
                    {
                        if (control.getControlType() == PropertyManagerControl.ControlType.TextBox)
                        {
                            (control as TextBoxControl).enableValueDropDown();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Function to check whether the name of the given control shares the same name
        /// as another control
        /// </summary>
        /// <param name="newControl"></param>
        /// <returns></returns>
        private bool nameExists(PropertyManagerControl newControl)
        {
            // Linear scan over every registered control, the pane included. Names are compared
            // case-sensitively, and the control never matches itself.
            foreach (PropertyManagerControl e in controls.Values)
            {
                if (e != newControl)
                {
                    if (e.getName().Equals(newControl.getName()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes a control, and for a group box all its children first, then selects a neighbour
        /// and refreshes the properties panel. Children are removed from last to first so that
        /// removal does not shift the indices still to be visited.
        /// </summary>
        private void deletePMC(PropertyManagerControl deleteThis)
        {
            if (deleteThis.getControlType() == PropertyManagerControl.ControlType.GroupBox)
            {
                GroupBoxControl control = deleteThis as GroupBoxControl;

                for (int i = control.getContentPanel().Children.Count - 1; i >= 0; i--)
                {
                    UIElement child = control.getContentPanel().Children[i];
                    if (this.controls.ContainsKey(child))
                    {
                        deletePMC(controls[child]);
                    }
                }
            }
            Panel parent = deleteThis.getElementGrid().Parent as Panel;
            parent.Children.Remove(deleteThis.getElementGrid());
            this.controls.Remove(deleteThis.getElementGrid());
            // Tells listeners on the control that it is gone.
            deleteThis.Notify("Deleted");

            // After a delete the first remaining sibling is selected. On the top level this is
            // always the pane, since it sits at index 0.
            if (parent.Children.Count > 0)
            {
                selectControl(controls[parent.Children[0]]);
            }
            else if (parent.Parent.GetType() == typeof(Expander))
            {
                Expander parentGB = parent.Parent as Expander;
                Border parentBorder = (parentGB.Parent as FrameworkElement).Parent as Border;
                selectControl(controls[parentBorder.Parent as UIElement]);
            }
            else
            {
                selectControl(controls[parent.Parent as UIElement]);
            }

            // Only the pane is left, so the buttons for non-group controls are switched off.
            if (propertyPreview.Children.Count <= 1)
            {
                fullControlSelection(false);
            }

            if (!visibilitySelection)
            {
                this.Properties.Children.Clear();
                this.selectedControl.ShowPropertiesGrid(this.Properties);
            }

            saveUpToDate = false;
        }

        /// <summary>
        /// Context-menu Delete: resolves the control from the element the menu was opened on and
        /// deletes it.
        /// </summary>
        private void deleteControl(object sender, RoutedEventArgs e)
        {
            MenuItem source = sender as MenuItem;
            PropertyManagerControl control = controls[(source.Parent as ContextMenu).PlacementTarget as UIElement];
            if (control != null)
            {
                deletePMC(control);
                e.Handled = true;
            }
        }
        /// <summary>
        /// Command available throughout the entire form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void keyboardCommands(object sender, KeyEventArgs e)
        {
            // Delete removes the selected control unless it is the pane or the key came from a
            // TextBox, where it edits text. During visibility picking, the key goes to the
            // controller instead.
            if (!this.visibilitySelection)
            {
                if (e.Key == Key.Delete)
                { //delete a control
                    if (this.selectedControl != null && this.selectedControl != this.pane && e.OriginalSource.GetType() != typeof(TextBox))
                    {
                        deletePMC(this.selectedControl);
                        e.Handled = true;
                    }
                }
            }
            else
            {
                if (e.Key == Key.Delete)
                {
                    this.visibilityController.visibilityKeyboardCommands(sender, e);
                }
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Lets the window be dragged by pressing the left button on the element that raises this
        /// event.
        /// </summary>
        private void DragWindow(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// After confirmation, clears the form and forgets the file path, so the next Save goes
        /// through Save As.
        /// </summary>
        private void clearTemplate(object sender, RoutedEventArgs e)
        {
            string message = FindResource("confirmText").ToString();
            string caption = FindResource("confirmTitle").ToString();
            MessageBoxResult result;
            result = MessageBox.Show(message, caption, MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
            {
                propertyPreview.Children.Clear();
                this.openedFilePath = null;
                newTemplate();
            }
        }

        /// <summary>
        /// Opens a template directly on an untouched blank form; otherwise asks first, since the
        /// current form would be discarded.
        /// </summary>
        private void openTemplate(object sender, RoutedEventArgs e)
        {
            if (newForm)
            {
                openTemplate();
            }
            else
            {
                MessageBoxResult result;
                string confirmText = FindResource("confirmText").ToString();
                string confirmTitle = FindResource("confirmTitle").ToString();
                result = MessageBox.Show(confirmText, confirmTitle, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    openTemplate();
                }
            }
        }

        /// <summary>
        /// Replaces the form with a template file. The file extension sets the pane type, the
        /// MessageBox text becomes the pane default, each GroupBox element is rebuilt through
        /// xmlToElement, and then the visibility links are wired by name.
        /// </summary>
        private void openTemplate()
        {
            string nameTag = "MessageBox";
            string groupTag = "GroupBox";
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = FindResource("fileOpenFilterText").ToString() + " (*.prtprp;*.asmprp;*.drwprp;*.wldprp)|*.prtprp;*.asmprp;*.drwprp;*.wldprp";
            dlg.Title = FindResource("fileOpenTitle").ToString();

            // Starts in the registry template folder when it exists, otherwise in the dialog's
            // default location.
            if (Directory.Exists(defaultSavePath))
            {
                dlg.InitialDirectory = defaultSavePath;
            }
            Nullable<bool> result = dlg.ShowDialog();

            if (result == true)
            {
                // initialize only adds the new pane, so the old children are removed first.
                propertyPreview.Children.Clear();
                initialize();
                this.openedFilePath = dlg.FileName;
                // The dialog filter limits files to the four extensions, so the text after the
                // last dot picks one of these cases.
                switch (openedFilePath.Substring(openedFilePath.LastIndexOf(".")))
                {
                    case ".prtprp":
                        pane.setPaneType(PropertyManagerPaneControl.PaneType.Part);
                        break;
                    case ".asmprp":
                        pane.setPaneType(PropertyManagerPaneControl.PaneType.Assembly);
                        break;
                    case ".drwprp":
                        pane.setPaneType(PropertyManagerPaneControl.PaneType.Drawing);
                        break;
                    case ".wldprp":
                        pane.setPaneType(PropertyManagerPaneControl.PaneType.Weldment);
                        break;
                }

                // Reset before parsing, because xmlToElement appends the links it finds.
                visibilityDependants = new List<VisibilityItem>();
                TemplateFile tFile = new TemplateFile();
                XmlDocument doc = tFile.readTemplate(dlg.FileName);
                XmlNodeList nameNodeList = doc.GetElementsByTagName(nameTag);
                XmlNodeList groupNodes = doc.GetElementsByTagName(groupTag);

                // The first MessageBox element's first child value becomes the pane's default,
                // when that element and child exist.
                if (nameNodeList.Count > 0 && nameNodeList[0].ChildNodes.Count > 0)
                    pane.setDefault(nameNodeList[0].FirstChild.Value.ToString());

                foreach (XmlNode node in groupNodes)
                {
                    propertyPreview.Children.Add(xmlToElement(node));
                }

                // Links are resolved only after all groups are built, since a controlling check
                // box or radio may come before or after the control it shows. The visible radio
                // label or checked state is set first, then the shown control is added as a
                // dependant.
                foreach (VisibilityItem Item in visibilityDependants)
                {
                    PropertyManagerControl anchorControl = getControlByName(Item.getControlName());
                    PropertyManagerControl lastControl = getControlByName(Item.getDependantControlName());
                    if (lastControl != null && anchorControl != null)
                    {
                        if (lastControl.getControlType() == PropertyManagerControl.ControlType.RadioButton)
                            (lastControl as RadioControl).setRadioVisible(Item.getItemLabel());
                        else if (lastControl.getControlType() == PropertyManagerControl.ControlType.CheckBox)
                            (lastControl as CheckBoxControl).setVisibleByCheckedState(Item.isChecked());

                        lastControl.addDependant(anchorControl);
                    }
                }
                selectControl(pane);
                Properties.Children.Clear();
                selectedControl.ShowPropertiesGrid(Properties);
                // A freshly loaded file counts as saved, and newForm is cleared so the next open
                // asks for confirmation.
                this.saveUpToDate = true;
                this.newForm = false;
            }
        }

        /// <summary>
        /// Returns the first registered control with exactly this name, or null when none matches.
        /// </summary>
        private PropertyManagerControl getControlByName(string name)
        {
            foreach (PropertyManagerControl control in controls.Values)
            {
                if (control.getName().Equals(name))
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds one template XML element as a registered control and returns its grid for the
        /// caller to insert. GroupBox elements recurse into their children. Other elements are
        /// chosen by their Type attribute, and name clashes are renumbered.
        /// </summary>
        public UIElement xmlToElement(XmlNode node)
        {
            XmlAttributeCollection attributes = node.Attributes;

            PropertyManagerControl control = new PropertyManagerControl("", new TextBox());

            if (node.Name.Equals("GroupBox"))
            {
                Expander groupPM = new Expander();
                StackPanel groupPMStack = new StackPanel();
                groupPMStack.Style = FindResource("InnerPanelStyle") as Style;
                groupPM.Content = groupPMStack;
                string groupLabel = attributes["Label"].Value;
                groupPM.Header = groupLabel;
                // The group box is registered before its children, so their generated names count
                // it.
                control = generateControl(groupPM) as GroupBoxControl;
                if (attributes["DefaultState"].Value.Equals("Collapsed"))
                {
                    (control as GroupBoxControl).setDefault(false);
                }

                // Child elements are built and appended in file order, which keeps the saved order
                // inside the group.
                foreach (XmlNode child in node.ChildNodes)
                {
                    groupPMStack.Children.Add(xmlToElement(child));
                }

            }
            else
            {
                string XmlType = attributes["Type"].Value;
                switch (XmlType)
                {
                    case "TextBox":
                        {
                            TextBox txt = new TextBox();
                            txt.AllowDrop = false;
                            control = generateControl(txt);
                            TextBoxControl textboxControl = control as TextBoxControl;
                            bool validMode = true;
                            // Known mode names map to modes 0 to 2. A SWProperty default is
                            // translated and wrapped in brackets, so DefaultValue X translating to
                            // Y gives "[Y]".
                            string mode = attributes["Mode"].Value.ToString();
                            switch (mode)
                            {
                                case "Text":
                                    {
                                        textboxControl.setMode(0);
                                        textboxControl.setDefault(attributes["DefaultValue"].Value);
                                        break;
                                    }

                                case "Date":
                                    {
                                        textboxControl.setMode(1);
                                        textboxControl.setDefault(attributes["DefaultValue"].Value);
                                        break;
                                    }

                                case "Yes/No":
                                    {
                                        textboxControl.setMode(2);
                                        textboxControl.setDefault(attributes["DefaultValue"].Value);
                                        break;
                                    }

                                case "SWProperty":
                                    {
                                        textboxControl.SWProp = true;
                                        string cValue = attributes["DefaultValue"].Value; 
                                        string tValue = GlobalData.getTranslatedString(cValue);
                                        textboxControl.setDefault("[" + tValue + "]");
                                        break;
                                    }

                                default:
                                    {
                                        validMode = false;
                                        break;
                                    }

                            }
                            // An unlisted mode name is compared with the control's own textBoxMode
                            // entries 0 to 2, so a file storing one of those strings maps to the
                            // same mode. Any other name keeps the control's initial mode and
                            // default.
                            if (!validMode)
                            {
                                if (mode == textboxControl.textBoxMode[0])
                                {
                                    textboxControl.setMode(0);
                                    textboxControl.setDefault(attributes["DefaultValue"].Value);
                                }
                                else if (mode == textboxControl.textBoxMode[1])
                                {
                                    textboxControl.setMode(1);
                                    textboxControl.setDefault(attributes["DefaultValue"].Value);
                                }
                                else if (mode == textboxControl.textBoxMode[2])
                                {
                                    textboxControl.setMode(2);
                                    textboxControl.setDefault(attributes["DefaultValue"].Value);
                                }
                            }
                            break;
                        }

                    case "NumericCtrl":
                        {
                            Grid gridElt = new Grid();
                            control = generateControl(gridElt);
                            (control as NumberSpinnerControl).setDefault(attributes["DefaultValue"].Value);
                            break;
                        }

                    case "CheckBox":
                        {
                            CheckBox chk = new CheckBox();
                            CheckBoxControl checkControl = generateControl(chk) as CheckBoxControl;
                            // The default is checked only when DefaultValue is exactly "1"; the
                            // checked and unchecked property values are stored as given.
                            checkControl.setDefault(attributes["DefaultValue"].Value.Equals("1"));
                            checkControl.setCheckedValue(attributes["PropValueChecked"].Value);
                            checkControl.setUncheckedValue(attributes["PropValueUnchecked"].Value);
                            control = checkControl;

                            // Each child element names a control this check box shows. The link is
                            // visible-when-checked only for the exact text "IsChecked=true"; any
                            // other value means visible-when-unchecked.
                            foreach (XmlNode child in node.ChildNodes)
                            {
                                VisibilityItem item = new VisibilityItem();
                                item.setControlName(child.Attributes["PropName"].Value);
                                item.setDependantControlName(attributes["PropName"].Value);
                                item.setChecked(child.Attributes["Visibility"].Value.Equals("IsChecked=true"));
                                this.visibilityDependants.Add(item);
                            }

                            break;
                        }

                    case "ComboBox":

                        {
                            ComboBox comboElt = new ComboBox();
                            ListControl comboControl = generateControl(comboElt) as ListControl;
                            if (attributes["UserDefineable"] != null)
                            {
                                // bool.Parse accepts only true or false text, ignoring case.
                                comboControl.setEditable(bool.Parse(attributes["UserDefineable"].Value));
                            }
                            if (node["Data"] != null)
                            {
                                XmlElement cmbData = node["Data"];

                                string tempSource = "";
                                bool readItems = true;
                                if (cmbData.Attributes["SourceType"] != null)
                                {
                                    tempSource = cmbData.Attributes["SourceType"].Value;
                                }

                                // SourceType picks where list items come from: 1 Text, 2 Excel, 3
                                // MSAccess, 0 for an empty value. Excel and MSAccess fill the list
                                // from the external source; the other types, and any unlisted
                                // value, read the Item elements below.
                                switch (tempSource)
                                {
                                    case "Excel":
                                        {
                                            comboControl.setSourceType(2);
                                            readItems = false;
                                            if (cmbData.Attributes["Path"] != null)
                                            {
                                                // If the path is rejected, the list stays empty;
                                                // otherwise Range is required and SheetIndex
                                                // defaults to 1.
                                                if (!comboControl.setExternalPath(cmbData.Attributes["Path"].Value))
                                                {
                                                    break;
                                                }
                                                else
                                                {
                                                    comboControl.setRange(cmbData.Attributes["Range"].Value);

                                                    if (cmbData.Attributes["SheetIndex"] != null)
                                                    {
                                                        string sheetIndex = cmbData.Attributes["SheetIndex"].Value;
                                                        comboControl.setSheetIndex(Convert.ToInt32(sheetIndex));
                                                    }
                                                    else
                                                    {
                                                        comboControl.setSheetIndex(1);
                                                    }

                                                    // The list is filled from the workbook with the
                                                    // reading flag raised around the fill.
                                                    comboControl.SetReading(true);
                                                    comboControl.populateListFromFile();
                                                    comboControl.SetReading(false);
                                                    break;
                                                }
                                            }
                                            break;
                                        }

                                    case "MSAccess":
                                        {
                                            comboControl.setSourceType(3);
                                            readItems = false;
                                            if (cmbData.Attributes["Path"] != null)
                                            {
                                                if (!comboControl.setExternalPath(cmbData.Attributes["Path"].Value))
                                                {
                                                    break;
                                                }
                                                // Order matters: the table list must be loaded
                                                // before a table is chosen, and the field list
                                                // before a field is chosen, because each step lists
                                                // what the previous choice offers.
                                                comboControl.populateTableList();
                                                comboControl.setTable(cmbData.Attributes["Table"].Value);
                                                comboControl.populateFieldList();
                                                comboControl.setField(cmbData.Attributes["Field"].Value);
                                                comboControl.populateListFromAccess();
                                            }
                                            break;
                                        }

                                    case "Text":
                                        {
                                            comboControl.setSourceType(1);
                                            if (cmbData.Attributes["Path"] != null)
                                            {
                                                // A text source records its path, but the items
                                                // still come from the Item elements in the file.
                                                comboControl.setExternalPath(cmbData.Attributes["Path"].Value);
                                            }
                                            break;
                                        }

                                    case "":
                                        {
                                            comboControl.setSourceType(0);
                                            break;
                                        }
                                }

                                if (readItems)
                                {
                                    XmlNodeList items = cmbData.GetElementsByTagName("Item");
                                    // The list is sized to the item count before the items are
                                    // added.
                                    comboControl.initializeList(items.Count);
                                    foreach (XmlNode ListText in items)
                                    {
                                        comboControl.addListItem(ListText.InnerText);
                                    }
                                }

                            }
                            control = comboControl;
                            break;
                        }

                    case "RadioButton":
                        {
                            // A RadioButton element must contain a Data child with Item elements.
                            XmlElement radioData = node["Data"];
                            XmlNodeList radioItems = radioData.GetElementsByTagName("Item");
                            RadioButton radioElt = new RadioButton();
                            RadioControl radioControl = generateControl(radioElt) as RadioControl;

                            NameValueCollection radioList = new NameValueCollection();
                            // Each item maps its label to its property value. Each child of an
                            // item names a control shown when that radio is chosen, and the label
                            // is recorded on the link.
                            foreach (XmlNode item in radioItems)
                            {
                                radioList.Add(item.Attributes["Label"].Value, item.Attributes["PropValue"].Value);
                                foreach (XmlNode child in item.ChildNodes)
                                {
                                    VisibilityItem visItem = new VisibilityItem();
                                    visItem.setControlName(child.Attributes["PropName"].Value);
                                    visItem.setDependantControlName(attributes["PropName"].Value);
                                    visItem.setItemLabel(item.Attributes["Label"].Value);
                                    this.visibilityDependants.Add(visItem);
                                }
                            }

                            // The control starts with two radios; only a three-item file changes
                            // the count before the labels are loaded.
                            if (radioItems.Count == 3)
                            {
                                radioControl.updateRadioQty(radioItems.Count);
                            }
                            radioControl.loadRadios(radioList);
                            control = radioControl;
                            break;
                        }
                }

                // Any value other than "Global" applies the property per configuration.
                if (attributes["ApplyTo"].Value.Equals("Global"))
                {
                    control.setConfiguration(PropertyManagerControl.ApplyTo.Global);
                }
                else
                {
                    control.setConfiguration(PropertyManagerControl.ApplyTo.Config);
                }
            }
            // Elements without PropName keep their generated name. A PropName that clashes gets a
            // number appended by generateName, so a second "Cost" might become "Cost7".
            if (attributes["PropName"] != null)
            {
                control.setName(attributes["PropName"].Value);
                if (this.nameExists(control))
                {
                    this.generateName(control);
                }
            }
            // Every element must carry a Label attribute; it sets the caption of both group boxes
            // and controls.
            control.setLabel(attributes["Label"].Value);
            return control.getElementGrid();
        }

        /// <summary>
        /// Writes the form to the opened file when that file's extension matches the current pane
        /// type. Otherwise it goes to Save As, for example after a part template has been switched
        /// to assembly.
        /// </summary>
        private void saveTemplate(object sender, RoutedEventArgs e)
        {
            TemplateFile tFile = new TemplateFile();

            string extension = ".prtprp";

            switch (pane.getPaneType())
            {
                case PropertyManagerPaneControl.PaneType.Part:
                    extension = ".prtprp";
                    break;
                case PropertyManagerPaneControl.PaneType.Assembly:
                    extension = ".asmprp";
                    break;
                case PropertyManagerPaneControl.PaneType.Drawing:
                    extension = ".drwprp";
                    break;
                case PropertyManagerPaneControl.PaneType.Weldment:
                    extension = ".wldprp";
                    break;
            }

            if (openedFilePath != null
                && openedFilePath.Substring(openedFilePath.LastIndexOf(".")).Equals(extension))
            {
                tFile.setPath(openedFilePath);
                bool readOnly = tFile.isFileReadOnly(openedFilePath);
                // A read-only file is reported and left unwritten, and the form stays marked
                // unsaved.
                if (readOnly)
                {
                    string path = openedFilePath;
                    string message = path + " " + this.FindResource("readOnlyFile").ToString();
                    string caption = this.FindResource("propertyTabBuilderTitle").ToString();

                    MessageBox.Show(message, caption);
                    return;
                }
                // TemplateFile receives the surface's children in order together with the controls
                // map, to look up each child's wrapper.
                tFile.createTemplate(propertyPreview.Children, controls);
            }
            else
            {
                this.saveAsTemplate(sender, e);
                return;
            }

            // Reached only after a direct save; Save As sets this itself when it writes the file.
            this.saveUpToDate = true;
            // Closes the save flyout and clears its list selection.
            bSaveMore.IsChecked = false;
            bSaveList.UnselectAll();
        }

        /// <summary>
        /// Asks for a file name with a filter and extension matching the pane type, then writes the
        /// template there and remembers the path for later saves.
        /// </summary>
        private void saveAsTemplate(object sender, RoutedEventArgs e)
        {
            TemplateFile tFile = new TemplateFile();

            string defaultSaveFile = "template";
            string extension = ".prtprp";

            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            switch (pane.getPaneType())
            {
                case PropertyManagerPaneControl.PaneType.Part:
                    {
                        dlg.Filter = FindResource("filePartFilterText").ToString() + " (*.prtprp)|*.prtprp";
                        extension = ".prtprp";
                        break;
                    }

                case PropertyManagerPaneControl.PaneType.Assembly:
                    {
                        dlg.Filter = FindResource("fileAssemblyFilterText").ToString() + " (*.asmprp)|*.asmprp;";
                        extension = ".asmprp";
                        break;
                    }

                case PropertyManagerPaneControl.PaneType.Drawing:
                    {
                        dlg.Filter = FindResource("fileDrawingFilterText").ToString() + " (*.drwprp)|*.drwprp;";
                        extension = ".drwprp";
                        break;
                    }
                case PropertyManagerPaneControl.PaneType.Weldment:
                    {
                        dlg.Filter = "SolidWorks weldment properties template (*.wldprp)|*.wldprp;";
                        extension = ".wldprp";
                        break;
                    }
            }
            // The suggestion reuses the opened file's path with the current extension, so a.prtprp
            // saved as an assembly suggests a.asmprp. Without an opened file it is "template" in
            // the registry folder, or a bare "template" when that folder does not exist.
            if (openedFilePath != null)
            {
                defaultSaveFile = openedFilePath.Substring(0, openedFilePath.LastIndexOf("."));
            }
            else
            {
                if (Directory.Exists(defaultSavePath))
                {
                    defaultSaveFile = defaultSavePath + defaultSaveFile;
                }
            }
            tFile.setPath(defaultSaveFile + extension);

            dlg.FileName = tFile.getPath();
            dlg.Title = FindResource("fileSaveTitle").ToString();

            // Cancelling leaves the file path and the saved state unchanged, but still closes the
            // flyout below.
            bool? saveAs = dlg.ShowDialog();

            if (saveAs == true)
            {
                openedFilePath = dlg.FileName;
                tFile.setPath(dlg.FileName);
                tFile.createTemplate(propertyPreview.Children, controls);
                // Set only when the file was written, so closing afterwards does not prompt.
                this.saveUpToDate = true;
            }
            bSaveMore.IsChecked = false;
            bSaveList.UnselectAll();
        }

        /// <summary>
        /// Closes the save flyout when the pointer leaves it.
        /// </summary>
        private void closeFlyOut(object sender, MouseEventArgs e)
        {
            bSaveMore.IsChecked = false;
            bSaveList.UnselectAll();
        }

        private void MinimizeWindow(object sender, RoutedEventArgs e)
        {
            this.BuilderWindow.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Toggles between normal and maximized. From top_banner only a double click toggles; other
        /// senders toggle on any call.
        /// </summary>
        private void MaximizeWindow(object sender, RoutedEventArgs e)
        {
            if (sender != top_banner || (e is MouseButtonEventArgs && (e as MouseButtonEventArgs).ClickCount > 1))
            {
                if (this.BuilderWindow.WindowState == WindowState.Normal)
                    this.BuilderWindow.WindowState = WindowState.Maximized;
                else
                    this.BuilderWindow.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Closes at once when the form is saved; otherwise closes only after the user confirms
        /// discarding the changes.
        /// </summary>
        private void CloseWindow(object sender, RoutedEventArgs e)
        {
            if (!saveUpToDate)
            {
                MessageBoxResult result;
                string confirmText = FindResource("confirmExitText").ToString();
                string confirmTitle = FindResource("confirmExitTitle").ToString();
                result = MessageBox.Show(confirmText, confirmTitle, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void openHelp(object sender, RoutedEventArgs e)
        {
            // The help file path is built from the base directory's parent, the lang folder and
            // the language folder chosen in InitLang.
            System.Windows.Forms.Help.ShowHelp(null, AppDomain.CurrentDomain.BaseDirectory + @"..\lang\" + _resource_lang + @"\oh_propertytabbuilder.chm");
        }

        /// <summary>
        /// Focusing a property editor marks the form unsaved, even if nothing is then changed.
        /// </summary>
        private void propertyFocus(object sender, RoutedEventArgs e)
        {
            saveUpToDate = false;
        }

        /// <summary>
        /// Returns the pane type's underlying integer value.
        /// </summary>
        public int getPaneType()
        {
            return (int)pane.getPaneType();
        }
    }
}
