/*
 * Drives clsSWFunc against a BelnezoWorks application object to turn an in-memory board model into
 * a part, then inspects the documents and features the object records. The calls run in order:
 * AttachtoSW, CreateSWPart with an alignment byte, CreateBottomPlane, then DrawLoop and DrawHoles,
 * and finally CleanUp. Model values are in millimetres and appear in the features in metres, so
 * 1.6 becomes 0.0016. The last test shows that a top-side loop with a height fails when no bottom
 * plane was created.
 */
using System.Linq;
using cw5SWFunc;
using cw5UDTDEF;
using SolidWorks.Interop.sldworks;
using Xunit;

namespace cw5SWFunc.Tests
{
    public class BoardBuildTests
    {
        /// <summary>
        /// Adds one loop to the outline and one line segment per array, read as x1, y1, x2, y2 and
        /// included angle. In the board model the 360 segment is drawn as a circle, and a quarter
        /// turn as an arc.
        /// </summary>
        private static clsCADLoop Loop(clsIDFOutline outline, double zHeight, params double[][] segments)
        {
            clsCADLoop loop = outline.AddOutlineLoop();
            loop.zHeight = zHeight;
            foreach (double[] s in segments)
            {
                var line = (clsLineSegment)loop.AddLineSegment();
                line.x1 = s[0]; line.y1 = s[1]; line.x2 = s[2]; line.y2 = s[3]; line.IncludeAngle = s[4];
            }
            return loop;
        }

        /// <summary>
        /// What the IDF import does: a board model in the data classes, handed to clsSWFunc.
        /// </summary>
        private static clsUDTDEF BoardModel()
        {
            var model = new clsUDTDEF { BoardName = "Board", Units = clsUDTDEF.IDFUnits.iuMM };
            clsIDFOutline board = model.AddOutline();
            board.Type = clsIDFOutline.OutlineType.otBOARD;
            // A closed 100 by 80 rectangle of straight segments with a height of 1.6.
            Loop(board, 1.6, new[] { 0, 0, 100, 0, 0.0 }, new[] { 100, 0, 100, 80, 0.0 }, new[] { 100, 80, 0, 80, 0.0 }, new[] { 0, 80, 0, 0, 0.0 });
            clsIDFOutline part = model.AddOutline();
            Loop(part, 5, new[] { 50, 40, 55, 40, 360.0 });
            foreach (var at in new[] { new[] { 10.0, 10 }, new[] { 90.0, 70 } })
            {
                // Two plated holes are added with true and a non-plated one with false; only the
                // two plated holes appear in the PTH cut below.
                clsIDFHole hole = model.AddHole(true);
                hole.Xpos = at[0]; hole.Ypos = at[1]; hole.Diameter = 3.2; hole.PlatingStyle = clsIDFHole.HoleCategory.hcBOARDPLATED;
            }
            clsIDFHole other = model.AddHole(false);
            other.Xpos = 50; other.Ypos = 10; other.Diameter = 4; other.PlatingStyle = clsIDFHole.HoleCategory.hcBOARDNONPLATED;
            return model;
        }

        [Fact]
        public void BuildsBoardPartFromModel()
        {
            clsUDTDEF model = BoardModel();
            BelnezoWorks app = new BelnezoWorks();
            var sw = new clsSWFunc();
            // With alignment 1 the bottom plane is offset from Plane1; the next test uses 2 and
            // gets Plane2.
            byte alignment = 1;

            Assert.True(sw.AttachtoSW(ref app));
            Assert.True(sw.CreateSWPart(model.BoardName, true, ref alignment));
            Assert.True(sw.CreateBottomPlane(1.6));
            // The two DrawLoop calls differ only in name and last argument, and the board is
            // sketched on Plane1 while U1 is sketched on the new offset plane.
            Assert.True(sw.DrawLoop(ref model.Outlines[0].OutlineLoops, 0, 0, true, 0, "Board", false, false, true));
            Assert.True(sw.DrawLoop(ref model.Outlines[1].OutlineLoops, 0, 0, true, 0, "U1", false, false, false));
            Assert.True(sw.DrawHoles(ref model.Holes, "PTH", clsIDFHole.HoleCategory.hcBOARDPLATED));
            sw.CleanUp();

            var doc = (PartDocument)((BelnezoWorksClass)app).Documents.Single();
            Assert.Equal("Board", doc.Title);
            Assert.True(((BelnezoWorksClass)app).StatusBarVisible);
            // Skips the first three features and checks, in order, the seven added above: the
            // offset plane, then a sketch and a feature each for the board, U1 and the holes.
            FeatureItem[] built = doc.Features.Skip(3).ToArray();
            Assert.Equal(new[] { "RefPlane", "ProfileFeature", "Extrusion", "ProfileFeature", "Extrusion", "ProfileFeature", "Cut" }, built.Select(f => f.TypeName));
            Assert.Equal("Plane1", built[0].OffsetFrom);
            // The 1.6 mm height arrives as 0.0016 m, compared to nine decimal places.
            Assert.Equal(0.0016, built[0].Depth, 9);

            FeatureItem board = built[2];
            Assert.Equal("Board", board.Name);
            Assert.Equal(0.0016, board.Depth, 9);
            Assert.Equal(0x8000, board.Colour);
            Assert.Equal("Plane1", board.Sketch.Plane);
            // The second rectangle side, (100, 0) to (100, 80) mm, appears as start and end points
            // in metres with z 0.
            Assert.Equal(new[] { 0.1, 0, 0, 0.1, 0.08, 0 }, board.Sketch.Segments[1].Points);

            FeatureItem component = built[4];
            Assert.Equal("U1", component.Name);
            Assert.Equal(0.005, component.Depth, 9);
            Assert.Equal(built[0].Name, component.Sketch.Plane);   // the plane made at the board's top, not Plane1
            Assert.Equal("Circle", component.Sketch.Segments.Single().Kind);

            FeatureItem holes = built[6];
            Assert.Equal("PTH", holes.Name);
            // Each hole is checked as x, y and z in metres plus a fourth value of 0.0016; rounding
            // to nine places removes floating error from the unit conversion.
            Assert.Equal(new[] { new[] { 0.01, 0.01, 0, 0.0016 }, new[] { 0.09, 0.07, 0, 0.0016 } },
                holes.Sketch.Segments.Select(s => s.Points.Select(p => System.Math.Round(p, 9)).ToArray()));
        }

