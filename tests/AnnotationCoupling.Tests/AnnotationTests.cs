/*
 * Exercises the annotation couplers through the interfaces the palette and popup windows use. A
 * coupler is given a raw native record through BaseData, and property writes go through the
 * coupler into that record. HostRecord.Of attaches to the record; it counts notifications and
 * stores values that the tests read back. Module1 calls read what the couplers stored natively,
 * such as the recent tolerances and a view's graphics. Tests whose couplers hold a WPF window
 * field are skipped under Mono.
 */
extern alias annotation;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using annotation::AnnotationCoupling;
using CmdInterface;
using IxreLor;
using Xunit;
using DimData = annotation::BaseDimData_c;
using Host = annotation::HostRecord;
using Native = annotation::Module1;
using SectionData = annotation::BaseSectionData_c;
using View = annotation::uiModelView_c;

/// <summary>
/// The annotation couplers as the host's native side drives them: it hands a coupler the record it
/// owns, and the palette window calls the coupler through DimDataInterface / SectionInterface.
/// </summary>
public unsafe class AnnotationTests
{
    /// <summary>The palette couplers keep their WPF window in a field; their types load only where WPF is.</summary>
    public sealed class WpfFactAttribute : FactAttribute
    {
        public WpfFactAttribute()
        {
            // Type.GetType("Mono.Runtime") finds a type only under Mono, and setting Skip in the
            // constructor makes xUnit report the test as skipped instead of failing it.
            if (Type.GetType("Mono.Runtime") != null)
                Skip = "The palette couplers hold a WPF window field, and Mono has no WPF to load their types.";
        }
    }

    /// <summary>
    /// Returns uninitialized unmanaged memory of the given byte count, used as the native record a
    /// coupler works on.
    /// </summary>
    static void* Block(int size) => (void*)Marshal.AllocHGlobal(size);

    [WpfFact]
    public void PaletteEditsReachTheDimensionAndReadBack()
    {
        DimDataCoupler_c coupler = new DimDataCoupler_c();
        DimDataInterface palette = coupler;
        // Before BaseData is set, the palette reads defaults: empty text and -1 for the tolerance
        // type index.
        Assert.Equal("", palette.UpperTolDimensionText);
        Assert.Equal(-1, palette.TolTypeIndex);

        DimData* data = (DimData*)Block(656);
        coupler.BaseData = data;
        palette.TolTypeIndex = 2;
        palette.TolPrecisionIndex = 3;
        palette.UpperTolDimensionText = "+0.10";
        palette.FitTolHoleTypeStr = "H7";
        palette.SpGenTolDimensionText = "<MOD-DIAM>";
        palette.IsTolMod = true;
        palette.HorizontalAlignIndex = -1;
        // Adding a recent tolerance and setting the rectangle are not counted; the six
        // notifications come from the six property writes before the -1 index.
        palette.addToRecentTols(false, "-0.05");
        palette.setCurrentRect(10.7, 20.2, 300, 200);

        Assert.Equal(new object[] { 2, 3, "+0.10", "H7", "<MOD-DIAM>", true },
            new object[] { palette.TolTypeIndex, palette.TolPrecisionIndex, palette.UpperTolDimensionText, palette.FitTolHoleTypeStr, palette.SpGenTolDimensionText, palette.IsTolMod });
        // Every change but the "no choice" index is announced to the host.
        Assert.Equal(6, Host.Of(data).Notifications);
        // Passing false when reading matches the false flag given to addToRecentTols, so the same
        // list is read back.
        Assert.Equal(new[] { "-0.05" }, Native.uiBaseDimData_c_getRecentTols((annotation::uiBaseDimData_c*)data, false));
        // The position is truncated, not rounded: 10.7 is stored as 10 and 20.2 as 20, while the
        // size passes through unchanged.
        Assert.Equal(new double[] { 10, 20, 300, 200 }, Host.Of(data).Get<double[]>("CurrentRect"));
    }

    [WpfFact]
    public void TwoSidedValuesAreTrimmed()
    {
        DimDataCoupler_c coupler = new DimDataCoupler_c();
        string value = "2.500 x 3.000", datum = "1.50° X 100";
        // Trailing zeros after a decimal point are trimmed from each number: 2.500 gives 2.5,
        // 3.000 gives 3 and 1.50 gives 1.5, while 100 keeps its zeros.
        coupler.fixDualDimVal(ref value, 2, 2, true);
        coupler.fixDualDimVal(ref datum, 2, 2, true);
        Assert.Equal("2.5 x 3", value);
        Assert.Equal("1.5° X 100", datum);
    }

