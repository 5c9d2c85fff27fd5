internal unsafe partial class Module1
{
    /// <summary>
    /// Placement form of new: it allocates nothing and returns the caller's buffer unchanged, so
    /// size and the tag argument are ignored and the caller stays responsible for that memory.
    /// </summary>
    internal static void* @new(ulong size, void* where, q.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Same as the tagged placement overload: `where` comes back as is and `size` is not checked
    /// against the buffer.
    /// </summary>
    internal static void* @new(ulong size, void* where)
    {
        return where;
    }

    /// <summary>
    /// Maps a Win32 error code to an HRESULT. Zero and any value whose sign bit is set pass through
    /// untouched. Any positive code keeps its low 16 bits and is OR-ed with 0x80070000, so 5
    /// becomes 0x80070005. CriticalSectionInit repeats this mapping inline.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        // The signed cast makes codes at or above 0x80000000 count as already-formed HRESULTs
        // rather than Win32 codes.
        if ((int)x <= 0)
        {
            result = x;
        }
        else
        {
            result = x & 65535u | 2147942400u;
        }
        return (int)result;
    }

    /// <summary>
    /// Forwards to the wide-character GetTextMetricsW and returns its result as is.
    /// </summary>
    internal static int GetTextMetrics(HDC__* hdc, tagTEXTMETRICW* lptm)
    {
        return GetTextMetricsW(hdc, lptm);
    }

    /// <summary>
    /// Forwards to the wide-character SendMessageW; the message result is returned without
    /// interpretation.
    /// </summary>
    internal static long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Checked 32-bit multiply returning an HRESULT-style int: 0 on success with the product
    /// stored, or a fixed negative code on overflow with *piResult left untouched.
    /// </summary>
    internal static int MultiplyUInt32(uint* piResult, uint iLeft, uint iRight)
    {
        // Widening both operands to 64 bits first means the true product is always representable,
        // so the overflow test below is exact.
        ulong product = (ulong)iLeft * (ulong)iRight;
        // Example: 65536 * 65536 = 4294967296, one past uint.MaxValue, so this branch is taken and
        // nothing is written.
        if (product > 4294967295ul)
        {
            return -2147024362;
        }
        *piResult = (uint)product;
        return 0;
    }

    /// <summary>
    /// Each Construct* helper in this run returns `self` without writing to it, and `name` is
    /// ignored, so the object keeps whatever bytes its storage already held.
    /// </summary>
    internal static ATL.dj* ConstructDj(ATL.dj* self, char* name)
    {
        return self;
    }

    internal static ATL.dl* ConstructDl(ATL.dl* self, char* name)
    {
        return self;
    }

    internal static ATL.dn* ConstructDn(ATL.dn* self, char* name)
    {
        return self;
    }

    internal static ATL.dq* ConstructDq(ATL.dq* self, char* name)
    {
        return self;
    }

    internal static ATL.ds* ConstructDs(ATL.ds* self, char* name)
    {
        return self;
    }

    internal static ATL.du* ConstructDu(ATL.du* self, char* name)
    {
        return self;
    }

    internal static ATL.dw* ConstructDw(ATL.dw* self, char* name)
    {
        return self;
    }

    internal static ATL.dy* ConstructDy(ATL.dy* self, char* name)
    {
        return self;
    }

    internal static ATL.ea* ConstructEa(ATL.ea* self, char* name)
    {
        return self;
    }

    internal static ATL.ec* ConstructEc(ATL.ec* self, char* name)
    {
        return self;
    }

    internal static ATL.ee* ConstructEe(ATL.ee* self, char* name)
    {
        return self;
    }

    internal static ATL.eg* ConstructEg(ATL.eg* self, char* name)
    {
        return self;
    }

    internal static ATL.ei* ConstructEi(ATL.ei* self, char* name)
    {
        return self;
    }

    internal static ATL.ek* ConstructEk(ATL.ek* self, char* name)
    {
        return self;
    }

    internal static ATL.em* ConstructEm(ATL.em* self, char* name)
    {
        return self;
    }

    internal static ATL.eo* ConstructEo(ATL.eo* self, char* name)
    {
        return self;
    }

    internal static ATL.eq* ConstructEq(ATL.eq* self, char* name)
    {
        return self;
    }

    internal static ATL.es* ConstructEs(ATL.es* self, char* name)
    {
        return self;
    }

    internal static ATL.eu* ConstructEu(ATL.eu* self, char* name)
    {
        return self;
    }

    internal static ATL.ew* ConstructEw(ATL.ew* self, char* name)
    {
        return self;
    }

    internal static ATL.ey* ConstructEy(ATL.ey* self, char* name)
    {
        return self;
    }

    internal static ATL.fa* ConstructFa(ATL.fa* self, char* name)
    {
        return self;
    }

    internal static ATL.fc* ConstructFc(ATL.fc* self, char* name)
    {
        return self;
    }

    /// <summary>
    /// Routes one specific failure code to AfxThrowMemoryException; every other value, including
    /// success codes, is passed to AfxThrowOleException.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal static void CriticalSectionConstruct(ATL.CComCriticalSection* self)
    {
    }

    /// <summary>
    /// Initializes the critical section stored at `self` by passing it to ith with two zero
    /// arguments. Returns 0 when ith reports success. Otherwise it returns the thread's last error
    /// converted to an HRESULT.
    /// </summary>
    internal static int CriticalSectionInit(ATL.CComCriticalSection* self)
    {
        uint error;
        int hr = 0;
        // A zero return from ith is treated as failure; GetLastError must be read right away,
        // before any other call can overwrite it.
        if (ith((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
        {
            error = GetLastError();
            uint converted;
            // Same conversion as HRESULT_FROM_WIN32: codes that are zero or already negative are
            // kept, positive ones gain the 0x80070000 prefix.
            if ((int)error <= 0)
            {
                converted = error;
            }
            else
            {
                converted = error & 65535u | 2147942400u;
            }
            hr = (int)converted;
        }
        return hr;
    }

    /// <summary>
    /// Deletes the critical section and always returns 0. It must only follow a successful
    /// CriticalSectionInit on the same object.
    /// </summary>
    internal static int CriticalSectionTerm(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }

    /// <summary>
    /// Duplicates the BSTR held in the first field of the CComBSTR. The caller owns the returned
    /// string and must free it with SysFreeString.
    /// </summary>
    internal static char* BStrCopy(ATL.CComBSTR* self)
    {
        char* bstr = *(char**)self;
        // A null BSTR yields null without allocating, so callers must handle a null result from a
        // non-failing copy.
        if (bstr == null)
        {
            return null;
        }
        // The copy works by byte length, not by a terminator, so embedded null characters and odd
        // byte counts survive intact.
        uint length = SysStringByteLen(bstr);
        return SysAllocStringByteLen((sbyte*)bstr, length);
    }

    /// <summary>
    /// Only a null pointer counts as empty; an allocated zero-length string returns false.
    /// </summary>
    internal static bool BStrIsEmpty(ATL.CComBSTR* self)
    {
        return *(char**)self == null;
    }

    /// <summary>
    /// Frees the BSTR pointed to by the first field; the pointer itself is not changed here.
    /// </summary>
    internal static void BStrFree(ATL.CComBSTR* self)
    {
        SysFreeString(*(char**)self);
    }

    /// <summary>
    /// Copies `pSrc` into the variant through VariantCopy and returns its HRESULT unchanged.
    /// </summary>
    internal static int VariantCopyFrom(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }

    /// <summary>
    /// Stores the manager pointer into the first pointer-sized field of the nil-string data; no
    /// reference counting is done.
    /// </summary>
    internal static void NilStringDataSetManager(ATL.CNilStringData* self, ATL.IAtlStringMgr* pMgr)
    {
        *(ATL.IAtlStringMgr**)self = pMgr;
    }

    /// <summary>
    /// Copies the 64-bit span value and returns `self`, so assignments can be chained.
    /// </summary>
    internal static ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* self, ATL.CFileTimeSpan* span)
    {
        *(long*)self = *(long*)span;
        return self;
    }

    /// <summary>
    /// Reinterprets the CRect as a tagRECT in place, which relies on the two sharing one layout; no
    /// copy is made.
    /// </summary>
    internal static tagRECT* RectAsTagRect(CRect* self)
    {
        return (tagRECT*)self;
    }

    internal static void RectSetEmpty(CRect* self)
    {
        SetRectEmpty((tagRECT*)self);
    }

    /// <summary>
    /// Always reports 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Returns `self` without copying anything from `dcSrc`.
    /// </summary>
    internal static CDumpContext* DumpContextAssign(CDumpContext* self, CDumpContext* dcSrc)
    {
        return self;
    }

    /// <summary>
    /// Move-assignment of a handle: the source is cleared and its value stored into `self`.
    /// </summary>
    internal static ATL.CHandle* HandleAssign(ATL.CHandle* self, ATL.CHandle* h)
    {
        // The value is read before the source is cleared, so when `self` and `h` are the same
        // object the handle ends up stored back into it.
        void* handle = *(void**)h;
        *(void**)h = null;
        *(void**)self = handle;
        return self;
    }

    /// <summary>
    /// Overwrites the stored handle with `h`; the previous value is not closed here.
    /// </summary>
    internal static void HandleAttach(ATL.CHandle* self, void* h)
    {
        *(void**)self = h;
    }

    /// <summary>
    /// Hands the handle to the caller and clears the field, so the CHandle no longer holds it; the
    /// caller becomes responsible for closing the returned value.
    /// </summary>
    internal static void* HandleDetach(ATL.CHandle* self)
    {
        void* handle = *(void**)self;
        *(void**)self = null;
        return handle;
    }

    internal static ATL.CAtlReleaseManagedClassFactories* ReleaseFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    /// <summary>
    /// Registers fug to run at process exit through _atexit_m.
    /// </summary>
    internal static void RegisterReleaseFactories()
    {
        _atexit_m(&fug);
    }

    internal static ATL.IAtlStringMgr* StringMgrAsInterface(ATL.CAtlStringMgr* self)
    {
        return (ATL.IAtlStringMgr*)self;
    }

    /// <summary>
    /// Running fuo during construction makes string-manager setup happen whenever this static
    /// initializer object is built.
    /// </summary>
    internal static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* StringMgrInitializerConstruct(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
        fuo();
        return self;
    }

    internal static void* StringMgrInitializerAddress(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* self)
    {
        return (void*)self;
    }

    /// <summary>
    /// Runs the same fuo setup as the initializer's constructor, without needing an object.
    /// </summary>
    internal static void StringMgrInitialize()
    {
        fuo();
    }

    /// <summary>
    /// Passes the raw font handle to itr and treats the returned pointer as a CFont; no ownership
    /// is transferred.
    /// </summary>
    internal static CFont* FontFromHandle(HFONT__* hFont)
    {
        return (CFont*)itr((void*)hFont);
    }

    /// <summary>
    /// Frees the BSTR stored in the first field of the stringdispid entry.
    /// </summary>
    internal static void StringDispIdFree(ATL.CComTypeInfoHolder.stringdispid* self)
    {
        SysFreeString(*(char**)self);
    }

    internal static std.io* IoAssign(std.io* self, std.io* other)
    {
        return self;
    }

    internal static void ExceptionPtrDestroy(std.exception_ptr* self)
    {
        __ExceptionPtrDestroy((void*)self);
    }

    /// <summary>
    /// Forwards to the single-argument new; unlike AllocateAligned there is no zero-size or
    /// large-block special case.
    /// </summary>
    internal static void* AllocateBytes(ulong _Bytes)
    {
        return @new(_Bytes);
    }

    internal static void ContainerBaseOrphanAll(std._Container_base0* self)
    {
    }

    internal static void IteratorBaseAdopt(std._Iterator_base0* self, void* container)
    {
    }

    /// <summary>
    /// Always returns null, so no container link is recorded for this iterator base.
    /// </summary>
    internal static std._Container_base0* IteratorBaseGetContainer(std._Iterator_base0* self)
    {
        return null;
    }

    /// <summary>
    /// Copies only the first pointer field from `_Right`, and returns `self` for chaining.
    /// </summary>
    internal static std._Iterator_base12* IteratorBaseAssign(std._Iterator_base12* self, std._Iterator_base12* _Right)
    {
        *(void**)self = *(void**)_Right;
        return self;
    }

    internal static std._Fake_proxy_ptr_impl* FakeProxyConstruct(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    internal static void FakeProxyRelease(std._Fake_proxy_ptr_impl* self)
    {
    }

    /// <summary>
    /// Clears the first byte of the DPI helper object to zero.
    /// </summary>
    internal static void DpiHelperResetFlag(CDPIHelper_c* self)
    {
        *(sbyte*)self = 0;
    }

    /// <summary>
    /// The dialog-item map is handled as the tree it wraps; TreeDestroy does the work.
    /// </summary>
    internal static void DlgItemMapDestroy(std.ji* self)
    {
        TreeDestroy((std.jx*)self);
    }

    /// <summary>
    /// Lazily creates the process-wide DPI helper, caching it in awb so later calls return the same
    /// object. A 128-byte block is allocated and built by fxi. If fxi throws, the finally block
    /// frees the block and the exception propagates with awb still null.
    /// </summary>
    internal static CDPIHelper_c* GetDpiHelper()
    {
        if (awb == null)
        {
            CDPIHelper_c* memory = (CDPIHelper_c*)@new(128ul);
            bool constructed = false;
            CDPIHelper_c* helper;
            try
            {
                // A null allocation leaves the helper null; awb then stays null and the next call
                // tries to create it again.
                if (memory != null)
                {
                    helper = fxi(memory);
                }
                else
                {
                    helper = null;
                }
                // Set only after fxi returns normally, so the finally block frees memory only on
                // the exception path.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory, 128ul);
                }
            }
            awb = helper;
        }
        return awb;
    }

    /// <summary>
    /// Runs fye on the helper and, only when bit 0 of `flags` is set, also frees its 128-byte
    /// block. With flags 0 the object is torn down but its memory is kept. The pointer is returned
    /// in both cases.
    /// </summary>
    internal static void* DpiHelperDelete(CDPIHelper_c* self, uint flags)
    {
        fye(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 128ul);
        }
        return (void*)self;
    }

    /// <summary>
    /// Tool, command and item icon sizes all come from GetIconSize, so they always match.
    /// </summary>
    internal static int GetToolIconSize(CDPIHelper_c* self)
    {
        return GetIconSize(self);
    }

    internal static int GetCommandIconSize(CDPIHelper_c* self)
    {
        return GetIconSize(self);
    }

    internal static void SetUsingMongoButtonsAndMenus(CDPIHelper_c* self, int usingMongoButtonsAndMenus)
    {
    }

    /// <summary>
    /// Converts a point size to a negative logical height using the singleton helper, not `self`. A
    /// negative height in GDI font requests asks for the character height. Example: if fzn returns
    /// 96, 9 points gives -MulDiv(9, 96, 72) = -12.
    /// </summary>
    internal static int PointsToLogicalHeight(CDPIHelper_c* self, int pointSizeIn)
    {
        return -MulDiv(pointSizeIn, fzn(GetDpiHelper()), 72);
    }

    /// <summary>
    /// Returns the cached level in bae. A zero means not computed yet, so gaj runs first. If bae is
    /// still zero afterwards, gaj runs again on the next call.
    /// </summary>
    internal static int GetDpiLevel(CDPIHelper_c* self)
    {
        if (bae == 0)
        {
            gaj(self);
        }
        return bae;
    }

    /// <summary>
    /// Buckets the DPI level into one of three icon sizes.
    /// </summary>
    internal static int GetIconSize(CDPIHelper_c* self)
    {
        int level = GetDpiLevel(self);
        // Every level of 40 or more maps to 40; levels 32 through 39 map to 32; below 32 gives 20.
        // Example: level 36 returns 32.
        if (level >= 40)
        {
            return 40;
        }
        int size;
        if (level < 32)
        {
            size = 20;
        }
        else
        {
            size = 32;
        }
        return size;
    }

    internal static int GetItemIconSize(CDPIHelper_c* self)
    {
        return GetIconSize(self);
    }

    /// <summary>
    /// Constant 20, the same as GetIconSize's smallest bucket, whatever the helper's level.
    /// </summary>
    internal static int GetDefaultIconSize(CDPIHelper_c* self)
    {
        return 20;
    }

    /// <summary>
    /// Default-constructed iterators point at no node; they must be reassigned before being
    /// compared or dereferenced.
    /// </summary>
    internal static std.jl* ListIteratorConstruct(std.jl* self)
    {
        *(void**)self = null;
        return self;
    }

    internal static std.jm* ListConstIteratorConstruct(std.jm* self)
    {
        *(void**)self = null;
        return self;
    }

    internal static void DpiHelperSetValue(CDPIHelper_c* self, int val)
    {
        fzk(self, val);
    }

    /// <summary>
    /// Width and height go through different helpers, fzz with 0 and gaa with 1.
    /// </summary>
    internal static int GetScreenWidth(CDPIHelper_c* self)
    {
        return fzz(self, 0);
    }

    internal static int GetScreenHeight(CDPIHelper_c* self)
    {
        return gaa(self, 1);
    }

    internal static bool IsScreenAtLeast(CDPIHelper_c* self, int cxMin, int cyMin)
    {
        // Both dimensions must meet their minimum; the && skips the height query when the width
        // already falls short.
        return GetScreenWidth(self) >= cxMin && GetScreenHeight(self) >= cyMin;
    }

    /// <summary>
    /// Snaps the value from fzn down to the nearest standard step. Each threshold is the next step
    /// up, so 96–119 → DPI_96, 120–143 → DPI_120, 144–191 → DPI_144, 192–239 → DPI_192, 240 and
    /// above → DPI_240. Example: 130 returns DPI_120.
    /// </summary>
    internal static CDPIHelper_c.enStdDPIS GetStdDpi(CDPIHelper_c* self)
    {
        int dpi = fzn(self);
        if (dpi < 120)
        {
            return CDPIHelper_c.enStdDPIS.DPI_96;
        }
        if (dpi < 144)
        {
            return CDPIHelper_c.enStdDPIS.DPI_120;
        }
        if (dpi < 192)
        {
            return CDPIHelper_c.enStdDPIS.DPI_144;
        }
        if (dpi < 240)
        {
            return CDPIHelper_c.enStdDPIS.DPI_192;
        }
        return CDPIHelper_c.enStdDPIS.DPI_240;
    }

    internal static int GetScaledHeightWithPadding(CDPIHelper_c* self)
    {
        // Adds what fzq returns for 10 to the value of fyk.
        return fzq(self, 10) + fyk(self);
    }

    internal static int GetScaledSpacing(CDPIHelper_c* self)
    {
        return fzq(self, 6);
    }

    /// <summary>
    /// Advances the map iterator in place through gec and returns it, like prefix ++.
    /// </summary>
    internal static std.cv* MapIteratorIncrement(std.cv* self)
    {
        gec((std.da*)self);
        return self;
    }

    internal static std.jn* MapIteratorDeref(std.cv* self)
    {
        // The element pair sits 32 bytes into each 48-byte tree node, so dereferencing adds 32 to
        // the stored node pointer.
        return (std.jn*)(*(byte**)self + 32);
    }

    /// <summary>
    /// Iterators are equal exactly when they hold the same node pointer; the owning tree is not
    /// compared.
    /// </summary>
    internal static bool MapConstIteratorNotEqual(std.jo* self, std.jo* _Right)
    {
        return *(void**)self != *(void**)_Right;
    }

    internal static bool MapConstIteratorEqual(std.jo* self, std.jo* _Right)
    {
        return *(void**)self == *(void**)_Right;
    }

    internal static DPIDlgItem_c** ListIteratorValue(std.jl* self)
    {
        // List nodes are 24 bytes and the stored item pointer sits at offset 16, after the first
        // 16 bytes of each node.
        return (DPIDlgItem_c**)(*(byte**)self + 16);
    }

    internal static bool ListConstIteratorNotEqual(std.jm* self, std.jm* _Right)
    {
        return *(void**)self != *(void**)_Right;
    }

    internal static std.jv* ListUncheckedIteratorConstruct(std.jv* self)
    {
        *(void**)self = null;
        return self;
    }

    /// <summary>
    /// Hands gez the list, the head node stored in its first field, and the value to insert.
    /// </summary>
    internal static void ListPushBack(std.jw* self, DPIDlgItem_c** _Val)
    {
        gez(self, *(std.nx**)self, _Val);
    }

    /// <summary>
    /// The end iterator is the head node itself, stored in the list's first field.
    /// </summary>
    internal static std.jl* ListEnd(std.jw* self, std.jl* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    /// <summary>
    /// Frees all nodes and the head; after this the list must not be used without being rebuilt.
    /// </summary>
    internal static void ListDestroy(std.jw* self)
    {
        ListFreeHead(self);
    }

    internal static std.ji* DlgItemMapAssign(std.ji* self, std.ji* _Right)
    {
        TreeAssign((std.jx*)self, (std.jx*)_Right);
        return self;
    }

    /// <summary>
    /// Looks up the key through gfd and stores the node it returns as the result iterator; compare
    /// it with MapEnd to detect a miss.
    /// </summary>
    internal static std.cv* MapFind(std.jx* self, std.cv* result, void** _Keyval)
    {
        *(std.nz**)result = gfd(self, _Keyval);
        return result;
    }

    /// <summary>
    /// The end iterator is the tree's head node, held in its first field.
    /// </summary>
    internal static std.cv* MapEnd(std.jx* self, std.cv* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    internal static void TreeDestroy(std.jx* self)
    {
        // The tree object serves as both the value and the allocator argument, since they share
        // its storage.
        gfe((std.oa*)self, (std.om*)self);
    }

    internal static bool StringEquals(ATL.fm* str1, char* psz2)
    {
        // itq returns a three-way comparison; only zero means the strings are equal.
        return itq(str1, psz2) == 0;
    }

    /// <summary>
    /// Only the node pointer is stored; the list argument is accepted but not recorded.
    /// </summary>
    internal static std.jl* ListIteratorConstruct(std.jl* self, std.nx* node, std.ny* list)
    {
        *(std.nx**)self = node;
        return self;
    }

    /// <summary>
    /// Only the node pointer is stored; the tree argument is not kept.
    /// </summary>
    internal static std.cv* MapIteratorConstruct(std.cv* self, std.nz* node, std.oa* tree)
    {
        *(std.nz**)self = node;
        return self;
    }

    internal static std.jm* ListConstIteratorConstruct(std.jm* self, std.nx* node, std.ny* list)
    {
        *(std.nx**)self = node;
        return self;
    }

    internal static std.jo* MapConstIteratorConstruct(std.jo* self, std.nz* node, std.oa* tree)
    {
        *(std.nz**)self = node;
        return self;
    }

    internal static std.jn* AddressOfPair(std.jn* _Val)
    {
        return _Val;
    }

    internal static std.jn* MapIteratorArrow(std.cv* self)
    {
        return (std.jn*)(*(byte**)self + 32);
    }

    internal static std.jo* MapConstIteratorIncrement(std.jo* self)
    {
        gec((std.da*)self);
        return self;
    }

    internal static std.da* TreeIteratorConstruct(std.da* self, std.nz* _Pnode, std.oa* _Plist)
    {
        *(std.nz**)self = _Pnode;
        return self;
    }

    internal static bool ListConstIteratorEqual(std.jm* self, std.jm* _Right)
    {
        return *(void**)self == *(void**)_Right;
    }

    internal static DPIDlgItem_c** ListConstIteratorValue(std.jm* self)
    {
        return (DPIDlgItem_c**)(*(byte**)self + 16);
    }

    internal static std.jv* ListUncheckedIteratorConstruct(std.jv* self, std.nx* _Pnode, std.ny* _Plist)
    {
        *(std.nx**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// The remaining nodes are released through gfh before the head, because they are reached from
    /// the head's pointer; the 24-byte head block is freed last.
    /// </summary>
    internal static void ListFreeHead(std.jw* self)
    {
        gfh((std.pe*)self, *(std.nx**)self);
        delete(*(void**)self, 24ul);
    }

    internal static std.oa* TreeGetValue(std.jx* self)
    {
        return (std.oa*)self;
    }

    internal static std.om* TreeGetAllocator(std.jx* self)
    {
        return (std.om*)self;
    }

    internal static std.om* TreeGetAllocatorConst(std.jx* self)
    {
        return (std.om*)self;
    }

    /// <summary>
    /// Copy-assignment of the tree: gei runs on `self` first, then gfm copies from `_Right`.
    /// </summary>
    internal static std.jx* TreeAssign(std.jx* self, std.jx* _Right)
    {
        // Self-assignment returns at once, so gei never runs on the tree that gfm would then read.
        if (self == _Right)
        {
            return self;
        }
        gei(self);
        gfm(self, _Right);
        return self;
    }

    internal static std.om* AllocatorCopy(std.om* self, std.om* _Al)
    {
        return self;
    }

    internal static std.om* AllocatorAssign(std.om* self, std.om* other)
    {
        return self;
    }

    internal static std.jn* MapConstIteratorArrow(std.jo* self)
    {
        return (std.jn*)(*(byte**)self + 32);
    }

    internal static std.pe* ListGetAllocator(std.jw* self)
    {
        return (std.pe*)self;
    }

    /// <summary>
    /// Allocates raw storage for `_Count` 24-byte list nodes without constructing them.
    /// </summary>
    internal static std.nx* ListAllocateNodes(std.pe* self, ulong _Count)
    {
        // The limit is the largest count whose byte total still fits in 64 bits (count * 24 ≤
        // ulong.MaxValue); larger counts go to fwk.
        if (_Count > 768614336404564650ul)
        {
            fwk();
        }
        ulong bytes = _Count * 24ul;
        void* memory;
        // Zero nodes yields null. Blocks of 4096 bytes or more go through ghj, smaller ones
        // through new. Example: 200 nodes = 4800 bytes → ghj; 10 nodes = 240 bytes → new.
        if (bytes == 0ul)
        {
            memory = null;
        }
        else if (bytes >= 4096ul)
        {
            memory = ghj(bytes);
        }
        else
        {
            memory = @new(bytes);
        }
        return (std.nx*)memory;
    }

    internal static std.om* PairGetAllocator(std.pf* self)
    {
        return (std.om*)self;
    }

    internal static std.om* PairGetAllocatorConst(std.pf* self)
    {
        return (std.om*)self;
    }

    internal static std.oo* TreeGetComparer(std.jx* self)
    {
        return (std.oo*)self;
    }

    internal static std.oo* TreeGetComparerConst(std.jx* self)
    {
        return (std.oo*)self;
    }

    /// <summary>
    /// Stores the head node returned by gfq into the tree's first field.
    /// </summary>
    internal static void TreeInitHead(std.jx* self)
    {
        *(std.nz**)self = gfq((std.om*)self);
    }

    internal static std.pe* ListPairAllocator(std.pg* self)
    {
        return (std.pe*)self;
    }

    internal static std.oo* TreePairComparer(std.ph* self)
    {
        return (std.oo*)self;
    }

    internal static std.oo* TreePairComparerConst(std.ph* self)
    {
        return (std.oo*)self;
    }

    internal static void TreeDestroyNodeValue(std.oa* self, std.nz* _Ptr)
    {
    }

    /// <summary>
    /// Checked 64-bit add: returns 0 and stores the sum, or a fixed negative code with *ptResult
    /// untouched.
    /// </summary>
    internal static int AddUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // Testing MaxValue - tLeft < tRight detects overflow without computing the wrapped sum.
        // Example: tLeft = MaxValue - 1 and tRight = 2 fails the check.
        if (ulong.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static int MultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
    {
        // A zero left operand is handled first, both because the product is zero and because the
        // division check below would divide by zero.
        if (tLeft == 0ul)
        {
            *ptResult = 0ul;
            return 0;
        }
        // Example: tLeft = tRight = 2^32 gives MaxValue / 2^32 = 2^32 - 1, which is below 2^32, so
        // the call fails.
        if (ulong.MaxValue / tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft * tRight;
        return 0;
    }

    internal static int AddInt32(int* ptResult, int tLeft, int tRight)
    {
        // Adding as 64-bit values gives the exact sum, so both positive and negative overflow are
        // caught by the range test.
        long sum = (long)tLeft + (long)tRight;
        if (sum > int.MaxValue || sum < int.MinValue)
        {
            return -2147024362;
        }
        *ptResult = (int)sum;
        return 0;
    }

    internal static void ReleaseAtlResource(ATL.nh* self)
    {
        gcz(self);
    }

    /// <summary>
    /// Rounds `n` up to a multiple of `nAlign`, which must be a power of two for the mask to work.
    /// Addition binds tighter than &amp;, so it computes (n + nAlign - 1) &amp; ~(nAlign - 1).
    /// Example: n = 13, nAlign = 8 gives 20 &amp; ~7 = 16.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return n + (int)nAlign - 1 & ~((int)nAlign - 1);
    }

    internal static int AddUInt32(uint* ptResult, uint tLeft, uint tRight)
    {
        // Same overflow test as AddUInt64, on 32-bit values.
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024362;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static std.ps* DlgItemMapInsert(std.ji* self, std.ps* result, std.pr* _Val)
    {
        // ggu fills `result` with the insert outcome; the same pointer is returned.
        ggu((std.jx*)self, result, _Val);
        return result;
    }

    internal static std.ny* ForwardListPtr(std.ny* _Val)
    {
        return _Val;
    }

    internal static std.jn* ForwardPair(std.jn* _Val)
    {
        return _Val;
    }

    internal static void StoreListNodePtr(std.nx** _Obj, std.nx** value)
    {
        *_Obj = *value;
    }

    /// <summary>
    /// Frees exactly one 24-byte node; the size must match what ListAllocateNodes used per node.
    /// </summary>
    internal static void DeallocateListNode(std.pe* _Al, std.nx* _Ptr)
    {
        delete((void*)_Ptr, 24ul);
    }

    internal static std.oa* ForwardTreeVal(std.oa* _Val)
    {
        return _Val;
    }

    internal static std.jx* ForwardTree(std.jx* _Val)
    {
        return _Val;
    }

    internal static void SwapAllocators(std.om* _Left, std.om* _Right)
    {
    }

    internal static ulong ListNodeBytes(ulong _Count)
    {
        // Same per-count limit as ListAllocateNodes, keeping count * 24 from overflowing.
        if (_Count > 768614336404564650ul)
        {
            fwk();
        }
        return _Count * 24ul;
    }

    /// <summary>
    /// Applies the same size split as the node allocators: null for zero bytes, ghj at 4096 bytes
    /// or more, otherwise new.
    /// </summary>
    internal static void* AllocateAligned(ulong _Bytes)
    {
        if (_Bytes == 0ul)
        {
            return null;
        }
        if (_Bytes >= 4096ul)
        {
            return ghj(_Bytes);
        }
        return @new(_Bytes);
    }

    internal static std.ok* AssignOk(std.ok* self, std.ok* other)
    {
        return self;
    }

    internal static std.ol* AssignOl(std.ol* self, std.ol* other)
    {
        return self;
    }

    internal static void ReleaseNodeHolder(std.pw* self)
    {
        ggk((std.qb*)self);
    }

    /// <summary>
    /// Converts by copying the node pointer alone.
    /// </summary>
    internal static std.py* MapIteratorConvert(std.cv* self, std.py* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    /// <summary>
    /// Reports the same count limit that ListAllocateNodes enforces.
    /// </summary>
    internal static ulong ListMaxSize(std.jw* self)
    {
        return 768614336404564650ul;
    }

    internal static std.pe* GetListAllocatorRef(std.pe* self)
    {
        return self;
    }

    internal static std.oa* TreeGetValueConst(std.jx* self)
    {
        return (std.oa*)self;
    }

    internal static std.oo* TreeGetComparerCopy(std.jx* self, std.oo* result)
    {
        // Returns `result` untouched; KeyLess reads no comparer state, so there is nothing to
        // copy.
        return result;
    }

    /// <summary>
    /// Tree counterpart of ListAllocateNodes for 48-byte nodes. The limit keeps count * 48 within
    /// 64 bits, and the zero, 4096-byte and small cases are split the same way.
    /// </summary>
    internal static std.nz* TreeAllocateNodes(std.om* self, ulong _Count)
    {
        if (_Count > 384307168202282325ul)
        {
            fwk();
        }
        ulong bytes = _Count * 48ul;
        void* memory;
        if (bytes == 0ul)
        {
            memory = null;
        }
        else if (bytes >= 4096ul)
        {
            memory = ghj(bytes);
        }
        else
        {
            memory = @new(bytes);
        }
        return (std.nz*)memory;
    }

    internal static std.py* InsertResultIteratorConstruct(std.py* self, std.nz* node, std.oa* tree)
    {
        *(std.nz**)self = node;
        return self;
    }

    internal static std.pe* ListGetAllocatorConst(std.jw* self)
    {
        return (std.pe*)self;
    }

    internal static ulong ListAllocatorMaxSize(std.pe* allocator)
    {
        return 768614336404564650ul;
    }

    internal static std.pe* ListPairAllocatorConst(std.pg* self)
    {
        return (std.pe*)self;
    }

    internal static void** ForwardKeyPtr(void** _Arg)
    {
        return _Arg;
    }

    internal static int* ForwardInt(int* _Arg)
    {
        return _Arg;
    }

    internal static std.pr* ForwardInsertValue(std.pr* _Arg)
    {
        return _Arg;
    }

    internal static DPIDlgItem_c** ForwardDlgItem(DPIDlgItem_c** _Arg)
    {
        return _Arg;
    }

    internal static std.om* ForwardAllocator(std.om* _Arg)
    {
        return _Arg;
    }

    internal static void DeallocateTreeNode(std.om* _Al, std.nz* _Ptr)
    {
        // Frees one 48-byte tree node, matching TreeAllocateNodes' per-node size.
        delete((void*)_Ptr, 48ul);
    }

    internal static std.nx** ForwardListNodePtr(std.nx** _Val)
    {
        return _Val;
    }

    internal static std.nx** MoveListNodePtr(std.nx** _Arg)
    {
        return _Arg;
    }

    internal static void FreeListNode(std.pe* _Al, std.nx* _Ptr)
    {
        delete((void*)_Ptr, 24ul);
    }

    internal static void DestroyListNodePtr(std.nx** _Obj)
    {
    }

    internal static std.oo* ForwardComparer(std.oo* _Arg)
    {
        return _Arg;
    }

    internal static std._Zero_then_variadic_args_t* ForwardZeroArgsTag(std._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static void StoreTreeNodePtr(std.nz** _Obj, std.nz** value)
    {
        *_Obj = *value;
    }

    /// <summary>
    /// Stores the new node pointer and returns the one it replaced.
    /// </summary>
    internal static std.nz* ExchangeTreeNodePtr(std.nz** _Val, std.nz** _New_val)
    {
        std.nz* old = *_Val;
        *_Val = *_New_val;
        return old;
    }

    internal static void FreeTreeNode(std.om* _Al, std.nz* _Ptr)
    {
        delete((void*)_Ptr, 48ul);
    }

    internal static void CopyListNodePtr(std.nx** _Obj, std.nx** value)
    {
        *_Obj = *value;
    }

    internal static DPIDlgItem_c** MoveDlgItem(DPIDlgItem_c** _Val)
    {
        return _Val;
    }

    internal static void DestroyDlgItemPtr(std.pe* allocator, DPIDlgItem_c** _Ptr)
    {
    }

    internal static long MaxInt64()
    {
        return long.MaxValue;
    }

    /// <summary>
    /// Compares the pointed-to values but returns a pointer; on a tie the left operand wins.
    /// </summary>
    internal static ulong* MinUInt64(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static std.oa* MoveTreeVal(std.oa* _Val)
    {
        return _Val;
    }

    internal static ulong TreeNodeBytes(ulong _Count)
    {
        if (_Count > 384307168202282325ul)
        {
            fwk();
        }
        // Same overflow guard as TreeAllocateNodes before computing the byte count.
        return _Count * 48ul;
    }

    internal static void SwapChars(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static bool KeyLess(std.oo* self, void** _Left, void** _Right)
    {
        // Keys are ordered by their numeric address, not by the objects they point to, so map
        // order follows memory layout.
        return (ulong)*_Left < (ulong)*_Right;
    }

    internal static std.om* AllocatorSelect(std.om* self)
    {
        return self;
    }

    internal static void ConstructDlgItemPtr(std.pe* allocator, DPIDlgItem_c** _Ptr, DPIDlgItem_c** value)
    {
        *_Ptr = *value;
    }

    internal static std.oo* MoveComparer(std.oo* _Arg)
    {
        return _Arg;
    }

    internal static std._One_then_variadic_args_t* ForwardOneArgTag(std._One_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The key is the first member of the pair, so its address equals the pair's address.
    /// </summary>
    internal static void** PairKeyAddress(std.jn* _Val)
    {
        return (void**)_Val;
    }

    internal static void DestroyTreeNodePtr(std.nz** _Obj)
    {
    }

    /// <summary>
    /// Delegates to TreeBuyNodeCore.
    /// </summary>
    internal static std.nz* TreeBuyNode(std.jx* self, std.jn* _Val)
    {
        return TreeBuyNodeCore(self, _Val);
    }

    internal static std.nz** ForwardTreeNodePtr(std.nz** _Val)
    {
        return _Val;
    }

    internal static std.nz** MoveTreeNodePtr(std.nz** _Arg)
    {
        return _Arg;
    }

    internal static void DestroyPair(std.om* allocator, std.jn* _Ptr)
    {
    }

    internal static std.nx** AddressOfListNodePtr(std.nx** _Arg)
    {
        return _Arg;
    }

    internal static sbyte* ForwardChar(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static void ReleaseNodeGuard(std.qj* self)
    {
        giw((std.qk*)self);
    }

    /// <summary>
    /// The key sits at offset 0 of the insert value, so the value's address doubles as the key's
    /// address.
    /// </summary>
    internal static void** InsertValueKeyAddress(std.pr* _Val)
    {
        return (void**)_Val;
    }

    internal static void ReleaseNodeGuardAlt(std.qm* self)
    {
        giw((std.qk*)self);
    }

    internal static ulong TreeMaxSize(std.jx* self)
    {
        // Reports the same 48-byte-node limit that TreeAllocateNodes enforces.
        return 384307168202282325ul;
    }

    internal static ulong TreeAllocatorMaxSize(std.om* allocator)
    {
        return 384307168202282325ul;
    }

    internal static std.cv* ForwardMapIterator(std.cv* _Arg)
    {
        return _Arg;
    }

    internal static bool* ForwardBool(bool* _Arg)
    {
        return _Arg;
    }

    internal static std.nz* TreeBuyNodeCore(std.jx* self, std.jn* value)
    {
        // The head node stored in the tree's first field is handed to gjq with the allocator and
        // value to build the new node.
        std.nz* head = *(std.nz**)self;
        return gjq((std.om*)self, head, value);
    }

    /// <summary>
    /// Same exchange as ExchangeTreeNodePtr, but the new value arrives as an untyped pointer and is
    /// read as a node pointer.
    /// </summary>
    internal static std.nz* ExchangeTreeNodePtrRaw(std.nz** _Val, void** _New_val)
    {
        std.nz* old = *_Val;
        *_Val = *(std.nz**)_New_val;
        return old;
    }

    internal static std.nz** AddressOfTreeNodePtr(std.nz** _Arg)
    {
        return _Arg;
    }

    internal static bool* MoveBool(bool* _Arg)
    {
        return _Arg;
    }

    internal static void CopyTreeNodePtr(std.nz** _Obj, std.nz** value)
    {
        *_Obj = *value;
    }

    internal static std.nz** UnfancyTreeNodePtr(std.nz** _Arg)
    {
        return _Arg;
    }

    internal static std.jn* MovePair(std.jn* _Arg)
    {
        return _Arg;
    }

    internal static void** MoveKeyPtr(void** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Lazily creates a 1-byte support helper cached in bve, with the same allocate, construct and
    /// free-on-exception pattern as GetDpiHelper. A null allocation leaves bve null, so a later
    /// call retries.
    /// </summary>
    internal static belnezoSupportHelper_c* GetSupportHelper()
    {
        if (bve == null)
        {
            belnezoSupportHelper_c* memory = (belnezoSupportHelper_c*)@new(1ul);
            bool constructed = false;
            belnezoSupportHelper_c* helper;
            try
            {
                if (memory != null)
                {
                    helper = SupportHelperConstruct(memory);
                }
                else
                {
                    helper = null;
                }
                // Reached only when construction did not throw; the finally block then keeps the
                // allocated block.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory, 1ul);
                }
            }
            bve = helper;
        }
        return bve;
    }

    internal static belnezoSupportHelper_c* SupportHelperConstruct(belnezoSupportHelper_c* self)
    {
        return self;
    }

    internal static void SupportHelperDestroy(belnezoSupportHelper_c* self)
    {
    }

    internal static ATL.IAtlStringMgr* GetStringManager()
    {
        // Returns AfxGetStringManager's manager directly; no reference is added here.
        return AfxGetStringManager();
    }

    /// <summary>
    /// Second placement overload with a different tag type; like the first, it returns `where` and
    /// allocates nothing.
    /// </summary>
    internal static void* @new(ulong size, void* where, ad.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Placement delete does nothing, since placement new allocated nothing.
    /// </summary>
    internal static void delete(void* memory, void* where, ad.__clr_placement_new_t placement)
    {
    }

    internal static char* wcschr(char* _String, char _C)
    {
        // Forwards the wide-string search to lqd and returns its pointer result.
        return lqd(_String, _C);
    }

    /// <summary>
    /// Forwards to GetEnvironmentVariableW; `nSize` is in characters and the return value is passed
    /// back unchanged.
    /// </summary>
    internal static uint GetEnvironmentVariable(char* lpName, char* lpBuffer, uint nSize)
    {
        return GetEnvironmentVariableW(lpName, lpBuffer, nSize);
    }

    /// <summary>
    /// Forwards to CreateDirectoryW; a nonzero return means success.
    /// </summary>
    internal static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        return CreateDirectoryW(lpPathName, lpSecurityAttributes);
    }
}
