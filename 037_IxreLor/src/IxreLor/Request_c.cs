/*
 * Defines the contract a feature request implements: it builds a DataPacket_c, then finishes
 * creation or edit from it, and may also apply, preview, warn and cancel. Most virtual members
 * default to doing nothing or returning true, false or null, so a subclass overrides only what it
 * supports; U1-marshalled bool results are one byte for native callers.
 */
using CoreInterface;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace IxreLor
{
	public abstract class Request_c
	{
		public abstract DataPacket_c InitializePacket();

		/// <summary>
		/// Pinning reuses the normal packet unless a subclass overrides this.
		/// </summary>
		public virtual DataPacket_c InitializePacketForPin()
		{
			return InitializePacket();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool FinishCreation(DataPacket_c packet);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool FinishEdit(DataPacket_c packet);

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool ApplyPacket(DataPacket_c packet, int index)
		{
			return true;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool isFeatureToBeDeletedOnAPIfailure()
		{
			return false;
		}

		public virtual CoreStatus_c RequiresWarning(DataPacket_c packet)
		{
			return null;
		}

		public virtual void OnFeatureUndoStart() { }

		public virtual void OnFeatureUndoEnd() { }

		public virtual void CancelCreation(DataPacket_c packet, [MarshalAs(UnmanagedType.U1)] bool rebuild) { }

		public virtual void CancelEdit() { }

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool PreviewPacket(DataPacket_c packet)
		{
			return true;
		}

		public virtual unsafe gcBody_w* Preview
		{
			get
			{
				return (gcBody_w*)0;
			}
		}

		/// <summary>
		/// IndexerName exposes this indexer as PreviewList to languages that call indexers by name;
		/// by default it returns a null body for any index.
		/// </summary>
		[IndexerName("PreviewList")]
		public virtual unsafe gcBody_w* this[int index]
		{
			get
			{
				return (gcBody_w*)0;
			}
		}

		public virtual unsafe suPtrArray* PreviewBodies
		{
			get
			{
				return (suPtrArray*)0;
			}
		}

		public virtual bool isEditCancelFeat
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set { }
		}

		public abstract IUnitsConversion UnitsConversion
		{
			get;
		}
	}
}
