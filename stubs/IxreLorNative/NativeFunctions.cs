// Stand-in for the host CAD program's native kernel functions, as called by 037 (IxreLor):
// the exports reached through NativeMethods / NativeCore and the native module functions
// (Module1, PInvoke). They do no kernel work: memory is allocated and freed for real, native
// object lists are kept for real, kernel objects carry their run-time class, an opened document
// is a model with its root component and one body without geometry, and every other function
// hands back an empty answer (null, zero, false).
using System;
using System.Runtime.InteropServices;

internal static unsafe partial class NativeMethods
{
    internal static void* GlobalNew(ulong size) => NativeHeap.Alloc(size);
    internal static void GlobalDeleteArray(void* p) => NativeHeap.Free(p);
    internal static void* @new(ulong size) => NativeHeap.Alloc(size);
    internal static void delete(void* p, ulong size) => NativeHeap.Free(p);

    internal static suObList* suObList__ctor_int(suObList* self, int blockSize) => self->construct(blockSize);
    internal static int suObList_getCount(suObList* self) => self->getCount();
    internal static __POSITION* suObList_getHeadPosition(suObList* self) => self->getHeadPosition();
    internal static __POSITION* suObList_getNext(suObList* self, __POSITION* pos) => self->getNext(pos);
    internal static CObject** suObList_getAt(suObList* self, __POSITION* pos) => self->getCObjectPPtr(pos);

    /// <summary>
    /// Opens a document: a file that exists gets a model context whose model has its root
    /// component and one body, none of them read from the file (no geometry); any other path
    /// gives null.
    /// </summary>
    internal static ModelContext_c* moOpenDocument(char* path)
    {
        if (!System.IO.File.Exists(new string(path)))
            return null;
        ModelContext_c* context = (ModelContext_c*)NativeHeap.Alloc((ulong)sizeof(ModelContext_c));
        moModel_c* model = context->model = (moModel_c*)NativeHeap.Alloc((ulong)sizeof(moModel_c));
        model->root = KernelObjects.New<moComponent_c>();
        model->root->model = model;
        model->body = KernelObjects.New<gcBody_w>();
        return context;
    }

    internal static void moCloseDocument(ModelContext_c* context)
    {
        NativeHeap.Free(context->model->root);
        NativeHeap.Free(context->model->body);
        NativeHeap.Free(context->model);
        NativeHeap.Free(context);
    }

    /// <summary>Sets up an empty tessellation.</summary>
    internal static gcTessellation_c* gcTessellation_c__ctor(gcTessellation_c* self) => self;
    /// <summary>Tessellates a body for display: the stand-in has no faces to tessellate.</summary>
    internal static void gcBody_w_tessellate(gcBody_w* body, gcTessellation_c* tessellation) { }
    internal static int gcTessellation_c_getPointCount(gcTessellation_c* tessellation) => 0;
    internal static double* gcTessellation_c_getPoints(gcTessellation_c* tessellation) => null;
    internal static int gcTessellation_c_getIndexCount(gcTessellation_c* tessellation) => 0;
    internal static int* gcTessellation_c_getIndices(gcTessellation_c* tessellation) => null;
    /// <summary>Writes the box (min x, y, z, max x, y, z) of the tessellation: empty, all zero.</summary>
    internal static void gcTessellation_c_getBox(gcTessellation_c* tessellation, double* box)
    {
        for (int i = 0; i < 6; i++)
            box[i] = 0.0;
    }

    /// <summary>
    /// Sweeps a section profile along a path, both given as profile packages, into a body
    /// package. The stand-in builds no geometry: no body, error id 1.
    /// </summary>
    internal static string moSweepFromPackages(moModel_c* model, string sectionPackage, string pathPackage, bool thin, double wallThickness, out int errorID)
    {
        errorID = 1;
        return null;
    }
}

