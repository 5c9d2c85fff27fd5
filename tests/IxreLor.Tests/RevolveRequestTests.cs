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

        Assert.True(new Revolve.ToPointEndSpec_c.PointSubmittable().IsSubmittable(null, packet, point));
    }
}
