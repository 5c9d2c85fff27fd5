/*
 * Edits one custom property definition in a modal dialog bound directly to the
 * CustomPropertyDefinition passed in, so edits land on that object and the caller reads
 * DialogResult to decide what to keep. The constructor records the starting NewCfgPerValue. OnOK
 * validates the property, checks its name against OtherCustomPropertyNames, checks the
 * MaterialPropertyAdded flag, and sets a true result only if every check passes; the caller sets
 * both values beforehand. setControlStates swaps the value grid's column layout whenever the type,
 * suffix or material options change. The row buttons delete values or toggle a material popup
 * whose state is tracked in _popup_open.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    public partial class WindowCustomPropertyDefinition : Window
    {
        /// <summary>
        /// Names of the sibling properties, compared case-insensitively in OnOK; when null, both
        /// the duplicate-name check and the single-material check are skipped.
        /// </summary>
        private List<String>            iOtherCustomPropertyNames;
		private	bool					_materialPropertyAdded;
		private CustomPropertyDefinition _custprop;
		/// <summary>
		/// True while a material popup is open; set by EditMaterial and cleared by OnClosePopup, so
		/// the next toggle click opens a popup again instead of only closing one.
		/// </summary>
		private bool					_popup_open;
		/// <summary>
		/// NewCfgPerValue as it was when the dialog opened, kept so OnOK can tell whether the user
		/// changed it on an existing property.
		/// </summary>
		private	bool					_orig_NewCfgPerValue;
	
		
		public WindowCustomPropertyDefinition(CustomPropertyDefinition customProperty)
        {
            this.Owner = App.MainWindow;
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, this.HelpExecuted));
            this.DataContext = _custprop = customProperty; 
			// Captured in the constructor, before the user can edit anything, so it holds the
			// original value.
			_orig_NewCfgPerValue = customProperty.NewCfgPerValue;
		
			InitializeComponent();
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Pushes the name box's current text into the bound Name before validation, so the
            // name just typed is the one checked.
            textName.GetBindingExpression(TextBox.TextProperty).UpdateSource();

            var result = _custprop.IsValid();

            // Known error codes map to a localized resource string; any other code is shown by its
            // enum name.
            if (result != ErrorEnums.eOk)
            {
                ResourceStrings stringResourceEnum = ResourceStrings.errNoCustomPropertyValues;

                if (ErrorString.GetResourceStringEnum(result, ref stringResourceEnum))
                {
                    TbMessageBox.Show(App.GetResourceString(stringResourceEnum));
                }
                else
                {
                    //Hard coded string
                    TbMessageBox.Show(result.ToString());
                }

                return;
            }

            //Check that we have a unique name
            if (null != iOtherCustomPropertyNames)
            {
                foreach (String theName in iOtherCustomPropertyNames)
                {
                    // The third argument makes the match case-insensitive: a new name "Bolt"
                    // against an existing "bolt" compares as 0 and is rejected.
                    if (0 == String.Compare(_custprop.Name, theName, true))
                    {
                        TbMessageBox.ShowByKey(ResourceStrings.errDuplicateCustomPropertyName);
						return;
                    }
                }

				//Check for only one material property
				if (_custprop.IsMaterial && MaterialPropertyAdded)
                {
                    TbMessageBox.ShowByKey(ResourceStrings.errOnlyOneMaterialProperty);
                    return;
                }
            }

			//Result: ok to do changes - next check for configuration implications and give a warning if necessary

			//Only give warning for an existing Custom Property and for changes in the value of
			//NewCfgPerValue (new configuration per value of the property), not for newly created
			//custom properties, since such a property by definition doesn't have any previous 
			//third level configurations.
			if (!_custprop.New && _custprop.NewCfgPerValue != _orig_NewCfgPerValue)
			{
				bool create_generic = false;

				using (new WaitCursor())
				{
				}
			
				if (create_generic)
				    if (TbMessageBox.ShowByKey(ResourceStrings.msgModifyingCustomProperty, MessageBoxButton.YesNo, "HIDD_TOOLBOX_CUSTOMIZE_HARDWARE.html") != MessageBoxResult.Yes)
					{
						return;
					}
			}

            // Only reached when every check passed; the caller then sees true from ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            App.ShowHelp("HIDD_TOOLBOX_CUSTOM_PROPERTY.html");
        }
        #region ViewFilters

        /// <summary>
        /// Filter for the cvsFilterOutDeleted view: values flagged Deleted and any item that is not
        /// a CustomPropertyValue are hidden from the grid.
        /// </summary>
        private void FilterOutDeleted(object sender, FilterEventArgs e)
        {
            var theItem = e.Item as CustomPropertyValue;

            if (null == theItem || theItem.Deleted)
            {
                e.Accepted = false;
                return;
            }

            e.Accepted = true;
        }
        #endregion //ViewFilter

        private void OnClosePopup(object sender, EventArgs e)
        {
			//Without this, if we open and close the popup via the toggle button
			//it will immediately reopen next time we click the toggle, but
			//this is a perfect way to detect clicking anywhere outside the popup,
			//so instead we keep a state flag to know if it should be open or closed
			_popup_open = false;
        }

        private void OnSelectionChanged(object sender, RoutedEventArgs e)
        {
            // Clearing the selection on every change keeps grid rows from staying selected.
            ValueGrid.SelectedIndex = -1;
        }

        private void OnInitWindow(object sender, RoutedEventArgs e)
        {
            (_custprop.Type == CustomPropertyType.eChoiceList ? radioChoiceListMode : radioTextboxMode).IsChecked = true;
            setControlStates();
			textName.Focus();
        }

        /// <summary>
        /// Walks up the visual tree from element to the first node whose exact runtime type equals
        /// type; derived types do not match, and null comes back once the root's parent is reached
        /// without a hit. Example: from a button inside a row template it returns that row's
        /// ListViewItem.
        /// </summary>
        public static DependencyObject GetAncestorByType(DependencyObject element, Type type)
        {
            if (element == null) return null;

            if (element.GetType() == type) return element;

            return GetAncestorByType(System.Windows.Media.VisualTreeHelper.GetParent(element), type);
        }

        private void OnCheckRequiresSuffix(object sender, RoutedEventArgs e)
        {
            setControlStates();
        }

        private void OnCheckIsMaterial(object sender, RoutedEventArgs e)
        {
            setControlStates();
        }

        private void OnChangeType(object sender, RoutedEventArgs e)
        {
            // IsChecked null or false gives eInput; Type is assigned only when it actually
            // changes.
            CustomPropertyType eType = radioChoiceListMode.IsChecked == true ? CustomPropertyType.eChoiceList : CustomPropertyType.eInput;
            if (_custprop.Type != eType) _custprop.Type = eType;
            setControlStates();
        }

        private void setControlStates()
        {
            // Picks one of four column layouts from the two flags: per-value configuration with
            // material gives ViewAllColumns, without material ViewValueSuffix; otherwise
            // ViewValueMaterial or plain ViewValue.
            if (_custprop.NewCfgPerValue)
            {
                if (_custprop.IsMaterial)
                {
                    ValueGrid.View = ValueGrid.FindResource("ViewAllColumns") as ViewBase;
                }
                else
                {
                    ValueGrid.View = ValueGrid.FindResource("ViewValueSuffix") as ViewBase;
                }
            }
            else
            {
                if (_custprop.IsMaterial)
                {
                    ValueGrid.View = ValueGrid.FindResource("ViewValueMaterial") as ViewBase;
                }
                else
                {
                    ValueGrid.View = ValueGrid.FindResource("ViewValue") as ViewBase;
                }
            }
        }

        private void DeletePropertyValue(object sender, RoutedEventArgs e)
        {
            // The clicked button sits inside a row template; walking up to its ListViewItem yields
            // the row whose DataContext is the value to act on.
            var row = GetAncestorByType(e.OriginalSource as DependencyObject, typeof(ListViewItem)) as ListViewItem;

            if (row != null)
            {
                CustomPropertyValue d = row.DataContext as CustomPropertyValue;
                _custprop.RemoveCustomPropertyValue(d);

                // Refreshing re-runs FilterOutDeleted over the collection so the grid reflects the
                // removal.
                CollectionViewSource source = Resources["cvsFilterOutDeleted"] as CollectionViewSource;
                source.View.Refresh();
            }
        }

        private void EditMaterial(object sender, RoutedEventArgs e)
        {
			var row = GetAncestorByType(e.OriginalSource as DependencyObject, typeof(ListViewItem)) as ListViewItem;

            if (row != null)
            {
				CustomPropertyValue d = row.DataContext as CustomPropertyValue;

		        if (d.Materials == null)
				{
				    // The materials collection for a value is created on its first edit, from the
				    // application's material path.
				    d.Materials = new SwMaterialsCollection(App.MaterialPath, d); 
				}

				if (d != null)
                {
					// If some popup is already open, the click closes this value's popup instead;
					// _popup_open itself is reset only in OnClosePopup.
					if (_popup_open)
					{
						d.PopupOpen = false;
					}
					else
					{
						d.PopupOpen = true;
						_popup_open = true;
					}
				}
            }
        }
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Pressing the left button on the element wired to this handler lets the user drag the
            // window.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
                DragMove();
        }

        private void onCloseWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #region Properties

        public List<String> OtherCustomPropertyNames
        {
            get { return iOtherCustomPropertyNames; }
            set { iOtherCustomPropertyNames = value; }
        }

        public bool MaterialPropertyAdded
        {
            get { return _materialPropertyAdded; }
            set { _materialPropertyAdded = value; }
        }

        #endregion

        /// <summary>
        /// Current application cast to tbConfigureApp; null if the running application is of
        /// another type.
        /// </summary>
        private tbConfigureApp App
        {
            get { return Application.Current as tbConfigureApp; }
        }
    }
}
