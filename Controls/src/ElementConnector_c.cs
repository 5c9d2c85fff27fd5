/*
 * Connects a page control to its binding object through WPF data bindings. Connect always binds
 * Visible and Enabled one way. It then takes the first branch whose binding kind and element kind
 * both match and binds the value there. Bind makes each WPF Binding with the binding object as its
 * source and one of its property names as the path.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Controls
{
    /// <summary>
    /// Ties a page control to its binding with WPF data bindings: visibility and enabled state
    /// always, the value by the kind of control.
    /// </summary>
    static class ElementConnector_c
    {
        /// <summary>
        /// Branch order decides the result. For example, a DoubleBinding_c on a RangeBase binds
        /// DoubleValue and never reaches the text branches. A BoolBinding_c on a TextBox matches no
        /// earlier branch, fails IsText and gets only visibility and enabled state.
        /// </summary>
        public static void Connect(BindingBase_c binding, FrameworkElement element)
        {
            Bind(element, UIElement.VisibilityProperty, binding, "Visible", BindingMode.OneWay);
            Bind(element, UIElement.IsEnabledProperty, binding, "Enabled", BindingMode.OneWay);

            SelectionBinding_c selection = binding as SelectionBinding_c;
            ComboBoxBinding_c combo = binding as ComboBoxBinding_c;
            if (selection != null && element is ListBox)
            {
                // The list shows the handle collection itself rather than a bound value. Each row
                // shows the handle's Name, and multiple selection turns on Extended mode.
                ListBox list = (ListBox)element;
                list.ItemsSource = selection.SelHandles;
                list.DisplayMemberPath = "Name";
                list.SelectionMode = selection.IsMultiple ? SelectionMode.Extended : SelectionMode.Single;
            }
            else if (binding is ColorBinding_c && element is Control)
                Bind(element, Control.BackgroundProperty, binding, "Brush", BindingMode.OneWay);
            else if (combo != null && element is Selector)
            {
                ((Selector)element).ItemsSource = combo.Items;
                // ItemsSource is set before this binding so the bound index has items to point
                // into. TwoWay writes the user's choice back to ComboBoxIndex.
                Bind(element, Selector.SelectedIndexProperty, binding, "ComboBoxIndex", BindingMode.TwoWay);
            }
            else if (binding is BoolBinding_c && element is Expander)
                Bind(element, Expander.IsExpandedProperty, binding, "IsChecked", BindingMode.TwoWay);
            else if (binding is BoolBinding_c && element is ToggleButton)
                Bind(element, ToggleButton.IsCheckedProperty, binding, "IsChecked", BindingMode.TwoWay);
            else if (binding is DoubleBinding_c && element is RangeBase)
                Bind(element, RangeBase.ValueProperty, binding, "DoubleValue", BindingMode.TwoWay);
            else if (!IsText(binding))
                return;
            else if (element is WPFRes.NumericCtrl_c)
                Bind(element, WPFRes.NumericCtrl_c.ValueProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is TextBox)
                Bind(element, TextBox.TextProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is TextBlock)
                Bind(element, TextBlock.TextProperty, binding, binding.ValuePropertyName, BindingMode.OneWay);
        }

        /// <summary>The bindings a text box or text block shows.</summary>
        static bool IsText(BindingBase_c binding)
        {
            // Only these kinds reach the numeric-control, text box and text block branches. Each
            // of those branches uses the binding's own ValuePropertyName as the path.
            return binding is DoubleBinding_c || binding is IntBinding_c || binding is StringBinding_c || binding is StringLookupBinding_c;
        }

        static void Bind(FrameworkElement element, DependencyProperty property, BindingBase_c source, string path, BindingMode mode)
        {
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(path);
            binding.Source = source;
            // One-way bindings only push binding changes to the control. Two-way bindings also
            // write control edits back to the binding object.
            binding.Mode = mode;
            element.SetBinding(property, binding);
        }
    }
}
