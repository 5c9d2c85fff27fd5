/*
 * Spin-box control for a numeric property. A decimal Value dependency property is mirrored into
 * the text box TBCtrl, and the up/down buttons step it by one within -100,000,000 to 100,000,000.
 * validateAndUpdate parses the typed text and either stores it in Value or reverts the box to the
 * current Value. A second box, ProxyBox, can cover the text box with "***" through showProxy. A
 * button press or GetPropValue copies any real text from it back and validates it. Text edits mark
 * the sheet dirty and ask the active page layout to reload properties, except while a button press
 * has m_bBlockLWDialog set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Themes;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCPNumericCtrl.xaml
    /// </summary>
    public partial class wpfCPNumericCtrl : wpfCPBaseCtrl
    {

        /// <summary>
        /// The bounds are inclusive for typed text; the buttons step only when Value is strictly
        /// inside them.
        /// </summary>
        private static readonly decimal MinValue = -100000000;
        private static readonly decimal MaxValue = 100000000;
        private static readonly decimal _initialVal = 0;

        /// <summary>
        /// True while ProxyBox covers TBCtrl; showProxy sets it and hideProxy clears it.
        /// </summary>
        bool m_proxyVisible = false;
        /// <summary>
        /// Set for the length of a button press so the text changes raised while it validates and
        /// steps Value do not each trigger a reload; the press then reloads once itself.
        /// </summary>
        bool m_bBlockLWDialog = false;
        
        // **********************
        // some dependency properties, for data binding
        // **********************
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(decimal), typeof(wpfCPNumericCtrl),
                new FrameworkPropertyMetadata(
                    (decimal)0,
                    new PropertyChangedCallback(wpfCPNumericCtrl.OnValueChanged)));

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        // **********************
        // define the event
        // **********************
        public static readonly RoutedEvent ValueChangedEvent =
            EventManager.RegisterRoutedEvent(
           "ValueChanged",
           RoutingStrategy.Bubble,
           typeof(RoutedPropertyChangedEventHandler<decimal>),
           typeof(wpfCPNumericCtrl));

        /// <summary>
        /// Property-changed callback, which WPF calls only when the new value differs from the old.
        /// It refreshes the text box first, then raises the bubbling ValueChanged routed event with
        /// the old and new values, so handlers see the text already updated.
        /// </summary>
        private static void OnValueChanged(
           DependencyObject obj,
           DependencyPropertyChangedEventArgs args)
        {
            wpfCPNumericCtrl spinner = (wpfCPNumericCtrl)obj;
            spinner.UpdateTextBlock();

            RoutedPropertyChangedEventArgs<decimal> e =
               new RoutedPropertyChangedEventArgs<decimal>(
               (decimal)args.OldValue,
               (decimal)args.NewValue,
               ValueChangedEvent);

            spinner.OnValueChanged(e);
        }

        // wrapper for adding/removing handlers (not strictly necessary)
        public event RoutedPropertyChangedEventHandler<decimal> ValueChanged
        {
            add { base.AddHandler(ValueChangedEvent, value); }
            remove { base.RemoveHandler(ValueChangedEvent, value); }
        }

        // raise the event
        protected virtual void OnValueChanged(
           RoutedPropertyChangedEventArgs<decimal> args)
        {
            base.RaiseEvent(args);
        }
        // **********************
        // constructor
        // **********************
        public wpfCPNumericCtrl(CPControl ctrlbase)
        {
            // store the incoming info in my BaseCtrl object
            m_BaseCtrl = ctrlbase;

            this.InitializeComponent();
            // Shows the default Value of 0 before the TextChanged handlers are attached, so this
            // first write does not reach onTextChanged.
            this.UpdateTextBlock();

            TBCtrl.GotFocus += new RoutedEventHandler(OnGotFocus);
            TBCtrl.TextChanged += new TextChangedEventHandler(onTextChanged);
            // Both boxes share one handler, so typing in the proxy also marks the sheet dirty.
            ProxyBox.TextChanged += new TextChangedEventHandler(onTextChanged);
        }
        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                winSheet.TextBoxWithFocus = null;   // no more livescan!
            }
        }

        private void onTextChanged(object sender, TextChangedEventArgs e)
		{
            // Inited comes from the base control; edits made before it is set are ignored.
            if (!Inited)
                return;
			wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
			if (winSheet != null)
			{
	            winSheet.Dirty = true;
			}
            // Without a sheet there is nothing to reload.
            if (!m_bBlockLWDialog && winSheet != null)
                winSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
        }

        public override string GetPropValue()
        {
            // When the proxy still shows "***", the hidden text box's own text is validated and
            // returned instead; e.g. proxy text "42" is copied over and the method returns "42".
            if ((m_proxyVisible) && (!ProxyBox.Text.Equals("***")))
            {
            	// force value from proxy box into text box
            	TBCtrl.Text = ProxyBox.Text;
            }
        	// make sure everything is valid
            validateAndUpdate();
            // Returns Value rather than the raw text, so invalid input yields the last good value;
            // e.g. typing "abc" over 5 returns "5".
            return Value.ToString();
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            // block rebuilds...
            decimal prevValue = Value;

			// Value was saved before the proxy text is applied, so a change that comes only from
			// the proxy also counts as a change below.
			m_bBlockLWDialog = true;
            if (m_proxyVisible)
            {
            	if (!ProxyBox.Text.Equals("***"))
                {
            		// no star -make sure text box has the value
            		TBCtrl.Text = ProxyBox.Text;
                }
            	hideProxy();
            }
            validateAndUpdate();
            // At exactly MaxValue the press does nothing, and since Value is unchanged no reload
            // follows.
            if (Value < MaxValue)
            {
                // enforce MaxValue
                Value++;
            }
			m_bBlockLWDialog = false;

            // update the parts and the sheet...  that doesn't appear to be working automatically
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet == null)
                return;
            // E.g. Value 5 pressed up becomes 6 and triggers one reload; the TextChanged events
            // raised on the way were muted by the flag.
            if (Value != prevValue)
            {
            	// only call for value changes...
            	winSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
            }
            // Cleared even when the value did not change.
            winSheet.TextBoxWithFocus = null;
        }

        private void downButton_Click(object sender, EventArgs e)
        {
            // block rebuilds...
            decimal prevValue = Value;

			m_bBlockLWDialog = true;
            if (m_proxyVisible)
            {
            	if (!ProxyBox.Text.Equals("***"))
                {
            		// no star -make sure text box has the value
            		TBCtrl.Text = ProxyBox.Text;
                }
            	hideProxy();
            }
            validateAndUpdate();
            // Mirror of the up button: at MinValue the press does nothing and no reload follows.
            if (Value > MinValue)
            {
                // enforce MinValue
                Value--;
            }
			m_bBlockLWDialog = false;

            // update the parts and the sheet...  taht doesn't appear to be working automatically
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet == null)
                return;
            if (Value != prevValue)
            {
            	// only call for value changes...
            	winSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
            }

            winSheet.TextBoxWithFocus = null;
        }


        private void UpdateTextBlock()
        {
            // decimal.ToString keeps the scale of a parsed number, so "12.50" is shown as 12.50,
            // not 12.5.
            TBCtrl.Text = Value.ToString();
        }

        // validates and updates the value
        public void validateAndUpdate()
        {
            decimal val = 0;
            // first check if it's a valid decimal
            try
            {
            	// An empty box is treated as 0, and the text is rewritten to "0" before parsing.
            	if (TBCtrl.Text.Equals(string.Empty))
                	TBCtrl.Text = "0";
                bool retval = Decimal.TryParse(TBCtrl.Text, out val);
                // Unparsable or out-of-range text leaves Value unchanged and puts its current
                // value back in the box; e.g. "250000000" reverts to the previous number.
                if ((retval == false) || (val < MinValue) || (val > MaxValue))
                {
                    // set it back....
                    UpdateTextBlock();
                    return;
                }
                // update the property
                Value = val;
                // Rewrites the text even when Value was already equal, because the property
                // callback runs only on a real change; e.g. " 7" becomes "7".
                UpdateTextBlock();      // refresh it

            }
            catch (Exception)
            {
                // Any exception from the steps above also reverts the box to Value.
                UpdateTextBlock();
            }
        }
        // update whenever we lose focus...

        private void onLostFocus(object sender, RoutedEventArgs e)
        {
            // ignore until inited
            if (!Inited)
                return;
            // refresh the text field...  since the value in there might have come from a PropertyManager linkage
            validateAndUpdate();
        }
        public void setLabel(string strIn)
        {
            NCLabel.Content = strIn;
        }

        private void onLoaded(object sender, RoutedEventArgs e)
        {
            // Picks the theme color from the current user's ThemeManager registry values, as the
            // material combo does, and applies it to the chrome of both spin buttons.
            ThemeColor theme=ThemeColor.NormalColor;
            try
            {
                Microsoft.Win32.RegistryKey key;
                key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\ThemeManager");
                if (key.GetValue("ThemeActive").ToString() == "1")
                {
                    object colorName ;
                    colorName = key.GetValue("ColorName");
                    if (colorName != null)
                    {
                        if (colorName.ToString() == "HomeStead")
                        {
                            theme = ThemeColor.Homestead;
                        }
                        else if (colorName.ToString() == "Metallic")
                        {
                            theme = ThemeColor.Metallic;
                        }
                    }

                }

            }
            catch (Exception)
            {
            }

            ScrollChrome upChrome = (ScrollChrome)upButton.Template.FindName("Chrome", upButton);
            if (upChrome != null)
            {
                upChrome.ThemeColor = theme;
            }
            ScrollChrome downChrome = (ScrollChrome)downButton.Template.FindName("Chrome", downButton);
            if (downChrome != null)
            {
                downChrome.ThemeColor = theme;
            }

        }
        public void showStars()
        {
            // The tooltip goes on the proxy box, which is the box visible while "***" is shown.
            showProxy();
            setupTooltip();

        }
        public void setupTooltip()
        {
            if (PropList == null || PropList.Count == 0)
                return;

            // build the tooltip
            ToolTip ttip = new ToolTip();
            StackPanel tooltipSP = new StackPanel();
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null && winSheet.DocsListBox != null)
            {
                CPListBoxItemsList itemsList = winSheet.DocsListBox.ItemsList;
                // Each line pairs the document name with the PropList entry at the same index,
                // e.g. "part1::25".
                for (int i = 0; i < itemsList.Count; i++)
                {
                    TextBlock tb = new TextBlock();
                    tb.Text = itemsList[i] + "::" + PropList[i];
                    tooltipSP.Children.Add(tb);
                }
            }

            ttip.Content = tooltipSP;
            ProxyBox.ToolTip = ttip;


        }

        public void setFromStringValue(string strIn)
        {
            // Empty input leaves Value unchanged, as does text that decimal.TryParse rejects. A
            // valid number goes through the property callback, so it also rewrites the text box.
            if (!strIn.Equals(string.Empty))
            {
                strIn.TrimEnd('0');
                decimal val = 0;
                if (decimal.TryParse(strIn, out val))
                {
                    Value = val;
                }
            }
        }
        public void showProxy()
        {
            // Only the text box is hidden; the spin buttons keep their visibility, and hideProxy
            // makes them visible again.
            TBCtrl.Visibility = Visibility.Hidden;
            ProxyBox.Text = "***"; // no value
            ProxyBox.Visibility = Visibility.Visible;
            m_proxyVisible = true;
        }
        public void hideProxy()
        {
            TBCtrl.Visibility = Visibility.Visible;
            upButton.Visibility = Visibility.Visible;
            downButton.Visibility = Visibility.Visible;
            ProxyBox.Visibility = Visibility.Hidden;
            m_proxyVisible = false;
        }
    }
}
