/*
 * Radio-button group control whose buttons stand for up to three values, PropVal, PropVal2 and
 * PropVal3, of its CPRadioBtnGroup. m_ActiveBtn records the chosen button as 1 to 3, or 0 after
 * deSelectAll, and GetPropValue maps it back to the matching value string. User clicks set it from
 * the button name. setActiveButton sets it by matching a value string, or clears every button for
 * the "***" placeholder and attaches a per-document tooltip. Checking or unchecking a button marks
 * the sheet dirty and asks the sheet to recompute the visibility of child controls.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace customPropsManaged
{
    /// <summary>
    /// Interaction logic for wpfCPRadioBtnGroup.xaml
    /// </summary>
    public partial class wpfCPRadioBtnGroup : wpfCPBaseCtrl
    {
        wpfCPGroupBox m_GBox;
        /// <summary>
        /// 1-based index of the selected button; 0 means none, and GetPropValue then returns an
        /// empty string.
        /// </summary>
        int m_ActiveBtn = 1;
        /// <summary>
        /// Copied from NumRadios; the constructor builds at most three buttons whatever its value.
        /// </summary>
        int m_NumRadios = 1;

        public wpfCPRadioBtnGroup(CPRadioBtnGroup ctrlIn, wpfCPGroupBox pGBox)
		{
            // store the incoming info in my BaseCtrl object
            m_BaseCtrl = ctrlIn;
            m_GBox = pGBox;

		    InitializeComponent();

            m_NumRadios = ctrlIn.NumRadios;
            // automagically add the radio buttons based on how many we need
            if (ctrlIn.NumRadios > 0)
            {
                // The buttons get the fixed names Radio1 to Radio3 because OnClick identifies them
                // by name.
                RadioButton radioBtn1 = new RadioButton();
                radioBtn1.Name = "Radio1";   
                radioBtn1.Content = ctrlIn.Label;
                radioBtn1.Margin = new System.Windows.Thickness(0.0f,0.0f,0.0f,5.0f);
                // The first button is checked before its handlers are attached, so this initial
                // check raises no OnChecked.
                radioBtn1.IsChecked = true;
                radioBtn1.Click += new RoutedEventHandler(OnClick);
                radioBtn1.Checked += new RoutedEventHandler(OnChecked);
                radioBtn1.Unchecked += new RoutedEventHandler(OnUnChecked);
                GroupPanel.Children.Add(radioBtn1);
            }
            if (ctrlIn.NumRadios > 1)
            {
                RadioButton radioBtn2 = new RadioButton();
                radioBtn2.Name = "Radio2";   
                radioBtn2.Content = ctrlIn.Label2;
                radioBtn2.Margin = new System.Windows.Thickness(0.0f,0.0f,0.0f,5.0f);
                radioBtn2.Click += new RoutedEventHandler(OnClick);
                radioBtn2.Checked += new RoutedEventHandler(OnChecked);
                radioBtn2.Unchecked += new RoutedEventHandler(OnUnChecked);
                GroupPanel.Children.Add(radioBtn2);
            }
            if (ctrlIn.NumRadios > 2)
            {
                RadioButton radioBtn3 = new RadioButton();
                radioBtn3.Name = "Radio3";   
                radioBtn3.Content = ctrlIn.Label3;
                radioBtn3.Margin = new System.Windows.Thickness(0.0f,0.0f,0.0f,5.0f);
                radioBtn3.Click += new RoutedEventHandler(OnClick);
                radioBtn3.Checked += new RoutedEventHandler(OnChecked);
                radioBtn3.Unchecked += new RoutedEventHandler(OnUnChecked);
                GroupPanel.Children.Add(radioBtn3);
            }
		}
        public override string GetPropValue()
        {
            // E.g. with the second button active the result is PropVal2; any other index,
            // including 0, gives "".
            if (m_ActiveBtn == 1)
                return ((CPRadioBtnGroup)m_BaseCtrl).PropVal;
            else if (m_ActiveBtn == 2)
                return ((CPRadioBtnGroup)m_BaseCtrl).PropVal2;
            else if (m_ActiveBtn == 3)
                return ((CPRadioBtnGroup)m_BaseCtrl).PropVal3;
            return "";
        }
        public int getActiveButton()
        {
            return m_ActiveBtn;
        }

        /// <summary>
        /// Builds num labelled buttons but stores no base control and attaches no handlers, so
        /// clicks on these buttons do not change m_ActiveBtn.
        /// </summary>
        public wpfCPRadioBtnGroup(int num, string[] names)
        {
            InitializeComponent();

            for (int i = 1; i <= num; i++)
            {
                RadioButton radioBtn = new RadioButton();
                radioBtn.Name = "Radio" + (i);
                radioBtn.Content = names[i];
                radioBtn.Margin = new System.Windows.Thickness(0.0f,0.0f,0.0f,5.0f);
                GroupPanel.Children.Add(radioBtn);
            }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {


            // Only the three known names change the index; any other sender leaves m_ActiveBtn as
            // it was.
            if (sender is RadioButton)
            {
                if (((RadioButton)sender).Name.Equals("Radio1"))
                    m_ActiveBtn = 1;
                else if (((RadioButton)sender).Name.Equals("Radio2"))
                    m_ActiveBtn = 2;
                else if (((RadioButton)sender).Name.Equals("Radio3"))
                    m_ActiveBtn = 3;
            }
			wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();

			// The reload is requested only when the clicked button holds keyboard focus.
			if (((RadioButton) sender).IsFocused)
			{
            // set the value and flag it as active...
            	winSheet.getActivePageLayout().checkIfLWAndReloadProps(this);
			}
		}

        private void OnChecked(object sender, RoutedEventArgs e)
        {
            // Checks made before the base control is inited are ignored, so they neither mark the
            // sheet dirty nor rerun visibility.
            if (!Inited)
                return;
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                winSheet.Dirty = true;
                winSheet.TextBoxWithFocus = null;
                // now run through the tree and see what's active
	            winSheet.processChildControlsVisibilty();
            }
        }

        /// <summary>
        /// Unchecking does the same work as checking, so one selection change normally runs the
        /// visibility pass twice: once for the button losing its check and once for the button
        /// gaining it.
        /// </summary>
        private void OnUnChecked(object sender, RoutedEventArgs e)
        {
            if (!Inited)
                return;
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            if (winSheet != null)
            {
                winSheet.Dirty = true;
                winSheet.TextBoxWithFocus = null;
                // now run through the tree and see what's active
                winSheet.processChildControlsVisibilty();
            }
        }

        public int getActiveIndex()
        {
            return m_ActiveBtn;
        }

        public void setActiveButton(String strIn)
        {
        	if (strIn.Equals("***"))
        	{
        		// no value - driven by a variable
        		deSelectAll();
        		// hook up the tooltip
        		setupTooltip();
        	}
        	else
        	{
	            // now see which prop Value this is, and set m_ActiveRadio, and the check flag
	            if ((m_NumRadios >= 1) && (strIn.Equals(m_BaseCtrl.PropVal)))
	            {
	                m_ActiveBtn = 1;
	                RadioButton radioBtn;
	                radioBtn = (RadioButton)GroupPanel.Children[1];
	                if (radioBtn != null)
	                    radioBtn.IsChecked = true;
	            }
	            // These tests are not chained with else, so when two values are equal the later
	            // button wins; e.g. PropVal and PropVal3 both "A" leaves m_ActiveBtn at 3.
	            if ((m_NumRadios >= 2) && (strIn.Equals(((CPRadioBtnGroup)m_BaseCtrl).PropVal2)))
	            {
	                m_ActiveBtn = 2;
	                RadioButton radioBtn;
	                radioBtn = (RadioButton)GroupPanel.Children[2];
	                if (radioBtn != null)
	                    radioBtn.IsChecked = true;
	            }
	            if ((m_NumRadios >= 3) && (strIn.Equals(((CPRadioBtnGroup)m_BaseCtrl).PropVal3)))
	            {
	                m_ActiveBtn = 3;
	                RadioButton radioBtn;
	                radioBtn = (RadioButton)GroupPanel.Children[3];
	                if (radioBtn != null)
	                    radioBtn.IsChecked = true;
	            }
        	}	
            // now run through the tree and see what's active
            wpfCustomPropsSheet winSheet = customPropsSheetCreator.getSheet();
            // The visibility pass runs on every call, including the "***" case and when no value
            // matched.
            if (winSheet != null)
            {
                winSheet.processChildControlsVisibilty();
            }
        }
        public void deSelectAll()
        {
            // Zero makes GetPropValue return an empty string until a button is chosen again.
            m_ActiveBtn = 0;
            // The loop stops at m_NumRadios or at the panel's child count, whichever comes first.
            for (int i = 1; i <= m_NumRadios && i < GroupPanel.Children.Count; i++)
            {
                RadioButton radioBtn;
                radioBtn = (RadioButton)GroupPanel.Children[i];
                if (radioBtn != null)
                    radioBtn.IsChecked = false;
            }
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
                // One line per open document, pairing its name with the PropList value at the same
                // index, e.g. "part1::Yes".
                for (int i = 0; i < itemsList.Count; i++)
                {
                    TextBlock tb = new TextBlock();
                    tb.Text = itemsList[i] + "::" + PropList[i];
                    tooltipSP.Children.Add(tb);
                }
            }

            ttip.Content = tooltipSP;
            // The tooltip is attached to the whole panel, so it shows over any of the buttons.
            GroupPanel.ToolTip = ttip;

        }

        public void setCaption(string strIn)
        {
            RBLabel.Content = strIn;
        }

        public int getNumRadios()
        {
            return m_NumRadios;
        }

    }
}
