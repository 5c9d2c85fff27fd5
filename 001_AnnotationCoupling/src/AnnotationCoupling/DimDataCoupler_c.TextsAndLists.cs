using System;
using System.Collections.Generic;
using AnnotationWPF;

namespace AnnotationCoupling
{
    /// <summary>
    /// The rest of the palette coupler: the texts the palette edits, the recent tolerances and the
    /// saved and recent styles it lists, its placement, and the refreshes DataChanged runs.
    /// </summary>
    public partial class DimDataCoupler_c : DimDataCouplerBase_c
    {
        // Without data every text reads empty and writes are ignored; a write notifies the host.
        unsafe string GetText(DimText_e text)
        {
            string value = "";
            if (null != m_actualData)
            {
                value = Module1.uiBaseDimData_c_getText((uiBaseDimData_c*)m_actualData, text);
            }
            GC.KeepAlive(this);
            return value;
        }

        unsafe void SetText(DimText_e text, string value)
        {
            if (null != m_actualData)
            {
                Module1.uiBaseDimData_c_setText((uiBaseDimData_c*)m_actualData, text, value);
                //notify ATL
                Module1.amt((uiBaseDataCoupler_c*)m_actualData);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The name of a saved style; setting it applies that style to the dimension.
        /// </summary>
        public string FavoriteString { get { return GetText(DimText_e.Favorite); } set { SetText(DimText_e.Favorite, value); } }
        public string DimensionText { get { return GetText(DimText_e.Main); } set { SetText(DimText_e.Main, value); } }
        public string DimensionSecText { get { return GetText(DimText_e.Secondary); } set { SetText(DimText_e.Secondary, value); } }
        public string UpperDimensionText { get { return GetText(DimText_e.Upper); } set { SetText(DimText_e.Upper, value); } }
        public string LowerDimensionText { get { return GetText(DimText_e.Lower); } set { SetText(DimText_e.Lower, value); } }
        public string LeftDimensionText { get { return GetText(DimText_e.Left); } set { SetText(DimText_e.Left, value); } }
        public string RightDimensionText { get { return GetText(DimText_e.Right); } set { SetText(DimText_e.Right, value); } }
        public string UpperTolDimensionText { get { return GetText(DimText_e.UpperTol); } set { SetText(DimText_e.UpperTol, value); } }
        public string LowerTolDimensionText { get { return GetText(DimText_e.LowerTol); } set { SetText(DimText_e.LowerTol, value); } }
        public string UpperTolDimensionTextSec { get { return GetText(DimText_e.UpperTolSec); } set { SetText(DimText_e.UpperTolSec, value); } }
        public string LowerTolDimensionTextSec { get { return GetText(DimText_e.LowerTolSec); } set { SetText(DimText_e.LowerTolSec, value); } }
        public string FitTolHoleTypeStr { get { return GetText(DimText_e.FitHole); } set { SetText(DimText_e.FitHole, value); } }
        public string FitTolShaftTypeStr { get { return GetText(DimText_e.FitShaft); } set { SetText(DimText_e.FitShaft, value); } }
        public string DimSpacing { get { return GetText(DimText_e.Spacing); } set { SetText(DimText_e.Spacing, value); } }
        public string SpUpperTolDimensionText { get { return GetText(DimText_e.SpUpperTol); } set { SetText(DimText_e.SpUpperTol, value); } }
        public string SpLowerTolDimensionText { get { return GetText(DimText_e.SpLowerTol); } set { SetText(DimText_e.SpLowerTol, value); } }
        public string SpGenTolDimensionText { get { return GetText(DimText_e.SpGenTol); } set { SetText(DimText_e.SpGenTol, value); } }

        /// <summary>
        /// Offers a tolerance value the user left to the host's recent upper or lower list.
        /// </summary>
        public unsafe void addToRecentTols(bool bUpper, string strIn)
        {
            if (null != m_actualData)
            {
                Module1.uiBaseDimData_c_addRecentTol((uiBaseDimData_c*)m_actualData, bUpper, strIn);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Moves the palette to the point the host chose for it and shows it there. Placed out, it
        /// stands on the host's side of that point (see OnRenderSizeChanged); otherwise above it.
        /// </summary>
        public unsafe void PositionWindow(bool placeOut)
        {
            if (null != m_window && null != m_actualData)
            {
                double x, y;
                int side;
                Module1.uiBaseDataCoupler_c_getPaletteAnchor((uiBaseDataCoupler_c*)m_actualData, &x, &y, &side);
                m_window.Left = x;
                m_window.Top = y;
                m_window.m_location = placeOut ? side : -1;
                m_window.reInitialize();
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Stores the mouse position on the window, where its opacity calculation reads it.
        /// </summary>
        public unsafe void getMousePos()
        {
            if (null != m_window)
            {
                int* point = stackalloc int[2];
                Module1.GetCursorPos(point);
                m_window.m_mouseX = point[0];
                m_window.m_mouseY = point[1];
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Brings the host's tolerance symbol dialog above the palette, or lets it go back.
        /// </summary>
        public unsafe void setSymDlgPopUpTop(bool isTop)
        {
            if (null != m_actualData)
            {
                Module1.uiBaseDimData_c_setSymbolDialogTop((uiBaseDimData_c*)m_actualData, isTop);
            }
            GC.KeepAlive(this);
        }

        // The refreshes below run from DataChanged, with both the window and the data set.
        unsafe void populateUpperTol()
        {
            m_window.clearUpperTols();
            foreach (string tol in Module1.uiBaseDimData_c_getRecentTols((uiBaseDimData_c*)m_actualData, true))
            {
                m_window.addUpperTolData(tol);
            }
        }

        unsafe void populateLowerTol()
        {
            m_window.clearLowerTols();
            foreach (string tol in Module1.uiBaseDimData_c_getRecentTols((uiBaseDimData_c*)m_actualData, false))
            {
                m_window.addLowerTolData(tol);
            }
        }

        unsafe void populateFavorites()
        {
            m_window.clearFavoritesData();
            List<DimStyleData> styles = Module1.uiBaseDimData_c_getStyles((uiBaseDimData_c*)m_actualData, true);
            for (int i = 0; i < styles.Count; i++)
            {
                DimStyleData s = styles[i];
                m_window.addFavoritesData(i, s.m_favName, s.m_dimValue, s.m_upText, s.m_downText, s.m_leftText, s.m_rightText, s.m_upTol, s.m_downTol,
                    s.m_holeTol, s.m_shaftTol, s.m_tolType, s.m_paranthesis, s.m_inspection, s.m_tolPlaces, s.m_hAlignment, s.m_dualLoc, s.m_dimTextScale, s.m_tolTextScale, s.m_errorDisplay);
            }
        }

        unsafe void populateRecentStyles()
        {
            m_window.clearRecentStylesData();
            List<DimStyleData> styles = Module1.uiBaseDimData_c_getStyles((uiBaseDimData_c*)m_actualData, false);
            for (int i = 0; i < styles.Count; i++)
            {
                DimStyleData s = styles[i];
                m_window.addRecentStylesData(i, s.m_dimValue, s.m_upText, s.m_downText, s.m_leftText, s.m_rightText, s.m_upTol, s.m_downTol,
                    s.m_holeTol, s.m_shaftTol, s.m_tolType, s.m_paranthesis, s.m_inspection, s.m_tolPlaces, s.m_hAlignment, s.m_dualLoc, s.m_dimTextScale, s.m_tolTextScale, s.m_errorDisplay);
            }
        }

        unsafe void setToleranceLimits()
        {
            m_window.setToleranceLimit(Module1.uiBaseDimData_c_getToleranceLimit((uiBaseDimData_c*)m_actualData));
        }

        unsafe void setDocPrecisionValues()
        {
            int unitPrecision, tolPrecision;
            Module1.uiBaseDimData_c_getDocPrecisions((uiBaseDimData_c*)m_actualData, &unitPrecision, &tolPrecision);
            m_window.setDocPrecisions(unitPrecision, tolPrecision);
        }

        unsafe void updateAlignmentControls()
        {
            bool dimAlign, autoArrange, spaceAlign, staggerAlign, holeCallout;
            Module1.uiBaseDimData_c_getAlignmentOptions((uiBaseDimData_c*)m_actualData, &dimAlign, &autoArrange, &spaceAlign, &staggerAlign, &holeCallout);
            m_window.updateMultiSelAlignmentControls(dimAlign, autoArrange, spaceAlign, staggerAlign, holeCallout);
        }
    }
}
