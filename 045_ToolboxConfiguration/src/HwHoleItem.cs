/*
 * Represents one hole definition row under a hole type. It holds the row's enabled flag, the size
 * table and optional thread data table it edits, and the smart fastener part linked to it. The
 * constructor reaches the standard through the parent type, derives the thread table name for four
 * hole types, and reads the linked fastener ID from App.Settings. InitConfigurableItems creates
 * the table wrappers before registering editor items that fetch those tables by name through
 * GetDataTable. Picking a fastener in the lazily built selection tree runs a callback that updates
 * the ID and marks the item dirty; Save then writes the flag, the tables and the ID, stopping at
 * the first failure.
 */
using System;
using System.Collections.Generic;
using sldtoolboxdata;

namespace ToolboxConfiguration
{
    public class HwHoleItem : HwBase
    {
        ToolboxDirectorySelection iToolboxDirectorySelection;
        /// <summary>
        /// Cached result of looking up iSmartFastenerPartNumberID. It is replaced directly by the
        /// file the user picks.
        /// </summary>
        sldtoolboxdata.ToolboxFile iSmartFastenerFile;        
        string iTypeTableName;
        string iSizeTableName;
        string iThreadDataTableName;
        string iStandardName;
        int iSwconstEnumValue;
        /// <summary>
        /// Starts from the value in settings and changes when a different fastener is picked. Save
        /// writes it back keyed by iStandardName and iSwconstEnumValue.
        /// </summary>
        string iSmartFastenerPartNumberID;
        string iPartNumberID;
        string iOrderBy;
        HoleType iHoleType;
        bool iPopupOpen;
        List<HwDataTable> iDataTables;

        public HwHoleItem(DbDatabase db,
                          string sTypeTableName,
                          HoleType eHoleType,
                          string sSizeTableName,
                          string sName,
                          int nSwconstEnumValue,
                          string sPartNumberID,
                          string sOrderBy,
                          bool bEnabled,
                          HwType parent)
            : base(db, parent)
        {
            Name = sName;
            iHoleType = eHoleType;
            iTypeTableName = sTypeTableName;
            iSizeTableName = sSizeTableName;
            iSwconstEnumValue = nSwconstEnumValue;
            iPartNumberID = sPartNumberID;
            // The parent type's own parent must be an HwStandard. The result of the cast is used
            // on the next line without a null check.
            HwStandard standard = parent.Parent as HwStandard;
            iStandardName = standard.Name;
            iOrderBy = sOrderBy;
            iSmartFastenerPartNumberID = App.Settings.GetSmartFastenerPartNumberID(iStandardName, sPartNumberID, nSwconstEnumValue);
            // Only these four hole types get a thread table; for example, prefix "ISO_" gives
            // "ISO_data_thrd". Any other type leaves the name null, and that null later suppresses
            // both the thread table and its editor item.
            switch (eHoleType)
            {
                case HoleType.eTappedHole:
                case HoleType.eTaperTappedHole:
                case HoleType.eCounterbore:
                case HoleType.eCountersink:
                    iThreadDataTableName = standard.StandardPrefix + "data_thrd";
                    break;
            }
            iEnabled = bEnabled;
        }

        public override string ToString()
        {
            return Name;
        }

        public override void InitConfigurableItems()
        {
            // The tables must exist before the editor items are added, because those items look
            // them up by name through GetDataTable.
            iLoadDataTables();
            AddConfigurableItem(new CfgItemHoleWizDataTable(this, iSizeTableName, ResourceStrings.textSizes));
            if (!string.IsNullOrEmpty(iThreadDataTableName))
            {
                AddConfigurableItem(new CfgItemHoleWizDataTable(this, iThreadDataTableName, ResourceStrings.textThreadData));
            }
         }

        public override bool Save()
        {
            if (IsDirty)
            {
                string sErr = string.Empty;
                // Enabled.ToString() supplies True or False as the SQL value. Single quotes in the
                // title are doubled so the quoted literal stays intact.
                if (!Database.ExecuteSQL("update [" + iTypeTableName + "] set [enabled]=" + Enabled.ToString() +
                    " where [title]='" + Name.Replace("'", "''") + "'", ref sErr))
                {
                    return false;
                }

                // iDataTables is null until InitConfigurableItems has run. Tables that were never
                // read have no changes, and their Save returns true.
                if (iDataTables != null)
                {
                    foreach (HwDataTable dt in iDataTables)
                    {
                        if (!dt.Save())
                        {
                            return false;
                        }
                    }
                }
                // Runs only after every database write has succeeded. A failed write returns
                // before this line, leaving the setting unchanged and IsDirty still true.
                App.Settings.SetSmartFastenerPartNumberID(iStandardName, iSwconstEnumValue, iSmartFastenerPartNumberID);
                
                
                IsDirty = false;
            }

            // The base save runs whether or not this item was dirty.
            return base.Save();
        }

