/*
 * Represents one category under a Standard: it is built from a category recordset row, loads its
 * subcategories from the standard's table, checks itself and its children into a text report, and
 * saves its enabled flag. LoadCategory copies Database, CustomPropertyManager and the string
 * delegates onto each subcategory, so these must be set before it runs. Save pushes child saves
 * first when NeedsSave is set, then writes this category's record when IsDirty is set.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace ContentBase
{
    public class Category : DisplayObjectBase
    {
        string _type_id;
        bool _is_toolbox;

        public Category(RsCategories rsCats, Standard std)
        {
            Parent = std;
            _name = rsCats.Name;
            // Stored upper-cased; it keys the subcategory query and the update, and
            // HasSmartFasteners compares it ignoring case.
            _type_id = rsCats.TypeID.ToUpper();
            _enabled = rsCats.Enabled;
            _is_toolbox = rsCats.IsToolbox;
            // Cleared so a freshly built category is not written back by Save until something
            // changes it.
            IsDirty = false;
        }

        public bool LoadCategory()
        {
            // Reads rows from the table named by Standard.TypeID whose CategoryID matches this
            // type id. Single quotes are doubled, so O'R becomes O''R inside the literal, and a
            // null id is treated as empty.
            string strSql = "SELECT * from " + Standard.TypeID + " where CategoryID = '" + (_type_id ?? "").Replace("'", "''") + "' order by [name]";
            using (DbRecordset rs = new DbRecordset(Database))
            {
                if (rs.Open(strSql))
                {
                    while (!rs.IsEOF())
                    {
                        // Create the subcategory object.  It is up to the subcategory object to 
                        // check for the presence of all of the necessary data.
                        Subcategory subcat = new Subcategory(rs);
                        subcat.CustomPropertyManager = this.CustomPropertyManager;
                        subcat.Database = Database;
                        subcat.Parent = this;
                        subcat.TranslateString = this.TranslateString;
                        subcat.ResourceString = this.ResourceString;

                        // Only subcategories whose own load succeeds are kept; the rest are
                        // dropped without a report.
                        if (subcat.LoadSubcategory())
                        {
                            Children.Add(subcat);
                        }
                        rs.MoveNext();
                    }
                }
            }
            // Returns true even when the query fails or finds no rows; an empty Children list is
            // reported later by Test.
            return true;
        }

        public override void InitConfigurableItems()
        {
            // Category specific items...
            this.AddConfigurableItem(new ConfigureGeneralProperties(this, ResourceString(ResourceStrings.cfgItemGeneral)));

            // If one of the custom properties is a color, let the user
            // configure the color through it.
            if (this.CustomProperties != null)
            {
                // Only the first color property gets a ConfigureColor item; the break stops the
                // search there.
                foreach (ToolboxCustomPropertyListItem cpli in this.CustomProperties)
                {
                    if (cpli.PropertyDefinition.Type == CustomPropertyType.eColor)
                    {
                        this.AddConfigurableItem(new ConfigureColor(cpli, this));
                        break;
                    }
                }
            }
        }

        public override bool Test(System.IO.StreamWriter sw)
        {
            bool bRslt = true;
            string strErrors = "";
            string strWarnings = "";

            Debug.IndentLevel = 2;

            if (string.IsNullOrEmpty(Name))
            {
                strErrors += "Empty NAME.  ";
            }
            if (string.IsNullOrEmpty(TypeID))
            {
                strErrors += "Empty TYPEID.  ";
            }
            if (Children == null || Children.Count == 0)
            {
                strErrors += "No Subcategories found.  ";
            }

            if (Enabled == false)
            {
                // Assigned rather than appended, since this is the only warning.
                strWarnings = "Disabled category";
            }

            if (strErrors.Length > 0)
            {
                sw.WriteLine("ERROR:  Standard: " + this.Standard.Name + ", Category: " + this.Name + " -- " + strErrors);
                bRslt = false;
            }
            if (strWarnings.Length > 0)
            {
                sw.WriteLine("WARNING:  Standard: " + this.Standard.Name + ", Category: " + this.Name + " -- " + strWarnings);
                // A warning also fails the test, so a disabled but otherwise valid category
                // returns false.
                bRslt = false;
            }

            // Subcategories are tested even after this category's own errors, so one pass reports
            // every problem.
            foreach (Subcategory subcat in Children)
            {
                if (!subcat.Test(sw))
                    bRslt = false;
            }
            return bRslt;
        }

        public override bool Save()
        {
            // Failures from the base and from the children only turn the result false; saving
            // carries on.
            bool bRslt = base.Save();

            if (NeedsSave)
            {
                foreach (Subcategory subcat in Children)
                {
                    if (!subcat.Save())
                        bRslt = false;
                }
                // Cleared even if a child save failed, so those children are not retried by a
                // later Save of this category.
                _needs_save = false;
            }

            if (IsDirty)
            {
                // Update the category record
                string strErrMsg = "";
                // Updates the table named by Standard.CategoryID; Enabled.ToString() writes True
                // or False into the statement.
                string strSql = "update [" + this.Standard.CategoryID + "] set [enabled]=" + this.Enabled.ToString() + " where [TypeID]='" + (_type_id ?? "").Replace("'", "''") + "'";
                if (!Database.ExecuteSQL(strSql, ref strErrMsg))
                {
                    bRslt = false;
                }
                // Cleared whether or not the update succeeded; the failure shows only in the
                // returned false.
                IsDirty = false;
            }

            return bRslt;
        }


        #region Properties
        /// <summary>
        /// Category's type id
        /// </summary>
        public string TypeID
        {
            get { return _type_id; }
        }

        public override bool IsCategory
        {
            get { return true; }
        }

        public override bool SupportsCustomProperties
        {
            get
            {
                return _is_toolbox;
            }
        }

        /// <summary>
        /// If this category is the one flagged as supporting smart fasteners, return true.
        /// </summary>
        public override bool HasSmartFasteners
        {
            get { return Standard.SmartFastenerComponentTable.Equals(_type_id, System.StringComparison.CurrentCultureIgnoreCase); }
        }
        #endregion

    }   // Class Category

}
