/*
 * Builds a combo box's data model from an XML control node and fills its item list. The
 * constructor reads display attributes (editable flag, mode, date format) from the node, then
 * source settings from its Data child. Items come either from that child's own nodes or from a
 * text file, an Excel range or an Access table. Every loader appends to m_ItemsList, which
 * getItemsList hands out. Failures are mostly swallowed or shown in a message box, and the list
 * keeps whatever was added before the failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows;
using System.IO;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;

namespace customPropsManaged
{
    public class CPComboBox : CPControl
    {
        /// <summary>
        /// Set from the UserDefineable attribute; see the comparison in the constructor.
        /// </summary>
        private bool m_bEditable;
        private DataSourceType_e m_SrcType;
        private ControlModeComboBox_e m_Mode;
        private string m_DateFormat = string.Empty;
        private string m_SrcPath = string.Empty;
        private string m_Range = string.Empty;
        private string m_Table = string.Empty;
        private string m_Field = string.Empty;
        /// <summary>
        /// 1-based worksheet position passed straight to Excel's Sheets.get_Item, so the default of
        /// 1 means the first sheet.
        /// </summary>
        private int m_SheetIndex = 1;
        /// <summary>
        /// Filled by the constructor or the loaders, which only append; nothing in this class
        /// clears it.
        /// </summary>
        private CPComboItemsList m_ItemsList = new CPComboItemsList();

        /// <summary>
        /// When nodeIn is null this body is skipped, leaving the defaults and an empty item list.
        /// Attribute order in the XML does not matter, because loading happens after all Data
        /// attributes are read.
        /// </summary>
        public CPComboBox(CPGroupBox parentGB, XmlNode nodeIn) : base(parentGB, nodeIn)
        {
            if (nodeIn != null)
            {
                //Get our attributes...
                foreach (System.Xml.XmlAttribute attr in nodeIn.Attributes)
                {
                    string sAttrName = attr.LocalName;
                    switch (sAttrName)
                    {
                        case "UserDefineable":
                            // The comparison ignores case, so "TRUE" and "True" both make the box
                            // editable; any other value, including an empty one, makes it
                            // read-only.
                            int retVal = string.Compare(attr.Value, "true", true);
                            if (retVal == 0)
                                Editable = true;
                            else
                                Editable = false;
                            continue;
                        case "Mode":
                            // The match is exact and case-sensitive: "date" falls to the default
                            // and gives None.
                            switch (attr.Value)
                            {
                                case "Date":
                                    CBMode = ControlModeComboBox_e.DateAsCalendar;
                                    break;
                                case "Yes/No":
                                    CBMode = ControlModeComboBox_e.YesNo;
                                    break;
                                default:
                                    CBMode = ControlModeComboBox_e.None;
                                    break;
                            }
                            continue;
                        case "DateFormat":
                            DateFormat = attr.Value;
                            continue;
                        default:
                            continue;
                    }
                }
                
                if (nodeIn.HasChildNodes)
                {
                    // Only the first Data child is read; any later ones are ignored.
                    XmlNode dataNode = nodeIn.SelectSingleNode("./Data");
                    if (dataNode != null)
                    {
                        foreach (XmlAttribute attr in dataNode.Attributes)
                        {
                            switch (attr.LocalName)
                            {
                                case "SourceType":
                                    // Values must match exactly in case. An unrecognised value
                                    // leaves SourceType as it was, which is the enum's default
                                    // unless an earlier attribute set it.
                                    if (attr.Value.Equals("Text"))
                                        SourceType = DataSourceType_e.Text;
                                    else if (attr.Value.Equals("Excel"))
                                        SourceType = DataSourceType_e.Excel;
                                    else if (attr.Value.Equals("List"))
                                        SourceType = DataSourceType_e.List;
                                    else if (attr.Value.Equals("MSAccess"))
                                        SourceType = DataSourceType_e.MSAccess;
                                    continue;
                                case "Path":
                                    SourcePath = attr.Value;
                                    continue;
                                case "Range":
                                    DataRange = attr.Value;
                                    continue;
                                case "SheetIndex":
                                    // Convert.ToInt32 throws on non-numeric text such as "Sheet1";
                                    // nothing here catches it, so the exception leaves the
                                    // constructor.
                                    SheetIndex = Convert.ToInt32(attr.Value);
                                    continue;
                                case "Table":
                                    AccessDataTable = attr.Value;
                                    continue;
                                case "Field":
                                    AccessDataField = attr.Value;
                                    continue;
                                default:
                                    continue;
                            }
                        }

                        // Loading waits until every Data attribute has been read, because the
                        // readers depend on Path, Range, SheetIndex, Table and Field.
                        if (SourceType == DataSourceType_e.List)
                        {
                            if (dataNode.HasChildNodes)
                            {
                                SourceType = DataSourceType_e.List;
                                // Each child node's InnerText becomes one item, in document order;
                                // for example, children with texts "A" and "B" give the items "A"
                                // and "B".
                                foreach (XmlNode listNode in dataNode.ChildNodes)
                                {
                                    m_ItemsList.Add(listNode.InnerText);
                                }
                            }
                        }
                        else
                            loadComboItemsFromSource();
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on SourceType. List and unrecognised types do nothing. Items are appended, so
        /// calling this again after construction adds a second copy of each entry.
        /// </summary>
        public void loadComboItemsFromSource()
        {
            switch (SourceType)
            {
                case DataSourceType_e.Text:
                    readTextFile();
                    break;
                case DataSourceType_e.Excel:
                    readExcelFile();
                    break;
                case DataSourceType_e.MSAccess:
                    // Access data goes through readMSAccessFile2, which picks its route by the
                    // process bitness.
                    readMSAccessFile2();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds each line of SourcePath as one item, empty lines included. A missing file is a
        /// no-op. Any exception is swallowed, keeping the lines already read.
        /// </summary>
        private void readTextFile()
        {
            try
            {
                if (File.Exists(SourcePath) == false)
                    return;
                using (StreamReader reader1 = File.OpenText(SourcePath))
                {
                    string line = null;
                    while ((line = reader1.ReadLine()) != null)
                    {
                        m_ItemsList.Add(line);
                    }
                    reader1.Close();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads the first column of DataRange on the worksheet at SheetIndex through its own Excel
        /// application instance, then quits Excel and releases the COM objects whatever happens.
        /// </summary>
        private void readExcelFile()
        {
            Excel.Application app = null;
            Excel.Workbook wkb = null;
            Excel.Sheets shts = null;
            Excel.Worksheet wks = null;
            Excel.Range range = null;
            try
            {
                if (File.Exists(SourcePath) == false)
                    return;
                // Start it up
                app = new Excel.Application();
                if (app == null)
                {
                    System.Windows.MessageBox.Show("ERROR: EXCEL couldn't be started!");
                    return;
                }
                // Opens the workbook read-only; the remaining arguments suppress prompts and keep
                // the file out of Excel's recent list.
                wkb = app.Workbooks.Open(SourcePath, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, false, null, null);
                shts = wkb.Worksheets;
                // Get the worksheet at SheetIndex.  (Excel uses base 1 indexing.)
                wks = (Excel.Worksheet)shts.get_Item(SheetIndex);
                // DataRange must look like "A1:A10", which splits into the corner cells "A1" and
                // "A10". Without a colon, cellGroup[1] throws, and the catch below ends the read.
                string[] cellGroup = DataRange.Split(':');
                range = wks.get_Range(cellGroup[0], cellGroup[1]);
                // For a multi-cell range, Value2 is a 1-based two-dimensional array of rows by
                // columns. For "A1:A10", Length is 10 and the loop reads (1,1) through (10,1).
                // Empty cells come back null and are skipped, and a numeric 3 becomes "3".
                Array values = (Array)range.Cells.Value2;
                for (int i = 1; i <= values.Length; i++)
                {
                    object o = values.GetValue(i, 1);
                    if (o != null)
                        m_ItemsList.Add(o.ToString());
                }
            }
            catch (Exception)
            {
                return;
            }
            finally
            {
                // Quit runs first, then each wrapper is released in turn. An exception in any step
                // stops the remaining releases and is swallowed.
                try
                {
                    if (app != null)
                    {
                            app.Quit();
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(app);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(wkb);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(shts);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(wks);
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(range);
                    }
                }
                catch
                {
                }
                finally { 
                    // Dropping the references lets the garbage collector reclaim the COM wrappers.
                    app = null;
                    wkb = null;
                    shts = null;
                    wks = null;
                    range = null;
                }

                // Collecting and then waiting for finalizers makes the runtime release its
                // remaining COM references, so the Excel process can exit.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Callers wrap the result in square brackets as an SQL identifier, so every '[' and ']' is
        /// removed: "My]Tbl" becomes "MyTbl", and null becomes an empty string.
        /// </summary>
        private static string sanitizeIdentifier(string name)
        {
            if (name == null)
                return string.Empty;
            return name.Replace("[", string.Empty).Replace("]", string.Empty);
        }

        /// <summary>
        /// Reads AccessDataField from every row of AccessDataTable through the ACE provider. Only
        /// OleDbException is caught, so other failures propagate to the caller.
        /// </summary>
        private void readMSAccessFile()
        {
            try
            {
                if (File.Exists(SourcePath) == false)
                    return;
                string sqlStatement = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + SourcePath;
                OleDbConnection connection = new OleDbConnection(sqlStatement);
                string commandText = "select [" + sanitizeIdentifier(AccessDataTable) + "].[" + sanitizeIdentifier(AccessDataField) + "] from [" + sanitizeIdentifier(AccessDataTable) + "]";
                OleDbCommand oCommand = new OleDbCommand(commandText, connection);
                connection.Open();
                OleDbDataReader oReader = oCommand.ExecuteReader();
                int index = oReader.GetOrdinal(AccessDataField);
                while (oReader.Read())
                {
                    string str = oReader.GetValue(index).ToString();
                    if (str != null)
                        m_ItemsList.Add(str);
                }
                oReader.Close();
                connection.Close();
            }
            catch (System.Data.OleDb.OleDbException)
            { 
            }
        }

        /// <summary>
        /// Returns an already opened connection to the Access file at externalPath. It tries the
        /// ACE 12.0 provider first, then Jet 4.0, and returns null when neither provider can be
        /// used.
        /// </summary>
        private OleDbConnection getConnection(string externalPath)
        {
            OleDbConnection connection = null;
            String dbConnectionStr;
            try
            {
                //Try to connect using full version connection string 
                dbConnectionStr = "Provider=Microsoft.ACE.OLEDB.12.0;";
                connection = new OleDbConnection(dbConnectionStr + "Data Source=" + externalPath);
                connection.Open();
            }
            catch (InvalidOperationException)
            {
                try
                {
                    //Try to connect using runtime version connection string 
                    //note - the 64bit driver cannnot be loaded in the host's 32bit process space, we need a x64 process.
                    dbConnectionStr = "Provider=Microsoft.Jet.OLEDB.4.0;";
                    connection = new OleDbConnection(dbConnectionStr + "Data Source=" + externalPath);
                    connection.Open();
                }
                catch (InvalidOperationException)
                {
                    // Both providers failed, so null is returned and the caller shows a message.
                    // Other exceptions, such as an OleDbException for a bad file, are not caught
                    // here and reach the caller.
                    connection = null;
                }
            }
            return connection;
        }

        /// <summary>
        /// Adds the values of AccessDataField from AccessDataTable to the items. It does nothing
        /// when no sheet exists, and chooses between the session interface and a direct OLE DB
        /// connection by process bitness.
        /// </summary>
        public void readMSAccessFile2()
        {
            wpfCustomPropsSheet theSheet = customPropsSheetCreator.getSheet();
            if (theSheet != null)
            {
                // In a 64-bit process the session interface runs the query and fills dbStrings.
                // Every returned string is added, empty ones included, unlike the 32-bit branch.
                if (theSheet.SwSessionInterface.isX64BitProcess())
                {
                    // For example, table "Parts" and field "Name" give: SELECT [Name] FROM
                    // [Parts];
                    string query = "SELECT [" + sanitizeIdentifier(AccessDataField) + "] FROM [" + sanitizeIdentifier(AccessDataTable) + "];";
                    List<string> dbStrings = new List<string>();
                    theSheet.SwSessionInterface.getMSAccessDBStrings(SourcePath, query, dbStrings);
                    foreach (String dbStr in dbStrings)
                    {
                        m_ItemsList.Add(dbStr);
                    }
                }
                else
                {
                    OleDbConnection connection = null;
                    try
                    {
                        //Connect to the DB 
                        connection = getConnection(SourcePath);
                        if (connection != null)
                        {
                            string query = "SELECT [" + sanitizeIdentifier(AccessDataField) + "] FROM [" + sanitizeIdentifier(AccessDataTable) + "];";
                            OleDbCommand cmd = new OleDbCommand(query);
                            cmd.Connection = connection;
                            OleDbDataReader reader = cmd.ExecuteReader();
                            while (reader.Read())
                            {
                                // Column 0 is the only column selected. A DBNull value's
                                // ToString() is empty, so the length check skips null fields.
                                string str = reader[0].ToString();
                                if (str != null && str.Length > 0)
                                    m_ItemsList.Add(str);
                            }
                        }
                        else
                        {
                            String messageT = "No valid MS Access drivers could be loaded. Please install a driver to use this feature";
                            if (theSheet != null) messageT = theSheet.SwSessionInterface.getTranslatedString("cp_Msg_No_Valid_Access_Drivers");

                            System.Windows.MessageBox.Show(messageT);
                        }
                    }
                    catch (Exception ex)
                    {
                        String theTitleText = "Database Connection Error: ";
                        if (theSheet != null) theTitleText = theSheet.SwSessionInterface.getTranslatedString("cp_Msg_Database_Conn_Error");
                        System.Windows.MessageBox.Show(theTitleText + ex.Message.ToString());
                    }
                    finally
                    {
                        // Runs on success and on error, so the connection getConnection opened is
                        // always closed.
                        if (connection != null)
                            connection.Close();
                    }
                }
            }
            else
                return;
        }

        /// <summary>
        /// Returns the field itself, not a copy, so callers share and can change the same list.
        /// </summary>
        public CPComboItemsList getItemsList()
        {
            return m_ItemsList;
        }

        public bool Editable
        {
            get { return m_bEditable; }
            set { m_bEditable = value; }
        }
        public DataSourceType_e SourceType
        {
            get { return m_SrcType; }
            set { m_SrcType = value; }
        }
        public ControlModeComboBox_e CBMode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }
        public string DateFormat
        {
            get { return m_DateFormat; }
            set { m_DateFormat = value; }
        }
        public string SourcePath
        {
            get { return m_SrcPath; }
            set { m_SrcPath = value; }
        }
        public string DataRange
        {
            get { return m_Range; }
            set { m_Range = value; }
        }
        public int SheetIndex
        {
            get { return m_SheetIndex; }
            set { m_SheetIndex = value; }
        }
        public string AccessDataTable
        {
            get { return m_Table; }
            set { m_Table = value; }
        }
        public string AccessDataField
        {
            get { return m_Field; }
            set { m_Field = value; }
        }
    }
}
