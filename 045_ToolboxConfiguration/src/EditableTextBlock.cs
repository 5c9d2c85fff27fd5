/*
 * Swaps Content between a TextBlock that mirrors Text and a TextBox. Entering edit mode copies
 * Text into the box and focuses it once input processing runs. iCommit writes back only text that
 * differs, and because Text binds two-way by default, the commit reaches the binding source.
 * Escape leaves edit mode without copying anything.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace ToolboxConfiguration
{
    /// <summary>
    /// Shows Text; in edit mode a text box takes its place. Enter or leaving the box commits the
    /// new text to the binding, Escape keeps the old one.
    /// </summary>
    public class EditableTextBlock : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        TextBlock _block = new TextBlock();
        TextBox _box = new TextBox();
        bool _edit_mode;

        public EditableTextBlock()
        {
            Content = _block;
            _box.KeyDown += OnBoxKeyDown;
            // Removing the box on Escape also takes its focus; iCommit then finds _edit_mode
            // already false and writes nothing.
            _box.LostFocus += delegate { iCommit(); };
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsInEditMode
        {
            get { return _edit_mode; }
            set
            {
                // Setting the current value again is ignored, so the box is not reset and
                // refocused.
                if (value == _edit_mode) return;
                _edit_mode = value;
                if (_edit_mode)
                {
                    _box.Text = Text;
                    Content = _box;
                    // Deferred because the box has only just become Content and may not be in the
                    // visual tree yet, where Focus would not take effect.
                    Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(delegate { _box.Focus(); _box.SelectAll(); }));
                }
                else
                {
                    Content = _block;
                }
            }
        }

        /// <summary>
        /// Also keeps the TextBlock current when Text changes through its binding rather than
        /// through an edit.
        /// </summary>
        static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EditableTextBlock)d)._block.Text = e.NewValue as string;
        }

        void OnBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                iCommit();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                IsInEditMode = false;
                e.Handled = true;
            }
        }

        void iCommit()
        {
            if (!_edit_mode) return;
            // Text that has not changed is not written, so the binding source is left alone.
            if (_box.Text != Text)
                Text = _box.Text;
            IsInEditMode = false;
        }
    }
}
