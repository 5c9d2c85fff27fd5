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
        public static void Connect(BindingBase_c binding, FrameworkElement element)
        {
            Bind(element, UIElement.VisibilityProperty, binding, "Visible", BindingMode.OneWay);
            Bind(element, UIElement.IsEnabledProperty, binding, "Enabled", BindingMode.OneWay);

            SelectionBinding_c selection = binding as SelectionBinding_c;
            ComboBoxBinding_c combo = binding as ComboBoxBinding_c;
            if (selection != null && element is ListBox)
            {
                ListBox list = (ListBox)element;
                list.ItemsSource = selection.SelHandles;
                list.DisplayMemberPath = "Name";
                list.SelectionMode = selection.IsMultiple ? SelectionMode.Extended : SelectionMode.Single;
            }
            else if (combo != null && element is Selector)
            {
                ((Selector)element).ItemsSource = combo.Items;
                Bind(element, Selector.SelectedIndexProperty, binding, "ComboBoxIndex", BindingMode.TwoWay);
            }
            else if (element is Expander)
                Bind(element, Expander.IsExpandedProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is ToggleButton)
                Bind(element, ToggleButton.IsCheckedProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is RangeBase && binding is DoubleBinding_c)
                Bind(element, RangeBase.ValueProperty, binding, "DoubleValue", BindingMode.TwoWay);
            else if (element is WPFRes.NumericCtrl_c)
                Bind(element, WPFRes.NumericCtrl_c.ValueProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is TextBox)
                Bind(element, TextBox.TextProperty, binding, binding.ValuePropertyName, BindingMode.TwoWay);
            else if (element is TextBlock && (binding is StringBinding_c || binding is StringLookupBinding_c || binding is DoubleBinding_c))
                Bind(element, TextBlock.TextProperty, binding, binding.ValuePropertyName, BindingMode.OneWay);
            else if (element is Control && binding is ColorBinding_c)
                Bind(element, Control.BackgroundProperty, binding, "Brush", BindingMode.OneWay);
        }

        static void Bind(FrameworkElement element, DependencyProperty property, BindingBase_c source, string path, BindingMode mode)
        {
            System.Windows.Data.Binding binding = new System.Windows.Data.Binding(path);
            binding.Source = source;
            binding.Mode = mode;
            element.SetBinding(property, binding);
        }
    }
}
