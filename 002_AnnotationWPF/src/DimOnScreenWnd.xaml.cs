/*
 * Runs a floating WPF palette for editing one or more dimensions: the text around the value,
 * tolerance type and values, precisions, fit classes, text alignment, multi-dimension spacing, and
 * saved or recent styles. Host code pushes state in through the Notify…, …Changed and add…
 * methods, which read the DimDataInterface assigned through DimInterface. User edits flow back out
 * through the event handlers, which write that interface's properties. The interface must be set
 * before the palette receives input, since almost every handler dereferences it. The flags
 * m_canClose, m_mousedOver, m_pinned and isSymDlgUPP are shared by the mouse, focus and key
 * handlers and decide when the palette fades, stays open or hides.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Globalization;
using WPFRes;
using DveSupport;
using CmdInterface;
using CoreInterface;
using UiBase;
using CouplingBase;

namespace AnnotationWPF
{
    /// <summary>
    /// Interaction logic for DimOnScreenWnd.xaml
    /// </summary>
    public partial class DimOnScreenWnd : OnScreenWindow
    {
        //Flags
        private bool m_showStylePopUp = true;
        /// <summary>
        /// Cleared while the user works in a text field, after a dismissing key, or when the mouse
        /// leaves the palette into the view. DimOnScreenWnd_Deactivated hides the palette only
        /// while this flag and m_mousedOver are both true.
        /// </summary>
        public bool m_canClose = true;
        /// <summary>
        /// Set by MouseEnter and cleared by Deactivated and reInitialize. While it is false,
        /// calculateOpacity holds the palette at 0.75 instead of fading it by mouse distance.
        /// </summary>
        public bool m_mousedOver = false;
        /// <summary>
        /// Raised around code that resets the spacing controls to 1, so that
        /// DimensionSpacing_ValueChanged does not send that reset value to DimSpacing.
        /// </summary>
        private bool m_InitializingSpaceValue = false;
        /// <summary>
        /// Latch for the spacing controls. While it is false, the first wheel or spacing change
        /// sets MultiDimAlignChange to 9 and then sets the latch true, so later changes do not
        /// resend 9. The Align, Stagger and Aligned… buttons clear it. Space and AutoArrange set it
        /// before changing the value, so their own mode is kept.
        /// </summary>
        private bool m_SpaceOrAutoArrangeClicked = false;
        /// <summary>
        /// Set by any mouse press inside the palette and by showExpandedWindow, and cleared by
        /// reInitialize. While it is set, calculateOpacity returns full opacity.
        /// </summary>
        public bool m_pinned = false;
        /// <summary>
        /// Mouse position in the same coordinates as Left and Top. calculateOpacity reads these
        /// right after calling getMousePos. Nothing in this class writes these public fields.
        /// </summary>
        public double m_mouseX = 0;
        public double m_mouseY = 0;
        public double m_tolTextHeight = 0; 
        
        /// <summary>
        /// Set when one of the three symbol buttons is pressed. While it is true, the mouse-enter,
        /// mouse-leave and focus handlers only drop Topmost and call setSymDlgPopUpTop(true) before
        /// returning. No code in this class sets it back to false.
        /// </summary>
        public bool isSymDlgUPP = false;

        /// <summary>
        /// Selected index in ToleranceModifier, -1 before any choice.
        /// SetVisibilityForToleranceModifier treats 1 as the single general text box and 2 as the
        /// upper and lower pair.
        /// </summary>
        public int m_tolMod = -1;
        /// <summary>
        /// True when a modifier above index 0 is chosen, as set by
        /// ToleranceModifier_SelectionChanged.
        /// </summary>
        public bool m_isTol = false;

        //Constants
        public int m_location = -1;
        /// <summary>
        /// Each display symbol below pairs with one token string. convertSymbolAndText maps symbols
        /// to tokens before text goes to the interface, and maps tokens back to symbols for
        /// display; for example "Ø10" is stored as "&lt;MOD-DIAM&gt;10".
        /// </summary>
        private string m_degSym = "°";
        private string m_pmSym = "±";

        private string m_boxSym = "⧠";
        private string m_phiSym = "Ø";
        private string m_degTxt = "<MOD-DEG>";
        private string m_pmTxt = "<MOD-PM>";
        private string m_boxTxt = "<MOD-BOX>";
        private string m_phiTxt = "<MOD-DIAM>";
        /// <summary>
        /// Layout variant for chamfer dimensions, set by updateToleranceTypeMenu.
        /// AdjustToleranceControls handles 0, 1 and 2, and the precision and tolerance-type setters
        /// treat only 0–2 as the special chamfer case.
        /// </summary>
        private int m_chamferDimType = -1;
        /// <summary>
        /// Largest tolerance magnitude verifyToleranceVal accepts. With the default of 1000, both
        /// "1200" and "-1200" are refused, because signs are stripped first. setToleranceLimit
        /// replaces the value.
        /// </summary>
        private double m_tolLimit = 1000;
        /// <summary>
        /// Width in pixels of the band around the palette over which calculateOpacity fades.
        /// Corners use √2 times this width, about 141 for 100.
        /// </summary>
        private double m_hotZone = 100;

        //Focused Dim Values
        private bool m_chamferDim = false;
        /// <summary>
        /// Set by updateToleranceTypeMenu. When true, AdjustToleranceControls takes its second
        /// branch and adjustMiscControls disables ToleranceType.
        /// </summary>
        private bool m_limiMateDim = false;
        private bool m_numberDim = false;

        //Style Popup ref's
        private Dictionary<ContentControl, DimStyleData> m_recentStyleList = new Dictionary<ContentControl, DimStyleData>();
        /// <summary>
        /// Maps each favorite's list item to its data. setStyleData checks membership here versus
        /// m_recentStyleList to tell which list an item belongs to, and SavedList_SelectionChanged
        /// reads the favorite name from it.
        /// </summary>
        private Dictionary<ContentControl, DimStyleData> m_savedStyleList = new Dictionary<ContentControl, DimStyleData>();
        /// <summary>
        /// Records whether More was pressed for the recent or saved tab. StylesPopUp_Opened clears
        /// both flags, so each opening starts with at most six items showing; updateStyleControls
        /// hides More while the current tab's flag is set.
        /// </summary>
        private bool m_recentExpanded = false;
        private bool m_savedExpanded = false;

        //Interface to commands
        private DimDataInterface m_dimInterface = null;

        /// <summary>
        /// Set by updateToleranceTypeMenu. When true, AdjustToleranceControls uses its second
        /// branch, updateToleranceTypeMenu hides the basic, limit, max, min and fit entries, and
        /// adjustMiscControls disables tolerance type and tolerance precision.
        /// </summary>
        private bool m_showThDescAsDimvalForHoleWzCThDim = false;

        /// <summary>
        /// Empty delegate type that Refresh queues to the dispatcher.
        /// </summary>
        private delegate void m_EmptyDelegate();

        /// <summary>
        /// Passes nulls to the base constructor. Everything that needs the command interface waits
        /// until DimInterface is assigned; OnLocationChanged is the one handler that checks
        /// m_dimInterface for null before use.
        /// </summary>
        public DimOnScreenWnd() : base(null, null)
        {
            InitializeComponent();
            // XAML bindings resolve against this window, so public properties such as
            // DimTextChanged, InspectionChecked and CenterDim act as binding sources. The Notify…
            // methods refresh them through NotifyPropertyChanged.
            this.DataContext = this;

            // The loader is not stored; it is constructed with this window and a fresh coupler and
            // then dropped.
            ResourceCoupler_c resourceList = new ResourceCoupler_c();
            AnnotationResourceLoader_c res = new AnnotationResourceLoader_c(this, resourceList);

            // These window-level hooks implement auto-hide. Enter and leave adjust opacity and
            // focus, Deactivated hides the palette when allowed, and mouse presses pin it open.
            this.MouseEnter += new MouseEventHandler(DimOnScreenWnd_MouseEnter);
            this.MouseLeave += new MouseEventHandler(DimOnScreenWnd_MouseLeave);
            this.Deactivated += new EventHandler(DimOnScreenWnd_Deactivated);

            this.MouseLeftButtonDown += new MouseButtonEventHandler(DimOnScreenWnd_MouseLeftButtonDown);
            this.PreviewMouseDown += new MouseButtonEventHandler(DimOnScreenWnd_PreviewMouseDown);

            // Key and focus hooks decide which keys dismiss the palette or go to the view, and
            // whether focus inside a text field blocks closing.
            this.PreviewKeyDown += new KeyEventHandler(DimOnScreenWnd_PreviewKeyDown);
            this.GotFocus += new RoutedEventHandler(DimOnScreenWnd_GotFocus);
            this.LostFocus += new RoutedEventHandler(DimOnScreenWnd_LostFocus);
            // Each of these combos writes its selection index into the interface and ignores -1,
            // which occurs while host code clears the selection.
            this.ToleranceType.SelectionChanged += new SelectionChangedEventHandler(ToleranceType_SelectionChanged);
            this.UnitPrecision.SelectionChanged += new SelectionChangedEventHandler(UnitPrecision_SelectionChanged);
            this.TolerancePrecision.SelectionChanged += new SelectionChangedEventHandler(TolerancePrecision_SelectionChanged);

            // The symbol buttons use the Preview mouse-down event, which fires before the button
            // handles the press itself. Each handler records its text box's caret index and the
            // button's screen position.
            this.bTolUpp.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.onSymDlgUp_MouseDown);
            this.bTolLow.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.onSymDlgLow_MouseDown);
            this.bTolGen.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(this.onSymDlgGen_MouseDown);

            this.RecentList.SelectionChanged += new SelectionChangedEventHandler(RecentList_SelectionChanged);
            this.SavedList.SelectionChanged += new SelectionChangedEventHandler(SavedList_SelectionChanged);
            this.ToleranceModifier.SelectionChanged += new SelectionChangedEventHandler (ToleranceModifier_SelectionChanged);
            this.StyleListToggle.KeyUp += new KeyEventHandler(this.StyleListToggle_KeyUp);
            this.StylesPopUp.Opened += new EventHandler(this.StylesPopUp_Opened);
            this.MoreButton.Click += new RoutedEventHandler(this.MoreButton_Click);
            this.RecentTab.Checked += new RoutedEventHandler(this.RecentTab_Checked);
            this.SavedTab.Checked += new RoutedEventHandler(this.SavedTab_Checked);

            // Both the typed spacing value and the wheel lead to MultiDimAlignChange 9 on the
            // first change after a reset; see m_SpaceOrAutoArrangeClicked.
            this.DimensionSpacing.ValueChanged += new RoutedPropertyChangedEventHandler<System.String>(DimensionSpacing_ValueChanged);
            this.DimensionSpacing.PreviewTextInput += new TextCompositionEventHandler(DimensionSpacing_PreviewTextInput);       
            this.WheelControl.ValueChanged += new RoutedPropertyChangedEventHandler<System.Double>(WheelControl_ValueChanged);
            // StylesPopUp asks PlaceStylePopup for its position rather than using a built-in
            // placement mode.
            this.StylesPopUp.CustomPopupPlacementCallback = new CustomPopupPlacementCallback(this.PlaceStylePopup);

            // Each of the four tolerance combos gets the same four handlers. Closing the drop-down
            // commits the picked item, key-up filters and validates typed text, a double-click
            // selects all text, and losing focus adds the value to the recent tolerances.
            this.DimTextUpperTol.DropDownClosed += new EventHandler(this.DimTextUpperTol_DropDownClosed);
            this.DimTextUpperTol.KeyUp += new KeyEventHandler(this.DimTextUpperTol_KeyUp);
            this.DimTextUpperTol.MouseDoubleClick += new MouseButtonEventHandler(this.DimTextUpperTol_MouseDoubleClick);
            this.DimTextUpperTol.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DimTextUpperTol_LostKeyboardFocus);

            this.DimTextLowerTol.DropDownClosed += new EventHandler(this.DimTextLowerTol_DropDownClosed);
            this.DimTextLowerTol.KeyUp += new KeyEventHandler(this.DimTextLowerTol_KeyUp);
            this.DimTextLowerTol.MouseDoubleClick += new MouseButtonEventHandler(this.DimTextLowerTol_MouseDoubleClick);
            this.DimTextLowerTol.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DimTextLowerTol_LostKeyboardFocus);

            this.DimTextUpperTolSec.DropDownClosed += new EventHandler(this.DimTextUpperTolSec_DropDownClosed);
            this.DimTextUpperTolSec.KeyUp += new KeyEventHandler(this.DimTextUpperTolSec_KeyUp);
            this.DimTextUpperTolSec.MouseDoubleClick += new MouseButtonEventHandler(this.DimTextUpperTolSec_MouseDoubleClick);
            this.DimTextUpperTolSec.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DimTextUpperTolSec_LostKeyboardFocus);

            this.DimTextLowerTolSec.DropDownClosed += new EventHandler(this.DimTextLowerTolSec_DropDownClosed);
            this.DimTextLowerTolSec.KeyUp += new KeyEventHandler(this.DimTextLowerTolSec_KeyUp);
            this.DimTextLowerTolSec.MouseDoubleClick += new MouseButtonEventHandler(this.DimTextLowerTolSec_MouseDoubleClick);
            this.DimTextLowerTolSec.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.DimTextLowerTolSec_LostKeyboardFocus);

            // The free-text boxes send each change to the interface at once, after turning display
            // symbols into tokens.
            this.HorizontalTextAlignment.SelectionChanged += new SelectionChangedEventHandler(this.HorizontalTextAlignment_SelectionChanged);
            this.VerticalTextAlignment.SelectionChanged += new SelectionChangedEventHandler(this.VerticalTextAlignment_SelectionChanged);
            this.DimTextUpper.TextChanged += new TextChangedEventHandler(this.DimTextUpper_TextChanged);
            this.DimTextLower.TextChanged += new TextChangedEventHandler(this.DimTextLower_TextChanged);
            this.DimTextLeft.TextChanged += new TextChangedEventHandler(this.DimTextLeft_TextChanged);
            this.DimTextRight.TextChanged += new TextChangedEventHandler(this.DimTextRight_TextChanged);
            this.ToleranceModifier_Upper.TextChanged += new TextChangedEventHandler(this.ToleranceModifier_Upper_TextChanged);
            this.ToleranceModifier_Lower.TextChanged += new TextChangedEventHandler(this.ToleranceModifier_Lower_TextChanged);
            this.ToleranceModifier_Gen.TextChanged += new TextChangedEventHandler(this.ToleranceModifier_Gen_TextChanged);

            // The alignment buttons send a mode code to MultiDimAlignChange: Space 1, Align 2,
            // Stagger 3, AutoArrange 4, and AlignedTop through AlignedRight 5 to 8. Code 9 is sent
            // on a spacing change.
            this.Space.Click += new RoutedEventHandler(this.Space_Click);
            this.Align.Click += new RoutedEventHandler(this.Align_Click);
            this.Stagger.Click += new RoutedEventHandler(this.Stagger_Click);
            this.AutoArrange.Click += new RoutedEventHandler(this.AutoArrange_Click);
            this.AlignedTop.Click += new RoutedEventHandler(this.AlignedTop_Click);
            this.AlignedBottom.Click += new RoutedEventHandler(this.AlignedBottom_Click);
            this.AlignedLeft.Click += new RoutedEventHandler(this.AlignedLeft_Click);
            this.AlignedRight.Click += new RoutedEventHandler(this.AlignedRight_Click);

            // Fit selections write hole, shaft, class and display type to the interface and
            // refresh the tolerance texts.
            this.FitClassification.SelectionChanged += new SelectionChangedEventHandler(this.FitClassification_SelectionChanged);
            this.HoleFit.SelectionChanged += new SelectionChangedEventHandler(this.HoleFit_SelectionChanged);
            this.ShaftFit.SelectionChanged += new SelectionChangedEventHandler(this.ShaftFit_SelectionChanged);
            this.FitTolDisplay.SelectionChanged += new SelectionChangedEventHandler(this.FitTolDisplay_SelectionChanged);

            // The popup's IsOpen follows the toggle one way, so code opens and closes it by
            // setting StyleListToggle.IsChecked, as openStylePopup and closeStylePopup do.
            Binding binding = new Binding("IsChecked");
            binding.Mode = BindingMode.OneWay;
            binding.Source = this.StyleListToggle;
            this.StylesPopUp.SetBinding(Popup.IsOpenProperty, binding);
        }
        /// <summary>
        /// Blocks typed input unless AreAllValidNumericChars accepts it. "7" passes and "a" is
        /// blocked; a lone "." or "," also passes so that a decimal can be typed.
        /// </summary>
        private void DimensionSpacing_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            base.OnPreviewTextInput(e);
        }
        /// <summary>
        /// Mirrors the wheel value into the spacing box; this handler never writes DimSpacing
        /// itself.
        /// </summary>
        private void WheelControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!m_SpaceOrAutoArrangeClicked)
            {
                m_dimInterface.MultiDimAlignChange = 9;
                m_SpaceOrAutoArrangeClicked = true;
            }

            // Formatting with two places and replacing a comma keeps a dot separator in any
            // culture. For example, 1.5 becomes "1.50", and "1,50" under a comma culture also
            // becomes "1.50".
            string newText = e.NewValue.ToString("0.00").Replace(',', '.');
            DimensionSpacing.Value = newText;
        }
        /// <summary>
        /// Sends typed or wheel-driven spacing to the interface unless code is resetting the
        /// controls.
        /// </summary>
        private void DimensionSpacing_ValueChanged(object sender, RoutedPropertyChangedEventArgs<System.String> e)
        {
            if (!m_SpaceOrAutoArrangeClicked)
            {
                m_dimInterface.MultiDimAlignChange = 9;
                m_SpaceOrAutoArrangeClicked = true;
            }

            if (!m_InitializingSpaceValue)
            {
                string newText = e.NewValue;
                // The interface gets a dot separator; for example "2,5" is sent as "2.5".
                newText = newText.Replace(',', '.');
                m_dimInterface.DimSpacing = newText;
            }
        }
        /// <summary>
        /// Starts Space mode (1). The latch is set first so the value change below does not replace
        /// mode 1 with 9. m_InitializingSpaceValue is not raised here, so the reset value "1" can
        /// reach DimSpacing.
        /// </summary>
        private void Space_Click(object sender, RoutedEventArgs e)
        {
            m_SpaceOrAutoArrangeClicked = true;
            m_dimInterface.MultiDimAlignChange = 1;

            double newValue = 1.0;
            // A double of 1.0 formats as "1", with no decimal places.
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;

            // Shows the spacing controls; updateMultiSelAlignmentControls can hide them again.
            NumericControl.Visibility = Visibility.Visible;

            double X = this.Left;
            double Y = this.Top;
            // This rectangle is enlarged by 5.5% in width and 26% in height, so a 200×100 palette
            // is reported as 211×126. Mouse-down reports the unscaled size.
            double W = ActualWidth * 1.055;
            double H = ActualHeight * 1.26;
            m_dimInterface.setCurrentRect(X, Y, W, H);
        }
        /// <summary>
        /// Starts Align mode (2) and resets the spacing controls to 1 without sending that value.
        /// It then clears the latch, so the next user spacing change switches to mode 9.
        /// </summary>
        private void Align_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 2;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        /// <summary>
        /// Stagger mode (3), with the same reset sequence as Align_Click.
        /// </summary>
        private void Stagger_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 3;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        /// <summary>
        /// AutoArrange mode (4). The latch is set first, so the reset and later wheel moves do not
        /// switch to 9. The wheel is limited to 0.2–10, with 1 inside that range, and the mode is
        /// sent last, after the reset.
        /// </summary>
        private void AutoArrange_Click(object sender, RoutedEventArgs e)
        {
            m_SpaceOrAutoArrangeClicked = true;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;          
            WheelControl.Minimum = .2;
            WheelControl.Maximum =10;
            m_InitializingSpaceValue = false;           
            NumericControl.Visibility = Visibility.Visible;
            m_dimInterface.MultiDimAlignChange = 4;
        }
        /// <summary>
        /// Aligned-top mode (5), with the same silent reset and latch clear as Align_Click.
        /// </summary>
        private void AlignedTop_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 5;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        /// <summary>
        /// Aligned-bottom mode (6), with the same reset sequence.
        /// </summary>
        private void AlignedBottom_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 6;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        /// <summary>
        /// Aligned-left mode (7), with the same reset sequence.
        /// </summary>
        private void AlignedLeft_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 7;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        /// <summary>
        /// Aligned-right mode (8), with the same reset sequence.
        /// </summary>
        private void AlignedRight_Click(object sender, RoutedEventArgs e)
        {
            m_dimInterface.MultiDimAlignChange = 8;
            m_InitializingSpaceValue = true;
            double newValue = 1.0;
            string newText = newValue.ToString();
            DimensionSpacing.Value = newText;
            WheelControl.Value = newValue;
            m_InitializingSpaceValue = false;
            m_SpaceOrAutoArrangeClicked = false;
        }
        #region Window Events

        /// <summary>
        /// A press anywhere in the palette, including on child controls, pins it at full opacity,
        /// because the preview event tunnels from the window first.
        /// </summary>
        private void DimOnScreenWnd_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            m_pinned = true;
        }
        /// <summary>
        /// Reports the palette's unscaled screen rectangle and pins it; compare the enlarged
        /// rectangle from Space_Click.
        /// </summary>
        private void DimOnScreenWnd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            double X = this.Left;
            double Y = this.Top;
            double W = ActualWidth;
            double H = ActualHeight;
            m_dimInterface.setCurrentRect(X, Y, W, H);
            m_pinned = true;
        }

        /// <summary>
        /// On the first layout only, when the previous size was 0×0, moves the window so that the
        /// point given by its initial Left and Top sits at a spot on its edge chosen by m_location.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo info)
        {
            if (info.PreviousSize.Height.Equals(0))
            {
                if (info.PreviousSize.Width.Equals(0))
                {
                    // Example with W 200, H 100 and an initial point of (500, 400). Location 0
                    // moves the window to (400, 300), putting the point at bottom-centre. 1 gives
                    // (400, 400), top-centre; 2 gives (300, 350), right-middle; 3 gives (500,
                    // 350), left-middle. Any other value gives (500, 300), bottom-left.
                    double W = info.NewSize.Width;
                    double H = info.NewSize.Height;
                    if (m_location == 0)
                    {
                        this.Left -= W / 2;
                        this.Top -= H;
                    }
                    else if (m_location == 1)
                    {
                        this.Left -= W / 2;
                    }
                    else if (m_location == 2)
                    {
                        this.Left -= W;
                        this.Top -= H / 2;
                    }
                    else if (m_location == 3)
                    {
                        this.Top -= H / 2;
                    }
                    else
                    {
                        this.Top -= H;
                    }
                }
            }
            base.OnRenderSizeChanged(info);
        }
        /// <summary>
        /// Moving the palette closes the style popup. The null check matters because
        /// closeStylePopup calls into the interface.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            if (m_dimInterface != null)
                closeStylePopup();
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// While the symbol dialog is up, entering the palette re-shows it at 0.75 opacity through
        /// reInitialize, which also resets the pin and close flags, and leaves the dialog on top.
        /// Otherwise the palette becomes fully opaque and is marked as moused over.
        /// </summary>
        private void DimOnScreenWnd_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isSymDlgUPP)
            {
                reInitialize();

                this.Topmost = false;
                m_dimInterface.setSymDlgPopUpTop(true);
                return;
            }
            base.OnMouseEnter(e);
            this.Opacity = 1;
            // Refresh makes the opacity change render before the handler returns.
            Refresh(this);
            m_mousedOver = true;
        }
        /// <summary>
        /// Decides what leaving the palette means. Moving into another presentation source, or
        /// leaving while the style popup is open, keeps the palette open at full opacity. Otherwise
        /// closing is blocked and keyboard focus may go back to the view.
        /// </summary>
        private void DimOnScreenWnd_MouseLeave(object sender, MouseEventArgs e)
        {
            if (isSymDlgUPP)
            {
                this.Topmost = false;
                m_dimInterface.setSymDlgPopUpTop(true);
                return;
            }
            bool noShift = false;
            // The active source's root is not this window when the mouse has moved into a separate
            // window, such as the popup's own window.
            if (!e.Device.ActiveSource.RootVisual.Equals(this))
            {
                noShift = true;
            }
            if (isStylePopupOpen())
            {
                noShift = true;
            }

            if (noShift)
            {
                m_canClose = true;
                this.Opacity = 1;
            }
            else
            {
                base.OnMouseLeave(e);
                // Closing is blocked here. Deactivated then does not hide the palette until focus
                // handling, reInitialize or another leave sets m_canClose again.
                m_canClose = false;
                bool onTextBox = false;
            
                IInputElement element = FocusManager.GetFocusedElement(this);
        
                if (element != null)
                {
                    // Matches the runtime type name exactly, so a control whose type derives from
                    // TextBox under another name does not count. The ComboBox's inner editing box
                    // is a TextBox and does count.
                    Type t = element.GetType();
                    bool isTextBox = false;
                    if (t != null)
                    {
                        if (t.Name == "TextBox")
                            isTextBox = true;
                    }

                    onTextBox = element.Equals(DimTextUpper) ||
                                element.Equals(DimTextLower) ||
                                element.Equals(DimTextLeft) ||
                                element.Equals(DimTextRight) ||
                                element.Equals(DimTextUpperTol) ||
                                element.Equals(DimTextLowerTol) ||
                                element.Equals(ToleranceModifier_Gen) ||
                                element.Equals(ToleranceModifier_Upper) ||
                                element.Equals(ToleranceModifier_Lower) ||
                                isTextBox;
                }

                // Focus goes back to the view only when no text field holds focus and the palette
                // is visible, so half-typed text keeps its focus.
                bool visible = IsVisible;
                if (!onTextBox && visible)
                {
                    m_dimInterface.shiftFocusToView();
                } 
            }
        }
        /// <summary>
        /// Hides the palette when it loses activation, but only if closing is allowed and the mouse
        /// had entered it. addRecentDataIfChanged is called first, before the popup closes and the
        /// window hides.
        /// </summary>
        private void DimOnScreenWnd_Deactivated(object sender, EventArgs e)
        {
            if (m_canClose && m_mousedOver)
            {
                m_dimInterface.addRecentDataIfChanged();
                m_mousedOver = false;
                closeStylePopup();
                hideWindow();
            }
        }
        /// <summary>
        /// Routes keys before the controls see them. The Windows keys hide the palette at once;
        /// other keys are judged by where they came from.
        /// </summary>
        private void DimOnScreenWnd_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key keypress = e.Key;

            if (keypress.Equals(Key.LWin) || keypress.Equals(Key.RWin))
            {
                m_canClose = false;
                closeStylePopup();
                hideWindow();
                return;
            }

            // OriginalSource is the element that got the key, such as a combo's inner box, while
            // Source is the element the event is reported for at this window. The tolerance combos
            // and the spacing box are therefore compared by Source, and the plain text boxes by
            // OriginalSource.
            object ElementClicked = e.OriginalSource;
            object ControlWithFocus = e.Source;
            bool notOnTextBox = !ElementClicked.Equals(DimTextUpper) &&
                                !ElementClicked.Equals(DimTextLower) &&
                                !ElementClicked.Equals(DimTextLeft) &&
                                !ElementClicked.Equals(DimTextRight) &&
                                !ControlWithFocus.Equals(DimTextUpperTol) &&
                                !ControlWithFocus.Equals(DimTextLowerTol) &&
                                !ControlWithFocus.Equals(DimensionSpacing) &&
                                !ElementClicked.Equals(ToleranceModifier_Gen) &&
                                !ElementClicked.Equals(ToleranceModifier_Lower) &&
                                !ElementClicked.Equals(ToleranceModifier_Upper);

            //ShiftFocus when Enter is hit on Spacing textbox
            if (ControlWithFocus.Equals(DimensionSpacing) && keypress.Equals(Key.Return))
            {
                // Enter in the spacing box commits the edit. The box's focused element is cleared,
                // the text box's tokens are converted to symbols, and the result is written back
                // to both the box and the spacing value.
                FocusManager.SetFocusedElement(DimensionSpacing, null);
                TextBox A = ElementClicked as TextBox;
                string newText = A.Text;

                convertSymbolAndText(ref newText, false);
                A.Text = newText;
                DimensionSpacing.Value = newText;
            }

            if (notOnTextBox)
            {
                // Outside text fields, Escape, Delete, Ctrl and Shift hide the palette with
                // closing blocked. Delete and Escape still fall through to the key codes below, so
                // Delete, for example, both hides the palette and sends code 0.
                if (keypress.Equals(Key.Escape) || keypress.Equals(Key.Delete) || keypress.Equals(Key.LeftCtrl) ||
                    keypress.Equals(Key.RightCtrl) || keypress.Equals(Key.LeftShift) || keypress.Equals(Key.RightShift))
                {
                    m_canClose = false;
                    closeStylePopup();
                    hideWindow();
                }

                // True when a combo has focus or an open drop-down, or when the style popup is
                // open. Arrow keys and Escape then stay with that control instead of going to the
                // view.
                bool onSelectionBox = ToleranceType.IsKeyboardFocused || ToleranceType.IsDropDownOpen ||
                                      UnitPrecision.IsKeyboardFocused || UnitPrecision.IsDropDownOpen ||
                                      TolerancePrecision.IsKeyboardFocused || TolerancePrecision.IsDropDownOpen ||
                                      StylesPopUp.IsOpen || HorizontalTextAlignment.IsKeyboardFocused ||
                                      HorizontalTextAlignment.IsDropDownOpen || VerticalTextAlignment.IsKeyboardFocused ||
                                      VerticalTextAlignment.IsDropDownOpen;
                // Codes sent to processKeyMessage are 0 Delete, 1 Left, 2 Right, 3 Up, 4 Down and
                // 5 Escape; -1 sends nothing.
                int keypressType = -1;

                if (keypress.Equals(Key.Delete))
                {
                    keypressType = 0;
                }
                else if (keypress.Equals(Key.Left))
                {
                    if (!onSelectionBox)
                    {
                        keypressType = 1;
                    }

                }
                else if (keypress.Equals(Key.Right))
                {
                    if (!onSelectionBox)
                    {
                        keypressType = 2;
                    }
                }
                else if (keypress.Equals(Key.Up))
                {
                    if (!onSelectionBox)
                    {
                        keypressType = 3;
                    }
                }
                else if (keypress.Equals(Key.Down))
                {
                    if (!onSelectionBox)
                    {
                        keypressType = 4;
                    }
                }
                else if (keypress.Equals(Key.Escape))
                {
                    if (!onSelectionBox)
                    {
                        keypressType = 5;
                    }
                }
                if (keypressType > -1)
                {
                    m_dimInterface.processKeyMessage(keypressType);
                }
            }
        }
        #endregion

        #region Style Events
        /// <summary>
        /// Raised as each style item's template loads; the item is filled from its stored data.
        /// Senders that are not ContentControls are ignored.
        /// </summary>
        public void Style_Loaded(object sender, RoutedEventArgs re)
        {
            re.Handled = true;
            ContentControl ctrl = sender as ContentControl;
            if (ctrl == null)
            {
                return;
            }

            setStyleData(ctrl);
        }

        #endregion

        #region Helper Functions

        /// <summary>
        /// Returns true when every character is a decimal digit, or when the text is exactly "." or
        /// ",". "12" gives true; "1.2" gives false because the dot is tested as part of a longer
        /// string. An empty string gives true because the loop never runs. Char.IsDigit also
        /// accepts Unicode digits from other scripts.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;
            if (str == "." || str == ",")
            {
                return ret;
            }
            int length = str.Length;
            for (int i = 0; i < length; i++)
            {
                char w = str[i];
                ret &= Char.IsDigit(w);
            }
            return ret;
        }
        /// <summary>
        /// Shows or hides the modifier combo and its text boxes based on m_isTol, m_tolMod and the
        /// current tolerance type. Without a modifier, the three boxes and their buttons are
        /// hidden, and the combo shows only for types other than -1, 0 and 1. With a modifier, mode
        /// 1 shows the general box and mode 2 the upper and lower boxes; other values change
        /// nothing.
        /// </summary>
        public void SetVisibilityForToleranceModifier()
        {
            int toleranceIndex = m_dimInterface.TolTypeIndex;
            if (!m_isTol)
            {
                ToleranceModifier_Gen.Visibility = Visibility.Collapsed;
                bTolGen.Visibility = Visibility.Collapsed;
                ToleranceModifier_Upper.Visibility = Visibility.Collapsed;
                bTolUpp.Visibility = Visibility.Collapsed;
                ToleranceModifier_Lower.Visibility = Visibility.Collapsed;
                bTolLow.Visibility = Visibility.Collapsed;
                if (toleranceIndex == 0 || toleranceIndex == 1 || toleranceIndex == -1)
                {
                    ToleranceModifier.Visibility = Visibility.Collapsed;

                }
                else
                {
                    ToleranceModifier.Visibility = Visibility.Visible;
                }

                // Setting the same index again raises no selection change; a different index runs
                // ToleranceModifier_SelectionChanged.
                ToleranceModifier.SelectedIndex = m_tolMod;

            }
            else
            {

                // Types 4, 5 and 6 do not keep mode 2; for example, type 5 with m_tolMod 2 becomes
                // mode 1 and shows the single general box. Setting SelectedIndex to a new value
                // raises ToleranceModifier_SelectionChanged, which stores the index and calls
                // AdjustToleranceControls, re-entering this method.
                bool onBasic = (toleranceIndex == 4) || (toleranceIndex == 6) || (toleranceIndex == 5);
                if (onBasic)
                {
                    if (m_tolMod == 2)
                    {
                        ToleranceModifier.SelectedIndex = 1;
                        m_tolMod = 1;
                    }
                }
                if (m_tolMod == 1)
                {
                    ToleranceModifier_Gen.Visibility = Visibility.Visible;
                    bTolGen.Visibility = Visibility.Visible;
                    ToleranceModifier_Upper.Visibility = Visibility.Collapsed;
                    bTolUpp.Visibility = Visibility.Collapsed;
                    ToleranceModifier_Lower.Visibility = Visibility.Collapsed;
                    bTolLow.Visibility = Visibility.Collapsed;
                    ToleranceModifier.Visibility = Visibility.Visible;
                }

                else if (m_tolMod == 2)
                {
                    ToleranceModifier_Gen.Visibility = Visibility.Collapsed;
                    bTolGen.Visibility = Visibility.Collapsed;
                    ToleranceModifier_Upper.Visibility = Visibility.Visible;
                    bTolUpp.Visibility = Visibility.Visible;
                    ToleranceModifier_Lower.Visibility = Visibility.Visible;
                    bTolLow.Visibility = Visibility.Visible;
                    ToleranceModifier.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Sets which text and tolerance fields show for the current tolerance type. Ordinary
        /// dimensions use the first branch. Chamfer, limit-mate and thread-description dimensions
        /// use the second, which also lays out the secondary value by m_chamferDimType. The method
        /// ends by refreshing the modifier controls and fit row, and by enabling tolerance
        /// precision for types other than -1 and 0.
        /// </summary>
        public void AdjustToleranceControls()
        {
            int toleranceIndex = m_dimInterface.TolTypeIndex;
            // Types 7, 8 and 9 are the fit types.
            bool tolIsFit = toleranceIndex == 7 || toleranceIndex == 8 || toleranceIndex == 9;
            if (!m_chamferDim && !m_limiMateDim && !m_showThDescAsDimvalForHoleWzCThDim)
            {
                DimTextSec.Visibility = Visibility.Collapsed;
                DimTextUpperTolSec.Visibility = Visibility.Collapsed;
                DimTextLowerTolSec.Visibility = Visibility.Collapsed;

                DimTextUpperTol.IsEnabled = true;
                DimTextLowerTol.IsEnabled = true;

                HoleTypeText.Visibility = Visibility.Collapsed;
                ShaftTypeText.Visibility = Visibility.Collapsed;

                // For fit types, the hole and shaft labels show and both tolerance combos are
                // disabled; type 7 hides the tolerance values, while 8 and 9 show them. Types 2
                // and 3 show both values, type 4 shows only the upper one, and any other type
                // hides both.
                if (tolIsFit)
                {
                    HoleTypeText.Visibility = Visibility.Visible;
                    ShaftTypeText.Visibility = Visibility.Visible;

                    DimTextUpperTol.IsEnabled = false;
                    DimTextLowerTol.IsEnabled = false;

                    if (toleranceIndex == 7)
                    {
                        DimTextUpperTol.Visibility = Visibility.Collapsed;
                        DimTextLowerTol.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        DimTextUpperTol.Visibility = Visibility.Visible;
                        DimTextLowerTol.Visibility = Visibility.Visible;
                    }
                }
                else if (toleranceIndex == 2 || toleranceIndex == 3)
                {
                    DimTextUpperTol.Visibility = Visibility.Visible;
                    DimTextLowerTol.Visibility = Visibility.Visible;
                }
                else if (toleranceIndex == 4)
                {
                    DimTextUpperTol.Visibility = Visibility.Visible;
                    DimTextLowerTol.Visibility = Visibility.Collapsed;
                }
                else
                {
                    DimTextUpperTol.Visibility = Visibility.Collapsed;
                    DimTextLowerTol.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                // In this branch the fit layout applies only to chamfers. Limit-mate and
                // thread-description dimensions fall through to the plain type rules.
                DimTextSec.Visibility = Visibility.Collapsed;
                DimTextUpperTolSec.Visibility = Visibility.Collapsed;
                DimTextLowerTolSec.Visibility = Visibility.Collapsed;

                HoleTypeText.Visibility = Visibility.Collapsed;
                ShaftTypeText.Visibility = Visibility.Collapsed;

                DimTextUpperTol.IsEnabled = true;
                DimTextLowerTol.IsEnabled = true;

                if (tolIsFit && m_chamferDim)
                {
                    HoleTypeText.Visibility = Visibility.Visible;
                    ShaftTypeText.Visibility = Visibility.Visible;

                    DimTextUpperTol.IsEnabled = false;
                    DimTextLowerTol.IsEnabled = false;

                    if (toleranceIndex == 7)
                    {
                        DimTextUpperTol.Visibility = Visibility.Collapsed;
                        DimTextLowerTol.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        DimTextUpperTol.Visibility = Visibility.Visible;
                        DimTextLowerTol.Visibility = Visibility.Visible;
                    }
                }
                else if (toleranceIndex == 2 || toleranceIndex == 3)
                {
                    DimTextUpperTol.Visibility = Visibility.Visible;
                    DimTextLowerTol.Visibility = Visibility.Visible;
                }
                else if (toleranceIndex == 4)
                {
                    DimTextUpperTol.Visibility = Visibility.Visible;
                    DimTextLowerTol.Visibility = Visibility.Collapsed;
                }
                else
                {
                    DimTextUpperTol.Visibility = Visibility.Collapsed;
                    DimTextLowerTol.Visibility = Visibility.Collapsed;
                }

                // TolTypeSecIndex 1 shows both secondary tolerance boxes and 2 shows only the
                // upper one; any other value hides both.
                int toleranceSecIndex = m_dimInterface.TolTypeSecIndex;
                bool isBilat = toleranceSecIndex == 1;
                bool isSym = toleranceSecIndex == 2;

                // Chamfer type 0 shows the secondary value with its tolerances, and type 1 the
                // secondary value alone. Type 2 shows the secondary value with its tolerances and
                // hides the primary tolerance boxes. Other values leave the secondary fields
                // hidden.
                if (m_chamferDimType == 0)
                {
                    DimTextSec.Visibility = Visibility.Visible;
                    DimTextUpperTolSec.Visibility = (isBilat || isSym) ? Visibility.Visible : Visibility.Collapsed;
                    DimTextLowerTolSec.Visibility = (isBilat)? Visibility.Visible : Visibility.Collapsed;
                }
                else if (m_chamferDimType == 1)
                {
                    DimTextSec.Visibility = Visibility.Visible;
                    DimTextUpperTolSec.Visibility = Visibility.Collapsed;
                    DimTextLowerTolSec.Visibility = Visibility.Collapsed;
                }
                else if (m_chamferDimType == 2)
                {
                    DimTextSec.Visibility = Visibility.Visible;
                    DimTextUpperTolSec.Visibility = (isBilat || isSym) ? Visibility.Visible : Visibility.Collapsed;
                    DimTextLowerTolSec.Visibility = (isBilat) ? Visibility.Visible : Visibility.Collapsed;

                    DimTextUpperTol.Visibility = Visibility.Collapsed;
                    DimTextLowerTol.Visibility = Visibility.Collapsed;
                }
            }
            // The modifier boxes and fit row are refreshed on each call, so callers need only this
            // method after a type or modifier change.
            SetVisibilityForToleranceModifier();
            AdjustFitToleranceControls();

            if (toleranceIndex == -1 || toleranceIndex == 0)
            {
                TolerancePrecision.IsEnabled = false;
            }
            else
            {
                TolerancePrecision.IsEnabled = true;
            }
        }
        /// <summary>
        /// Shows the fit row only for tolerance types 7, 8 and 9.
        /// </summary>
        public void AdjustFitToleranceControls()
        {
            int toleranceIndex = m_dimInterface.TolTypeIndex;
            bool tolIsFit = (toleranceIndex == 7 || toleranceIndex == 8 || toleranceIndex == 9);
            if (!tolIsFit)
            {
                FitTolRow.Visibility = Visibility.Collapsed;
            }
            else
            {
                FitTolRow.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Pushes the interface's tolerance type into the combo. A chamfer of type 0–2 clears the
        /// selection to -1, which the selection handler ignores. An index at or past the item count
        /// leaves the old selection in place.
        /// </summary>
        public void ToleranceTypeChanged()
        {
            bool notChamferSpecial = true;
            if (m_chamferDim && m_chamferDimType >= 0 && m_chamferDimType <= 2)
            {
                notChamferSpecial = false;
            }

            if (notChamferSpecial)
            {
                int numItems = ToleranceType.Items.Count;
                int index = m_dimInterface.TolTypeIndex;
                if (index < numItems)
                {
                    ToleranceType.SelectedIndex = index;
                }
            }
            else 
            {
                ToleranceType.SelectedIndex = -1;
            }

        }
        /// <summary>
        /// Rebuilds the modifier combo for the current tolerance type. Types 0 and 1 hide the combo
        /// and its boxes. Otherwise the list is None and General, plus a third special entry only
        /// for types 2, 3, 7, 8 and 9. Both m_isTol branches build the same list; they differ only
        /// in the index assigned, 0 or m_tolMod, which is set after clearing and before the items
        /// are added.
        /// </summary>
        private void ChangeToleranceModifier()
        {
            int toleranceIndex = m_dimInterface.TolTypeIndex;
            if (toleranceIndex == 1 || toleranceIndex == 0)
            { 
                ToleranceModifier_Gen.Visibility = Visibility.Collapsed;
                bTolGen.Visibility = Visibility.Collapsed;
                ToleranceModifier_Upper.Visibility = Visibility.Collapsed;
                bTolUpp.Visibility = Visibility.Collapsed;
                ToleranceModifier_Lower.Visibility = Visibility.Collapsed;
                bTolLow.Visibility = Visibility.Collapsed;
                ToleranceModifier.Visibility = Visibility.Collapsed;
                ToleranceModifier.SelectedIndex = m_tolMod;
            }
            else
            {
                // Clearing the items clears the selection, and the selection handler ignores the
                // resulting -1.
                ToleranceModifier.Items.Clear();
                string noneStr = (string) Resources["TolMod_None"];
                string genStr = (string) Resources["TolMod_Gen"];
                string spStr = (string)Resources["TolMod_Sp"];
                bool showSP = (toleranceIndex == 7 || toleranceIndex == 8 || toleranceIndex == 9 || toleranceIndex == 2 || toleranceIndex == 3);
                if (!m_isTol)
                {
                    ToleranceModifier.SelectedIndex = 0;
                    ToleranceModifier.Items.Add(noneStr.ToString());
                    ToleranceModifier.Items.Add(genStr.ToString());
                    if (showSP)
                    {
                        ToleranceModifier.Items.Add(spStr.ToString());
                    } 
                }
                else
                {
                    ToleranceModifier.SelectedIndex = m_tolMod;
                    ToleranceModifier.Items.Add(noneStr.ToString());
                    if (showSP)
                    {
                        ToleranceModifier.Items.Add(genStr.ToString());
                        ToleranceModifier.Items.Add(spStr.ToString());
                    }
                    else
                    {
                        ToleranceModifier.Items.Add(genStr.ToString());
                    } 
                }
            }
        }
        /// <summary>
        /// Stores the chosen modifier in m_tolMod and TolModIndex. Index 0 means no modifier, and
        /// anything above it sets IsTolMod and m_isTol. A -1, seen while the list is cleared, is
        /// ignored. AdjustToleranceControls then lays out the fields again.
        /// </summary>
        private void ToleranceModifier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = -1;       
            index = ToleranceModifier.SelectedIndex;
            if (index == -1) return;
            m_tolMod = index;  
            m_dimInterface.TolModIndex = index;
            if (index > 0)
            {
                m_dimInterface.IsTolMod = true;
                m_isTol = true;
            }
            else
            {
                m_dimInterface.IsTolMod = false;
                m_isTol = false;
            }
            AdjustToleranceControls();

        }
        /// <summary>
        /// Handles a new tolerance type. It stores the type, and mirrors it into the secondary type
        /// unless this is a chamfer. It then strips any plus-minus, min or max suffix from the main
        /// and secondary dimension text and appends the one the new type needs. Finally it lays out
        /// the controls again, rebuilds the modifier list and updates the box border.
        /// </summary>
        private void ToleranceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = -1;
            index = ToleranceType.SelectedIndex;
            if (index == -1) return;

            m_dimInterface.TolTypeIndex = index;

            if (m_chamferDim == false)
            {
                m_dimInterface.TolTypeSecIndex = index;
            }

            // haveCut records whether the text changed, so DimTextChanged is only written back
            // when a suffix was removed or added.
            bool haveCut = false;
            string mainTol = DimTextChanged;
            string PM = FindResource("Dimension_PlusMinus") as string;
            // Removes the suffix appended for type 4: two spaces and the plus-minus text.
            // Remove(position - 2, 3) covers those three characters when the plus-minus text is
            // one character long.
            int position = mainTol.IndexOf(PM);
            if (position != -1)
            {
                haveCut = true;
                mainTol = mainTol.Remove(position-2, 3);
            }
            string minTol = FindResource("Dimension_MinTolStr") as string;
            // Removes the suffix appended for type 5: a space and the min text. For "10.5"
            // followed by that suffix, Remove(position - 1, length + 1) leaves "10.5". The max
            // text below is handled the same way.
            position = mainTol.IndexOf(minTol);
            if (position != -1)
            {
                haveCut = true;
                mainTol = mainTol.Remove(position-1, minTol.Length+1);
            }
            string maxTol = FindResource("Dimension_MaxTolStr") as string;
            position = mainTol.IndexOf(maxTol);
            if (position != -1)
            {
                haveCut = true;
                mainTol = mainTol.Remove(position-1, maxTol.Length+1);
            }
            string secTol;

            // Types 2 and 3 add no suffix. Instead, a space is put in front of an unsigned upper
            // tolerance when the lower one starts with "-", so "0.1" over "-0.2" becomes " 0.1"
            // and the numbers line up.
            if (index == 2 || index == 3)
            {
                string mainPos = DimTextUpperTol.Text;
                if (DimTextLowerTol.Text.StartsWith("-") && !mainPos.StartsWith(" ") )
                {
                    DimTextUpperTol.Text = " " + DimTextUpperTol.Text;
                }
            }
            else if (index == 4)
            {
                // Type 4 appends two spaces and the plus-minus text; types 5 and 6 append a space
                // and the min or max text, matching the removals above.
                mainTol = mainTol + "  " + PM;
                haveCut = true;
            }
            else if (index == 5)
            {
                mainTol = mainTol + " " + minTol;
                haveCut = true;
            }
            else if (index == 6)
            {
                mainTol = mainTol + " " + maxTol;
                haveCut = true;
            }

            if (haveCut)
            {
                DimTextChanged = mainTol;
            }

            // The secondary text goes through the same strip-and-append steps, keyed by
            // TolTypeSecIndex, which for a chamfer was not overwritten above.
            haveCut = false;
            secTol = DimTextChangedSec;
            position = secTol.IndexOf(PM);
            if (position != -1)
            {
                haveCut = true;
                secTol = secTol.Remove(position - 2, 3);
            }
            position = secTol.IndexOf(minTol);
            if (position != -1)
            {
                haveCut = true;
                secTol = secTol.Remove(position - 1, minTol.Length + 1);
            }
            position = secTol.IndexOf(maxTol);
            if (position != -1)
            {
                haveCut = true;
                secTol = secTol.Remove(position - 1, maxTol.Length + 1);
            }
            
            if (m_dimInterface.TolTypeSecIndex == 2 || m_dimInterface.TolTypeSecIndex == 3)
            {
                string mainSecPos = DimTextUpperTolSec.Text;
                if (DimTextLowerTolSec.Text.StartsWith("-") && !mainSecPos.StartsWith(" "))
                {
                    DimTextUpperTolSec.Text = " " + DimTextUpperTolSec.Text;
                }            
            }
            else if (m_dimInterface.TolTypeSecIndex == 4)
            {
                secTol = secTol + "  " + PM;
                haveCut = true;
            }
            else if (m_dimInterface.TolTypeSecIndex == 5)
            {
                secTol = secTol + " " + minTol;
                haveCut = true;
            }
            else if (m_dimInterface.TolTypeSecIndex == 6)
            {
                secTol = secTol + " " + maxTol;
                haveCut = true;
            }

            if (haveCut)
            {
                DimTextChangedSec = secTol;
            }

            // Layout follows the text changes: field visibility first, then the modifier list
            // rebuilt for the new type, then the box border.
            AdjustToleranceControls();
            ChangeToleranceModifier();
            NotifyDimTextBorderChanged();
        }
        /// <summary>
        /// Draws the box border around the main value for type 1 unless this is a chamfer, and
        /// clears it in every other case. A change is then raised for the name
        /// ParenthesisBorder_Main.
        /// </summary>
        public void NotifyDimTextBorderChanged()
        {
            if (m_dimInterface.TolTypeIndex == 1 && !m_chamferDim)
            {
                object boxStyle = FindResource("BorderStyle_Box");
                DimTextBorder_Main.Style = (Style)boxStyle;
            }
            else
            {
                object noneStyle = FindResource("BorderStyle_None");
                DimTextBorder_Main.Style = (Style)noneStyle;
            }
            NotifyPropertyChanged("ParenthesisBorder_Main");
        }
        /// <summary>
        /// Pushes the fit state into the controls: class by index, hole and shaft by matching item
        /// text, and display type by index. A hole or shaft string with no matching item clears
        /// that selection. Each assignment can raise the matching selection handler, which writes
        /// the same value back and refreshes the tolerance texts.
        /// </summary>
        public void NotifyFitTolChanged()
        {
            FitClassification.SelectedIndex = m_dimInterface.FitTolClassIndex;

            string holeTextToFind = m_dimInterface.FitTolHoleTypeStr;
            int numItems = HoleFit.Items.Count;
            bool holeFound = false;
            for (int i = 0; i < numItems; i++)
            {
                // Items come from addFitToleranceHoles as ComboBoxItems whose content is the hole
                // string; items with null content are skipped.
                ComboBoxItem comboBoxItem = HoleFit.Items.GetItemAt(i) as ComboBoxItem;
                if (comboBoxItem.Content != null)
                {
                    if (comboBoxItem.Content.ToString() == holeTextToFind)
                    {
                        HoleFit.SelectedItem = comboBoxItem;
                        holeFound = true;
                        break;
                    }
                }
            }

            if (holeFound == false)
            {
                HoleFit.SelectedIndex = -1;
            }

            string shaftTextToFind = m_dimInterface.FitTolShaftTypeStr;
            numItems = ShaftFit.Items.Count;
            bool shaftFound = false;
            for (int i = 0; i < numItems; i++)
            {
                ComboBoxItem comboShaftItem = ShaftFit.Items.GetItemAt(i) as ComboBoxItem;
                if (comboShaftItem.Content != null)
                {
                    if (comboShaftItem.Content.ToString() == shaftTextToFind)
                    {
                        ShaftFit.SelectedItem = comboShaftItem;
                        shaftFound = true;
                        break;
                    }
                }
            }

            if (shaftFound == false)
            {
                ShaftFit.SelectedIndex = -1;
            }

            FitTolDisplay.SelectedIndex = m_dimInterface.FitTolDisplayType;
        }
        /// <summary>
        /// Copies the display index to the interface unchanged, -1 included.
        /// </summary>
        private void FitTolDisplay_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_dimInterface.FitTolDisplayType = FitTolDisplay.SelectedIndex;
        }
        /// <summary>
        /// Sends a chosen shaft to the interface, reloads both tolerance texts, then gives the
        /// upper one a sign or space to line up with the lower. A cleared selection changes
        /// nothing.
        /// </summary>
        private void ShaftFit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem selected = ShaftFit.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                m_dimInterface.FitTolShaftTypeStr = selected.Content as string;
                NotifyDimTextChangedLowerTol();
                NotifyDimTextChangedUpperTol();
                alignToleranceTexts();
            }
        }
        /// <summary>
        /// Same as ShaftFit_SelectionChanged but for the hole string, reloading the upper tolerance
        /// before the lower.
        /// </summary>
        private void HoleFit_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBoxItem selected = HoleFit.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                m_dimInterface.FitTolHoleTypeStr = selected.Content as string;
                NotifyDimTextChangedUpperTol();
                NotifyDimTextChangedLowerTol();
                alignToleranceTexts();
            }
        }
        /// <summary>
        /// Gives an unsigned, non-empty upper tolerance a leading mark matching the lower tolerance
        /// held by the interface. Upper "0.025" with lower "-0.010" becomes " 0.025"; with lower
        /// "+0.005" it becomes "+0.025"; with an unsigned lower it stays as is.
        /// </summary>
        private void alignToleranceTexts()
        {
            string lowerTol = m_dimInterface.LowerTolDimensionText;
            string upperTol = DimTextUpperTol.Text;
            if (upperTol.Length > 0 && upperTol.IndexOf('+') == -1 && upperTol.IndexOf('-') == -1)
            {
                int negPos = lowerTol.IndexOf('-');
                int posPos = lowerTol.IndexOf('+');
                if (negPos != -1)
                {
                    DimTextUpperTol.Text = " " + DimTextUpperTol.Text;
                }
                else if (posPos != -1)
                {
                    DimTextUpperTol.Text = "+" + DimTextUpperTol.Text;
                }
            }
        }
        /// <summary>
        /// Stores the new fit class. When the class differs from the stored one and a hole type is
        /// set, OK on the prompt clears both fit strings and reloads the tolerance boxes first.
        /// Cancel returns before the interface is touched.
        /// </summary>
        private void FitClassification_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {  
            if ( m_dimInterface.FitTolClassIndex != FitClassification.SelectedIndex)
            {
                // Fit classification index has changed 
                // if a hole type is set then ask before clearing hole and shaft types
                string holeTypeStr = m_dimInterface.FitTolHoleTypeStr;
                if (holeTypeStr.Length != 0)
                {
                    m_canClose = false;  // Hold window open for message box clarification
                    string text = FindResource("Dimension_ClearHoleShaftType") as string;
                    MessageBoxResult result = System.Windows.MessageBox.Show(this, text, "SolidWorks", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                    m_canClose = true;
                    if (result == MessageBoxResult.OK)
                    {
                        // Both strings are cleared through the interface, then each tolerance box
                        // reloads from it.
                        m_dimInterface.FitTolHoleTypeStr = "";
                        NotifyDimTextChangedUpperTol();

                        m_dimInterface.FitTolShaftTypeStr = "";
                        NotifyDimTextChangedLowerTol();
                    }
                    else
                    {
                        return;            // If canceled then exit without modifying anything.
                    }
                }
            }
               
            m_dimInterface.FitTolClassIndex = FitClassification.SelectedIndex;
        }
        /// <summary>
        /// Pushes m_tolMod back to the interface and the combo. With no modifier, it also writes
        /// TolModIndex and WhichTolMod, hides the modifier text boxes and buttons, and shows the
        /// combo only for types other than -1, 0 and 1.
        /// </summary>
        public void TolModifierChanged()
        {
            int toleranceIndex = m_dimInterface.TolTypeIndex;
            if (m_isTol == false)
            {
                m_dimInterface.TolModIndex = m_tolMod;
                m_dimInterface.WhichTolMod = m_tolMod;
                ToleranceModifier_Gen.Visibility = Visibility.Collapsed;
                bTolGen.Visibility = Visibility.Collapsed;
                ToleranceModifier_Upper.Visibility = Visibility.Collapsed;
                bTolUpp.Visibility = Visibility.Collapsed;
                ToleranceModifier_Lower.Visibility = Visibility.Collapsed;
                bTolLow.Visibility = Visibility.Collapsed;
                if (toleranceIndex == 0 || toleranceIndex == 1 || toleranceIndex == -1)
                {
                    ToleranceModifier.Visibility = Visibility.Collapsed;

                }
                else
                {
                    ToleranceModifier.Visibility = Visibility.Visible;
                }
             }
             ToleranceModifier.SelectedIndex = m_tolMod;
        }
        /// <summary>
        /// Pushes the unit precision into the combo. For a chamfer of type 0–2 whose primary and
        /// secondary precisions differ, for example 3 and 2, the combo is left blank (-1).
        /// Otherwise an index at or past the item count leaves the old selection.
        /// </summary>
        public void UnitPrecChanged()
        {
            bool notSpecialChamfer = true;
            if (m_chamferDim && m_chamferDimType >= 0 && m_chamferDimType <= 2)
            {
                if (m_dimInterface.UnitPrecisionIndex != m_dimInterface.UnitPrecisionSecIndex)
                    notSpecialChamfer = false;
            }
            int numItems = UnitPrecision.Items.Count;
            int index = -1;

            if (notSpecialChamfer)
            {
                index = m_dimInterface.UnitPrecisionIndex;
                if (index < numItems)
                {
                    UnitPrecision.SelectedIndex = index;
                }
            }
            else
            {
                UnitPrecision.SelectedIndex = index;
            }
        }
        /// <summary>
        /// A user choice sets primary and secondary precision together, so a chamfer's two values
        /// become equal after any pick. A -1 from a blanked combo is ignored.
        /// </summary>
        private void UnitPrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = -1;
            index = UnitPrecision.SelectedIndex;
            if (index == -1) return;
            m_dimInterface.UnitPrecisionIndex = index;
            m_dimInterface.UnitPrecisionSecIndex = index;
        }
        /// <summary>
        /// Applies the same rule as UnitPrecChanged, but for tolerance precision.
        /// </summary>
        public void TolPrecisionChanged()
        {
            bool notSpecialChamfer = true;
            if (m_chamferDim && m_chamferDimType >= 0 && m_chamferDimType <= 2)
            {
                if (m_dimInterface.TolPrecisionIndex != m_dimInterface.TolPrecisionSecIndex)
                    notSpecialChamfer = false;
            }

            if (notSpecialChamfer)
            {
                int numItems = TolerancePrecision.Items.Count;
                int index = m_dimInterface.TolPrecisionIndex;
                if (index < numItems)
                {
                    TolerancePrecision.SelectedIndex = index;
                }
            }
            else
            {
                TolerancePrecision.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Writes both primary and secondary tolerance precision, like
        /// UnitPrecision_SelectionChanged.
        /// </summary>
        private void TolerancePrecision_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
            int index = -1;
            index = TolerancePrecision.SelectedIndex;
            if (index == -1) return;
            m_dimInterface.TolPrecisionIndex = index;
            m_dimInterface.TolPrecisionSecIndex = index;
        }
        /// <summary>
        /// Prepares the popup each time it opens. It limits the popup's height, resets More to the
        /// collapsed six-item view, refreshes both lists, picks the tab, and reports the drop-down
        /// area to the interface.
        /// </summary>
        private void StylesPopUp_Opened(object sender, EventArgs e)
        {
            // adjust popup max height for less area available
            double top = this.Top;
            // Example: a monitor height of 1080, a palette top of 300 and a toggle height of 24
            // give a maximum popup height of 756.
            double maxHeight = m_dimInterface.getMonitorHeight();

            // Want height from top of palette to bottom of Styles Popup...
            StylesPopUp.MaxHeight = maxHeight - top - StyleListToggle.ActualHeight;

            m_recentExpanded = false;
            m_savedExpanded = false;
            updateStyleControls();
            collapseStylePopup(true);
            RecentList.Items.Refresh();
            SavedList.Items.Refresh();
            setStyleTabVisibility();

            // The grid's offset inside the window plus the window's Left and Top gives its screen
            // position. setPopupRect receives that position with the grid's size; closeStylePopup
            // later resets it to zeros.
            Point screenLocation = DropDownGrid.TranslatePoint(new Point(0, 0), this);
            screenLocation.X += this.Left;
            screenLocation.Y += this.Top;
            double W = DropDownGrid.ActualWidth;
            double H = DropDownGrid.ActualHeight;
            m_dimInterface.setPopupRect(screenLocation.X, screenLocation.Y, W, H);
        }
        /// <summary>
        /// Both candidates put the popup's corner at the toggle's far corner, offset by the
        /// toggle's width and height. WPF tries them in order: first with the vertical axis, then
        /// with the horizontal one when the popup must move to stay on screen.
        /// </summary>
        public CustomPopupPlacement[] PlaceStylePopup(Size popupSize, Size targetSize, Point offset)
        {
            double posX = StyleListToggle.ActualWidth;
            double posY = StyleListToggle.ActualHeight;

            CustomPopupPlacement placementA = new CustomPopupPlacement(new Point(posX, posY), PopupPrimaryAxis.Vertical);
            CustomPopupPlacement placementB = new CustomPopupPlacement(new Point(posX, posY), PopupPrimaryAxis.Horizontal);

            CustomPopupPlacement[] ttplaces = new CustomPopupPlacement[] { placementA, placementB };

            return ttplaces;
        }
        /// <summary>
        /// Enables the style toggle only when styles may be shown and at least one list has items;
        /// styles are not shown for hole callouts, via updateMultiSelAlignmentControls. With no
        /// recents but some favorites, it switches to the saved tab. A non-empty recent list leaves
        /// the chosen tab alone.
        /// </summary>
        public void setStyleTabVisibility()
        {
            if (!m_showStylePopUp)
            {
                StyleListToggle.IsEnabled = false;
                return;
            }
            bool hasRecents = m_recentStyleList.Count > 0;
            bool hasFavorites = m_savedStyleList.Count > 0;
            StyleListToggle.IsEnabled = true;
            if (!hasRecents)
            {
                if (hasFavorites)
                {
                    SavedTab.IsChecked = true;
                }
                else
                {
                    StyleListToggle.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Switching to either tab reapplies list visibility and the More button.
        /// </summary>
        private void SavedTab_Checked(object sender, RoutedEventArgs e)
        {
            updateStyleControls();
        }
        private void RecentTab_Checked(object sender, RoutedEventArgs e)
        {
            updateStyleControls();
        }

        #region selectSymbol Event Handler
        /// <summary>
        /// Opens the symbol picker for the general modifier text. The caret index says where a
        /// symbol goes, and the button's top-left corner is converted to screen coordinates. Code 0
        /// names the target box; the handlers below use 1 for upper and 2 for lower. isSymDlgUPP
        /// then changes how enter, leave and focus events behave.
        /// </summary>
        private void onSymDlgGen_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int CaretPosition = this.ToleranceModifier_Gen.CaretIndex;
            m_dimInterface.CaretPositionForTolMod = CaretPosition;

            Point screenLocation = this.bTolGen.TranslatePoint(new Point(0,0),this);
            screenLocation.X += this.Left;
            screenLocation.Y += this.Top;
            
            isSymDlgUPP = true;


            m_dimInterface.setTolModiferPopUpPts(screenLocation.X, screenLocation.Y,0);

        }
        /// <summary>
        /// Same as onSymDlgGen_MouseDown for the upper modifier box, with target code 1.
        /// </summary>
        private void onSymDlgUp_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int CaretPosition = this.ToleranceModifier_Upper.CaretIndex;
            m_dimInterface.CaretPositionForTolMod = CaretPosition;
            
            Point screenLocation = this.bTolUpp.TranslatePoint(new Point(0, 0), this);
            screenLocation.X += this.Left;
            screenLocation.Y += this.Top;
            
            isSymDlgUPP = true;

            m_dimInterface.setTolModiferPopUpPts(screenLocation.X, screenLocation.Y,1);

        }
        /// <summary>
        /// Same for the lower modifier box, with target code 2.
        /// </summary>
        private void onSymDlgLow_MouseDown(object sender, MouseButtonEventArgs e)
        {
            int CaretPosition = this.ToleranceModifier_Lower.CaretIndex;
            
            m_dimInterface.CaretPositionForTolMod = CaretPosition;

            Point screenLocation = this.bTolLow.TranslatePoint(new Point(0, 0), this);
            screenLocation.X += this.Left;
            screenLocation.Y += this.Top;
            isSymDlgUPP = true;
            m_dimInterface.setTolModiferPopUpPts(screenLocation.X, screenLocation.Y,2);

        }
        #endregion

        /// <summary>
        /// Expands whichever tab is checked. The More button hides, and the tab's expanded flag is
        /// set so updateStyleControls keeps More hidden. Items past the sixth become visible, and
        /// focus returns to the toggle.
        /// </summary>
        private void MoreButton_Click(object sender, RoutedEventArgs e)
        {
            MoreButton.Visibility = Visibility.Collapsed;
            bool modeA = RecentTab.IsChecked.GetValueOrDefault();
            bool modeB = SavedTab.IsChecked.GetValueOrDefault();

            if (modeA)
            {
                m_recentExpanded = true;
            }
            else if (modeB)
            {
                m_savedExpanded = true;
            }
            collapseStylePopup(false);
            StyleListToggle.Focus();
        }
        /// <summary>
        /// F4 opens or closes the style popup from the keyboard by flipping the toggle.
        /// </summary>
        private void StyleListToggle_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.F4))
            {
                if (StyleListToggle.IsChecked.GetValueOrDefault())
                {
                    StyleListToggle.IsChecked = false;
                }
                else
                {
                    StyleListToggle.IsChecked = true;
                }
            }
        }
        /// <summary>
        /// Sends the chosen recent style's index to the interface. A -1, as after clearing the
        /// list, is sent too but closes nothing; a real pick closes the popup and hides the
        /// palette.
        /// </summary>
        private void RecentList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            int index = RecentList.SelectedIndex;
            m_dimInterface.RecentStyleIndex = index;
            
            if (index != -1)
            {
                closeStylePopup();
                hideWindow();
            }
        }
        /// <summary>
        /// Applies a favorite by its stored name. Items with no dictionary entry or with a null
        /// name are ignored.
        /// </summary>
        private void SavedList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ContentControl ctrl = SavedList.SelectedItem as ContentControl;
            if (ctrl == null)
            {
                return;
            }

            DimStyleData data;
            if (m_savedStyleList.TryGetValue(ctrl, out data))
            {
                string favName = data.m_favName;
                if (favName != null)
                {
                    m_dimInterface.FavoriteString = favName;
                    closeStylePopup();
                    hideWindow();
                }
            }
        }

        /// <summary>
        /// Pushes the interface's horizontal alignment into the combo and the four text boxes.
        /// Setting the combo can also raise HorizontalTextAlignment_SelectionChanged, which writes
        /// the same index back.
        /// </summary>
        public void HorizontalTextAlignmentChanged()
        {
            HorizontalTextAlignment.SelectedIndex = m_dimInterface.HorizontalAlignIndex;
            modifyHorizontalTextAlignments(m_dimInterface.HorizontalAlignIndex);
        }
        /// <summary>
        /// Stores the user's alignment and realigns the four text boxes; index values outside 0–2
        /// leave their alignment as it was.
        /// </summary>
        private void HorizontalTextAlignment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            m_dimInterface.HorizontalAlignIndex = HorizontalTextAlignment.SelectedIndex;
            modifyHorizontalTextAlignments(m_dimInterface.HorizontalAlignIndex);
        }
        /// <summary>
        /// Shows the vertical alignment, and enables the combo only when bAnsi is true.
        /// </summary>
        public void VerticalTextAlignmentChanged(bool bAnsi)
        {
            VerticalTextAlignment.SelectedIndex = m_dimInterface.VerticalAlignIndex;
            if (bAnsi)
            {
                VerticalTextAlignment.IsEnabled = true;
            }
            else
            {
                VerticalTextAlignment.IsEnabled = false;
            }
        }
        private void VerticalTextAlignment_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            m_dimInterface.VerticalAlignIndex = VerticalTextAlignment.SelectedIndex;
        }
        #endregion

        #region ToolBar Events
        /// <summary>
        /// Toolbar toggles bind to the properties below. The getters read the interface each time,
        /// and the Notify… methods make the bindings read again after the host changes a value.
        /// </summary>
        public void NotifyInspectionChecked()
        {
            NotifyPropertyChanged("InspectionChecked");

        }
        /// <summary>
        /// Writing also redraws the inspection border, whose position depends on which side texts
        /// are present.
        /// </summary>
        public bool InspectionChecked
        {
            get
            {
                return m_dimInterface.Inspection;
            }
            set
            {
                m_dimInterface.Inspection = (bool)value;
                NotifyPropertyChanged("InspectionChecked");
                NotifyInspectionBorderChanged();
            }
        }
        /// <summary>
        /// Clears all four inspection borders. When inspection is on, it puts one around the part
        /// that has text: the main text alone when left and right are empty, the left part when
        /// only left has text, the right part when only right has text, and the whole text when
        /// both do. For example, left "2X" with an empty right uses InspectionBorder_LeftText.
        /// </summary>
        public void NotifyInspectionBorderChanged()
        {
            bool inspApplied = m_dimInterface.Inspection;
            object noneStyle = FindResource("BorderStyle_None");
            InspectionBorder_WholeText.Style = (Style)noneStyle;
            InspectionBorder_MainText.Style = (Style)noneStyle;
            InspectionBorder_LeftText.Style = (Style)noneStyle;
            InspectionBorder_RightText.Style = (Style)noneStyle;

            if (inspApplied == true)
            {
                object inspStyle = FindResource("BorderStyle_Inspection");
                bool sideA = DimTextChangedLeft.Length == 0;
                bool sideB = DimTextChangedRight.Length == 0;
                if (sideA == true && sideB != false)
                {
                    InspectionBorder_MainText.Style = (Style)inspStyle;
                }
                else if (sideA == false && sideB != false)
                {
                    InspectionBorder_LeftText.Style = (Style)inspStyle;
                }
                else if (sideA == true && sideB == false)
                {
                    InspectionBorder_RightText.Style = (Style)inspStyle;
                }
                else if (sideA == false && sideB == false)
                {
                    InspectionBorder_WholeText.Style = (Style)inspStyle;
                }
            }
            NotifyPropertyChanged("InspectionBorder_Main");
        }
        public void NotifyParenthesisChecked()
        {
            NotifyPropertyChanged("ParenthesisChecked");

        }
        public bool ParenthesisChecked
        {
            get
            {
                return m_dimInterface.Parenthesis;
            }
            set
            {
                m_dimInterface.Parenthesis = (bool)value;
                NotifyPropertyChanged("ParenthesisChecked");
                NotifyParenthesisBorderChanged();
            }
        }
        /// <summary>
        /// Applies the parenthesis style or none, then raises a change for ParenthesisBorder_Main.
        /// </summary>
        public void NotifyParenthesisBorderChanged()
        {
            if (m_dimInterface.Parenthesis)
            {
                object parenStyle = FindResource("BorderStyle_Parenthesis");
                this.ParenthesisBorder_Main.Style = (Style)parenStyle;
            }
            else
            {
                object noneStyle = FindResource("BorderStyle_None");
                this.ParenthesisBorder_Main.Style = (Style)noneStyle;
            }
            NotifyPropertyChanged("ParenthesisBorder_Main");
        }
        public void NotifyCenterDimensionChecked()
        {
            NotifyPropertyChanged("CenterDim");

        }
        /// <summary>
        /// Bound value for centring the dimension. adjustMiscControls disables its control for
        /// offset-centre and number dimensions.
        /// </summary>
        public bool CenterDim
        {
            get
            {
                return m_dimInterface.CenterDimension;
            }
            set
            {
                m_dimInterface.CenterDimension = (bool)value;
                NotifyPropertyChanged("CenterDim");
            }
        }
        public void NotifyOffsetTextChecked()
        {
            NotifyPropertyChanged("OffsetTxt");

        }
        /// <summary>
        /// Bound value for offsetting the text. adjustMiscControls disables its control for
        /// offset-centre dimensions.
        /// </summary>
        public bool OffsetTxt
        {
            get
            {
                return m_dimInterface.OffsetText;
            }
            set
            {
                m_dimInterface.OffsetText = (bool)value;
                NotifyPropertyChanged("OffsetTxt");
            }
        }
        #endregion

        #region Given Dim Text Sp
        public void NotifyDimTextChanged()
        {
            NotifyPropertyChanged("DimTextChanged");

        }
        /// <summary>
        /// Main dimension text, passed through without symbol conversion, unlike the surrounding
        /// texts below. ToleranceType_SelectionChanged edits it to add or remove tolerance
        /// suffixes.
        /// </summary>
        public string DimTextChanged
        {
            get
            {
                string mainText = m_dimInterface.DimensionText;
                return mainText;
            }
            set
            {
                m_dimInterface.DimensionText = value;
                NotifyPropertyChanged("DimTextChanged");
            }
        }
        public void NotifyDimTextSecChanged()
        {
            NotifyPropertyChanged("DimTextChangedSec");

        }
        /// <summary>
        /// Secondary dimension text, also passed through unconverted.
        /// </summary>
        public string DimTextChangedSec
        {
            get
            {
                string secondaryText = m_dimInterface.DimensionSecText;
                return secondaryText;
            }
            set
            {
                m_dimInterface.DimensionSecText = value;
                NotifyPropertyChanged("DimTextChangedSec");
            }
        }
        public void NotifyDimTextChangedUpper()
        {
            NotifyPropertyChanged("DimTextChangedUpper");
        }
        /// <summary>
        /// Upper text above the value. The setter turns display symbols into tokens before storing,
        /// so "±0.1" is stored as "&lt;MOD-PM&gt;0.1". The getter returns the stored text
        /// unchanged.
        /// </summary>
        public string DimTextChangedUpper
        {
            get
            {
                string upperText = m_dimInterface.UpperDimensionText;
                return upperText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.UpperDimensionText = value;
                NotifyPropertyChanged("DimTextChangedUpper");
            }
        }
        /// <summary>
        /// Sends each edit of the upper text to the interface, with symbols turned into tokens.
        /// When the box loses focus, DimOnScreenWnd_LostFocus turns tokens back into symbols, and
        /// that assignment runs this handler again.
        /// </summary>
        private void DimTextUpper_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.DimTextUpper.Text;
            convertSymbolAndText(ref newValue, true);

            m_dimInterface.UpperDimensionText = newValue;
        }
       

        public void NotifyDimTextChangedLower()
        {
            NotifyPropertyChanged("DimTextChangedLower");
        }
        /// <summary>
        /// Lower text, converted to tokens like DimTextChangedUpper.
        /// </summary>
        public string DimTextChangedLower
        {
            get
            {
                string lowerText = m_dimInterface.LowerDimensionText;
                return lowerText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.LowerDimensionText = value;
                NotifyPropertyChanged("DimTextChangedLower");
            }
        }

        public void NotifySymTolChangedLower()
        {
            NotifyPropertyChanged("SymTolChangedLower");
        }
        /// <summary>
        /// Special lower modifier text, converted to tokens before storing.
        /// ToleranceModifier_Lower_TextChanged also writes this field on each edit.
        /// </summary>
        public string SymTolChangedLower
        {
            get
            {
                string lowerText = m_dimInterface.SpLowerTolDimensionText;
                return lowerText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.SpLowerTolDimensionText = value;
                NotifyPropertyChanged("SymTolChangedLower");
            }
        }

        public void NotifySymTolChangedUpper()
        {
            NotifyPropertyChanged("SymTolChangedUpper");
        }
        /// <summary>
        /// Special upper modifier text, converted and stored like SymTolChangedLower.
        /// </summary>
        public string SymTolChangedUpper
        {
            get
            {
                string upperText = m_dimInterface.SpUpperTolDimensionText;
                return upperText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.SpUpperTolDimensionText = value;
                NotifyPropertyChanged("SymTolChangedUpper");
            }
        }

        public void NotifySymTolChangedGen()
        {
            NotifyPropertyChanged("SymTolChangedGen");
        }
        /// <summary>
        /// General modifier text, converted and stored like the upper and lower modifier texts.
        /// </summary>
        public string SymTolChangedGen
        {
            get
            {
                string GenText = m_dimInterface.SpGenTolDimensionText;
                return GenText;
            }
            set
            {
                convertSymbolAndText(ref value, true);


                m_dimInterface.SpGenTolDimensionText = value;
                NotifyPropertyChanged("SymTolChangedGen");
            }
        }

        /// <summary>
        /// Sends each edit of the lower text to the interface, symbols turned into tokens.
        /// </summary>
        private void DimTextLower_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.DimTextLower.Text;
            convertSymbolAndText(ref newValue, true);

            m_dimInterface.LowerDimensionText = newValue;
        }
        public void NotifyDimTextChangedLeft()
        {
            NotifyPropertyChanged("DimTextChangedLeft");
        }
        /// <summary>
        /// Left text. Changing it can move the inspection border, so the setter recalculates the
        /// border.
        /// </summary>
        public string DimTextChangedLeft
        {
            get
            {
                string leftText = m_dimInterface.LeftDimensionText;
                return leftText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.LeftDimensionText = value;
                NotifyPropertyChanged("DimTextChangedLeft");
                NotifyInspectionBorderChanged();
            }
        }
        /// <summary>
        /// Sends each edit of the left text to the interface. Unlike the setter, it does not
        /// recalculate the inspection border.
        /// </summary>
        private void DimTextLeft_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.DimTextLeft.Text;
            convertSymbolAndText(ref newValue, true);

            m_dimInterface.LeftDimensionText = newValue;
        }
        public void NotifyDimTextChangedRight()
        {
            NotifyPropertyChanged("DimTextChangedRight");
        }
        /// <summary>
        /// Right text, with the same conversion and border update as DimTextChangedLeft.
        /// </summary>
        public string DimTextChangedRight
        {
            get
            {
                string rightText = m_dimInterface.RightDimensionText;
                return rightText;
            }
            set
            {
                convertSymbolAndText(ref value, true);

                m_dimInterface.RightDimensionText = value;
                NotifyPropertyChanged("DimTextChangedRight");
                NotifyInspectionBorderChanged();
            }
        }

        /// <summary>
        /// Sends each edit of the three modifier text boxes to the interface, symbols turned into
        /// tokens. They write the same interface fields as the SymTolChanged… properties.
        /// </summary>
        private void ToleranceModifier_Gen_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.ToleranceModifier_Gen.Text;
            convertSymbolAndText(ref newValue, true);
            m_dimInterface.SpGenTolDimensionText = newValue;
        }

        private void ToleranceModifier_Upper_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.ToleranceModifier_Upper.Text;
            convertSymbolAndText(ref newValue, true);
            m_dimInterface.SpUpperTolDimensionText = newValue;
        }

        private void ToleranceModifier_Lower_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.ToleranceModifier_Lower.Text;
            convertSymbolAndText(ref newValue, true);
            m_dimInterface.SpLowerTolDimensionText = newValue;
        }

        /// <summary>
        /// Sends each edit of the right text to the interface, symbols turned into tokens.
        /// </summary>
        private void DimTextRight_TextChanged(object sender, TextChangedEventArgs e)
        {
            string newValue = this.DimTextRight.Text;
            convertSymbolAndText(ref newValue, true);

            m_dimInterface.RightDimensionText = newValue;
        }
        #endregion

        #region Tolerance Text Sp
        /// <summary>
        /// Filters and validates the upper tolerance on each key release. If characters had to be
        /// removed, the cleaned text replaces the box contents with the caret at the end, and
        /// nothing is sent yet; a later key-up that finds nothing to remove sends it. Clean text
        /// that is out of range or unparsable is replaced by the interface's stored value. Only
        /// text passing both checks reaches UpperTolDimensionText.
        /// </summary>
        private void DimTextUpperTol_KeyUp(object sender, KeyEventArgs e)
        {
            string text = this.DimTextUpperTol.Text;
            // For example, "0.1x" becomes "0.1", and "++0.1" becomes "+0.1".
            if (removeInvalidTolChars(ref text))
            {
                this.DimTextUpperTol.Text = text;

                TextBox ctrl;
                // PART_EditableTextBox is the standard name of a ComboBox's inner editing box.
                // Resetting Text moves its caret, so the caret is put back at the end.
                ctrl = (DimTextUpperTol.Template.FindName("PART_EditableTextBox", DimTextUpperTol)) as TextBox; 

                if (ctrl != null)
                {
                    int caretPosition = text.Length;
                    ctrl.CaretIndex = caretPosition;
                }
                return;
            }
            else
            {
                // verifyToleranceVal accepts partial input such as "" or "1/". Typing is reverted
                // only for values that fail to parse or exceed m_tolLimit.
                bool goodVal = verifyToleranceVal(text);
                if (goodVal == false)
                {
                    // The caret index comes from the length of the typed text, not of the restored
                    // text.
                    this.DimTextUpperTol.Text = m_dimInterface.UpperTolDimensionText;

                    TextBox ctrl;
                    ctrl = (DimTextUpperTol.Template.FindName("PART_EditableTextBox", DimTextUpperTol)) as TextBox;
                    if (ctrl != null)
                    {
                        int caretPosition = text.Length;
                        ctrl.CaretIndex = caretPosition;
                    }
                    return;
                }
            }
            m_dimInterface.UpperTolDimensionText = this.DimTextUpperTol.Text;
        }
        /// <summary>
        /// Picking a recent tolerance from the list copies it into the box and the interface
        /// without the key-up checks.
        /// </summary>
        private void DimTextUpperTol_DropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem selected = DimTextUpperTol.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                string text = selected.Content as string;
                DimTextUpperTol.Text = text;
                m_dimInterface.UpperTolDimensionText = DimTextUpperTol.Text;
            }
        }
        /// <summary>
        /// A double-click selects the whole tolerance for retyping.
        /// </summary>
        private void DimTextUpperTol_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox ctrl;
            ctrl = (DimTextUpperTol.Template.FindName("PART_EditableTextBox", DimTextUpperTol)) as TextBox; 

            if (ctrl != null)
            {
                ctrl.SelectAll();
            }
        }
        /// <summary>
        /// Leaving the box records its text as a recent upper tolerance (true), whatever its
        /// content.
        /// </summary>
        private void DimTextUpperTol_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            m_dimInterface.addToRecentTols(true, DimTextUpperTol.Text);
        }
        /// <summary>
        /// Reloads the upper tolerance from the interface; for fit types 7–9 the hole label is
        /// refreshed too.
        /// </summary>
        public void NotifyDimTextChangedUpperTol()
        {
            int tolIndex = m_dimInterface.TolTypeIndex;
            bool tolIsFit = (tolIndex == 7 || tolIndex == 8 || tolIndex == 9);
            if (tolIsFit)
            {
                string upTol = m_dimInterface.UpperTolDimensionText;
                string holeText = m_dimInterface.FitTolHoleTypeStr;
                this.HoleTypeText.Text = holeText;
                this.DimTextUpperTol.Text = upTol;
            }
            else
            {
                this.DimTextUpperTol.Text = m_dimInterface.UpperTolDimensionText;
            }
            NotifyPropertyChanged("DimTextChangedUpperTol");
        }
        /// <summary>
        /// Bound upper tolerance. The setter stores without filtering, unlike the key-up path.
        /// </summary>
        public string DimTextChangedUpperTol
        {
            get
            {
                string upperTolText = m_dimInterface.UpperTolDimensionText;
                return upperTolText;
            }
            set
            {
                m_dimInterface.UpperTolDimensionText = value;
                NotifyPropertyChanged("DimTextChangedUpperTol");
            }
        }
        #endregion

        #region Tolerance Text Sec
        /// <summary>
        /// Secondary upper tolerance, with the same remove-then-validate sequence as
        /// DimTextUpperTol_KeyUp, but reading and writing UpperTolDimensionTextSec.
        /// </summary>
        private void DimTextUpperTolSec_KeyUp(object sender, KeyEventArgs e)
        {
            string text = this.DimTextUpperTolSec.Text;
            if (removeInvalidTolChars(ref text))
            {
                this.DimTextUpperTolSec.Text = text;

                TextBox ctrl;
                ctrl = (DimTextUpperTolSec.Template.FindName("PART_EditableTextBox", DimTextUpperTolSec)) as TextBox;

                if (ctrl != null)
                {
                    int caretPosition = text.Length;
                    ctrl.CaretIndex = caretPosition;
                }
                return;
            }
            else
            {
                bool goodVal = verifyToleranceVal(text);
                if (goodVal == false)
                {
                    this.DimTextUpperTolSec.Text = m_dimInterface.UpperTolDimensionTextSec;

                    TextBox ctrl;
                    ctrl = (DimTextUpperTolSec.Template.FindName("PART_EditableTextBox", DimTextUpperTolSec)) as TextBox;
                    if (ctrl != null)
                    {
                        int caretPosition = text.Length;
                        ctrl.CaretIndex = caretPosition;
                    }
                    return;
                }
            }
            m_dimInterface.UpperTolDimensionTextSec = this.DimTextUpperTolSec.Text;
        }
        /// <summary>
        /// Copies the picked recent value into the secondary upper box and the interface.
        /// </summary>
        private void DimTextUpperTolSec_DropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem selected = DimTextUpperTolSec.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                string text = selected.Content as string;
                DimTextUpperTolSec.Text = text;
                m_dimInterface.UpperTolDimensionTextSec = DimTextUpperTolSec.Text;
            }
        }
        private void DimTextUpperTolSec_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox ctrl;
            ctrl = (DimTextUpperTolSec.Template.FindName("PART_EditableTextBox", DimTextUpperTolSec)) as TextBox; 

            if (ctrl != null)
            {
                ctrl.SelectAll();
            }
        }
        /// <summary>
        /// Records the secondary upper value in the same recent upper-tolerance list as the primary
        /// one.
        /// </summary>
        private void DimTextUpperTolSec_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            m_dimInterface.addToRecentTols(true, DimTextUpperTolSec.Text);
        }
        /// <summary>
        /// Reloads the secondary upper box from the interface and raises the change.
        /// </summary>
        public void NotifyDimTextChangedUpperTolSec()
        {
            this.DimTextUpperTolSec.Text = m_dimInterface.UpperTolDimensionTextSec;
            NotifyPropertyChanged("DimTextChangedUpperTolSec");
        }
        public string DimTextChangedUpperTolSec
        {
            get
            {
                string upperTolText = m_dimInterface.UpperTolDimensionTextSec;
                return upperTolText;
            }
            set
            {
                m_dimInterface.UpperTolDimensionTextSec = value;
                NotifyPropertyChanged("DimTextChangedUpperTolSec");
            }
        }

        /// <summary>
        /// Lower tolerance, with the same sequence as the upper one and LowerTolDimensionText as
        /// the stored value.
        /// </summary>
        private void DimTextLowerTol_KeyUp(object sender, KeyEventArgs e)
        {
            string text = this.DimTextLowerTol.Text;
            if (removeInvalidTolChars(ref text))
            {
                this.DimTextLowerTol.Text = text;

                TextBox ctrl;
                ctrl = (DimTextLowerTol.Template.FindName("PART_EditableTextBox", DimTextLowerTol)) as TextBox; 

                if (ctrl != null)
                {
                    int caretPosition = text.Length;
                    ctrl.CaretIndex = caretPosition;
                }
                return;
            }
            else
            {
                bool goodVal = verifyToleranceVal(text);
                if (goodVal == false)
                {
                    this.DimTextLowerTol.Text = m_dimInterface.LowerTolDimensionText;

                    TextBox ctrl;
                    ctrl = (DimTextLowerTol.Template.FindName("PART_EditableTextBox", DimTextLowerTol)) as TextBox; 
                    if (ctrl != null)
                    {
                        int caretPosition = text.Length;
                        ctrl.CaretIndex = caretPosition;
                    }
                    return;
                }
            }
            m_dimInterface.LowerTolDimensionText = this.DimTextLowerTol.Text;
        }
        /// <summary>
        /// A picked lower value gets a leading space, so "-0.1" becomes " -0.1", and the interface
        /// receives that spaced text.
        /// </summary>
        private void DimTextLowerTol_DropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem selected = DimTextLowerTol.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                string text = selected.Content as string;
                DimTextLowerTol.Text = " " + text;
                m_dimInterface.LowerTolDimensionText = DimTextLowerTol.Text;
            }
        }
        private void DimTextLowerTol_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox ctrl;
            ctrl = (DimTextLowerTol.Template.FindName("PART_EditableTextBox", DimTextLowerTol)) as TextBox;

            if (ctrl != null)
            {
                ctrl.SelectAll();
            }
        }
        /// <summary>
        /// Records the lower value as a recent lower tolerance (false).
        /// </summary>
        private void DimTextLowerTol_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            m_dimInterface.addToRecentTols(false, DimTextLowerTol.Text);
        }
        /// <summary>
        /// Reloads the lower tolerance; for fit types the shaft label is refreshed too.
        /// </summary>
        public void NotifyDimTextChangedLowerTol()
        {
            int tolIndex = m_dimInterface.TolTypeIndex;
            bool tolIsFit = (tolIndex == 7 || tolIndex == 8 || tolIndex == 9);
            if (tolIsFit)
            {
                string lowTol = m_dimInterface.LowerTolDimensionText;
                string shaftText = m_dimInterface.FitTolShaftTypeStr;
                this.DimTextLowerTol.Text = lowTol;
                this.ShaftTypeText.Text = shaftText;
            }
            else
            {
                this.DimTextLowerTol.Text = m_dimInterface.LowerTolDimensionText;
            }
            NotifyPropertyChanged("DimTextChangedLowerTol");
        }
        /// <summary>
        /// Bound lower tolerance, stored without filtering.
        /// </summary>
        public string DimTextChangedLowerTol
        {
            get
            {
                string lowerTolText = m_dimInterface.LowerTolDimensionText;
                return lowerTolText;
            }
            set
            {
                m_dimInterface.LowerTolDimensionText = value;
                NotifyPropertyChanged("DimTextChangedLowerTol");
            }
        }
        #endregion

        #region Tolerance Text Sec
        /// <summary>
        /// Secondary lower tolerance, with the same sequence against LowerTolDimensionTextSec.
        /// </summary>
        private void DimTextLowerTolSec_KeyUp(object sender, KeyEventArgs e)
        {
            string text = this.DimTextLowerTolSec.Text;
            if (removeInvalidTolChars(ref text))
            {
                this.DimTextLowerTolSec.Text = text;

                TextBox ctrl;  
                ctrl = (DimTextLowerTolSec.Template.FindName("PART_EditableTextBox", DimTextLowerTolSec)) as TextBox;

                if (ctrl != null)
                {
                    int caretPosition = text.Length;
                    ctrl.CaretIndex = caretPosition;
                }
                return;
            }
            else
            {
                bool goodVal = verifyToleranceVal(text);
                if (goodVal == false)
                {
                    this.DimTextLowerTolSec.Text = m_dimInterface.LowerTolDimensionTextSec;

                    TextBox ctrl;
                    ctrl = (DimTextLowerTolSec.Template.FindName("PART_EditableTextBox", DimTextLowerTolSec)) as TextBox;
                    if (ctrl != null)
                    {
                        int caretPosition = text.Length;
                        ctrl.CaretIndex = caretPosition;
                    }
                    return;
                }
            }
            m_dimInterface.LowerTolDimensionTextSec = this.DimTextLowerTolSec.Text;
        }
        /// <summary>
        /// A picked secondary lower value also gets a leading space.
        /// </summary>
        private void DimTextLowerTolSec_DropDownClosed(object sender, EventArgs e)
        {
            ComboBoxItem selected = DimTextLowerTolSec.SelectedItem as ComboBoxItem;
            if (selected != null)
            {
                string text = selected.Content as string;
                DimTextLowerTolSec.Text = " " + text;
                m_dimInterface.LowerTolDimensionTextSec = DimTextLowerTolSec.Text;
            }
        }
        private void DimTextLowerTolSec_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TextBox ctrl;
            ctrl = (DimTextLowerTolSec.Template.FindName("PART_EditableTextBox", DimTextLowerTolSec)) as TextBox; 

            if (ctrl != null)
            {
                ctrl.SelectAll();
            }
        }
        /// <summary>
        /// Records the value in the recent lower list, like the primary lower box.
        /// </summary>
        private void DimTextLowerTolSec_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            m_dimInterface.addToRecentTols(false, DimTextLowerTolSec.Text);
        }
        /// <summary>
        /// Reloads the secondary lower box from the interface and raises the change.
        /// </summary>
        public void NotifyDimTextChangedLowerTolSec()
        {
            this.DimTextLowerTolSec.Text = m_dimInterface.LowerTolDimensionTextSec;
            NotifyPropertyChanged("DimTextChangedLowerTolSec");
        }
        public string DimTextChangedLowerTolSec
        {
            get
            {
                string lowerTolText = m_dimInterface.LowerTolDimensionTextSec;
                return lowerTolText;
            }
            set
            {
                m_dimInterface.LowerTolDimensionTextSec = value;
                NotifyPropertyChanged("DimTextChangedLowerTolSec");
            }
        }
        #endregion

    /// <summary>
    /// Runs when focus leaves any element in the palette, since LostFocus bubbles up from children;
    /// OriginalSource is the element that lost focus. Leaving one of the dimension or tolerance
    /// text fields allows closing again. Leaving one of the four surrounding text boxes turns
    /// tokens back into display symbols in that box.
    /// </summary>
    private void DimOnScreenWnd_LostFocus(object sender, RoutedEventArgs e)
        {
            if (isSymDlgUPP)
            {
                this.Topmost = false;
                m_dimInterface.setSymDlgPopUpTop(true);
                return;
            }
            object ElementClicked = e.OriginalSource;

            bool isText =   ElementClicked.Equals(DimTextUpper) ||
                            ElementClicked.Equals(DimTextLower) ||
                            ElementClicked.Equals(DimTextLeft) ||
                            ElementClicked.Equals(DimTextRight) ||
                            ElementClicked.Equals(DimTextUpperTol) ||
                            ElementClicked.Equals(DimTextLowerTol) ;

            if (isText)
            {
                m_canClose = true;
            }
            
            //ShiftFocus when shifted from Textboxes
            if (ElementClicked.Equals(DimTextUpper) ||
                ElementClicked.Equals(DimTextLower) ||
                ElementClicked.Equals(DimTextLeft) ||
                ElementClicked.Equals(DimTextRight) )
            {
                // Writing the converted text raises that box's TextChanged handler, which turns
                // the symbols back into tokens for the interface. The box therefore shows symbols
                // while the interface keeps tokens.
                TextBox A = ElementClicked as TextBox;
                string newText = A.Text;

                convertSymbolAndText(ref newText, false);
                A.Text = newText;
            }

        }
        /// <summary>
        /// Runs when focus enters any element of the palette. Focusing a text field or the Space
        /// button blocks closing, so deactivation does not hide the palette mid-edit. Focus
        /// anywhere outside the style toggle, tabs, lists and More button closes the style popup.
        /// </summary>
        private void DimOnScreenWnd_GotFocus(object sender, RoutedEventArgs e)
        {
            if (isSymDlgUPP)
            {
                this.Topmost = false;
                m_dimInterface.setSymDlgPopUpTop(true);
                return;
            }
            object ElementClicked = e.OriginalSource;

            bool isText =   ElementClicked.Equals(DimTextUpper) ||
                            ElementClicked.Equals(DimTextLower) ||
                            ElementClicked.Equals(DimTextLeft) ||
                            ElementClicked.Equals(DimTextRight) ||
                            ElementClicked.Equals(DimTextUpperTol) ||
                            ElementClicked.Equals(DimTextLowerTol) ||
                            ElementClicked.Equals(Space);

            if (isText)
            {
                m_canClose = false;

            }
            
            //ShiftFocus when shifted from Textboxes
            if (ElementClicked.Equals(DimTextUpper) ||
                ElementClicked.Equals(DimTextLower) ||
                ElementClicked.Equals(DimTextLeft) ||
                ElementClicked.Equals(DimTextRight) )
            {
                TextBox A = ElementClicked as TextBox;
                string newText = A.Text;
                A.Text = newText;
            }

            bool onStyles = ElementClicked.Equals(StyleListToggle) ||
                            ElementClicked.Equals(RecentTab) ||
                            ElementClicked.Equals(SavedTab) ||
                            ElementClicked.Equals(RecentList) ||
                            ElementClicked.Equals(SavedList) ||
                            ElementClicked.Equals(MoreButton);

            if (onStyles == false)
            {
                closeStylePopup();
            }
        }

        /// <summary>
        /// Sets up the multi-select alignment row. With neither dimension alignment nor
        /// auto-arrange, the row and spacing controls hide and nothing else changes. Otherwise,
        /// space or auto-arrange shows them and silently resets spacing to 1 with the latch
        /// cleared. Hole callouts disable style popups and text editing. Space, Align and the four
        /// Aligned buttons follow spaceAlign, while Stagger and AutoArrange follow their own flags.
        /// </summary>
        public void updateMultiSelAlignmentControls(bool dimAlign, bool autoArrange, bool spaceAlign, bool staggerAlign, bool hasHoleCallout)
        {
            if (dimAlign == false && autoArrange == false)
            {
                AlignmentRow.Visibility = Visibility.Collapsed;
                NumericControl.Visibility = Visibility.Collapsed;
            }
            else
            {

                if (spaceAlign || autoArrange)
                {
                    AlignmentRow.Visibility = Visibility.Visible;
                    NumericControl.Visibility = Visibility.Visible;

                    m_InitializingSpaceValue = true;
                    double newValue = 1.0;
                    string newText = newValue.ToString();
                    DimensionSpacing.Value = newText;
                    WheelControl.Value = newValue;
                    m_InitializingSpaceValue = false;
                    m_SpaceOrAutoArrangeClicked = false;
                }
                m_showStylePopUp = !hasHoleCallout;
                enableDisableControlsforCallout(hasHoleCallout);
                Space.IsEnabled = spaceAlign;
                Align.IsEnabled = spaceAlign;
                Stagger.IsEnabled = staggerAlign;
                AutoArrange.IsEnabled = autoArrange;
                AlignedTop.IsEnabled = spaceAlign;
                AlignedBottom.IsEnabled = spaceAlign;
                AlignedLeft.IsEnabled = spaceAlign;
                AlignedRight.IsEnabled = spaceAlign;
            }
        }
        /// <summary>
        /// True disables and greys the four surrounding texts, the main value, and the tolerance
        /// and precision combos, for hole callouts. False enables them again in black, overriding
        /// any earlier per-type disabling of those combos.
        /// </summary>
        public void enableDisableControlsforCallout(bool b)
        {
            if (b)
            {
                this.DimTextUpper.IsEnabled = false;
                this.DimTextLower.IsEnabled = false;
                this.DimTextRight.IsEnabled = false;
                this.DimTextLeft.IsEnabled = false;

                this.DimTextUpper.Foreground = Brushes.Gray;
                this.DimTextLower.Foreground = Brushes.Gray;
                this.DimTextRight.Foreground = Brushes.Gray;
                this.DimTextLeft.Foreground = Brushes.Gray;

                this.DimText.IsEnabled = false;
                this.DimTextLowerTol.IsEnabled = false;
                this.DimTextUpperTol.IsEnabled = false;

                this.TolerancePrecision.IsEnabled = false;
                this.ToleranceType.IsEnabled = false;
                this.UnitPrecision.IsEnabled = false;
            }
            else
            {
                this.DimTextUpper.IsEnabled = true;
                this.DimTextLower.IsEnabled = true;
                this.DimTextRight.IsEnabled = true;
                this.DimTextLeft.IsEnabled = true;

                this.DimTextUpper.Foreground = Brushes.Black;
                this.DimTextLower.Foreground = Brushes.Black;
                this.DimTextRight.Foreground = Brushes.Black;
                this.DimTextLeft.Foreground = Brushes.Black;

                this.DimText.IsEnabled = true;
                this.DimTextLowerTol.IsEnabled = true;
                this.DimTextUpperTol.IsEnabled = true;

                this.TolerancePrecision.IsEnabled = true;
                this.ToleranceType.IsEnabled = true;
                this.UnitPrecision.IsEnabled = true;
            }           
        }
        /// <summary>
        /// Changes only the colour of the main value, black when b is true and grey otherwise; its
        /// enabled state is untouched.
        /// </summary>
        public void enableDisableDimText(bool b)
        {
            if (b)
            {
                this.DimText.Foreground = Brushes.Black;
            }
            else
            {
                this.DimText.Foreground = Brushes.Gray;
            }
        }

        /// <summary>
        /// Adds one favorite to the saved list. A templated ContentControl is added and paired with
        /// its data in m_savedStyleList, and setStyleData fills it when the item's Loaded event
        /// fires. A new control on each call keeps the dictionary keys distinct.
        /// </summary>
        public void addFavoritesData(int index, string favName, string dimVal, string upText, string downText, string leftText, string RightText, string upTol, string downTol,
            string holeTol, string shaftTol, int tolType, bool paran, bool insp, int tolPlaces, int hAlignment, int dualLocation, double dimTextScale, double tolTextScale, bool errorDisplay)
        {
            ContentControl ctrl = new ContentControl();
            ctrl.ContentTemplate = this.FindResource("StylesDataTemplate") as DataTemplate;
            SavedList.Items.Add(ctrl);
            ctrl.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(Style_Loaded));


            DimStyleData data = new DimStyleData(index, favName, dimVal, upText, downText, leftText, RightText, upTol, downTol, holeTol, shaftTol, tolType, paran, insp, tolPlaces, hAlignment, dualLocation, dimTextScale, tolTextScale, errorDisplay);
            m_savedStyleList.Add(ctrl, data);
           
        }
        public void addRecentStylesData(int index, string dimVal, string upText, string downText, string leftText, string RightText, string upTol, string downTol,
            string holeTol, string shaftTol, int tolType, bool paran, bool insp, int tolPlaces, int hAlignment, int dualLocation, double dimTextScale, double tolTextScale, bool errorDisplay)
        {
            ContentControl ctrl = new ContentControl();
            ctrl.ContentTemplate = this.FindResource("StylesDataTemplate") as DataTemplate;
            RecentList.Items.Add(ctrl);
            ctrl.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(Style_Loaded));
            // Recent styles carry an empty favorite name; otherwise they are built like favorites
            // and kept in m_recentStyleList.
            DimStyleData data = new DimStyleData(index, "", dimVal, upText, downText, leftText, RightText, upTol, downTol, holeTol, shaftTol, tolType, paran, insp, tolPlaces, hAlignment, dualLocation, dimTextScale, tolTextScale, errorDisplay);
            m_recentStyleList.Add(ctrl, data);
        }
        /// <summary>
        /// The list items and the dictionary are cleared together so they stay paired.
        /// </summary>
        public void clearRecentStylesData()
        {
            RecentList.Items.Clear();
            m_recentStyleList.Clear();
        }
        public void clearFavoritesData()
        {
            SavedList.Items.Clear();
            m_savedStyleList.Clear();
        }
        /// <summary>
        /// Fills one style preview from its DimStyleData: text, alignment, borders, tolerance
        /// layout and font scale. It needs the item's template applied and finds the named template
        /// parts. On an error flag or any exception, it draws an error notice instead. Items with
        /// m_index above 5 end up hidden.
        /// </summary>
        private void setStyleData(ContentControl ctrl)
        {
            // No visual child means the template is not applied yet, so the method does nothing
            // this time.
            int childCount = VisualTreeHelper.GetChildrenCount(ctrl);
            if (childCount <= 0)
            {
                return;
            }

            // bFav ends up false for saved-list items and true for recent ones. It decides where
            // the min and max codes are stripped and whether the favorite name label shows.
            bool bFav = true;
            Dictionary<ContentControl, DimStyleData> list;
            if (m_savedStyleList.ContainsKey(ctrl))
            {
                bFav = false;
                list = m_savedStyleList;
            }
            else if (m_recentStyleList.ContainsKey(ctrl))
            {
                list = m_recentStyleList;
            }
            else
            {
                return;
            }

            if (list.Count == 0)
            {
                return;
            }

            DimStyleData data;
            bool found = list.TryGetValue(ctrl, out data);

            if (data == null || found == false)
            {
                return;
            }

            int index = data.m_index;
            string favName = data.m_favName;
            string dimVal = data.m_dimValue;
            string upText = data.m_upText;
            string downText = data.m_downText;
            string leftText = data.m_leftText;
            string rightText = data.m_rightText;
            string upTol = data.m_upTol;
            string downTol = data.m_downTol;
            string holeTol = data.m_holeTol;
            string shaftTol = data.m_shaftTol;
            int tolType = data.m_tolType;
            bool paran = data.m_paranthesis;
            bool insp = data.m_inspection;
            int tolPlaces = data.m_tolPlaces;
            int hAlign = data.m_hAlignment;
            int dualLoc = data.m_dualLoc;
            double dimScale = data.m_dimTextScale;
            double tolScale = data.m_tolTextScale;
            bool error = data.m_errorDisplay;

            // Template parts are looked up by name from the item's ContentPresenter; any that are
            // not found stay null.
            ContentPresenter ctrlPresent = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
            StackPanel stackPan = ctrl.ContentTemplate.FindName("Style", ctrlPresent) as StackPanel;
            Border parenBorder = ctrl.ContentTemplate.FindName("ParenthesisBorder", ctrlPresent) as Border;
            Border inspBorder = ctrl.ContentTemplate.FindName("InspectionBorder", ctrlPresent) as Border;
            Border textBoxBorder = ctrl.ContentTemplate.FindName("DimTextBorder", ctrlPresent) as Border;
            TextBlock lText = ctrl.ContentTemplate.FindName("TextOnTop", ctrlPresent) as TextBlock;
            TextBlock rText = ctrl.ContentTemplate.FindName("TextOnBottom", ctrlPresent) as TextBlock;
            TextBlock inFront = ctrl.ContentTemplate.FindName("TextInFront", ctrlPresent) as TextBlock;
            TextBlock inBack = ctrl.ContentTemplate.FindName("TextInBack", ctrlPresent) as TextBlock;
            TextBlock dim = ctrl.ContentTemplate.FindName("DIM", ctrlPresent) as TextBlock;
            TextBlock maxTol = ctrl.ContentTemplate.FindName("MaxTol", ctrlPresent) as TextBlock;
            TextBlock symTol = ctrl.ContentTemplate.FindName("SymTol", ctrlPresent) as TextBlock;
            TextBlock minTol = ctrl.ContentTemplate.FindName("MinTol", ctrlPresent) as TextBlock;
            Label favLabel = ctrl.ContentTemplate.FindName("FavLabel", ctrlPresent) as Label;
            Grid styleGrid = ctrl.ContentTemplate.FindName("StyleGrid", ctrlPresent) as Grid;

            if (stackPan != null)
            {
                stackPan.Visibility = Visibility.Visible;
            }
            if (ctrl != null)
            {
                ctrl.Visibility = Visibility.Visible;
            }

            // exception covers both stored error data and any failure while filling the preview,
            // such as a missing template part or an unparsable number.
            bool exception = false;
            if (error == false)
            {
                try
                {
                    // Tolerance text is scaled relative to the value text and held between 0.75
                    // and 1.5. Scales of 2.5 over 2 give 1.25; 1 over 2 gives 0.5, which becomes
                    // 0.75; a zero dimension scale gives infinity, which becomes 1.5.
                    double accelScale = tolScale / dimScale;
                    if (accelScale < 0.75) 
                    {
                        accelScale = 0.75;
                    }
                    else if (accelScale > 1.5) 
                    {
                        accelScale = 1.5;
                    }

                    maxTol.FontSize = dim.FontSize * accelScale;
                    minTol.FontSize = dim.FontSize * accelScale;
                    symTol.FontSize = dim.FontSize * accelScale;

                    // Tolerance text shows for bilateral (2), symmetric (4), min (5), max (6) and
                    // fit (7–9) types. On a chamfer it shows only for bilateral and symmetric.
                    bool tolIsFit = (tolType == 7 || tolType == 8 || tolType == 9);
                    bool showUpT = (tolType == 2 || tolType == 4 || tolType == 5 || tolType == 6) || tolIsFit;
                    if (m_chamferDim)
                    {
                        showUpT = (tolType == 2 || tolType == 4);
                    }
                    bool tolIsBilat = (tolType == 2) || tolIsFit;
                    bool tolIsLimit = (tolType == 3);
                    bool tolIsSym = (tolType == 4);
                    bool tolIsMin = (tolType == 5);
                    bool tolIsMax = (tolType == 6);
                    string minTolCode = FindResource("Dimension_MinTolStr") as string;
                    string maxTolCode = FindResource("Dimension_MaxTolStr") as string;
                    string degSym = "°";
                    Style noneStyle = this.FindResource("BorderStyle_None") as Style;
                    Style parenStyle = this.FindResource("BorderStyle_Parenthesis") as Style;
                    Style boxStyle = this.FindResource("BorderStyle_Box_Fav") as Style;
                    Style inspStyle = this.FindResource("BorderStyle_Inspection_Fav") as Style;

                    // Alignment is applied only when there is upper or lower text. Centre
                    // alignment right-aligns the text in front and left-aligns the text behind, so
                    // both sit against the value.
                    if (upText.Length != 0 || downText.Length != 0)
                    {
                        if (hAlign == 0) // (left)
                        {
                            if (styleGrid != null)
                            {
                                styleGrid.HorizontalAlignment = HorizontalAlignment.Left;
                            }
                            dim.TextAlignment = TextAlignment.Left;
                            lText.TextAlignment = TextAlignment.Left;
                            rText.TextAlignment = TextAlignment.Left;
                            inFront.TextAlignment = TextAlignment.Left;
                            inBack.TextAlignment = TextAlignment.Left;
                        }
                        else if (hAlign == 1) // (center)
                        {
                            if (styleGrid != null)
                            {
                                styleGrid.HorizontalAlignment = HorizontalAlignment.Center;
                            }
                            dim.TextAlignment = TextAlignment.Center;
                            lText.TextAlignment = TextAlignment.Center;
                            rText.TextAlignment = TextAlignment.Center;
                            inFront.TextAlignment = TextAlignment.Right;
                            inBack.TextAlignment = TextAlignment.Left;
                        }
                        else if (hAlign == 2) // (right)
                        {
                            if (styleGrid != null)
                            {
                                styleGrid.HorizontalAlignment = HorizontalAlignment.Right;
                            }
                            dim.TextAlignment = TextAlignment.Right;
                            lText.TextAlignment = TextAlignment.Right;
                            rText.TextAlignment = TextAlignment.Right;
                            inFront.TextAlignment = TextAlignment.Right;
                            inBack.TextAlignment = TextAlignment.Right;
                        }
                    }

                    // The box border is used for type 1 only, and never on a chamfer.
                    parenBorder.Style = paran ? parenStyle : noneStyle;
                    inspBorder.Style = insp ? inspStyle : noneStyle;
                    textBoxBorder.Style = (tolType == 1) ? boxStyle : noneStyle;
                    if (m_chamferDim)
                    {
                        textBoxBorder.Style = noneStyle;
                    }

                    // Stored tokens become display symbols for the preview.
                    convertSymbolAndText(ref upText, false);
                    convertSymbolAndText(ref downText, false);
                    convertSymbolAndText(ref leftText, false);
                    convertSymbolAndText(ref rightText, false);

                    lText.Text = upText;
                    rText.Text = downText;
                    inFront.Text = leftText;
                    inBack.Text = rightText;

                    // Recent items always lose the min and max codes from their value; saved items
                    // lose them only in the limit branch below.
                    if (bFav == true)
                    {
                        dimVal = dimVal.Replace(minTolCode, "");
                        dimVal = dimVal.Replace(maxTolCode, "");
                    }

                    // For the limit type (3) on a non-chamfer, the preview shows max over min,
                    // computed from the nominal value and both tolerances. Anything else shows the
                    // value text.
                    if (!tolIsLimit || m_chamferDim)
                    {
                        dim.Text = dimVal;
                    }
                    else
                    {
                        // Signs are dropped so the lower tolerance is subtracted. Value "10",
                        // upper "+0.2", lower "-0.1" and 2 places give 10.2 and 9.9, padded below
                        // to "10.20" and "9.90".
                        upTol = upTol.Replace("+", "");
                        downTol = downTol.Replace("-", "");
                        if (bFav == false)
                        {
                            dimVal = dimVal.Replace(minTolCode, "");
                            dimVal = dimVal.Replace(maxTolCode, "");
                        }
                        // An angular value's degree sign is removed for the arithmetic and added
                        // back to both limits. "45°" with +0.5 and -0.5 at 2 places shows "45.50°"
                        // over "44.50°".
                        bool zeroIndex = (dimVal.IndexOf(degSym) != -1);
                        if (zeroIndex)
                        {
                            dimVal = dimVal.Replace(degSym, "");
                        }

                        decimal mainVal = convertStringToDecimal(dimVal);
                        decimal UPTOL = convertStringToDecimal(upTol);
                        decimal DNTOL = convertStringToDecimal(downTol);

                        decimal minVal = mainVal - DNTOL;
                        // Midpoints round away from zero, so 9.875 to 2 places gives 9.88.
                        // Rounding only drops digits, so shorter results are padded below.
                        minVal = Math.Round(minVal, tolPlaces, MidpointRounding.AwayFromZero);
                        decimal maxVal = Math.Round(mainVal + UPTOL, tolPlaces, MidpointRounding.AwayFromZero);
                        string minStr = Convert.ToString(minVal);
                        string maxStr = Convert.ToString(maxVal);

                        // Convert.ToString uses the current culture, so the separator may be a
                        // comma; both are checked.
                        int decPos = minStr.IndexOf('.');
                        if (decPos == -1)
                        {
                            decPos = minStr.IndexOf(',');
                        }
                        // With no separator, a dot and tolPlaces zeros are appended: 10 at 2
                        // places gives "10.00", and at 0 places gives "10.".
                        if (decPos == -1)
                        {
                            minStr = minStr + ".";
                            for (int i = 0; i < tolPlaces; i++)
                            {
                                minStr = minStr + "0";
                            }
                        }
                        else
                        {
                            int length = minStr.Length - decPos - 1;
                            if (length < tolPlaces)
                            {
                                int needed = tolPlaces - length;
                                for (int i = 0; i < needed; i++)
                                {
                                    minStr = minStr + "0";
                                }
                            }
                        }
                        decPos = maxStr.IndexOf('.');
                        if (decPos == -1)
                        {
                            decPos = maxStr.IndexOf(',');
                        }
                        if (decPos == -1)
                        {
                            maxStr = maxStr + ".";
                            for (int i = 0; i < tolPlaces; i++)
                            {
                                maxStr = maxStr + "0";
                            }
                        }
                        else
                        {
                            int length = maxStr.Length - decPos - 1;
                            if (length < tolPlaces)
                            {
                                int needed = tolPlaces - length;
                                for (int i = 0; i < needed; i++)
                                {
                                    maxStr = maxStr + "0";
                                }
                            }
                        }

                        if (zeroIndex)
                        {
                            maxStr = maxStr + degSym;
                            minStr = minStr + degSym;
                        }

                        // Max goes on the first line and min on the second.
                        dim.Text = maxStr + "\n" + minStr;
                    }
                    // Dual-dimension placeholder: 1 left, 2 right, 3 top and 4 bottom pick the
                    // template part, while 0 or any other value shows none. The placeholder copies
                    // the value's alignment and shows the Dimension_Dual resource text.
                    if (dualLoc != 0)
                    {
                        TextBlock dualText = null;
                        switch (dualLoc)
                        {
                            case 3:
                                dualText = ctrl.ContentTemplate.FindName("TopDual", ctrlPresent) as TextBlock;
                                break;
                            case 4:
                                dualText = ctrl.ContentTemplate.FindName("BottomDual", ctrlPresent) as TextBlock;
                                break;
                            case 1:
                                dualText = ctrl.ContentTemplate.FindName("LeftDual", ctrlPresent) as TextBlock;
                                break;
                            case 2:
                                dualText = ctrl.ContentTemplate.FindName("RightDual", ctrlPresent) as TextBlock;
                                break;
                        }
                        if (dualText != null)
                        {
                            dualText.Visibility = Visibility.Visible;
                            dualText.TextAlignment = dim.TextAlignment;
                            string dual = FindResource("Dimension_Dual") as string;
                            dualText.Text = dual;
                        }
                    }

                    // Saved items, where bFav is false, show their favorite name.
                    if (bFav == false && favLabel != null)
                    {
                        favLabel.Visibility = Visibility.Visible;
                        favLabel.Content = favName;
                    }
                    else
                    {
                        favLabel.Visibility = Visibility.Collapsed;
                    }

                    // Bilateral and fit types show separate upper and lower tolerance lines; the
                    // others show one symmetric, min or max line.
                    if (showUpT)
                    {
                        if (tolIsBilat)
                        {
                            // A minus sign gets a space after it, and a value with no minus gets a
                            // plus in front: "-0.1" becomes "- 0.1", and "0.2" becomes "+0.2".
                            int plusIndex = upTol.IndexOf("-");
                            if (plusIndex != -1)
                            {
                                upTol = upTol.Insert(plusIndex + 1, " ");
                            }
                            else
                            {
                                upTol = "+" + upTol;
                            }
                            plusIndex = downTol.IndexOf("-");
                            if (plusIndex != -1)
                            {
                                downTol = downTol.Insert(plusIndex + 1, " ");
                            }
                            else
                            {
                                downTol = "+" + downTol;
                            }

                            maxTol.Visibility = Visibility.Visible;
                            minTol.Visibility = Visibility.Visible;
                            // Type 7 shows only the hole and shaft classes, type 8 the classes
                            // followed by values, and types 2 and 9 the values only.
                            if (tolType == 7)
                            {
                                maxTol.Text = holeTol;
                                minTol.Text = shaftTol;
                            }
                            else if (tolType == 8)
                            {
                                maxTol.Text = holeTol + " " + upTol;
                                minTol.Text = shaftTol + " " + downTol;
                            }
                            else
                            {
                                maxTol.Text = upTol;
                                minTol.Text = downTol;
                            }
                            symTol.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            maxTol.Visibility = Visibility.Collapsed;
                            minTol.Visibility = Visibility.Collapsed;
                            symTol.Visibility = Visibility.Visible;
                            // Symmetric shows the plus-minus text followed by the upper tolerance
                            // without a leading plus. Min and max show their code text.
                            if (tolIsSym)
                            {
                                if (upTol.StartsWith("+"))
                                {
                                    char c = '+';
                                    upTol = upTol.TrimStart(c);
                                }
                                string pmSym = FindResource("Dimension_PlusMinus") as string;
                                symTol.Text = pmSym + upTol;
                            }
                            if (tolIsMin)
                            {
                                symTol.Text = minTolCode;
                            }
                            if (tolIsMax)
                            {
                                symTol.Text = maxTolCode;
                            }
                        }  
                    }
                    else
                    {
                        maxTol.Visibility = Visibility.Collapsed;
                        minTol.Visibility = Visibility.Collapsed;
                        symTol.Visibility = Visibility.Collapsed;
                    }
                }
                catch (Exception)
                {
                    exception = true;
                }

            }
            else
            {
                exception = true;
            }

            // The error preview shows the error text in red at size 16, with a smaller italic
            // notice underneath; a saved item still shows its favorite name.
            if (exception)
            {
                dim.FontSize = 16;
                dim.Foreground = Brushes.Red;
                string text = FindResource("Dimension_ErrorDisplay") as string;
                if (text != null)
                {
                    dim.Text = text;
                }
                rText.FontSize = 10;
                rText.FontStyle = FontStyles.Italic;
                string notice = FindResource("Dimension_CanApply") as string;
                if (notice != null)
                {
                    rText.Text = notice;
                }

                if (favLabel != null)
                {
                    if (bFav == true)
                    {
                        favLabel.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        favLabel.Visibility = Visibility.Visible;
                        favLabel.Content = favName;
                    }
                }
            }

            // Entries with m_index 6 or more start hidden, matching the six-item limit in
            // collapseStylePopup.
            if (data.m_index > 5)
            {
                ctrl.Visibility = Visibility.Collapsed;
                stackPan.Visibility = Visibility.Collapsed;
            }
        }
        /// <summary>
        /// True hides every item after the sixth in both lists. False shows the items after the
        /// sixth only in the list of the checked tab. Items whose template has no visual child yet
        /// are skipped; setStyleData hides those with a high index once they load.
        /// </summary>
        public void collapseStylePopup(bool bCollapse)
        {
            // recExpanded is true whenever collapsing, or when expanding with the recent tab
            // checked.
            bool recExpanded = bCollapse || RecentTab.IsChecked.GetValueOrDefault();
            if (bCollapse || SavedTab.IsChecked.GetValueOrDefault())
            {
                int numSaved = SavedList.Items.Count;
                if (numSaved > 6)
                {
                    for (int i = 6; i < numSaved; i++)
                    {
                        ContentControl ctrl = SavedList.Items.GetItemAt(i) as ContentControl;
                        if (ctrl != null && VisualTreeHelper.GetChildrenCount(ctrl) > 0)
                        {
                            ContentPresenter ctrlPresent = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                            StackPanel stackPan = ctrl.ContentTemplate.FindName("Style", ctrlPresent) as StackPanel;
                            if (bCollapse)
                            {
                                ctrl.Visibility = Visibility.Collapsed;
                                if (stackPan != null)
                                {
                                    stackPan.Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                ctrl.Visibility = Visibility.Visible;
                                if (stackPan != null)
                                {
                                    stackPan.Visibility = Visibility.Visible;
                                }
                            }
                        }
                    }
                }
            }
            if (recExpanded)
            {
                int numRecent = RecentList.Items.Count;
                if (numRecent > 6)
                {
                    for (int i = 6; i < numRecent; i++)
                    {
                        ContentControl ctrl = RecentList.Items.GetItemAt(i) as ContentControl;
                        if (ctrl != null && VisualTreeHelper.GetChildrenCount(ctrl) > 0)
                        {
                            ContentPresenter ctrlPresent = VisualTreeHelper.GetChild(ctrl, 0) as ContentPresenter;
                            StackPanel stackPan = ctrl.ContentTemplate.FindName("Style", ctrlPresent) as StackPanel;
                            if (bCollapse)
                            {
                                ctrl.Visibility = Visibility.Collapsed;
                                if (stackPan != null)
                                {
                                    stackPan.Visibility = Visibility.Collapsed;
                                }
                            }
                            else
                            {
                                ctrl.Visibility = Visibility.Visible;
                                if (stackPan != null)
                                {
                                    stackPan.Visibility = Visibility.Visible;
                                }
                            }

                        }
                    }
                }
            }
        }



        /// <summary>
        /// Shows the list for the checked tab and hides the other. More shows only when that list
        /// has more than six entries and has not been expanded since the popup opened.
        /// </summary>
        public void updateStyleControls()
        {
            bool modeA = RecentTab.IsChecked.GetValueOrDefault();
            bool modeB = SavedTab.IsChecked.GetValueOrDefault();

            if (modeA)
            {
                SavedList.Visibility = Visibility.Collapsed;
                RecentList.Visibility = Visibility.Visible;

                int numRecent = m_recentStyleList.Count;
                if (numRecent > 6)
                {
                    if (!m_recentExpanded)
                    {
                        MoreButton.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        MoreButton.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    MoreButton.Visibility = Visibility.Collapsed;
                }
            }

            else if (modeB)
            {
                RecentList.Visibility = Visibility.Collapsed;
                SavedList.Visibility = Visibility.Visible;

                int numSaved = m_savedStyleList.Count;
                if (numSaved > 6)
                {
                    if (!m_savedExpanded)
                    {
                        MoreButton.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        MoreButton.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    MoreButton.Visibility = Visibility.Collapsed;
                }
            }
        }
        public bool isStylePopupOpen()
        {
               return StyleListToggle.IsChecked.GetValueOrDefault();
        }
        /// <summary>
        /// Hides the palette. Focus in it is cleared, opacity drops to 0.01, the shrink storyboard
        /// starts, Refresh lets the dispatcher render, and then the window is hidden.
        /// </summary>
        public void hideWindow()
        {
            FocusManager.SetFocusedElement(this, null);

            this.Opacity = 0.01;
            Storyboard trigger = (Storyboard)FindResource("PaletteShrink");
            trigger.Begin(this);
            Refresh(this);
            Hide();
        }
        /// <summary>
        /// Starts the grow storyboard and pins the palette at full opacity for calculateOpacity.
        /// </summary>
        public void showExpandedWindow()
        {

            Storyboard trigger = (Storyboard)FindResource("PaletteGrow");
            trigger.Begin(this);
            m_pinned = true;
            Refresh(this);
        }
        /// <summary>
        /// Unchecking the toggle closes the popup through the IsOpen binding, and the zero
        /// rectangle tells the interface there is no popup area.
        /// </summary>
        public void closeStylePopup()
        {
            StyleListToggle.IsChecked = false;
            m_dimInterface.setPopupRect(0, 0, 0, 0);
        }
        public void openStylePopup()
        {
            StyleListToggle.IsChecked = true;
        }
        /// <summary>
        /// Adds the value to the primary and secondary upper-tolerance lists as two separate items,
        /// since one element cannot sit in two lists.
        /// </summary>
        public void addUpperTolData(string str)
        {
            
            ComboBoxItem ctrl = new ComboBoxItem();
            if (ctrl != null)
            {
                ctrl.Content = str;
                DimTextUpperTol.Items.Add(ctrl);
            }

            ComboBoxItem ctrlSec = new ComboBoxItem();
            if (ctrlSec != null)
            {
                ctrlSec.Content = str;
                DimTextUpperTolSec.Items.Add(ctrlSec);
            }
        }
        /// <summary>
        /// Adds the value to both lower-tolerance lists as two separate items, like
        /// addUpperTolData.
        /// </summary>
        public void addLowerTolData(string str)
        {

            ComboBoxItem ctrl = new ComboBoxItem();
            if (ctrl != null)
            {
                ctrl.Content = str;
                DimTextLowerTol.Items.Add(ctrl);
            }

            ComboBoxItem ctrlSec = new ComboBoxItem();
            if (ctrlSec != null)
            {
                ctrlSec.Content = str;
                DimTextLowerTolSec.Items.Add(ctrlSec);
            }
        }
        /// <summary>
        /// Clears the primary and secondary lists together, matching how the add methods fill both.
        /// </summary>
        public void clearUpperTols()
        {
            DimTextUpperTol.Items.Clear();
            DimTextUpperTolSec.Items.Clear();
        }
        public void clearLowerTols()
        {
            DimTextLowerTol.Items.Clear();
            DimTextLowerTolSec.Items.Clear();
        }
        
        /// <summary>
        /// Invoke is synchronous at Render priority, so it returns only after the dispatcher has
        /// run queued work of that priority or higher, such as pending layout and rendering.
        /// </summary>
        public static void Refresh(DependencyObject obj)
        {
            obj.Dispatcher.Invoke(DispatcherPriority.Render, new m_EmptyDelegate(delegate { }));
        }
        #region Opacity Functions
        /// <summary>
        /// Brings the palette back for a new round. Layout is forced, the window is shown, focus is
        /// set to the window and opacity to 0.75, and the rectangle is reported. The flags are
        /// reset so the palette is not moused over, may close, and is not pinned.
        /// </summary>
        public void reInitialize()
        {
            InvalidateMeasure();
            InvalidateVisual();
            this.UpdateLayout();
            this.Visibility = System.Windows.Visibility.Visible;

            Refresh(this);
            FocusManager.SetFocusedElement(this, this);
            setWindowOpacity(.75, false);
            double X = this.Left;
            double Y = this.Top;
            double W = this.ActualWidth;
            double H = this.ActualHeight;
            m_dimInterface.setCurrentRect(X, Y, W, H);
            m_mousedOver = false;
            m_canClose = true;
            m_pinned = false;
        }
        /// <summary>
        /// An open style popup forces full opacity. Otherwise the given value is used, or, with
        /// bCalculate, the value computed from mouse distance.
        /// </summary>
        public void setWindowOpacity(double d, bool bCalculate)
        {
            if (isStylePopupOpen())
            {
                this.Opacity = 1;
                return;
            }
            if (!bCalculate)
            {
                this.Opacity = d;
                return;
            }

            double newVal = calculateOpacity();
            this.Opacity = newVal;
        }
        /// <summary>
        /// Computes the palette opacity from how far the mouse is from the palette edges. A pinned
        /// palette is always fully opaque. A palette the mouse has not entered yet stays at 0.75.
        /// Otherwise the opacity fades linearly across a band m_hotZone pixels wide around the
        /// palette, is then cubed, and is never allowed below 0.5. The mouse position comes from
        /// m_mouseX/m_mouseY, which getMousePos refreshes.
        /// </summary>
        private double calculateOpacity()
        {
            if (m_pinned)
            {
                return 1.0;
            }
            if (!m_mousedOver)
            {
                return .75;
            }
            double opac = 0.5;
            m_dimInterface.getMousePos();
            double mousX = m_mouseX;
            double mousY = m_mouseY;

            double dimLeft = this.Left;
            double dimTop = this.Top;
            // Width and height are truncated to whole pixels, so a width of 200.7 counts as 200.
            double dimRight = this.Left + (int)this.ActualWidth;
            double dimBottom = this.Top + (int)this.ActualHeight;

            double wndLeft = dimLeft - m_hotZone;
            double wndTop = dimTop - m_hotZone;
            double wndRight = dimRight + m_hotZone;
            double wndBottom = dimBottom + m_hotZone;

            bool sideLeft = false;
            bool sideBottom = false;

            // A mouse left or right of the palette but within its height counts as beside it. A
            // mouse above or below but within its width counts as above or below. Everything else
            // goes to the corner case.
            if (dimLeft >= mousX || dimRight <= mousX)
            { //mouse outside left and right edges
                if (dimBottom > mousY && dimTop < mousY)
                { //mouse between top and bottom
                    sideLeft = true; //means that the mouse is beside the palette
                }
            }
            else if (dimBottom <= mousY || dimTop >= mousY)
            { //mouse outside top and bottom edges
                if (dimLeft < mousX && dimRight > mousX)
                { //mouse between left and right
                    sideBottom = true; //means that the mouse is above or below the palette
                }
            }

            if (sideLeft)
            {
                if (dimLeft >= mousX)
                { //left side of palette
                    // Distance fades linearly. With a 100-pixel zone, 10 pixels away gives 0.9,
                    // which the cube below turns into 0.729; 40 pixels gives 0.6, cubed to 0.216,
                    // then raised to 0.5.
                    double dist = dimLeft - mousX;
                    double maxDist = dimLeft - wndLeft;
                    if (dist < maxDist)
                    {
                        opac = 1 - (dist / maxDist);
                    }
                }
                else
                { //right side of palette
                    double dist = mousX - dimRight;
                    double maxDist = wndRight - dimRight;
                    if (dist < maxDist)
                    {
                        opac = 1 - (dist / maxDist);
                    }
                }

            }
            else if (sideBottom)
            {
                if (dimTop >= mousY)
                { //Top of the palette
                    double dist = dimTop - mousY;
                    double maxDist = dimTop - wndTop;
                    if (dist < maxDist)
                    {
                        opac = 1 - (dist / maxDist);
                    }
                }
                else
                { //Bottom of palette
                    double dist = mousY - dimBottom;
                    double maxDist = wndBottom - dimBottom;
                    if (dist < maxDist)
                    {
                        opac = 1 - (dist / maxDist);
                    }
                }
            }
            else
            {//corners
                // Uses the nearest corner. A point 30 pixels left of and 40 below the bottom-left
                // corner is 50 away, against a limit of about 141.4. That gives 0.646 before the
                // cube and 0.5 after the floor.
                double cClosestX = 0, cClosestY = 0;
                if (dimLeft > mousX)
                {
                    if (dimBottom < mousY && dimTop < mousY)
                    {
                        cClosestX = dimLeft;
                        cClosestY = dimBottom;
                    }
                    else if (dimBottom > mousY && dimTop > mousY)
                    {
                        cClosestX = dimLeft;
                        cClosestY = dimTop;
                    }
                }
                else if (dimRight < mousX)
                {
                    if (dimBottom < mousY && dimTop < mousY)
                    {
                        cClosestX = dimRight;
                        cClosestY = dimBottom;
                    }
                    else if (dimBottom > mousY && dimTop > mousY)
                    {
                        cClosestX = dimRight;
                        cClosestY = dimTop;
                    }
                }
                double lenghtX = mousX - cClosestX;
                double lenghtY = mousY - cClosestY;
                double dist = Math.Sqrt((lenghtX * lenghtX) + (lenghtY * lenghtY));
                double maxDist = Math.Sqrt(2) * m_hotZone;
                if (dist < maxDist)
                {
                    opac = 1 - (dist / maxDist);
                }
            }
            // Cubing makes the fade steep. Only within about 20.6 pixels of an edge does the
            // result beat the 0.5 floor, since about 0.794 cubed is 0.5.
            opac = opac * opac * opac;

            if (opac < .5)
            {
                opac = .5;
            }
            return opac;
        }

        /// <summary>
        /// Applies 0 left, 1 centre or 2 right to the four surrounding text boxes; other values
        /// change nothing.
        /// </summary>
        public void modifyHorizontalTextAlignments(int option)
        {
            switch(option)
            {
                case 0:
                    DimTextUpper.TextAlignment = TextAlignment.Left;
                    DimTextLower.TextAlignment = TextAlignment.Left;
                    DimTextLeft.TextAlignment = TextAlignment.Left;
                    DimTextRight.TextAlignment = TextAlignment.Left;
                break;
                case 1:
                    DimTextUpper.TextAlignment = TextAlignment.Center;
                    DimTextLower.TextAlignment = TextAlignment.Center;
                    DimTextLeft.TextAlignment = TextAlignment.Center;
                    DimTextRight.TextAlignment = TextAlignment.Center;
                break;
                case 2:
                    DimTextUpper.TextAlignment = TextAlignment.Right;
                    DimTextLower.TextAlignment = TextAlignment.Right;
                    DimTextLeft.TextAlignment = TextAlignment.Right;
                    DimTextRight.TextAlignment = TextAlignment.Right;
                break;
            }
        }
        /// <summary>
        /// Adjusts controls by dimension kind. swiftDim hides the top row and the primary tolerance
        /// boxes. Number dimensions disable tolerance type, unit precision, tolerance precision and
        /// centring. Limit-mate disables tolerance type, offsetCenter disables offset text and
        /// centring, and thread descriptions disable type and tolerance precision. Tolerance
        /// precision is also off for types 0 and -1.
        /// </summary>
        public void adjustMiscControls(bool swiftDim, bool offsetCenter, bool isNumber)
        {
            TopRow.Visibility = swiftDim ? Visibility.Collapsed : Visibility.Visible;
            if (swiftDim)
            {
                DimTextUpperTol.Visibility = Visibility.Collapsed;
                DimTextLowerTol.Visibility = Visibility.Collapsed;
            }
            ToleranceType.IsEnabled = !isNumber;
            UnitPrecision.IsEnabled = !isNumber;
            if (m_limiMateDim)
            {
                ToleranceType.IsEnabled = false;
            }

                int toleranceId = m_dimInterface.TolTypeIndex;
            bool hiTolVal = toleranceId == 0 || toleranceId == -1;
            hiTolVal |= isNumber;
            TolerancePrecision.IsEnabled = !hiTolVal;

            OffsetText.IsEnabled = !offsetCenter;
            CenterDimension.IsEnabled = !(offsetCenter | isNumber);
            m_numberDim = isNumber;
            
            if (m_showThDescAsDimvalForHoleWzCThDim == true)
            {
                ToleranceType.IsEnabled = false;
                TolerancePrecision.IsEnabled = false;
            }
        }
        /// <summary>
        /// Stores the dimension kind for the other layout methods and shows the tolerance types
        /// that suit it. Limit-mate and thread-description dimensions hide basic, limit, max, min
        /// and all fit types. Otherwise, basic is hidden for chamfers, plain fit for angular
        /// ordinate and angular dimensions, and fit-with-tolerance and tolerance-only fit for
        /// ordinate and angular ones.
        /// </summary>
        public void updateToleranceTypeMenu(bool chamfer, int chamferDimType, bool ordinate, bool angOrdinate, bool angularDim, bool limitMateDim, bool showThDescAsDimvalForHoleWzCThDim)
        {
            m_chamferDim = chamfer;
            m_limiMateDim = limitMateDim;
            m_chamferDimType = chamferDimType;
            m_showThDescAsDimvalForHoleWzCThDim = showThDescAsDimvalForHoleWzCThDim;
            if (limitMateDim == true || m_showThDescAsDimvalForHoleWzCThDim == true)
            {
                tol_basic.Visibility = Visibility.Collapsed;
                tol_limit.Visibility = Visibility.Collapsed;

                tol_max.Visibility = Visibility.Collapsed;
                tol_min.Visibility = Visibility.Collapsed;
                tol_fit.Visibility = Visibility.Collapsed;
                tol_fitWithTol.Visibility = Visibility.Collapsed;
                tol_fitTolOnly.Visibility = Visibility.Collapsed;

                return;
            }

            if (chamfer == true)
            {   
                tol_basic.Visibility = Visibility.Collapsed;
            }
            else
            {   
                tol_basic.Visibility = Visibility.Visible;
            }
            tol_limit.Visibility = Visibility.Visible;

            tol_max.Visibility = Visibility.Visible;
            tol_min.Visibility = Visibility.Visible;

            if (angOrdinate || angularDim)
            {
                tol_fit.Visibility = Visibility.Collapsed;
            }
            else
            {
                tol_fit.Visibility = Visibility.Visible;
            }
            if (ordinate || angularDim)
            {
                tol_fitWithTol.Visibility = Visibility.Collapsed;
                tol_fitTolOnly.Visibility = Visibility.Collapsed;
            }
            else
            {
                tol_fitWithTol.Visibility = Visibility.Visible;
                tol_fitTolOnly.Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Sets the bound that verifyToleranceVal uses.
        /// </summary>
        public void setToleranceLimit(double limVal)
        {
            m_tolLimit = limVal;
        }
        /// <summary>
        /// Builds the document precision labels by putting the precision-word resource before the
        /// document-word resource. Unit precision 0–8 picks a word, and any other value leaves an
        /// empty word. Tolerance precision also accepts -1; any other value keeps the word chosen
        /// for unit precision.
        /// </summary>
        public void setDocPrecisions(int unitPrec, int tolPrec)
        {
            string docStr  = FindResource("DimPrce_Document") as string;
            string precStr = "";
            switch (unitPrec)
            {
                case 0:
                    precStr = FindResource("DimPrce_None") as string;
                break;
                case 1:
                    precStr = FindResource("DimPrce_One") as string;
                break;
                case 2:
                    precStr = FindResource("DimPrce_Two") as string;
                break;
                case 3:
                    precStr = FindResource("DimPrce_Three") as string;
                break;
                case 4:
                    precStr = FindResource("DimPrce_Four") as string;
                break;
                case 5:
                    precStr = FindResource("DimPrce_Five") as string;
                break;
                case 6:
                    precStr = FindResource("DimPrce_Six") as string;
                break;
                case 7:
                    precStr = FindResource("DimPrce_Seven") as string;
                break;
                case 8:
                    precStr = FindResource("DimPrce_Eight") as string;
                break;
            }
            uPr_doc.Content = precStr + " " + docStr;


            switch (tolPrec)
            {
                case -1:
                precStr = FindResource("DimPrce_Nominal") as string;
                break;
                case 0:
                    precStr = FindResource("DimPrce_None") as string;
                break;
                case 1:
                    precStr = FindResource("DimPrce_One") as string;
                break;
                case 2:
                    precStr = FindResource("DimPrce_Two") as string;
                break;
                case 3:
                    precStr = FindResource("DimPrce_Three") as string;
                break;
                case 4:
                    precStr = FindResource("DimPrce_Four") as string;
                break;
                case 5:
                    precStr = FindResource("DimPrce_Five") as string;
                break;
                case 6:
                    precStr = FindResource("DimPrce_Six") as string;
                break;
                case 7:
                    precStr = FindResource("DimPrce_Seven") as string;
                break;
                case 8:
                    precStr = FindResource("DimPrce_Eight") as string;
                break;
            }
            tPr_doc.Content = precStr + " " + docStr;
        }
        /// <summary>
        /// Replaces the hole list unless it already has the same number of items; in that case the
        /// existing items stay, whatever their text.
        /// </summary>
        public void addFitToleranceHoles(List<string> holes)
        {
            int length = holes.Count;
            if (length == HoleFit.Items.Count)
            {
                return;
            }
            HoleFit.Items.Clear();
            for (int i = 0; i < length; i++)
            {
                ComboBoxItem ctrl = new ComboBoxItem();
                ctrl.Content = holes[i];
                HoleFit.Items.Add(ctrl);
            }
        }
        /// <summary>
        /// Replaces the shaft list under the same count rule, then refreshes it.
        /// </summary>
        public void addFitToleranceShafts(List<string> shafts)
        {
            int length = shafts.Count;
            if (length == ShaftFit.Items.Count)
            {
                return;
            }
            ShaftFit.Items.Clear();
            for (int i = 0; i < length; i++)
            {
                ComboBoxItem ctrl = new ComboBoxItem();
                ctrl.Content = shafts[i];
                ShaftFit.Items.Add(ctrl);
            }
            ShaftFit.Items.Refresh();
        }
 
        #endregion

        #region More Helper Functions
        /// <summary>
        /// Decides whether typed tolerance text may stay. Unfinished input is accepted: text ending
        /// in a slash, text empty after removing signs, or a lone separator. A number or fraction
        /// is accepted when its magnitude is at most m_tolLimit, and anything that fails to parse
        /// returns false.
        /// </summary>
        public bool verifyToleranceVal(string strIn)
        {
            try
            {
                // The slash position is taken first to spot an incomplete fraction, and taken
                // again after the signs are stripped, so the substrings below line up.
                int index = strIn.IndexOf('/');
                // "1/" returns true so typing can continue. With no slash, IndexOf gives -1, and
                // the sum 0 matches only an empty string.
                if (index + 1 == strIn.Length)
                {
                    return true;
                }
                strIn = strIn.Replace("-", "");
                strIn = strIn.Replace("+", "");
                index = strIn.IndexOf('/');
                if (strIn.Length == 0 || (strIn.Length == 1 && (strIn == "." || strIn == "," || strIn == "+" || strIn == "-")))
                {
                    return true;
                }
                double val = 0;
                if (index == -1)
                {
                    strIn = strIn.Replace(',', '.');
                     val = convertStringToDouble(strIn);
                }
                else
                {
                    // numBottom holds the part before the slash and numTop the part after, so
                    // "3/8" gives 0.375. "3/0" divides to infinity, which fails the limit test.
                    string num = strIn.Substring(0, index);
                    num = num.Replace(',', '.');
                    double numBottom  = convertStringToDouble(num);

                    string denom = strIn.Substring(index + 1, strIn.Length - index - 1);
                    denom = denom.Replace(',', '.');
                    double numTop = convertStringToDouble(denom);
                    val = numBottom / numTop;
                }
                // Against the default limit of 1000, "1200" fails and "999.5" passes.
                if (val > m_tolLimit || val < (-1 * m_tolLimit))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Removes characters a tolerance cannot contain and returns true if it removed any. Digits
        /// stay, and the first decimal separator stays; a second separator stays only after a
        /// slash, as in "1.5/2.5". One sign stays unless the other sign also appears or it comes
        /// after the dot. One slash stays, and everything else is removed.
        /// </summary>
        public bool removeInvalidTolChars(ref string strIn)
        {
            if (strIn == null)
            {
                return false;
            }

            bool invalid = false;
            bool sepPassed = false;
            bool finalSep = false;
            bool posUsed = false;
            bool negUsed = false;
            bool slashUsed = false;

            // The separator is '.' unless the text has no dot but has a comma. Only the dot's
            // position limits where a sign may appear.
            char sep = '.';
            int defaultDecSignPos = strIn.IndexOf('.');
            if (defaultDecSignPos == -1 && strIn.IndexOf(',') != -1)
            {
                sep = ',';
            }

            for (int i = 0; i < strIn.Length; i++)
            {// REMOVE INVALID CHARACTERS
                bool remove = false;
                char a = strIn[i];
                if (a < 48 || a > 57) // is it not a digit
                {
                    if (a == sep) // is it the decimal separator
                    {
                        if (sepPassed == false)
                        {
                            sepPassed = true; // decimal, hold for second test
                        }
                        else if (finalSep == false)
                        {
                            if (slashUsed && sepPassed) // slash
                            {
                                finalSep = true; //legit decimal
                            }
                            else
                            {
                                remove = true;
                            }
                        }
                        else
                        {
                            remove = true;
                        }
                    }
                    else if (a == '+')
                    {
                        // With both signs present, each is removed while the other remains. "+-1"
                        // loses the plus first; the minus then stays because no plus is left,
                        // giving "-1".
                        if (strIn.IndexOf('-') != -1)
                        {
                            remove = true;
                        }
                        else if (posUsed == false)
                        {
                            // defaultDecSignPos is taken from the text before any removal, so
                            // later indexes are compared with that original position.
                            if (defaultDecSignPos != -1 && i > defaultDecSignPos)
                            {
                                remove = true;
                            }
                            else
                            {
                                posUsed = true;
                            }
                        }
                        else
                        {
                            remove = true;
                        }
                    }
                    else if (a == '-')
                    {
                        if (strIn.IndexOf('+') != -1)
                        {
                            remove = true;
                        }
                        else if (negUsed == false)
                        {
                            if (defaultDecSignPos != -1 && i > defaultDecSignPos)
                            {
                                remove = true;
                            }
                            else
                            {
                                negUsed = true;
                            }
                        }
                        else
                        {
                            remove = true;
                        }
                    }
                    else if (a == '/')
                    {
                        if (slashUsed == false)
                        {
                            slashUsed = true;
                        }
                        else
                        {
                            remove = true;
                        }
                    }
                    else
                    {
                        remove = true;
                    }
                }
                if (remove)
                {
                    // Stepping i back re-examines the character that moved into the removed slot.
                    // "0.1ab" loses 'a' at index 3; 'b' then moves to 3 and is removed too.
                    strIn = strIn.Remove(i, 1);
                    i -= 1;
                    invalid = true;
                }
            }
            return invalid;
        }
        

        /// <summary>
        /// True turns the four display symbols into tokens, and false turns tokens back, with one
        /// Replace per pair. "Ø10±0.1" becomes "&lt;MOD-DIAM&gt;10&lt;MOD-PM&gt;0.1" and back.
        /// </summary>
        public void convertSymbolAndText(ref string strIn, bool symToTxt)
        {


           string degSymStr = m_degSym.ToString();
           string pmSymStr = m_pmSym.ToString();
           string boxSymStr = m_boxSym.ToString();
           string phiSymStr = m_phiSym.ToString();

           if (symToTxt)
           { 
               strIn = strIn.Replace(degSymStr, m_degTxt);
               strIn = strIn.Replace(pmSymStr, m_pmTxt);
               strIn = strIn.Replace(boxSymStr, m_boxTxt);
               strIn = strIn.Replace(phiSymStr, m_phiTxt);
           }
           else
            {

                strIn = strIn.Replace(m_degTxt, degSymStr);
                strIn = strIn.Replace(m_pmTxt, pmSymStr);
                strIn = strIn.Replace(m_boxTxt, boxSymStr);
                strIn = strIn.Replace(m_phiTxt, phiSymStr);
            }
        }

        public double convertStringToDouble(string strIn)
        {
            strIn = strIn.Replace("\"", "");
            string cultureNumberSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (cultureNumberSep != ".") {
                strIn = strIn.Replace(".", cultureNumberSep);
            }

            int slashPos = strIn.IndexOf('/');
            if (slashPos == -1)
            {
                double value = Convert.ToDouble(strIn);
                return value;
            }
            else
            {
                // With a space, the text before it is the whole part and the text between the
                // space and the slash is the numerator.
                int spacePos = strIn.IndexOf(' ');
                if (spacePos != -1)
                {

                    string mainNum = strIn.Substring(0, spacePos);
                    string num = strIn.Substring(spacePos + 1, (slashPos - spacePos - 1));
                    string denom = strIn.Substring(slashPos + 1, strIn.Length - slashPos - 1);
                    double mNum = Convert.ToDouble(mainNum);
                    double num2 = Convert.ToDouble(num);
                    double denom2 = Convert.ToDouble(denom);
                    return mNum + (num2 / denom2);

                }
                else
                {
                    string num = strIn.Substring(0, slashPos);
                    string denom = strIn.Substring(slashPos + 1, strIn.Length - slashPos - 1);
                    double num2 = Convert.ToDouble(num);
                    double denom2 = Convert.ToDouble(denom);
                    return num2 / denom2;
                }
            }

        }

        /// <summary>
        /// Decimal counterpart of convertStringToDouble, used for exact limit arithmetic in
        /// setStyleData. A zero denominator throws DivideByZeroException instead of giving
        /// infinity, and setStyleData's catch turns any failure into the error preview.
        /// </summary>
        public decimal convertStringToDecimal(string strIn)
        {
            strIn = strIn.Replace("\"", "");
            string cultureNumberSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if (cultureNumberSep != ".")
            {
                strIn = strIn.Replace(".", cultureNumberSep);
            }

            int slashPos = strIn.IndexOf('/');
            if (slashPos == -1)
            {
                decimal value = Convert.ToDecimal(strIn);
                return value;
            }
            else
            {
                int spacePos = strIn.IndexOf(' ');
                if (spacePos != -1)
                {

                    string mainNum = strIn.Substring(0, spacePos);
                    string num = strIn.Substring(spacePos + 1, (slashPos - spacePos - 1));
                    string denom = strIn.Substring(slashPos + 1, strIn.Length - slashPos - 1);
                    decimal mNum = Convert.ToDecimal(mainNum);
                    decimal num2 = Convert.ToDecimal(num);
                    decimal denom2 = Convert.ToDecimal(denom);
                    return mNum + (num2 / denom2);

                }
                else
                {
                    string num = strIn.Substring(0, slashPos);
                    string denom = strIn.Substring(slashPos + 1, strIn.Length - slashPos - 1);
                    decimal num2 = Convert.ToDecimal(num);
                    decimal denom2 = Convert.ToDecimal(denom);
                    return num2 / denom2;
                }
            }

        }
        #endregion
    
        #region Properties

        /// <summary>
        /// Write-only handle to the command interface. Assign it before the palette receives input,
        /// since the handlers call into it without null checks.
        /// </summary>
        public DimDataInterface DimInterface
        {
            set
            {
                m_dimInterface = (DimDataInterface)value;
            }
        }

        #endregion
    }
}
