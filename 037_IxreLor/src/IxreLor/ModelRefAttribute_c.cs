using System;
using System.Linq;

namespace IxreLor
{
	/// <summary>
	/// The base class for all generator hints about cardinality of farbic objects.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public abstract class ModelRefAttribute : Attribute
	{
	}

	/// <summary>
	/// The hint that the object is a fixed set with a specific number of items of heterogenous type.
	/// </summary>
	public class FixedModelRefs : ModelRefAttribute
	{
		/// <summary>
		/// Stores the caller's array itself, so later changes to that array show through
		/// AcceptedTypes.
		/// </summary>
		System.Type[] m_types;
		public FixedModelRefs(System.Type[] acceptedTypes)
		{
			m_types = acceptedTypes;
		}

		public System.Type[] AcceptedTypes
		{
			get
			{
				return m_types;
			}
		}
	}

	/// <summary>
	/// The hint that the object is an array of a fixed set size.
	/// </summary>
	public class FixedSizeArray : ModelRefAttribute
	{
		/// <summary>
		/// Stored as given; the size is not checked to be positive.
		/// </summary>
		int m_size;
		public FixedSizeArray(int size)
		{
			m_size = size;
		}
		public int Size
		{
			get
			{
				return m_size;
			}
		}
	}

	/// <summary>
	/// The hint that the object is an array that varies in size.
	/// </summary>
	public class VariableSizeArray : ModelRefAttribute
	{
	}

	/// <summary>
	/// The hint that the object is an array that can have any number of elements including none.
	/// </summary>
	public class OptionalVariableSizeArray : VariableSizeArray
	{
	}

	/// <summary>
	/// The hint that the object can be from a selection of many optional types.
	/// </summary>
	public class AnyModelRefs : ModelRefAttribute
	{
		/// <summary>
		/// Like FixedModelRefs, keeps a reference to the caller's array.
		/// </summary>
		private Type[] m_types;
		public AnyModelRefs(System.Type[] acceptedTypes)
		{
			m_types = acceptedTypes;
		}

		public System.Type[] AcceptedTypes
		{
			get
			{
				return m_types;
			}
		}
	}

	/// <summary>
	/// The hint that the item is singular and geometric is "Optional"
	/// </summary>
	public class OptionalModelRef : ModelRefAttribute
	{
	}

	/// <summary>
	/// The hint that the item is singular and geometric is "Single selection"
	/// </summary>
	public class SingleModelRef : ModelRefAttribute
	{
	}

	/// <summary>
	/// The hint that the type of this wrapper is not specified by the user but
	/// rather by some other property. ex: a preceding Plane input type governs the
	/// types allowed for the edge.
	/// </summary>
	public class InferredGeometryAttr : ModelRefAttribute
	{
		/// <summary>
		/// Holds a property name as a string, so renaming that property does not update this value.
		/// </summary>
		string m_inferredFromProperty;
		public InferredGeometryAttr(string inferredFromProperty)
		{
			m_inferredFromProperty = inferredFromProperty;
		}

		public string InferredFromProperty
		{
			get { return m_inferredFromProperty; }
		}
	}
}