internal static unsafe partial class Module1
{
    internal static void* @new(ulong size) => NativeHeap.Alloc(size);
    internal static void* aray(ulong size) => NativeHeap.Alloc(size);
    internal static void* operatorNew(ulong size) => NativeHeap.Alloc(size);
    internal static void* bqaw(ulong size) => NativeHeap.Alloc(size);
    internal static void* bqaw(int size) => NativeHeap.Alloc((ulong)size);
    internal static void bqck(void* p) => NativeHeap.Free(p);
    internal static void destroyObList(void* p) => NativeHeap.Free(p);
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* p) => dtor(p);
    internal static void aram() { }
    internal static int bqdq(su_CObArray* array) => 0;

    /// <summary>Relief settings of the host's sheet-metal options.</summary>
    internal static int iSettingReliefType = 0;
    internal static double iSettingReliefRatio = 0.5;

    /// <summary>The length unit of a model's document settings: millimetres here.</summary>
    internal static moLengthUnit_e bqlo(void* unitSettings) => moLengthUnit_e.moMILLIMETER;
}

/// <summary>Destructor helper of the native module's unwinding code.</summary>
internal static unsafe class PInvoke
{
    internal delegate void Destructor(void* p);
    internal static void commonCallUnwindDelDtor(Destructor dtor, void* p) => dtor(p);
}

/// <summary>The native heap: zero-filled blocks from the process heap.</summary>
internal static unsafe class NativeHeap
{
    internal static void* Alloc(ulong size)
    {
        // Marshal.AllocHGlobal, like C++ operator new, leaves a new block's contents undefined.
        // This stub zero-fills every byte, so a field read before it is written gives 0 here,
        // where the real allocator gives whatever the memory held. A size of 0 still asks for one
        // byte.
        IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
        for (ulong i = 0; i < size; i++)
            ((byte*)p)[i] = 0;
        return (void*)p;
    }

    internal static void Free(void* p)
    {
        if (p != null)
            Marshal.FreeHGlobal((IntPtr)p);
    }
}

/// <summary>
/// A native list of object pointers: a growable block of pointers. A position is the 1-based
/// index of an entry.
/// </summary>
unsafe partial struct suObList
{
    [StructLayout(LayoutKind.Sequential)]
    struct Items { public CObject** data; public int count; public int capacity; }

    Items* items { get { fixed (suObList* self = &this) return (Items*)self; } }

    internal suObList* construct(int blockSize)
    {
        Items* it = items;
        it->data = null; it->count = 0; it->capacity = 0;
        fixed (suObList* self = &this) return self;
    }
    internal suObList* Construct(int blockSize) => construct(blockSize);

    internal int getCount() => items->count;
    internal int GetCount() => getCount();

    internal __POSITION* getHeadPosition() => items->count > 0 ? (__POSITION*)1 : null;
    internal __POSITION* GetHeadPosition() => getHeadPosition();

    internal __POSITION* getNext(__POSITION* pos) => (long)pos < items->count ? (__POSITION*)((long)pos + 1) : null;
    internal __POSITION* GetNext(__POSITION* pos) => getNext(pos);

    internal CObject** getCObjectPPtr(__POSITION* pos) => items->data + ((long)pos - 1);

    internal void addTail(CObject* obj)
    {
        Items* it = items;
        if (it->count == it->capacity)
        {
            int capacity = Math.Max(8, it->capacity * 2);
            CObject** data = (CObject**)NativeHeap.Alloc((ulong)(capacity * sizeof(CObject*)));
            for (int i = 0; i < it->count; i++)
                data[i] = it->data[i];
            NativeHeap.Free(it->data);
            it->data = data;
            it->capacity = capacity;
        }
        it->data[it->count++] = obj;
    }
    internal CObject** GetAt(__POSITION* pos) => getCObjectPPtr(pos);
}

/// <summary>The same list seen through its base class.</summary>
unsafe partial struct su_CObList
{
    suObList* list { get { fixed (su_CObList* self = &this) return (suObList*)self; } }
    internal int getCount() => list->getCount();
    internal __POSITION* getHeadPosition() => list->getHeadPosition();
    internal __POSITION* getNext(__POSITION* pos) => list->getNext(pos);
    internal CObject** getCObjectPPtr(__POSITION* pos) => list->getCObjectPPtr(pos);
}

