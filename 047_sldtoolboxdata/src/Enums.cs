using System;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// What changed on a toolbox item since it was loaded. Save tests the flags one at a time;
    /// None and NoChanges are the same clean state.
    /// </summary>
    [Flags]
    public enum ToolboxDirtyFlags : int
    {
        None = 0,
        NoChanges = 0,
        DataSet = 0x1,
        PartNumbers = 0x2,
        CustomProperties = 0x4,
        Title = 0x8,
        Enabled = 0x10,
        PartNumberID = 0x20,
        Color = 0x40,
        ApplySpecialLength = 0x80,
        IsToolboxPart = 0x100,
        FileAdded = 0x200,
        FileCopied = 0x400,
        FileDeleted = 0x800,
        FileMoved = 0x1000,
        FileRenamed = 0x2000,
        FolderAdded = 0x4000,
        FolderMoved = 0x8000,
        FolderRenamed = 0x10000,
        ChildDirty = 0x20000,
        RequiresDirectoryRefresh = 0x40000,
        // other names callers give these flags
        tbUpdateData = DataSet,
        ItemsDirty = DataSet,
        DirtyFlags_ComponentDataTable = PartNumbers,
        CHILDREN_CHANGED = ChildDirty,
        UNSURE_CHILDREN_CHANGED = RequiresDirectoryRefresh,
    }

    /// <summary>
    /// Names of the rows of a part's "properties" table (the name is the row key).
    /// </summary>
    public enum ToolboxProperties
    {
        IsToolboxPart,
        TBOX_IsUserPart,
        TBOX_Enabled,
        TBOX_Obsolete,
        TBOX_Title,
        TBOX_ComponentType,
        TBOX_PartNumberID,
        TBOX_Color,
        TBOX_Unit,
        TBOX_IsSmartFastener,
        TBOX_ApplySpecialLengthUI,
        TBOX_IsModified,
        TBOX_Standard,
        TBOX_StandardPrefix,
        TBOX_Version,
        TBOX_StackComponent,
        TBOX_CustomConfigName,
        TBOX_CustomDesignation,
        // read by the configuration tool; parts that do not carry them give an empty value
        VENDOR_NAME,
        TOOLBOX_FILE_PROP_MEMBER_PART_FAMILY,
        TOOLBOX_FILE_PROP_MEMBER_PART_TYPE,
        TOOLBOX_FILE_PROP_MEMBER_PART_SIZE,
        HoleCallout,
    }

    /// <summary>
    /// eText, Any and swCustomPropertyCustom are the input (text box) type under its other
    /// names; List, eCustomPropertyList and swCustomPropertyMulltipleChoice the choice list.
    /// </summary>
    public enum CustomPropertyType
    {
        eColor = 0,
        eInput = 1,
        eText = eInput,
        Any = eInput,
        swCustomPropertyCustom = eInput,
        eChoiceList = 2,
        List = eChoiceList,
        eCustomPropertyList = eChoiceList,
        swCustomPropertyMulltipleChoice = eChoiceList,
        eDate = 3,
    }

    [Flags]
    public enum CustomPropertyChangeType
    {
        NoChange = 0x0,
        AddProperty = 0x1,
        RemoveProperty = 0x2,
        AddPropertyValue = 0x4,
        RemovePropertyValue = 0x8,
        AssignProperty = 0x10,
        ChangePropertyType = 0x20,
        EnablePropertyValue = 0x40,
        ChangePropertyTitle = 0x80,
        ChangeAddCfgProperty = 0x100,
        ChangePropertyValue = 0x200,
        ChangeNewCfgPerValue = 0x400,
        ChangeDefaultValue = 0x800,
    }

    /// <summary>
    /// Columns of the solver's configuration table.
    /// </summary>
    public enum ColumnType
    {
        colConfigName,
        colPartNumber,
        colPartNumberDescription,
        colComment,
        colKey,
        colGridValues,
    }

    public enum DataTableType_e
    {
        eUndefinedTable,
        eMasterTable,
        eLengthTable,
        eThreadTable,
        eScrewClearanceTable,
        eOtherTable,
        // the configuration tool's names: the size table is the master table, the
        // two-dimensional size table the length table
        SIZE_TABLE = eMasterTable,
        TWODSIZE_TABLE = eLengthTable,
    }

    public enum ValueSegmentType
    {
        MultiLineStringSegment,
        StringSegment,
        FieldValue,
        RuleValue,
        Conditional,
        None,
    }

    /// <summary>
    /// How a rule picks its current value after a solve.
    /// </summary>
    public enum SolveValueMethod
    {
        eUseNone,
        eUseOldValue,
        eUseDefaultValue,
    }

    [ComVisible(true)]
    public enum ePartUnits
    {
        MM = 0,
        INCH = 1,
    }

    /// <summary>
    /// The TBOX_ComponentType codes of library parts (999 marks a user part).
    /// </summary>
    [ComVisible(true)]
    public enum ToolboxComponentType
    {
        Undefined = 0,
        Bolt = 10,
        CountersunkBolt = 11,
        Nut = 20,
        Washer = 30,
        Pin = 70,
        // the component types of the browser database's categories (see the updater's
        // ConvertToVer1600.iGetComponentType)
        Bearings = 40,
        Oring = 50,
        RetainingRings = 60,
        Rings = RetainingRings,
        PowerTransmission = 90,
        Rivets = 110,
        Keys = 150,
        UserPart = 999,
        // types of single standards that no browser database category maps to: a part has one
        // only when its own TBOX_ComponentType says so
        Hexagon = 1000,
        Fastener_Screws_and_Bolts_Hexagon_Socket,
        HexHeadBolt,
        StructuralBolts,
        Flat,
        Seals,
        Gear,
    }

    public enum RuleDependencyType
    {
        StaticString,
        RuleValue,
        RuleFieldValue,
        Error,
    }

    public enum RuleConfigureType
    {
        None,
        DataGrid,
        IconList,
    }

    public enum RestoreMode_e
    {
        eRestoreAll,
        eRestoreSome,
    }

    [ComVisible(true)]
    public enum FileFilter
    {
        eSmartFasteners,
        eStackComponents,
        eTopStackComponents,
        eBottomStackComponents,
    }

    public enum RuleConditionalComparison
    {
        Equal,
        Error,
    }

    public enum RuleDisplayTypeEnum
    {
        StringCombo,
        NumericCombo,
        Hidden,
        Edit,
        Disabled,
        Conditional,
        ConditionalNotSolvedYet,
        Toggle,
        Error,
    }

    /// <summary>
    /// How washers are matched to a screw size.
    /// </summary>
    [Flags]
    public enum SF_WasherMatchMode
    {
        WasherExactMatch = 0x0,
        WasherGreaterThanTol = 0x1,
        WasherUnrestricted = 0x2,
    }

    /// <summary>
    /// Whether a load first asks the vault for the latest version of the file.
    /// </summary>
    public enum GetLatestOptions
    {
        eGetLatest,
        eMostRecent,
    }

    /// <summary>
    /// The "CopyFileType" setting: what inserting a part makes.
    /// </summary>
    public enum CopyFileType
    {
        eCreateConfigs = 0,
        eCreateParts = 1,
        eCtrlDrag = 2,
    }

    /// <summary>
    /// Codes of the config table's ParameterID column (a comma separated list per rule).
    /// </summary>
    public enum ParameterType
    {
        eUndefined = 0,
        eSize = 1,
        eBaseSize = 2,
        eBoltLength = 22,
        ePinLength = 122,
        eInside = 601,
        eOutside = 602,
    }
}
