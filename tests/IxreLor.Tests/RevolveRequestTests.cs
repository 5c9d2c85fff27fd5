/*
 * Checks that the revolve end-condition hints accept a point or a plane when the main packet's end
 * specs call for one, whether the matching spec sits in the first or the second slot.
 */
using IxreLor;
using Xunit;
using Revolve = IxreLor.RevolveRequest_c.MainRevolvePacket_c;

/// <summary>
/// The end-condition hints are handed the main revolve packet and ask the end spec it holds.
/// </summary>
public unsafe class RevolveRequestTests
{
    [Fact]
    public void ToPointEndTakesAPointThroughTheMainPacket()
    {
        Revolve packet = new Revolve { RevolveEndSpec1 = new Revolve.BlindEndSpec_c(), RevolveEndSpec2 = new Revolve.ToPointEndSpec_c() };
        PointWrapper_w point = new PointWrapper_w(KernelObjects.New<moPointRef_w>());

        // The to-point spec is in the second slot while the first is blind, and the hint still
        // takes the point.
        Assert.True(new Revolve.ToPointEndSpec_c.PointSubmittable().IsSubmittable(null, packet, point));
    }

    [Fact]
    public void ToSurfaceAndOffsetEndsTakeAPlaneThroughTheMainPacket()
    {
        Revolve packet = new Revolve { RevolveEndSpec1 = new Revolve.ToSurfaceEndSpec_c() };
        PlaneWrapper_w plane = new PlaneWrapper_w(KernelObjects.New<moPlaneRef_w>());
        Revolve.ToSurfaceEndSpec_c.SurfaceSubmittable hint = new Revolve.ToSurfaceEndSpec_c.SurfaceSubmittable();

        Assert.True(hint.IsSubmittable(null, packet, plane));
        packet.RevolveEndSpec1 = new Revolve.BlindEndSpec_c();
        // The same surface hint also accepts a plane for an offset-from-surface end in the second
        // slot.
        packet.RevolveEndSpec2 = new Revolve.OffsetFromSurfaceEndSpec_c();
        Assert.True(hint.IsSubmittable(null, packet, plane));
    }
}
