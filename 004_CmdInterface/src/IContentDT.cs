/*
 * Declares what a design table source must supply: setting up and re-setting up, refreshing, and
 * reading the whole table, its column and row names, or a rectangular block. It also covers
 * writing a whole list or one row, and showing, closing, releasing or deleting the table. Tables
 * come back as OrderedDictionary values, so entries keep their insertion order.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CmdInterface
{
    /// <summary>
    /// Defines the interface for 3DCC Design Table features
    /// </summary>
    public interface IContentDT
    {
        void initialize();
        void reInitialize();
        bool isRefreshable();
        bool refreshDesigntable();
        bool followsXmlRules();
        OrderedDictionary getDesignTable();
        OrderedDictionary getColumnNames();
        List<string> getRowNames();
        /// <summary>
        /// The block is bounded by a start and an end row and column index.
        /// </summary>
        OrderedDictionary getRange(int rowStart, int colStart, int rowEnd, int colEnd);
        void autoCreateDT();
        void writeListToTable(OrderedDictionary newTable, bool bSuppressMessage);
        void releaseDT();
        void closeTable(bool bSavedOnce);
        bool hasTable(bool bValidCheck);
        bool deleteAutoCreatedTable();
        void showTable(bool bShowOrHide);
        void updateTable();
        int getRowOffset();
        void clearChangedFlag();
        bool isAutoCreated();
        Dictionary<string, string> getDefaultValues();
        List<string> getDesignTableKywds();
        bool getDesignTableValueKywds(List<string> valueKeywords, List<string> shortValueKeywords);
        string getValue(string columnName);
        bool writeRow(Dictionary<string, string> aRow, int rowIndex, bool bSuppressMessage, bool bUpdateModel);
    }
}