        [Fact]
        public void BottomPlaneIsOffsetFromTheChosenSketchPlane()
        {
            BelnezoWorks app = new BelnezoWorks();
            var sw = new clsSWFunc();
            byte alignment = 2;
            sw.AttachtoSW(ref app);
            Assert.True(sw.CreateSWPart("Side", false, ref alignment));
            Assert.True(sw.CreateBottomPlane(1.6));

            FeatureItem plane = ((PartDocument)((BelnezoWorksClass)app).Documents.Single()).Features.Last();
            Assert.Equal("Plane2", plane.OffsetFrom);
            Assert.Equal(0.0016, plane.Depth, 9);
        }

        [Fact]
        public void BottomSideLoopIsMirroredRotatedAndLeftFlatWithoutHeight()
        {
            BelnezoWorks app = new BelnezoWorks();
            var sw = new clsSWFunc();
            byte alignment = 1;
            sw.AttachtoSW(ref app);
            sw.CreateSWPart("Flat", false, ref alignment);
            var outline = new clsIDFOutline();
            // A quarter arc from (10, 0) to (0, 10) about the origin, turned by 90 degrees first.
            Loop(outline, 0, new[] { 10, 0, 0, 10, 90.0 });
            clsCADLoop[] loops = outline.OutlineLoops;

            // Draws on the bottom side with a 90 degree turn; because the loop's zHeight is 0, the
            // last feature is the sketch itself and no extrusion follows.
            Assert.True(sw.DrawLoop(ref loops, 0, 0, false, 90, "Keepout", false, false, false));

            var doc = (PartDocument)((BelnezoWorksClass)app).Documents.Single();
            SketchItem sketch = (SketchItem)doc.Features.Last();
            // The sketch name carries the loop's index in brackets.
            Assert.Equal("Keepout [0]", sketch.Name);
            SketchSegmentItem arc = sketch.Segments.Single();
            // Turned to (0, 10) -> (-10, 0), then X mirrored on the bottom side: (0, 0.01) -> (0.01, 0).
            double[] p = arc.Points.Select(v => System.Math.Round(v, 9)).ToArray();
            Assert.Equal(new[] { 0, 0, 0, 0, 0.01, 0, 0.01, 0, 0.0 }, p);
            // Direction -1 is the arc's sense after the turn and the mirror.
            Assert.Equal(-1, arc.Direction);
            // The model's loop keeps its millimetre coordinates; the turn and mirror apply only to
            // what is drawn.
            Assert.Equal(10.0, loops[0].LineSegments[0].x1);
        }

        [Fact]
        public void NewSessionThroughProgIdAndTopLoopNeedsBottomPlane()
        {
            var sw = new clsSWFunc();
            byte alignment = 1;
            var outline = new clsIDFOutline();
            Loop(outline, 2, new[] { 0, 0, 10, 0, 0.0 });
            clsCADLoop[] loops = outline.OutlineLoops;

            // Without an AttachtoSW call, CreateSWPart still returns true.
            Assert.True(sw.CreateSWPart("NoSession", false, ref alignment));
            // A top-side loop with height 2 fails here because CreateBottomPlane was never called.
            Assert.False(sw.DrawLoop(ref loops, 0, 0, true, 0, "C1", false, false, false));
        }
    }
}
