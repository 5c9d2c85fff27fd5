/*
 * Reads and writes name/value rows in the "properties" table of a ToolboxFile's DataSet. The bool
 * and int overloads convert to and from strings and delegate to the string overloads. The table is
 * looked up on first use and cached. Failures return false, and some leave a message in
 * ErrorMessage. Dispose does nothing.
 */
using System;
using System.Data;

namespace sldtoolboxdata
{
    class ToolboxPropertyManager : IDisposable
    {
        ToolboxFile iTbItem;

        public ToolboxPropertyManager(ToolboxFile tbItem)
        {
            iTbItem = tbItem;
        }

        string iErrorMsg;
        public string ErrorMessage
        {
            get { return iErrorMsg; }
        }

        /// <summary>
        /// Stays null while the DataSet or its "properties" table is missing, so each later call
        /// tries the lookup again.
        /// </summary>
        DataTable iPropertiesTable;

        /// <summary>
        /// "Yes" or "True" in any case gives true, and any other non-empty text gives false; a
        /// missing or empty value makes the method return false.
        /// </summary>
        public bool GetValue(ToolboxProperties eWhichOne, out bool bValue)
        {
            string sVal = string.Empty;
            bValue = false;

            if (!GetValue(eWhichOne, out sVal))
                return false;


            bValue = string.Compare(sVal, "Yes", true) == 0 ||
                string.Compare(sVal, "True", true) == 0;

            return true;
        }

        public bool GetValue(ToolboxProperties eWhichOne, out string sValue)
        {
            sValue = string.Empty;

            if (!Init(true))
                return false;


            sValue = iGetRecordValue(eWhichOne);
            // A missing row and an empty value are both treated as failure.
            if (string.IsNullOrEmpty(sValue))
            {
                iErrorMsg = eWhichOne.ToString() + " property value empty";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the "name" column against the enum member's name and returns the "value" column
        /// of the first match. Any exception is swallowed and turns into an empty string, which
        /// callers read as "not set".
        /// </summary>
        string iGetRecordValue(ToolboxProperties eWhichOne)
        {
            try
            {
                DataRow[] rows = iPropertiesTable.Select("name='" + eWhichOne.ToString() + "'");

                if (rows != null && rows.GetLength(0) > 0)
                    return rows[0]["value"].ToString();
            }
            catch (System.Exception)
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// nValue stays -1 on failure. For example, "12" gives 12, while "abc" makes
        /// Convert.ToInt32 throw, so the method returns false.
        /// </summary>
        public bool GetValue(ToolboxProperties eWhichOne, out int nValue)
        {
            string sValue = string.Empty;
            nValue = -1;

            if (!GetValue(eWhichOne, out sValue))
                return false;

            try
            {
                nValue = Convert.ToInt32(sValue);
            }
            catch (System.Exception)
            {
                iErrorMsg = "Failed to convert custom property value to integer";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes "Yes" or "No", which the bool GetValue reads back as true or false.
        /// </summary>
        public bool SetValue(ToolboxProperties eWhichOne, bool bValue)
        {
            return SetValue(eWhichOne, bValue ? "Yes" : "No");
        }

        /// <summary>
        /// Updates the first matching row or adds a new one. AcceptChanges then marks the row
        /// unchanged, so DataSet change tracking does not report the edit. An exception's message
        /// goes into ErrorMessage.
        /// </summary>
        public bool SetValue(ToolboxProperties eWhichOne, string sValue)
        {
            if (!Init(false))
                return false;

            try
            {
                DataRow[] rows = iPropertiesTable.Select("name='" + eWhichOne.ToString() + "'");

                DataRow drow = null;

                bool bAdd = (rows == null || (rows != null && rows.Length == 0));

                if (bAdd)
                {
                    drow = iPropertiesTable.NewRow();
                    drow["name"] = eWhichOne.ToString();
                }
                else
                {
                    drow = rows[0];
                    drow.BeginEdit();
                }

                drow["value"] = sValue;

                if (bAdd)
                    iPropertiesTable.Rows.Add(drow);
                else
                    drow.EndEdit();

                drow.AcceptChanges();
            }
            catch (Exception e)
            {
                iErrorMsg = e.Message;
                return false;
            }

            return true;
        }

        public bool SetValue(ToolboxProperties eWhichOne, int nValue)
        {
            return SetValue(eWhichOne, nValue.ToString());
        }

        /// <summary>
        /// Succeeds once the table is cached; bReadOnly has no effect on the lookup.
        /// </summary>
        bool Init(bool bReadOnly)
        {
            if (iPropertiesTable == null)
            {
                if (iTbItem.DataSet == null)
                    return false;

                iPropertiesTable = iTbItem.DataSet.Tables["properties"];

                if (iPropertiesTable == null)
                    return false;
            }

            return true;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