        private void iLoadDataTables()
        {
            // The guard keeps repeated InitConfigurableItems calls from replacing the wrappers and
            // losing their loaded edits.
            if (iDataTables == null)
            {
                iDataTables = new List<HwDataTable>();
                iDataTables.Add(new HwDataTable(iSizeTableName, iOrderBy, Database));
                if (!string.IsNullOrEmpty(iThreadDataTableName))
                {
                    // The thread table is always ordered by the thd_dia column, whatever iOrderBy
                    // holds.
                    iDataTables.Add(new HwDataTable(iThreadDataTableName, "thd_dia", Database));
                }
            }
        }

        public System.Data.DataTable GetDataTable(string sDataTableName)
        {
            if (iDataTables != null)
            {
                // Table names are matched ignoring case. The result is null when the tables
                // haven't been created yet or the name is unknown; dt.DataTable reads the table on
                // first access and can itself return null.
                HwDataTable dt = iDataTables.Find(
                    delegate(HwDataTable htable)
                    {
                        return htable.TableName.Equals(sDataTableName, StringComparison.CurrentCultureIgnoreCase);
                    });
                if (dt != null)
                {
                    return dt.DataTable;
                }
            }
            return null;
        }

        public string SizeTableName
        {
            get { return iSizeTableName; }
        }

        public string OrderBy
        {
            get { return iOrderBy; }
        }

        public string ThreadDataTableName
        {
            get { return iThreadDataTableName; }
        }

        public HoleType HoleType
        {
            get { return iHoleType; }
        }

        public bool PopupOpen
        {
            get { return iPopupOpen; }
            set { iPopupOpen = value; OnPropertyChanged("PopupOpen"); }
        }

        public string SmartFastenerFilename
        {
            get
            {
                // Prepends the title of each enclosing ToolboxDirectory in turn. For example, file
                // x in directory B, whose parent directory is A, gives "A\B\x".
                string sFileName = "Not found";
                if (SmartFastenerFile != null)
                {
                    sFileName = SmartFastenerFile.ShortFilename;
                    sldtoolboxdata.ToolboxDirectory td = SmartFastenerFile.Parent as sldtoolboxdata.ToolboxDirectory;
                    while (td != null)
                    {
                        sFileName = td.Title + '\\' + sFileName;
                        td = td.Parent as sldtoolboxdata.ToolboxDirectory;
                    }
                }
                return sFileName;
            }
        }

        public string SmartFastenerTitle
        {
            get
            {
                string sTitle = "Not found";
                if (SmartFastenerFile != null)
                {
                    sTitle = SmartFastenerFile.Title;
                }
                return sTitle;
            }
        }

        public ToolboxDirectorySelection SmartFasteners
        {
            get
            {
                // Building the tree walks the whole toolbox directory, which is why it runs under
                // a wait cursor and is cached. The handler is attached before SetSelectedItem, so
                // preselecting the stored ID fires the callback; because the ID matches, the
                // callback only closes the popup and does not mark the item dirty.
                if (iToolboxDirectorySelection == null)
                {
                    using (new WaitCursor())
                    {
                        iToolboxDirectorySelection = new ToolboxDirectorySelection(App.ToolboxLibrary.ToolboxDirectory, null);
                        iToolboxDirectorySelection.OnSmartFastenerChanged += new ToolboxDirectorySelection.SmartFastenerChangedHandler(iToolboxDirectorySelection_OnSmartFastenerChanged);
                        iToolboxDirectorySelection.SetSelectedItem(iSmartFastenerPartNumberID);
                    }
                }
                return iToolboxDirectorySelection;
            }
        }

        sldtoolboxdata.ToolboxFile SmartFastenerFile
        {
            get
            {
                // A null lookup result is not cached, so the lookup is repeated on each access
                // until it finds a ToolboxFile.
                if (iSmartFastenerFile == null)
                {
                    sldtoolboxdata.IToolboxFile tifSmartFastener = App.ToolboxLibrary.LoadByPartNumberID(iSmartFastenerPartNumberID);                    
                    iSmartFastenerFile = tifSmartFastener as sldtoolboxdata.ToolboxFile;
                }
                return iSmartFastenerFile;
            }
        }
        void iToolboxDirectorySelection_OnSmartFastenerChanged(sldtoolboxdata.ToolboxFile SmartFastenerSelected)
        {
            // Any pick closes the drop-down. The rest runs only when the chosen ID differs, so
            // picking the current fastener again leaves IsDirty unchanged.
            PopupOpen = false;
            if (iSmartFastenerPartNumberID != SmartFastenerSelected.PartNumberID)
            {
                iSmartFastenerPartNumberID = SmartFastenerSelected.PartNumberID;
                iSmartFastenerFile = SmartFastenerSelected;
                OnPropertyChanged("SmartFastenerFilename");
                OnPropertyChanged("SmartFastenerTitle");
                IsDirty = true;
            }
        }
    }
}
