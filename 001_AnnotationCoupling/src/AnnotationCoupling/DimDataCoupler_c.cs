using System;
using System.Runtime.InteropServices;
using ATL;
using AnnotationWPF;
using System.Windows.Interop;
using System.Windows;
using CmdInterface;
using UiBase;
using System.Collections.Generic;
using System.Globalization;
using Controls;
using System.Windows.Controls;
using AnnotationUI;

namespace AnnotationCoupling
{
    /// <summary>
    /// A concrete implementation of the class which is responsible to drive the On Screen Window that is designed for
    /// user to view and edit dimension properties in WPF.
    /// </summary>
    public partial class DimDataCoupler_c : DimDataInterface
    {
        unsafe BaseDimData_c* m_actualData;

        DimOnScreenWnd m_window;

        int m_caretPositionForTolMod; // Stores the caret position for the tolerance modifier

        /// <summary>
        /// Initializes a new instance of the <see cref="DimDataCoupler_c"/> class.
        /// </summary>
        public unsafe DimDataCoupler_c()
        {
            m_actualData = null;
            m_window = null;
        }

        /// <summary>
        /// Sets the Base data.
        /// </summary>
        public unsafe BaseDimData_c* BaseData
        {
            set
            {
                m_actualData = value;
            }
        }

        /// <summary>
        /// Sets the window.
        /// </summary>
        public Window OnScreenWnd
        {
            set
            {
                m_window = value as DimOnScreenWnd;                
            }
        }

        /// <summary>
        /// Notify OnScreen that data is changed.
        /// </summary>
        public unsafe override void DataChanged()
        {
            // DataChanged pushes the whole state of m_actualData into the window. Both m_window
            // and m_actualData must already be set, because neither is checked for null here.
            m_window.HorizontalTextAlignmentChanged();

            bool bIsRND = false;
            int tolMod;

            // This is read before the window is notified, because VerticalTextAlignmentChanged
            // below needs the value.
            bool isVerticalAlignEnabled = getEnableVerticalAlignment();

            // The tolerance-modifier mode and the TOL/RND flag are stored on the window before any
            // notifier runs, so the modifier controls refreshed later read the current values.
            tolMod = Module1.bap((uiBaseDimData_c*)m_actualData);
            m_window.m_tolMod = tolMod;

            if (Module1.bar((uiBaseDimData_c*)m_actualData) != 0)
            {
                bIsRND = true;
            }

            m_window.m_isTol = bIsRND;

            m_window.VerticalTextAlignmentChanged(isVerticalAlignEnabled);
            // Misc
            m_window.NotifyInspectionChecked();
            m_window.NotifyParenthesisChecked();
            m_window.NotifyParenthesisBorderChanged();
            m_window.NotifyCenterDimensionChecked();
            m_window.NotifyOffsetTextChecked();

            // The tolerance type menu is rebuilt before AdjustToleranceControls and
            // ToleranceTypeChanged, so those methods see the new menu state.
            AdjustToleranceTypeMenu();

            m_window.AdjustToleranceControls();
            m_window.ToleranceTypeChanged();
            m_window.NotifyFitTolChanged();
            m_window.UnitPrecChanged();
            m_window.TolPrecisionChanged();

            m_window.NotifyDimTextChanged();
            m_window.NotifyDimTextSecChanged();
            // enableDisableDimText() must be called before any call to control with Dim Text Border,
            // because enableDisableDimText() resets these controls
            enableDisableDimText();
            m_window.NotifyDimTextBorderChanged();

            m_window.NotifyDimTextChangedUpper();
            m_window.NotifyDimTextChangedLower();
            m_window.NotifyDimTextChangedLeft();
            m_window.NotifyDimTextChangedRight();
            m_window.NotifySymTolChangedUpper();
            m_window.NotifySymTolChangedLower();
            m_window.NotifySymTolChangedGen();
            m_window.TolModifierChanged();

            // The upper and lower tolerance lists are filled before their text notifiers run, so
            // the texts match the list entries.
            populateUpperTol();
            populateLowerTol();

            m_window.NotifyDimTextChangedUpperTol();
            m_window.NotifyDimTextChangedLowerTol();
            m_window.NotifyDimTextChangedUpperTolSec();
            m_window.NotifyDimTextChangedLowerTolSec();
            m_window.NotifyInspectionBorderChanged();
            AdjustMiscControls();
            updateAlignmentControls();
            populateFavorites();
            populateRecentStyles();
            m_window.setStyleTabVisibility();
            // Limits and document precision are applied last, after every control has been
            // refreshed from the data.
            setToleranceLimits();
            setDocPrecisionValues();
            }

