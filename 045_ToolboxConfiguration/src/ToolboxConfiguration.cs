/*
 * Declares shared named constants: a washer size match mode, the edit mode of a record set, a list
 * of resource string identifiers and a tree icon size. Nothing here runs code. Each enum only
 * fixes names and the integer behind each name, so any code that stores, compares or casts these
 * values depends on that mapping staying as it is.
 */
namespace ToolboxConfiguration
{
    /// <summary>Defines the values for Washer Size criteria settings </summary>
    [System.Flags]
    public enum SF_WasherMatchMode
    {
        /// <summary>
        /// Zero is the value an enum field holds before anything assigns it, so exact matching is
        /// what an unset washer setting reads as.
        /// </summary>
        WasherExactMatch = 0,
        /// <summary>
        /// Every value here is set explicitly, so reordering these lines would not change what a
        /// stored or cast integer means.
        /// </summary>
        WasherGreaterThanTol = 1,
        /// <summary>
        /// WasherUnrestricted holds 2. Casting an integer such as 3 to this type still compiles and
        /// gives a value that matches none of the three names, so code testing these members cannot
        /// assume one of them is always present.
        /// </summary>
        WasherUnrestricted = 2
    }

    /// <summary>This enum defines the edit mode of a record set.
    /// </summary>
    internal enum RsEditMode
    {
        /// <summary>
        /// eRead is zero, so a new or default-initialized RsEditMode starts in read mode until it
        /// is set otherwise.
        /// </summary>
        eRead = 0,
        /// <summary>
        /// The enum is internal, so only code in the same assembly can name these edit modes, even
        /// though the public enums beside it are visible outside.
        /// </summary>
        eEdit = 1,
        eAddNew = 2,
        eDelete = 3
    }

    /// <summary>
    /// List of the different resource strings that are available.
    /// </summary>
    public enum ResourceStrings
    {
        /// <summary>
        /// No member of this enum has an explicit value, so each takes the next integer in
        /// declaration order starting from zero: buttonOk is 0, buttonCancel 1, buttonYes 2,
        /// buttonNo 3 and ttHelp 4. Inserting or removing a line anywhere shifts the number of
        /// every member after it, so a number kept outside the program would then name a different
        /// string. Adding new members at the end keeps the existing numbers.
        /// </summary>
        buttonOk,
        buttonCancel,
        buttonYes,
        buttonNo,
        ttHelp,
        ttClose,
        ttBackUp,
        ttMinimize,
        ttMaximize,

        /// <summary>
        /// Blank lines split the list into runs but mean nothing to the compiler. Numbering carries
        /// straight across them, so textGettingStarted follows ttMaximize as 9.
        /// </summary>
        textGettingStarted,
        textGettingStarted1,
        textGettingStarted2,

        textStep1,

        textStep2,
        textStep2a,
        textStep2b,
        textStep2c,

        textStep3,
        textStep4,
        textStep5,

        textLinkStep1,
        textLinkStep2,
        textLinkStep3,
        textLinkStep4,
        textLinkStep5,
        ttUserLogin,
        ttSave,
        ttMainMenu,
        ttCopyStandard,

