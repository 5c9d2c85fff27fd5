/*
 * Runs document requests on a fresh temporary part file. The tests cover unit conversion between
 * system values and the model's display units, and the copy of a packet that a request makes when
 * it applies or serializes it. Each test opens a DocRequest_c on m_part and closes it at the end.
 * xUnit builds a new instance for each test, so Dispose deletes that test's file.
 */
using System;
using System.IO;
using IxreLor;
using Xunit;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

public unsafe class CoreTests : IDisposable
{
    /// <summary>
    /// GetTempFileName creates an empty file with a unique name when the instance is built.
    /// </summary>
    readonly string m_part = Path.GetTempFileName();

    public void Dispose()
    {
        File.Delete(m_part);
    }

    [Fact]
    public void UnitsConvertBetweenSystemValuesAndTheModelsUnits()
    {
        DocRequest_c doc = new DocRequest_c(m_part);
        IUnitsConversion units = doc.UnitsConversion;

        // A system length of 0.0254 shows as 25.40mm, so system lengths are in metres and the
        // model shows millimetres with two decimals.
        Assert.Equal("25.40mm", new LengthUnitsAttr(0.0, 1.0).ConvertToUi(units, 0.0254, true, false));
        // A bare number is read in model units (12.3 mm gives 0.0123 m), while a unit suffix such
        // as in overrides them.
        Assert.Equal(0.0123, units.ConvertToSystemLength("12.3"), 10);
        Assert.Equal(0.0254, units.ConvertToSystemLength("1in"), 10);
        Assert.Equal("90.00\u00b0", units.ConvertToUiAngle(Math.PI / 2, true, false));
        // Density is checked only as a round trip, to six places.
        Assert.Equal(7850.0, units.ConvertToSystemDensity(units.ConvertToUiDensity(7850.0)), 6);
        // Unknown units make the length check return false, while the angle conversion throws
        // FormatException on text it cannot read.
        Assert.False(units.ValidSystemLengthValue("3 furlongs"));
        Assert.Throws<FormatException>(() => units.ConvertToSystemAngle("right"));
        doc.Close();
    }

    [Fact]
    public void AppliedPacketIsAnXmlCopyOfTheCallersPacket()
    {
        DocRequest_c doc = new DocRequest_c(m_part);
        BodyImportRequest_c request = new BodyImportRequest_c(doc.Model);
        BodyImportRequest_c.BodyPacket_c packet = new BodyImportRequest_c.BodyPacket_c("<body/>");
        DataPacket_c copy = null;
        // ReplacePacket hands over the packet that the request swaps in, which is how the test
        // gets hold of the copy.
        packet.ReplacePacket += (oldPacket, newPacket) => copy = newPacket;

        Assert.True(request.ApplyPacket(packet, 0));
        BodyImportRequest_c.BodyPacket_c copied = Assert.IsType<BodyImportRequest_c.BodyPacket_c>(copy);
        Assert.NotSame(packet, copied);
        Assert.Equal("<body/>", copied.Package);
        doc.Close();
    }

    /// <summary>Reaches the request's packet copy for a packet that holds geometry.</summary>
    class CopyingRequest : BodyImportRequest_c
    {
        public CopyingRequest(CoreModel_c model) : base(model) { }
        public DataPacket_c Copy(DataPacket_c packet) => SerializePacket(packet);
    }

    [Fact]
    public void PacketCopyKeepsGeometryReferencesAndRelations()
    {
        DocRequest_c doc = new DocRequest_c(m_part);
        moPointRef_w* point = KernelObjects.New<moPointRef_w>();
        Triplet triplet = new Triplet();
        // Slot 1 gets a distance of 0.25 on a kernel point, with reverse set and a count of 2;
        // slot 0 is never set.
        triplet.SetConstrainedGeom(new Triplet.DistanceGeom_c(1, new GeometryWrapper_w((moRefWrapper_c*)point), 0.25, true, 2), 1);
        ConstrRefPlaneRequest_c.ConstrainedRefPlane_c packet = new ConstrRefPlaneRequest_c.ConstrainedRefPlane_c();
        packet.ActivePacket = triplet;

        ConstrRefPlaneRequest_c.ConstrainedRefPlane_c copy = (ConstrRefPlaneRequest_c.ConstrainedRefPlane_c)new CopyingRequest(doc.Model).Copy(packet);

        Triplet.DistanceGeom_c distance = Assert.IsType<Triplet.DistanceGeom_c>(((Triplet)copy.ActivePacket).GetConstrainedGeom(1));
        Assert.Equal(0.25, distance.Distance);
        Assert.Equal(2, distance.Count);
        Assert.True(distance.Reverse);
        // The copied wrapper refers to the same kernel point, so geometry references survive the
        // copy by identity rather than being duplicated.
        Assert.True(distance.GeomWrapper.Point.Ref == point);
        // Slot 0, never set on the source, comes back as a CoincidentGeom_c in the copy.
        Assert.IsType<Triplet.CoincidentGeom_c>(((Triplet)copy.ActivePacket).GetConstrainedGeom(0));
        doc.Close();
    }
}
