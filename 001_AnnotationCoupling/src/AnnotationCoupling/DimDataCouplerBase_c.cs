/*
 * All members are abstract, so DimDataCoupler_c or another derived class supplies every body. The
 * window state queries return int rather than bool. Each bool that crosses here is marked
 * MarshalAs U1 and travels as a single byte. Most palette values are properties with both
 * accessors. MultiDimAlignChange is the exception: it can only be written.
 */
using System.Runtime.InteropServices;

namespace AnnotationCoupling
{
    /// <summary>
    /// What the host's native dimension data calls on its on-screen palette coupler: data and menu
    /// refreshes, window state queries and commands, and the values the palette edits.
    /// </summary>
    public abstract class DimDataCouplerBase_c
    {
        public abstract void DataChanged();
        public abstract void HideWindow();
        public abstract void closeWPF();
        public abstract void showExpandedWindow();
        /// <summary>
        /// These four queries return int, so no bool marshalling applies to them, unlike
        /// getEnableVerticalAlignment below.
        /// </summary>
        public abstract int isWindowHidden();
        public abstract int isWindowPinned();
        public abstract int isStylePopupOpen();
        public abstract int isWindowMousedOver();
        /// <summary>
        /// U1 makes the returned bool a one-byte 0 or 1 instead of the default four-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool getEnableVerticalAlignment();
        public abstract void processKeyMessage(int key);
        public abstract void addRecentDataIfChanged();
        public abstract void shiftFocusToView();
        public abstract void setCurrentRect(double left, double top, double width, double height);
        public abstract void setPopupRect(double left, double top, double width, double height);
        public abstract double getMonitorHeight();
        /// <summary>
        /// strDimVal is passed by ref, so an implementation can replace the caller's string. The
        /// two precision ints travel by value.
        /// </summary>
        public abstract void fixDualDimVal(ref string strDimVal, int dimPrec, int secDimPrec, [MarshalAs(UnmanagedType.U1)] bool bTrimOnly);
        public abstract void UnitPrecisionChanged();
        public abstract void TolerancePrecisionChanged();
        public abstract void ToleranceChanged();
        public abstract void AdjustMiscControls();
        public abstract void AdjustToleranceTypeMenu();
        public abstract void enableDisableDimText();
        /// <summary>
        /// d is the opacity value. bCalculate, like bTrimOnly above, is marshalled as one byte.
        /// </summary>
        public abstract void setWindowOpacity(double d, [MarshalAs(UnmanagedType.U1)] bool bCalculate);
        public abstract void setTolModiferPopUpPts(double left, double top, int type);

        public abstract bool Inspection { get; set; }
        public abstract bool Parenthesis { get; set; }
        public abstract bool CenterDimension { get; set; }
        public abstract bool OffsetText { get; set; }
        public abstract int HorizontalAlignIndex { get; set; }
        public abstract int VerticalAlignIndex { get; set; }
        public abstract int TolTypeIndex { get; set; }
        public abstract int TolTypeSecIndex { get; set; }
        public abstract int UnitPrecisionIndex { get; set; }
        public abstract int UnitPrecisionSecIndex { get; set; }
        public abstract int TolPrecisionIndex { get; set; }
        public abstract int TolPrecisionSecIndex { get; set; }
        public abstract int RecentStyleIndex { get; set; }
        public abstract int FitTolClassIndex { get; set; }
        public abstract int FitTolDisplayType { get; set; }
        public abstract int TolModIndex { get; set; }
        public abstract int WhichTolMod { get; set; }
        public abstract bool IsTolMod { get; set; }
        /// <summary>
        /// Set-only: a value can be pushed in through this type but never read back.
        /// </summary>
        public abstract int MultiDimAlignChange { set; }
        public abstract int CaretPositionForTolMod { get; set; }
    }
}
