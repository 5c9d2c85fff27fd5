/*
 * Keeps the smart fastener options as one row of the SW_SFSettings table. The constructor copies
 * that row's columns into fields when the query opens. The properties only read and write those
 * fields, so nothing reaches the database until Save. Save creates the table if it is absent,
 * edits the existing row or adds one, writes every field and calls Update.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ContentBase
{
    public class SFSettingsRS : DbRecordset
    {
        private int _show_washer_sizes;
        private int _stack_change;
        private int _length_change;
        private string _washer_tolerance;
        private string _beyond_nut_length;
        private string _into_tapped_hole_length;

        public SFSettingsRS(DbDatabase db) : base(db)
        {
            //see if the record is present
            if (Open("select * from SW_SFSettings", true))
            {
                // These reads run only when Open returns true; otherwise the fields keep their
                // defaults, 0 for the ints and null for the strings, and Save would write those.
                _show_washer_sizes = GetFieldValueInt("ShowWasherSizes");
                _stack_change = GetFieldValueInt("StackChange");
                _length_change = GetFieldValueInt("LengthChange");
                _washer_tolerance = GetFieldValue("WasherTolerance");
                _beyond_nut_length = GetFieldValue("BeyondNutLength");
                _into_tapped_hole_length = GetFieldValue("IntoTappedHoleLength");
            }
        }

        public void Save()
        {
            // if this datbase does not have the table we need, create it
            if (!Database.TableExists("SW_SFSettings"))
            {
                // The COUNTER key column is not mapped to any field; the database fills it in for
                // each added row.
                string sSQL = "Create table [SW_SFSettings] ([ShowWasherSizes] int, [StackChange] int, [LengthChange] int," +
                    " [WasherTolerance] varchar(255), [BeyondNutLength] varchar(255), [IntoTappedHoleLength] varchar(255)," +
                    " [key] COUNTER PRIMARY KEY);"; // all tables must have a counter primary key, can be used for record numbering
                string sErr = "";
                // If the table cannot be created, Save returns before opening it, so no values are
                // written.
                if (!Database.ExecuteSQL(sSQL, ref sErr))
                    return;
            }
            
            //see if the record is present
            string sql = "Select * from  SW_SFSettings";
            // The query returns all rows, but only the current row is edited, so the table is
            // treated as holding a single settings row.
            Open(sql, false);
            if (IsEOF())
            {     // no record found so add it
                AddNew();
            }
            else
            {
                Edit();
            }
            //save the data
            SetFieldValue("ShowWasherSizes", _show_washer_sizes);
            SetFieldValue("StackChange", _stack_change);
            SetFieldValue("LengthChange", _length_change);
            SetFieldValue("WasherTolerance", _washer_tolerance);
            SetFieldValue("BeyondNutLength", _beyond_nut_length);
            SetFieldValue("IntoTappedHoleLength", _into_tapped_hole_length);
            // Update commits the AddNew or Edit started above; assigning the properties alone
            // changes nothing stored.
            Update();
        }

        public int ShowWasherSizes
        {
            get { return _show_washer_sizes; }
            set { _show_washer_sizes = value; }
        }

        public int StackChange
        {
            get { return _stack_change; }
            set { _stack_change = value; }
        }

        public int LengthChange
        {
            get { return _length_change; }
            set { _length_change = value; }
        }

        public string WasherTolerance
        {
            get { return _washer_tolerance; }
            set { _washer_tolerance = value; }
        }

        public string BeyondNutLength
        {
            get { return _beyond_nut_length; }
            set { _beyond_nut_length = value; }
        }

        public string IntoTappedHoleLength
        {
            get { return _into_tapped_hole_length; }
            set { _into_tapped_hole_length = value; }
        }
    }
}
