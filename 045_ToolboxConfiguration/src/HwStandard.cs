/*
 * Represents one hole wizard standard, built from a row of the standards recordset. The
 * constructor collects the distinct CategoryID values from those rows of the standard's type table
 * that have holes. For each HoleType value, it then adds an HwType child if any of those category
 * tables has a row of that type. Save writes the enabled flag back to the standards table by name,
 * then runs the base save.
 */
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;

    public class HwStandard : HwBase
    {
        string iStandardPrefix;
        string iTypeID;
        string iCategoryID;
        string iSmartFastenerComponentTable;

        public HwStandard(DbDatabase db, RsStandards rs, HwStandards parent)
            : base(db, parent)
        {
            Name = rs.Name;
            iEnabled = rs.Enabled;
            Protected = rs.Protected;
            iStandardPrefix = rs.TableNamePrefix;
            iTypeID = rs.TypeID;
            iCategoryID = rs.CategoryID;
            iSmartFastenerComponentTable = rs.SmartFastenerComponentTables;

            // Rows arrive ordered by CategoryID and repeats are skipped, so CategoryList holds
            // each category once, in sorted order. These values are then queried as table names.
            string query = "Select * from [" + rs.TypeID + "] where [HasHoles]=true order by [CategoryID]";
            List<string> CategoryList = new List<string>();
            using (RsTypes rsTypes = new RsTypes(Database, query, true))
            {
                while (!rsTypes.IsEOF())
                {
                    if (!CategoryList.Contains(rsTypes.CategoryID))
                    {
                        CategoryList.Add(rsTypes.CategoryID);
                    }
                    rsTypes.MoveNext();
                }
            }

            // With no categories, no hole types are loaded and the standard has no children.
            if (CategoryList.Count > 0)
            {
                foreach (HoleType tp in Enum.GetValues(typeof(HoleType)))
                {
                    iLoadType(tp, CategoryList);
                }
            }
        }          

        public override void InitConfigurableItems()
        {
            //no method level configurable items.
        }

        public override bool IsStandard
        {
            get { return true; }
        }

        public string StandardPrefix
        {
            get { return iStandardPrefix; }
        }

        public string TypeID
        {
            get { return iTypeID; }
        }

        public string CategoryID
        {
            get { return iCategoryID; }
        }

        public string SmartFastenerComponentTable
        {
            get { return iSmartFastenerComponentTable; }
        }

        #region Internal Data
        internal int FastenerCount
        {
            get
            {
                int holes = 0;
                // Counts the hole items two levels down; for example, two types holding 3 and 5
                // items give 8.
                foreach (HwType type in Children)
                {
                    holes += type.Children.Count;
                }
                return holes;
            }
        }
        #endregion

        public override bool Save()
        {
            if (IsDirty)
            {
                string sErr = "";
                if (!Database.ExecuteSQL("update [standards] set [enabled]=" + Enabled.ToString() +
                                         " where [Name]='" + Name.Replace("'", "''") + "'", ref sErr))
                {
                    return false;
                }
                IsDirty = false;
            }

            return base.Save();
        }

        private bool iHasType(HoleType eType, List<string> sTableNames)
        {
            foreach (string sTable in sTableNames)
            {
                // The enum's integer value is compared with ValidHoleTypes. The first table with
                // any matching row is enough to return true.
                string query = "Select * from [" + sTable + "] where [ValidHoleTypes]=" + (int)eType;
                using (RsType rsType = new RsType(Database, query, true))
                {
                    if (!rsType.IsEOF())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private void iLoadType(HoleType eType, List<string> sTableNames)
        {

            if (iHasType(eType, sTableNames))
            {
                // The same table list is passed on, and HwType runs the same query again to build
                // its hole items.
                Children.Add(new HwType(Database, eType, sTableNames, this));
            }
        }
    }
}
