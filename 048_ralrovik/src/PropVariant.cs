/*
 * Mirrors a 16-byte native PROPVARIANT, with a type tag at offset 0 and one value slot at offset 8
 * shared by all three value fields.
 */
using System;
using System.Runtime.InteropServices;

namespace ralrovik
{
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public struct PropVariant
    {
        [FieldOffset(0)]
        public short variantType;

        [FieldOffset(8)]
        public IntPtr pointerValue;

        [FieldOffset(8)]
        public byte byteValue;
        [FieldOffset(8)]
        public long longValue;

        public void FromObject(object obj)
        {
            if (obj.GetType() == typeof(string))
            {
                variantType = (short)VarEnum.VT_LPWSTR;
                // The string is copied into unmanaged UTF-16 memory that must later be released
                // with Marshal.FreeHGlobal.
                pointerValue = Marshal.StringToHGlobalUni((String)obj);
            }
        }

    }
}
