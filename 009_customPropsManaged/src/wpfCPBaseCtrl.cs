/*
 * Declares ISwSession, the set of calls through which the property controls read, write and
 * resolve custom properties and open dialogs in the host session. It also defines enums for page
 * context, list data sources, property value types, control kinds and combo-box modes. The text
 * box reaches the session through the sheet's SwSessionInterface.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace customPropsManaged
{
    public interface ISwSession
    {
        bool getSWProperty(String strProp, bool bFromActiveConfig, int valType, ref String unresolvedValOut, ref String resolvedValOut);
        String getSWLinkedPropertyVal(String strProp, bool bFromActiveConfig, ref String unresolvedValOut);
        /// <summary>
        /// Results come back through the caller-supplied lists and the ref flag rather than a
        /// return value.
        /// </summary>
        void getSWLinkedProperties(String propName, bool bFromActiveConfig, List<String> propVals, List<String> unresolvedPropVals, ref bool bAllSame);
        void getSWProperties(String propName, bool bFromActiveConfig, int valTypeIn, List<String> propVals, ref bool bAllSame);
        void getAllDocNames(List<String> docNames);
        void getMSAccessDBStrings(String dbPathStr, String queryStr, List<String> itemNames);
        bool isX64BitProcess();
        void setSWProperties(String[] propNames, String[] propVals, int[] valTypes, bool[] applyTo);
        void showFilePropsDlg();
        void showMaterialPopup(int x, int y);
        void setSWPropertiesMultiMode(String[] propNames, String[] propVals, int[] valTypes, bool[] applyTo);
        void setDocModified(bool bIsMultiMode);
        /// <summary>
        /// The text box passes a dimension token wrapped in double quotes and treats a result equal
        /// to that same quoted string as unresolved.
        /// </summary>
        String getResolvedDimValue(String dimName, bool bActiveConfig);
        String getTranslatedString(String nameIn);
        void showPaneBuilderApp();
        void setFocusOnHostedWnd();
        void saveTemplateNameInDoc(String templatePath);
        void showTemplateOptionsDilaog(String templatePath);
        bool showLWSetToResolvedDlg(ref bool bMsgBoxShown);
        void wantDimSelNotification(bool yesNo);
        bool shouldSaveChanges();
        void refreshPage();
    }
    public enum pageContext_e
    {
        e_None = 0,
        e_Part = 1,
        e_Assy = 2,
        e_Drawing = 3,
        e_Weld = 4
    };
    public enum DataSourceType_e
    {
        None = 0,
        List = 1,
        Text = 2,
        Excel = 3,
        MSAccess = 4
    };
    /// <summary>
    /// These codes are fixed and non-consecutive, so values must be compared by number, not by
    /// declaration order.
    /// </summary>
    public enum PropValueTypes_e
    {
        Text = 30, //swCustomInfoText,
        Date = 64, //swCustomInfoDate,
        Number = 3, //swCustomInfoNumber,
        YesOrNo = 11 //swCustomInfoYesOrNo,
    }
    public enum ControlType_e
    {
        None = 0,
        TextBox = 1,
        ComboBox = 2,
        NumericCtrl = 3,
        CheckBox = 4,
        RadioButton = 5
    }
    public enum ControlModeComboBox_e
    {
        None = 0,
        YesNo = 1,
        DateAsCalendar = 2
    }
}
