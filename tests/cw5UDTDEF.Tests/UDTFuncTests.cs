/*
 * Tests clsUDTFunc over the board model held in its cIDFObject. VerifyUDT checks the header and
 * outlines and reports the first failed check as a power-of-two code, along with the node
 * involved. GetFeatureIDfromCADID maps a CAD feature name back to a prefixed node ID. UDTtoDisk
 * and UDTFromDisk write the model to a file and read it back. The Board helper builds a model that
 * passes every check, and each test changes it from there.
 */
using System.IO;
using cw5UDTDEF;
using Xunit;

public class UDTFuncTests
{
    // A board file that passes every check: version, type, name, one board outline with a height.
    static clsUDTFunc Board()
    {
        var f = new clsUDTFunc();
        // Builds the model inside the functions object, so the model under test is the one its
        // methods read.
        clsUDTDEF m = f.cIDFObject;
        m.VersionNo = "3.0";
        m.FileType = "BOARD_FILE";
        m.BoardName = "board1";
        clsIDFOutline o = m.AddOutline();
        o.SetCurrentOutlineType(clsIDFOutline.OutlineType.otBOARD);
        clsCADLoop loop = o.AddOutlineLoop();
        loop.zHeight = 1.6;
        loop.AssociatedCADFeature = "Boss-Extrude1";
        var seg = (clsLineSegment)loop.AddLineSegment();
        seg.x2 = 100;
        clsIDFOutline keepout = m.AddOutline();
        keepout.SetCurrentOutlineType(clsIDFOutline.OutlineType.otROUTE_KEEPOUT);
        // The route keepout loop has no zHeight, and the board still passes, so the height check
        // does not require one on this loop.
        keepout.AddOutlineLoop().AssociatedCADFeature = "Cut-Extrude2";
        clsIDFComponentInstance ci = m.AddComponentInstance();
        ci.RefDes = "R1";
        ci.AssociatedCADFeature = "R1-1";
        return f;
    }

    [Fact]
    public void VerifyUDT_passes_a_good_board_and_fills_header_defaults()
    {
        clsUDTFunc f = Board();
        int errors = 0;
        string node = null;
        // VerifyUDT returns true even when a check fails; the outcome is carried in errors and
        // node.
        Assert.True(f.VerifyUDT(ref errors, ref node));
        Assert.Equal(0, errors);
        Assert.Equal("", node);
        // Missing header fields get defaults: a source system and creation date are filled in, the
        // board file version becomes 1 and the units millimetres.
        Assert.NotNull(f.cIDFObject.SourceSystem);
        Assert.NotNull(f.cIDFObject.CreationDate);
        Assert.Equal(1, f.cIDFObject.BoardFileVersion);
        Assert.Equal(clsUDTDEF.IDFUnits.iuMM, f.cIDFObject.Units);

        f.cIDFObject.AddComponentInstance().RefDes = "";
        Assert.True(f.VerifyUDT(ref errors, ref node));
        // An instance with an empty RefDes gives 64, and the node is CI followed by the instance
        // index, 1 for this second instance.
        Assert.Equal(64, errors);
        Assert.Equal("CI1", node);
    }

    [Fact]
    public void VerifyUDT_reports_the_first_failed_check()
    {
        int Check(System.Action<clsUDTDEF> spoil)
        {
            clsUDTFunc f = Board();
            spoil(f.cIDFObject);
            int errors = 0;
            string node = null;
            Assert.True(f.VerifyUDT(ref errors, ref node));
            return errors;
        }
        // Each spoil breaks one check on an otherwise good board, so the result is that check's
        // own code: version 1, file type 2, name 4, missing outlines 8, first outline not a board
        // 16, zero board height 32.
        Assert.Equal(1, Check(m => m.VersionNo = "1.0"));
        Assert.Equal(2, Check(m => m.FileType = "LIBRARY_FILE"));
        Assert.Equal(4, Check(m => m.BoardName = ""));
        Assert.Equal(8, Check(m => { m.Outlines = null; }));
        Assert.Equal(16, Check(m => m.Outlines[0].Type = clsIDFOutline.OutlineType.otOTHER_OUTLINE));
        Assert.Equal(32, Check(m => m.Outlines[0].OutlineLoops[0].zHeight = 0));
    }

    [Fact]
    public void GetFeatureIDfromCADID_prefixes_by_kind_and_index()
    {
        clsUDTFunc f = Board();
        // An ID is a kind prefix plus the owner's index in its list. R1-1 is instance 0,
        // Boss-Extrude1 is the board outline at 0, and Cut-Extrude2 is the keepout at outline
        // index 1; an unknown name gives an empty string.
        Assert.Equal("CI0", f.GetFeatureIDfromCADID("R1-1"));
        Assert.Equal("BD0", f.GetFeatureIDfromCADID("Boss-Extrude1"));
        Assert.Equal("RK1", f.GetFeatureIDfromCADID("Cut-Extrude2"));
        Assert.Equal("", f.GetFeatureIDfromCADID("Nothing"));
    }

    [Fact]
    public void UDTtoDisk_and_UDTFromDisk_round_trip_a_full_model_and_a_missing_file_fails()
    {
        clsUDTFunc f = Board();
        clsIDFHole hole = f.cIDFObject.AddHole(true);
        hole.Diameter = 3.2;
        hole.PlatingStyle = clsIDFHole.HoleCategory.hcBOARDPLATED;
        f.cIDFObject.AddNote().Text = "note";
        clsIDFComponent c = f.cIDFObject.AddComponent();
        c.PackageName = "SOIC8";
        c.AddComponentLoop().zHeight = 2;
        c.AddProperty().Name = "Value";
        string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".udt");
        try
        {
            var g = new clsUDTFunc();
            bool ok = true;
            // Reading before the file exists sets ok to false.
            g.UDTFromDisk(path, ref ok);
            Assert.False(ok);
            Assert.True(f.UDTtoDisk(path));
            g.UDTFromDisk(path, ref ok);
            Assert.True(ok);
            clsUDTDEF m = g.cIDFObject;
            Assert.Equal("board1", m.BoardName);
            Assert.Equal(100, m.Outlines[0].OutlineLoops[0].LineSegments[0].x2);
            Assert.Equal(clsIDFOutline.OutlineType.otROUTE_KEEPOUT, m.Outlines[1].Type);
            Assert.Equal(3.2, m.Holes[0].Diameter);
            // nPlatedHoles comes back as 1 for the one hole added with true.
            Assert.Equal(1, m.nPlatedHoles);
            Assert.Equal("note", m.Notes[0].Text);
            Assert.Equal("Value", m.Components[0].Properties[0].Name);
            Assert.Equal(2, m.Components[0].ComponentLoops[0].zHeight);
            Assert.Equal("R1", m.ComponentInstances[0].RefDes);
        }
        finally
        {
            File.Delete(path);
        }
    }
}
