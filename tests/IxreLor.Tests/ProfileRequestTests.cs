/*
 * Checks ConvertEntitiesPacket_c bookkeeping: two entities are mapped to faces at indices 0 and 1,
 * and deselecting the second entity removes its face from LoopMap, leaving face0 as the only key.
 */
using IxreLor;
using Xunit;

public class ProfileRequestTests
{
    [Fact]
    public void DeselectingAnEdgeOfTheSecondFaceDropsThatFacesLoop()
    {
        ProfileRequest_c.ConvertEntitiesPacket_c packet = new ProfileRequest_c.ConvertEntitiesPacket_c();
        MultipleConvertEntityWrapper_w face0 = new MultipleConvertEntityWrapper_w(), face1 = new MultipleConvertEntityWrapper_w();
        MultipleConvertEntityWrapper_w edge1 = new MultipleConvertEntityWrapper_w();
        packet.AddToMaps(new MultipleConvertEntityWrapper_w(), face0, 0);
        packet.AddToMaps(edge1, face1, 1);

        Assert.True(packet.DeSelectIfSelected(edge1));
        Assert.Same(face0, Assert.Single(packet.LoopMap).Key);
    }
}
