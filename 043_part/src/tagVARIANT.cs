using System;
using System.Runtime.InteropServices;

/// <summary>
/// The OLE VARIANT that the native callers of PackProps pass by pointer: a type tag, three
/// reserved words, then a union as wide as its largest member (a record: two pointers).
/// </summary>
[StructLayout(LayoutKind.Explicit)]
internal struct tagVARIANT
{
    [FieldOffset(0)] public ushort vt;
    [FieldOffset(2)] public ushort wReserved1;
    [FieldOffset(4)] public ushort wReserved2;
    [FieldOffset(6)] public ushort wReserved3;
    [FieldOffset(8)] public int lVal;
    [FieldOffset(8)] public short boolVal;
    [FieldOffset(8)] public double dblVal;
    [FieldOffset(8)] public double date;
    [FieldOffset(8)] public IntPtr bstrVal;
    [FieldOffset(8)] public __tagBRECORD brecVal;
}

[StructLayout(LayoutKind.Sequential)]
internal struct __tagBRECORD
{
    public IntPtr pvRecord;
    public IntPtr pRecInfo;
}
