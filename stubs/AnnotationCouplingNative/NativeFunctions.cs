// Stand-in for the host CAD program's native annotation functions, as called by 001
// (AnnotationCoupling): the accessors of the dimension and section palette data, the change
// notice, the view drawing of previews, and two Win32 calls. They do no host work: a value set is
// kept on the record (HostRecord) and read back, a change notice is counted, a query about the
// dimension (its kind, options, lists) answers what the host put on the record (nothing: zero,
// empty), and a view keeps the bodies drawn under each graphics id.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AnnotationWPF;

internal static unsafe partial class Module1
{
    static HostRecord R(void* native) => HostRecord.Of(native);

    // Tells the host that the palette changed its data.
    internal static void amt(uiBaseDataCoupler_c* data) => R(data).Notifications++;

    // A window coordinate as the host keeps it.
    internal static double art(int value) => value;

    [DllImport("user32.dll")]
    internal static extern int GetSystemMetrics(int index);

    [DllImport("user32.dll")]
    internal static extern int GetCursorPos(int* point);

    // Dimension definition and whether it blocks vertical text alignment.
    internal static moBaseDimDef_c* axu(uiBaseDimData_c* d) => (moBaseDimDef_c*)R(d).Get<System.IntPtr>("axu");
    internal static int avq(moBaseDimDef_c* def) => R(def).Get<int>("avq");

    // Requests from the palette: a key, recording the data as recent, focus back to the view,
    // the palette's and the style popup's rectangles, where the tolerance symbol dialog opens.
    internal static void awm(uiBaseDimData_c* d, int key) => R(d).Set("Key", key);
    internal static void awn(uiBaseDimData_c* d) { }
    internal static void awp(uiBaseDimData_c* d) { }
    internal static void awq(uiBaseDimData_c* d, double x1, double y1, double x2, double y2) => R(d).Set("CurrentRect", new[] { x1, y1, x2, y2 });
    internal static void bab(uiBaseDimData_c* d, double x1, double y1, double x2, double y2) => R(d).Set("PopupRect", new[] { x1, y1, x2, y2 });
    internal static void bak(uiBaseDimData_c* d, double left, double top, int type) => R(d).Set("TolModPopUp", new[] { left, top, type });

    // What the host tells about the dimension being edited (its kind and which controls apply).
    static int Query(uiBaseDimData_c* d, [System.Runtime.CompilerServices.CallerMemberName] string name = null) => R(d).Get<int>(name);
    internal static int awu(uiBaseDimData_c* d) => Query(d);
    internal static int axb(uiBaseDimData_c* d) => Query(d);
    internal static int axc(uiBaseDimData_c* d) => Query(d);
    internal static int axd(uiBaseDimData_c* d) => Query(d);
    internal static int axe(uiBaseDimData_c* d) => Query(d);
    internal static int axf(uiBaseDimData_c* d) => Query(d);
    internal static int axg(uiBaseDimData_c* d) => Query(d);
    internal static int axj(uiBaseDimData_c* d) => Query(d);
    internal static int axk(uiBaseDimData_c* d) => Query(d);
    internal static int axm(uiBaseDimData_c* d) => Query(d);
    internal static int axo(uiBaseDimData_c* d) => Query(d);
    internal static int axp(uiBaseDimData_c* d) => Query(d);
    internal static bool axq(uiBaseDimData_c* d) => Query(d) != 0;
    internal static bool axr(uiBaseDimData_c* d) => Query(d) != 0;