        /// <summary>
        /// Hides the window.
        /// </summary>
        public override void HideWindow()
        {
            // The style popup is closed before the window is hidden, so the popup is not left open
            // without its window.
            m_window.closeStylePopup();
            m_window.hideWindow();
            m_window.m_mousedOver = false; // added in case the mouse was outside the window when the window was hidden
        }

        /// <summary>
        /// Safe to call more than once; later calls do nothing once m_window is null.
        /// </summary>
        public override unsafe void closeWPF()
        {
            if (null != m_window)
            {
                // m_canClose is cleared before Close. Once closed, both references are dropped, so
                // every null-checked member treats the coupler as detached afterwards.
                m_window.m_canClose = false;
                m_window.Close(); //so that the window instance is deallocated. this instance will now no longer be referred by m_window.
                m_window = null;
                m_actualData = null;
            }
        }

        public override void showExpandedWindow()
        {
            if (null != m_window)
            {
                m_window.showExpandedWindow();
            }
            // KeepAlive keeps this object reachable until the window call has returned, while
            // native code may still hold the coupler.
            GC.KeepAlive(this);
        }

        public override int isWindowHidden()
        {
            if (null != m_window)
            {
                bool bWindowVisible = m_window.IsVisible;
                GC.KeepAlive(this);
                // true if window is not visible
                return (bWindowVisible == false ? 1 : 0);
            }
            else
            {
                // With no window attached, the window counts as hidden.
                return 1;
            }
        }

        public override int isWindowPinned()
        {
            // With no window attached, the window is reported as not pinned.
            if (null != m_window)
                return (m_window.m_pinned == true ? 1 : 0);
            else
                return 0;
        }

        public override int isStylePopupOpen()
        {
            if (null != m_window)
            {
                bool bPopupOpen = m_window.isStylePopupOpen();
                GC.KeepAlive(this);
                return (bPopupOpen == true ? 1 : 0);
            }
            else
                return 0;
        }

        public override int isWindowMousedOver()
        {
            // With no window attached, the mouse counts as over the window, unlike the other state
            // queries, which report 0 when there is no window.
            if (null != m_window)
                return (m_window.m_mousedOver == true ? 1 : 0);
            else
                return 1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool getEnableVerticalAlignment()
        {
            bool retVal;

            // Vertical alignment is enabled only when a dimension definition exists and avq
            // reports 0 for it. A null definition disables it.
            moBaseDimDef_c* dimDefPtr = Module1.axu((uiBaseDimData_c*)m_actualData);

            if (null != dimDefPtr && Module1.avq(dimDefPtr) == 0)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }

            GC.KeepAlive(this);
            return retVal;
        }

