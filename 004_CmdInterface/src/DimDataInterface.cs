using IxreLor;

namespace CmdInterface
{
    /// <summary>
    /// Bridge between the command manager and a dimension dialog. It carries focus, key and window
    /// placement calls, plus the values bound to the dialog's widgets.
    /// </summary>
    public interface DimDataInterface
    {
    // Routines called by Command Manager
        // General Purpose used by the Command Manager Dispositioner to
		// request updates based on data changes, set the UI focus and
		// process keyboard hooks
		void DataChanged();
		/// <summary>
		/// The key arrives as a raw integer and is handed to the dialog to process.
		/// </summary>
		void processKeyMessage(int key);
		void addRecentDataIfChanged();
		/// <summary>
		/// bUpper picks which tolerance list, upper or lower, the string joins.
		/// </summary>
		void addToRecentTols(bool bUpper, string strIn);
		void shiftFocusToView();
		/// <summary>
		/// placeOut picks between two placements of the window.
		/// </summary>
		void PositionWindow(bool placeOut);
		void setCurrentRect(double left, double top, double width, double height);
		/// <summary>
		/// Rectangles are given as left and top with width and height, not as two corners.
		/// </summary>
		void setPopupRect(double left, double top, double width, double height);
		void getMousePos();
		double getMonitorHeight();
		void setSymDlgPopUpTop(bool isTop);

		// Establish the binding to the necessary user interface
		// items.  For TextBox, need to declare and implement OnCtrlTextChanged
		// prototype:  public void OnCtrlTextChanged (object sender, RoutedEventArgs routedEventArgs)
		// Boolean widget support
        bool Inspection { get; set; }
        bool Parenthesis { get; set; }
        bool CenterDimension { get; set; }
        bool OffsetText { get; set; }

		//Selection List boxes support
		int HorizontalAlignIndex { get; set; }
        int VerticalAlignIndex { get; set; }
		int TolTypeIndex { get; set; }
        int TolTypeSecIndex { get; set; }
		int UnitPrecisionIndex { get; set; }
		int UnitPrecisionSecIndex { get; set; }
		int TolPrecisionIndex { get; set; }
		int TolPrecisionSecIndex {get; set;}
		int RecentStyleIndex { get; set; }
		int FitTolClassIndex { get; set; }
		int FitTolDisplayType { get; set; }
		int TolModIndex { get; set; }

		bool IsTolMod{ get; set; }
		int WhichTolMod{ get; set; }



		/// <summary>
		/// Set-only, so callers push alignment changes and never read the current value back.
		/// </summary>
		int MultiDimAlignChange { set; }
		//Editable Combo Box Support
		string FavoriteString { get; set; }

		//Expression Text Boxes Support
        string DimensionText  { get; set; }
        string DimensionSecText { get; set; }
        string UpperDimensionText { get; set; }
        string LowerDimensionText { get; set; }
        string LeftDimensionText { get; set; }
        string RightDimensionText { get; set; }

        //Tolerance Text Boxes Support
        string UpperTolDimensionText { get; set; }
		string LowerTolDimensionText { get; set; }
		string UpperTolDimensionTextSec { get; set; }
		string LowerTolDimensionTextSec { get; set; }

		//Fits Support

		string FitTolHoleTypeStr { get; set; }
		string FitTolShaftTypeStr { get; set; }

		string DimSpacing { get; set; }



		//SpTols
        string SpUpperTolDimensionText { get; set; }
		string SpLowerTolDimensionText { get; set; }
		string SpGenTolDimensionText { get; set; }

		/// <summary>
		/// The caret position says where a tolerance modifier is inserted in the text.
		/// </summary>
		int CaretPositionForTolMod { get; set; }
		/// <summary>
		/// type picks which modifier popup is placed at the given point.
		/// </summary>
		void setTolModiferPopUpPts (double left, double top, int type);
    }
}
