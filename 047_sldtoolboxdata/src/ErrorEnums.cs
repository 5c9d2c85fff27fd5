/*
 * Result codes returned by the toolbox data library and exposed to COM as plain integers. Only eOk
 * is set explicitly, so every later member is one more than the member before it. A caller outside
 * .NET sees only these numbers, so adding, removing or reordering a member changes the value of
 * every member after it. The vault (PDM) codes sit after the general codes, and each of their
 * names gives the operation and the cause.
 */
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
    /// <summary>
    /// Result codes of the toolbox data library. eOk (zero) is the one "no error" value.
    /// </summary>
    [ComVisible(true)]
    public enum ErrorEnums : int
    {
        eOk = 0,
        /// <summary>
        /// Implicit numbering starts here: eExceptionCaught is 1, eInvalidFolder is 2 and
        /// eSizeNotFound is 3.
        /// </summary>
        eExceptionCaught,
        eInvalidFolder,
        eSizeNotFound,
        eSizeNotFoundForDiameter,
        eNoValuesForRule,
        eImproperRulesDataFormat,
        eErrInputEmptyOrInvalid,
        eFailedToCreateFolder,
        eFailedToSolveRule,
        eFailedToApplyCustomProperty,
        eFailedToLoadRules,
        eFailedToFindFile,
        eFailedToRenameFile,
        eFailedToDeleteFile,
        eFailedToSaveProperties,
        eFailedToMoveFolder,
        eFailedToLoadMetadata,
        eFailedToCopyFile,
        eErrorFailedToOpenDocumentWithDocumentManager,
        eErrorNoMaterialCustomPropertyValue,
        eErrorNoCustomPropertyValues,
        eErrorInvalidCustomPropertyName,
        eErrorInvalidArgument,
        eErrorEmptyCustomPropertyName,
        eErrorDuplicateCustomPropertyValue,
        eErrorDuplicateCustomPropertySuffix,
        eErrorBlankCustomPropertyValue,
        // vault (PDM) errors
        eErrPDMWEAddFileListNoVault,
        eErrPDMWEAddFileListNoBatch,
        eErrPDMWEAddFileListFailed,
        eErrPDMWEAddFileFailed,
        eErrPDMWEAddFolderFileNoVault,
        eErrPDMWEGetLatestFileNoVault,
        eErrPDMWEGetLatestFileNoFind,
        eErrPDMWEGetLatestFileNoBatch,
        eErrPDMWEGetLatestFileFailed,
        eErrPDMWEGetLatestFolderNoVault,
        eErrPDMWEGetLatestFolderNoFind,
        eErrPDMWEGetLatestFolderNoBatch,
        eErrPDMWEGetLatestFolderFailed,
        eErrPDMWECheckInNoVault,
        eErrPDMWECheckInFileNoFind,
        eErrPDMWECheckInFileFailed,
        eErrPDMWECheckOutFileFailed,
        eErrPDMWEFileStatusNoVault,
        eErrPDMWEFileStatusFileNoFind,
        eErrPDMWEFileStatusFailed,
        eErrPDMWEUnableToInitNoConnection,
        eErrPDMWEUnableToInitNoConnectionName,
        eErrPDMWEUnableToInitNoRootFolder,
        eErrPDMWEUnableToInitRootFolderEmpty,
        eErrPDMWEFailedLogin,
        eErrPDMWEFailLoginNoConnection,
        eErrPDMWEFailedGetRootFolder,
        eErrPDMWEFailedGetVaultName,
    }
}
