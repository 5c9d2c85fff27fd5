/*
 * Task pane control that shows a custom-property page built from a template file, and pushes its
 * values to the host or reloads them through ISwSession. It caches one CPPageLayout per document
 * kind, with separate multi-selection layouts for parts, assemblies and weldments. m_PageContext
 * and m_bMultiMode together pick the active layout in getActivePageLayout, which apply, save,
 * reload, visibility and culture refresh all route through. loadNewTemplateFile picks the kind
 * from the file extension. A load method then sets the context before building the layout, so
 * anything running during the build sees it as active. A focused text box can receive a selected
 * dimension, and Dirty tracks edits not yet synced.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.InteropServices;
using System.Threading;  
using System.Globalization;
using System.Windows.Resources;
using SolidWorks.Interop.swconst;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCustomPropsSheet.xaml
    /// </summary>
    public partial class wpfCustomPropsSheet : UserControl
    {
        /// <summary>
        /// Windows API that returns the user's default locale ID. It is read at construction and
        /// again in refreshCultureInfo to detect a changed locale setting.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern int GetUserDefaultLCID();

        ISwSession m_SwSessionInterface;

        /// <summary>
        /// One cached layout per context. Each is rebuilt only when its template path changes.
        /// clearAllChildren clears them, while clearPage and cleanupEverything drop them.
        /// </summary>
        CPPageLayout m_PageLayoutPart;
        CPPageLayout m_PageLayoutAssy;
        CPPageLayout m_PageLayoutDraw;
        /// <summary>
        /// Multi-selection variants. No drawing variant exists, so drawings always use
        /// m_PageLayoutDraw.
        /// </summary>
        CPPageLayout m_PageLayoutPartMulti;
        CPPageLayout m_PageLayoutAssyMulti;
        CPPageLayout m_PageLayoutWeldment;
        CPPageLayout m_PageLayoutWeldmentMulti;


        /// <summary>
        /// Together with m_bMultiMode this selects the active layout. e_None means no layout is
        /// active, and the More Properties, Apply and Reset handlers then return early.
        /// </summary>
        pageContext_e m_PageContext;

        ResourceDictionary m_taskpaneResDictionary = new ResourceDictionary();
        ResourceDictionary m_commonResDictionary = new ResourceDictionary();

        /// <summary>
        /// True while the page serves a multi-document selection. It changes which layout
        /// getActivePageLayout returns and stops dimension linking in onProcessDimSelected.
        /// </summary>
        bool m_bMultiMode;

        bool m_bDirty; //dirty means data in TP is not in sync with SW

        /// <summary>
        /// The text box waiting for a selected dimension. While this is null, onProcessDimSelected
        /// ignores dimension selections.
        /// </summary>
        wpfCPTextBoxCtrl m_textBoxWithFocus;

        wpfCPReadOnlyListBox m_DocsListBox;

        /// <summary>
        /// The culture from the user's locale as last recorded. refreshCultureInfo compares against
        /// it to tell a changed user setting from a culture set elsewhere.
        /// </summary>
        CultureInfo m_ciOld = new CultureInfo(GetUserDefaultLCID());

        /// <summary>
        /// Folder prefix for the names listed by loadLayoutMsgCombo. It is joined to the chosen
        /// name by plain concatenation.
        /// </summary>
        public string m_foldername;
        public wpfCustomPropsSheet()
        {
            InitializeComponent();
            // The More Properties and Options buttons stay disabled until a layout loads
            // successfully.
            enableMorePropsButton(false);

            // Hook into the Loaded event.
            this.Loaded += new RoutedEventHandler(onLoaded);

            // Styles come from XAML files in the application's site of origin. If one is missing
            // or invalid, the exception is swallowed and the pane runs without that dictionary and
            // any after it.
            try
            {
                m_taskpaneResDictionary.Source = new Uri("pack://siteoforigin:,,,/taskpane_resourcedictionary.xaml");
                this.Resources.MergedDictionaries.Add(m_taskpaneResDictionary);

                m_commonResDictionary.Source = new Uri("pack://siteoforigin:,,,/commonresdictionary.xaml");
                this.Resources.MergedDictionaries.Add(m_commonResDictionary);
                
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds the single-document layout for a context, reusing the cached one when its
        /// template path matches exactly; paths differing only in case count as different. Contexts
        /// with no branch here, such as e_None, do nothing and return true. On any exception, the
        /// page is replaced by a translated error message naming the file and false is returned, so
        /// callers skip LoadLayout.
        /// </summary>
        public Boolean InitializeLayout(pageContext_e e_Context, string filename)
        {
            try
            {
                if (e_Context == pageContext_e.e_Part)
                {
                    if (m_PageLayoutPart == null || m_PageLayoutPart.TemplateFile != filename)
                    {
                        // The field is assigned before InitializeLayout runs, so
                        // getActivePageLayout already returns this new layout while it is being
                        // built.
                        m_PageLayoutPart = new CPPageLayout(this, filename);
                        m_PageLayoutPart.InitializeLayout(filename);
                    }
                }
                else if (e_Context == pageContext_e.e_Assy)
                {
                    if (m_PageLayoutAssy == null || m_PageLayoutAssy.TemplateFile != filename)
                    {
                        m_PageLayoutAssy = new CPPageLayout(this, filename);
                        m_PageLayoutAssy.InitializeLayout(filename);

                    }
                }
                else if (e_Context == pageContext_e.e_Drawing)
                {
                    if (m_PageLayoutDraw == null || m_PageLayoutDraw.TemplateFile != filename)
                    {

                        m_PageLayoutDraw = new CPPageLayout(this, filename);
                        m_PageLayoutDraw.InitializeLayout(filename);
                    }
                }
                else if (e_Context == pageContext_e.e_Weld)
                {
                    if (m_PageLayoutWeldment == null || m_PageLayoutWeldment.TemplateFile != filename)
                    {

                        m_PageLayoutWeldment = new CPPageLayout(this, filename);
                        m_PageLayoutWeldment.InitializeLayout(filename);
                    }
                }
            }
            catch (Exception)
            {
                // The translated text serves as a format string, with the file name as its first
                // argument.
                String strOut =  string.Format(SwSessionInterface.getTranslatedString("cp_error_reading_template_file"), filename);
                loadLayoutMsg(strOut, false);
                return false;            
            }
            return true;
        }


        public ISwSession SwSessionInterface
        {
            get { return m_SwSessionInterface; }
            set { m_SwSessionInterface = value; }
        }

        /// <summary>
        /// Any click on the pane drops the focused text box, so a later dimension selection is not
        /// linked to it.
        /// </summary>
        private void OnClick(object sender, RoutedEventArgs e)
        {
            TextBoxWithFocus = null;
        }
        /// <summary>
        /// Wired to the button that loadLayoutMsg adds when bShowBtn is true.
        /// </summary>
        private void OnCreateTemplateButton(object sender, RoutedEventArgs e)
        {
            SwSessionInterface.showPaneBuilderApp();
        }
        /// <summary>
        /// Does nothing when no layout is active; otherwise it passes the active template's path to
        /// the session's options dialog.
        /// </summary>
        private void OnOptions(object sender, RoutedEventArgs e)
        {
            CPPageLayout CurrentPageLayout = getActivePageLayout();
            if (CurrentPageLayout != null)
            {
                string FileName = CurrentPageLayout.TemplateFile;
                SwSessionInterface.showTemplateOptionsDilaog(FileName);
            }
        }
        /// <summary>
        /// Only a Button sender with an active context opens the file properties dialog.
        /// </summary>
        private void OnMoreProps(object sender, RoutedEventArgs e)
        {
            TextBoxWithFocus = null;
            if (sender is Button == false)
                return;

            if (m_PageContext == pageContext_e.e_None)
                return;
            
            SwSessionInterface.showFilePropsDlg();

        }

        /// <summary>
        /// Dirty is cleared before the guards, so even an ignored click marks the pane as in sync.
        /// Apply commits with true and false, whereas saveDataToModel passes the caller's value and
        /// true.
        /// </summary>
        private void OnApplyButton(object sender, RoutedEventArgs e)
        {
            TextBoxWithFocus = null;
            Dirty = false;

            if (sender is Button == false)
                return;

            if (m_PageContext == pageContext_e.e_None)
                return;

            CPPageLayout CurrentPageLayout = getActivePageLayout();
            if (CurrentPageLayout != null)
            {
                CurrentPageLayout.commitToSW(true, false);
            }

        }

        /// <summary>
        /// Reset asks the session to refresh the page instead of reverting the layout locally, then
        /// marks the pane clean.
        /// </summary>
        private void OnResetButton(object sender, RoutedEventArgs e)
        {
            TextBoxWithFocus = null;
            if (sender is Button == false)
                return;

            if (m_PageContext == pageContext_e.e_None)
                return;

            SwSessionInterface.refreshPage();
            Dirty = false;
        }

        /// <summary>
        /// Each button starts with an English caption, which is replaced only when the translation
        /// is non-empty. The Options tooltip takes the translation as it is.
        /// </summary>
        private void onLoaded(object sender, RoutedEventArgs e)
        {
            //Translated String for More Properties button
            MorePropsBtn.Content = "More Properties...";
            string morePropsText = SwSessionInterface.getTranslatedString("cp_More_Properties");
            if (morePropsText.Equals(string.Empty) == false)
            {
                MorePropsBtn.Content = morePropsText;

            }
            //Translated String for Apply button
            ApplyBtn.Content = "Apply";
            string applyText = SwSessionInterface.getTranslatedString("cp_applyButton_Text");
            if (applyText.Equals(string.Empty) == false)
            {
                ApplyBtn.Content = applyText;

            }

            //Translated String for Reset button
            ResetBtn.Content = "Reset";
            string resetText = SwSessionInterface.getTranslatedString("cp_resetButton_Text");
            if (resetText.Equals(string.Empty) == false)
            {
                ResetBtn.Content = resetText;

            }
            //Translated String for Options
            TextBlock toolTip = new TextBlock(); 
            toolTip.Text = SwSessionInterface.getTranslatedString("cp_template_Options");
            OptionsBtn.ToolTip = toolTip; 
        }

        /// <summary>
        /// Enables or disables the pane's buttons at the host's request. The pane itself stays
        /// enabled except in part, assembly and drawing contexts, where it follows yesNo. Reset is
        /// enabled only when yesNo is true and Dirty is set. When enabling with no context or in
        /// multi mode, More Properties and Options keep their current state, while disabling always
        /// turns them off. Example: a multi-mode part with yesNo true enables the pane and Apply
        /// but leaves More Properties as it was.
        /// </summary>
        public void enableMorePropsBtnExternal(bool yesNo)
        {
            this.IsEnabled = true;
            if ((m_PageContext == pageContext_e.e_Part) || (m_PageContext == pageContext_e.e_Assy) || (m_PageContext == pageContext_e.e_Drawing))
            {
                this.IsEnabled = yesNo;

            }
            ApplyBtn.IsEnabled = yesNo;
            ResetBtn.IsEnabled = (yesNo && Dirty);

            if ((m_PageContext == pageContext_e.e_None) && (yesNo))
                return;
            if ((m_bMultiMode) && (yesNo))
                return;

            MorePropsBtn.IsEnabled = yesNo;
            OptionsBtn.IsEnabled = yesNo; ;
        }
        /// <summary>
        /// Commits the active layout, passing force through with true as the second argument.
        /// Nothing happens when no layout is active.
        /// </summary>
        public void saveDataToModel(bool force)
        {
            CPPageLayout PageLayout = getActivePageLayout();
            if (PageLayout != null)
            {
                PageLayout.commitToSW(force, true);
            }
        }
        public void reloadSWProps()
        {
            CPPageLayout PageLayout = getActivePageLayout();
            if (PageLayout != null)
            {
                PageLayout.commitToSW(false, true); //this is needed to overwrite changes made by the task pane
                PageLayout.reloadSWProps();
            }
            // Dirty is cleared even when no layout is active.
            Dirty = false;
        }

        /// <summary>
        /// The context and mode are set before InitializeLayout, so anything that calls
        /// getActivePageLayout during the build, such as a CPChildControl constructor, reaches this
        /// layout.
        /// </summary>
        public void loadLayoutPart(string filename)
        {
            this.IsEnabled = true;
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_Part;
            Boolean success = InitializeLayout(pageContext_e.e_Part, filename);
            // On failure, InitializeLayout has already shown an error message, so nothing is
            // loaded into the page.
            if (success)
            {
                m_PageLayoutPart.LoadLayout(CPPage);
                enableMorePropsButton(true);
            }
        }
        /// <summary>
        /// Same steps as loadLayoutPart, applied to the weldment layout.
        /// </summary>
        public void loadLayoutWeldment(string filename)
        {
            this.IsEnabled = true;
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_Weld;
            Boolean success = InitializeLayout(pageContext_e.e_Weld, filename);
            if (success)
            {
                m_PageLayoutWeldment.LoadLayout(CPPage);
                enableMorePropsButton(true);
            }
        }
        public void loadLayoutAssy(String filename)
        {
            this.IsEnabled = true;
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_Assy;
            Boolean success = InitializeLayout(pageContext_e.e_Assy, filename);
            if (success)
            {
                m_PageLayoutAssy.LoadLayout(CPPage);
                enableMorePropsButton(true);
            }

        }
        public void loadLayoutDrawing(string filename)
        {
            this.IsEnabled = true;
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_Drawing;
            Boolean success = InitializeLayout(pageContext_e.e_Drawing, filename);
            if (success)
            {
                m_PageLayoutDraw.LoadLayout(CPPage);
                enableMorePropsButton(true);
            }
        }

        /// <summary>
        /// Shows an empty page. InitializeLayout has no e_None branch and so returns true, after
        /// which the page and each cached control map are cleared and the pane is marked clean.
        /// </summary>
        public void loadLayoutNull()
        {
            this.IsEnabled = true;
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_None;
            Boolean success = InitializeLayout(pageContext_e.e_None, string.Empty);
            if (success)
            {
                clearAllChildren();
                enableMorePropsButton(false);
                Dirty = false;
            }
        }
        /// <summary>
        /// Empties the page and each cached layout's control map but keeps the layout objects, so a
        /// later load of the same template reuses them. It then forces a garbage collection.
        /// </summary>
        public void clearAllChildren()
        {
            CPPage.Children.Clear();

            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutPart);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutAssy);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutDraw);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutPartMulti);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutAssyMulti);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutWeldment);
            CLEAR_PAGE_LAYOUT_CTRL_MAP(ref m_PageLayoutWeldmentMulti);
            garbageCollect();

            TextBoxWithFocus = null;
        }
        /// <summary>
        /// Drops every cached layout after clearing its control map, so the next load rebuilds from
        /// the template, then shows the empty page.
        /// </summary>
        public void clearPage()
        {
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutPart);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutAssy);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutDraw);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutPartMulti);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutAssyMulti);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutWeldment);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutWeldmentMulti);

            loadLayoutNull();
        }

        public void garbageCollect()
        {
            GC.Collect();
        }


        /// <summary>
        /// Replaces the page with a message and resets to no context and single mode. The optional
        /// button launches the template builder through the session.
        /// </summary>
        public void loadLayoutMsg(string msgIn, Boolean bShowBtn)
        {
            m_bMultiMode = false;
            m_PageContext = pageContext_e.e_None;
            clearAllChildren();

            enableMorePropsButton(false);

            wpfCPMsgBoxCtrl msgBox = new wpfCPMsgBoxCtrl();
            msgBox.setText(msgIn);
            msgBox.Margin = new Thickness(5, 5, 5, 5);

            CPPage.Children.Add(msgBox);
            if (bShowBtn)
            {
                Button button = new Button();
                button.Content = SwSessionInterface.getTranslatedString("cp_Create_Now");
                button.Width = 150;
                button.Height = 30;
                button.Margin = new Thickness(5, 5, 5, 5);

                CPPage.Children.Add(button);
                button.Click += new RoutedEventHandler(OnCreateTemplateButton);
            }
        }


        /// <summary>
        /// Shows a message plus a combo of template file names; choosing one loads folderName plus
        /// that name. m_bMultiMode is set after loadLayoutMsg because that call resets it, and it
        /// stays set so the chosen template loads into a multi-selection layout. folderName must
        /// already end with a path separator.
        /// </summary>
        public void loadLayoutMsgCombo(string msgIn, string folderName, ref List<string> fileNames, bool bForMultiSelect)
        {
            loadLayoutMsg(msgIn, false);
            m_bMultiMode = bForMultiSelect;

            ComboBox comboBox1 = new ComboBox();
            comboBox1.Margin = new Thickness(5,5,5,0);

            CPPage.Children.Add(comboBox1);
            comboBox1.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
            m_foldername = folderName;

            ComboBoxItem comboBoxItem;
            foreach (string fname in fileNames)
            {
                comboBoxItem = new ComboBoxItem();
                comboBoxItem.Content = fname;
                comboBox1.Items.Add(comboBoxItem);
            }
        }

        /// <summary>
        /// The ref parameter lets the null assignment clear the caller's field, not just a local
        /// copy.
        /// </summary>
        void DELETE_PAGE_LAYOUT_OBJECT(ref CPPageLayout objIn)
        {
            if(objIn!=null)
            {
                objIn.clearCtrlMap();
            }
            objIn = null;
        }

        /// <summary>
        /// Unlike DELETE_PAGE_LAYOUT_OBJECT, this keeps the layout object so it can be reused.
        /// </summary>
        void CLEAR_PAGE_LAYOUT_CTRL_MAP(ref CPPageLayout objIn)
        {
            if (objIn != null)
            {
                objIn.clearCtrlMap();
            }
        }

        /// <summary>
        /// Clears the page and the focused text box before dropping every layout, then forces a
        /// collection.
        /// </summary>
        public void cleanupEverything()
        {
            CPPage.Children.Clear();

            TextBoxWithFocus = null;
            
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutPart);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutAssy);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutDraw);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutPartMulti);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutAssyMulti);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutWeldment);
            DELETE_PAGE_LAYOUT_OBJECT(ref m_PageLayoutWeldmentMulti);

            garbageCollect();
        }
        /// <summary>
        /// An empty name is saved to the document as it is, and the empty page is shown. Other
        /// names are lowercased, saved to the document and routed by extension: .prtprp, .asmprp
        /// and .wldprp load the multi-selection layout in multi mode and the single one otherwise.
        /// .drwprp always loads the single drawing layout. An unrecognised extension changes
        /// nothing. Example: Bracket.PRTPRP outside multi mode loads bracket.prtprp as the part
        /// layout.
        /// </summary>
        public void loadNewTemplateFile(String filename)
        {
            if (filename.Equals(string.Empty))
            {
                SwSessionInterface.saveTemplateNameInDoc(filename);
                cleanupEverything();
                loadLayoutNull();
                return;
            }

            
            // Lowercasing lets the cache checks in loadLayoutMultiMode match, since they lowercase
            // the stored path. The name saved in the document is lowercase as well.
            filename = filename.ToLower();

            String all = filename;

            if(filename.EndsWith(".prtprp"))
            {
                 cleanupEverything(); //required to clean up m_DocsListBox control if it is being used. Otherwise, UI Thread is blocked during forced garbabge collect. 
                 SwSessionInterface.saveTemplateNameInDoc(all);               
                if (isMultiMode())
                {
                    loadLayoutMultiMode((int)swDocumentTypes_e.swDocPART, all);
                }
                else
                {
                    loadLayoutPart(all);
                }
            }
            else if (filename.EndsWith(".asmprp"))
            {
                cleanupEverything(); //required to clean up m_DocsListBox control if it is being used. Otherwise, UI Thread is blocked during forced garbabge collect.
                SwSessionInterface.saveTemplateNameInDoc(all);
                if (isMultiMode())
                {
                    loadLayoutMultiMode((int)swDocumentTypes_e.swDocASSEMBLY, all);
                }
                else
                {
                    loadLayoutAssy(all);
                }

            }
            else if (filename.EndsWith(".drwprp"))
            {
                cleanupEverything();
                SwSessionInterface.saveTemplateNameInDoc(all);
                loadLayoutDrawing(all);
            }
            else if (filename.EndsWith(".wldprp"))
            {
                cleanupEverything();
                SwSessionInterface.saveTemplateNameInDoc(all);
                if (isMultiMode())
                {
                    loadLayoutMultiMode((int)swDocumentTypes_e.swDocWELDMENT, all);
                }
                else
                {
                    loadLayoutWeldment(all);
                }


            }
        }

        /// <summary>
        /// Items are ComboBoxItems whose content is a file name from loadLayoutMsgCombo, so the
        /// full path is m_foldername plus that name.
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            ComboBox comboBox1 = sender as ComboBox;
            ComboBoxItem selecteditem = comboBox1.SelectedItem as ComboBoxItem;
            string sel = selecteditem.Content.ToString();
            loadNewTemplateFile(m_foldername + sel);
             

        }
        /// <summary>
        /// Builds or reuses the multi-selection layout for a part, assembly or weldment and loads
        /// it into the page. The cache test lowercases the stored path and compares it with
        /// fileName as given, so reuse needs an already lowercase fileName, as loadNewTemplateFile
        /// supplies. Other document types change nothing. Exceptions from building are not caught
        /// here.
        /// </summary>
        public void loadLayoutMultiMode(int doctype, string fileName)
        {
            TextBoxWithFocus = null;
            if (doctype == (int)swDocumentTypes_e.swDocPART)
            {
                // The mode and context are set before building, so getActivePageLayout returns
                // this layout during the build.
                m_bMultiMode = true;
                m_PageContext = pageContext_e.e_Part;
                if (m_PageLayoutPartMulti == null || !m_PageLayoutPartMulti.TemplateFile.ToLower().Equals(fileName))
                {
                    m_PageLayoutPartMulti = new CPPageLayout(this, fileName);
                    m_PageLayoutPartMulti.InitializeLayout(fileName);

                }
                m_PageLayoutPartMulti.LoadLayout(CPPage);
            }
            else if (doctype == (int)swDocumentTypes_e.swDocASSEMBLY)
            {
                m_bMultiMode = true;
                m_PageContext = pageContext_e.e_Assy;
                if (m_PageLayoutAssyMulti == null || !m_PageLayoutAssyMulti.TemplateFile.ToLower().Equals(fileName))
                {
                    m_PageLayoutAssyMulti = new CPPageLayout(this, fileName);
                    m_PageLayoutAssyMulti.InitializeLayout(fileName);

                }
                m_PageLayoutAssyMulti.LoadLayout(CPPage);
            }
            else if (doctype == (int)swDocumentTypes_e.swDocWELDMENT)
            {
                m_bMultiMode = true;
                m_PageContext = pageContext_e.e_Weld;
                if (m_PageLayoutWeldmentMulti == null || !m_PageLayoutWeldmentMulti.TemplateFile.ToLower().Equals(fileName))
                {
                    m_PageLayoutWeldmentMulti = new CPPageLayout(this, fileName);
                    m_PageLayoutWeldmentMulti.InitializeLayout(fileName);

                }
                m_PageLayoutWeldmentMulti.LoadLayout(CPPage);

            }

        }
        public Boolean isMultiMode()
        {
            return m_bMultiMode;
        }
        /// <summary>
        /// Returns the pageContext_e value cast to int.
        /// </summary>
        public int getPageContext()
        {
            return (int)m_PageContext;
        }
        public wpfCPReadOnlyListBox DocsListBox
        {
            get { return m_DocsListBox; }
            set { m_DocsListBox = value; }
        }

        public wpfCPTextBoxCtrl TextBoxWithFocus
        {
            get { return m_textBoxWithFocus; }
            // Setting a text box asks the session for dimension selection notifications. Setting
            // null makes no call.
            set
            {
                m_textBoxWithFocus = value;
                if (m_textBoxWithFocus != null)
                {
                    SwSessionInterface.wantDimSelNotification(true);
                }
            }
        }

        public Boolean Dirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }


        /// <summary>
        /// Links a dimension the user selected to the focused text box. The resolved value comes
        /// from the session, for the configuration when the box's base control has ApplyConfig set.
        /// On success, the focus is released, the pane is marked dirty and true is returned. With
        /// no focused box, or in multi mode, nothing changes and false is returned.
        /// </summary>
        public Boolean onProcessDimSelected(String dimName)
        {
            if (TextBoxWithFocus == null)
                return false;

            if (!isMultiMode())
            {
                Boolean bIsConfig = TextBoxWithFocus.BaseControl.ApplyConfig;
                String resolvedValue = SwSessionInterface.getResolvedDimValue(dimName, bIsConfig);
                TextBoxWithFocus.setLinkedDimAndResolvedValue(dimName, resolvedValue, true);
                TextBoxWithFocus = null;
                Dirty = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called with true after a successful load, and with false when the page is emptied or
        /// shows a message.
        /// </summary>
        public void enableMorePropsButton(Boolean yesNo)
        {
            MorePropsBtn.IsEnabled = yesNo;
            OptionsBtn.IsEnabled = yesNo;
        }

        public void processChildControlsVisibilty()
        {
            CPPageLayout CurrentPageLayout = getActivePageLayout();

            if (CurrentPageLayout != null)
            {
                CurrentPageLayout.processChildControlsVisibilty();

            }
        }

        /// <summary>
        /// Maps context and mode to a cached layout. Part, assembly and weldment take their
        /// multi-selection variant in multi mode, drawing ignores the mode, and e_None gives null.
        /// Example: e_Assy in multi mode returns m_PageLayoutAssyMulti. The result can still be
        /// null if that layout has not been built.
        /// </summary>
        public CPPageLayout getActivePageLayout()
        {
            CPPageLayout CurrentPageLayout = null;
            if (m_PageContext == pageContext_e.e_Part)
            {
                if (m_bMultiMode)
                    CurrentPageLayout = m_PageLayoutPartMulti;
                else
                    CurrentPageLayout = m_PageLayoutPart;
            }
            else if (m_PageContext == pageContext_e.e_Assy)
            {
                if (m_bMultiMode)
                    CurrentPageLayout = m_PageLayoutAssyMulti;
                else
                    CurrentPageLayout = m_PageLayoutAssy;
            }
            else if (m_PageContext == pageContext_e.e_Weld)
            {
                if (m_bMultiMode)
                    CurrentPageLayout = m_PageLayoutWeldmentMulti;
                else
                    CurrentPageLayout = m_PageLayoutWeldment;
            }
            else if (m_PageContext == pageContext_e.e_Drawing)
            {
                CurrentPageLayout = m_PageLayoutDraw;
            }
            return CurrentPageLayout;
        }

        /// <summary>
        /// Null when no layout is active, in which case a CPChildControl registers nothing.
        /// </summary>
        public CPChildControlsList getCurrentChildControlsList()
        {
            CPPageLayout CurrentPageLayout = getActivePageLayout();
            if (CurrentPageLayout != null)
            {
                return CurrentPageLayout.ChildControlList;
            }
            return null;
        }

        /// <summary>
        /// Null when no layout is active.
        /// </summary>
        public Dictionary<String, Object> getPropName2ControlMap()
        {
            CPPageLayout CurrentPageLayout = getActivePageLayout();
            if (CurrentPageLayout != null)
            {
                return CurrentPageLayout.getPropName2ControlMap();
            }
            return null;
        }

        /// <summary>
        /// True only for the eight pane control types listed; null gives false.
        /// </summary>
        public Boolean isValidChildControl(FrameworkElement fElm)
        {
            if ((fElm != null) && (fElm is wpfCPLabelCtrl || fElm is wpfCPTextBoxCtrl ||
                                    fElm is wpfCPDateTimeCtrl || fElm is wpfCPComboBox || fElm is wpfCPMaterialCombo ||
                                    fElm is wpfCPNumericCtrl || fElm is wpfCPRadioBtnGroup || fElm is wpfCPCheckBoxCtrl))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks run in order: a numeric control gives Number, a date control gives Date, and a
        /// model CPComboBox in YesNo mode gives YesOrNo. Anything else, including a null ctrl,
        /// gives Text.
        /// </summary>
        public PropValueTypes_e getValueType(FrameworkElement fElm, CPControl ctrl)
        {
            if (fElm is wpfCPNumericCtrl)
                return PropValueTypes_e.Number;

            if (fElm is wpfCPDateTimeCtrl)
                return PropValueTypes_e.Date;

            if ((ctrl is CPComboBox) && (((CPComboBox)ctrl).CBMode == ControlModeComboBox_e.YesNo))
                return PropValueTypes_e.YesOrNo;

            return PropValueTypes_e.Text;
        }

        /// <summary>
        /// Keeps the thread's culture in step with the user's locale setting. If the thread still
        /// has the last recorded culture and the user setting now differs, the thread switches to
        /// the new one. Otherwise the thread culture is kept, its cached data is cleared and the
        /// new setting is recorded. Example: recorded A, thread A, user B switches the thread to B;
        /// recorded A, thread C, user B keeps C and records B. The active layout's date fields are
        /// refreshed afterwards.
        /// </summary>
        public void refreshCultureInfo()
        {
           int newLCID = GetUserDefaultLCID();   
           Thread thr = Thread.CurrentThread;

           //for instance culture in bulkprops dlg may have changed. Keep the culture in task pane same as bulkprops dlg
           if (thr.CurrentCulture.LCID != newLCID && thr.CurrentCulture.LCID == m_ciOld.LCID)
           {
               thr.CurrentCulture = new CultureInfo(newLCID);
           }
              
           else 
           {
               thr.CurrentCulture.ClearCachedData();
               m_ciOld = new CultureInfo(newLCID);
           }
            
            CPPageLayout CurrentPageLayout = getActivePageLayout();

            if (CurrentPageLayout != null)
            {
                CurrentPageLayout.refreshDateFields();
            }
        }

        /// <summary>
        /// msgBoxShown is passed by ref, so any value the session writes to it reaches the caller.
        /// </summary>
        public Boolean showLWSetToResolvedDlg(ref Boolean msgBoxShown)
        {
            return SwSessionInterface.showLWSetToResolvedDlg(ref msgBoxShown);
        }
        public void setTextBoxWithFocusToNull()
        {
            TextBoxWithFocus = null;
        }

        public Boolean shouldSaveChanges()
        {
            return SwSessionInterface.shouldSaveChanges();
        }

     }
}