    [WpfFact]
    public void SectionTypeChoiceReachesTheHost()
    {
        SectionDataCoupler_c coupler = new SectionDataCoupler_c();
        SectionInterface popup = coupler;
        // The defaults before any record is set are FirstSection 0 and Mode 1.
        Assert.Equal(new[] { 0, 1 }, new[] { popup.FirstSection, popup.Mode });

        SectionData* data = (SectionData*)Block(48);
        coupler.BaseData = data;
        popup.FirstSection = 2;
        Assert.Equal(2, popup.FirstSection);
        // One property write gives exactly one notification to the host.
        Assert.Equal(1, Host.Of(data).Notifications);
    }

    [WpfFact]
    public void SectionPopupStandsOnTheHostsSideOfItsAnchor()
    {
        double[] placed = null;
        Exception failure = null;
        // The WPF window must be created, placed and closed on an STA thread; any exception is
        // carried out and asserted on the test thread.
        Thread sta = new Thread(() =>
        {
            try
            {
                SectionDataCoupler_c coupler = new SectionDataCoupler_c();
                AnnotationWPF.SectionUIOnScreen window = new AnnotationWPF.SectionUIOnScreen { SectionInterface = coupler };
                coupler.OnScreenWnd = window;
                SectionData* data = (SectionData*)Block(48);
                coupler.BaseData = data;
                Host.Of(data).Set("AnchorX", 500.0);
                Host.Of(data).Set("AnchorY", 400.0);
                Host.Of(data).Set("AnchorSide", 2);
                coupler.PositionWindow(true);
                // Width and height are read after placement because the expected position is
                // derived from them; for example, a 200 by 100 window gives Left 300 and Top 350.
                placed = new[] { window.Left, window.Top, window.ActualWidth, window.ActualHeight };
                coupler.closeWPF();
            }
            catch (Exception e) { failure = e; }
        });
        sta.SetApartmentState(ApartmentState.STA);
        sta.Start();
        sta.Join();
        Assert.Null(failure);
        // Side 2: left of the point, centred on it.
        Assert.Equal(new[] { 500 - placed[2], 400 - placed[3] / 2 }, new[] { placed[0], placed[1] });
    }

    /// <summary>
    /// A minimal request whose only meaningful member is Preview, which returns whatever body the
    /// test assigns to Body.
    /// </summary>
    class PreviewRequest : Request_c
    {
        public gcBody_w* Body;
        public override gcBody_w* Preview => Body;
        public override DataPacket_c InitializePacket() => null;
        public override bool FinishCreation(DataPacket_c packet) => true;
        public override bool FinishEdit(DataPacket_c packet) => true;
        public override IUnitsConversion UnitsConversion => null;
    }

    [Fact]
    public void GtolPreviewReplacesOnlyItsOwnGraphics()
    {
        View* view = (View*)Block(8);
        // Both couplers share one view, and the view keys each coupler's graphics by that
        // coupler's hash code.
        GtolGrCoupler_c first = new GtolGrCoupler_c(view), second = new GtolGrCoupler_c(view);
        PreviewRequest request = new PreviewRequest { Body = (gcBody_w*)Block(8) };
        IntPtr firstBody = (IntPtr)request.Body;
        first.updateDisplay(request, null);
        second.updateDisplay(request, null);
        request.Body = (gcBody_w*)Block(8);
        // Updating first again with a new body replaces its earlier graphics instead of adding to
        // them, so only the new body is listed.
        first.updateDisplay(request, null);

        Assert.Equal(new[] { (IntPtr)request.Body }, Native.uiModelView_c_getGraphics(view, first.GetHashCode()));
        first.destroyDisplay();
        // destroyDisplay clears only first's graphics; second still shows the original body.
        Assert.Empty(Native.uiModelView_c_getGraphics(view, first.GetHashCode()));
        Assert.Equal(new[] { firstBody }, Native.uiModelView_c_getGraphics(view, second.GetHashCode()));
    }
}
