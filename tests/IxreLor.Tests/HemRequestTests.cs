/*
 * Checks that initializing a teardrop hem packet, from a request whose hem angle is 1.5π, keeps
 * that angle on both the packet and the request.
 */
using System;
using IxreLor;
using Xunit;

public class HemRequestTests
{
    [Fact]
    public void TearDropKeepsTheLargestAllowedAngle()
    {
        HemRequest_c request = new HemRequest_c(new CoreComponent_c());
        request.HemAngle = 1.5 * Math.PI;
        HemRequest_c.HemMainPacket_c.tearDropType_c tearDrop = new HemRequest_c.HemMainPacket_c.tearDropType_c();

        Assert.True(tearDrop.Initialize(request, 0));
        Assert.Equal(1.5 * Math.PI, tearDrop.HemTearDropAngle);
        Assert.Equal(1.5 * Math.PI, request.HemAngle);
    }
}