        ttDeleteStandard,
        ttAddNewRow,
        ttAddNewCustomProperty,
        textHintTitle1,
        textHint1a,
        textHint1b,
        textDescription,
        textDefaultColor,
        textValue,
        textEnabled,
        textDefault,
        textFilename,
        textAltFilename,
        textDeleteButton,
        textConfigCountTooMany,
        textConfigCount,
        textStandardProperties,
        textCustomProperties,
        textCommandImportData,
        textCommandExportData,
        textCommandCreateConfigurations,
        textCommandCreateParts,
        textCommandCut,
        textCommandCopy,
        textCommandPaste,
        textCommandRename,
        textCommandDelete,
        textCommandNewFolder,
        textCommandAddFile,
        textHintTitle2,
        textHint2a,
        textHint2b,
        textHint2c,
        textUserSettings,
        textFiles,
        textCreateConfigs,
        textCreateConfigsDesc,
        ttImportExport,
        textSizes,
        textCreateParts,
        textCreatePartsDesc,
        textCreatePartsCtrlDrag,
        textCreatePartsCtrlDragDesc,
        textCreatePartsFolder,
        textWritingToReadOnly,
        textAlwaysChange,
        textErrorOnReadOnly,
        textPartNumbers,
        textPartNumbersAllowDuplicates,
        textDesignation,
        textDesignationShowComp,
        textDesignationShowPN,
        textDesignationShowDesc,
        textPermissions,
        textCreateChange,
        textRemove,
        textAllowEditContent,
        textAllowEditProperties,
        textAllowAddParts,
        textAllowEditFavorites,
        textAllowEditConfigName,
        textSettings,
        textSmartFastenersLabel,
        textSettingsSeparate,
        textSettingsAllowChange,
        textSettingsGlobal,
        textPassword,
        textSmartFasteners,
        textWasherSizes,
        textWasherCriteria,
        textWasherGreaterThan,
        textWasherExactMatch,
        textWasherUnrestricted,
        textAutomaticFastenerChange,
        textChangeFastenerLength,
        textThreadsBeyondAnut,
        textDiaSpecification,
        textChangeStackComponents,
        textDefaultFasteners,
        textHoleWizardFasteners,
        textGenericFasteners,
        textHoleStandard,
        textFastener,
        textTitleCreatePassword,
        textEnterPassword,
        textEnterPasswordAgain,
        textEnterSecretQuestion,
        textSecretQuestionAnswer,
        textTitleCustomProperty,
        textPropertyName,
        textPropertyType,
        textPropertyTypeTextbox,
        textPropertyTypeList,
        textIsMaterialProperty,
        textOptions,
        textOptionsAddCfgProp,
        textOptionsNewCfgName,
        textOptionsShowInPropMgr,
        textOverallValue,
        textListValue,
        textSuffix,
        textMaterial,
        textDeleteStandard,
        textDeleteParts,
        textTitleDeleteUserPart,
        textDeleteItem,
        textDeleteItemWithPart,
        textTitleForgotPassword,
        textSecretQuestion,
        textTitleEnterPassword,
        textButtonForgotPassword,
        textTitleAddNewRow,
        textProperty,
        cfgItemColor,
        cfgItemGeneral,

        /// <summary>
        /// Name prefixes such as text, tt, err and msg group members loosely by kind. The same
        /// prefix recurs in several separate runs further down, so finding every err key means
        /// searching the whole list rather than this block alone.
        /// </summary>
        errAllValuesDisabled,
        errAltFilenameInUse,
        errBlankCustomPropertyValue,
        errBlankFieldValue,
        errBlankValue,
        errCannotSaveSwBusy,
        errCopyingFile,
        errCopyPartFolderDoesNotExist,
        errCopyPartFolderEmpty,
        errCouldNotDeleteFolder,
        errDuplicateCustomPropertyName,
        errDuplicateCustomPropertySuffix,
        errDuplicateCustomPropertyValue,
        errDuplicateStandardName,
        errEmptyCustomPropertyName,
        errExcelCouldntOpenFile,
        errExcelImportDidNotFindColumn,
        errExcelImportWrongFile,
        errFailedToGetSupportPaths,
        errFailedToOpenDatabase,
        errIllegalCharacterUsed,
        errInvalidNumberFormat,
        errInvalidNumberValue,
        errNoCustomPropertyValues,
        errNoMaterialCustomPropertyValue,
        errNoPasswordEntered,
        errNoSecretQuestion,
        errNoSecretQuestionAnswer,
        errNoValuesFoundForRule,
        errOnlyOneMaterialProperty,
        errPasswordsIncorrect,
        errSolidworksBusy,
        errSolidworksNotRunning,
        errValidationError,
        errWrongPassword,

        msgBoxTitle,
        msgBuildingParts,
        msgBuildingConfigs,
        msgConfirmPropertyDelete,
        msgConfirmRemovePassword,
        msgCreatingStandard,
        msgDeleteStandard,
        msgDeletingStandard,
        msgExportingSpreadsheet,
        msgImportingSpreadsheet,
        msgPassword,
        msgPasswordHintIncorrect,
        msgSaveChanges,

