/*
 * InMemorySession answers each ISwSession call either from its Properties dictionary or with a
 * fixed reply, and Main builds the sheet over one session and shows it in a WPF window. Reads and
 * writes meet only in that dictionary, so values applied from the sheet are what later reads
 * return.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows;
using customPropsManaged;

// Plays the host's part for the custom-properties sheet: one document whose custom properties
// live in memory, and a window holding the sheet built from the template named on the command
// line. Apply writes the changed values into the document and prints them.
class InMemorySession : ISwSession
{
    public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

    public bool getSWProperty(String strProp, bool bFromActiveConfig, int valType, ref String unresolvedValOut, ref String resolvedValOut)
    {
        string value;
        bool found = Properties.TryGetValue(strProp, out value);
        // Nothing is evaluated here, so the unresolved and resolved values are the same; a missing
        // name gives empty strings for both and returns false.
        unresolvedValOut = resolvedValOut = found ? value : string.Empty;
        return found;
    }
    public String getSWLinkedPropertyVal(String strProp, bool bFromActiveConfig, ref String unresolvedValOut)
    {
        string value = string.Empty;
        getSWProperty(strProp, bFromActiveConfig, (int)PropValueTypes_e.Text, ref unresolvedValOut, ref value);
        return value;
    }
    public void getSWLinkedProperties(String propName, bool bFromActiveConfig, List<String> propVals, List<String> unresolvedPropVals, ref bool bAllSame)
    {
        // The unresolved list takes a copy of every entry in propVals, including any entries the
        // caller put there before.
        getSWProperties(propName, bFromActiveConfig, (int)PropValueTypes_e.Text, propVals, ref bAllSame);
        unresolvedPropVals.AddRange(propVals);
    }
    public void getSWProperties(String propName, bool bFromActiveConfig, int valTypeIn, List<String> propVals, ref bool bAllSame)
    {
        string value;
        // At most one value is added, and bAllSame is always true because there is only one
        // document.
        if (Properties.TryGetValue(propName, out value)) propVals.Add(value);
        bAllSame = true;
    }
    public void getAllDocNames(List<String> docNames) { docNames.Add("Part1"); }
    // A 64-bit sheet hands its Access query to the host, which runs it over the 64-bit provider;
    // a file or provider that cannot be opened gives no items.
    public void getMSAccessDBStrings(String dbPathStr, String queryStr, List<String> itemNames)
    {
        try
        {
            using (var connection = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbPathStr))
            using (var command = new OleDbCommand(queryStr, connection))
            {
                connection.Open();
                using (OleDbDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        itemNames.Add(reader[0].ToString());
            }
        }
        catch (Exception e) when (e is OleDbException || e is InvalidOperationException) { }
    }
    public bool isX64BitProcess() { return Environment.Is64BitProcess; }
    public void setSWProperties(String[] propNames, String[] propVals, int[] valTypes, bool[] applyTo)
    {
        // The arrays are matched by index; a propVals shorter than propNames throws, and valTypes
        // and applyTo are not used.
        for (int i = 0; i < propNames.Length; i++)
        {
            Properties[propNames[i]] = propVals[i];
            Console.WriteLine(propNames[i] + " = " + propVals[i]);
        }
    }
    public void setSWPropertiesMultiMode(String[] propNames, String[] propVals, int[] valTypes, bool[] applyTo) { setSWProperties(propNames, propVals, valTypes, applyTo); }
    /// <summary>
    /// The dialogs, popups and notifications from here on do nothing; the lookups return either the
    /// dimension name itself or an empty string.
    /// </summary>
    public void showFilePropsDlg() { }
    public void showMaterialPopup(int x, int y) { }
    public void setDocModified(bool bIsMultiMode) { }
    public String getResolvedDimValue(String dimName, bool bActiveConfig) { return dimName; }
    public String getTranslatedString(String nameIn) { return string.Empty; }
    public void showPaneBuilderApp() { }
    public void setFocusOnHostedWnd() { }
    public void saveTemplateNameInDoc(String templatePath) { }
    public void showTemplateOptionsDilaog(String templatePath) { }
    public bool showLWSetToResolvedDlg(ref bool bMsgBoxShown) { bMsgBoxShown = false; return true; }
    public void wantDimSelNotification(bool yesNo) { }
    public bool shouldSaveChanges() { return true; }
    public void refreshPage() { customPropsSheetCreator.getSheet().reloadSWProps(); }
}

static class HostExample
{
    /// <summary>
    /// WPF windows need a single-threaded apartment thread, so Main must run on one.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        Application app = new Application();
        wpfCustomPropsSheet sheet = customPropsSheetCreator.create(new InMemorySession());
        // The template path is the first command-line argument; if there is none, args[0] throws
        // before any window opens.
        sheet.loadNewTemplateFile(args[0]);
        // Run shows the window and returns only when the application shuts down, which by default
        // is when the window closes.
        app.Run(new Window { Title = "Custom Properties", Width = 320, Height = 600, Content = sheet });
    }
}
