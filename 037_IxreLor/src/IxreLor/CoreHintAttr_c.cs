using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace IxreLor
{
	/// <summary>
	/// Most objects that are restricted fromhuman input by the UI contain CoreHint attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class CoreHintAttribute : Attribute
	{
	}

	/// <summary>
	/// The base class for dynamic hint attributes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public abstract class WrapperValueHintAttr : CoreHintAttribute
	{
	}

	/// <summary>
	/// The base class for dynamic hint attributes with double data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public abstract class WrapperDoubleValueHintAttr : WrapperValueHintAttr
	{
		/// <summary>
		/// The method that is called when user interaction with non-geometric user input happens.
		/// The developer can compute any valid value to set as default or query for a specific value
		/// based from the geometry or other input.
		/// </summary>
		/// <param name="wrapper">
		/// The wrapper object that has this attribute.
		/// </param>
		/// <param name="packet">The primary data packet.</param>
		/// <returns>
		/// The double that was computed.
		/// </returns>
		public abstract double Value(CoreWrapper_w wrapper, DataPacket_c packet);
	}

	/// <summary>
	/// A data structure used to represent all possible options of future types for algorithmic
	/// dynamic input based on user-selected past input.
	/// </summary>
	public class ValidTypesData_c
	{
		/// <summary>
		/// Both fields may be null, as the parameterless constructor leaves them; callers should
		/// check before use.
		/// </summary>
		Type m_defaultType;
		List<Type> m_typeList;
		public ValidTypesData_c(Type defaultType, List<Type> typeList)
		{
			m_defaultType = defaultType;
			// Keeps the caller's list, so changes made to it later are visible here.
			m_typeList = typeList;
		}

		/// <summary>
		/// Leaves both the default type and the list null until set.
		/// </summary>
		public ValidTypesData_c()
		{
			m_defaultType = null;
			m_typeList = null;
		}

		public Type DefaultType
		{
			get { return m_defaultType; }
			set { m_defaultType = value; }
		}

		public List<Type> TypeList
		{
			get { return m_typeList; }
			set { m_typeList = value; }
		}
	}

	/// <summary>
	/// The base class for attributes that dictate that the user might not be allowed
	/// to input data.
	/// </summary>
	public abstract class ValidTypesHintAttr : CoreHintAttribute
	{
		/// <summary>
		/// The method that is called when user input changes and we need to redetermine what
		/// input should allowed. An attribute like IEid might use this to restrict input to 
		/// members of the property of the same type exposed by the first input.
		/// </summary>
		/// <param name="request">The UDF</param>
		/// <param name="packet">The primary data packet</param>
		/// <returns>
		/// A ValidTypesData_c that contains all possible types for this wrapper.
		/// </returns>
		public abstract ValidTypesData_c ValidTypes(Request_c request, DataPacket_c packet);
	}

	/// <summary>
	/// The base class for IsSubmittable attributes.
	/// </summary>
	public abstract class IsSubmittableHintAttr : CoreHintAttribute
	{
		/// <summary>
		/// The method that will be called when the a new selection is made.
		/// </summary>
		/// <param name="request">Derived type of the UDF</param>
		/// <param name="packet">The primary data packet</param>
		/// <returns>
		/// Derived attributes can perform pre-checking that the wrapper type is is correct before
		/// deriving geometry. This method can force a wrapper to be any node in the chain
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool IsSubmittable(Request_c request, DataPacket_c packet, CoreWrapper_w w);

		/// <summary>
		/// Derived classes can impliment this method to return false if they do not support
		///  sorting the order of selections. This method is called before the Request object
		/// is sorted after the user selects a new node in the tree. It may be sorted and evaluated
		/// many times.
		/// </summary>
		/// <returns>
		/// True by default. False if the implimention doesn't support sorting.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool SortSelections(Request_c request, DataPacket_c packet, CoreWrapper_w wrapper)
		{
			// Sorting is allowed unless a derived attribute overrides this.
			return true;
		}
	}

	/// <summary>
	/// Marker attribute with no data; only its presence on a property matters.
	/// </summary>
	public class IsDerivedAttr : CoreHintAttribute
	{
	}
}
