/*
 * Drives ReviewManager against a BelnezoWorksClass application to step through a part's feature
 * history. Part builds the fixture part, and Here reads the name, comment and root and end flags
 * at the current position. The tests step forward and back, start from the last frozen feature,
 * hold rollback events while detached, follow document and task pane changes, and poll while Play
 * runs to the end.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using PartReviewer;
using SolidWorks.Interop.sldworks;
using Xunit;

public class ReviewManagerTests
{
    // A part with the three default planes, then Sketch1, Extrude1 (commented), Sketch2, Cut1.
    static PartDocument Part(BelnezoWorksClass app)
    {
        PartDocument part = (PartDocument)app.NewPart();
        part.Author = "A. Designer";
        part.AddFeature(new SketchItem(part, "Sketch1", "Plane1") { Comment = "profile" });
        part.AddFeature(new FeatureItem(part, "Extrusion", "Extrude1") { Comment = "base block" });
        part.AddFeature(new SketchItem(part, "Sketch2", "Plane2"));
        part.AddFeature(new FeatureItem(part, "Cut", "Cut-Extrude1"));
        return part;
    }

    /// <summary>
    /// The last and frozen outputs are dropped; the test that checks the freeze state calls
    /// GetFeatureComment itself.
    /// </summary>
    static string Here(ReviewManager manager, out Comment comment, out bool isRoot, out bool isEnd)
    {
        string name;
        bool last, frozen;
        comment = manager.GetFeatureComment(out name, out isRoot, out isEnd, out last, out frozen);
        return name;
    }

    [Fact]
    public void StepsThroughTheHistoryAndReadsComments()
    {
        BelnezoWorksClass app = new BelnezoWorksClass();
        PartDocument part = Part(app);
        ReviewManager manager = new ReviewManager(app);
        Comment comment;
        bool isRoot, isEnd;
        Assert.True(manager.IsPartDoc());
        Assert.Equal("A. Designer", manager.GetAuthor());

        manager.JumpToStart();
        // At the start the current item is the root, named by the part's title, and it has no
        // comment.
        Assert.Equal(part.GetTitle(), Here(manager, out comment, out isRoot, out isEnd));
        Assert.True(isRoot);
        Assert.Null(comment);

        for (int i = 0; i < 4; i++)
            manager.StepForward(false);   // three planes, then Extrude1 past Sketch1
        Assert.Equal("Extrude1", Here(manager, out comment, out isRoot, out isEnd));
        Assert.Equal("base block", comment.Text);
        // 5 counts the items up to and including Extrude1: three planes, Sketch1 and Extrude1.
        Assert.Equal(5, part.GetRollbackPosition());

        // StepBack(true) stops on the sketch under Extrude1, while StepBack(false) further down
        // skips Sketch2 and goes from the end straight back to Extrude1.
        manager.StepBack(true);
        Assert.Equal("Sketch1", Here(manager, out comment, out isRoot, out isEnd));
        Assert.Equal("profile", comment.Text);
        manager.StepForward(false);
        manager.StepForward(false);       // past Sketch2 to the last feature: the end
        Assert.Equal("Cut-Extrude1", Here(manager, out comment, out isRoot, out isEnd));
        // The last feature counts as the end, so isEnd is set and IsRolledToEnd agrees.
        Assert.True(isEnd);
        Assert.Null(comment);
        Assert.True(manager.IsRolledToEnd());

        manager.StepBack(false);
        Assert.Equal("Extrude1", Here(manager, out comment, out isRoot, out isEnd));
        manager.JumpToEnd();
        Assert.True(manager.IsRolledToEnd());
    }

    [Fact]
    public void TheLastFrozenFeatureIsWhereTheHistoryStarts()
    {
        BelnezoWorksClass app = new BelnezoWorksClass();
        PartDocument part = Part(app);
        part.FreezePosition = 4;          // the planes and Sketch1 are frozen
        ReviewManager manager = new ReviewManager(app);
        string name;
        bool isRoot, isEnd, last, frozen;

        manager.JumpToStart();
        manager.GetFeatureComment(out name, out isRoot, out isEnd, out last, out frozen);
        // JumpToStart lands on the last frozen feature instead of the root: Sketch1 reports last
        // and frozen, and isRoot is false.
        Assert.Equal("Sketch1", name);
        Assert.True(last && frozen);
        Assert.False(isRoot);
        manager.StepForward(false);
        manager.GetFeatureComment(out name, out isRoot, out isEnd, out last, out frozen);
        Assert.Equal("Extrude1", name);
        // The next feature, Extrude1, is neither frozen nor the last frozen one.
        Assert.False(last || frozen);
    }

    [Fact]
    public void RollbacksAreReportedAndHeldWhileDetached()
    {
        BelnezoWorksClass app = new BelnezoWorksClass();
        Part(app);
        ReviewManager manager = new ReviewManager(app);
        List<bool> rollbacks = new List<bool>();
        manager.RollbackEvent += (sender, activated) => rollbacks.Add(activated);

        // The part starts at the end, so one step back turns the rollback on, reported as true.
        manager.StepBack(true);
        Assert.Equal(new[] { true }, rollbacks);

        // While detached, the jumps raise no event; AttachEvents then reports once, false, since
        // JumpToEnd left the part at its end.
        manager.DetachEvents();
        manager.JumpToStart();
        manager.JumpToEnd();
        Assert.Single(rollbacks);
        manager.AttachEvents();
        Assert.Equal(new[] { true, false }, rollbacks);
    }

    [Fact]
    public void DocumentAndTaskPaneChangesAreReported()
    {
        BelnezoWorksClass app = new BelnezoWorksClass();
        Part(app);
        ReviewManager manager = new ReviewManager(app);
        List<string> changes = new List<string>();
        // Handlers record newDocument and destroyed as text, so each document change reads as two
        // booleans.
        manager.DocumentChangedEvent += (sender, newDocument, destroyed) => changes.Add(newDocument + "/" + destroyed);
        manager.TaskPaneEvent += sender => changes.Add("task pane");

        app.TaskPane = "Design Library";
        Assert.Equal(new[] { "task pane" }, changes);
        changes.Clear();

        string template = Path.Combine(Path.GetTempPath(), "review.asmdot");
        File.WriteAllText(template, "");
        // Opening a document from the template leaves a non-part active and reports True/False;
        // closing all documents then reports False/True.
        app.NewDocument(template, 0, 0, 0);
        Assert.False(manager.IsPartDoc());
        app.CloseAllDocuments(true);
        File.Delete(template);
        Assert.Equal(new[] { "True/False", "False/True" }, changes);
        // With no document open, IsRolledToEnd still returns true.
        Assert.True(manager.IsRolledToEnd());
    }

    [Fact]
    public void PlayStepsToTheEndAndStops()
    {
        BelnezoWorksClass app = new BelnezoWorksClass();
        PartDocument part = Part(app);
        ReviewManager manager = new ReviewManager(app);
        List<bool> rollbacks = new List<bool>();
        // The handler locks the list because Play raises its events while the test thread is
        // polling.
        manager.RollbackEvent += (sender, activated) => { lock (rollbacks) rollbacks.Add(activated); };

        manager.Play(0, false, true);     // at the end, so it starts at the root
        Stopwatch watch = Stopwatch.StartNew();
        // The test polls for up to five seconds until the end is reached, then sleeps 50 ms so a
        // last event can arrive before counting.
        while (!manager.IsRolledToEnd() && watch.ElapsedMilliseconds < 5000)
            Thread.Sleep(10);
        Thread.Sleep(50);

        Assert.True(manager.IsRolledToEnd());
        lock (rollbacks)
            Assert.Equal(part.Features.Count + 1, rollbacks.Count);   // root, then one per feature
    }
}
