using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using CoreInterface;
using DveSupport;
using UiBase;

namespace FeatureWPF
{
	/// <summary>
	/// Extrude
	/// </summary>
	public class ExtrudeDVE_c : DVEPage_c, IComponentConnector
	{
		public ExtrudeDVE_c(UserInterface_c extrudeUi, IWpfRes iRes) : base(extrudeUi, iRes)
		{
			InitializeComponent();
			InitUi();
		}	

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = true;
			Uri resourceLocator = new Uri("/FeatureWPF;component/extrudedve.xaml", UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					this.OnOKButton = ((Button)target);
					return;
				case 2:
					this.OnCancelButton = ((Button)target);
					return;
				case 3:
					this.GreenCheck1 = ((System.Windows.Shapes.Path)target);
					return;
				case 4:
					this.GreenCheck2 = ((System.Windows.Shapes.Path)target);
					return;
				case 5:
					this.RedCross1 = ((System.Windows.Shapes.Path)target);
					return;
				case 6:
					this.RedCross2 = ((System.Windows.Shapes.Path)target);
					return;
				case 7:
					this.FromDisplayGroup = ((Expander)target);
					return;
				case 8:
					this.FromSpecComboBox = ((ComboBox)target);
					return;
				case 9:
					this.FromSketch = ((Label)target);
					return;
				case 10:
					this.FromSpecSketchSel = ((ListBox)target);
					return;
				case 11:
					this.EndSpec1DisplayGroup = ((Expander)target);
					return;
				case 12:
					this.ESTypeGrid = ((Grid)target);
					return;
				case 13:
					this.EndSpec1Flip = ((System.Windows.Controls.Primitives.ToggleButton)target);
					return;
				case 14:
					this.EndSpec1ComboBox = ((ComboBox)target);
					return;
				case 15:
					this.ESVectorGrid = ((Grid)target);
					return;
				case 16:
					this.Dir1Vector = ((Label)target);
					return;
				case 17:
					this.EndSpec1VectorSel = ((ListBox)target);
					return;
				case 18:
					this.ESDistanceGrid = ((Grid)target);
					return;
				case 19:
					this.Dir1DistanceLabel = ((Label)target);
					return;
				case 20:
					this.EndSpec1Manipulator_1 = ((TextBox)target);
					return;
				case 21:
					this.EndSpec1Manipulator_2 = ((Slider)target);
					return;
				case 22:
					this.ESGeometryGrid = ((Grid)target);
					return;
				case 23:
					this.Dir1ToGeom = ((Label)target);
					return;
				case 24:
					this.EndSpec1GeomSel = ((ListBox)target);
					return;
				case 25:
					this.MergeResultGrid = ((Grid)target);
					return;
				case 26:
					this.DraftValueGrid = ((Grid)target);
					return;
				case 27:
					this.DraftCheckBoxGrid = ((Grid)target);
					return;
				default:
					this._contentLoaded = true;
					return;
			}
		}

		internal Button OnOKButton;
		internal Button OnCancelButton;
		internal System.Windows.Shapes.Path GreenCheck1;
		internal System.Windows.Shapes.Path GreenCheck2;
		internal System.Windows.Shapes.Path RedCross1;
		internal System.Windows.Shapes.Path RedCross2;
		internal Expander FromDisplayGroup;
		internal ComboBox FromSpecComboBox;
		internal Label FromSketch;
		internal ListBox FromSpecSketchSel;
		internal Expander EndSpec1DisplayGroup;
		internal Grid ESTypeGrid;
		internal System.Windows.Controls.Primitives.ToggleButton EndSpec1Flip;
		internal ComboBox EndSpec1ComboBox;
		internal Grid ESVectorGrid;
		internal Label Dir1Vector;
		internal ListBox EndSpec1VectorSel;
		internal Grid ESDistanceGrid;
		internal Label Dir1DistanceLabel;
		internal TextBox EndSpec1Manipulator_1;
		internal Slider EndSpec1Manipulator_2;
		internal Grid ESGeometryGrid;
		internal Label Dir1ToGeom;
		internal ListBox EndSpec1GeomSel;
		
		internal Grid MergeResultGrid;
		
		internal Grid DraftValueGrid;
		internal Grid DraftCheckBoxGrid;
		private bool _contentLoaded;
	}
}
