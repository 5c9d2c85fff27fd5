// Stand-in for the host CAD program's native annotation data as seen by 001 (AnnotationCoupling):
// the dimension and section records behind the on-screen palettes and the model views the GTol
// preview draws in. The native objects are opaque blocks the host owns; the stand-in keeps what
// the couplers store and read for each block, by its address, and does no host work with it.
using System;
using System.Collections.Generic;

/// <summary>
/// The values of one native record (a dimension's or a section's palette data, a dimension
/// definition, a model view), by name. A value never set reads as the given default.
/// </summary>
internal sealed unsafe class HostRecord
{
    static readonly Dictionary<IntPtr, HostRecord> s_records = new Dictionary<IntPtr, HostRecord>();

    internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

    /// <summary>How often the coupler told the host its data changed.</summary>
    internal int Notifications;

    internal static HostRecord Of(void* native)
    {
        lock (s_records)
        {
            HostRecord record;
            if (!s_records.TryGetValue((IntPtr)native, out record))
                s_records[(IntPtr)native] = record = new HostRecord();
            return record;
        }
    }

    internal T Get<T>(string name, T missing = default(T))
    {
        object value;
        return Values.TryGetValue(name, out value) ? (T)value : missing;
    }

    internal void Set(string name, object value)
    {
        Values[name] = value;
    }

    internal List<T> List<T>(string name)
    {
        List<T> list = Get<List<T>>(name);
        if (list == null)
            Set(name, list = new List<T>());
        return list;
    }
}

/// <summary>The text slots of a dimension's palette data.</summary>
internal enum DimText_e
{
    Favorite, Main, Secondary, Upper, Lower, Left, Right, UpperTol, LowerTol, UpperTolSec, LowerTolSec,
    FitHole, FitShaft, Spacing, SpUpperTol, SpLowerTol, SpGenTol
}
