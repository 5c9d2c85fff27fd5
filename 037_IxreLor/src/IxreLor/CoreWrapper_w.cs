using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Reflection;

namespace IxreLor
{
	/// <summary>
	/// All model fabric wrappers must extend this class.
	/// </summary>
	public abstract partial class CoreWrapper_w
	{
		/// <summary>
		/// Derived types must expose the MO class that they reference. No other properties may use
		/// the name "Ref".
		/// </summary>
		public abstract unsafe moRefWrapper_c* RefWrapper
		{
			get;
		}
        
		/// <summary>
		/// A new wrapper starts at selection index 0.
		/// </summary>
		public CoreWrapper_w()
		{
			m_SelectionIndex = 0;
		}

		/// <summary>
		/// True if this wrapper cannot be dereferenced to a Core object.
		/// </summary>
		public unsafe bool IsMissing
		{
			[return: MarshalAs( UnmanagedType.U1 )]
			get
			{
				// A null reference counts as missing without calling into native code.
				bool result = RefWrapper == null || moRefWrapper_c.isMissing( RefWrapper ) == (sbyte)1;
				// Keeps this wrapper alive until the native check finishes, so a finalizer cannot
				// free the reference during the call.
				GC.KeepAlive( this );
				return result;
			}
		}

		/// <summary>
		/// True if this wrapper references nothing, i.e. stands for no selection.
		/// </summary>
		public unsafe bool IsNull => RefWrapper == null;

		int m_SelectionIndex;
		public int SelectionIndex
		{
			get { return m_SelectionIndex; }
			set { m_SelectionIndex = value; }
		}

		/// <summary>
		/// Some managed properties should not be searchialzied, like IsMissing and Feature.
		/// This method dictates that certain properties are not exposed in the core for VB apps
		/// to read and write.
		/// </summary>
		[return: MarshalAs( UnmanagedType.U1 )]
		private bool SerializeProperty( PropertyInfo pi )
		{
			// Only read-write properties other than "Ref" are exposed; read-only ones such as
			// IsMissing are skipped.
			bool result = pi.Name != "Ref" && pi.CanWrite && pi.CanRead;
			GC.KeepAlive( this );
			return result;
		}
	}

	[DefaultMember("Item")]
	public class WrapperList_c : List<CoreWrapper_w>
	{
		/// <summary>
		/// Starts with room for 8 wrappers to avoid early reallocation.
		/// </summary>
		public WrapperList_c() : base(8)
		{
		}
	}
}
