/*
 * Tests how a constrained reference plane request picks a plane evaluator for a triplet of
 * geometry constraints and validates the triplet. Geom builds a wrapper of one kind on a fresh
 * kernel reference, and Make turns a comma-separated string of kinds into a triplet. The theory
 * cases pass those triplets to GetCurrentEvaluatorType and Validate, then read the plane status
 * and message key left on the triplet. The other facts use a request's own initialized packet and
 * the conversion of a Normal_c.
 */
using IxreLor;
using Xunit;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;

public unsafe class RefPlaneTests
{
    /// <summary>A geometry of the given kind (Pt, Ln, Cr, Pl, Sf) on a kernel reference; "" is an empty slot.</summary>
    static GeometryWrapper_w Geom(string kind)
    {
        GeometryWrapper_w geom = new GeometryWrapper_w();
        switch (kind)
        {
            case "Pt": geom.Point = new PointWrapper_w(KernelObjects.New<moPointRef_w>()); break;
            case "Ln": geom.Line = new LineWrapper_w(KernelObjects.New<moLineRef_w>()); break;
            case "Cr": geom.Curve = new CurveWrapper_w(KernelObjects.New<moCurveRef_w>()); break;
            case "Pl": geom.Plane = new PlaneWrapper_w(KernelObjects.New<moPlaneRef_w>()); break;
            case "Sf": geom.Surface = new SurfaceWrapper_w(KernelObjects.New<moSurfaceRef_w>()); break;
            // Any kind not listed also returns null rather than failing, so a misspelt kind reads
            // as an empty slot.
            default: return null;
        }
        return geom;
    }

    /// <summary>
    /// Coincident relations on the kinds "Pt,Pt,Ln"; a slot written "Pt>" is a projection
    /// instead, "Pl^" a perpendicular.
    /// </summary>
    static Triplet Make(string kinds)
    {
        Triplet triplet = new Triplet();
        // Split keeps empty entries, so ",," gives three empty slots and "Pt,Ln," an empty third
        // one; a string with fewer than two commas would leave slots[i] out of range.
        string[] slots = kinds.Split(',');
        for (int i = 0; i < 3; i++)
        {
            // The marker is trimmed before Geom sees the kind, so "Ln>" builds a line and then
            // wraps it as a projection.
            string kind = slots[i].TrimEnd('>', '^');
            Triplet.ConstrainedGeom_c geom;
            if (slots[i].EndsWith(">"))
                geom = new Triplet.ProjectionGeom_c(i, Geom(kind), ProjectionType_e.eSurfaceNormal, false);
            else if (slots[i].EndsWith("^"))
                geom = new Triplet.PerpendicularGeom_c(i, Geom(kind));
            else
                geom = new Triplet.CoincidentGeom_c(i, Geom(kind));
            // Each constraint is built with its slot index and stored at that same index.
            triplet.SetConstrainedGeom(geom, i);
        }
        return triplet;
    }

    [Fact]
    public void ThreePointsSolveToAPlaneThroughTheirEvaluator()
    {
        ConstrRefPlaneRequest_c request = new ConstrRefPlaneRequest_c(new CoreComponent_c());
        ConstrRefPlaneRequest_c.ConstrainedRefPlane_c packet = (ConstrRefPlaneRequest_c.ConstrainedRefPlane_c)request.InitializePacket();
        Triplet triplet = (Triplet)packet.ActivePacket;
        // The packet's active triplet is filled in place, so the packet validated below holds the
        // three points.
        for (int i = 0; i < 3; i++)
            triplet.SetConstrainedGeom(new Triplet.CoincidentGeom_c(i, Geom("Pt")), i);

        Assert.Equal(typeof(PtPtPtPlaneEvaluator_c), request.GetCurrentEvaluatorType(triplet));
        Assert.True(packet.Validate(request));
        // A valid triplet leaves no status message behind.
        Assert.Null(triplet.CoreStatus);
        Assert.True(request.ApplyPacket(packet, 0));
    }

    [Theory]
    [InlineData(",,", "NullNullNullPlaneEvaluator_c", false, PlaneStatus_e.eUnderdefined, "ConstrRefPlnWarnMsg.InputIncomplete")]
    [InlineData("Pt,Ln,", "PtLnNullPlaneEvaluator_c", true, PlaneStatus_e.eUnderdefined, null)]
    [InlineData("Pt,Pt,Pl^", "PtPtPlPlaneEvaluator_c", true, PlaneStatus_e.eUnderdefined, null)]
    [InlineData("Pt,Pt,Pl", "PtPtPlPlaneEvaluator_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.TwoPointsInconstPlaneConstr")]
    [InlineData("Pt,Pt,Ln", "PtPtLnInvalidPlane_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.TwoPointsAndIncompatibleSel")]
    [InlineData("Ln,Pt,Pt", "PtPtLnInvalidPlane_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.TwoPointsAndIncompatibleSel")]
    [InlineData("Pt,Ln,Ln", "PtLnLnInvalidPlane_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.TwoLinesAndOtherSel")]
    [InlineData("Cr,Ln,Pt", "PtLnCrInvalidPlane_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.InvalidSelectionSet")]
    [InlineData("Pt,Ln>,", "PtLnNullPlaneEvaluator_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.ProjLineNoPlane")]
    [InlineData("Pt,Pt,Pt>", "PtPtPtPlaneEvaluator_c", false, PlaneStatus_e.eConflicting, "ConstrRefPlnErrMsg.ThreePointsNotCoinc")]
    public void EvaluatorRulesChooseAPlaneOrReportWhyNot(string kinds, string evaluator, bool valid, PlaneStatus_e status, string message)
    {
        ConstrRefPlaneRequest_c request = new ConstrRefPlaneRequest_c(new CoreComponent_c());
        Triplet triplet = Make(kinds);

        System.Type chosen = request.GetCurrentEvaluatorType(triplet);
        // GetCurrentEvaluatorType returns null for the empty triplet, mapped here to a name so
        // that one data column covers every case.
        Assert.Equal(evaluator, chosen == null ? "NullNullNullPlaneEvaluator_c" : chosen.Name);
        // Validate sets PlaneStatus and CoreStatus on the triplet, so they are read only after it.
        Assert.Equal(valid, triplet.Validate(request));
        Assert.Equal(status, triplet.PlaneStatus);
        Assert.Equal(message, triplet.CoreStatus == null ? null : triplet.CoreStatus.ResourceKey);
    }

    [Fact]
    public void CurveNormalPlaneWithoutItsOptionalPointConvertsToThreeGeometries()
    {
        ConstrRefPlaneRequest_c request = new ConstrRefPlaneRequest_c(new CoreComponent_c());
        ConstrRefPlaneRequest_c.Normal_c normal = new ConstrRefPlaneRequest_c.Normal_c(new CurveWrapper_w(KernelObjects.New<moCurveRef_w>()), null, false);

        // With only the curve given, Validate still succeeds.
        Assert.True(normal.Validate(request));
        Triplet triplet = Assert.IsType<Triplet>(normal.convertToThreeGeoms(request));
        Assert.IsType<Triplet.PerpendicularGeom_c>(triplet.GetConstrainedGeom(0));
        // Slot 0 becomes a perpendicular, and slot 1 holds a constraint whose GeomWrapper is null.
        Assert.Null(triplet.GetConstrainedGeom(1).GeomWrapper);
    }
}
