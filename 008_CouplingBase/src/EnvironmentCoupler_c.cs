/*
 * Reads and writes integer and double host settings by key, and reads theme colors, the active
 * theme ID and the length and angle increments, each by calling the HostSettings functions for the
 * current application. These members keep no state; each call fetches the app and its settings
 * again. Every getter calls GC.KeepAlive(this) after the native call, so the coupler stays
 * reachable until that call has returned.
 */
using System;

using CmdInterface;
using System.Linq;
using static HostSettings;

namespace CouplingBase
{
    unsafe public partial class EnvironmentCoupler_c : IEnvironmentCoupler
    {
        //
        //  See IEnvironmentCoupler
        //
        virtual public int GetIntegerRegEntry(int regKey)
        {
            // The int key is cast straight to RegKey_e with no range check, so the caller must
            // pass a value that names a real key.
            int value = swSettingsGetIntValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey, 0, 0, 0, 0, -1);
            // Keeps this instance reachable until the native read above has returned.
            GC.KeepAlive(this);
            return value;
        }
        //
        //  See IEnvironmentCoupler
        //
        virtual public void SetIntegerRegEntry(int regKey, int value)
        {
            // Unlike the getters, the setters make no GC.KeepAlive call afterward.
            swSetIntValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey, value, -1, 0);
        }
        //
        //  See IEnvironmentCoupler
        //
        virtual public double GetDoubleRegEntry(int regKey)
        {
            double value = swSettingsGetDoubleValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey, 0, 0, 0, 0, -1);
            GC.KeepAlive(this);
            return value;
        }
        //
        //  See IEnvironmentCoupler
        //
        virtual public void SetDoubleRegEntry(int regKey, double value)
        {
            // Writes the value through the same settings object that the getters read from.
            swSetDoubleValue(swGetSettings(swGetApp()), (BelnezoSettingsUtils.RegKey_e)regKey, value, -1, 0);
        }
        //
        //  Gets the applicable color for the current theme
        //
        virtual public int GetThemeColor(SwThemeColor color)
        {
            // Each of six theme colors maps to one swCM color; any other value falls to the
            // default case and throws.
            switch (color)
            {
                case SwThemeColor.BACKGROUND:
                    {
                        uint background = swCM_getColor(e_swCMColors.swCMColor_Background, 0);
                        GC.KeepAlive(this);
                        // The uint is cast to int, so in the default unchecked context a value
                        // above int.MaxValue, such as one with its top bit set, comes back
                        // negative with the same bits.
                        return (int)background;
                    }
                case SwThemeColor.TITLE_BACKGROUND:
                    {
                        uint titleBackground = swCM_getColor(e_swCMColors.swCMColor_TitleBackground, 0);
                        GC.KeepAlive(this);
                        return (int)titleBackground;
                    }
                case SwThemeColor.IMAGE_BACKGROUND:
                    {
                        uint thumbnailBackground = swCM_getColor(e_swCMColors.swCMColor_ThumbnailBackground, 0);
                        GC.KeepAlive(this);
                        return (int)thumbnailBackground;
                    }
                case SwThemeColor.HIGHLIGHT:
                    {
                        uint highlight = swCM_getColor(e_swCMColors.swCMColor_Highlight, 0);
                        GC.KeepAlive(this);
                        return (int)highlight;
                    }
                case SwThemeColor.HIGHLIGHT_BACKGROUND:
                    {
                        uint hilightBackground = swCM_getColor(e_swCMColors.swCMColor_HighlightBackground, 0);
                        GC.KeepAlive(this);
                        return (int)hilightBackground;
                    }
                case SwThemeColor.HIGHLIGHT_BORDER:
                    {
                        uint hilightBorder = swCM_getColor(e_swCMColors.swCMColor_HighlightBorder, 0);
                        GC.KeepAlive(this);
                        return (int)hilightBorder;
                    }
                default:
                    {
                        string enumString = color.ToString();
                        // The message carries the enum name from ToString, or its number when the
                        // value has no name.
                        throw new System.ApplicationException(String.Format("No lookup for color {0}", enumString));
                    }
            } // end switch
        } // end
        //
        //  Get the active theme ID
        //
        virtual public int GetActiveThemeID()
        {
            // Reads from the general app values, not from the settings object used by the
            // registry-entry methods.
            int themeId = swGeneralGetIntValue(swGetApp(), BelnezoSettingsUtils.RegKey_e.swActiveThemeId, 0);
            GC.KeepAlive(this);
            return themeId;
        }

        //
        // Returns the metric length increment from the user prefs.
        //
        virtual public double MetricLengthIncrement
        {
            get
            {
                // Metric and imperial increments are read from separate keys,
                // swLengthMetricIncrement and swLengthIncrement.
                double ret = swGeneralGetDoubleValue(swGetApp(), BelnezoSettingsUtils.RegKey_e.swLengthMetricIncrement, 0);
                GC.KeepAlive(this);
                return ret;
            }
        } // end


        //
        // Returns the Imperial length increment from the user prefs.
        //
        virtual public double ImperialLengthIncrement
        {
            get
            {
                double value = swGeneralGetDoubleValue(swGetApp(), BelnezoSettingsUtils.RegKey_e.swLengthIncrement, 0);
                GC.KeepAlive(this);
                return value;
            }
        } // end


        //
        // Returns the angle increment (used both for English and metric) from the user prefs.
        //
        virtual public double AngleIncrement
        {
            get
            {
                // One key serves every unit system, and no conversion is applied to the value
                // read.
                double value = swGeneralGetDoubleValue(swGetApp(), BelnezoSettingsUtils.RegKey_e.swAngleIncrement, 0);
                GC.KeepAlive(this);
                return value;
            }
        } // end

    }
} // end
