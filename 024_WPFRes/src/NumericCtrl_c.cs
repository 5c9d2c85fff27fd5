using System.Windows;
using System.Windows.Controls;

namespace WPFRes
{
    /// <summary>
    /// The numeric entry box of the command pages: a text box whose text is the value (a number
    /// with its units) and which raises ValueChanged with the old and new text.
    /// </summary>
    public class NumericCtrl_c : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(string), typeof(NumericCtrl_c),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
            "ValueChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<string>), typeof(NumericCtrl_c));

        public event RoutedPropertyChangedEventHandler<string> ValueChanged
        {
            add { AddHandler(ValueChangedEvent, value); }
            remove { RemoveHandler(ValueChangedEvent, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Selects the whole text, so typing replaces the value.
        /// </summary>
        public void SelectTextBlock()
        {
            Focus();
            SelectAll();
        }

        /// <summary>
        /// The typed text becomes the value when the box loses the focus or Enter is pressed.
        /// </summary>
        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            Value = Text;
        }

        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
                Value = Text;
            base.OnKeyDown(e);
        }

        static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            NumericCtrl_c control = (NumericCtrl_c)d;
            control.Text = (string)e.NewValue;
            control.RaiseEvent(new RoutedPropertyChangedEventArgs<string>((string)e.OldValue, (string)e.NewValue, ValueChangedEvent));
        }
    }
}
