/*
 * Copying runs in four steps: map every source table to a name under the new prefix, copy each
 * table with a statement suited to the database, rewrite string cells that equal a source table
 * name to the copy's name, then insert a standards row. Any failed statement returns false with
 * sError set. Deleting drops every table under the prefix, deletes the standards row and can
 * detach the library folder. Both operations find tables through the connection's schema listing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using sldtoolboxdata;

namespace ToolboxConfiguration
{

    /// <summary>
    /// Copies or removes a hole wizard standard in the browser database. A standard's tables are
    /// the tables whose names start with its table prefix. A copy gets the next free USERn_
    /// prefix, and every value that names one of the source's tables names the copy's table.
    /// </summary>
    public class StandardCreator
    {
        HwStandards _standards;

        public StandardCreator(HwStandards standards)
        {
            _standards = standards;
        }

        public bool CopyStandard(HwStandard source, string sNewStandardName, ref string sError)
        {
            DbDatabase db = _standards.Database;
            string sPrefix = _standards.GetNewStandardPrefix();
            // Ignoring case lets cell values match table names however they are cased, in line
            // with the prefix test in iStandardTables.
            Dictionary<string, string> copies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string sTable in iStandardTables(db, source.StandardPrefix))
            {
                // Example: with source prefix "AB_" and new prefix "CD_", "AB_Sizes" maps to
                // "CD_Sizes".
                copies[sTable] = sPrefix + sTable.Substring(source.StandardPrefix.Length);
            }
            foreach (KeyValuePair<string, string> copy in copies)
            {
                // SQLite has no SELECT INTO, so it uses CREATE TABLE AS SELECT instead.
                string sSql = db.IsSQLite ? "CREATE TABLE [" + copy.Value + "] AS SELECT * FROM [" + copy.Key + "]"
                                          : "SELECT * INTO [" + copy.Value + "] FROM [" + copy.Key + "]";
                if (!db.ExecuteSQL(sSql, ref sError)) return false;
            }
            foreach (string sCopy in copies.Values)
            {
                DataTable table = db.ReadTable("Select * from [" + sCopy + "]", ref sError);
                if (table == null) return false;
                // renamed holds the values already rewritten in this column, so each distinct
                // value gets one UPDATE, which changes all its matching rows at once.
                foreach (DataColumn col in table.Columns)
                {
                    List<string> renamed = new List<string>();
                    foreach (DataRow row in table.Rows)
                    {
                        string sValue = row[col] as string;
                        if (sValue != null && copies.ContainsKey(sValue) && !renamed.Contains(sValue))
                        {
                            renamed.Add(sValue);
                            // The two trailing arguments fill the two "?" placeholders: the new
                            // name and then the old one.
                            if (!db.ExecuteSQL("UPDATE [" + sCopy + "] SET [" + col.ColumnName + "] = ? WHERE [" + col.ColumnName + "] = ?", ref sError, copies[sValue], sValue))
                                return false;
                        }
                    }
                }
            }

            // The new standards row repeats the source's, under the new name and prefix.
            DataTable standards = db.ReadTable("Select * from [standards] where [Name] = ?", ref sError, source.Name);
            // Fails when no standards row has the source's name.
            if (standards == null || standards.Rows.Count == 0) return false;
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (DataColumn col in standards.Columns)
            {
                // The key column is left out, so the insert does not repeat the source row's key.
                if (string.Compare(col.ColumnName, "key", true) == 0) continue;
                object value = standards.Rows[0][col];
                string sValue = value as string;
                if (string.Compare(col.ColumnName, "Name", true) == 0)
                    value = sNewStandardName;
                else if (string.Compare(col.ColumnName, "TableNamePrefix", true) == 0)
                    value = sPrefix;
                else if (sValue != null && copies.ContainsKey(sValue))
                    value = copies[sValue];
                names.Add("[" + col.ColumnName + "]");
                values.Add(value);
            }
            // One "?" per column: three columns give "VALUES (?, ?, ?)". The new string array only
            // supplies the count for Select.
            return db.ExecuteSQL("INSERT INTO [standards] (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", new string[names.Count].Select(s => "?")) + ")",
                ref sError, values.ToArray());
        }

        /// <summary>
        /// Drops the standard's tables and row. With bDeleteParts its folder of the part library
        /// is removed as well; the files go when the library is saved.
        /// </summary>
        public bool DeleteStandard(HwStandard standard, bool bDeleteParts, ref string sError)
        {
            DbDatabase db = _standards.Database;
            foreach (string sTable in iStandardTables(db, standard.StandardPrefix))
            {
                // The first failed drop stops the loop and returns false.
                if (!db.ExecuteSQL("DROP TABLE [" + sTable + "]", ref sError)) return false;
            }
            if (!db.ExecuteSQL("DELETE FROM [standards] WHERE [Name] = ?", ref sError, standard.Name)) return false;
            if (bDeleteParts)
            {
                iDeleteLibraryFolder(standard.Name);
            }
            return true;
        }

        void iDeleteLibraryFolder(string sStandardName)
        {
            ToolboxDirectory root = _standards.App.ToolboxLibrary.ToolboxDirectory;
            foreach (ToolboxItemBase child in root.Children)
            {
                // Only direct children of the root are searched, and the first folder whose title
                // matches ignoring case is taken.
                if (child is ToolboxDirectory && string.Compare(child.Title, sStandardName, true) == 0)
                {
                    (root as RootToolboxDirectory).AddDeletedToolboxItem(child);
                    // Recorded as deleted first, so the folder is still known when the library is
                    // saved.
                    root.RemoveChild(child);
                    break;
                }
            }
        }

        static List<string> iStandardTables(DbDatabase db, string sPrefix)
        {
            List<string> tables = new List<string>();
            // For the non-SQLite connection the restriction keeps only entries whose type is
            // "TABLE".
            DataTable schema = db.IsSQLite ? db.DbSQLiteConn.GetSchema("Tables") : db.DbConn.GetSchema("Tables", new string[] { null, null, null, "TABLE" });
            foreach (DataRow row in schema.Rows)
            {
                string sTable = row["TABLE_NAME"].ToString();
                // An empty prefix matches no tables, so such a standard has nothing copied or
                // dropped. SQLite's own sqlite_ tables are never included.
                if (!string.IsNullOrEmpty(sPrefix) && sTable.StartsWith(sPrefix, StringComparison.OrdinalIgnoreCase) && !sTable.StartsWith("sqlite_"))
                {
                    tables.Add(sTable);
                }
            }
            return tables;
        }
    }
}