    // The values the palette edits, read and written.
    internal static int axw(uiBaseDimData_c* d) => R(d).Get<int>("Inspection");
    internal static void axx(uiBaseDimData_c* d, int value) => R(d).Set("Inspection", value);
    internal static int axy(uiBaseDimData_c* d) => R(d).Get<int>("Parenthesis");
    internal static void axz(uiBaseDimData_c* d, int value) => R(d).Set("Parenthesis", value);
    internal static int aya(uiBaseDimData_c* d) => R(d).Get<int>("CenterDimension");
    internal static void ayb(uiBaseDimData_c* d, int value) => R(d).Set("CenterDimension", value);
    internal static int ayc(uiBaseDimData_c* d) => R(d).Get<int>("OffsetText");
    internal static void ayd(uiBaseDimData_c* d, int value) => R(d).Set("OffsetText", value);
    internal static int aye(uiBaseDimData_c* d) => R(d).Get<int>("VerticalAlign");
    internal static void ayf(uiBaseDimData_c* d, int value, int apply) => R(d).Set("VerticalAlign", value);
    internal static int ayg(uiBaseDimData_c* d) => R(d).Get<int>("HorizontalAlign");
    internal static void ayh(uiBaseDimData_c* d, int value, int apply) => R(d).Set("HorizontalAlign", value);
    internal static int ayi(uiBaseDimData_c* d) => R(d).Get<int>("TolType");
    internal static void ayj(uiBaseDimData_c* d, int value, int apply) => R(d).Set("TolType", value);
    internal static int ayk(uiBaseDimData_c* d) => R(d).Get<int>("TolTypeSec");
    internal static void ayl(uiBaseDimData_c* d, int value, int apply) => R(d).Set("TolTypeSec", value);
    internal static int aym(uiBaseDimData_c* d) => R(d).Get<int>("UnitPrecision");
    internal static void ayn(uiBaseDimData_c* d, int value, int apply) => R(d).Set("UnitPrecision", value);
    internal static int ayo(uiBaseDimData_c* d) => R(d).Get<int>("UnitPrecisionSec");
    internal static void ayp(uiBaseDimData_c* d, int value, int apply) => R(d).Set("UnitPrecisionSec", value);
    internal static int ayq(uiBaseDimData_c* d) => R(d).Get<int>("TolPrecision");
    internal static void ayr(uiBaseDimData_c* d, int value, int apply) => R(d).Set("TolPrecision", value);
    internal static int ays(uiBaseDimData_c* d) => R(d).Get<int>("TolPrecisionSec");
    internal static void ayt(uiBaseDimData_c* d, int value, int apply) => R(d).Set("TolPrecisionSec", value);
    internal static int ayu(uiBaseDimData_c* d) => R(d).Get<int>("RecentStyle", -1);
    internal static void ayv(uiBaseDimData_c* d, int value) => R(d).Set("RecentStyle", value);
    internal static void azs(uiBaseDimData_c* d, int value) => R(d).Set("MultiDimAlign", value);
    internal static int azt(uiBaseDimData_c* d) => R(d).Get<int>("FitTolClass");
    internal static void azu(uiBaseDimData_c* d, int value, int apply) => R(d).Set("FitTolClass", value);
    internal static int azz(uiBaseDimData_c* d) => R(d).Get<int>("FitTolDisplay");
    internal static void baa(uiBaseDimData_c* d, int value, int apply) => R(d).Set("FitTolDisplay", value);
    internal static int ban(uiBaseDimData_c* d) => R(d).Get<int>("TolMod");
    internal static void bao(uiBaseDimData_c* d, int value, int apply) => R(d).Set("TolMod", value);
    internal static int bap(uiBaseDimData_c* d) => R(d).Get<int>("WhichTolMod");
    internal static void baq(uiBaseDimData_c* d, int value, int apply) => R(d).Set("WhichTolMod", value);
    internal static int bar(uiBaseDimData_c* d) => R(d).Get<int>("IsTolMod");
    internal static void bas(uiBaseDimData_c* d, int value) => R(d).Set("IsTolMod", value);

    internal static string uiBaseDimData_c_getText(uiBaseDimData_c* d, DimText_e text) => R(d).Get(text.ToString(), "");
    internal static void uiBaseDimData_c_setText(uiBaseDimData_c* d, DimText_e text, string value) => R(d).Set(text.ToString(), value);

