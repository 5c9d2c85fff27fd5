// Stand-in for the host CAD program's content couplers (namespace ContentCPLU.Coupler) and the native
// calls 036 (ContentCoupling) makes: the XML streams, file, design table and rule solver of a
// design-table forms component's document. They do no host work: what is handed in is kept in
// memory, a query of the document answers "nothing" (empty, false, null).
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using CmdInterface;
using propertiesManagerWPF.recursiverunner;

/// <summary>A native command as the host's undo system sees it.</summary>
public struct undoableItem { long nativeData; }

internal static unsafe partial class Module1
{
    /// <summary>The document a command works in: the stand-in command belongs to no document.</summary>
    internal static uiBaseDoc_c* bzr(undoableItem* item) => null;
}

namespace ContentCPLU.Coupler
{
    /// <summary>The component's XML streams (3DCC, generic, part numbers).</summary>
    public unsafe class ContentXmlCoupler_c : IContentXml
    {
        uiBaseDoc_c* m_storage;
        string m_3DCCXml;
        MemoryStream m_memoryStream;

        public void setStorage(uiBaseDoc_c* storage) { m_storage = storage; }
        public void save3DCCXmlContent(string xmlString) { m_3DCCXml = xmlString; }
        public void saveGenericXmlContent() { }
        public void load3DCCXmlContent() { }
        public void loadGenericXmlContent() { }
        public void savePartNumberXml() { }
        public void loadPartNumberXml() { }
        public void setMemoryStream(MemoryStream memoryStream) { m_memoryStream = memoryStream; }
        public MemoryStream getMemoryStream() => m_memoryStream;
        public void deletePartNumberStream() { m_memoryStream = null; }
    }

    /// <summary>The component's file and configurations.</summary>
    public unsafe class ContentFileCoupler_c : IContentFile
    {
        uiBaseDoc_c* m_storage;

        public ContentFileCoupler_c(uiBaseDoc_c* storage) { m_storage = storage; }
        public string getPathName() => "";
        public bool zipFiles() => false;
        public bool saveFile() => false;
        public void reloadAuthoring() { }
        public bool setConfig(string configName, bool silent) => false;
        public bool revertConfig(bool silent) => false;
        public bool isAssembly() => false;
        public bool setConfigBuilder(int wnd) => false;
        public string getSolidWorksVersion() => "";
        public void winHelp(int topicId) { }
    }

    /// <summary>The component's design table: the stand-in document has none.</summary>
    public unsafe class ContentDTCoupler_c : IContentDT
    {
        uiBaseDoc_c* m_storage;
        bool m_autoCreate;

        public ContentDTCoupler_c(uiBaseDoc_c* storage, bool autoCreate) { m_storage = storage; m_autoCreate = autoCreate; }
        public void initialize() { }
        public void reInitialize() { }
        public bool isRefreshable() => false;
        public bool refreshDesigntable() => false;
        public bool followsXmlRules() => false;
        public OrderedDictionary getDesignTable() => new OrderedDictionary();
        public OrderedDictionary getColumnNames() => new OrderedDictionary();
        public List<string> getRowNames() => new List<string>();
        public OrderedDictionary getRange(int rowStart, int colStart, int rowEnd, int colEnd) => new OrderedDictionary();
        public void autoCreateDT() { }
        public void writeListToTable(OrderedDictionary newTable, bool bSuppressMessage) { }
        public void releaseDT() { }
        public void closeTable(bool bSavedOnce) { }
        public bool hasTable(bool bValidCheck) => false;
        public bool deleteAutoCreatedTable() => false;
        public void showTable(bool bShowOrHide) { }
        public void updateTable() { }
        public int getRowOffset() => 0;
        public void clearChangedFlag() { }
        public bool isAutoCreated() => false;
        public Dictionary<string, string> getDefaultValues() => new Dictionary<string, string>();
        public List<string> getDesignTableKywds() => new List<string>();
        public bool getDesignTableValueKywds(List<string> valueKeywords, List<string> shortValueKeywords) => false;
        public string getValue(string columnName) => "";
        public bool writeRow(Dictionary<string, string> aRow, int rowIndex, bool bSuppressMessage, bool bUpdateModel) => false;
    }

    /// <summary>The component's rule solver over its model document.</summary>
    public unsafe class CRuleSolverCoupler : IRuleSolver
    {
        uiModelDoc_c* m_modelDoc;

        public CRuleSolverCoupler(uiModelDoc_c* modelDoc) { m_modelDoc = modelDoc; }
    }
}
