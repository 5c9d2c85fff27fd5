/*
 * Shows a date property with a date picker next to a label. swDatePicker passes text changes on to
 * the page layout's reload check, wpfCPDateTimeCtrl hosts it and handles the "***" display and
 * tooltip, and swDateTimeValueConverter turns dates into text and back using the thread's
 * short-date pattern. The host links itself to the picker and installs the converter in its
 * constructor. While a date selection is being applied, reload requests raised by text changes are
 * held back by two flags and issued once after the base handler returns. Focus and mouse-down move
 * keyboard focus to the hosted window through the session interface, and typing clears the star
 * display and marks the sheet dirty.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Threading;
using System.Globalization;
using Microsoft.Samples.KMoore.WPFSamples.DateControls;
using System.Windows.Input;

namespace customPropsManaged
{
    public class swDatePicker: Microsoft.Samples.KMoore.WPFSamples.DateControls.DatePicker 
    {
        /// <summary>
        /// Back-reference set by the wpfCPDateTimeCtrl constructor; while it is null,
        /// relayTextChanged does nothing.
        /// </summary>
        public wpfCPDateTimeCtrl m_container;

        /// <summary>
        /// True only while base.OnDateSelectionChanged runs.
        /// </summary>
        bool m_bSelBeingChanged = false;
        /// <summary>
        /// Records that a text change during a selection wanted a reload, so OnDateSelectionChanged
        /// can issue it once afterwards.
        /// </summary>
        bool m_bAskForLW = false;

        /// <summary>
        /// Acts only once the container is Inited and the text box has focus. Outside a selection
        /// it reloads at once and clears the pending flag. Inside a selection it only sets
        /// m_bAskForLW, so several text changes during one pick give a single reload.
        /// </summary>
        public override void relayTextChanged(object sender, TextChangedEventArgs e)
        {
            if (m_container != null)
            {
                if (!m_container.Inited) return;

                // The sender must be a TextBox, or the cast throws InvalidCastException.
                TextBox tb = (TextBox)sender;
                if (tb.IsFocused)
                {
                    wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
                    if (sheet != null)
                    {
                        if (!m_bSelBeingChanged)
                        {
                            sheet.getActivePageLayout().checkIfLWAndReloadProps(m_container);
                            m_bAskForLW = false;
                            return;
                        }

                        m_bAskForLW = true;
                    }
                }

            }
        }

        /// <summary>
        /// Flag sequence: clear the pending request, mark the selection as in progress, and let the
        /// base raise its text changes, which may set m_bAskForLW. Then end the selection, reload
        /// at most once, and reset the flag so nothing carries over to the next change.
        /// </summary>
        public override void OnDateSelectionChanged(object sender, DateSelectionChangedEventArgs e)
        {
            m_bAskForLW = false;
            m_bSelBeingChanged = true;
            base.OnDateSelectionChanged(sender, e);
            m_bSelBeingChanged = false;

            if (m_bAskForLW)
            {
                wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
                if (sheet != null)
                {
                    sheet.getActivePageLayout().checkIfLWAndReloadProps(m_container);
                }
            }
            m_bAskForLW = false;
        }
    }


    /// <summary>
    /// Interaction logic for wpfcpdatetimectrl.xaml
    /// </summary>
    public partial class wpfCPDateTimeCtrl : wpfCPBaseCtrl
    {
        public wpfCPDateTimeCtrl(CPControl ctrl)
        {
            m_BaseCtrl = ctrl;

            InitializeComponent();

            datePicker.m_container = this;
            // The picker uses the converter below, so dates are shown and parsed with the thread
            // culture's short-date pattern.
            datePicker.DateConverter = new swDateTimeValueConverter();
            datePicker.GotFocus += new RoutedEventHandler(OnGotFocus);
            datePicker.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(OnTextInput);
        }

        /// <summary>
        /// Typing switches off the star display, so entered text replaces the multi-value marker,
        /// and marks the sheet dirty once setup is over.
        /// </summary>
        private void OnTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            if (!Inited) return;

            datePicker.ShowingStars = false;

            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet != null)
            {
                sheet.Dirty = true;
            }
        }

        /// <summary>
        /// TextBoxWithFocus is cleared even during setup, but the dirty flag and the focus move
        /// wait for Inited.
        /// </summary>
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();

            if (sheet != null)
            {
                sheet.TextBoxWithFocus = null;
            }

            if (!Inited) return;

            if (sheet != null)
            {
                sheet.Dirty = true;

                //move focus away from the control (esp date picker to prevent it from getting typed into
                sheet.SwSessionInterface.setFocusOnHostedWnd();
            }
        }

        /// <summary>
        /// Clicking switches the stars off and moves focus away without checking Inited.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            datePicker.ShowingStars = false;
            wpfCustomPropsSheet sheet = customPropsSheetCreator.getSheet();
            if (sheet != null)
            {
                //move focus away from the control (esp date picker to prevent it from getting typed into
                sheet.SwSessionInterface.setFocusOnHostedWnd();
            }
        }

        public override string GetPropValue()
        {
           return datePicker.GetDateValue();
        }

        public void setLabel(string strIn)
        {
            DPLabel.Content = strIn;
        }

        public void setValue(string strIn)
        {
          datePicker.setTextValue(strIn);
        }

        /// <summary>
        /// Sets ShowingStars and builds the per-document tooltip; the group box sets PropList
        /// before calling this.
        /// </summary>
        public void showStars()
        {
            datePicker.ShowingStars = true;
            showProxy();
            setupTooltip();
        }

        /// <summary>
        /// Same per-document tooltip as the combo box, pairing DocsListBox entries with PropList by
        /// index, but attached to the picker.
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
            datePicker.ToolTip = tip;
        }

        /// <summary>
        /// showProxy and hideProxy only toggle ShowingStars; the group box calls hideProxy before
        /// it sets a single value.
        /// </summary>
        public void showProxy()
        {
            datePicker.ShowingStars = true;
        }

        public void hideProxy()
        {
            datePicker.ShowingStars = false;
        }
    }

    /// <summary>
    /// Converts between a DateTime and its short-date text in the current thread culture.
    /// </summary>
    public sealed class swDateTimeValueConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            // always use the thread culture, not the incoming culture info
            // which may be null, according to the documentation
            culture = Thread.CurrentThread.CurrentCulture;
            if (culture == null)
                throw new ArgumentNullException("culture"); 

            DateTimeFormatInfo dateFormat = culture.DateTimeFormat;
            if (dateFormat == null)
                throw new ArgumentNullException("culture.DateTimeFormat");

            // Any value that is not a DateTime, null included, gives an empty string. With the
            // en-US pattern M/d/yyyy the month comes before the day, so the same date reads
            // differently in other cultures.
            if ((value != null) && (value is DateTime)) 
            {
                return ((DateTime)value).ToString(dateFormat.ShortDatePattern, dateFormat);
            } 
            return string.Empty;
            
        }

        public object ConvertBack(object value, Type targetType, 
            object parameter, System.Globalization.CultureInfo culture)
        {
            // always use the thread culture, not the incoming culture info
            // which may be null, according to the documentation
            culture = Thread.CurrentThread.CurrentCulture;
            if (culture == null)
                throw new ArgumentNullException("culture");

            // A string is parsed with the thread culture, and text that does not parse makes
            // DateTime.Parse throw FormatException. Any value that is not a string gives null.
            if ((value != null) && (value is string)) 
            {
                return DateTime.Parse((string)value, culture.DateTimeFormat);
            } 
            return null;
        }
        #endregion
    }
}
