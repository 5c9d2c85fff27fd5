/*
 * Unsafe static helpers that give native-layout objects their release, reset, allocation and query
 * entry points. Most release helpers reinterpret `self` as another record type and forward to a
 * routine that takes it. Some forward in two hops, for example ReleaseStdEj to ReleaseStdFc to
 * arpy. The allocators share one pattern: they guard the element count against 64-bit overflow,
 * then send byte counts of 4096 or more to aray and smaller ones to @new. The only path into
 * managed objects goes through OpenDocumentModelContext and SetGcHandleTarget. The long tail of
 * ModelContext_c entry points returns fixed defaults and never reads or writes `self`.
 */
using std;
using ATL;
internal static unsafe partial class Module1 {
    /// <summary>
    /// Passes the address of aram as an unmanaged function pointer to _atexit_m, so aram is queued
    /// to run at exit; each call queues it again.
    /// </summary>
    internal static unsafe void RegisterAtexitHandler() {
        _atexit_m((delegate*<void>)(&aram));
    }
    /// <summary>
    /// Does nothing with `self`, so no state or memory is released by this call.
    /// </summary>
    internal static unsafe void ReleaseCObject(CObject* self) {
    }
    /// <summary>
    /// Writes nothing to `dc`; the object's contents are not dumped.
    /// </summary>
    internal static unsafe void DumpCObject(CObject* self, CDumpContext* dc) {
    }
    internal static unsafe void ReleaseArchiveFile(ArchiveFile* self) {
        // The cast to CMemFile assumes the CMemFile part starts at the same address as
        // ArchiveFile; bqbr then works on that view.
        bqbr((CMemFile*)self);
    }
    internal static unsafe void ReleaseStdEj(NativeBlock16L* self) {
        // First hop of a two-step chain: ReleaseStdFc receives the same address as a
        // StdNativeRecord11 and forwards it to arpy.
        ReleaseStdFc((StdNativeRecord11*)self);
    }
    internal static unsafe void ReleaseStdEp(NativeBlock16E* self) {
        // Same two-step shape as ReleaseStdEj: ReleaseStdEz receives this address and hands it on
        // to arpv.
        ReleaseStdEz((StdNativeRecord9*)self);
    }
    internal static unsafe void ReleaseVisStateNameHelper(visStateNameHelper_c* self) {
        // Reads the first 8 bytes of the object as a pointer-sized value; the object's leading
        // field is treated as the owned pointer.
        ulong pointer = (ulong)(*(long*)self);
        // A zero leading field means there is nothing to hand off, so bqdo is skipped entirely for
        // an empty object.
        if (pointer != 0ul) {
            bqdo((void**)self, pointer);
        }
    }
    internal static unsafe void ReleaseStdEz(StdNativeRecord9* self) {
        // Passes one address under two views, StdNativeRecord40 and std.ga, so both types must lay
        // out their data from offset 0.
        arpv((StdNativeRecord40*)self, (std.ga*)self);
    }
    internal static unsafe void ReleaseStdFb(NativeBlock24F* self) {
        // Forwards the whole block to arpo without reinterpreting it.
        arpo(self);
    }
    internal static unsafe void ReleaseStdFc(StdNativeRecord11* self) {
        // Same dual-view pattern as ReleaseStdEz: the address goes to arpy both as
        // StdNativeRecord42 and as std.gg.
        arpy((StdNativeRecord42*)self, (std.gg*)self);
    }
    internal static unsafe void ReleaseFn(NativeRecord10* self) {
        // Same shape as ReleaseVisStateNameHelper: the leading 8-byte field is read, and bqdo runs
        // only when that field is non-zero.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer != 0ul) {
            bqdo((void**)self, pointer);
        }
    }
    internal static unsafe ulong GetStdFbMaxSize(NativeBlock24F* self) {
        // Returns a constant that ignores `self`. The value equals (2^64 − 1) / 4 rounded down,
        // the same bound AllocateIntArray applies to counts.
        return 4611686018427387903ul;
    }
    /// <summary>
    /// Overwrites the leading 8-byte field with arpz's result for the same address; any pointer
    /// previously stored there is replaced, not released here.
    /// </summary>
    internal static unsafe void ResetStdEz(StdNativeRecord9* self) {
        *(long*)self = arpz((std.ga*)self);
    }
    /// <summary>
    /// Counterpart of ResetStdEz for the std.gg view: the leading field takes the value arqa
    /// returns.
    /// </summary>
    internal static unsafe void ResetStdFc(StdNativeRecord11* self) {
        *(long*)self = arqa((std.gg*)self);
    }
    /// <summary>
    /// Leaves the range [_First, _Last) and the allocator untouched: int elements need no
    /// per-element teardown, and no memory is freed here.
    /// </summary>
    internal static unsafe void DestroyIntRange(int* _First, int* _Last, std.ge* _Al) {
    }
    internal static unsafe StdNativeRecord25* AllocateStdGt(std.ga* self, ulong _Count) {
        // 384307168202282325 is floor(2^64 / 48), the largest count whose byte size still fits in
        // a ulong; larger counts go to arau before the multiply.
        if (_Count > 384307168202282325ul) {
            arau();
        }
        // Cannot wrap once the guard above has held: 384307168202282325 × 48 is just under 2^64.
        ulong byteCount = _Count * 48ul;
        void* memory;
        // A zero count returns null rather than a zero-length block, so callers must accept null
        // for empty requests.
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord25*)memory;
    }
    internal static unsafe StdNativeRecord27* AllocateStdGv(std.gg* self, ulong _Count) {
        if (_Count > 230584300921369395ul) {
            arau();
        }
        ulong byteCount = _Count * 80ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord27*)memory;
    }
    internal static unsafe int* AllocateIntArray(std.ge* self, ulong _Count) {
        if (_Count > 4611686018427387903ul) {
            arau();
        }
        ulong byteCount = _Count * 4ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (int*)memory;
    }
    /// <summary>
    /// Another no-op release: `self` is neither read nor modified.
    /// </summary>
    internal static unsafe void ReleaseCObjectAgain(CObject* self) {
    }
    /// <summary>
    /// Nothing is read from or written to `ar`, so serialization through this entry point leaves
    /// the archive position unchanged.
    /// </summary>
    internal static unsafe void SerializeCObject(CObject* self, CArchive* ar) {
    }
    internal static unsafe void ReleaseSuObArray(suObArray* self) {
        // Reinterprets suObArray as su_CObArray before bqfb, which requires the two types to begin
        // at the same address.
        bqfb((su_CObArray*)self);
    }
    internal static unsafe void ReleaseStringArray(su_CStringArray* self) {
        // Views the su_CStringArray as its CStringArray part at the same address and passes that
        // to bqgv.
        bqgv((CStringArray*)self);
    }
    internal static unsafe void ReleaseStdEf(NativeBlock16N* self) {
        // Two-hop chain: ReleaseStdFm receives the same address as StdNativeRecord13 and ends in
        // aszi.
        ReleaseStdFm((StdNativeRecord13*)self);
    }
    internal static unsafe void ReleaseStdEg(NativeBlock16M* self) {
        // Two-hop chain: ReleaseStdFl receives the same address as StdNativeRecord12 and ends in
        // aszh.
        ReleaseStdFl((StdNativeRecord12*)self);
    }
    internal static unsafe void ReleaseStdFj(StdNativeRecord4* self) {
        asyu(self);
    }
    internal static unsafe void ReleaseStdFk(NativeBlock16D* self) {
        asyw(self);
    }
    internal static unsafe void ReleaseStdFl(StdNativeRecord12* self) {
        // Dual-view call: the same address is both the StdNativeRecord43 and the std.gm argument
        // to aszh.
        aszh((StdNativeRecord43*)self, (std.gm*)self);
    }
    internal static unsafe void ReleaseStdFm(StdNativeRecord13* self) {
        // Dual-view call: the same address is both the StdNativeRecord44 and the std.gn argument
        // to aszi.
        aszi((StdNativeRecord44*)self, (std.gn*)self);
    }
    /// <summary>
    /// Stores 0.0f in the first 4 bytes only; any bytes beyond them keep their contents. It returns
    /// the same pointer so the call can be chained.
    /// </summary>
    internal static unsafe NativeBlock4* ZeroStdGk(NativeBlock4* self) {
        *(float*)self = 0f;
        return self;
    }
    /// <summary>
    /// Replaces the leading 8-byte field with aszk's result for the std.gm view, without releasing
    /// the old value.
    /// </summary>
    internal static unsafe void ResetStdFl(StdNativeRecord12* self) {
        *(long*)self = aszk((std.gm*)self);
    }
    /// <summary>
    /// Replaces the leading 8-byte field with aszl's result for the std.gn view, without releasing
    /// the old value.
    /// </summary>
    internal static unsafe void ResetStdFm(StdNativeRecord13* self) {
        *(long*)self = aszl((std.gn*)self);
    }
    internal static unsafe StdNativeRecord7* AllocateStdEa(std.gq* self, ulong _Count) {
        if (_Count > 2305843009213693951ul) {
            arau();
        }
        ulong byteCount = _Count * 8ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord7*)memory;
    }
    internal static unsafe StdNativeRecord6* AllocateStdGs(std.gr* self, ulong _Count) {
        if (_Count > 209622091746699450ul) {
            arau();
        }
        ulong byteCount = _Count * 88ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord6*)memory;
    }
    /// <summary>
    /// Does nothing; the block is left as it is.
    /// </summary>
    internal static unsafe void ReleaseStdGy(NativeBlock16A* self) {
    }
    /// <summary>
    /// Same 48-byte layout and limits as AllocateStdGt, reached through the std.gm view.
    /// </summary>
    internal static unsafe StdNativeRecord28* AllocateStdFu(std.gm* self, ulong _Count) {
        if (_Count > 384307168202282325ul) {
            arau();
        }
        ulong byteCount = _Count * 48ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord28*)memory;
    }
    internal static unsafe StdNativeRecord29* AllocateStdFw(std.gn* self, ulong _Count) {
        if (_Count > 329406144173384850ul) {
            arau();
        }
        ulong byteCount = _Count * 56ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord29*)memory;
    }
    internal static unsafe void ReleaseStdHc(NativeBlock16C* self) {
        // Release and destroy are the same operation here; the work happens in DestroyStdHc.
        DestroyStdHc(self);
    }
    internal static unsafe void DestroyStdHc(NativeBlock16C* self) {
        // aszy receives the leading pointer while its target still exists; calling it after the
        // delete below would hand it freed memory.
        aszy((std.hd*)self, *(long*)self);
        // Frees the 24-byte block whose address sits in the leading field. The field itself is not
        // cleared, so a second call would free the same block again.
        delete((void*)*(long*)self, 24ul);
    }
    internal static unsafe void ReleaseStdFg(StdNativeRecord14* self) {
        // Dual-view call: the address is passed to ataa both as StdNativeRecord45 and as std.hi.
        ataa((StdNativeRecord45*)self, (std.hi*)self);
    }
    internal static unsafe uint mo_getCurrentFileVersion() {
        // bqjr runs first and its result is discarded; the version returned is whatever bqjs
        // yields afterwards.
        bqjr();
        return bqjs();
    }
    internal static unsafe void ReleaseStdEe(NativeBlock16K* self) {
        ReleaseStdFp((StdNativeRecord10*)self);
    }
    internal static unsafe BelnezoModelContext_c* OpenDocumentModelContext(DocMan_c* self, HandleValue* nameIn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool reload) {
        // Builds a managed string from the pointer bqbn returns for `nameIn` and creates a fresh
        // DocRequest_c for each call. It returns that request's Model.ModelContext; `self` and
        // `reload` are not consulted.
        return new IxreLor.DocRequest_c(new string(bqbn((ObjectMapEntry*)nameIn))).Model.ModelContext;
    }
    /// <summary>
    /// self is reinterpreted as BelnezoDocMan_c, so the two types must share a start address.
    /// </summary>
    internal static unsafe void CloseDocMan(DocMan_c* self) {
        bqki((BelnezoDocMan_c*)self);
    }
    internal static unsafe void ReleaseStdFo(NativeBlock24C* self) {
        // Hands the 24-byte block to avdk as it is.
        avdk(self);
    }
    internal static unsafe void ReleaseStdFp(StdNativeRecord10* self) {
        // Dual-view call: the same address is both the StdNativeRecord41 and the std.gp argument
        // to avdm.
        avdm((StdNativeRecord41*)self, (std.gp*)self);
    }
    internal static unsafe void ReleaseFq(NativeRecord11* self) {
        // Same guarded pattern as ReleaseFn: bqdo runs only when the leading 8-byte field is
        // non-zero.
        ulong pointer = (ulong)(*(long*)self);
        if (pointer != 0ul) {
            bqdo((void**)self, pointer);
        }
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ev* SetGcHandleTarget(ev* self, IxreLor.PartitionStream t) {
        // The first 8 bytes of `self` hold a GCHandle's IntPtr form; that field must have been
        // filled from an allocated handle.
        nint handlePointer = new System.IntPtr(*(long*)self);
        // The explicit IntPtr-to-GCHandle conversion throws InvalidOperationException when the
        // stored value is zero, so an unset field fails here.
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        // Retargets the existing handle in place. No new handle is allocated, and the native field
        // keeps the same value.
        handle.Target = t;
        return self;
    }
    internal static unsafe void ResetStdFp(StdNativeRecord10* self) {
        *(long*)self = avdn((std.gp*)self);
    }
    /// <summary>
    /// Same 48-byte element pattern as AllocateStdGt: 85 elements stay under 4096 bytes, and 86 or
    /// more switch to aray.
    /// </summary>
    internal static unsafe StdNativeRecord26* AllocateStdGx(std.gp* self, ulong _Count) {
        if (_Count > 384307168202282325ul) {
            arau();
        }
        ulong byteCount = _Count * 48ul;
        void* memory;
        if (byteCount == 0ul) {
            memory = null;
        } else if (byteCount >= 4096ul) {
            memory = aray(byteCount);
        } else {
            memory = @new(byteCount);
        }
        return (StdNativeRecord26*)memory;
    }
    internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* self) {
        // Ignores `self` and calls AfxTryCleanup on its own, so the cleanup does not depend on
        // which link is passed.
        AfxTryCleanup();
    }
    /// <summary>
    /// Returns 0 for every index and tab name; `CommandTabName` is never dereferenced, so null is
    /// accepted.
    /// </summary>
    internal static unsafe int GetCommandState(BelnezoModelContext_c* self, int CommandIndex, char* CommandTabName) {
        return 0;
    }
    /// <summary>
    /// Identical behaviour to GetCommandState: 0 for any input.
    /// </summary>
    internal static unsafe int GetCommandStateAlt(BelnezoModelContext_c* self, int CommandIndex, char* CommandTabName) {
        return 0;
    }
    /// <summary>
    /// From here on, each ModelContext_c entry point ignores `self`, so none of them reads or
    /// changes the model context.
    /// </summary>
    internal static unsafe int GetStatusCode(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe moDrivenCustomPropRef_c* GetCustomPropRef(ModelContext_c* self) {
        return null;
    }
    /// <summary>
    /// MarshalAs U1 makes the bool cross the native boundary as a single byte; removing it would
    /// change the return size native callers expect.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagJ(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagK(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagL(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagM(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagN(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// One of only two flag queries in this file that return true, the other being IsEnabledL; all
    /// the other Is* queries return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEnabledO(ModelContext_c* self) {
        return true;
    }
    internal static unsafe void ResetStateP(ModelContext_c* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagQ(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagR(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagS(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagU(ModelContext_c* self) {
        return false;
    }
    internal static unsafe int GetCountV(ModelContext_c* self) {
        return 0;
    }
    /// <summary>
    /// The value of `state` is dropped; a later query returns its fixed default regardless.
    /// </summary>
    internal static unsafe void SetStateW(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagX(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void ResetStateY(ModelContext_c* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasVariantValue(ModelContext_c* self, moNode_c* variantValue) {
        return false;
    }
    /// <summary>
    /// Nothing records `doc`; the context is not linked to a document through this call.
    /// </summary>
    internal static unsafe void SetDocument(ModelContext_c* self, BelnezoModelContext_c* doc) {
    }
    /// <summary>
    /// Neither `mapIn` nor `configIDToConvertedState` is read or filled, so an output map passed in
    /// stays exactly as the caller left it.
    /// </summary>
    internal static unsafe void MapConfigurationStates(ModelContext_c* self, NativeBlock16J* mapIn, NativeBlock16I* configIDToConvertedState) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagC(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagD(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void SetFlagF(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool @set) {
    }
    internal static unsafe void ResetStateG(ModelContext_c* self) {
    }
    internal static unsafe void SetSizeH(ModelContext_c* self, int gSize) {
    }
    internal static unsafe int GetCountI(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe void SetSizeJ(ModelContext_c* self, int gSize) {
    }
    internal static unsafe int GetCountK(ModelContext_c* self) {
        return 0;
    }
    /// <summary>
    /// Returns true for every context, matching IsEnabledO.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsEnabledL(ModelContext_c* self) {
        return true;
    }
    /// <summary>
    /// Null return: callers must handle a missing properties object.
    /// </summary>
    internal static unsafe suDocumentProperties* GetDocumentProperties(ModelContext_c* self) {
        return null;
    }
    internal static unsafe void SaveToStorage(ModelContext_c* self, suFileStorage* storage, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool retain) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagQ2(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// Returns null for every name and `isStoring` value, so no interface reference is handed out
    /// to be released.
    /// </summary>
    internal static unsafe IUnknown* GetStorageInterface(ModelContext_c* self, char* stringIn, int isStoring) {
        return null;
    }
    internal static unsafe int GetIndexByString(ModelContext_c* self, char* stringIn) {
        return 0;
    }
    internal static unsafe moModelDiagram_c* GetModelDiagram(ModelContext_c* self) {
        return null;
    }
    internal static unsafe void SetModelDiagram(ModelContext_c* self, moModelDiagram_c* pDiagramIn) {
    }
    internal static unsafe void SetDisplayName(ModelContext_c* self, HandleValue* displayName) {
    }
    /// <summary>
    /// bqar is the only work done with `URI`; nothing is stored on the context.
    /// </summary>
    internal static unsafe void SetUri(ModelContext_c* self, HandleValue* URI) {
        bqar(URI);
    }
    internal static unsafe void SetFromServer(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool FromServer) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagSc(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void ResetStateSd(ModelContext_c* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagSe(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void SetEmbedded(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool embedded) {
    }
    /// <summary>
    /// Reports failure for every input and never writes through `pCustPropIn` or `customProp`.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryAddCustomProperty(ModelContext_c* self, suCustomProperties* customProp, HandleValue* nameIn, HandleValue* valueIn, HandleValue* configName, uint typeIn, moCustomProperty* pCustPropIn) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryAddCustomPropertyTyped(ModelContext_c* self, suCustomProperties* customProp, HandleValue* nameIn, HandleValue* valueIn, HandleValue* configName, HandleValue* typeIn, moCustomProperty* pCustPropIn) {
        return false;
    }
    /// <summary>
    /// `valueIn` is not written, so a caller reading it after a false result sees its own prior
    /// contents.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryGetCustomProperty(ModelContext_c* self, suCustomProperties* customProp, HandleValue* nameIn, HandleValue* valueIn, uint typeIn) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryGetOleProperty(ModelContext_c* self, suCustomProperties* customProp, suOleProperty* prop, HandleValue* configName) {
        return false;
    }
    /// <summary>
    /// Returns false without touching `valueOut`, whatever `configuration`, `drViewIn` or the
    /// linked-description flag hold.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryEvaluateProperty(ModelContext_c* self, HandleValue* nameIn, HandleValue* valueOut, moBaseConfiguration_c* configuration, moDrView* drViewIn, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bGetEvalValOfLinkedDesc) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryEvaluateComponentProperty(ModelContext_c* self, HandleValue* nameIn, HandleValue* valueOut, moComponent_c* objIn, int useConfig, int useDrView) {
        return false;
    }
    /// <summary>
    /// Returns 0 for every string, so a caller cannot distinguish one string from another by index.
    /// </summary>
    internal static unsafe int GetStringIndex(ModelContext_c* self, HandleValue* strIn) {
        return 0;
    }
    internal static unsafe void SetComponentId(ModelContext_c* self, HandleValue* compId) {
    }
    internal static unsafe int GetComponentIndex(ModelContext_c* self, HandleValue* compId) {
        return 0;
    }
    /// <summary>
    /// Both pointer getters return null, so callers must not dereference the result.
    /// </summary>
    internal static unsafe NativeBlock16E* GetStdEpPointer(ModelContext_c* self) {
        return null;
    }
    internal static unsafe NativeBlock16F* GetStdIuPointer(ModelContext_c* self) {
        return null;
    }
    internal static unsafe int GetCountSs(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe void SetFlagSt(ModelContext_c* self, int flag) {
    }
    /// <summary>
    /// Only `compId` is used, via bqar. `dataArray` stays unfilled and the count returned is 0, so
    /// callers should treat the result as empty.
    /// </summary>
    internal static unsafe int CollectComponentData(ModelContext_c* self, HandleValue* compId, int includeChildren, suPtrArray* dataArray, moModel_c* pModel, int useResolvedCompId, int bGetActual) {
        bqar(compId);
        return 0;
    }
    internal static unsafe int CollectModelData(ModelContext_c* self, suPtrArray* dataArray, moModel_c* pModel) {
        return 0;
    }
    internal static unsafe int GetModelCount(ModelContext_c* self, moModel_c* pModel) {
        return 0;
    }
    internal static unsafe int FetchComponentData(ModelContext_c* self, moModel_c* pModel, fetchComponentData_c* dataOut) {
        return 0;
    }
    /// <summary>
    /// bqar on `compId` is the only effect; `newXform` is neither read nor applied.
    /// </summary>
    internal static unsafe void UpdateComponentTransform(ModelContext_c* self, HandleValue* compId, mgXform_c* newXform, int updateViewerCompInMates) {
        bqar(compId);
    }
    /// <summary>
    /// Reports 0 and leaves `pointsOut` untouched for every face, edge and vertex ID.
    /// </summary>
    internal static unsafe int HitTestFace(ModelContext_c* self, NativeRecord3* pointsOut, void* handle, mgXform_c* xform, gcFace_w* fakeFace, int faceID, int edgeID, int vertexID) {
        return 0;
    }
    /// <summary>
    /// Like UpdateComponentTransform, only `compId` is passed to bqar; `xformIn` and
    /// `graphicsModel` are ignored.
    /// </summary>
    internal static unsafe void UpdateGraphicsTransform(ModelContext_c* self, mgXform_c* xformIn, moModel_c* graphicsModel, HandleValue* compId) {
        bqar(compId);
    }
    /// <summary>
    /// Same behaviour as CollectComponentData minus the `bGetActual` argument: bqar on `compId`,
    /// then a count of 0.
    /// </summary>
    internal static unsafe int CollectComponentDataResolved(ModelContext_c* self, HandleValue* compId, int includeChildren, suPtrArray* dataArray, moModel_c* pModel, int useResolvedCompId) {
        bqar(compId);
        return 0;
    }
    internal static unsafe int CollectMateList(ModelContext_c* self, suObList* mateList, moModel_c* topModel, int hasViewerRefWrapinResAssem) {
        return 0;
    }
    internal static unsafe int GetTopModelCount(ModelContext_c* self, moModel_c* topModel) {
        return 0;
    }
    /// <summary>
    /// Runs bqar on `compId` and then returns null, so every lookup ends with no chain.
    /// </summary>
    internal static unsafe moReferenceChain_c* GetReferenceChain(ModelContext_c* self, HandleValue* compId) {
        bqar(compId);
        return null;
    }
    internal static unsafe void SetComponent(ModelContext_c* self, moComponent_c* pComponent) {
    }
    internal static unsafe void SetValueK(ModelContext_c* self, int inValue) {
    }
    internal static unsafe void SetFlagL(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool inValue) {
    }
    internal static unsafe void SetFlagM(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool inValue) {
    }
    internal static unsafe void SetAssembly(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool forceAll, moAssembly_c* assemIn) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagO(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// Both broadcast entry points discard `changeType` and the broadcaster, so no listener is
    /// notified.
    /// </summary>
    internal static unsafe void BroadcastChange(ModelContext_c* self, moModel_c* broadCaster, NativeBlock16B changeType) {
    }
    internal static unsafe void BroadcastEditChange(ModelContext_c* self, moModel_c* broadCaster, moModel_c* editContext, NativeBlock16B changeType) {
    }
    internal static unsafe void SetModeR(ModelContext_c* self, int @set) {
    }
    internal static unsafe void ResetStateS(ModelContext_c* self) {
    }
    internal static unsafe void SetBroadcaster(ModelContext_c* self, moModel_c* broadCaster) {
    }
    internal static unsafe void ResetStateU(ModelContext_c* self) {
    }
    /// <summary>
    /// Every undo object is reported as invalid, and GetUndoObjectList below returns null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsUndoObjectValid(ModelContext_c* self, undoObject* undoObjIn) {
        return false;
    }
    internal static unsafe undoObjectList* GetUndoObjectList(ModelContext_c* self) {
        return null;
    }
    internal static unsafe void ResetStateX(ModelContext_c* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagY(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// The three storage getters all return null, and the setters that follow store nothing, so a
    /// set-then-get still yields null.
    /// </summary>
    internal static unsafe IStorage* GetStorageZ(ModelContext_c* self) {
        return null;
    }
    internal static unsafe IStorage* GetStorageA(ModelContext_c* self) {
        return null;
    }
    internal static unsafe IStorage* GetStorageB(ModelContext_c* self) {
        return null;
    }
    internal static unsafe void SetStorageC(ModelContext_c* self, IStorage* storage) {
    }
    internal static unsafe void SetStorageD(ModelContext_c* self, IStorage* storage) {
    }
    internal static unsafe void SetStorageE(ModelContext_c* self, IStorage* storage) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagF(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagG(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagH(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagI(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagJ2(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// None of the four flags changes behaviour; the configuration is not inserted or copied.
    /// </summary>
    internal static unsafe void InsertConfiguration(ModelContext_c* self, moBaseConfiguration_c* inConfig, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool force, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool makeCopy, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bVisible, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool asReference) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUl(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUm(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void SetFlagUn(ModelContext_c* self, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool state) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUo(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// `type` and `scale` are dropped; GetScaleValue returns 0.0 independently of any value set
    /// here.
    /// </summary>
    internal static unsafe void SetScale(ModelContext_c* self, int type, float scale) {
    }
    internal static unsafe void ApplyShrinkWrap(ModelContext_c* self, NativeBlock16V* realFacesIn, NativeBlock16W* refChainsIn, moBaseConfiguration_c* shrinWrapConfigIn, moBaseConfiguration_c* resolvedConfigIn) {
    }
    internal static unsafe void SetModeUr(ModelContext_c* self, int mode) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUs(ModelContext_c* self) {
        return false;
    }
    internal static unsafe void CollectShrinkWrapData(ModelContext_c* self, ShrinkWrapDataCollector_c* collector, moBaseConfiguration_c* baseConfigIn) {
    }
    internal static unsafe void SetRefWrapList(ModelContext_c* self, NativeBlock24G* refWrapListIn) {
    }
    internal static unsafe void ResetStateUv(ModelContext_c* self) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUw(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagUx(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// Unlike OpenDocumentModelContext, this path never builds a DocRequest_c and returns null for
    /// any `pathNameIn`.
    /// </summary>
    internal static unsafe BelnezoModelContext_c* OpenModelByPath(ModelContext_c* self, HandleValue* pathNameIn, moModel_c* viewerModel) {
        return null;
    }
    internal static unsafe void PromptForComponents(ModelContext_c* self, int numComps, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool doPrompt) {
    }
    internal static unsafe int GetCountVa(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe void ResetStateVb(ModelContext_c* self) {
    }
    internal static unsafe int GetFeatureIndex(ModelContext_c* self, moFeature_c* stopFeature) {
        return 0;
    }
    internal static unsafe int GetCountVd(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe void ResetStateVe(ModelContext_c* self) {
    }
    internal static unsafe void ResetStateVf(ModelContext_c* self) {
    }
    internal static unsafe void RenameEntity(ModelContext_c* self, int entityType, char* oldName, char* newName) {
    }
    /// <summary>
    /// Returns 0 for every rename request, and no name is changed by it or by RenameEntity.
    /// </summary>
    internal static unsafe int TryRenameEntity(ModelContext_c* self, int entityType, char* oldName, char* newName) {
        return 0;
    }
    internal static unsafe void RemoveEntity(ModelContext_c* self, int entityType, char* itemName) {
    }
    internal static unsafe void NotifyObjectChanged(ModelContext_c* self, char* configurationName, IDispatch* @object, int objectType, int changeType) {
    }
    internal static unsafe void NotifyPropertyChanged(ModelContext_c* self, char* propName, char* configuration, char* oldValue, char* newValue, int valueType) {
    }
    internal static unsafe void SetPropertyValue(ModelContext_c* self, char* propName, char* configuration, char* value, int valueType) {
    }
    internal static unsafe void RenameItem(ModelContext_c* self, char* oldName, char* newName) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagVn(ModelContext_c* self) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsArchiveValid(ModelContext_c* self, su_CArchive* ar) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasStreamInStorage(ModelContext_c* self, HandleValue* storageName, HandleValue* streamName) {
        return false;
    }
    internal static unsafe void ReplaceConfiguration(ModelContext_c* self, moBaseConfiguration_c* destinationConfig, moBaseConfiguration_c* sourceConfig, moModelHandle_c* replacementHandle) {
    }
    internal static unsafe void ResetConfiguration(ModelContext_c* self, moBaseConfiguration_c* destinationConfig) {
    }
    internal static unsafe void SetFeatureBody(ModelContext_c* self, HandleValue* featName, gcBody_w* body) {
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasFeature(ModelContext_c* self, HandleValue* featName) {
        return false;
    }
    internal static unsafe void GetFeatureBodies(ModelContext_c* self, HandleValue* featName, NativeBlock24D* bodies) {
        // awib on `bodies` is the only effect; `featName` is not used to choose what goes into it.
        awib(bodies);
    }
    internal static unsafe void SaveBody(ModelContext_c* self, gcBody_w* body, HandleValue* streamName, int destroyNode) {
    }
    internal static unsafe void SavePartition(ModelContext_c* self, gcPartition_w* partition, HandleValue* storageName, HandleValue* streamName, int destroyNode, int bOkayToAdvancePMark) {
    }
    /// <summary>
    /// Returns false and never writes `*bodyOut`, so the caller's pointer keeps whatever it held
    /// before the call.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadBody(ModelContext_c* self, gcBody_w** bodyOut, su_CArchive* ar, int translate, int psBodyOnly, int restoreLater) {
        return false;
    }
    /// <summary>
    /// Reports failure without reading `bodyIn` or writing to `ar`.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool SaveBodyToArchive(ModelContext_c* self, gcBody_w* bodyIn, su_CArchive* ar, int keepAttribs, int psBodyOnly, int alreadyBackedUp) {
        return false;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsModelValid(ModelContext_c* self, moModel_c* model) {
        return false;
    }
    /// <summary>
    /// Returns 0.0 regardless of prior SetScale calls, so a caller dividing by it would divide by
    /// zero.
    /// </summary>
    internal static unsafe double GetScaleValue(ModelContext_c* self) {
        return 0d;
    }
    internal static unsafe void ResetStateWb(ModelContext_c* self) {
    }
    internal static unsafe void SetDisabled(ModelContext_c* self, int disable) {
    }
    internal static unsafe int GetCountWd(ModelContext_c* self) {
        return 0;
    }
    internal static unsafe void ResetStateWe(ModelContext_c* self) {
    }
    /// <summary>
    /// None of the seven output pointers is written; callers that read them afterwards see only
    /// their own initial values.
    /// </summary>
    internal static unsafe void GetAxesAndPlanes(ModelContext_c* self, int* planesOut, int* tempAxesOut, int* axesOut, int* originsOut, int* coordSysOut, int* pipingPtOut, int* refPtOut) {
    }
    internal static unsafe int GetCountWg(ModelContext_c* self) {
        return 0;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagWh(ModelContext_c* self) {
        return false;
    }
    /// <summary>
    /// Int-flag twin of InsertConfiguration; like it, it ignores every argument.
    /// </summary>
    internal static unsafe void InsertConfigurationInt(ModelContext_c* self, moBaseConfiguration_c* inConfig, int force, int makeCopy, int bVisible, int asReference) {
    }
    /// <summary>
    /// Writes nothing to `ar`, so a reader expecting configuration data at this point would read
    /// past it.
    /// </summary>
    internal static unsafe void WriteConfiguration(ModelContext_c* self, su_CArchive* ar, moBaseConfiguration_c* config) {
    }
    /// <summary>
    /// `onoff` is ignored, and false comes back whatever it holds.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsFlagWj(ModelContext_c* self, int onoff) {
        return false;
    }
}
