// Stand-in for the host CAD program's API side as seen by 034 (APICoupler): the data its API
// entry points hand an API coupler (namespace APITools: the document, view, selection manager,
// model and undo record the call works in, then the values of each call), the host's select
// request, and the host's list of selected objects. They do no host work: the data is what the
// caller fills in, and a selected object is only its select type.
global using APITools;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace APITools
{
    /// <summary>What every API call works in; each call's data starts with it.</summary>
    public unsafe struct apiData_c
    {
        public uiBaseDoc_c* baseDoc;
        public uiModelView_c* modelView;
        public uiSelectionMan_c* selMan;
        public moModel_c* model;
        public undoObject* undo;
    }

    public struct apiDeleteFaceData_c { public apiData_c data; public int refill; }

    public struct apiConvertEntitiesData_c { public apiData_c data; public bool chain; }

    /// <summary>The point (x, y, z) where the entity is split.</summary>
    public unsafe struct apiSplitEntityData_c { public apiData_c data; public fixed double splitPoint[3]; }

    /// <summary>The two points (x, y, z) of the jog on the line.</summary>
    public unsafe struct apiJogLineData_c { public apiData_c data; public fixed double nearPoint[3]; public fixed double nextPoint[3]; }

    public struct apiIntersectionCurveData_c { public apiData_c data; }

    public struct apiToggleConstructionGeometryData_c { public apiData_c data; }

    public struct apiConvertToSheetMetalData_c
    {
        public apiData_c data;
        public double thickness;
        public double radius;
        public bool reverseThickness;
        public bool keepBody;
    }

    /// <summary>
    /// A plane of one kind (apiRefPlaneType_e) through the selected references, with its angle or
    /// distance, side and projection.
    /// </summary>
    public struct apiConstraintRefplaneData_c
    {
        public apiData_c data;
        public int type;
        public double angle;
        public double distance;
        public bool reverse;
        public bool projection;
    }

    /// <summary>
    /// The kinds of plane of apiConstraintRefplaneData_c, with the references each takes from the
    /// selection.
    /// </summary>
    public enum apiRefPlaneType_e
    {
        Distance,           // plane: offset by distance
        Angle,              // plane, line: at angle, through the line
        ThreePoints,        // three points
        LinePoint,          // line, point
        ParallelThruPoint,  // plane, point
        NormalToCurve,      // curve, point
        ParallelToScreen,   // point: offset by distance
    }

    /// <summary>
    /// Per reference (in selection order): its constraint (moRefPlaneSolverGeomMask_e, with the
    /// reverse, origin-on-curve and projection flags), its distance or angle and its plane count.
    /// </summary>
    public unsafe struct apiNewConstraintRefplaneData_c
    {
        public apiData_c data;
        public fixed int constraint[3];
        public fixed double value[3];
        public fixed int count[3];
    }

    /// <summary>type 1 keeps the graphics; a threshold below zero is not used.</summary>
    public struct apiSpeedPakData_c { public apiData_c data; public int type; public double part; public double face; }

    public struct apiGeneratePartNumberXmlData_c { public apiData_c data; }

    public struct apiTestPartNumberConfigurationData_c { public apiData_c data; }

    public struct apiSimpleExtrudeData_c { public apiData_c data; }

    public struct apiRefPointData_c { public apiData_c data; }
}

/// <summary>
/// The host's select request: the select types it takes, and the objects of a selection manager's
/// list of one of those types, in selection order.
/// </summary>
public unsafe struct uoSelRequest_c
{
    const int Capacity = 32;
    int m_count;
    fixed long m_types[Capacity];

    public static uoSelRequest_c* create_EmptyRequest()
    {
        uoSelRequest_c* request = (uoSelRequest_c*)Marshal.AllocHGlobal(sizeof(uoSelRequest_c));
        request->m_count = 0;
        return request;
    }

    public void AddRequest(uoSelectType_c* selectType, int flags)
    {
        if (m_count < Capacity)
            m_types[m_count++] = (long)selectType;
    }

    bool Takes(uoSelectType_c* selectType)
    {
        for (int i = 0; i < m_count; i++)
            if (m_types[i] == (long)selectType)
                return true;
        return false;
    }

    /// <summary>The selected objects of the manager this request takes.</summary>
    public int SelectedCount(uiSelectionMan_c* selMan)
    {
        int count = 0;
        foreach (HostSelection.Entry entry in HostSelection.Of(selMan))
            if (Takes(entry.Type))
                count++;
        return count;
    }

    /// <summary>The index-th of them, and its select type.</summary>
    public uoSelectedObj_c* SelectedAt(uiSelectionMan_c* selMan, int index, uoSelectType_c** selectType)
    {
        foreach (HostSelection.Entry entry in HostSelection.Of(selMan))
        {
            if (Takes(entry.Type) && index-- == 0)
            {
                *selectType = entry.Type;
                return entry.Object;
            }
        }
        *selectType = null;
        return null;
    }
}

/// <summary>
/// The host's lists of selected objects, one for each selection manager: what the user (or a macro
/// before the API call) selected.
/// </summary>
public static unsafe class HostSelection
{
    public struct Entry
    {
        public uoSelectedObj_c* Object;
        public uoSelectType_c* Type;
    }

    static readonly Dictionary<IntPtr, List<Entry>> s_lists = new Dictionary<IntPtr, List<Entry>>();

    internal static List<Entry> Of(uiSelectionMan_c* selMan)
    {
        List<Entry> list;
        return s_lists.TryGetValue((IntPtr)selMan, out list) ? list : new List<Entry>();
    }

    /// <summary>Selects a new object of the select type at the end of the manager's list.</summary>
    public static uoSelectedObj_c* Select(uiSelectionMan_c* selMan, uoSelectType_c* selectType)
    {
        List<Entry> list;
        if (!s_lists.TryGetValue((IntPtr)selMan, out list))
            s_lists[(IntPtr)selMan] = list = new List<Entry>();
        Entry entry = new Entry { Object = (uoSelectedObj_c*)Marshal.AllocHGlobal(sizeof(uoSelectedObj_c)), Type = selectType };
        list.Add(entry);
        return entry.Object;
    }

    public static void Clear(uiSelectionMan_c* selMan)
    {
        s_lists.Remove((IntPtr)selMan);
    }
}
