/*
 * Managed views of native manipulator and selection objects. Fixed-size structs match native
 * layouts, and each has a static release method that passes its own address to a Module1 routine.
 * CalloutManipulatorCoupler_c holds a raw manipulator pointer, a dictionary of entries and a
 * command coupler, and most of its virtual callbacks are no-ops or return constants.
 * SelHandleCoupler_c joins a selected native object with its wrapper and factory, and asks that
 * factory for a manipulator coupler built on itself. GC.KeepAlive(this) calls keep the managed
 * instance reachable until they run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using CmdInterface;
using IxreLor;

#pragma warning disable 436
namespace NativeInterop
{
	/// <summary>
	/// Size pins the struct at 8 bytes, which the single 64-bit field fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[System.Runtime.CompilerServices.NativeCppClass]
	public unsafe struct NativeHandle
	{
		private long m_ptr;

		[System.Runtime.CompilerServices.SpecialName]
		public static void ReleaseNative(NativeHandle* handle)
		{
			Module1.FreeHandle(handle);
		}
	}
}
namespace CouplingBase
{
	public partial class CalloutManipulatorCoupler_c : IManipulatorCoupler
	{
		private UserChangedManipulatorEventHandler m_manipulatorChanged;

		/// <summary>
		/// Static, so every instance shares it and getId returns the same value for all of them,
		/// starting at 0.
		/// </summary>
		private static int m_valueId = 0;

		private SelHandleCoupler_c m_selHandle;

		/// <summary>
		/// Raw native pointer, set to null by onManipulatorRefresh(true); once it is null, setProxy
		/// does nothing.
		/// </summary>
		private unsafe uoCalloutManipulator_c* m_actualManipulator;

		/// <summary>
		/// Readonly reference keyed by int; HasEditableValue scans its values.
		/// </summary>
		private readonly Dictionary<int, ManipulatorEntry_c> m_entries;

		private ICmdCoupler m_cmdCoupler;

		public virtual event UserChangedManipulatorEventHandler ManipulatorChanged
		{
			// Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a handler while Combine or Remove builds the new delegate.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_manipulatorChanged = (UserChangedManipulatorEventHandler)Delegate.Combine(m_manipulatorChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_manipulatorChanged = (UserChangedManipulatorEventHandler)Delegate.Remove(m_manipulatorChanged, value);
				GC.KeepAlive(this);
			}
		}

		public virtual SelectionHandle_c SelHandle => m_selHandle;

		public virtual bool HasEditableValue
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Stops at the first editable entry: with entries {1: not editable, 2: editable}
				// it returns true at 2. An empty dictionary yields false.
				foreach (KeyValuePair<int, ManipulatorEntry_c> entry in m_entries)
				{
					if (entry.Value.HasEditableValue)
					{
						GC.KeepAlive(this);
						return true;
					}
				}
				return false;
			}
		}

		[SpecialName]
		protected virtual void raise_ManipulatorChanged(ManipulatorEntry_c entry)
		{
			// Copying to a local means a handler removed after the null check cannot cause a call
			// through null.
			UserChangedManipulatorEventHandler userChangedManipulatorEventHandler = m_manipulatorChanged;
			if (userChangedManipulatorEventHandler != null)
			{
				userChangedManipulatorEventHandler(entry);
			}
		}

		/// <summary>
		/// Run, Done and Abort return true, getDragMode returns false, and the OnManipulator
		/// callbacks ignore their arguments; all are virtual, so subclasses can replace them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Run()
		{
			return true;
		}

		public virtual void OnManipulatorBoolChanged(int id, [MarshalAs(UnmanagedType.U1)] bool value)
		{
		}

		public virtual void OnManipulatorDoubleChanged(int id, double value)
		{
		}

		public virtual void OnManipulatorPointChanged(int id, CorePoint_s value)
		{
		}

		public virtual void OnManipulatorVectorChanged(int id, CoreVector_s value)
		{
		}

		public virtual void OnManipulatorWrapperChanged(int id, CoreWrapper_w value)
		{
		}

		public virtual int getId()
		{
			return m_valueId;
		}

		public unsafe void setProxy(CalloutManipulatorProxy_c* proxy)
		{
			uoCalloutManipulator_c* actualManipulator = m_actualManipulator;
			if (actualManipulator != null)
			{
				// Both pointers are cast to their base native types before being handed to
				// Module1.iqa.
				Module1.iqa((uoManipulator_c*)actualManipulator, (uiManipulatorProxy_c*)proxy);
			}
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Done()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool Abort()
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool getDragMode()
		{
			return false;
		}

		public virtual void destroyManipulator()
		{
		}

		public void setCmdCoupler(ICmdCoupler cmdCoupler)
		{
			m_cmdCoupler = cmdCoupler;
		}

		public ICmdCoupler getCmdCoupler()
		{
			return m_cmdCoupler;
		}

		public unsafe void onManipulatorRefresh([MarshalAs(UnmanagedType.U1)] bool destroyManip)
		{
			// True only nulls the pointer; false calls onManipulatorUpdateDrag instead.
			if (destroyManip)
			{
				m_actualManipulator = null;
			}
			else
			{
				onManipulatorUpdateDrag();
			}
		}
	}

	public class SelHandleCoupler_c : SelectionHandle_c
	{
		private unsafe uoSelectedObj_c* m_selObj;

		private unsafe ManagedSelConnection_c* m_selConnection;

		private WrapperFactory_c m_wrapperFactory;

		private CoreWrapper_w m_wrapper;

		private IManipulatorCoupler m_calloutCoupler;

		private ICmdCoupler m_cmdCoupler;

		/// <summary>
		/// A handle on a selected object (null when it stands only for a wrapper), named and ordered
		/// as its selection list; the factory's manipulator, if any, comes with it.
		/// </summary>
		public unsafe SelHandleCoupler_c(uoSelectedObj_c* selObj, CoreWrapper_w wrapper, WrapperFactory_c factory,
			ICmdCoupler cmdCoupler, string name, int selectionListOrder)
			: base(wrapper.GetType(), name, selectionListOrder)
		{
			m_selObj = selObj;
			m_wrapper = wrapper;
			m_wrapperFactory = factory;
			m_cmdCoupler = cmdCoupler;
			// Every field is assigned before the factory sees this handle. With a null factory,
			// ManipulatorCoupler returns null and DestroyManipulatorCoupler does nothing.
			m_calloutCoupler = factory == null ? null : factory.createManipulatorCoupler(this);
		}

		public unsafe uoSelectedObj_c* SelectedObj
		{
			get
			{
				// When Module1.hsn reports true for the connection, the stored object is hidden
				// and null is returned.
				if (Module1.hsn(m_selConnection))
				{
					GC.KeepAlive(this);
					return null;
				}
				return m_selObj;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator ==(SelHandleCoupler_c h0, SelHandleCoupler_c h1)
		{
			// Two null references compare equal, while one null and one non-null compare unequal.
			if ((object)h0 == null || (object)h1 == null)
			{
				return (object)h0 == (object)h1;
			}
			// Only the native pointer counts: handles with different wrappers or names but the
			// same m_selObj are equal, as are two handles whose m_selObj is null.
			if (h0.m_selObj != h1.m_selObj)
			{
				return false;
			}
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static unsafe bool operator !=(SelHandleCoupler_c h0, SelHandleCoupler_c h1)
		{
			// Mirrors ==, so for any pair exactly one of the two operators returns true.
			if ((object)h0 == null || (object)h1 == null)
			{
				return (object)h0 != (object)h1;
			}
			if (h0.m_selObj == h1.m_selObj)
			{
				return false;
			}
			return true;
		}

		public override CoreWrapper_w CoreWrapper => m_wrapper;

		public override IManipulatorCoupler ManipulatorCoupler => m_calloutCoupler;

		public override unsafe bool HasMissingReference
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				moRefWrapper_c* refWrapper;
				CoreWrapper_w wrapper = m_wrapper;
				// Returns true only if a wrapper exists, it has a non-null RefWrapper, and
				// Module1.ixw on that returns exactly 1.
				if (wrapper != null)
				{
					refWrapper = (moRefWrapper_c*)wrapper.RefWrapper;
					if (refWrapper != null)
					{
						bool killed = Module1.ixw(refWrapper) == 1;
						GC.KeepAlive(this);
						return killed;
					}
				}
				GC.KeepAlive(this);
				return false;
			}
		}

		private WrapperFactory_c Factory => m_wrapperFactory;

		public override void DestroyManipulatorCoupler()
		{
			IManipulatorCoupler calloutCoupler = m_calloutCoupler;
			if (calloutCoupler != null)
			{
				calloutCoupler.Destroy();
			}
			GC.KeepAlive(this);
		}
	}
}
[StructLayout(LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
internal unsafe struct NativeRef
{
	/// <summary>
	/// Same 8-byte single-field layout as NativeHandle; its release goes through Module1.iiw.
	/// </summary>
	private long m_ptr;

	[System.Runtime.CompilerServices.SpecialName]
	public static void ReleaseRef(NativeRef* reference)
	{
		Module1.iiw(reference);
	}
}
/// <summary>
/// Size reserves 24 bytes, though only the first 8 are declared as a field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct mgPoint_c
{
	private double m_data;

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe void ReleasePoint(mgPoint_c* point)
	{
		Module1.iqr(point);
	}
}
/// <summary>
/// Same 24-byte layout as mgPoint_c; its release goes through Module1.iqe.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct mgVector_c
{
	private double m_data;

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe void ReleaseVector(mgVector_c* vector)
	{
		Module1.iqe(vector);
	}
}

#pragma warning restore 436