        textColumnComment,
        textColumnConfigName,
        textColumnDescription,
        textColumnPartNumber,
        textCreatingConfigs,
        textCreatingParts,
        textNewStandardName,
        textTitleCreatingStandard,
        textTitleDeletingStandard,
        textTitleExporting,
        textTitleImporting,
        textTopTreeNode,

        ttModifyCustomProperty,
        ttDeleteCustomProperty,
        ttMaterialCustomProperty,
        ttGlobalProperty,
        ttApplyCustomProperty,

        msgApplyingCustomProperty,
        msgModifyingCustomProperty,

        textThreadData,
        textScrewClearances,
        msgNewSizeAdded,

        errUnableToCheckOutFile,
        errUnableToCheckInFile,
        textUseSinglePartNum,

        /// <summary>
        /// This run of PDMWE keys mixes err and msg prefixes within one block. Its numbers still
        /// follow on from the members above it like everywhere else in the enum.
        /// </summary>
        msgPDMWECheckOutDB,
        errPDMWEFailGetLatestDB,
        errPDMWENoDBChangesSaved,
        errPDMWEFailCheckOutDB,

        errPDMWEInteropFileCheckFail,
        errPDMWEUnableToGetFileStatus,
        errPDMWEUnableToInitNoConnection,
        errPDMWEUnableToInitNoRootFolder,
        errPDMWEUnableToInitRootFolderEmpty,
        errPDMWEFailedGetRootFolder,
        errPDMWEUnableToInitNoConnectionName,
        errPDMWEFailedGetVaultName,
        errPDMWEFailLoginNoConnection,
        errPDMWEFailedLogin,
        errPDMWEGetLatestFolderNoVault,
        errPDMWEGetLatestFolderNoFind,
        errPDMWEGetLatestFolderNoBatch,
        errPDMWEGetLatestFolderFailed,
        errPDMWEGetLatestFileNoVault,
        errPDMWEGetLatestFileNoFind,
        errPDMWEGetLatestFileNoBatch,
        errPDMWEGetLatestFileFailed,
        errPDMWECheckInNoVault,
        errPDMWECheckInFileNoFind,
        errPDMWECheckInFileFailed,
        errPDMWEFileStatusNoVault,
        errPDMWEFileStatusFileNoFind,
        errPDMWEFileStatusFailed,
        errPDMWEAddFolderFileNoVault,
        errPDMWEAddFileListNoVault,
        errPDMWEAddFileListNoBatch,
        errPDMWEAddFileListFailed,
        errPDMWECheckOutFileFailed,
        msgPDMWEAddFileProgress,
        msgPDMWEAddFileDoneProgress,
        msgNeedToSave,
        errPDMWEGetLatestFileFailed2,
        errPDMWENoRights,
        errPDMWENoLockOrAddRights,
        errNoLocalDB,
        errPDMWEFailCheckOutMasterFile,
        errFailOpenMasterFile,

        textSavingDatabase,
        errInvalidStandardName,
        textSmartFastener,

        errorFileExists,
        errorFileExistsInLibrary,
        errorFileCopy,

        textTitleAddNewSize,
        textTitleAddNewRLenth,
 
        ttAddNewSize,

        textPleaseLogin,
        textLoggedin,

        msgSavingChanges,
        msgConfirmDelete,

        textButtonSelect,

        errInvalidCustomPropertyName,

        /// <summary>
        /// The last member is followed by a trailing comma, which C# accepts. A new key can be
        /// appended below it without editing this line, and appending keeps every existing number.
        /// </summary>
        errMsgLicenceCheckout,
        errMsgLicenceInit,
        errMsgLicenceException,

    }

    /// <summary>
    /// Size of an icon to be obtained by GetTreeIcon
    /// </summary>
    public enum TreeIconSizes
    {
        /// <summary>
        /// eSmallIcon is zero, so a default TreeIconSizes value asks for the small icon. eLargeIcon
        /// is the only other named value.
        /// </summary>
        eSmallIcon = 0,
        eLargeIcon = 1
    }
}
