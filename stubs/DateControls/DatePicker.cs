// Stand-in for the modified "DateControls" sample date picker the custom-properties sheet (009)
// derives from; that control is not part of this repository. Written from 009's calls only: a
// text box with a calendar drop-down, a date converter for the shown text, and a "***" display
// for documents holding different values.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Microsoft.Samples.KMoore.WPFSamples.DateControls
{
    public class DatePicker : UserControl
    {
        private readonly TextBox textBox = new TextBox();
        private readonly ToggleButton dropDownButton = new ToggleButton();
        private readonly Calendar calendar = new Calendar();
        private string dateText = string.Empty;
        private bool showingStars;

        public DatePicker()
        {
            Popup popup = new Popup();
            popup.Child = calendar;
            popup.PlacementTarget = textBox;
            popup.StaysOpen = false;
            popup.SetBinding(Popup.IsOpenProperty, new Binding("IsChecked") { Source = dropDownButton, Mode = BindingMode.TwoWay });
            dropDownButton.Content = "...";
            DockPanel.SetDock(dropDownButton, Dock.Right);
            DockPanel panel = new DockPanel();
            panel.Children.Add(dropDownButton);
            panel.Children.Add(textBox);
            panel.Children.Add(popup);
            Content = panel;

            textBox.TextChanged += (s, e) =>
            {
                if (!showingStars)
                    dateText = textBox.Text;
                relayTextChanged(s, e);
            };
            calendar.SelectedDatesChanged += (s, e) =>
                OnDateSelectionChanged(this, new DateSelectionChangedEventArgs(calendar.SelectedDate));
        }

        /// <summary>
        /// Turns a DateTime into the shown text and back; without one the short date of the
        /// current culture is used.
        /// </summary>
        public IValueConverter DateConverter { get; set; }

        /// <summary>
        /// While set, the box shows "***" instead of the date (the selected documents differ).
        /// </summary>
        public bool ShowingStars
        {
            get { return showingStars; }
            set
            {
                showingStars = value;
                textBox.Text = value ? "***" : dateText;
            }
        }

        /// <summary>
        /// Called for every change of the box's text.
        /// </summary>
        public virtual void relayTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Called when a date is picked in the calendar: shows it through DateConverter and closes
        /// the drop-down.
        /// </summary>
        public virtual void OnDateSelectionChanged(object sender, DateSelectionChangedEventArgs e)
        {
            if (e.NewDate.HasValue)
            {
                showingStars = false;
                textBox.Text = DateConverter != null
                    ? (string)DateConverter.Convert(e.NewDate.Value, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture)
                    : e.NewDate.Value.ToShortDateString();
            }
            dropDownButton.IsChecked = false;
        }

        /// <summary>
        /// The text to store: "***" while the documents differ, else the shown date.
        /// </summary>
        public string GetDateValue()
        {
            return showingStars ? "***" : dateText;
        }

        public void setTextValue(string text)
        {
            dateText = text ?? string.Empty;
            if (!showingStars)
                textBox.Text = dateText;
        }
    }

    public class DateSelectionChangedEventArgs : EventArgs
    {
        public DateSelectionChangedEventArgs(DateTime? newDate)
        {
            NewDate = newDate;
        }

        public DateTime? NewDate { get; private set; }
    }
}
