
/*
 * Opens a DbRecordset on a category query and maps each column of the current row to a typed
 * property. Every property reads and writes through the base class field accessors.
 */
namespace ContentBase {
    public class RsCategories : DbRecordset {
        /// <summary>
        /// Opens the query as soon as the object is built, using the given read-only flag.
        /// </summary>
        public RsCategories(DbDatabase db, string sQuery, bool bReadonly) : base(db) {
            Open(sQuery, bReadonly);
        }

        #region Properties

        public string Name {
            set { SetFieldValue("Name", value); }
            get { return GetFieldValue("Name"); }
        }

        /// <summary>
        /// Bool and int columns use the typed getters, and every setter passes its value to
        /// SetFieldValue under the same field name.
        /// </summary>
        public bool Enabled {
            set { SetFieldValue("Enabled", value); }
            get { return GetFieldValueBool("Enabled"); }
        }

        public bool Protected {
            set { SetFieldValue("Protected", value); }
            get { return GetFieldValueBool("Protected"); }
        }

        public bool IsToolbox {
            set { SetFieldValue("IsToolbox", value); }
            get { return GetFieldValueBool("IsToolbox"); }
        }

        public bool HasHoles {
            set { SetFieldValue("HasHoles", value); }
            get { return GetFieldValueBool("HasHoles"); }
        }

        public string TypeID {
            set { SetFieldValue("TypeID", value); }
            get { return GetFieldValue("TypeID"); }
        }

        public int OrderID {
            set { SetFieldValue("OrderID", value); }
            get { return GetFieldValueInt("OrderID"); }
        }

        public bool HasStackComponents {
            set { SetFieldValue("HasStackComponents", value); }
            get { return GetFieldValueBool("HasStackComponents"); }
        }

        #endregion
    }
}
