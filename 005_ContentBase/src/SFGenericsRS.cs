/*
 * Gives row access to the SW_SFGeneric table, which pairs a standard name with a delimited generic
 * fastener string, and opens every row on construction.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ContentBase
{
    public class SFGenericsRS : DbRecordset
    {
        public SFGenericsRS(DbDatabase db) : base(db)
        {
            // if this datbase does not have the table we need, create it
            if (!Database.TableExists("SW_SFGeneric"))
            {
                // The unique index is only added after the table is created, so the table holds
                // one row per Standard; if creation fails, the constructor returns without opening
                // any rows.
                string sSQL = "Create table [SW_SFGeneric] ([Standard] varchar(255), [GenericSettings] varchar(255))";
                string sErr = "";
                if (!Database.ExecuteSQL(sSQL, ref sErr))
                    return;
                Database.ExecuteSQL("create unique index tblIndex on SW_SFGeneric([Standard])", ref sErr);
            }
            //see if the record is present
            Open("Select * from SW_SFGeneric", false);
        }
        public string Standard
        {
            get { return GetFieldValue("Standard"); }
            set { SetFieldValue("Standard", value); }
        }
        public string GenericSettings
        {
            get { return GetFieldValue("GenericSettings"); }
            set { SetFieldValue("GenericSettings", value); }
        }
        public void ClearAll()
        {
            string errmessage = "";
            // Removes every row in one statement. Callers then add fresh rows through AddNew and
            // Update.
            Database.ExecuteSQL("Delete * from SW_SFGeneric", ref errmessage);
        }
    }
}