    // Recent tolerance values, newest first, each once.
    internal static List<string> uiBaseDimData_c_getRecentTols(uiBaseDimData_c* d, bool upper) => R(d).List<string>(upper ? "UpperTols" : "LowerTols");
    internal static void uiBaseDimData_c_addRecentTol(uiBaseDimData_c* d, bool upper, string value)
    {
        List<string> tols = uiBaseDimData_c_getRecentTols(d, upper);
        tols.Remove(value);
        tols.Insert(0, value);
    }

    // Saved (favorite) and recent dimension styles.
    internal static List<DimStyleData> uiBaseDimData_c_getStyles(uiBaseDimData_c* d, bool favorites) => R(d).List<DimStyleData>(favorites ? "Favorites" : "RecentStyles");

    internal static double uiBaseDimData_c_getToleranceLimit(uiBaseDimData_c* d) => R(d).Get("ToleranceLimit", 1000.0);
    internal static void uiBaseDimData_c_getDocPrecisions(uiBaseDimData_c* d, int* unitPrecision, int* tolPrecision)
    {
        *unitPrecision = R(d).Get<int>("DocUnitPrecision");
        *tolPrecision = R(d).Get<int>("DocTolPrecision");
    }

    // Which multi-dimension alignment actions the selection allows, and whether it has a hole callout.
    internal static void uiBaseDimData_c_getAlignmentOptions(uiBaseDimData_c* d, bool* dimAlign, bool* autoArrange, bool* spaceAlign, bool* staggerAlign, bool* holeCallout)
    {
        *dimAlign = R(d).Get<bool>("DimAlign");
        *autoArrange = R(d).Get<bool>("AutoArrange");
        *spaceAlign = R(d).Get<bool>("SpaceAlign");
        *staggerAlign = R(d).Get<bool>("StaggerAlign");
        *holeCallout = R(d).Get<bool>("HoleCallout");
    }

    internal static void uiBaseDimData_c_setSymbolDialogTop(uiBaseDimData_c* d, bool top) => R(d).Set("SymbolDialogTop", top);

    // Where the host wants a palette: a screen point and the side of it (locations: top, bottom, left, right).
    internal static void uiBaseDataCoupler_c_getPaletteAnchor(uiBaseDataCoupler_c* data, double* x, double* y, int* side)
    {
        *x = R(data).Get<double>("AnchorX");
        *y = R(data).Get<double>("AnchorY");
        *side = R(data).Get<int>("AnchorSide");
    }

    // Section palette data.
    internal static void bat(uiBaseSectionData_c* s, double x1, double y1, double x2, double y2) => R(s).Set("CurrentRect", new[] { x1, y1, x2, y2 });
    internal static void baw(uiBaseSectionData_c* s, double x1, double y1, double x2, double y2) => R(s).Set("PopupRect", new[] { x1, y1, x2, y2 });
    internal static int bay(uiBaseSectionData_c* s) => R(s).Get<int>("FirstSection");
    internal static void bax(uiBaseSectionData_c* s, int value) => R(s).Set("FirstSection", value);
    internal static int bba(uiBaseSectionData_c* s) => R(s).Get<int>("Mode");
    internal static void baz(uiBaseSectionData_c* s, int value) => R(s).Set("Mode", value);

    // Temporary graphics of a model view, by graphics id: draw a body, clear an id.
    internal static List<System.IntPtr> uiModelView_c_getGraphics(uiModelView_c* view, int graphicsId) => R(view).List<System.IntPtr>("Graphics" + graphicsId);
    internal static void bbd(uiModelView_c* view, gcBody_w* body, int shaded, int graphicsId, void* color, int edges, int redraw, double tolerance, int flags)
    {
        if (body != null)
            uiModelView_c_getGraphics(view, graphicsId).Add((System.IntPtr)body);
    }
    internal static void bbe(uiModelView_c* view, int graphicsId, int redraw, void* rect) => uiModelView_c_getGraphics(view, graphicsId).Clear();
}
