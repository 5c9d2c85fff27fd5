/*
 * Wraps the table that records where a custom property applies, as a recordset whose properties
 * each read or write one column of the current row. The location is held in catalog, chapter, page
 * and document ID columns, which are exposed under other property names. The apply mode is stored
 * as text and converted to and from an enum in its accessors.
 */
using System;

namespace ContentBase
{
	public class RsCustomPropertyApplyTo : DbRecordset
	{
		public RsCustomPropertyApplyTo(DbDatabase db, bool bReadonly) : base(db)
		{
			Open("select * from SW_CustomPropertyApplyTo", bReadonly);
		}

		/// <summary>
		/// This constructor runs no query; only the other constructor opens the table.
		/// </summary>
		public RsCustomPropertyApplyTo(DbDatabase db) : base(db)
		{
		}

		public CustomPropertyApplyToMode ApplyToMode
		{
			get
			{
				// Null or unrecognised text reads as eChecked. The comparisons are case-sensitive,
				// so "checked" also falls back to that default.
				CustomPropertyApplyToMode result = CustomPropertyApplyToMode.eChecked;
				string fieldValue = GetFieldValue("ApplyToMode");
				if (fieldValue != null)
				{
					if (!(fieldValue == "Checked"))
					{
						if (!(fieldValue == "SoftChecked"))
						{
							if (fieldValue == "CustomValues")
							{
								result = CustomPropertyApplyToMode.eCustomValues;
							}
						}
						else
						{
							result = CustomPropertyApplyToMode.eSoftChecked;
						}
					}
					else
					{
						result = CustomPropertyApplyToMode.eChecked;
					}
				}
				return result;
			}
			set
			{
				// Enum values outside the three cases are written as "Checked", the same default
				// the getter uses.
				string fieldValue = "Checked";
				switch (value)
				{
				case CustomPropertyApplyToMode.eChecked:
					fieldValue = "Checked";
					break;
				case CustomPropertyApplyToMode.eSoftChecked:
					fieldValue = "SoftChecked";
					break;
				case CustomPropertyApplyToMode.eCustomValues:
					fieldValue = "CustomValues";
					break;
				}
				SetFieldValue("ApplyToMode", fieldValue);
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

		public string Standard
		{
			get
			{
				return GetFieldValue("CatalogID");
			}
			set
			{
				SetFieldValue("CatalogID", value);
			}
		}

		public string Category
		{
			get
			{
				return GetFieldValue("ChapterID");
			}
			set
			{
				SetFieldValue("ChapterID", value);
			}
		}

		public string Subcategory
		{
			get
			{
				return GetFieldValue("PageID");
			}
			set
			{
				SetFieldValue("PageID", value);
			}
		}

		public string Fastener
		{
			get
			{
				return GetFieldValue("DocumentID");
			}
			set
			{
				SetFieldValue("DocumentID", value);
			}
		}

		public int Index
		{
			get
			{
				return GetFieldValueInt("Index");
			}
		}

		public string Values
		{
			get
			{
				// Backed by the column "Values1", not "Values".
				return GetFieldValue("Values1");
			}
			set
			{
				SetFieldValue("Values1", value);
			}
		}
	}
}
