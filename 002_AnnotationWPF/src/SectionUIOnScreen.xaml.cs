/*
 * A floating WPF palette whose three buttons pick vertical, horizontal or inclined as the first
 * section, writing 0, 1 or 2 into a SectionInterface that the host must assign first. Dragging the
 * palette and calling reInitialize report its screen rectangle to that interface, and any move
 * clears the interface's popup rectangle. reInitialize shows the window at 0.75 opacity and resets
 * the hover, close and pin flags, while hideWindow clears focus and hides it.
 */
using System;
using CoreInterface;
using DveSupport;
using CmdInterface;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AnnotationWPF
{
	/// <summary>
	/// Interaction logic for SectionUIOnScreen.xaml
    /// SectionUIOnScreen is derived from OnScreenWindow 
	/// </summary>
	public partial class SectionUIOnScreen : OnScreenWindow
	{
		/// <summary>
		/// The ordinal order matches the integers the click handlers store in FirstSection:
		/// eVertical is 0, eHorizontal 1 and eInclined 2.
		/// </summary>
		public enum FirstsectionType
		{
			eVertical,
			eHorizontal,
			eInclined
		};

        public bool m_canClose = true;
		public bool m_mousedOver = false;
		public bool m_pinned = false;
        /// <summary>
        /// This side index is read on the first layout; the default of -1 falls to the last case,
        /// above the point with the left edge at it.
        /// </summary>
        public int m_location = -1;

        public double m_mouseX = 0.0;
		public double m_mouseY = 0.0;
		public double m_tolTextHeight = 0.0;

        private SectionInterface m_SectionInterface = null;

		public SectionUIOnScreen()
            : base(null, null)
		{
            InitializeComponent();
			DataContext = this;

            // Load resources
            CouplingBase.ResourceCoupler_c LoadResourceCoupler = new CouplingBase.ResourceCoupler_c();
            new WPFRes.AnnotationResourceLoader_c(this, LoadResourceCoupler);

			Vertical.Click += Vertical_Click;
			Horizontal.Click += Horizontal_Click;
			Auxilliary.Click += Auxilliary_Click;
			Close1.Click += Close_Click;
			this.MouseLeftButtonDown += SectionUIOnScreen_MouseLeftButtonDown;
		}
		private void Close_Click(object sender, RoutedEventArgs e)
		{
		}

		private void SectionUIOnScreen_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
            base.OnMouseLeftButtonDown(e);
			// DragMove returns only once the left button is released, so the rectangle read next
			// is where the drag ended.
			DragMove();

			double x = this.Left;
			double y = this.Top;
			double w = this.ActualWidth;
			double h = this.ActualHeight;

			m_SectionInterface.setCurrentRect(x, y, w, h);
		}

		private void Auxilliary_Click(object sender, RoutedEventArgs e)
		{
			m_SectionInterface.FirstSection = 2/*InclinedLine*/;
		}

		private void Horizontal_Click(object sender, RoutedEventArgs e)
		{
			m_SectionInterface.FirstSection = 1/*HorizontalLine*/;
		}

		private void Vertical_Click(object sender, RoutedEventArgs e)
		{
			m_SectionInterface.FirstSection = 0/*VerticalLine*/;
		}

		public SectionInterface SectionInterface
		{
			set
			{
				this.m_SectionInterface = value;
			}
		}

        /// <summary>
        /// On the first layout the position PositionWindow gave becomes the anchor on the side
        /// m_location names, as the dimension palette places itself: 0 above, 1 below, 2 left,
        /// 3 right (centred on the point); any other value above, the left edge at the point.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo info)
        {
            // A zero previous size marks the first layout, when the real size is first known;
            // later resizes leave the position alone.
            if (info.PreviousSize.Width.Equals(0) && info.PreviousSize.Height.Equals(0))
            {
                double W = info.NewSize.Width, H = info.NewSize.Height;
                // For example, with W=200, H=80 and m_location=2, Left drops by 200 and Top by 40,
                // putting the right edge at the point and centring it vertically.
                this.Left -= m_location == 0 || m_location == 1 ? W / 2 : m_location == 2 ? W : 0;
                this.Top -= m_location == 2 || m_location == 3 ? H / 2 : m_location == 1 ? 0 : H;
            }
            base.OnRenderSizeChanged(info);
        }

        protected override void OnLocationChanged(EventArgs e)
		{
			// The null check is needed because setting Left or Top, including the first-layout
			// shift, raises this before the interface may be assigned.
			if (m_SectionInterface != null)
				closeStylePopup();
            base.OnLocationChanged(e);
		}

		public void reInitialize()
		{
			this.InvalidateMeasure();
			this.InvalidateVisual();
			this.UpdateLayout();
			this.Visibility = Visibility.Visible;
			FocusManager.SetFocusedElement(this, this);
			setWindowOpacity(0.75, false);

			double x = this.Left;
			double y = this.Top;
			double w = this.ActualWidth;
			double h = this.ActualHeight;

			m_SectionInterface.setCurrentRect(x, y, w, h);

			m_mousedOver = false;
			m_canClose = true;
			m_pinned = false;
		}

		public void setWindowOpacity(double d,
					     bool bCalculate)
		{
			// When bCalculate is false the opacity becomes d; otherwise it stays at 1.0.
			this.Opacity = 1.0;
			if (!bCalculate)
			{
				this.Opacity = d;
				return;
			}
		}

		public void hideWindow()
		{
			FocusManager.SetFocusedElement(this, null);
			this.Opacity = 0.01;
			this.Hide();
		}
		public void closeStylePopup()
		{
			m_SectionInterface.setPopupRect(0, 0, 0, 0);
		}
	}// partial class
} // namespace
