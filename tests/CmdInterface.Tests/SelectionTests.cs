/*
 * Checks how SelectionList_c turns a packet's attributed properties into selection requirements
 * and how it matches handles against them. Packet declares one property for each attribute kind.
 * Selections builds the list from Packet, and Handles wraps wrappers as selection handles. The
 * tests check the order and kind of each requirement, matching with missing or extra handles, and
 * how array selections move handles from ordered lists into the packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CmdInterface;
using IxreLor;
using Xunit;

public class SelectionTests
{
    class Packet : DataPacket_c
    {
        /// <summary>
        /// The list keeps these properties in declaration order, and Depth, which has no attribute,
        /// makes no selection.
        /// </summary>
        [SingleModelRef] public PlaneWrapper_w Plane { get; set; }
        [OptionalModelRef] public PointWrapper_w Point { get; set; }
        [FixedModelRefs(new[] { typeof(PointWrapper_w), typeof(PointWrapper_w) })] public PointWrapper_w[] Pair { get; set; }
        [FixedSizeArray(2)] public LineWrapper_w[] Lines { get; set; }
        [VariableSizeArray] public List<EdgeWrapper_w> Edges { get; set; }
        public double Depth { get; set; }
        public override bool Validate(Request_c request) => true;
    }

    class BadPacket : DataPacket_c
    {
        /// <summary>
        /// FixedModelRefs on a property that is not an array is rejected: processing this packet
        /// throws ApplicationException.
        /// </summary>
        [FixedModelRefs(new[] { typeof(PointWrapper_w) })] public PointWrapper_w Single { get; set; }
        public override bool Validate(Request_c request) => true;
    }

    static SelectionList_c Selections()
    {
        SelectionList_c list = new SelectionList_c(1);
        list.ProcessSelections(typeof(Packet));
        return list;
    }

    static SelectionHandleList_c Handles(params CoreWrapper_w[] wrappers)
    {
        SelectionHandleList_c list = new SelectionHandleList_c();
        foreach (CoreWrapper_w w in wrappers)
            list.Add(new Handle(w));
        return list;
    }

    [Fact]
    public void PacketAttributesBecomeSelectionRequirements()
    {
        SelectionList_c list = Selections();

        Assert.Equal(new[] { "Plane", "Point", "Pair", "Lines", "Edges" }, list.Select(s => s.Name));
        Assert.Equal(new[] { "SingleSelection_c", "OptionalSelection_c", "FixedArraySelection_c", "FixedSizeArraySelection_c", "VariableSizeArraySelection_c" },
            list.Select(s => s.GetType().Name));
        // The fixed pair lists its element type once, even though it takes two points.
        Assert.Equal(new[] { typeof(PointWrapper_w) }, list[2].Matches());
        Assert.False(list.IsLimited());
        Assert.Throws<ApplicationException>(() => new SelectionList_c(1).ProcessSelections(typeof(BadPacket)));
    }

    [Fact]
    public void EverySelectionMustClaimItsOwnHandle()
    {
        SelectionList_c list = Selections();
        // A variable-size selection takes every handle of its list, so it has a list of its own.
        PropertySelection_c edges = list[4];
        list.RemoveAt(4);
        // Every handle must be an edge; a single line among them makes the selection unsatisfied.
        Assert.True(edges.Satisfied(Handles(new EdgeWrapper_w(), new EdgeWrapper_w()), new PropertySelection_c.ProcessedSels()));
        Assert.False(edges.Satisfied(Handles(new EdgeWrapper_w(), new LineWrapper_w()), new PropertySelection_c.ProcessedSels()));
        CoreWrapper_w[] complete = { new PlaneWrapper_w(), new PointWrapper_w(), new PointWrapper_w(), new PointWrapper_w(), new LineWrapper_w(), new LineWrapper_w() };

        // Six handles: the plane, one point for the optional point, two points for the pair and
        // two lines. Each handle is taken by exactly one selection.
        Assert.True(list.canMatchSelections(Handles(complete)));
        Assert.True(list.matchesPrecisely(Handles(complete)));
        // One point short of the optional point and the fixed pair: the pair cannot be filled.
        Assert.False(list.canMatchSelections(Handles(complete.Where((w, i) => i != 2).ToArray())));
        // A handle nothing takes is allowed, but then the match is not precise.
        SelectionHandleList_c extra = Handles(complete.Concat(new CoreWrapper_w[] { new SurfaceWrapper_w() }).ToArray());
        Assert.True(list.canMatchSelections(extra));
        Assert.False(list.matchesPrecisely(extra));
    }

    [Fact]
    public void OptionalSelectionTakesItsHandleBesideOthers()
    {
        PropertySelection_c point = Selections()[1];
        Assert.True(point.AllowsMoreSelections(Handles(new PlaneWrapper_w())));
        // The optional point allows another selection while only a plane is selected; once a point
        // is present, it allows none.
        Assert.False(point.AllowsMoreSelections(Handles(new PlaneWrapper_w(), new PointWrapper_w())));
    }

    [Fact]
    public void ArraySelectionsFillTheirElementsInSelectionOrder()
    {
        SelectionList_c list = Selections();
        PointWrapper_w p1 = new PointWrapper_w(), p2 = new PointWrapper_w();
        LineWrapper_w l1 = new LineWrapper_w();
        PropertySelection_c.OrderedSels ordered = new PropertySelection_c.OrderedSels();
        ordered[typeof(PointWrapper_w)] = new LinkedList<SelectionHandle_c>(new[] { new Handle(p1), new Handle(p2) });
        ordered[typeof(LineWrapper_w)] = new LinkedList<SelectionHandle_c>(new[] { new Handle(l1) });
        Packet packet = new Packet();

        // Each array selection takes handles from the front of its type's list, so the pair takes
        // both points and empties the point list.
        list[2].TransferToPacket(packet, null, ordered);
        list[3].TransferToPacket(packet, null, ordered);

        Assert.Equal(new[] { p1, p2 }, packet.Pair);
        Assert.Empty(ordered[typeof(PointWrapper_w)]);
        // Only one line was selected: the second element stays empty.
        Assert.Equal(new[] { l1, null }, packet.Lines);
    }
}
