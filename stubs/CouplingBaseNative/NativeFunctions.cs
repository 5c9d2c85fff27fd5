// Stand-in for the host CAD program's native functions as called by 008 (CouplingBase): the module's
// exit registration, the native command and getter entry points, manipulator and selection
// helpers, and the host settings the environment coupler reads. They do no host work: commands
// report success, queries answer "nothing", and the settings are kept in memory for the process
// (a value set is read back; one never set reads as zero, or empty).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
    internal static int _atexit_m(delegate*<void> handler)
    {
        AppDomain.CurrentDomain.ProcessExit += (s, e) => handler();
        return 0;
    }

    // Destructors of the module's native statics: the stand-in keeps none.
    internal static void ExitHandler() { }
    internal static void ExitHandlerHd() { }
    internal static void ExitHandlerGi() { }

    internal static void ReleaseDWordArray(su_CDWordArray* array) { }
    internal static void ExecuteCouplingCmd(CouplingCmdBase_c* cmd) { }
    internal static int GetBaseCommandResult(uiBaseCommand_c* cmd) => 1;
    internal static int GetCouplingCmdStatus(CouplingCmdBase_c* cmd) => 1;
    internal static int GetEntLocGetterStatus(uiEntLocGetter_c* getter) => 0;
    internal static void RedrawEntLocGetter(uiEntLocGetter_c* getter, uiModelView_c* view) { }

    // Hands a proxy to a native manipulator.
    internal static void iqa(uoManipulator_c* manipulator, uiManipulatorProxy_c* proxy) { }
    // Whether a managed selection connection has lost its selected object.
    internal static bool hsn(ManagedSelConnection_c* connection) => false;
    // Whether a kernel reference is killed (1) or alive (0).
    internal static int ixw(moRefWrapper_c* reference) => 0;
    // Destructors of a native reference, point and vector.
    internal static void iiw(NativeRef* reference) { }
    internal static void iqr(mgPoint_c* point) { }
    internal static void iqe(mgVector_c* vector) { }
}

namespace BelnezoSettingsUtils
{
    /// <summary>Keys of the host's user settings.</summary>
    public enum RegKey_e
    {
        swActiveThemeId,
        swLengthMetricIncrement,
        swLengthIncrement,
        swAngleIncrement,
        swSelectionColor1,
        swSelectionColor2,
        swSelectionColor3,
        swSelectionColor4,
        swSelectionColor5,
        swSelectionColor6,
        swBendTableFolder,
    }
}

/// <summary>Colours of the host's theme.</summary>
public enum e_swCMColors
{
    swCMColor_Background,
    swCMColor_TitleBackground,
    swCMColor_ThumbnailBackground,
    swCMColor_Highlight,
    swCMColor_HighlightBackground,
    swCMColor_HighlightBorder,
}

public struct BelnezoApp_c { long nativeData; }
public struct BelnezoSettings_c { long nativeData; }

/// <summary>
/// The host's settings: one in-memory table of values by key, shared by the whole process.
/// </summary>
internal static unsafe class HostSettings
{
    static readonly Dictionary<object, object> s_values = new Dictionary<object, object>();

    internal static BelnezoApp_c* swGetApp() => null;
    internal static BelnezoSettings_c* swGetSettings(BelnezoApp_c* app) => null;

    internal static T Get<T>(object key)
    {
        lock (s_values)
            return s_values.TryGetValue(key, out object value) ? (T)value : default(T);
    }

    internal static void Set(object key, object value)
    {
        lock (s_values)
            s_values[key] = value;
    }

    internal static int swSettingsGetIntValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key, int a, int b, int c, int d, int e) => Get<int>(key);
    internal static double swSettingsGetDoubleValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key, int a, int b, int c, int d, int e) => Get<double>(key);
    internal static string swSettingsGetStringValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key) => Get<string>(key) ?? "";
    internal static void swSetIntValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key, int value, int a, int b) => Set(key, value);
    internal static void swSetDoubleValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key, double value, int a, int b) => Set(key, value);
    internal static void swSetStringValue(BelnezoSettings_c* settings, BelnezoSettingsUtils.RegKey_e key, string value) => Set(key, value);
    internal static int swGeneralGetIntValue(BelnezoApp_c* app, BelnezoSettingsUtils.RegKey_e key, int a) => Get<int>(key);
    internal static double swGeneralGetDoubleValue(BelnezoApp_c* app, BelnezoSettingsUtils.RegKey_e key, int a) => Get<double>(key);
    internal static uint swCM_getColor(e_swCMColors color, int a) => Get<uint>(color);
    // A "don't ask again" answer of a dialog; unanswered is false.
    internal static bool swDialogGetBoolValue(string dialogKey, string entryKey) => Get<bool>(dialogKey + "\\" + entryKey);
    // The folders of the host's file locations of one type (';'-separated): those set in the process,
    // else the environment variable BELNEZO_FOLDERS_<type> points them at this machine.
    internal static string swGetFolders(BelnezoApp_c* app, int folderType) =>
        Get<string>("folder" + folderType) ?? Environment.GetEnvironmentVariable("BELNEZO_FOLDERS_" + folderType) ?? "";
}
