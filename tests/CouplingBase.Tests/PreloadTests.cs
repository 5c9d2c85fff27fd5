/*
 * Checks the preload code of the coupling assemblies. LoadUi_c.DoWork runs twice, and the six
 * pointer statics of Module1 named in names must be non-zero, distinct and unchanged by the second
 * run. A PerformanceTimerHelper made after LoadCouplingCoupler_c is built must write its "preload:
 * " line to Trace.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Reflection.Emit;
using CmdInterface;
using CouplingBase;
using Xunit;

public class PreloadTests
{
    [Fact]
    public void ModulesAreLoadedOnce()
    {
        System.Type module = typeof(ClrLoad.LoadUi_c).Assembly.GetType("Module1");
        string[] names = { "cj", "eg", "ik", "ev", "fo", "cv" };
        // The lambda reads all six statics again on each call, so first and the later call are
        // separate snapshots.
        System.Func<object[]> loaded = () => System.Array.ConvertAll(names, n => (object)Read(module.GetField(n, BindingFlags.Static | BindingFlags.NonPublic)));

        ClrLoad.LoadUi_c.DoWork();
        object[] first = loaded();
        ClrLoad.LoadUi_c.DoWork();

        Assert.DoesNotContain(System.IntPtr.Zero, first);
        // A set of six entries means no two statics hold the same value.
        Assert.Equal(6, new HashSet<object>(first).Count);
        Assert.Equal(first, loaded());
    }

    // Reads a pointer static directly (reflection on pointer statics reads zero under Mono).
    static System.IntPtr Read(FieldInfo field)
    {
        // The dynamic method belongs to the field's declaring type and skips visibility checks, so
        // it may load a non-public static; Conv_I turns the loaded pointer into a native int for
        // the IntPtr return.
        DynamicMethod read = new DynamicMethod("read", typeof(System.IntPtr), System.Type.EmptyTypes, field.DeclaringType, true);
        ILGenerator il = read.GetILGenerator();
        il.Emit(OpCodes.Ldsfld, field);
        il.Emit(OpCodes.Conv_I);
        il.Emit(OpCodes.Ret);
        return ((System.Func<System.IntPtr>)read.CreateDelegate(typeof(System.Func<System.IntPtr>)))();
    }

    class Lines : TraceListener
    {
        public readonly List<string> Written = new List<string>();
        public override void Write(string message) { }
        /// <summary>
        /// Only WriteLine records a message and Write drops it, so the assertion depends on the
        /// timer's report going through WriteLine.
        /// </summary>
        public override void WriteLine(string message) => Written.Add(message);
    }

    [Fact]
    public void CouplingPreloadStartsTheCommandTimer()
    {
        Lines lines = new Lines();
        Trace.Listeners.Add(lines);
        try
        {
            new LoadCouplingCoupler_c();
            using (new PerformanceTimerHelper("preload", true)) { }
            Assert.Contains(lines.Written, l => l.StartsWith("preload: "));
        }
        finally
        {
            // Trace.Listeners is shared by the whole process, so the listener is removed in
            // finally, even when an assertion fails.
            Trace.Listeners.Remove(lines);
        }
    }
}
