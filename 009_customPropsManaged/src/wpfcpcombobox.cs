/*
 * Shows one custom property as a WPF combo box, with items that come either from a fixed
 * "No"/"Yes" pair or from the definition's own list. The items are added to the list held by the
 * "ItemsCollection" data-provider resource, not to CBCtrl.Items directly. Selection, typing and
 * focus events mark the shared sheet dirty and clear its TextBoxWithFocus, and at chosen moments
 * ask the active page layout to run checkIfLWAndReloadProps. GetPropValue reads the value back,
 * while setValueToStr, SetSelectedIndex and showStars set it from stored property values. Handlers
 * other than OnGotFocus return early until Inited is true, and the group box sets that only after
 * adding the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfcpcombobox.xaml
    /// </summary>
    public partial class wpfCPComboBox : wpfCPBaseCtrl
    {
        /// <summary>
        /// Backing store for ItemsList, which points at the Data object of the XAML resource, so
        /// adding here changes the list the control draws its items from.
        /// </summary>
        public CPComboItemsList m_itemsList;

        public wpfCPComboBox(CPComboBox ctrl)
        {
            m_BaseCtrl = ctrl;

            InitializeComponent();

            setLabel(ctrl.Label);

            // IsEditable is decided here, before load, because onLoaded reads it to decide whether
            // to hook typed input.
            if (ctrl.Editable)
            {
                CBCtrl.IsEditable = true;
            }

            // If the resource is missing or its Data is null, ItemsList stays null and the
            // constructor returns at the next check: no items are added and no selection or focus
            // handlers are attached.
            System.Windows.Data.ObjectDataProvider od =this.Resources["ItemsCollection"] as System.Windows.Data.ObjectDataProvider;
            
            if (od != null)
            {
                ItemsList = (CPComboItemsList)od.Data;
            }

            if (ItemsList == null) return;

            // YesNo mode puts "No" at index 0 and "Yes" at index 1, whatever list the definition
            // holds.
            if (ctrl.CBMode == ControlModeComboBox_e.YesNo)
            {
                m_itemsList.Add("No");
                m_itemsList.Add("Yes");
            }
            else
            {
                CPComboItemsList ilist = ctrl.getItemsList();

                foreach (string s in ilist)
                {
                    m_itemsList.Add(s);
                }
            }

			// Handlers are attached only after the items are filled, so adding items does not
			// raise selection events here.
			CBCtrl.SelectionChanged += new SelectionChangedEventHandler(OnSelectionChanged);
			CBCtrl.GotFocus += new RoutedEventHandler(OnGotFocus);
        }

        /// <summary>
        /// Typed-text tracking is attached only for editable boxes; a read-only box reports changes
        /// through OnSelectionChanged alone.
        /// </summary>
        private void onLoaded(object sender, RoutedEventArgs e)
        {
            if (CBCtrl.IsEditable)
            {
                CBCtrl.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(OnTextInput);
            }
        }

        /// <summary>
        /// Typing marks the sheet dirty. The reload check runs only while the drop-down is closed,
        /// because a pick from an open list is left to OnSelectionChanged.
        /// </summary>
        private void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!Inited) return;

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
 
            if (sheet != null)
            {
                sheet.Dirty = true;
                sheet.TextBoxWithFocus = null;

                if (!CBCtrl.IsDropDownOpen)
                {
                    sheet.getActivePageLayout().checkIfLWAndReloadProps(this);
                }
            }
        }
       
        /// <summary>
        /// Does the same work as OnTextInput for text-change events: it marks the sheet dirty,
        /// drops its text-box focus, and asks for a reload only when the drop-down is closed.
        /// </summary>
        private void OnEditableComboBoxTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!Inited) return;

			wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
			if (sheet != null)
			{
				sheet.Dirty = true;
				sheet.TextBoxWithFocus = null;

				if (!CBCtrl.IsDropDownOpen)
				{
					sheet.getActivePageLayout().checkIfLWAndReloadProps(this);
				}
			}
        }
		private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (!Inited) return;

			wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
			if (sheet != null)
			{
				sheet.Dirty = true;
				sheet.TextBoxWithFocus = null;

				// Read-only box: every selection change asks for a reload. Editable box: only when
				// the list is open, meaning the user picked an item; a change caused by typing
				// with the list closed is left to the text handlers, so it is not reloaded twice.
				if (!CBCtrl.IsEditable || CBCtrl.IsDropDownOpen)
				{
					sheet.getActivePageLayout().checkIfLWAndReloadProps(this);
				}
			}
		}
		/// <summary>
		/// No Inited check here, so focus marks the sheet dirty even during setup.
		/// </summary>
		private void OnGotFocus(object sender, RoutedEventArgs e)
		{
			wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
			if (sheet != null)
			{
				sheet.Dirty = true;
				sheet.TextBoxWithFocus = null;
			}
		}
        /// <summary>
        /// SelectedValue wins. An editable box with nothing selected returns its typed text, and a
        /// read-only box with nothing selected returns "".
        /// </summary>
        public override string GetPropValue()
        {
            if (CBCtrl.SelectedValue != null)
                return CBCtrl.SelectedValue.ToString();
            else
                if (CBCtrl.IsEditable)
                    return CBCtrl.Text;
            
          return "";
        }

        public CPComboItemsList ItemsList
        {
            get
            {
                return m_itemsList;
            }
            set
            {
                m_itemsList = value;
            }
        }

        public void setLabel(string strIn)
        {
            CBLabel.Content = strIn;
        }

        /// <summary>
        /// An index equal to or beyond Count is ignored and the old selection stays. For example,
        /// index 3 on a two-item list leaves the box as it was, and -1 clears the selection.
        /// </summary>
        public void SetSelectedIndex(int indexIn)
        {
            if (indexIn < CBCtrl.Items.Count)
                CBCtrl.SelectedIndex = indexIn;
        }

        /// <summary>
        /// Finds the first item whose ToString equals strIn exactly, with case counting. With no
        /// match, an editable box shows strIn as free text with no selection. A read-only box
        /// clears only for "", so "Maybe" on a Yes/No list leaves the old selection in place.
        /// </summary>
        public void setValueToStr(string strIn)
        {
            int c = CBCtrl.Items.Count;

            for (int i=0; i<c; i++)
            {
                object o = CBCtrl.Items.GetItemAt(i);
                if (o != null)
                {
                    if (o.ToString().Equals(strIn))
                    {
                        CBCtrl.SelectedIndex = i;
                        return;
                    }
                }
            }

            if (CBCtrl.IsEditable)
            {
                //just set it
                CBCtrl.Text = strIn;
                CBCtrl.SelectedIndex = -1;
            }
            else
            {
                if (strIn.Equals(string.Empty))
                    CBCtrl.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Adds the "***" marker only once, then selects the last index, which is where Add put it
        /// on first use.
        /// </summary>
        public void showStars()
        {
            if (!ItemsList.Contains("***"))
            {
                ItemsList.Add("***");
            }

            CBCtrl.SelectedIndex = ItemsList.Count - 1;
            setupTooltip();
        }

        /// <summary>
        /// Builds one tooltip line per document in the sheet's DocsListBox and pairs entries by
        /// position, e.g. document "Part1" and value "Steel" give "Part1::Steel". With no sheet or
        /// document list, an empty panel is still set as the tooltip.
        /// </summary>
        public void setupTooltip()
        {
            if (PropList == null || PropList.Count == 0) return;
            
            ToolTip tip = new ToolTip();
            
            StackPanel panel = new StackPanel();
        
            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();

            if (sheet != null)
            {
                if (sheet.DocsListBox != null)
                {
                    CPListBoxItemsList docList = sheet.DocsListBox.ItemsList;

                    for (int i = 0; i < docList.Count; i++)
                    {
                        TextBlock block = new TextBlock();
                        block.Text = docList[i] + "::" + PropList[i];
                        panel.Children.Add(block);
                    }
                }
            }

            tip.Content = panel;
            CBCtrl.ToolTip = tip;
        }
    }
}