internal static unsafe partial class Module1
{
    internal static CObject* bqdr(su_CObArray* array, int index) => null;
    internal static CRuntimeClass* bqys() => null;
    internal static bool bqpm(moPlaneRef_w* a0, moPlaneRef_w* a1) => false;
    /// <summary>Whether a line reference is straight: true for the kernel's line references.</summary>
    internal static bool bqsp(moLineRef_w* line) => line != null && ((CObject*)line)->IsKindOf(RuntimeClasses.Of<moLineRef_w>()) != 0;
    internal static bool bqsq(moCurveRef_w* a0) => false;
    internal static bool bqsr(moPlaneRef_w* a0, moPlaneRef_w* a1) => false;
    internal static bool bqtb(moLineRef_w* a0, moLineRef_w* a1) => false;
    internal static bool bqtk(moLineRef_w* a0, moPlaneRef_w* a1) => false;
    internal static bool bqtl(moLineRef_w* a0, moPlaneRef_w* a1) => false;
    internal static bool bquq(moSurfaceRef_w* a0, moPointRef_w* a1) => false;
    internal static bool brhe(moSolidToSheetMetal_c* self, void* rip) => false;
    internal static bool brhf(moSolidToSheetMetal_c* self, void* rip) => false;
    internal static bool brhg(moSolidToSheetMetal_c* a0, moProfileRef_w* a1) => false;
    internal static char* bqbn(ATL.ObjectMapEntry* entry) => null;
    internal static gcFace_w* bqmj(void* surface) => null;
    internal static gcFace_w* bqml(moSingleFaceRef_w* a0) => null;
    internal static gcFace_w* bqmn(void* surface, int a, int b, long c, long d) => null;
    internal static int PointsParallelToPlanes(moPointRef_w* a0, moPointRef_w* a1, moPlaneRef_w* a2) => default;
    internal static int PointsPerpToPlanes(moPointRef_w* a0, moPointRef_w* a1, moPlaneRef_w* a2) => default;
    /// <summary>
    /// The Win32 SetCurrentDirectoryW changes the process's current directory and returns nonzero
    /// on success. This stub leaves the directory as it is and always returns 0, which a caller
    /// checking the result reads as failure.
    /// </summary>
    internal static int SetCurrentDirectoryW(char* a0) => default;
    internal static int bqct(moRefWrapper_c* a0) => default;
    internal static int bqem(moDetailDefs_c* details) => default;
    internal static int bqgh(moRefWrapper_c* a0, CRuntimeClass* a1) => default;
    internal static int bqna(gcFace_w* a0) => default;
    internal static int bqrw(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqrx(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqry(moSurfaceRef_w* a0) => default;
    internal static int bqss(moRefPlnData_c* a0) => default;
    internal static int bqsy(moPointRef_w* a0, moPointRef_w* a1) => default;
    internal static int bqtv(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqtw(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqtx(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqty(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqtz(moLineRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqug(moPlaneRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bqus(moPointRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bquu(moSurfaceRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bquv(moSurfaceRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int bquw(moSurfaceRef_w* a0, moSurfaceRef_w* a1) => default;
    internal static int brgq(moDetailDefs_c* a0) => default;
    /// <summary>The kind of a material's sheet-metal parameters.</summary>
    internal static int briz(moSMParamsFromMat_c* a0) => a0->paramType;
    internal static long arpz(std.ga* a0) => default;
    internal static long arqa(std.gg* a0) => default;
    internal static long aszk(std.gm* a0) => default;
    internal static long aszl(std.gn* a0) => default;
    internal static long avdn(std.gp* a0) => default;
    internal static long axcq(std.gc* a0) => default;
    /// <summary>The root component of a model.</summary>
    internal static moComponent_c* bqbu(moModel_c* model) => model == null ? null : model->root;
    internal static moConfigurationMgr_c* bqjp(moBaseConfiguration_c* config) => null;
    internal static moDetailDefs_c* bqet(moModel_c* model) => null;
    internal static moModel_c* bqgx(moConfigurationMgr_c* configMgr) => null;
    internal static moRefPlaneSolvingState_e bqng(moRefPlnData_c* a0) => default;
    internal static moRefPlnData_c* bqne(moRefPlane_c* plane) => null;
    internal static moRefPlnData_c* bqst(moConstraintGenRefplaneData_c* self, moRefPlaneGeometry_c** geoms, moRefPlane_c* owner) => null;
    internal static moRefPlnData_c* bqsu(moConstraintDefaultPlaneRefplaneData_c* self, moRefPlaneGeometry_c** geoms, moRefPlane_c* owner) => null;
    internal static moRefPlnData_c* bqsv(moConstraintPTSPlaneRefPlnData_c* self, moRefPlaneGeometry_c** geoms, moRefPlane_c* owner) => null;
    internal static moRefPointData_c* bqve(moRefPoint_c* a0) => null;
    internal static moSheetMetal_c* brhj(moModel_c* a0, double a1, double a2, void* a3) => null;
    internal static moSolidToSheetMetal_c* brgw(moSolidToSheetMetal_c* self, moModel_c* model, moSheetMetal_c* parameters, void* options, double radius, bool flag) => null;
    internal static uint bqcp(moFeature_c* a0, long a1, long a2, long a3, long a4) => default;
    internal static uint bqjs() => default;
    internal static void AfxTryCleanup() { }
    /// <summary>
    /// The C runtime's _atexit_m registers a function to run when the module shuts down. This stub
    /// drops the pointer, so the function is never called.
    /// </summary>
    internal static void _atexit_m(delegate*<void> a0) { }
    internal static void arau() { }
    internal static void arpo(NativeBlock24F* a0) { }
    internal static void arpv(std.StdNativeRecord40* a0, std.ga* a1) { }
    internal static void arpy(std.StdNativeRecord42* a0, std.gg* a1) { }
    internal static void asyu(std.StdNativeRecord4* a0) { }
    internal static void asyw(NativeBlock16D* a0) { }
    internal static void aszh(std.StdNativeRecord43* a0, std.gm* a1) { }
    internal static void aszi(std.StdNativeRecord44* a0, std.gn* a1) { }
    internal static void aszy(std.hd* a0, long a1) { }
    internal static void ataa(std.StdNativeRecord45* a0, std.hi* a1) { }
    internal static void avdk(NativeBlock24C* a0) { }
    internal static void avdm(std.StdNativeRecord41* a0, std.gp* a1) { }
    internal static void awib(NativeBlock24D* a0) { }
    internal static void axcp(std.StdNativeRecord39* a0, std.gc* a1) { }
    internal static void axcw(std.StdNativeRecord1* a0) { }
    internal static void bjmr(NativeBlock24J* a0) { }
    internal static void bjms(NativeBlock24H* self) { }
    internal static void bjms(ulong value) { }
    internal static void bkts(NativeBlock24I* a0) { }
    internal static void bqar(HandleValue* a0) { }
    internal static void bqbr(CMemFile* a0) { }
    internal static void bqcj(su_CObject* a0) { }
    internal static void bqdo(void** a0, ulong a1) { }
    internal static void bqdt(su_CTime* a0, long a1) { }
    internal static void bqfb(su_CObArray* a0) { }
    internal static void bqgv(CStringArray* a0) { }
    internal static void bqjr() { }
    internal static void bqki(BelnezoDocMan_c* a0) { }
    internal static void bqko(moSolidToSheetMetal_c* a0, int a1) { }
    internal static void bqqa(moRefPlaneGeometry_c* a0, moRefWrapper_c* a1) { }
    internal static void bqvh(moRefPoint_c* a0, moRefPointData_c* a1, int a2) { }
    internal static void brhw(su_CPtrArray* a0) { }
    internal static void brln(gcTessellation_c* a0) { }
    internal static void brni(moRefWrapper_c* a0) { }
    internal static void destructArchiveHelperObject(moArchiveHelperObject_c* a0) { }
    internal static void moReadArchive(su_CArchive* a0, void* a1) { }
    internal static void* bqlu(moModel_c* model) => null;
    internal static void* bqmi(moConstSurfRef_w* surface) => null;
    internal static void* bqmk(moSurfaceRef_w* surface) => null;
    internal static void* bqmw(moRefWrapper_c* wrapper) => null;
    internal static void* bqph(moRefPlaneThruAxisGeom_c* a0, moRefWrapper_c* a1) => null;
    internal static void* bqpi(moRefPlaneMidPlaneGeom_c* a0, moRefWrapper_c* a1, bool a2) => null;
    internal static void* bqpu(moRefPlanePerpendicularGeom_c* a0, moRefWrapper_c* a1) => null;
    internal static void* bqpv(moRefPlaneAngleGeom_c* a0, moRefWrapper_c* a1, double a2, bool a3) => null;
    internal static void* bqqe(moRefPlaneTangentGeom_c* a0, moRefWrapper_c* a1, bool a2) => null;
    internal static void* bqqo(moRefPlaneParallelGeom_c* a0, moRefWrapper_c* a1) => null;
    internal static void* bqqu(moPointRef_w* point) => null;
    internal static void* bqrb(moRefPlaneProjectionGeom_c* a0, moRefWrapper_c* a1, bool a2, bool a3) => null;
    internal static void* bqrc(moRefPlaneCoincidentGeom_c* a0, moRefWrapper_c* a1) => null;
    internal static void* bqrk(moRefPlaneDistanceGeom_c* a0, moRefWrapper_c* a1, double a2, bool a3, int a4) => null;
    internal static void* bqrr(moRefPlaneParallelToScreenGeom_c* a0, moRefWrapper_c* a1, double a2, bool a3, int a4) => null;
    internal static void* bqud(moSurfaceRef_w* surface) => null;
    internal static void* bqxz(moRefWrapper_c* wrapper) => null;
}

internal static unsafe partial class NativeMethods
{
    internal static IxreLor.CorePoint_s gcMassProp_w_getFirstMoments(gcMassProp_c* massProp) => new IxreLor.CorePoint_s();
    internal static double gcMassProp_w_getArea(moMassProp_c* a0) => default;
    internal static double gcMassProp_w_getContourArea(moMassProp_c* a0) => default;
    internal static double gcMassProp_w_getVolume(moMassProp_c* a0) => default;
    internal static gcCurve_w* gcEdge_w_getCurve(gcEdge_w* edge, void* component) => null;
    internal static gcSurface_w* gcFace_w_getSurface(gcFace_w* a0) => null;
    internal static int gcAcisProceduralCurve_c__getTypeStaticAll() => default;
    internal static int gcBlendSurface_c__getTypeStaticAll() => default;
    internal static gcBodyType gcBody_w_getSubType(gcBody_w* a0) => gcBodyType.gcInvalidType;
    internal static int gcCircle_c__getTypeStaticAll() => default;
    internal static int gcCone_c__getTypeStaticAll() => default;
    internal static int gcCurve_w_getType(gcCurve_w* a0) => default;
    internal static int gcCylinder_c__getTypeStaticAll() => default;
    internal static int gcEllipse_c__getTypeStaticAll() => default;
    internal static int gcExtruSurface_c__getTypeStaticAll() => default;
    internal static int gcForeignSurface_c__getTypeStaticAll() => default;
    internal static int gcIntCurve_c__getTypeStaticAll() => default;
    internal static int gcLine_c__getTypeStaticAll() => default;
    internal static int gcOffsetSurface_c__getTypeStaticAll() => default;
    internal static int gcParabola_c__getTypeStaticAll() => default;
    internal static int gcPlane_c__getTypeStaticAll() => default;
    internal static int gcRevolvedSurface_c__getTypeStaticAll() => default;
    internal static int gcSphere_c__getTypeStaticAll() => default;
    internal static int gcSplineCurve_c__getTypeStaticAll() => default;
    internal static int gcSplineSurface_c__getTypeStaticAll() => default;
    internal static int gcSurfParametricCurve_c__getTypeStaticAll() => default;
    internal static int gcSurface_w_getType(gcSurface_w* a0) => default;
    internal static int gcTorus_c__getTypeStaticAll() => default;
    internal static int gcTrimmedCurve_c__getTypeStaticAll() => default;
    internal static int gcUnknownCurve_c__getTypeStaticAll() => default;
    internal static int gcUnknownSurface_c__getTypeStaticAll() => default;
    internal static moCompEdge_c* moCompEdge_c__ctor_gcEdge_moComponent(moCompEdge_c* a0, gcEdge_w* a1, moComponent_c* a2, int a3) => null;
    internal static moCompFace_c* moCompFace_c__ctor_gcFace_moComponent(moCompFace_c* a0, gcFace_w* a1, moComponent_c* a2, int a3) => null;
    internal static moMassProp_c* moMassProp_c__ctor(moMassProp_c* self, void* owner) => null;
    internal static void Start() { }
    internal static void Stop() { }
    internal static void gcBody_w_getMassProp(gcBody_w* body, gcMassProp_c* massProp, double density, double accuracy, void* transform, void* component) { }
    internal static void* ConfigData() => null;
}

internal static unsafe partial class NativeCore
{
    internal static CRuntimeClass* FirstRefType() => null;
    internal static CRuntimeClass* FourthRefType() => null;
    internal static CRuntimeClass* SecondRefType() => null;
    internal static CRuntimeClass* ThirdRefType() => null;
    internal static int CompareRefType(CObject* obj, CRuntimeClass* type) => default;
}

// Members of native kernel classes called through pointers; no kernel work.
unsafe partial struct suFileStorage
{
    internal su_CArchive* GetArchive() => null;
}

/// <summary>
/// A kernel object keeps its run-time class in its first word (KernelObjects.New writes it), so
/// IsKindOf answers for the objects this stand-in hands out; it matches the exact class only.
/// </summary>
public unsafe partial struct CObject
{
    /// <summary>
    /// MFC's GetRuntimeClass is a virtual call that each class answers for itself. This stub reads
    /// the class pointer straight from the object's first word, so its answer is a class record
    /// only for blocks made by KernelObjects.New; for any other block it returns whatever that word
    /// holds.
    /// </summary>
    internal CRuntimeClass* GetRuntimeClass() { fixed (CObject* self = &this) return *(CRuntimeClass**)self; }
    /// <summary>
    /// MFC's IsKindOf also returns nonzero when the object's class derives from the given one,
    /// because it walks the base-class chain. This stub compares the two record addresses only, and
    /// a null class gives 0.
    /// </summary>
    internal int IsKindOf(CRuntimeClass* type) => type != null && GetRuntimeClass() == type ? 1 : 0;
    internal string getClassName() => RuntimeClasses.NameOf(GetRuntimeClass());
}

/// <summary>The kernel's run-time class records: one zero-filled record per class name.</summary>
internal static unsafe class RuntimeClasses
{
    static readonly System.Collections.Generic.Dictionary<string, IntPtr> byName = new System.Collections.Generic.Dictionary<string, IntPtr>();

    internal static CRuntimeClass* Of(string name)
    {
        lock (byName)
        {
            if (!byName.TryGetValue(name, out IntPtr record))
                byName[name] = record = (IntPtr)NativeHeap.Alloc(16);
            return (CRuntimeClass*)record;
        }
    }

    internal static CRuntimeClass* Of<T>() where T : unmanaged => Of(typeof(T).Name);

    internal static string NameOf(CRuntimeClass* type)
    {
        lock (byName)
            foreach (var entry in byName)
                if (entry.Value == (IntPtr)type)
                    return entry.Key;
        return null;
    }
}

/// <summary>
/// Allocates kernel objects (references to model geometry and the like) the way the kernel does:
/// zero-filled, with the class recorded in the first word. The stand-in never fills in geometry.
/// </summary>
public static unsafe class KernelObjects
{
    public static T* New<T>() where T : unmanaged
    {
        void* p = NativeHeap.Alloc((ulong)Math.Max(sizeof(T), 16));
        *(CRuntimeClass**)p = RuntimeClasses.Of<T>();
        return (T*)p;
    }

    public static void Delete(void* p) => NativeHeap.Free(p);
}

public unsafe partial struct ModelContext_c
{
    internal moModel_c* model;
    internal moModel_c* getModel() => model;
    internal su_CArchive* Archive => null;
    internal void releaseNode() { }
    internal void releaseStream() { }
}

public unsafe partial struct mgUnitVector_c
{
    internal double i, j, k;
}

public unsafe partial struct moBaseConfiguration_c
{
    internal int isActive() => 0;
    internal int isDerived() => 0;
    internal char* getName() => null;
}

public unsafe partial struct moComponent_c
{
    internal moModel_c* model;
    internal moModel_c* getModel() => model;
}

public unsafe partial struct moConfigurationMgr_c
{
    internal void getConfigs(suObList* list, IncludeConfigTypes_e types, int flag) { }
}

public unsafe partial struct moDisplayDim_c
{
    internal moDisplayData_c* GetDisplayData(int index) => null;
    internal char* getName() => null;
}

public unsafe partial struct moDisplayData_c
{
    long nativeData;
    internal double GetDimValue(int which) => 0.0;
    internal void NotifyDimensionChanged(double value, int a, int b, void* c, bool d) { }
}

public unsafe partial struct moHem_c
{
    internal moHemData_c* getMoData() => null;
}

public unsafe partial struct moHemData_c
{
    public enum eHemEdgeSelErrorCode { EAdvEdgeFlange,ECrossBreak,EMultipleBodiesEdgeSel,ENonPlanarFaceSel,ENonSMBody,ENonTangentEdgeSel,EOnBend,EOnChamfer,ESurfBody,ETangentEdgeOtherSideSel, }
}

/// <summary>A sphere feature: it keeps the radius it is given.</summary>
public unsafe partial struct moSphere_c
{
    internal moSphere_c* Construct() { nativeData = 0; fixed (moSphere_c* self = &this) return self; }
    internal double GetRadius() => BitConverter.Int64BitsToDouble(nativeData);
    internal void SetRadius(double radius) { nativeData = BitConverter.DoubleToInt64Bits(radius); }
}

public unsafe partial struct moRefWrapper_c
{
    internal static sbyte isMissing(moRefWrapper_c* wrapper) => 0;
}

public unsafe partial struct moModel_c
{
    long nativeData;
    /// <summary>The model at the top of the assembly tree: a stand-in model has no parent.</summary>
    internal moModel_c* getTopLevelModel() { fixed (moModel_c* self = &this) return self; }
    internal void getFeatures(suObList* list) { }
    internal moComponent_c* root;
    internal gcBody_w* body;
    internal void getBodies(suObList* list) { if (body != null) list->addTail((CObject*)body); }
    internal void rebuild() { }
}

/// <summary>The kernel's allocator for CObject-based objects.</summary>
internal static unsafe class MyCObjectWrapper
{
    internal static void* New(ulong size) => NativeHeap.Alloc(size);
    internal static void Delete(void* p) => NativeHeap.Free(p);
}

/// <summary>Geometry queries of the kernel's C interface.</summary>
internal static unsafe partial class CInterface
{
    internal static bool moIsPointOnLine(moLineRef_w* line, moPointRef_w* point) => false;
    internal static bool moIsPointOnPlane(moPlaneRef_w* plane, moPointRef_w* point) => false;
    internal static bool moArePointsCollinear(moPointRef_w* p0, moPointRef_w* p1, moPointRef_w* p2) => false;
}

internal static unsafe partial class CInterface
{
    internal static bool moIsConeSurface(moSurfaceRef_w* surface) => false;
    internal static bool moIsCylinderSurface(moSurfaceRef_w* surface) => false;
    internal static bool moIsLineOnAxis(moLineRef_w* line, moSurfaceRef_w* surface) => false;
    internal static bool moIsLineInsideSurface(moLineRef_w* line, moSurfaceRef_w* surface) => false;
    internal static bool moIsPointOnAxis(moPointRef_w* point, moSurfaceRef_w* surface) => false;
    internal static bool moIsPointInsideSurface(moPointRef_w* point, moSurfaceRef_w* surface) => false;
    internal static bool moIsPointOnCurveAxis(moPointRef_w* point, moCurveRef_w* curve) => false;
    internal static bool moAreLinesCoplanar(moLineRef_w* line0, moLineRef_w* line1) => false;
    internal static bool moAreLinesCollinear(moLineRef_w* line0, moLineRef_w* line1) => false;
}

/// <summary>Kinds of body the kernel knows.</summary>
public enum gcBodyType { gcGeneralType,gcInvalidType,gcMinimumType,gcSheetType,gcSolidType,gcWireType, }

internal static unsafe partial class Module1
{
    internal static void delete(void* p, ulong size) => NativeHeap.Free(p);
}

/// <summary>Releases a kernel status object.</summary>
internal static unsafe class StatusWrapperWrapper
{
    internal static void earlyReturn(utStatus_c* status) { }
    internal static void delete(utStatus_c* status) => MyCObjectWrapper.Delete(status);
}

/// <summary>Sheet-metal bookkeeping of the kernel: refreshes data cached on a sheet-metal feature.</summary>
internal static unsafe class SMProcessingAide_c
{
    internal static void UpdateReferencedData(moSheetMetal_c* sheetMetal) { }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>Makes a copy of a feature in a model through the archive (no kernel work here).</summary>
    internal static void moSerializedCopy(moFeature_c* feature, moModel_c* model) { }
    /// <summary>Writes bytes to the host's journal file (no journal is kept here).</summary>
    internal static void moJournalOut(byte* data, int length) { }
    /// <summary>Fills a list with the edges of a face's loops (no topology here).</summary>
    internal static void moGetFaceLoopEdges(moRefWrapper_c* face, suObList* edges) { }
    /// <summary>Crash points of the host's test builds: location to crash type (none here).</summary>
    internal static System.Collections.Generic.IDictionary<string, string> suCrash_getCrashPoints() => new System.Collections.Generic.SortedDictionary<string, string>();
    internal static void suCrash_setCrashPoints(System.Collections.Generic.IDictionary<string, string> crashes) { }
}

internal static unsafe partial class CInterface
{
    internal static bool moIsOnMeshBody(moRefWrapper_c* reference) => false;
}

public unsafe partial struct ModelContext_c
{
    internal int attachNode(char* node) => 0;
    internal int attachStream(char* stream) => 0;
}

public unsafe partial struct moFeature_c
{
    internal moModel_c* getModel() => null;
}

public unsafe partial struct moHemData_c
{
    internal void setMiterGap(double gap) { }
    internal void setReverseDirection(bool reverse) { }
}

/// <summary>A convert-to-sheet-metal feature: it keeps the parameters it is given.</summary>
public unsafe partial struct moSolidToSheetMetal_c
{
    double thickness, radius, ripGap, ripOverlapRatio, autoReliefRatio;
    bool reverseThickness;
    int autoReliefType;
    internal double getThickness() => thickness;
    internal void setThickness(double value) { thickness = value; }
    internal double getDefaultRadius() => radius;
    internal void setDefaultRadius(double value) { radius = value; }
    internal bool getReverseThickness() => reverseThickness;
    internal void setReverseThickness(bool reverse) { reverseThickness = reverse; }
    internal double getRipGap() => ripGap;
    internal void setRipGap(double gap) { ripGap = gap; }
    internal double getRipOverlapRatio() => ripOverlapRatio;
    internal void setRipOverlapRatio(double ratio) { ripOverlapRatio = ratio; }
    internal int getAutoReliefType() => autoReliefType;
    internal void setAutoRelief(int type, double ratio) { autoReliefType = type; autoReliefRatio = ratio; }
    internal double getAutoReliefRatio() => autoReliefRatio;
}

public unsafe partial struct moConcept_c
{
    internal char* getName() => null;
}

/// <summary>
/// A native array of pointers (data pointer and count at the start of the block).
/// </summary>
public unsafe partial struct suPtrArray
{
    struct Items { public void** data; public int count; }

    public int Count { get { fixed (suPtrArray* self = &this) return ((Items*)self)->count; } }

    public void* getAt(int index) { fixed (suPtrArray* self = &this) return ((Items*)self)->data[index]; }
}

/// <summary>
/// The entity types a selection accepts; a block the host fills in for a selection factory.
/// </summary>
public unsafe partial struct uoSelectType_c
{
    public static uoSelectType_c* New() => (uoSelectType_c*)NativeHeap.Alloc((ulong)sizeof(uoSelectType_c));

    public static void Delete(uoSelectType_c* selectTypes) => NativeHeap.Free(selectTypes);
}

/// <summary>
/// A material's sheet-metal parameters. The stand-in keeps their kind (0 gauge table, 1 bend
/// table, 2 bend calculation table, 3 thickness ranges); the table and the ranges are the
/// kernel's to keep.
/// </summary>
public unsafe partial struct moSMParamsFromMat_c
{
    internal int paramType;
}

internal static unsafe partial class NativeMethods
{
    internal static moSMParamsFromMat_c* moSMParamsFromMat_new(int paramType, string tableName)
    {
        moSMParamsFromMat_c* p = KernelObjects.New<moSMParamsFromMat_c>();
        p->paramType = paramType;
        return p;
    }

    internal static void moSMParamsFromMat_addThicknessRange(moSMParamsFromMat_c* p, int fromOp, double fromVal, int toOp, double toVal, int unit, int devMethod, double devVal) { }

    internal static void moSMParamsFromMat_delete(moSMParamsFromMat_c* p) => KernelObjects.Delete(p);
}
