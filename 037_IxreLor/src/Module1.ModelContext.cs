/*
 * Answers a large set of callbacks that take a ModelContext_c pointer first, covering model,
 * feature, drawing, custom-property, sensor, sheet-metal, progress and configuration queries. Each
 * returns a fixed value (false, 0, null or -1, and true or 1 for a few), and a handful hand a
 * string handle to bqar. After them come interop helpers that keep a GCHandle as a 64-bit integer
 * in the first eight bytes of an ev or ew holder and allocate, read, retarget or free it. There
 * are also sized allocators that call arau for counts whose byte size would overflow, return null
 * for zero bytes and route requests of 4096 bytes or more through aray. Thin forwarders
 * reinterpret a pointer and pass it to a release routine, one helper shows and disposes the crash
 * settings dialog, and SetCurrentDirectory wraps the Win32 call.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using std;
using ATL;
using LanmeNix;
using IxreLor;

internal partial class Module1
{
    /// <summary>
    /// The U1 return attribute makes the bool reach a native caller as a single byte, 1 or 0,
    /// rather than a four-byte BOOL; each bool-returning callback in this set carries it. QueryFlag
    /// reports false for any context.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool QueryFlag(ModelContext_c* context)
    {
        return false;
    }

    /// <summary>
    /// Yields null for every context, so any caller that dereferences the contour needs its own
    /// null check.
    /// </summary>
    internal unsafe static uiBaseColorContour* GetBaseColorContour(ModelContext_c* context)
    {
        return null;
    }

    internal unsafe static void OnNotify(ModelContext_c* context, uint notification)
    {
    }

    internal unsafe static void OnModelBroadcast(ModelContext_c* context, moModel_c* broadCaster)
    {
    }

    internal unsafe static void OnCameraChanged(ModelContext_c* context, moCameraFeatureAttrHolder_c* pCameraIn)
    {
    }

    internal unsafe static void OnPartBroadcast(ModelContext_c* context, uoPart_c* part)
    {
    }

    internal unsafe static void OnPartUpdated(ModelContext_c* context, moPart_c* part)
    {
    }

    /// <summary>
    /// Returns null without building anything from part or modelData; callers get no uoPart_c to
    /// own or release.
    /// </summary>
    internal unsafe static uoPart_c* CreatePart(ModelContext_c* context, moPart_c* part, uoModelData_c* modelData)
    {
        return null;
    }

    internal unsafe static void ProcessComponentArray(ModelContext_c* context, suObArray* compArrayIn)
    {
    }

    /// <summary>
    /// Returns null and never writes through propertySectionOut, so the caller's section pointer
    /// keeps whatever it held before the call.
    /// </summary>
    internal unsafe static suOleProperty* GetCustomProperty(ModelContext_c* context, HandleValue* propName, suOleUserDefinedPropertySection** propertySectionOut)
    {
        return null;
    }

    /// <summary>
    /// Reports 0 and adds nothing to either output array, so both the name and the value array keep
    /// their prior contents and stay the same length.
    /// </summary>
    internal unsafe static int GetCustomPropertyNames(ModelContext_c* context, HandleValue* configNameIn, int filterOutUnwantedShow, su_CStringArray* arrayCusPropNameOut, su_CStringArray* arrayCusPropValueOut)
    {
        return 0;
    }

    /// <summary>
    /// Leaves itemsOut untouched; GetFeatureItems, GetFeatureSubItems and GetFeatureChildItems
    /// below do the same for any feature or view type.
    /// </summary>
    internal unsafe static void GetSelectedItems(ModelContext_c* context, suObList* itemsOut)
    {
    }

    internal unsafe static void GetFeatureItems(ModelContext_c* context, suObList* itemsOut, moFeature_c* feat, fmViewType_e vwType)
    {
    }

    internal unsafe static void GetFeatureSubItems(ModelContext_c* context, suObList* itemsOut, moFeature_c* feat)
    {
    }

    internal unsafe static void GetFeatureChildItems(ModelContext_c* context, suObList* itemsOut, moFeature_c* feat)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsModelVisible(ModelContext_c* context, moModel_c* model, fmViewType_e vwType)
    {
        return false;
    }

    /// <summary>
    /// The literal 0 converts to the enum's zero value, whichever member that is, for every
    /// context.
    /// </summary>
    internal unsafe static moAngleUnit_e GetAngleUnit(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void RemoveModel(ModelContext_c* context, moModel_c* model)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanAddModel(ModelContext_c* context, moModel_c* pModelBeingAdded)
    {
        return false;
    }

    internal unsafe static int GetFeatureIndex(ModelContext_c* context, char* featName)
    {
        return 0;
    }

    internal unsafe static void RefreshList(ModelContext_c* context, int updateListOnly)
    {
    }

    internal unsafe static void SetDisplayDimension(ModelContext_c* context, moDisplayDim_c* dispDimIn)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool SetLocked(ModelContext_c* context, int locked)
    {
        return false;
    }

    /// <summary>
    /// Returns 0 whatever the silent and allowReadOnly flags are, and nothing is written.
    /// </summary>
    internal unsafe static int SaveModel(ModelContext_c* context, int silent, int allowReadOnly)
    {
        return 0;
    }

    internal unsafe static void RebuildBrowsers(ModelContext_c* context, int buildBrowsers, int forceRepaint, int clearSel)
    {
    }

    internal unsafe static void SetSelectType(ModelContext_c* context, uoSelectType_c* type)
    {
    }

    internal unsafe static void RemoveSelection(ModelContext_c* context, uoSelectType_c* type, suObList* removedObjList, suObList* removedSuspendObjList)
    {
    }

    /// <summary>
    /// Reports false and does not fill selObjList or suspendedSelObjList; HasSelectionMarks below
    /// likewise leaves selObjArrayOut as it was.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasSelection(ModelContext_c* context, suObList* selObjList, suObList* suspendedSelObjList, long lParam)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasSelectionMarks(ModelContext_c* context, NativeRecord2* selMarks, suObArray* selArray, suObArray* selObjArrayOut, long lParam)
    {
        return false;
    }

    internal unsafe static void TessellateBody(ModelContext_c* context, gcBody_w* pBody, moTessellationPurpose_e purpose)
    {
    }

    internal unsafe static void TessellateStream(ModelContext_c* context, NativeBlock24D* pBody, moTessellationPurpose_e purpose)
    {
    }

    /// <summary>
    /// The only use of an argument is handing cutListItemName to bqar; *pFeatOut is never written,
    /// so the caller's folder pointer is unchanged and 0 is returned.
    /// </summary>
    internal unsafe static int GetCutListFolder(ModelContext_c* context, moPart_c* part, HandleValue* cutListItemName, moCutListFolder_c** pFeatOut)
    {
        bqar(cutListItemName);
        return 0;
    }

    /// <summary>
    /// Passes cutListItemName to bqar and nothing more. ApplyModelConfiguration, OpenPath, SavePath
    /// and SetConfiguration follow the same single-call pattern with their own string handle.
    /// </summary>
    internal unsafe static void UpdateCutListFolder(ModelContext_c* context, moPart_c* part, HandleValue* cutListItemName, moCutListFolder_c* pFeat, su_CStringList* sInFileListArray)
    {
        bqar(cutListItemName);
    }

    internal unsafe static void UpdateFlatPatternFeature(ModelContext_c* context, moFlatPattern_c* pFPFeatIn)
    {
    }

    internal unsafe static void ApplyFlatPattern(ModelContext_c* context, moFlatPattern_c* pFPFeatIn)
    {
    }

    internal unsafe static int GetCutListCount(ModelContext_c* context, moPart_c* part, moCutListFolder_c* pFeat)
    {
        return 0;
    }

    /// <summary>
    /// This group of custom-property calls returns 0 and writes nothing through pValue,
    /// resolvedValue, names, types, values, upToDateValue or linkToProperty, so callers see only
    /// the values they initialised themselves.
    /// </summary>
    internal unsafe static int GetCustomPropertyValue(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, int getInvisibleCustomProp)
    {
        return 0;
    }

    internal unsafe static int ResolveCustomProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, HandleValue* pValue, int getInvisibleCustomProp)
    {
        return 0;
    }

    internal unsafe static int SetCustomProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, HandleValue* value, int getInvisibleCustomProp)
    {
        return 0;
    }

    /// <summary>
    /// *pCount is not assigned, so a caller that reads it afterwards must have set it before the
    /// call.
    /// </summary>
    internal unsafe static int GetCustomPropertyCount(ModelContext_c* context, HandleValue* configuration, int* pCount)
    {
        return 0;
    }

    internal unsafe static int GetCustomPropertyList(ModelContext_c* context, HandleValue* configuration, char** names, int* types, char** values)
    {
        return 0;
    }

    internal unsafe static int AddCustomProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, int fieldType, HandleValue* fieldValue, int disableCheck, int getInvisibleCustomProp)
    {
        return 0;
    }

    internal unsafe static int DeleteCustomProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, int getInvisibleCustomProp)
    {
        return 0;
    }

    internal unsafe static int EvaluateCustomProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, HandleValue* pValue, int useCached, int* upToDateValue, int* linkToProperty)
    {
        return 0;
    }

    internal unsafe static int ResolveLinkedProperty(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName, HandleValue* resolvedValue, int broadcastOnConfigSwitch, int* linkToProperty)
    {
        return 0;
    }

    internal unsafe static void ShowConfigurationProperties(ModelContext_c* context, suCustomProperties* configurationSpecificProps, HandleValue* configName, int* dlgClosed)
    {
    }

    internal unsafe static void ClearCache(ModelContext_c* context)
    {
    }

    internal unsafe static void ResetState(ModelContext_c* context)
    {
    }

    internal unsafe static void SaveAndLoad(ModelContext_c* context, int bSaveFirst, int bForceLoad)
    {
    }

    internal unsafe static void UpdateProperties(ModelContext_c* context, int updateProps)
    {
    }

    internal unsafe static void ApplyModelConfiguration(ModelContext_c* context, uiModelDoc_c* docIn, HandleValue* configName, int bUpdateVizProps, moModel_c* pModelToApply)
    {
        bqar(configName);
    }

    internal unsafe static int GetStatus(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void SetTitle(ModelContext_c* context, HandleValue* strIn)
    {
    }

    internal unsafe static void SetMessage(ModelContext_c* context, HandleValue* strIn)
    {
    }

    internal unsafe static void Initialize(ModelContext_c* context)
    {
    }

    internal unsafe static void Shutdown(ModelContext_c* context)
    {
    }

    internal unsafe static moBomInfoMgr_c* GetBomInfoManager(ModelContext_c* context)
    {
        return null;
    }

    internal unsafe static void Refresh(ModelContext_c* context)
    {
    }

    internal unsafe static void Rebuild(ModelContext_c* context)
    {
    }

    internal unsafe static void Validate(ModelContext_c* context)
    {
    }

    internal unsafe static void SuppressFeature(ModelContext_c* context, moFeature_c* feature)
    {
    }

    internal unsafe static void UnsuppressFeature(ModelContext_c* context, moFeature_c* feature)
    {
    }

    internal unsafe static void ShowDrawingView(ModelContext_c* context, moDrView* drView, int tryAllModelViews)
    {
    }

    internal unsafe static void ShowDrawingSheet(ModelContext_c* context, moDrSheet* sheet)
    {
    }

    internal unsafe static void HideDrawingView(ModelContext_c* context, moDrView* drView)
    {
    }

    /// <summary>
    /// Gives 0 for any id, so a lookup cannot tell one id from another.
    /// </summary>
    internal unsafe static int FindItemById(ModelContext_c* context, int id)
    {
        return 0;
    }

    internal unsafe static gcBucket_c* GetDrawingBucket(ModelContext_c* context, moDrView* drView)
    {
        return null;
    }

    internal unsafe static void ClearDrawing(ModelContext_c* context)
    {
    }

    internal unsafe static void InsertFeature(ModelContext_c* context, moFeature_c* featureIn)
    {
    }

    internal unsafe static void NotifyFeatureDeleted(ModelContext_c* context, moFeature_c* feat, int deleted)
    {
    }

    /// <summary>
    /// Returns null for every subBucketIndex. Because GetBucketCount below reports 0, a loop from 0
    /// to that count never reaches this call.
    /// </summary>
    internal unsafe static gcBucket_c* GetSubBucket(ModelContext_c* context, moDrView* drView, int subBucketIndex)
    {
        return null;
    }

    internal unsafe static int GetBucketCount(ModelContext_c* context, moDrView* drView)
    {
        return 0;
    }

    /// <summary>
    /// bucketList is left as the caller passed it.
    /// </summary>
    internal unsafe static void FillBucketList(ModelContext_c* context, moDrView* drView, NativeBlock24E* bucketList)
    {
    }

    internal unsafe static int GetEntityCount(ModelContext_c* context, int entityType, char* itemName)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEditing(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static void BeginEdit(ModelContext_c* context)
    {
    }

    /// <summary>
    /// Returns 0 and leaves *flagsOut unassigned, whatever fromBOMOwnerOnlyIn is.
    /// </summary>
    internal unsafe static int GetBomFlags(ModelContext_c* context, moDrView* bomOwnerIn, int fromBOMOwnerOnlyIn, uint* flagsOut)
    {
        return 0;
    }

    internal unsafe static void UpdateBom(ModelContext_c* context, moDrView* drView)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBomReady(ModelContext_c* context)
    {
        return false;
    }

    /// <summary>
    /// Hands the caller's su_CTime and the value 0 to bqdt, then returns the same pointer. For
    /// example, ClearTime(ctx, &amp;t) yields &amp;t, so the call can sit wherever the su_CTime
    /// pointer itself is expected.
    /// </summary>
    internal unsafe static su_CTime* ClearTime(ModelContext_c* context, su_CTime* c)
    {
        bqdt(c, 0L);
        return c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasPendingChanges(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static void SetDrawingView(ModelContext_c* context, moDrView* drViewIn)
    {
    }

    internal unsafe static void SetDetailFolder(ModelContext_c* context, moDetailFolder_c* folderIn)
    {
    }

    internal unsafe static void Undo(ModelContext_c* context)
    {
    }

    internal unsafe static void SetDrawingSheet(ModelContext_c* context, moDrSheet* drSheet)
    {
    }

    internal unsafe static void AddComponentInstance(ModelContext_c* context, moComponentInstance_c* instance)
    {
    }

    /// <summary>
    /// Unlike most predicates here, which report false, this one reports true for any context.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanEdit(ModelContext_c* context)
    {
        return true;
    }

    /// <summary>
    /// Reports true for every commandId and option pair.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanExecute(ModelContext_c* context, int commandId, int option)
    {
        return true;
    }

    internal unsafe static void Redo(ModelContext_c* context)
    {
    }

    internal unsafe static void Commit(ModelContext_c* context)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsReadOnly(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static void Close(ModelContext_c* context)
    {
    }

    internal unsafe static uiModelDoc_c* GetActiveModelDoc(ModelContext_c* context)
    {
        return null;
    }

    /// <summary>
    /// Returns -1 for any nID, name, data and owner, and nothing is stored. UpdateSensor below
    /// answers -1 in the same way.
    /// </summary>
    internal unsafe static int AddSensor(ModelContext_c* context, int nID, HandleValue* pLegacyName, moSensorData_c* data, moModel_c* mowner)
    {
        return -1;
    }

    internal unsafe static void SetEditTarget(ModelContext_c* context, moComponent_c* oldEditTrg)
    {
    }

    internal unsafe static void SetNames(ModelContext_c* context, NativeBlock16H* mNames)
    {
    }

    internal unsafe static int UpdateSensor(ModelContext_c* context, int nID, HandleValue* sName, moSensorData_c* data)
    {
        return -1;
    }

    internal unsafe static void ShowMessage(ModelContext_c* context, HandleValue* msg)
    {
    }

    internal unsafe static void EnableUi(ModelContext_c* context)
    {
    }

    internal unsafe static void DisableUi(ModelContext_c* context)
    {
    }

    internal unsafe static void FlushUi(ModelContext_c* context)
    {
    }

    internal unsafe static int CheckSensor(ModelContext_c* context, moSensor_c* sensor, int bModelChanged, int bAnalysisChanged)
    {
        return 0;
    }

    internal unsafe static int SetFeatureSuppression(ModelContext_c* context, moFeature_c* featureItem, swFeatureSuppressionAction_e newSuppressionState, swFeatureSuppressionAction_e previousSuppressionState, swInConfigurationOpts_e configurationOption, su_CStringList* configurationNames)
    {
        return 0;
    }

    internal unsafe static int OpenFile(ModelContext_c* context, char* lpszPathName, int bReplace)
    {
        return 0;
    }

    internal unsafe static int ReadSensorData(ModelContext_c* context, moSensorData_c* data)
    {
        return 0;
    }

    /// <summary>
    /// *pGraphicsObjOut is not written, so the caller's pointer keeps its previous value;
    /// ReleaseGraphicsObject ignores the pointer it is given.
    /// </summary>
    internal unsafe static void GetGraphicsObject(ModelContext_c* context, moSensorData_c* data, void** pGraphicsObjOut)
    {
    }

    internal unsafe static void ReleaseGraphicsObject(ModelContext_c* context, void* pGraphicsObj)
    {
    }

    /// <summary>
    /// Returns null whatever addRef is, so no reference is added and the caller has nothing to
    /// release.
    /// </summary>
    internal unsafe static IDispatch* GetDispatch(ModelContext_c* context, int addRef)
    {
        return null;
    }

    internal unsafe static void ApplyFeatureChange(ModelContext_c* context, moFeature_c* feature)
    {
    }

    internal unsafe static void Reload(ModelContext_c* context)
    {
    }

    internal unsafe static moModel_c* InsertModel(ModelContext_c* context, int bCopyCustomProps, HandleValue* mirrorFileName, moPlaneRef_w* planeRefIn, int bBreakMirrorPartRef, int bForMirrorComp, int importFlags, int bAddMirrorModel)
    {
        return null;
    }

    internal unsafe static void CopyFromSource(ModelContext_c* context, BelnezoModelContext_c* pSourceDocIn, int isStockFeat)
    {
    }

    internal unsafe static void SetModelFeature(ModelContext_c* context, moModelFeature_c* feat)
    {
    }

    internal unsafe static int GetStateCode(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetResultCode(ModelContext_c* context)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 without reading fileName and leaves *tableType as the caller set it.
    /// </summary>
    internal unsafe static int LoadThicknessTable(ModelContext_c* context, char* fileName, int* tableType, double curThicknessIn)
    {
        return 0;
    }

    internal unsafe static void UpdateSheetMetal(ModelContext_c* context, moSheetMetal_c* pSM, moBodyFeature_c* relatedBaseFeat)
    {
    }

    internal unsafe static void ResetSheetMetal(ModelContext_c* context)
    {
    }

    internal unsafe static int GetSheetMetalCount(ModelContext_c* context)
    {
        return 0;
    }

    /// <summary>
    /// Reports -1, a value no zero-based index can take.
    /// </summary>
    internal unsafe static int GetLastIndex(ModelContext_c* context)
    {
        return -1;
    }

    internal unsafe static void SetSaveOption(ModelContext_c* context, uiSAVE_OPTION_e savOptionIn)
    {
    }

    internal unsafe static uiSAVE_OPTION_e GetSaveOption(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetFlag(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void SetFlag(ModelContext_c* context, int set)
    {
    }

    internal unsafe static void Reset(ModelContext_c* context)
    {
    }

    internal unsafe static void OpenPath(ModelContext_c* context, HandleValue* path)
    {
        bqar(path);
    }

    internal unsafe static int GetOpenCount(ModelContext_c* context)
    {
        return 0;
    }

    /// <summary>
    /// Returns null for any configuration manager passed in.
    /// </summary>
    internal unsafe static visStateUndoHelper_c* GetUndoHelper(ModelContext_c* context, moConfigurationMgr_c* pCMgr)
    {
        return null;
    }

    internal unsafe static void ClearUndo(ModelContext_c* context)
    {
    }

    internal unsafe static int GetMode(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static moBCModeInfo_c* GetBCModeInfo(ModelContext_c* context)
    {
        return null;
    }

    internal unsafe static void SavePath(ModelContext_c* context, HandleValue* path)
    {
        bqar(path);
    }

    internal unsafe static void SetConfiguration(ModelContext_c* context, HandleValue* configName)
    {
        bqar(configName);
    }

    /// <summary>
    /// Reports 1 for any context, while GetEnabled below reports 0 for the same context, so one
    /// cannot stand in for the other.
    /// </summary>
    internal unsafe static int IsEnabled(ModelContext_c* context)
    {
        return 1;
    }

    internal unsafe static void SetShowing(ModelContext_c* context, int bIn)
    {
    }

    internal unsafe static int GetState(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetFlags(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int CanAddFeature(ModelContext_c* context, moFeature_c* feat)
    {
        return 0;
    }

    /// <summary>
    /// The flag is discarded, so IsModified still reports false right after SetModified(ctx, true).
    /// </summary>
    internal unsafe static void SetModified(ModelContext_c* context, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsModified(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static void SetVisible(ModelContext_c* context, int set)
    {
    }

    internal unsafe static int GetVisibility(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void SetEnabled(ModelContext_c* context, int set)
    {
    }

    internal unsafe static int GetEnabled(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void AddPartFeature(ModelContext_c* context, moPart_c* pPart, moModelFeature_c* feat)
    {
    }

    internal unsafe static int GetPartCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetFolderCount(ModelContext_c* context, moCutListFolder_c* pFolder)
    {
        return 0;
    }

    internal unsafe static int GetFolderItems(ModelContext_c* context, moCutListFolder_c* pFolder)
    {
        return 0;
    }

    internal unsafe static int GetFolderFlags(ModelContext_c* context, moCutListFolder_c* pFolder)
    {
        return 0;
    }

    internal unsafe static int GetFolderState(ModelContext_c* context, moCutListFolder_c* pFolder)
    {
        return 0;
    }

    internal unsafe static void ProcessPart(ModelContext_c* context, moPart_c* pPart)
    {
    }

    internal unsafe static void ApplyStock(ModelContext_c* context, moPart_c* part, suPtrArray* atomArray, moStock_c* pStock)
    {
    }

    /// <summary>
    /// Returns 0 for every index and totalInstances pair, including a zero total.
    /// </summary>
    internal unsafe static int GetInstanceIndex(ModelContext_c* context, int index, int totalInstances)
    {
        return 0;
    }

    internal unsafe static void ResetProgress(ModelContext_c* context)
    {
    }

    internal unsafe static int GetProgress(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void BeginProgress(ModelContext_c* context)
    {
    }

    internal unsafe static void EndProgress(ModelContext_c* context)
    {
    }

    internal unsafe static void StartProgress(ModelContext_c* context)
    {
    }

    internal unsafe static void ShowProgressBar(ModelContext_c* context, int showPB)
    {
    }

    internal unsafe static int GetCancelState(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void SetPatternProcessed(ModelContext_c* context, int LPattProcessed)
    {
    }

    internal unsafe static int GetPatternCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetFolderSize(ModelContext_c* context, moCutListFolder_c* pFolder)
    {
        return 0;
    }

    internal unsafe static int GetConfigField(ModelContext_c* context, HandleValue* configuration, HandleValue* fieldName)
    {
        return 0;
    }

    internal unsafe static int GetPartValue(ModelContext_c* context, moPart_c* part, HandleValue* valueOut, int bConvertToUserUnit)
    {
        return 0;
    }

    internal unsafe static void ClearPartValues(ModelContext_c* context)
    {
    }

    internal unsafe static int GetErrorCode(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetWarningCount(ModelContext_c* context)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBusy(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static int GetRecordCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetTotalCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void ReportStatus(ModelContext_c* context, int bFromCmd, utStatus_c* statusOut)
    {
    }

    /// <summary>
    /// *compNames is not assigned.
    /// </summary>
    internal unsafe static void GetComponentNames(ModelContext_c* context, NativeBlock16T** compNames)
    {
    }

    internal unsafe static suFileLockBytes* GetFileLockBytes(ModelContext_c* context)
    {
        return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLocked(ModelContext_c* context)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSaved(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static moModel_c* GetModel(ModelContext_c* context)
    {
        return null;
    }

    /// <summary>
    /// Reports false and does not fill bendTableDataOut for any table name or thickness.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LoadBendTable(ModelContext_c* context, HandleValue* tableNameIn, double curThicknessIn, moBendTblData_c* bendTableDataOut)
    {
        return false;
    }

    internal unsafe static int GetBendCount(ModelContext_c* context)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCompressed(ModelContext_c* context)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValid(ModelContext_c* context)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPending(ModelContext_c* context)
    {
        return false;
    }

    internal unsafe static int GetListCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void FillFeatureList(ModelContext_c* context, suObList* featList)
    {
    }

    internal unsafe static int GetOrder(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static void OpenInputFile(ModelContext_c* context, HandleValue* inputFile)
    {
    }

    internal unsafe static NativeBlock16T* GetNameList(ModelContext_c* context)
    {
        return null;
    }

    internal unsafe static int GetOpenState(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetSelectionCount(ModelContext_c* context)
    {
        return 0;
    }

    internal unsafe static int GetHistoryCount(ModelContext_c* context)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasChanges(ModelContext_c* context)
    {
        return false;
    }

    /// <summary>
    /// Reports false for every combination of document, reference, point and flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryInsertComponent(ModelContext_c* context, uiModelDoc_c* docIn, moCompRef_c* compRefIn, uint keyState, mgPoint_c* pntOnRef, moDrView* drViewIn, int checkValid, int isGhostFlag, moCompRef_c* missingCompRef, int checkIfAlreadySelected)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CanInsert(ModelContext_c* context)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InsertComponent(ModelContext_c* context, [MarshalAs(UnmanagedType.U1)] bool clearPreviousResults, moComponent_c* compIn)
    {
        return false;
    }

    internal unsafe static int GetDrViewIndex(ModelContext_c* context, moDrView* drView)
    {
        return 0;
    }

    /// <summary>
    /// Reports the assembly member for every context.
    /// </summary>
    internal unsafe static sw3DXModelType_e GetModelType(ModelContext_c* context)
    {
        return sw3DXModelType_e.sw3DXModelType_Assy;
    }

    /// <summary>
    /// Reports true without reading filePath or filling compPLMProps, so the caller's structure
    /// keeps its initial contents.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LoadPlmProperties(ModelContext_c* context, HandleValue* filePath, componentPLMProperties* compPLMProps)
    {
        return true;
    }

    internal unsafe static int GetComponentState(ModelContext_c* context, moComponent_c* pComp)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasPlmData(ModelContext_c* context)
    {
        return false;
    }

    /// <summary>
    /// Reports false for every configuration name and flag combination.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ActivateConfiguration(ModelContext_c* context, char* configNameIn, int fromRunningCommand, int silent, int broadcast, int asReference, moUpdateEngine_c* engineIn, int isShowingShrinkWrapConfig, [MarshalAs(UnmanagedType.U1)] bool isUpdatingPhysicalProduct)
    {
        return false;
    }

    /// <summary>
    /// Forwards the pointer to awib unchanged.
    /// </summary>
    internal unsafe static void DisposeStream(NativeBlock24D* self)
    {
        awib(self);
    }

    /// <summary>
    /// The first eight bytes of holder hold a GCHandle in Int64 form, as AllocHandle writes it. The
    /// value is turned back into a handle, and its Target is cast to PartitionStream. A null target
    /// yields null, a target of another type makes the cast throw InvalidCastException, and a
    /// zeroed slot fails when zero is converted to a GCHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static PartitionStream GetPartitionStream(ev* holder)
    {
        // The slot is always read as 64 bits. On a 32-bit process the IntPtr constructor throws
        // OverflowException if the stored value does not fit.
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (PartitionStream)gCHandle.Target;
    }

    /// <summary>
    /// Frees the handle kept in holder and zeroes the slot. The former target is then no longer
    /// held by this handle, and a later read or free of the same holder fails at the conversion
    /// step.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void FreeHandle(ev* holder)
    {
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;

        // Free has to run before the slot is cleared, because once zero is written the handle
        // value exists only in gCHandle.
        gCHandle.Free();
        *(long*)holder = 0;
    }

    /// <summary>
    /// Allocates a Normal-type GCHandle whose target is null, stores its integer form in holder's
    /// first eight bytes and returns holder for chaining. Until a target is assigned, a read such
    /// as GetPartitionStream returns null. The handle table entry stays allocated until FreeHandle
    /// runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static ev* AllocHandle(ev* holder)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);

        *(long*)holder = intPtr.ToInt64();
        return holder;
    }

    /// <summary>
    /// Reads an ew holder the same way, returning its Target as CoreStorage_c, or null while no
    /// object has been assigned.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static CoreStorage_c GetCoreStorage(ew* holder)
    {
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (CoreStorage_c)gCHandle.Target;
    }

    /// <summary>
    /// Performs exactly the same reads as GetCoreStorage, so both return the same object for the
    /// same holder.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static CoreStorage_c GetCoreStorageTarget(ew* holder)
    {
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (CoreStorage_c)gCHandle.Target;
    }

    /// <summary>
    /// Retargets the handle already stored in holder instead of allocating a new one. The slot must
    /// therefore hold a live handle, because a zero slot fails at the conversion. The stored
    /// integer does not change, so GetCoreStorage sees t at once. Returns holder.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static ew* SetCoreStorage(ew* holder, CoreStorage_c t)
    {
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;

        // After this assignment the previous target is no longer referenced through this handle.
        gCHandle.Target = t;
        return holder;
    }

    /// <summary>
    /// Does for ew holders what FreeHandle does for ev holders: it frees the handle and then zeroes
    /// the slot, so a repeated call cannot reach the freed handle value.
    /// </summary>
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void FreeCoreStorage(ew* holder)
    {
        IntPtr intPtr = new IntPtr(*(long*)holder);
        GCHandle gCHandle = (GCHandle)intPtr;

        gCHandle.Free();
        *(long*)holder = 0;
    }

    /// <summary>
    /// The pointer value is passed unchanged, under the StdNativeRecord15 type, to ReleaseStream.
    /// </summary>
    internal unsafe static void DestroyStream(NativeBlock16U* self)
    {
        ReleaseStream((StdNativeRecord15*)self);
    }

    /// <summary>
    /// Gives axcp the same address twice, once as StdNativeRecord39 and once as std.gc.
    /// </summary>
    internal unsafe static void ReleaseStream(StdNativeRecord15* self)
    {
        axcp((StdNativeRecord39*)self, (std.gc*)self);
    }

    /// <summary>
    /// Overwrites the first eight bytes of self with whatever axcq returns for the same address.
    /// </summary>
    internal unsafe static void SetStreamPointer(StdNativeRecord15* self)
    {
        *(long*)self = axcq((std.gc*)self);
    }

    /// <summary>
    /// The byte size is _Count * 40. 461168601842738790 is the largest count whose product with 40,
    /// 18446744073709551600, still fits in a ulong. Adding one more element would wrap. GetMaxCount
    /// returns the same limit.
    /// </summary>
    internal unsafe static StdNativeRecord24* AllocateArray(std.gc* self, ulong _Count)
    {
        if (_Count > 461168601842738790)
        {
            arau();
        }

        ulong size = _Count * 40;
        // A count of 0 gives size 0 and returns null, with no allocation.
        if (size == 0)
        {
            return null;
        }

        // Requests of 4096 bytes or more go to aray, smaller ones to @new. For example, 100
        // elements is 4000 bytes and goes to @new, while 103 elements is 4120 bytes and goes to
        // aray.
        if (size >= 4096)
        {
            return (StdNativeRecord24*)aray(size);
        }

        return (StdNativeRecord24*)@new(size);
    }

    internal unsafe static void ReleaseBuffer(StdNativeRecord31* self)
    {
        axcw((StdNativeRecord1*)self);
    }

    internal unsafe static void ReleaseBufferView(StdNativeRecord32* self)
    {
        axcw((StdNativeRecord1*)self);
    }

    /// <summary>
    /// Returns the same ceiling that AllocateArray compares against, so any count up to this value
    /// gets past that check.
    /// </summary>
    internal unsafe static ulong GetMaxCount(StdNativeRecord15* self)
    {
        return 461168601842738790u;
    }

    /// <summary>
    /// Leaves both pointer and place, and the memory behind them, untouched.
    /// </summary>
    internal unsafe static void delete(void* pointer, void* place, __clr_placement_new_t placement)
    {
    }

    /// <summary>
    /// Leaves self unchanged for any lower and upper bound; the Jp, Hp and Js variants and
    /// ResizeRange below do the same.
    /// </summary>
    internal unsafe static void ResizeBounds(NativeRecord9* self, int lower, int upper)
    {
    }

    internal unsafe static void ResizeBoundsJp(NativeRecord5* self, int lower, int upper)
    {
    }

    internal unsafe static void ResizeBoundsHp(NativeRecord8* self, int lower, int upper)
    {
    }

    internal unsafe static void ResizeBoundsJs(NativeRecord7* self, int lower, int upper)
    {
    }

    /// <summary>
    /// Forwards self to bjmr; DisposeEntries below forwards its pointer to bjms in the same way.
    /// </summary>
    internal unsafe static void DisposeItems(NativeBlock24J* self)
    {
        bjmr(self);
    }

    internal unsafe static void DisposeEntries(NativeBlock24H* self)
    {
        bjms(self);
    }

    internal unsafe static void ResizeRange(NativeRecord1* self, int lower, int upper)
    {
    }

    /// <summary>
    /// Passes self on to brhw under the su_CPtrArray type.
    /// </summary>
    internal unsafe static void ReleaseBlocks(jz* self)
    {
        brhw((su_CPtrArray*)self);
    }

    /// <summary>
    /// Reads self's first eight bytes as an address and calls bjms only when that value is nonzero,
    /// so a record whose first field is zero causes no call. The field is not cleared afterwards.
    /// </summary>
    internal unsafe static void FreeBuffer(StdNativeRecord8* self)
    {
        ulong first = (ulong)(*(long*)self);
        if (first != 0)
        {
            bjms(first);
        }
    }

    /// <summary>
    /// 2305843009213693951 is 2^61 - 1, the largest count of 8-byte elements whose byte size fits
    /// in a ulong. It matches the limit AllocatePointerArray checks.
    /// </summary>
    internal unsafe static ulong GetMaxSize(NativeBlock24H* self)
    {
        return 2305843009213693951uL;
    }

    internal unsafe static moSingleRip_c** AllocatePointerArray(std.kb* self, ulong _Count)
    {
        if (_Count > 2305843009213693951)
        {
            arau();
        }

        ulong size = _Count * 8;
        if (size == 0)
        {
            return null;
        }

        if (size >= 4096)
        {
            return (moSingleRip_c**)aray(size);
        }

        return (moSingleRip_c**)@new(size);
    }

    /// <summary>
    /// Passes self as su_CObject to bqcj.
    /// </summary>
    internal unsafe static void ClearThicknessRange(moDevLengthCalThicknessRange_c* self)
    {
        bqcj((su_CObject*)self);
    }

    /// <summary>
    /// The completed flag makes Dispose run once on either path. If ShowDialog throws, the finally
    /// block disposes the dialog before the exception propagates. If it returns, the finally block
    /// skips disposal and the call after it disposes. The dialog result is discarded.
    /// </summary>
    internal static void DisplayCrashSettingsDialog()
    {
        CrashSettingsDlg dialog = new CrashSettingsDlg();
        bool completed = false;
        try
        {
            dialog.ShowDialog();
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                dialog.Dispose();
            }
        }

        dialog.Dispose();
    }

    /// <summary>
    /// Forwards self to bkts.
    /// </summary>
    internal unsafe static void ReleaseItems(NativeBlock24I* self)
    {
        bkts(self);
    }

    /// <summary>
    /// 1152921504606846975 is 2^60 - 1, the largest count of 16-byte elements whose size fits in a
    /// ulong. It matches the limit AllocateCrashArray checks.
    /// </summary>
    internal unsafe static ulong GetMaxCapacity(NativeBlock24I* self)
    {
        return 1152921504606846975uL;
    }

    internal unsafe static suCrash_c* AllocateCrashArray(std.ki* self, ulong _Count)
    {
        if (_Count > 1152921504606846975)
        {
            arau();
        }

        ulong size = _Count * 16;
        if (size == 0)
        {
            return null;
        }

        if (size >= 4096)
        {
            return (suCrash_c*)aray(size);
        }

        return (suCrash_c*)@new(size);
    }

    /// <summary>
    /// Passes self on to brni under the moRefWrapper_c type.
    /// </summary>
    internal unsafe static void ReleaseWrapper(moProfileRef_w* self)
    {
        brni((moRefWrapper_c*)self);
    }

    /// <summary>
    /// lpPathName must point to a null-terminated UTF-16 path. The Win32 result is returned as is,
    /// nonzero on success and zero on failure. The current directory is process-wide, so the change
    /// affects relative paths on every thread.
    /// </summary>
    internal unsafe static int SetCurrentDirectory(char* lpPathName)
    {
        return SetCurrentDirectoryW(lpPathName);
    }
}
