/*
 * Wraps two tables, custom property definitions and their values, as writable recordsets. Each
 * property reads or writes one column of the current row through the base field accessors. Both
 * constructors select every row of their table and name "Index" as the identity column. A
 * definition's Type is stored as text and converted to and from the enum.
 */
using System;

namespace ContentBase
{
	public class RsCustomPropertyDefinition : DbRecordset
	{
		public RsCustomPropertyDefinition(DbDatabase db) : base(db)
		{
			Open("select * from SW_CustomProperty", bReadonly: false);
			IdentityFieldName = "Index";
		}

		public string Name
		{
			get
			{
				return GetFieldValue("Name");
			}
			set
			{
				SetFieldValue("Name", value);
			}
		}

		public CustomPropertyType Type
		{
			get
			{
				// Starts at eInput, so a null column or any text other than "Color", "Input" or
				// "Choice" reads as input. The comparison is case-sensitive, so "color" also gives
				// eInput.
				CustomPropertyType result = CustomPropertyType.eInput;
				string fieldValue = GetFieldValue("Type");
				if (fieldValue != null)
				{
					if (!(fieldValue == "Color"))
					{
						if (!(fieldValue == "Input"))
						{
							if (fieldValue == "Choice")
							{
								result = CustomPropertyType.eChoiceList;
							}
						}
					}
					else
					{
						result = CustomPropertyType.eColor;
					}
				}
				return result;
			}
			set
			{
				// Starts as "Input", so an enum value the switch does not list is stored as input,
				// which matches the getter's default.
				string fieldValue = "Input";
				switch (value)
				{
				case CustomPropertyType.eColor:
					fieldValue = "Color";
					break;
				case CustomPropertyType.eInput:
					fieldValue = "Input";
					break;
				case CustomPropertyType.eChoiceList:
					fieldValue = "Choice";
					break;
				}
				SetFieldValue("Type", fieldValue);
			}
		}

		public bool AddAsCfgProperty
		{
			get
			{
				return GetFieldValueBool("AddAsCfgProperty");
			}
			set
			{
				SetFieldValue("AddAsCfgProperty", value);
			}
		}

		public bool NewCfgPerValue
		{
			get
			{
				return GetFieldValueBool("NewCfgPerValue");
			}
			set
			{
				SetFieldValue("NewCfgPerValue", value);
			}
		}

		public bool IsMaterial
		{
			get
			{
				return GetFieldValueBool("IsMaterial");
			}
			set
			{
				SetFieldValue("IsMaterial", value);
			}
		}

		/// <summary>
		/// There is no setter, so this wrapper only reads the identity column.
		/// </summary>
		public int Index
		{
			get
			{
				return GetFieldValueInt("Index");
			}
		}
	}

	public class RsCustomPropertyValue : DbRecordset
	{
		/// <summary>
		/// Follows the same pattern as the definition recordset: every row of the values table,
		/// writable, keyed on "Index".
		/// </summary>
		public RsCustomPropertyValue(DbDatabase db) : base(db)
		{
			Open("select * from SW_CustomPropertyValues", bReadonly: false);
			IdentityFieldName = "Index";
		}

		public int ValueId
		{
			get
			{
				return GetFieldValueInt("ValueId");
			}
			set
			{
				SetFieldValue("ValueId", value);
			}
		}

		public string Name
		{
			get
			{
				return GetFieldValue("Name");
			}
			set
			{
				SetFieldValue("Name", value);
			}
		}

		public string Value
		{
			get
			{
				return GetFieldValue("Value");
			}
			set
			{
				SetFieldValue("Value", value);
			}
		}

		public string CfgSuffix
		{
			get
			{
				return GetFieldValue("CfgSuffix");
			}
			set
			{
				SetFieldValue("CfgSuffix", value);
			}
		}

		public string MaterialName
		{
			get
			{
				return GetFieldValue("MaterialName");
			}
			set
			{
				SetFieldValue("MaterialName", value);
			}
		}

		public string MaterialDB
		{
			get
			{
				return GetFieldValue("MaterialDB");
			}
			set
			{
				SetFieldValue("MaterialDB", value);
			}
		}

		public int Index
		{
			get
			{
				return GetFieldValueInt("Index");
			}
			// Unlike the definition's Index, this one can be written, so callers may set the
			// identity column directly.
			set
			{
				SetFieldValue("Index", value);
			}
		}
	}
}
