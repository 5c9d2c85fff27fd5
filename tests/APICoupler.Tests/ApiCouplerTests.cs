/*
 * Drives API couplers the way the host calls them. Data allocates a zeroed unmanaged call record,
 * links it to the shared selection manager and the open part's model, and clears the selection.
 * Select pushes selections of a wrapper type through the coupler's own selection converter. Run
 * invokes run by reflection and reads back the packet the coupler filled. Each coupler goes
 * through record, coupler, selection and run, and the asserts check that the selected objects and
 * the record's values arrive in the packet's properties.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using APICoupler;
using APITools;
using IxreLor;
using Xunit;
using Profile = IxreLor.ProfileRequest_c;
using Triplet = IxreLor.ConstrRefPlaneRequest_c.GeometryConstraintTriplet_c;
using Mask = moRefPlaneSolverGeomMask_e;

/// <summary>
/// API calls as the host makes them: its data (the document's selection manager and the call's
/// values), the user's selection, then run(): the packet each coupler fills reaches its operation.
/// </summary>
public unsafe class ApiCouplerTests
{
    // The open part and its selection manager; each call starts from an empty selection.
    static readonly DocRequest_c s_part = new DocRequest_c(System.IO.Path.GetTempFileName());
    /// <summary>
    /// One static manager is shared by every record that Data creates, so selections left by one
    /// call remain until the next Data call clears them.
    /// </summary>
    static readonly uiSelectionMan_c* s_selMan = (uiSelectionMan_c*)Marshal.AllocHGlobal(8);

    /// <summary>
    /// Treats the start of every T as an apiData_c and writes the header fields through that view.
    /// The selection is cleared last, so the coupler built from this record starts with nothing
    /// selected.
    /// </summary>
    static T* Data<T>() where T : unmanaged
    {
        // AllocHGlobal does not initialize memory, so the next line resets every field of the
        // record to its default before the header is written.
        T* data = (T*)Marshal.AllocHGlobal(sizeof(T));
        *data = default(T);
        ((apiData_c*)data)->selMan = s_selMan;
        ((apiData_c*)data)->model = s_part.Model.Model;
        HostSelection.Clear(s_selMan);
        return data;
    }

    /// <summary>
    /// GetProperty returns null for an unknown name, so a misspelt name fails with a
    /// NullReferenceException at GetValue rather than with a clear message.
    /// </summary>
    static object Member(object coupler, string name)
    {
        return coupler.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(coupler, null);
    }

    // The user selects count objects of the wrapper type before the call.
    static void Select(object coupler, void* data, Type wrapperType, int count = 1)
    {
        // Each coupler carries its own selection coupler; its converter's factories for the
        // wrapper type supply the selection type handed to the host.
        apiSelectionCoupler_c selection = (apiSelectionCoupler_c)Member(coupler, "APISelectionCoupler");
        // Each pass adds one selection of that type, so count sets how many such objects the
        // coupler will find.
        for (int i = 0; i < count; i++)
            HostSelection.Select(((apiData_c*)data)->selMan, selection.Converter.AllFactories(wrapperType).UoSelectType);
    }

    static P Run<P>(object coupler) where P : DataPacket_c
    {
        // The method is looked up by name and invoked with no arguments; a false result fails the
        // test before any packet is read.
        Assert.True((bool)coupler.GetType().GetMethod("run").Invoke(coupler, null));
        // The packet is read only after run has filled it; the cast to P fails if the coupler
        // built a different packet type.
        return (P)Member(coupler, "DataPacket");
    }

    [Fact]
    public void SketchToolsTakeTheSelectedEntitiesAndTheCallsValues()
    {
        apiJogLineData_c* jog = Data<apiJogLineData_c>();
        // Index 0 of each point array comes back as x, for example nearPoint[0] = 1 gives
        // NearPoint.x = 1, so array order maps to x, y, z.
        jog->nearPoint[0] = 1; jog->nextPoint[0] = 2;
        apiJogLineCoupler_c jogLine = new apiJogLineCoupler_c(jog, null);
        Select(jogLine, jog, typeof(LinearSketchEntWrapper_w));
        Profile.JogLinePacket_c jogPacket = Run<Profile.JogLinePacket_c>(jogLine);
        Assert.Single(jogPacket.LinearSketchEntArray);
        Assert.Equal(1, jogPacket.NearPoint.x);
        Assert.Equal(2, jogPacket.NextPoint.x);

        apiSplitEntityData_c* split = Data<apiSplitEntityData_c>();
        // Index 2 lands in z, so SplitPoint.z is expected to be 3.
        split->splitPoint[2] = 3;
        apiSplitEntityCoupler_c splitEntity = new apiSplitEntityCoupler_c(split, null);
        Select(splitEntity, split, typeof(SketchEntWrapper_w));
        Profile.SplitEntityPacket_c splitPacket = Run<Profile.SplitEntityPacket_c>(splitEntity);
        Assert.True(splitPacket.FromAPI && splitPacket.SketchEnt != null);
        Assert.Equal(3, splitPacket.SplitPoint.z);

        apiConvertEntitiesData_c* convert = Data<apiConvertEntitiesData_c>();
        convert->chain = true;
        apiConvertEntitiesCoupler_c convertEntities = new apiConvertEntitiesCoupler_c(convert, null);
        // Two selections must give two convert entities, and chain set in the record must come
        // back as Chain.
        Select(convertEntities, convert, typeof(MultipleConvertEntityWrapper_w), 2);
        Profile.ConvertEntitiesPacket_c convertPacket = Run<Profile.ConvertEntitiesPacket_c>(convertEntities);
        Assert.Equal(2, convertPacket.ConvertEntArray.Count);
        Assert.True(convertPacket.Chain);

        apiIntersectionCurveData_c* curves = Data<apiIntersectionCurveData_c>();
        apiIntersectionCurveCoupler_c intersection = new apiIntersectionCurveCoupler_c(curves, null);
        Select(intersection, curves, typeof(SketchIntersectionFaceWrapper_w));
        Assert.Single(Run<Profile.IntersectionCurvesPacket_c>(intersection).IntersectionCurveArray);

        apiToggleConstructionGeometryData_c* toggle = Data<apiToggleConstructionGeometryData_c>();
        apiToggleConstructionGeometryCoupler_c construction = new apiToggleConstructionGeometryCoupler_c(toggle, null);
        Select(construction, toggle, typeof(SketchEntWrapper_w), 3);
        // Only the entities count: another type selected with them is not taken.
        Select(construction, toggle, typeof(LinearSketchEntWrapper_w));
        Assert.Equal(3, Run<Profile.ConstructionGeomPacket_c>(construction).SketchEntArray.Count);
    }

    [Fact]
    public void FeatureCallsTakeTheSelectedGeometryAndTheCallsValues()
    {
        apiDeleteFaceData_c* delete = Data<apiDeleteFaceData_c>();
        delete->refill = 2;
        apiDeleteFaceCoupler_c deleteFace = new apiDeleteFaceCoupler_c(delete, null);
        Select(deleteFace, delete, typeof(FaceSurfaceWrapper_w), 2);
        DeleteFaceRequest_c.ActualDeleteFacePacket_c deletePacket = Run<DeleteFaceRequest_c.ActualDeleteFacePacket_c>(deleteFace);
        Assert.Equal(2, deletePacket.SingleFaceArray.Count);
        Assert.Equal(2, deletePacket.Refill);

        apiSpeedPakData_c* speedPak = Data<apiSpeedPakData_c>();
        // With these record values the packet is expected to come back with RemoveGraphics false
        // and ActivatePowerSelect true.
        speedPak->type = 1; speedPak->part = -1; speedPak->face = 0.5;
        apiSpeedPakCoupler_c shrinkWrap = new apiSpeedPakCoupler_c(speedPak, null);
        // Faces and a body are selected together; the packet separates them into two faces and one
        // part.
        Select(shrinkWrap, speedPak, typeof(SingleFaceWrapper_w), 2);
        Select(shrinkWrap, speedPak, typeof(BodyWrapper_w));
        ShrinkWrapRequest_c.GeomModePacket_c wrapPacket = Run<ShrinkWrapRequest_c.GeomModePacket_c>(shrinkWrap);
        Assert.False(wrapPacket.RemoveGraphics);
        Assert.True(wrapPacket.ActivatePowerSelect);
        Assert.Equal(2, wrapPacket.FaceArray.Count);
        Assert.Single(wrapPacket.PartsArray);

        apiConvertToSheetMetalData_c* sheet = Data<apiConvertToSheetMetalData_c>();
        // All three values are copied into the record, but only the thickness and keepBody are
        // checked in the packet.
        sheet->thickness = 0.002; sheet->radius = 0.001; sheet->keepBody = true;
        // The conversion the call edits.
        apiConvertToSheetMetalCoupler_c convert = new apiConvertToSheetMetalCoupler_c(sheet, KernelObjects.New<moSolidToSheetMetal_c>());
        // One edge face becomes FixedEnt, and the four bend wrappers selected next fill
        // EdgeFaceBendsArray.
        Select(convert, sheet, typeof(EdgeFaceWrapper_w));
        Select(convert, sheet, typeof(SolidToSheetMetalRequest_c.BendRipMainPacket_c.EdgeFaceBendWrapper_w), 4);
        SolidToSheetMetalRequest_c.BendRipMainPacket_c sheetPacket = Run<SolidToSheetMetalRequest_c.BendRipMainPacket_c>(convert);
        Assert.NotNull(sheetPacket.FixedEnt);
        Assert.Equal(4, sheetPacket.EdgeFaceBendsArray.Count);
        Assert.Equal(0.002, sheetPacket.SheetThickness);
        Assert.True(sheetPacket.KeepBody);
    }

    [Fact]
    public void RefPlaneConstraintsComeBackAsTheCallGaveThem()
    {
        apiNewConstraintRefplaneData_c* data = Data<apiNewConstraintRefplaneData_c>();
        // Each mask combines solver flags for one of the three constraints; each must round-trip
        // unchanged through the coupler and convertConstraintForAPI.
        int[] masks =
        {
            (int)(Mask.moRefPlaneSolverGeomMask_Distance_c | Mask.moRefPlaneSolverGeomMask_ReverseSense_c),
            (int)(Mask.moRefPlaneSolverGeomMask_Projection_c | Mask.moRefPlaneSolverGeomMask_Projection_OnSketchNormal_c),
            (int)Mask.moRefPlaneSolverGeomMask_Coincident_c,
        };
        for (int i = 0; i < 3; i++)
        {
            data->constraint[i] = masks[i];
            // Only the first constraint carries a value (0.01) and a count of 3; the other two use
            // 0 and 1.
            data->value[i] = i == 0 ? 0.01 : 0;
            data->count[i] = i == 0 ? 3 : 1;
        }
        apiNewConstraintRefplaneCoupler_c plane = new apiNewConstraintRefplaneCoupler_c(data, null);
        // Three geometries are selected, one for each constraint slot.
        Select(plane, data, typeof(GeometryWrapper_w), 3);
        Triplet triplet = Run<Triplet>(plane);

        // Because the first mask holds the distance flag, the first geometry must be a
        // DistanceGeom_c.
        Assert.IsType<Triplet.DistanceGeom_c>(triplet.Geometry0);
        for (int i = 0; i < 3; i++)
        {
            // count starts at 1 and is overwritten through its pointer. For slot 0 the call must
            // give back the mask with Distance and ReverseSense, a value of 0.01 and a count of 3.
            int mask, count = 1;
            double value;
            triplet.GetConstrainedGeom(i).convertConstraintForAPI(&mask, &value, &count);
            Assert.Equal(masks[i], mask);
            Assert.Equal(data->value[i], value);
            Assert.Equal(data->count[i], count);
        }
        ConstrRefPlaneRequest_c request = (ConstrRefPlaneRequest_c)Member(plane, "Request");
        // The request must be marked as created by the API and as if OK had been clicked.
        Assert.True(request.IsBeingCreatedByAPI && request.isOKClicked);

        // A plane kind whose reference is not selected is not made.
        apiConstraintRefplaneData_c* offset = Data<apiConstraintRefplaneData_c>();
        offset->type = (int)apiRefPlaneType_e.Distance;
        offset->distance = 0.02;
        apiConstraintRefplaneCoupler_c offsetPlane = new apiConstraintRefplaneCoupler_c(offset, null);
        // run is called directly here because Run asserts true; with no plane selected, run must
        // return false.
        Assert.False(offsetPlane.run());
        Select(offsetPlane, offset, typeof(PlaneWrapper_w));
        // After the plane is selected, the distance from the record (0.02) must arrive in the
        // distance geometry.
        Triplet.DistanceGeom_c distance = Assert.IsType<Triplet.DistanceGeom_c>(Run<Triplet>(offsetPlane).Geometry0);
        Assert.Equal(0.02, distance.Distance);

        // A plane normal to a curve through a point: perpendicular to the curve, on the point.
        apiConstraintRefplaneData_c* normal = Data<apiConstraintRefplaneData_c>();
        normal->type = (int)apiRefPlaneType_e.NormalToCurve;
        apiConstraintRefplaneCoupler_c normalPlane = new apiConstraintRefplaneCoupler_c(normal, null);
        Select(normalPlane, normal, typeof(CurveWrapper_w));
        Select(normalPlane, normal, typeof(PointWrapper_w));
        Triplet normalTriplet = Run<Triplet>(normalPlane);
        Assert.IsType<Triplet.PerpendicularGeom_c>(normalTriplet.Geometry0);
        Assert.IsType<Triplet.CoincidentGeom_c>(normalTriplet.Geometry1);
    }
}
