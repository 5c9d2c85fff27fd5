/*
 * An 8-byte sequential struct in its own namespace, sized by one Int64.
 */
using System;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[CLSCompliant(false)]
	unsafe struct LanguageSupport
	{
		Int64 nativeData;
	}
}
