using System;
using System.Collections.Generic;
using System.Linq;
using sldtoolboxdata;

namespace ralrovik
{
    /// <summary>
    /// Maps db fields just like the database table SW_CustomProperty. Used to
    /// specify the definition of a custom property for adding to toolbox components
    /// along with it's values.
    /// </summary>
    public class RsCustomPropertyDefinition : DbRecordset
    {
        /// <summary>
        /// Constructor for the recordset class
        /// </summary>
        /// <param name="db">This recordset's database</param>
        /// <param name="bColor">true if this should be a color property</param>
        public RsCustomPropertyDefinition(DbDatabase db, bool bColor) : base(db) 
        {
            // Colour definitions and all others are loaded separately, and non-colour rows come
            // sorted by name. Both are opened writable, so MoveFirst and Update are available.
            if (bColor)
                Open("select * from SW_CustomProperty where Type='Color'", false);
            else
                Open("select * from SW_CustomProperty where Type<>'Color' order by [name]", false);
            // Index is the identity column filled in after inserts.
            IdentityFieldName = "Index";
        }
        /// <summary>
        /// Name of the custom property
        /// </summary>
        public string Name
        {
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }
        }
        /// <summary>
        /// Specifies the type of custom property this is either input, choice 
        /// or Color.  If choice, then multiple rows are in the db defining
        /// the property which each row representing a different choice.
        /// </summary>
        public CustomPropertyType Type
        {
            get
            {
                // Empty or unrecognised Type text reads as swCustomPropertyCustom, the same as
                // Input.
                CustomPropertyType type = CustomPropertyType.swCustomPropertyCustom;
                switch (GetFieldValue("Type"))
                {
                    case "Input":
                        type = CustomPropertyType.swCustomPropertyCustom;
                        break;
                    case "Choice":
                        type = CustomPropertyType.swCustomPropertyMulltipleChoice;
                        break;
                    case "Color":
                        type = CustomPropertyType.eColor;
                        break;
                }
                return type;
            }
            set
            {
                // Any value without a case, including eColor, is stored as Input.
                string sValue = "Input";
                switch (value)
                {
                    case CustomPropertyType.swCustomPropertyCustom:
                        sValue = "Input";
                        break;
                    case CustomPropertyType.swCustomPropertyMulltipleChoice:
                        sValue = "Choice";
                        break;
                    //there is no case here for color since we are only
                    //supposed to support custom and multiple-choice
                    //types at this time
                }
                SetFieldValue("Type", sValue);
            }
        }
        /// <summary>
        /// Flag to indicate if the custom property should be added to a table.  This is
        /// important for fasteners that don't have size changes based on parameters.
        /// For example, a washer can have the same outer diameter and thickness in metric
        /// and in english sizes.  To ensure we can select the correct one, we need to
        /// include a column in the table for the "unit system" and then use the 
        /// custom property to specify the correct table to look in.
        /// </summary>
        public bool AddAsCfgProperty
        {
            get { return GetFieldValueBool("AddAsCfgProperty"); }
            set { SetFieldValue("AddAsCfgProperty", value); }
        }
        /// <summary>
        /// If true then add a new configuration for each value
        /// </summary>
        public bool NewCfgPerValue
        {
            get { return GetFieldValueBool("NewCfgPerValue"); }
            set { SetFieldValue("NewCfgPerValue", value); }
        }
        /// <summary>
        /// True if this custom property should be shown in the prop mgr
        /// </summary>
        public bool ShowInPropMgr
        {
            get { return GetFieldValueBool("ShowInPropMgr"); }
            set { SetFieldValue("ShowInPropMgr", value); }
        }
        /// <summary>
        /// True if this custom property should be mapped to the materials library
        /// </summary>
        public bool IsMaterial
        {
            get { return GetFieldValueBool("IsMaterial"); }
            set { SetFieldValue("IsMaterial", value); }
        }
        /// <summary>
        /// Index of the custom property in the db table, to be used along
        /// with the values to be applied.
        /// </summary>
        public int Index
        {
            // There is no setter because the value comes from the table's identity column.
            get { return GetFieldValueInt("Index"); }
        }
    }
    /// <summary>
    /// A recordset that is OLE-free for usage in interop environments.
    /// Contained within CustPropValue.
    /// </summary>
    public class CustPropDefinition
    {
        /// <summary>
        /// Name of the custom property
        /// </summary>
        public string Name;
        /// <summary>
        /// Specifies the type of custom property this is either input, choice 
        /// or Color.  If choice, then multiple rows are in the db defining
        /// the property which each row representing a different choice.
        /// </summary>
        public CustomPropertyType Type;
        /// <summary>
        /// Flag to indicate if the custom property should be added to a table.  This is
        /// important for fasteners that don't have size changes based on parameters.
        /// For example, a washer can have the same outer diameter and thickness in metric
        /// and in english sizes.  To ensure we can select the correct one, we need to
        /// include a column in the table for the "unit system" and then use the 
        /// custom property to specify the correct table to look in.
        /// </summary>
        public bool AddAsCfgProperty;
        /// <summary>
        /// If true then add a new configuration for each value
        /// </summary>
        public bool NewCfgPerValue;
        /// <summary>
        /// True if this custom property should be shown in the prop mgr
        /// </summary>
        public bool ShowInPropMgr;
        /// <summary>
        /// True if this custom property should be mapped to the materials library
        /// </summary>
        public bool IsMaterial;
        /// <summary>
        /// Index of the custom property in the db table, to be used along
        /// with the values to be applied.
        /// </summary>
        public int Index;

        /// <summary>
        /// A new Guid is made for every object built, and it is not read from or written to the
        /// database. Two objects built from the same row therefore get different Guids.
        /// </summary>
        public Guid PropGuid;
        /// <summary>
        /// Lists the possible values for this property if it is a choice
        /// or against which to do a config/table lookup if it's not
        /// a choice.
        /// </summary>
        public List<CustPropValue> PropValues;

        /// <summary>
        /// Constructor - initializes the fields
        /// </summary>
        /// <param name="rsDef">Recordset to initialize from</param>
        public CustPropDefinition(RsCustomPropertyDefinition rsDef)
        {
            // Copies the recordset's current row. PropValues stays null until AddValues finds a
            // matching value.
            Name = rsDef.Name;
            Type = rsDef.Type;
            AddAsCfgProperty = rsDef.AddAsCfgProperty;
            NewCfgPerValue = rsDef.NewCfgPerValue;
            ShowInPropMgr = rsDef.ShowInPropMgr;
            IsMaterial = rsDef.IsMaterial;
            Index = rsDef.Index;
            PropGuid = Guid.NewGuid();
        }

        /// <summary>
        /// Adds the recordset custom property values to the list of possible
        /// values for the choice for this custom property.
        /// </summary>
        /// <param name="rsValues">RsCustomPropertyValue that has 
        /// all values that could apply to this custom property.</param>
        public void AddValues(RsCustomPropertyValue rsValues)
        {
            // Rewinds first, so every call scans the whole values table and needs a writable
            // recordset. The recordset is left at EOF afterwards.
            rsValues.MoveFirst();
            while (!rsValues.IsEOF())
            {
                // Names match case-insensitively, so values named BOLT and Bolt both attach to a
                // definition named bolt. Calling AddValues twice adds each match again.
                if (String.Compare(rsValues.Name, Name, true) == 0)
                {
                    // The list is created on the first match, so a definition with no matching
                    // values keeps null rather than an empty list.
                    if (PropValues == null)
                        PropValues = new List<CustPropValue>();
                    PropValues.Add(new CustPropValue(rsValues));
                }
                rsValues.MoveNext();
            }

        }

        /// <summary>
        /// Returns the CustPropValue object that has ValueId matching the incoming
        /// nValueId parameter.  This will return the CustPropValue object that has
        /// the specified value id.
        /// </summary>
        /// <param name="nValueId">ValueId to search says association for</param>
        /// <returns>The CustPropValue object that has a ValueID property matching
        /// nValueId</returns>
        public CustPropValue GetValue(int nValueId)
        {
            // Returns the first value with this ValueID, or null when nothing matches or no values
            // were added.
            if (PropValues == null)
                return null;
            foreach (CustPropValue value in PropValues)
            {
                if (value.ValueID == nValueId)
                    return value;
            }
            return null;
        }
    }

    /// <summary>
    /// Maps db fields just like the database table SW_CustomPropertyValues to provide
    /// the possible values that a choice shan have or the value to match against 
    /// a column value in a custom table.
    /// </summary>
    public class RsCustomPropertyValue : DbRecordset
    {
        /// <summary>
        /// Constructor for the recordset class.  Opens all records in the underlying table.
        /// </summary>
        /// <param name="db">This recordset's database</param>
        public RsCustomPropertyValue(DbDatabase db) : base(db) 
        {
            // Loads the value rows of every property, opened writable so MoveFirst works.
            // CustPropDefinition.AddValues then filters them by Name.
            Open("select * from SW_CustomPropertyValues", false);
            IdentityFieldName = "Index";
        }
        /// <summary>
        /// Used to provide matching between the master/desired property vs. the
        /// property value to set in multiple configs.  This is more manageable than
        /// coupling descriptions and matching them up.
        /// </summary>
        public int ValueId
        {
            get { return GetFieldValueInt("ValueId"); }
            set { SetFieldValue("ValueId", value); }
        }
        /// <summary>
        /// Name of the property that this associates with.  Basically, each
        /// value relates to a CustPropDefinition.  When that definition is a
        /// 'Choice' type of custom property, add the values having the
        /// Name key matching the custom property name. This
        /// forces the possible values to be dependent upon values defined 
        /// in this table.
        /// </summary>
        public string Name
        {
            get { return GetFieldValue("Name"); }
            set { SetFieldValue("Name", value); }
        }
        /// <summary>
        /// The value of the custom property for when the custom property
        /// is a choice.
        /// </summary>
        public string Value
        {
            get { return GetFieldValue("Value"); }
            set { SetFieldValue("Value", value); }
        }
        /// <summary>
        /// Name of a configuration that should be activated
        /// when the custom property is being used.
        /// </summary>
        public string CfgSuffix
        {
            get { return GetFieldValue("CfgSuffix"); }
            set { SetFieldValue("CfgSuffix", value); }
        }
        /// <summary>
        /// Material value to be mapped to a supplemental toolbox library db
        /// </summary>
        public string MaterialName
        {
            get { return GetFieldValue("MaterialName"); }
            set { SetFieldValue("MaterialName", value); }
        }
        /// <summary>
        /// Material database to be mapped to a supplemental toolbox library db
        /// </summary>
        public string MaterialDB
        {
            get { return GetFieldValue("MaterialDB"); }
            set { SetFieldValue("MaterialDB", value); }
        }
        /// <summary>
        /// Index of the custom property definition in the db table
        /// </summary>
        public int Index
        {
            // Unlike the other recordsets, Index has a setter here. After an insert, the generated
            // id replaces whatever value was set.
            get { return GetFieldValueInt("Index"); }
            set { SetFieldValue("Index", value); }
        }
    }

    /// <summary>
    /// A recordset that is OLE-free for usage in interop environments.
    /// Specifies the values that are allowed to be applied to a 
    /// custom property (if custom property is a choice) or the value
    /// of a custom property to match in a custom table.
    /// </summary>
    public class CustPropValue
    {
        /// <summary>
        /// Used to provide matching between the master/desired property vs. the
        /// property value to set in multiple configs.  This is more manageable than
        /// coupling descriptions and matching them up.
        /// </summary>
        public int ValueID;
        /// <summary>
        /// Name of the property that this associates with.  Each
        /// value relates to a CustPropDefinition.  When that definition is a
        /// 'Choice' type of custom property, add the values having the
        /// Name key matching the custom property name. This
        /// forces the possible values to be dependent upon values defined 
        /// in this table.
        /// </summary>
        public string Name;
        /// <summary>
        /// The value of the custom property that should be applied when
        /// the custom property is a choice, or the value to match 
        /// against the column ts:<CustPropName> in a target custom table.
        /// </summary>
        public string Value;
        /// <summary>
        /// Name of a configuration that should be activated
        /// when the custom property is being used.
        /// </summary>
        public string CfgSuffix;
        /// <summary>
        /// Material value to be mapped to a supplemental toolbox library db
        /// </summary>
        public string MaterialName;
        /// <summary>
        /// Material database to be mapped to a supplemental toolbox library db
        /// </summary>
        public string MaterialDB;
        /// <summary>
        /// Index of the custom property definition in the db table
        /// </summary>
        public int Index;

        /// <summary>
        /// Constructor - initializes the fields
        /// </summary>
        /// <param name="rs">Recordset to initialize from</param>
        public CustPropValue(RsCustomPropertyValue rs)
        {
            // Copies the current row into plain fields, so the object remains usable after the
            // recordset is closed.
            ValueID = rs.ValueId;
            Name = rs.Name;
            Value = rs.Value;
            CfgSuffix = rs.CfgSuffix;
            MaterialName = rs.MaterialName;
            MaterialDB = rs.MaterialDB;
            Index = rs.Index;
        }
    }
}