        /// <summary>
        /// Processes the key message.
        /// </summary>
        /// <param name="key">The key.</param>
        public override unsafe void processKeyMessage(int key)
        {
            if (null != m_actualData)
            {
                Module1.awm((uiBaseDimData_c*)m_actualData, key);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Adds the recent data if changed.
        /// </summary>
        public override unsafe void addRecentDataIfChanged()
        {
            if (null != m_actualData)
            {
                Module1.awn((uiBaseDimData_c*)m_actualData);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shifts focus back to view window.
        /// </summary>
        public override unsafe void shiftFocusToView()
        {
            if (null != m_actualData)
            {
                Module1.awp((uiBaseDimData_c*)m_actualData);
            }
            GC.KeepAlive(this);
        }

        
        /// <summary>
        /// Sets the current rect.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public override unsafe void setCurrentRect(double left, double top, double width, double height)
        {
            if (m_actualData != null)
            {
                double X1, Y1, X2, Y2;
                // Each WPF coordinate is truncated to int before art converts it. The fractional
                // part is dropped rather than rounded, so 10.9 is passed as 10.
                X1 = Module1.art((int)(left));
                Y1 = Module1.art((int)(top));
                X2 = Module1.art((int)(width));
                Y2 = Module1.art((int)(height));
                Module1.awq((uiBaseDimData_c*)m_actualData, X1, Y1, X2, Y2);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sets the popup rect.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="top">The top.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public override unsafe void setPopupRect(double left, double top, double width, double height)
        {

            if (m_actualData != null)
            {
                double X1, Y1, X2, Y2;
                X1 = Module1.art((int)(left));
                Y1 = Module1.art((int)(top));
                X2 = Module1.art((int)(width));
                Y2 = Module1.art((int)(height));
                // This mirrors setCurrentRect but stores the popup's rectangle rather than the
                // window's.
                Module1.bab((uiBaseDimData_c*)m_actualData, X1, Y1, X2, Y2);
            }
            GC.KeepAlive(this);
        }

        public override double getMonitorHeight()
        {
            // Metric index 1 is SM_CYSCREEN, the height of the primary screen in pixels.
            double retB = Module1.GetSystemMetrics(1);
            GC.KeepAlive(this);
            return retB;
        }

        /// <summary>
        /// Corrects the 2-Sided Dim Value. It
        /// ensures double-sided dimensions have decimals in both strings,
        /// to aid recognition downstream. bTrimOnly will only trim the 2-sided values
        /// and IGNORE the rounding parameters.
        /// </summary>
        
        /// <param name="strDimVal">  The dimension value text. </param>
        /// <param name="dimPrec">    The dim prec. </param>
        /// <param name="secDimPrec"> The sec dim prec. </param>
        /// <param name="bTrimOnly">  if set to <c>true</c> [b trim only]. </param>
        public override unsafe void fixDualDimVal(ref string strDimVal, int dimPrec, int secDimPrec,[MarshalAs(UnmanagedType.U1)] bool bTrimOnly)
        {
            // Find the 2-side separating character.
            // Catch X or x.
            bool bIsDatum = true; 
            // Uppercase 'X' is searched first and marks a datum (combined) dimension; lowercase
            // 'x' is tried only when no 'X' is present, and with neither the text is left as it
            // is.
            int pos2side = strDimVal.IndexOf('X');
            if (pos2side == -1)
            {
                bIsDatum = false;
                pos2side = strDimVal.IndexOf('x');  
                if (pos2side == -1)
                {
                    GC.KeepAlive(this);
                    return; // no 2-sided dimension
                }
            }
            // The value is expected as "first X second", with one character on each side of the
            // separator. For "1.5 x 2", strFirst is "1.5" and strSecond is "2".
            if (pos2side < 1 || pos2side + 2 > strDimVal.Length)
            {
                GC.KeepAlive(this);
                return; // separator has no room for the text around it
            }
            string strFirst = strDimVal.Substring(0, pos2side-1);
            string strSecond = strDimVal.Substring(pos2side + 2);
            // Padding uses the current culture's decimal separator, but detection below accepts
            // either '.' or ',' so values typed in either style are recognised.
            string sep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // if bTrimOnly:
            //  trim decimal and trailing zeros
            if (bTrimOnly == true)
            {
                for (int ii = 0; ii < 2; ii++)
                {
                    string strValUsed;

                    if (ii == 0)
                    {
                        strValUsed = strFirst;
                    }
                    else
                    {
                        strValUsed = strSecond;
                    }
                    // The degree sign is removed before trimming or rounding so it does not block
                    // trailing-zero trimming or number parsing. It is appended again afterwards.
                    int degreePos = strValUsed.IndexOf("°");
                    if (degreePos != -1)
                    {
                        strValUsed = strValUsed.Remove(degreePos, 1);
                    }
                    
                    // Zeros are trimmed only when a decimal mark is present, so whole numbers such
                    // as "100" keep their zeros. For example, "2.500" becomes "2.5".
                    if (strValUsed.IndexOf(".") != -1)     
                    {
                        char[] trimPeriod = new char[1];
                        trimPeriod[0] = '0';
                        strValUsed = strValUsed.TrimEnd(trimPeriod);
                    }
                    else if (strValUsed.IndexOf(",") != -1)
                    {
                        char[] trimComma = new char[1];
                        trimComma[0] = '0';
                        strValUsed = strValUsed.TrimEnd(trimComma);
                    }

                    // A decimal mark left dangling after zero trimming is removed as well, so
                    // "3.000" becomes "3." and then "3".
                    if (strValUsed.IndexOf(".") == (strValUsed.Length - 1))
                    {
                        char[] trimPeriod = new char[1];
                        trimPeriod[0] = '.';
                        strValUsed = strValUsed.TrimEnd(trimPeriod);
                    }
                    else if (strValUsed.IndexOf(",") == (strValUsed.Length - 1))
                    {
                        char[] trimComma = new char[1];
                        trimComma[0] = ',';
                        strValUsed = strValUsed.TrimEnd(trimComma);
                    }
                    if (degreePos != -1)
                        strValUsed += "°";
                    
                    if (ii == 0)
                    {
                        strFirst = strValUsed;
                    }
                    else
                    {
                        strSecond = strValUsed;
                    }
                }
            }
            else // round
            {
                // Apply the precision to each value:
                for (int ii = 0; ii < 2; ii++)
                {
                    string strValUsed;
                    // The first value uses the primary precision and the second uses the secondary
                    // precision.
                    int roundPrec = dimPrec;

                    if (ii == 0)
                    {
                        strValUsed = strFirst;
                    }
                    else
                    {
                        strValUsed = strSecond;
                        roundPrec = secDimPrec;
                    }

                    int degreePos = strValUsed.IndexOf("°");
                    if (degreePos != -1)
                    {
                        strValUsed = strValUsed.Remove(degreePos, 1);
                    }

                    double rounded = m_window.convertStringToDouble(strValUsed);
                    // AwayFromZero makes halves round outward. With precision 2, 2.345 becomes
                    // 2.35, while the default banker's rounding could give 2.34.
                    rounded = Math.Round(rounded, roundPrec, MidpointRounding.AwayFromZero);
                    // Convert.ToString drops trailing zeros, for example 2.50 becomes "2.5", so
                    // the loops below pad back up to the required precision.
                    strValUsed = Convert.ToString(rounded);

                    // if there are no decimal characters, we'll need to add
                    // the decimal and the precision number of zeros (if != 0)
                    //
                    int decPos = strValUsed.IndexOf('.');
                    if (decPos == -1)
                    {
                        decPos = strValUsed.IndexOf(',');
                    }
                    // add decimal if needed
                    if (decPos == -1)
                    {
                        // With no decimal mark and a precision of 3, "2" becomes "2" plus the
                        // separator plus "000". With precision 0, no separator is added.
                        if (roundPrec > 0)
                        {
                            strValUsed = strValUsed + sep;
                            for (int ll = 0; ll < roundPrec; ll++)
                            {
                                strValUsed = strValUsed + "0";
                            }
                        }
                    }
                    else
                    {
                        // we have decimal: See how many digits appear after the decimal
                        int numAfterDec = (strValUsed.Length - decPos - 1);
                        // If "2.5" must show precision 3, one digit follows the mark, so two zeros
                        // are added to give "2.500". Values that already have enough digits are
                        // left as they are.
                        int numToAdd = roundPrec - numAfterDec;
                        if (numToAdd > 0)
                        {
                            for (int ll = 0; ll < numToAdd; ll++)
                            {
                                strValUsed = strValUsed + "0";
                            }
                        }
                    }
                    if (degreePos != -1)
                        strValUsed += "°";
                    
                    if (ii == 0)
                    {
                        strFirst = strValUsed;
                    }
                    else
                    {
                        strSecond = strValUsed;
                    }

                }// for 2 sides
            } // !bTrimOnly

            // Make one string again.
            // '1.5x2    would become
            //'1.5X2.000 after the rounding.
            if (strSecond.Length > 0)
            {
                if (bIsDatum)// combined dim
                {
                    strDimVal = (strFirst + " X " + strSecond);
                }
                else
                {
                    strDimVal = (strFirst + " x " + strSecond);
                }
            }
            GC.KeepAlive(this);
        }

        #region Menu Handlers
        /// <summary>
        /// Unit_s the precision changed.
        /// </summary>
        public override void UnitPrecisionChanged()
        {
            m_window.NotifyDimTextChanged();
            m_window.NotifyDimTextSecChanged();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Tolerances the precision changed.
        /// </summary>
        public override void TolerancePrecisionChanged()
        {
            m_window.NotifyDimTextChangedUpperTol();
            m_window.NotifyDimTextChangedLowerTol();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Tolerances the changed.
        /// </summary>
        public override void ToleranceChanged()
        {
            m_window.AdjustToleranceControls();
            m_window.NotifyDimTextChanged();
            m_window.NotifyDimTextSecChanged();
            m_window.NotifyDimTextBorderChanged();
            m_window.NotifyDimTextChangedUpperTol();
            m_window.NotifyDimTextChangedLowerTol();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Adjusts the misc controls.
        /// </summary>
        public override unsafe void AdjustMiscControls()
        {
            bool bVis_Offset;
            // The offset-text control is shown only when awu reports nonzero.
            if (Module1.awu((uiBaseDimData_c*)m_actualData) == 0)
            {
                bVis_Offset = false;
            }
            else
            {
                bVis_Offset = true;
            }

            bool bVisInspection;
            // Inspection is shown when axc is set and axe is clear. Otherwise it is shown when any
            // of axf, axj or axd is set.
            if ((Module1.axc((uiBaseDimData_c*)m_actualData) != 0) && (Module1.axe((uiBaseDimData_c*)m_actualData) == 0))
            {
                bVisInspection = true;
            }
            else
            {
                if (Module1.axf((uiBaseDimData_c*)m_actualData) == 0 && Module1.axj((uiBaseDimData_c*)m_actualData) == 0 && Module1.axd((uiBaseDimData_c*)m_actualData) == 0)
                {
                    bVisInspection = false;
                }
                else
                {
                    bVisInspection = true;
                }
            }

            bool bVisParens;
            if (Module1.axo((uiBaseDimData_c*)m_actualData) == 0)
            {
                bVisParens = false;
            }
            else
            {
                bVisParens = true;
            }

            // axr forces inspection to be visible regardless of the checks above.
            if (Module1.axr((uiBaseDimData_c*)m_actualData))
            {
                bVisInspection = true;
            }


            m_window.adjustMiscControls(bVis_Offset, bVisInspection, bVisParens);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Adjusts the tolerance type menu.
        /// </summary>
        public override unsafe void AdjustToleranceTypeMenu()
        {
            bool isPlusMinus;
            int showTol;
            bool iskDiameter, iskRadius, iscApprox, iscRoot, isEF;

		    // axf is the same flag that AdjustMiscControls uses for inspection visibility; here it
		    // drives the plus/minus entry.
		    if( Module1.axf((uiBaseDimData_c*)m_actualData) == 0 )
		    {
			    isPlusMinus = false;
		    }
		    else
		    {
			    isPlusMinus = true;
		    }

		    if( Module1.axj((uiBaseDimData_c*)m_actualData) == 0 )
		    {
			    iskDiameter = false;
		    }
		    else
		    {
			    iskDiameter = true;
		    }

		    if( Module1.axk((uiBaseDimData_c*)m_actualData) == 0 )
		    {
			    iskRadius = false;
		    }
		    else
		    {
			    iskRadius = true;
		    }

		    if( Module1.axb((uiBaseDimData_c*)m_actualData) == 0 )
		    {
			    iscApprox = false;
		    }
		    else
		    {
			    iscApprox = true;
		    }

		    if( Module1.axm((uiBaseDimData_c*)m_actualData) == 0 )
		    {
			    iscRoot = false;
		    }
		    else
		    {
			    iscRoot = true;
		    }

		    showTol = Module1.axg((uiBaseDimData_c*)m_actualData);
		    isEF = Module1.axq((uiBaseDimData_c*)m_actualData);

		    m_window.updateToleranceTypeMenu(isPlusMinus, showTol, iskDiameter, iskRadius, iscApprox, iscRoot, isEF);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Enables the disable dim text.
        /// </summary>
        public override unsafe void enableDisableDimText()
        {
            int isSingleTextDim = Module1.axp((uiBaseDimData_c*)m_actualData);
            bool bVisTextCtrls;

            // The dimension text controls are shown only for dimensions where axp reports 0. This
            // call resets the border controls, which is why DataChanged refreshes the border after
            // calling it.
            if (isSingleTextDim == 0)
            {
                bVisTextCtrls = (true);
            }
            else
            {
                bVisTextCtrls = (false);
            }

            m_window.enableDisableDimText(bVisTextCtrls);
            GC.KeepAlive(this);
        }
        #endregion
        /// <summary>
        /// Sets the window opacity.
        /// </summary>
        /// <param name="d">The opacity</param>
        public override void setWindowOpacity(double d,[MarshalAs(UnmanagedType.U1)] bool bCalculate)
        {
            if (m_window != null)
            {
                m_window.setWindowOpacity(d, bCalculate);
            }
            GC.KeepAlive(this);
        }


        public override unsafe void setTolModiferPopUpPts(double left, double top, int type)
        {
            if (m_actualData != null)
            {
                Module1.bak((uiBaseDimData_c*)m_actualData, left, top, type);
                // The native side is notified after the popup points are stored, so it acts on the
                // new position.
                Module1.amt((uiBaseDataCoupler_c*)m_actualData);
            }

            GC.KeepAlive(this);
        }

        public unsafe void RemoveInvalidChars(ref string strIn)
        {
            // allowed special characters are space . , + - /
            char ch;

            // The only characters kept are digits, space, '.', ',', '+', '-' and '/'. For example,
            // "1.5mm" becomes "1.5".
            for(int i=0;i<strIn.Length;i++)
            {
                // Each character is cut to its low byte before the test, so characters above 0xFF
                // are judged by their low byte.
                ch = (char)(byte)strIn[i];
                if (ch < '0' || ch > '9')
                {
                    switch (ch)
                    {
                        case (' '):
                        case ('.'):
                        case (','):
                        case ('+'):
                        case ('-'):
                        case ('/'):
                            break;
                        default:
                            strIn = strIn.Remove(i, 1);
                            // Stepping the index back after Remove makes the character that moved
                            // into slot i get checked next.
                            i -= 1;
                            break;
                    }
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [inspection].
        /// </summary>
        /// <value>
        /// <c>true</c> if [inspection]; otherwise, <c>false</c>.
        /// </value>
        public override unsafe bool Inspection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (null != m_actualData)
                {
                    // Any nonzero native value reads as true. Without data the property reads
                    // false and writes are ignored.
                    bool retb = Convert.ToBoolean(Module1.axw((uiBaseDimData_c*)m_actualData));
                    GC.KeepAlive(this);
                    return retb;
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (null != m_actualData)
                {
                    int bInspection = (value == true ? 1 : 0);
                    // The flag is written first and amt notifies the native side afterwards, so
                    // the native side sees the new value.
                    Module1.axx((uiBaseDimData_c*)m_actualData, bInspection);
                    // notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Parenthesis"/> is parenthesis.
        /// </summary>
        /// <value>
        ///   <c>true</c> if parenthesis; otherwise, <c>false</c>.
        /// </value>
        public override unsafe bool Parenthesis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (null != m_actualData)
                {
                    bool retb = Convert.ToBoolean(Module1.axy((uiBaseDimData_c*)m_actualData));
                    GC.KeepAlive(this);
                    return retb;
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (null != m_actualData)
                {
                    int bParenthe = (value == true ? 1 : 0);
                    Module1.axz((uiBaseDimData_c*)m_actualData, bParenthe);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [center dimension].
        /// </summary>
        /// <value>
        /// <c>true</c> if [center dimension]; otherwise, <c>false</c>.
        /// </value>
        public override unsafe bool CenterDimension
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (null != m_actualData)
                {
                    bool retb = Convert.ToBoolean(Module1.aya((uiBaseDimData_c*)m_actualData));
                    GC.KeepAlive(this);
                    return retb;
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (null != m_actualData)
                {
                    int bCenterDim = (value == true ? 1 : 0);
                    Module1.ayb((uiBaseDimData_c*)m_actualData, bCenterDim);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [offset text].
        /// </summary>
        /// <value>
        /// <c>true</c> if [offset text]; otherwise, <c>false</c>.
        /// </value>
        public override unsafe bool OffsetText
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (null != m_actualData)
                {
                    bool retb = Convert.ToBoolean(Module1.ayc((uiBaseDimData_c*)m_actualData));
                    GC.KeepAlive(this);
                    return retb;
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (null != m_actualData)
                {
                    int bDimOffset = (value == true ? 1 : 0);
                    Module1.ayd((uiBaseDimData_c*)m_actualData, bDimOffset);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the horizontal align.
        /// </summary>
        /// <value>
        /// The index of the horizontal align.
        /// </value>
        public override unsafe int HorizontalAlignIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayg((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    // -1 means no data. Setters pass -1 through to the native side but skip the
                    // amt notification for negative values.
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    // The trailing 1 passed to each native setter is the same for every index
                    // property.
                    Module1.ayh((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Gets or sets the index of the vertical align.
        /// </summary>
        /// <value>
        /// The index of the vertical align.
        /// </value>
        public override unsafe int VerticalAlignIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.aye((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayf((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the tol type.
        /// </summary>
        /// <value>
        /// The index of the tol type.
        /// </value>
        public override unsafe int TolTypeIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayi((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayj((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the tol type sec.
        /// </summary>
        /// <value>
        /// The index of the tol type sec.
        /// </value>
        public override unsafe int TolTypeSecIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayk((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayl((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the unit precision.
        /// </summary>
        /// <value>
        /// The index of the unit precision.
        /// </value>
        public override unsafe int UnitPrecisionIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.aym((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayn((uiBaseDimData_c*)m_actualData, value, 1); 
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the unit precision sec.
        /// </summary>
        /// <value>
        /// The index of the unit precision sec.
        /// </value>
        public override unsafe int UnitPrecisionSecIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayo((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayp((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {   
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the tol precision.
        /// </summary>
        /// <value>
        /// The index of the tol precision.
        /// </value>
        public override unsafe int TolPrecisionIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayq((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayr((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the tol precision sec.
        /// </summary>
        /// <value>
        /// The index of the tol precision sec.
        /// </value>
        public override unsafe int TolPrecisionSecIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ays((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.ayt((uiBaseDimData_c*)m_actualData, value, 1);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the recent style.
        /// </summary>
        /// <value>
        /// The index of the recent style.
        /// </value>
        public override unsafe int RecentStyleIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ayu((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    // Unlike the other index setters, ayv takes no trailing flag argument.
                    Module1.ayv((uiBaseDimData_c*)m_actualData, value);
                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the class of the fit tol.
        /// </summary>
        /// <value>
        /// The index of the class.
        /// </value>
        public override unsafe int FitTolClassIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.azt((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    // Without data this reads 0, not -1, so callers cannot tell "no data" from the
                    // first class entry.
                    return 0;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    // The fit-tolerance setters always notify the native side, even for negative
                    // values.
                    Module1.azu((uiBaseDimData_c*)m_actualData, value, 1);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);

                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the fit tol display type .
        /// </summary>
        /// <value>the display type</value>
        public override unsafe int FitTolDisplayType
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.azz((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    // Without data the display type reads 1.
                    return 1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.baa((uiBaseDimData_c*)m_actualData, value, 1);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);

                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the index of the tol mod.
        /// </summary>
        /// <value>
        /// The index of the tol mods.
        /// </value>
        public override unsafe int TolModIndex
        {
            get
            {
                if (null != m_actualData)
                {
                    int retVal = Module1.ban((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.bao((uiBaseDimData_c*)m_actualData, value, 1);

                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the Which Tol mode, which determines if tol box or the asymmetrical box is modified.
        /// </summary>
        public override unsafe int WhichTolMod
        {
            get
            {
                if (null != m_actualData)
                {
                    // This reads the same native value that DataChanged copies into
                    // m_window.m_tolMod.
                    int retVal = Module1.bap((uiBaseDimData_c*)m_actualData);
                    GC.KeepAlive(this);
                    return retVal;
                }
                else
                {
                    GC.KeepAlive(this);
                    return -1;
                }
            }
            set
            {
                if (null != m_actualData)
                {
                    Module1.baq((uiBaseDimData_c*)m_actualData, value, 1);

                    if (value > -1)
                    {
                        //notify ATL
                        Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                    }
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this dimension is tol or RND.
        /// </summary>
        /// <value>
        /// RND = FALSE
        /// TOL = TRUE
        /// </value>
        public override unsafe bool IsTolMod
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (null != m_actualData)
                {
                    // false means RND and true means TOL. DataChanged copies the same flag into
                    // m_window.m_isTol.
                    bool retb = Convert.ToBoolean(Module1.bar((uiBaseDimData_c*)m_actualData));
                    GC.KeepAlive(this);
                    return retb;
                }
                else
                {
                    GC.KeepAlive(this);
                    return false;
                }
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (null != m_actualData)
                {
                    int bTolMod = (value == true ? 1 : 0);
                    Module1.bas((uiBaseDimData_c*)m_actualData, bTolMod);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Horizontal/Vertical Alignment notification.
        /// </summary>
        public override unsafe int MultiDimAlignChange
        {
            set
            {
                if (null != m_actualData)
                {
                    // The value goes straight to azs without a range check, and the native side is
                    // always notified afterwards.
                    Module1.azs((uiBaseDimData_c*)m_actualData, value);
                    //notify ATL
                    Module1.amt((uiBaseDataCoupler_c*)m_actualData);
                }
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Gets or sets the caret position for the annotation text box required for its modification
        /// </summary>
        public override int CaretPositionForTolMod
        {
            get
            {
                // This property is managed state only. It is never passed to the native data and
                // survives closeWPF.
                return m_caretPositionForTolMod;
            }
            set
            {
                m_caretPositionForTolMod = value;
            }
        }




    }
}
