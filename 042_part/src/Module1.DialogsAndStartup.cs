/*
 * Gathers low-level helpers for the application's dialogs and startup. These include sized
 * allocation for 16-byte DLLInfo_t and TlbInfo_t arrays and 48-byte string tree nodes, thin
 * forwards to Win32 file, message, cursor and GDI calls, MFC message-map and handler stubs, a
 * lazily built event log manager, AES string encryption, and a reference-counted lock with
 * exit-list setup. The three allocators share one scheme: they check a count bound before
 * multiplying, return null for zero bytes, and choose between ghj and @new at 4096 bytes. Shared
 * static state includes the cached manager dsj, the cursors ezr and ezp, the lock handle flu with
 * its count flv, and the exit list fls, flw and flt. Callers must load the cursors before
 * StaticLinkOnSetCursor, take a lock reference before building an exit list, and keep the key and
 * IV from gEncryptData for gDecryptData.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Permissions;
using System.Text;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Returns its argument unchanged, with no conversion or null check, so the result is exactly
    /// the pointer passed in.
    /// </summary>
    internal static unsafe std.akg* hzd(std.akg* _Val)
    {
        return _Val;
    }

    internal static unsafe DLLInfo_t* hzf(DLLInfo_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.akh* hzi(std.akh* _Val)
    {
        return _Val;
    }

    internal static unsafe TlbInfo_t* hzk(TlbInfo_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.akc* hzo(std.akc* b)
    {
        return b;
    }

    internal static unsafe std.akd* hzq(std.akd* b)
    {
        return b;
    }

    internal static unsafe DLLInfo_t* hzr(DLLInfo_t* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Ignores the allocator argument and runs itm on the element viewed as an ATL.fm, which
    /// destroys whatever sits at the start of the DLLInfo_t. The 16 bytes of element storage are
    /// not released here; freeing them is left to the caller.
    /// </summary>
    internal static unsafe void DestroyDllInfo(std.akc* __unnamed000, DLLInfo_t* _Ptr)
    {
        itm((ATL.fm*)_Ptr);
    }

    internal static unsafe DLLInfo_t* hzt(DLLInfo_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe TlbInfo_t* hzw(TlbInfo_t* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe TlbInfo_t* hzy(TlbInfo_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Destroys the element with itm first and frees its 16 bytes only afterwards, so the
    /// destruction step never touches freed memory. The same pointer is returned in both cases, so
    /// a caller that set bit 0 must not use the result.
    /// </summary>
    internal static unsafe void* DllInfoDelete(DLLInfo_t* b, uint A_0)
    {
        itm((ATL.fm*)b);
        // Only bit 0 of A_0 selects freeing. For example, A_0 = 1 destroys and frees, A_0 = 0 only
        // destroys, and A_0 = 2 also only destroys.
        if ((A_0 & 1) != 0)
            delete(b, (ulong)16);
        return (void*)b;
    }

    internal static unsafe void iad(std.aka* b, DLLInfo_t* A_0, DLLInfo_t* A_1)
    {
    }

    /// <summary>
    /// This maximum element count equals ulong.MaxValue / 16, the same bound that DllInfoAllocate and TlbInfoAllocate
    /// enforce.
    /// </summary>
    internal static unsafe ulong DllInfoVectorMaxSize(std.aka* b)
    {
        return 1152921504606846975UL;
    }

    internal static unsafe void iai(std.akb* b, TlbInfo_t* A_0, TlbInfo_t* A_1)
    {
    }

    /// <summary>
    /// Returns 2^60 − 1, the same bound as DllInfoVectorMaxSize, because TlbInfo_t elements are
    /// also 16 bytes: 18446744073709551615 / 16 = 1152921504606846975.
    /// </summary>
    internal static unsafe ulong TlbInfoVectorMaxSize(std.akb* b)
    {
        return 1152921504606846975UL;
    }

    /// <summary>
    /// Reinterprets the vector pointer itself as the allocator pointer, so the allocator is taken
    /// to sit at offset 0 of the same object. lrl, lrm and lrn apply this same cast to the other
    /// container types.
    /// </summary>
    internal static unsafe std.akc* lrk(std.aka* b)
    {
        return (std.akc*)b;
    }

    /// <summary>
    /// Matches the vector bound, so the size check in DllInfoAllocate agrees with what the
    /// container reports as its limit.
    /// </summary>
    internal static unsafe ulong DllInfoAllocatorMaxSize(std.akc* A_0)
    {
        return 1152921504606846975UL;
    }

    internal static unsafe std.akd* lrl(std.akb* b)
    {
        return (std.akd*)b;
    }

    internal static unsafe ulong TlbInfoAllocatorMaxSize(std.akd* A_0)
    {
        return 1152921504606846975UL;
    }

    internal static unsafe std.akc* lrm(std.ake* b)
    {
        return (std.akc*)b;
    }

    internal static unsafe std.akd* lrn(std.akf* b)
    {
        return (std.akd*)b;
    }

    /// <summary>
    /// Requests exactly *_Count elements and never writes back to *_Count, so callers receive no
    /// extra capacity beyond what they asked for.
    /// </summary>
    internal static unsafe DLLInfo_t* DllInfoAllocateAtLeast(std.akc* _Al, ulong* _Count)
    {
        return DllInfoAllocate(_Al, (ulong)(*(long*)_Count));
    }

    /// <summary>
    /// Dereferences the slot and returns the element pointer stored there. The slot must point to
    /// valid memory, because no null check is made.
    /// </summary>
    internal static unsafe DLLInfo_t* iau(DLLInfo_t** _It)
    {
        return *_It;
    }

    internal static unsafe DLLInfo_t* iaw(DLLInfo_t** _It)
    {
        return *_It;
    }

    internal static unsafe TlbInfo_t* TlbInfoAllocateAtLeast(std.akd* _Al, ulong* _Count)
    {
        return TlbInfoAllocate(_Al, (ulong)(*(long*)_Count));
    }

    internal static unsafe TlbInfo_t* iba(TlbInfo_t** _It)
    {
        return *_It;
    }

    internal static unsafe TlbInfo_t* ibc(TlbInfo_t** _It)
    {
        return *_It;
    }

    /// <summary>
    /// The pointer b is never read; only _Count decides the outcome.
    /// </summary>
    internal static unsafe DLLInfo_t* DllInfoAllocate(std.akc* b, ulong _Count)
    {
        // Counts above 2^60 − 1 go to fwk before any multiplication, because _Count * 16 would
        // wrap around. For example, 2^60 elements times 16 is 2^64, which wraps to 0 and would
        // wrongly take the null path below.
        if (_Count > 1152921504606846975UL)
            fwk();
        // The product is at most 1152921504606846975 * 16 = 18446744073709551600 bytes, so it fits
        // in a ulong once the bound has passed.
        ulong _Count_layout_1 = _Count * (ulong)16;
        // A count of zero gives 0 bytes and returns null without allocating. Otherwise 4096 bytes
        // is the split point: 255 elements need 4080 bytes and use @new, while 256 elements need
        // 4096 bytes and use ghj.
        if (_Count_layout_1 == 0)
            return null;
        else if (_Count_layout_1 >= (ulong)4096) return (DLLInfo_t*)ghj(_Count_layout_1);
        else return (DLLInfo_t*)@new(_Count_layout_1);
    }

    /// <summary>
    /// Same sizing rule as DllInfoAllocate, applied to 16-byte TlbInfo_t elements.
    /// </summary>
    internal static unsafe TlbInfo_t* TlbInfoAllocate(std.akd* b, ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
            fwk();
        ulong _Count_layout_1 = _Count * (ulong)16;
        if (_Count_layout_1 == 0)
            return null;
        else if (_Count_layout_1 >= (ulong)4096) return (TlbInfo_t*)ghj(_Count_layout_1);
        else return (TlbInfo_t*)@new(_Count_layout_1);
    }

    internal static unsafe DLLInfo_t** ibl(DLLInfo_t** _Arg)
    {
        return _Arg;
    }

    internal static unsafe TlbInfo_t** ibo(TlbInfo_t** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the byte size for _Count 16-byte elements after applying the same overflow bound as
    /// DllInfoAllocate.
    /// </summary>
    internal static ulong SixteenByteElementsSize(ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
            fwk();
        // After the check the multiplication cannot wrap. The largest accepted count,
        // 1152921504606846975, gives 18446744073709551600, just under ulong.MaxValue.
        return _Count * (ulong)16;
    }

    internal static unsafe DLLInfo_t* ibs(DLLInfo_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe TlbInfo_t* ibu(TlbInfo_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void delete(
      void* A_0,
      void* A_1,
      o.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Reads the first 8 bytes of the wrapper as the interface pointer. ibx reads the same slot as
    /// an ATL.mw*, and iby returns the slot's address so the pointer can be stored through it.
    /// </summary>
    internal static unsafe ITypeLib* TypeLibPtrGet(ATL.mv* b)
    {
        return (ITypeLib*)*(long*)b;
    }

    internal static unsafe ATL.mw* ibx(ATL.mv* b)
    {
        return (ATL.mw*)*(long*)b;
    }

    internal static unsafe ITypeLib** iby(ATL.mv* b)
    {
        return (ITypeLib**)b;
    }

    /// <summary>
    /// Ignores the size argument and returns _Where unchanged, so the object is constructed into
    /// memory the caller already owns.
    /// </summary>
    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      o.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static unsafe suRegistry_c* icb(suRegistry_c* b)
    {
        return b;
    }

    internal static unsafe void icc(suRegistry_c* b)
    {
    }

    internal static unsafe void icd(suRegistry_c* b)
    {
    }

    internal static unsafe void ice(suRegistry_c* b)
    {
    }

    /// <summary>
    /// Forwards to the wide-character MoveFileW. A nonzero result means success, and on failure the
    /// Win32 error is left for GetLastError.
    /// </summary>
    internal static unsafe int MoveFile(
      char* lpExistingFileName,
      char* lpNewFileName)
    {
        return MoveFileW(lpExistingFileName, lpNewFileName);
    }

    /// <summary>
    /// A nonzero bFailIfExists makes the copy fail when lpNewFileName already exists, and 0 lets
    /// the copy overwrite it.
    /// </summary>
    internal static unsafe int CopyFile(
      char* lpExistingFileName,
      char* lpNewFileName,
      int bFailIfExists)
    {
        return CopyFileW(lpExistingFileName, lpNewFileName, bFailIfExists);
    }

    internal static uint _AtlGetConversionACP()
    {
        return 3U;
    }

    /// <summary>
    /// Code page 3 is the current thread's ANSI code page, matching _AtlGetConversionACP. A length of -1 treats
    /// wcstr as null-terminated, and the terminator is included in the returned count. A zero count
    /// with a non-null buffer returns 0 instead of asking for the required size.
    /// </summary>
    internal static unsafe int _wcstombsz(sbyte* mbstr, char* wcstr, uint count)
    {
        if (count == 0U && mbstr != null)
            return 0;
        // Returns 0 when the conversion fails, so 0 means either a zero-count early exit or an
        // error.
        return WideCharToMultiByte(3U, 0U, wcstr, -1, mbstr, (int)count, null, null);
    }

    /// <summary>
    /// Overwrites the wrapper's first field with the native path pointer; the previous value is
    /// neither read nor released.
    /// </summary>
    internal static unsafe void GraphicsPathSetNativePath(Gdiplus.GraphicsPath* b, Gdiplus.GpPath* nativePathArg)
    {
        *(long*)b = (long)nativePathArg;
    }

    /// <summary>
    /// Runs icx and then icy, in that fixed order, before returning the same object pointer
    /// unchanged.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CImageStaticInitializer* ImageStaticInitializerConstruct(
      ATL.ATLImplementationDetails.CImageStaticInitializer* b)
    {
        icx();
        icy();
        return b;
    }

    internal static unsafe void InitGdiPlusDestroy(ATL.CImage.CInitGDIPlus* b)
    {
        idf(b);
    }

    internal static unsafe CRuntimeClass* idi()
    {
        return jag();
    }

    /// <summary>
    /// The body is empty, so this dialog binds no controls to members during data exchange.
    /// </summary>
    internal static unsafe void ConfirmationDlgDoDataExchange(belnezoConfirmationDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* ConfirmationDlgGetMessageMap(belnezoConfirmationDlg* b)
    {
        return idq();
    }

    /// <summary>
    /// Ignores pDC and returns izl's result for the dialog's window, narrowed to int.
    /// WndOnEraseBkgnd below does the same for any CWnd.
    /// </summary>
    internal static unsafe int ConfirmationDlgOnEraseBkgnd(belnezoConfirmationDlg* b, CDC* pDC)
    {
        return (int)izl((CWnd*)b);
    }

    internal static unsafe int WndOnEraseBkgnd(CWnd* b, CDC* pDC)
    {
        return (int)izl(b);
    }

    internal static unsafe CEventLogManager* GetEventLogManager()
    {
        if (dsj == null)
        {
            CEventLogManager* manager = (CEventLogManager*)@new((ulong)200);
            bool flag = false;
            CEventLogManager* eventLogManagerPtr;
            // The flag is set only after hma returns. If hma throws, the finally block frees the
            // 200 bytes, so a partly constructed manager is never stored in dsj.
            try
            {
                if (manager != null)
                {
                    eventLogManagerPtr = hma(manager);
                    flag = true;
                }
                else
                {
                    eventLogManagerPtr = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                    delete(manager, (ulong)200);
            }
            // Assigned only after construction has finished, so dsj holds either null or a fully
            // built manager.
            dsj = eventLogManagerPtr;
        }
        return dsj;
    }

    /// <summary>
    /// The second GetEventLogManager call returns the same cached pointer as the first, as long as
    /// the first call produced a manager.
    /// </summary>
    internal static unsafe int sendSWFeedbackNoUi(int bIsInternal)
    {
        if (hmi(GetEventLogManager()) != 0)
            hmh(GetEventLogManager(), bIsInternal);
        // Returns 1 whether or not hmi allowed hmh to run, so the result does not show whether
        // anything was sent.
        return 1;
    }

    internal static unsafe AFX_MSGMAP* BrasaNoGetMessageMap(CBrasaNo* b)
    {
        return ieb();
    }

    /// <summary>
    /// Passes the object as a CWinApp to jan; no CBrasaNo-specific work happens here.
    /// </summary>
    internal static unsafe void iee(CBrasaNo* b)
    {
        jan((CWinApp*)b);
    }

    internal static unsafe uint iek(CWinApp* b)
    {
        return 5000U;
    }

    internal static unsafe void* iel(CWinApp* b) => (void*)null;

    internal static unsafe uint iem(CWinApp* b) => 0;

    /// <summary>
    /// Forwards to DispatchMessageW and returns the window procedure's result.
    /// </summary>
    internal static unsafe long DispatchMessage(tagMSG* lpMsg) => DispatchMessageW(lpMsg);

    /// <summary>
    /// Per Win32, the result is 0 when WM_QUIT is retrieved and −1 on error, so a loop that only
    /// tests for nonzero would keep running after an error.
    /// </summary>
    internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax) => GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);

    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      g.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Ignores point and returns izl's result, so the hit-test outcome depends only on the window.
    /// </summary>
    internal static unsafe long WndOnNcHitTest(CWnd* b, CPoint point)
    {
        return izl(b);
    }

    /// <summary>
    /// Forwards the text, caption and style flags unchanged to jaq and returns its result.
    /// </summary>
    internal static unsafe int WndMessageBox(
      CWnd* b,
      char* lpszText,
      char* lpszCaption,
      uint nType)
    {
        return jaq(b, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// The new GDI pen handle goes to izn, which attaches it to the CPen; izn's result is returned.
    /// </summary>
    internal static unsafe int PenCreate(CPen* b, int nPenStyle, int nWidth, uint crColor)
    {
        return izn((CGdiObject*)b, (void*)CreatePen(nPenStyle, nWidth, crColor));
    }

    internal static unsafe void delete(
      void* A_0,
      void* A_1,
      i.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Same pattern as PenCreate, using a solid brush handle from CreateSolidBrush.
    /// </summary>
    internal static unsafe int BrushCreateSolid(CBrush* b, uint crColor)
    {
        return izn((CGdiObject*)b, (void*)CreateSolidBrush(crColor));
    }

    /// <summary>
    /// OffsetRect shifts all four edges in place. For example, (10,10)-(20,20) moved by (5,−3)
    /// becomes (15,7)-(25,17).
    /// </summary>
    internal static unsafe void RectOffset(CRect* b, int x, int y)
    {
        OffsetRect((tagRECT*)b, x, y);
    }

    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      i.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Forwards to MessageBoxW and returns the ID of the button that was pressed, or 0 on failure.
    /// </summary>
    internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType) => MessageBoxW(hWnd, lpText, lpCaption, uType);

    internal static unsafe CRuntimeClass* ifv() => jag();

    internal static unsafe void WaitDlgDoDataExchange(CBrasaNoWaitDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* WaitDlgGetMessageMap(CBrasaNoWaitDlg* b) => igd();

    /// <summary>
    /// The ID is cut to 16 bits before being widened, matching the 16-bit size of resource IDs. For
    /// example, nID 0x12345 becomes 0x2345.
    /// </summary>
    internal static unsafe int WaitDlgCreate(CBrasaNoWaitDlg* b, uint nID, CWnd* pWnd) => hvi((CDialog*)b, (ulong)(uint)(ushort)nID, pWnd);

    internal static unsafe CRuntimeClass* igh() => jbe();

    internal static unsafe AFX_MSGMAP* SolnsListBoxGetMessageMap(belnezoSolnsListBox* b) => igo();

    /// <summary>
    /// Always returns 0, which tells an owner-draw sorted list box that every pair of items is
    /// equal.
    /// </summary>
    internal static unsafe int SolnsListBoxCompareItem(belnezoSolnsListBox* b, tagCOMPAREITEMSTRUCT* A_0) => 0;

    /// <summary>
    /// CopyRect copies all four coordinates from srcRect into b, and the same pointer is returned.
    /// </summary>
    internal static unsafe CRect* RectConstruct(CRect* b, tagRECT* srcRect)
    {
        CopyRect((tagRECT*)b, srcRect);
        return b;
    }

    /// <summary>
    /// A null instance handle makes LoadCursorW load a system cursor; 32649 is IDC_HAND.
    /// </summary>
    internal static unsafe void LoadHandCursor()
    {
        // Stores the cursor in ezr, which StaticLinkOnSetCursor uses for hit-test code 1.
        ezr = LoadCursorW(0L, 32649L);
    }

    /// <summary>
    /// 32512 is IDC_ARROW, and the result goes into ezp for every other hit-test code.
    /// </summary>
    internal static unsafe void LoadArrowCursor()
    {
        ezp = LoadCursorW(0L, 32512L);
    }

    /// <summary>
    /// A null baseLF returns before ihb or ihc runs, so neither font is changed.
    /// </summary>
    internal static unsafe void StaticLinkSetFonts(
      rxStaticLink* b,
      tagLOGFONTW* baseLF,
      tagLOGFONTW* moLF)
    {
        if (baseLF == null)
            return;
        ihb(b, baseLF);
        if (moLF == null)
        {
            // When moLF is null, baseLF is passed to ihc as well, so both font settings come from
            // the same LOGFONT.
            ihc(b, baseLF);
        }
        else
        {
            ihc(b, moLF);
        }
    }

    /// <summary>
    /// Hit-test code 1 gets the cursor in ezr and every other code gets ezp. LoadHandCursor and LoadArrowCursor must have
    /// run before this, or the cursor passed to SetCursor is null. The return value is 0 for code 1
    /// and 1 otherwise.
    /// </summary>
    internal static unsafe int StaticLinkOnSetCursor(
      rxStaticLink* b,
      CWnd* pWnd,
      uint nHitTest,
      uint message)
    {
        SetCursor(1 == nHitTest ? ezr : ezp);
        return 1 != nHitTest ? 1 : 0;
    }

    internal static unsafe AFX_MSGMAP* StaticLinkGetMessageMap(rxStaticLink* b) => ihq();

    internal static unsafe AFX_MSGMAP* StaticTextGetMessageMap(rxStaticText* b) => ihv();

    internal static unsafe AFX_MSGMAP* MultiLineTextGetMessageMap(rxMultiLineText* b) => iie();

    /// <summary>
    /// iii, iij and iim ignore nFlags and point and just call izl on the window.
    /// </summary>
    internal static unsafe void iii(CWnd* b, uint nFlags, CPoint point)
    {
        izl(b);
    }

    internal static unsafe void iij(CWnd* b, uint nFlags, CPoint point)
    {
        izl(b);
    }

    /// <summary>
    /// PtInRect counts the left and top edges as inside and the right and bottom edges as outside.
    /// For example, in (0,0)-(10,10) the point (10,5) is not contained.
    /// </summary>
    internal static unsafe int RectContains(CRect* b, tagPOINT point) => PtInRect((tagRECT*)b, point);

    internal static unsafe void iim(CWnd* b, uint nFlags, CPoint point)
    {
        izl(b);
    }

    /// <summary>
    /// Registers ikd with _atexit_m.
    /// </summary>
    internal static unsafe void ikc()
    {
        _atexit_m(&ikd);
    }

    internal static unsafe void ike()
    {
        fuo();
    }

    /// <summary>
    /// Reads the static AUTO_RECOVERING flag that su_SetRecoveringCrashFiles writes; neither the
    /// read nor the write is synchronized.
    /// </summary>
    internal static int su_IsRecoveringCrashFiles()
    {
        return AUTO_RECOVERING;
    }

    internal static void su_SetRecoveringCrashFiles(int recovering)
    {
        AUTO_RECOVERING = recovering;
    }

    /// <summary>
    /// Bit 0 is FILE_ATTRIBUTE_READONLY. If GetFileAttributesW fails it returns 0xFFFFFFFF, whose
    /// bit 0 is set, so a missing or unreachable file also gives 1.
    /// </summary>
    internal static unsafe int su_IsReadOnly(ATL.fm* fileNameIn)
    {
        return (int)GetFileAttributesW(itp((ATL.nj*)fileNameIn)) & 1;
    }

    internal static unsafe void delete(void* A_0, void* A_1, k.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      k.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Passes the string and character unchanged to lro and returns its result.
    /// </summary>
    internal static unsafe char* wcsrchr(
      char* _String,
      [MarshalAs(UnmanagedType.U2)] char _C)
    {
        return lro(_String, _C);
    }

    /// <summary>
    /// The span is held as one 64-bit value in the first field, which TimeSpanConstruct writes.
    /// </summary>
    internal static unsafe long TimeSpanGetValue(ATL.CTimeSpan* b)
    {
        return *(long*)b;
    }

    internal static unsafe ATL.CTimeSpan* TimeSpanConstruct(ATL.CTimeSpan* b, long time)
    {
        *(long*)b = time;
        return b;
    }

    /// <summary>
    /// _time64 with a null argument returns the current time as seconds since the Unix epoch and
    /// writes nothing else.
    /// </summary>
    internal static unsafe ATL.CTime* TimeGetCurrentTime(ATL.CTime* b)
    {
        *(long*)b = _time64(0L);
        return b;
    }

    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      ae.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Same construct-in-place pattern as GetEventLogManager, for a 24-byte Data_t. The pointer is stored before
    /// the null check, and a null result raises E_OUTOFMEMORY through _com_issue_error.
    /// </summary>
    internal static unsafe _bstr_t* BstrTConstruct(
      _bstr_t* b,
      char* bstr,
      [MarshalAs(UnmanagedType.U1)] bool fCopy)
    {
        _bstr_t.Data_t* data_t;
        _bstr_t.Data_t* _Where = (_bstr_t.Data_t*)@new((ulong)24);
        bool flag = false;
        try
        {
            if (_Where != null)
            {
                data_t = hlp(_Where, bstr, fCopy);
                flag = true;
            }
            else
            {
                data_t = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
                delete(_Where, (ulong)24);
        }
        *(long*)b = (long)data_t;
        if (data_t == null)
            _com_issue_error(-2147024882);
        return b;
    }

    /// <summary>
    /// Runs imx on the object viewed as the underlying tree, so teardown goes through the tree's
    /// own cleanup.
    /// </summary>
    internal static unsafe void ilt(std.anc* b)
    {
        imx((std.aoy*)b);
    }

    /// <summary>
    /// Every call draws a new random 32-byte key and 16-byte IV and writes them through the two
    /// pointers, so a caller must keep both to decrypt. The output is the ciphertext encoded as
    /// Base64.
    /// </summary>
    internal static unsafe string gEncryptData(string pString, byte[]* pSavedKey, byte[]* pSavedIV)
    {
        // ASCII encoding replaces any character above 127 with '?', so such text does not survive
        // a round trip through gDecryptData.
        byte[] bytes = Encoding.ASCII.GetBytes(pString);
        MemoryStream memoryStream = new MemoryStream(bytes.Length);
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        // A 256-bit key size matches the 32-byte key assigned below.
        rijndaelManaged.KeySize = 256;
        *pSavedKey = new byte[32];
        *pSavedIV = new byte[16];
        // RandomNumberGenerator fills the key and IV with cryptographic-strength random bytes.
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(*pSavedKey);
            rng.GetBytes(*pSavedIV);
        }
        rijndaelManaged.Key = *pSavedKey;
        rijndaelManaged.IV = *pSavedIV;
        // With the default CBC mode and PKCS7 padding, the ciphertext length is the input rounded
        // up to the next multiple of 16. For example, 5 bytes become 16, 16 bytes become 32, and
        // 16 bytes encode to 24 Base64 characters.
        ICryptoTransform encryptor = rijndaelManaged.CreateEncryptor(*pSavedKey, *pSavedIV);
        CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        // FlushFinalBlock writes the padded last block; without it the output would be missing its
        // final block.
        cryptoStream.FlushFinalBlock();
        byte[] array = memoryStream.ToArray();
        memoryStream.Close();
        cryptoStream.Close();
        rijndaelManaged.Clear();
        return Convert.ToBase64String(array);
    }

    /// <summary>
    /// Reverses gEncryptData only when given the same key and IV. The input must be valid Base64,
    /// or FromBase64String throws FormatException.
    /// </summary>
    internal static string gDecryptData(string pString, byte[] pSavedKey, byte[] pSavedIV)
    {
        byte[] inputBuffer = Convert.FromBase64String(pString);
        // A buffer as long as the ciphertext is enough room, because removing the padding only
        // makes the plaintext shorter.
        byte[] buffer = new byte[inputBuffer.Length];
        RijndaelManaged rijndaelManaged = new RijndaelManaged();
        MemoryStream memoryStream = new MemoryStream(inputBuffer);
        // A wrong key or IV usually makes padding removal throw CryptographicException instead of
        // returning garbage.
        ICryptoTransform decryptor = rijndaelManaged.CreateDecryptor(pSavedKey, pSavedIV);
        CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
        // Only the count bytes produced by this Read call are decoded below.
        int count = cryptoStream.Read(buffer, 0, buffer.Length);
        memoryStream.Close();
        cryptoStream.Close();
        rijndaelManaged.Clear();
        return Encoding.ASCII.GetString(buffer, 0, count);
    }

    /// <summary>
    /// Reads the node pointer held in the iterator and steps 32 bytes into that 48-byte node to
    /// reach its std.anf part; inb and inl compute the same address.
    /// </summary>
    internal static unsafe std.anf* iml(std.ane* b)
    {
        return (std.anf*)(*(long*)b + 32L);
    }

    /// <summary>
    /// Two iterators are unequal exactly when they hold different node pointers; inc below is the
    /// matching equality test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool imm(std.ang* b, std.ang* _Right)
    {
        return ((*(long*)b == *(long*)_Right ? 1 : 0) == 0 ? 1 : 0) != 0;
    }

    /// <summary>
    /// Returns the stored interface pointer. A null pointer raises −2147467261, which is E_POINTER,
    /// through _com_issue_error.
    /// </summary>
    internal static unsafe MSXML2.IXMLHTTPRequest* imo(anh* b)
    {
        ulong num = (ulong)*(long*)b;
        if (num != 0UL)
            return (MSXML2.IXMLHTTPRequest*)num;
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Clears the pointer first, so it is null even if the error is raised; any nonzero argument
    /// raises E_POINTER, so only a literal 0 is accepted.
    /// </summary>
    internal static unsafe anh* imq(anh* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
            _com_issue_error(-2147467261);
        return b;
    }

    /// <summary>
    /// Delegates to StringTreeAssign on the underlying tree and returns b for chaining.
    /// </summary>
    internal static unsafe std.anc* StringMapAssign(std.anc* b, std.anc* _Right)
    {
        StringTreeAssign((std.aoy*)b, (std.aoy*)_Right);
        return b;
    }

    /// <summary>
    /// Copies the tree's first field, its head node pointer, into the iterator c.
    /// </summary>
    internal static unsafe std.ane* imv(std.aoy* b, std.ane* c)
    {
        *(long*)c = *(long*)b;
        return c;
    }

    /// <summary>
    /// Passes the same tree pointer as both its apa and ape views, which relies on both parts
    /// starting at offset 0.
    /// </summary>
    internal static unsafe void imx(std.aoy* b) => inx((std.apa*)b, (std.ape*)b);

    internal static unsafe std.ane* imy(std.ane* b, std.aoz* A_0, std.apa* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.ang* imz(std.ang* b, std.aoz* A_0, std.apa* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.anf* ina(std.anf* _Val) => _Val;

    internal static unsafe std.anf* inb(std.ane* b) => (std.anf*)(*(long*)b + 32L);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool inc(std.ang* b, std.ang* _Right)
    {
        return (*(long*)b == *(long*)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Calls inm on the iterator in place and returns that same iterator, so the result aliases b.
    /// </summary>
    internal static unsafe std.ang* ind(std.ang* b)
    {
        inm((std.apd*)b);
        return b;
    }

    internal static unsafe std.apd* ine(std.apd* b, std.aoz* _Pnode, std.apa* _Plist)
    {
        *(long*)b = (long)_Pnode;
        return b;
    }

    internal static unsafe void ing(std.apa* b, std.aoz* _Ptr)
    {
    }

    internal static unsafe std.apa* inh(std.aoy* b)
    {
        return (std.apa*)b;
    }

    internal static unsafe std.ape* ini(std.aoy* b)
    {
        return (std.ape*)b;
    }

    /// <summary>
    /// imu runs on b first and ioc then copies from _Right.
    /// </summary>
    internal static unsafe std.aoy* StringTreeAssign(std.aoy* b, std.aoy* _Right)
    {
        // Returning early when b and _Right are the same object keeps imu from working on the very
        // source that ioc is about to copy from.
        if (b == _Right)
            return b;
        imu(b);
        ioc(b, _Right);
        return b;
    }

    internal static unsafe std.anf* inl(std.ang* b)
    {
        return (std.anf*)(*(long*)b + 32L);
    }

    internal static unsafe std.ape* inn(std.apg* b)
    {
        return (std.ape*)b;
    }

    internal static unsafe std.ape* lrq(std.aoy* b)
    {
        return (std.ape*)b;
    }

    internal static unsafe std.apf* ino(std.aoy* b)
    {
        return (std.apf*)b;
    }

    internal static unsafe std.apf* lrs(std.aoy* b)
    {
        return (std.apf*)b;
    }

    /// <summary>
    /// Stores ioe's result in the tree's first field, where iql and imv later read the head
    /// pointer.
    /// </summary>
    internal static unsafe void inp(std.aoy* b)
    {
        *(long*)b = (long)ioe((std.ape*)b);
    }

    internal static unsafe std.apf* inr(std.aph* b)
    {
        return (std.apf*)b;
    }

    internal static unsafe std.apf* lrt(std.aph* b)
    {
        return (std.apf*)b;
    }

    internal static unsafe std.ape* lrr(std.apg* b)
    {
        return (std.ape*)b;
    }

    internal static unsafe std.anf* iny(std.anf* _Val)
    {
        return _Val;
    }

    internal static unsafe std.apa* inz(std.apa* _Val)
    {
        return _Val;
    }

    internal static unsafe std.aoy* ioa(std.aoy* _Val)
    {
        return _Val;
    }

    internal static unsafe void iob(std.ape* _Left, std.ape* _Right)
    {
    }

    internal static unsafe std.apa* lrp(std.aoy* b)
    {
        return (std.apa*)b;
    }

    /// <summary>
    /// Uses the same scheme as DllInfoAllocate but with 48-byte nodes.
    /// </summary>
    internal static unsafe std.aoz* StringTreeAllocateNodes(std.ape* b, ulong _Count)
    {
        // 384307168202282325 is ulong.MaxValue / 48, rounded down; 384307168202282325 * 48 =
        // 18446744073709551600 still fits in a ulong.
        if (_Count > 384307168202282325UL)
            fwk();
        ulong _Count_layout_1 = _Count * 48UL;
        // Zero nodes return null. Otherwise 85 nodes need 4080 bytes and use @new, while 86 nodes
        // need 4128 bytes and use ghj.
        if (_Count_layout_1 == 0UL)
            return (std.aoz*)null;
        else if (_Count_layout_1 >= 4096UL)
            return (std.aoz*)ghj(_Count_layout_1);
        else
            return (std.aoz*)@new(_Count_layout_1);
    }

    internal static unsafe void iol(std.apm* b)
    {
        iom((std.apl*)b);
    }

    /// <summary>
    /// This maximum count equals the node-size bound checked in StringTreeAllocateNodes.
    /// </summary>
    internal static unsafe ulong StringTreeMaxSize(std.aoy* b)
    {
        return 384307168202282325UL;
    }

    internal static unsafe ulong StringTreeAllocatorMaxSize(std.ape* A_0)
    {
        return 384307168202282325UL;
    }

    internal static unsafe std.app* iow(std.app* b, ATL.fm* c)
    {
        *(long*)b = (long)c;
        return b;
    }

    internal static unsafe std.io* iox(std.io* b)
    {
        return b;
    }

    /// <summary>
    /// Stores the new pointer and returns the old one as a plain read followed by a write, not as
    /// an atomic exchange. ExchangeStringTreeNodePtrRaw does the same with a void** source.
    /// </summary>
    internal static unsafe std.aoz* ExchangeStringTreeNodePtr(std.aoz** _Val, std.aoz** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.aoz*)num;
    }

    /// <summary>
    /// Releases one node of 48 bytes, the size StringTreeAllocateNodes uses per node.
    /// </summary>
    internal static unsafe void StringTreeFreeNode(std.ape* _Al, std.aoz* _Ptr)
    {
        delete(_Ptr, (ulong)48);
    }

    internal static unsafe std.apf* ipe(std.apf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ipf(std.aoz** _Obj, std.aoz** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    internal static unsafe void ipg(std.aoz** _Obj)
    {
    }

    internal static unsafe std.aoz* ExchangeStringTreeNodePtrRaw(std.aoz** _Val, void** _New_val)
    {
        long num = *(long*)_Val;
        *(long*)_Val = *(long*)_New_val;
        return (std.aoz*)num;
    }

    internal static unsafe std.apa* ipj(std.apa* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// itq compares _Left against the raw string taken from _Right, and a negative result means
    /// less, which gives the tree its strict ordering. StringLess applies the same rule without a
    /// comparator object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringKeyLess(std.apf* b, ATL.fm* _Left, ATL.fm* _Right)
    {
        return (itq(_Left, itp((ATL.nj*)_Right)) < 0 ? 1 : 0) != 0;
    }

    internal static unsafe std.ape* ipr(std.ape* b)
    {
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringLess(ATL.fm* str1, ATL.fm* str2)
    {
        return (itq(str1, itp((ATL.nj*)str2)) < 0 ? 1 : 0) != 0;
    }

    internal static unsafe ATL.fm* ipv(std.anf* _Val)
    {
        return (ATL.fm*)_Val;
    }

    internal static unsafe std.aoz** ipw(std.aoz** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.app* ipx(std.app* b, ATL.fm* _This_arg)
    {
        *(long*)b = (long)_This_arg;
        return b;
    }

    internal static unsafe std.piecewise_construct_t* ipy(
      std.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.app* ipz(std.app* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.io* iqa(std.io* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void iqc(std.aoz** _Obj, std.aoz** b)
    {
        *(long*)_Obj = *(long*)b;
    }

    internal static unsafe std.aoz** iqd(std.aoz** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aoz* iqe(std.aoy* b, std.anf* _Val)
    {
        return iql(b, _Val);
    }

    internal static unsafe std.aoz** iqf(std.aoz** _Val)
    {
        return _Val;
    }

    internal static unsafe std.app* iqi(std.app* b, std._Exact_args_t __unnamed000, ATL.fm* _This_arg)
    {
        *(long*)b = (long)_This_arg;
        return b;
    }

    internal static unsafe std.aoz** iqk(std.aoz** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads the head node pointer from the start of the tree and passes it, together with the
    /// value c, to iqr.
    /// </summary>
    internal static unsafe std.aoz* iql(std.aoy* b, std.anf* c)
    {
        long num = *(long*)b;
        return iqr((std.ape*)b, num, c);
    }

    internal static unsafe std.io* iqm(std.io* b, std._Exact_args_t A_0)
    {
        return b;
    }

    internal static unsafe std.apr* iqn(std.apr* b, ATL.fm* _Arg)
    {
        *(long*)b = (long)_Arg;
        return b;
    }

    internal static unsafe ATL.fm* iqp(std.app* _Tuple)
    {
        return *(ATL.fm**)_Tuple;
    }

    internal static unsafe std.anf* iqq(std.anf* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.app* iqs(std.app* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Adds room for a 16-byte header. If the addition wraps, the result is not larger than _Size
    /// and 0 is returned. For example, 100 gives 116, and ulong.MaxValue − 7 wraps to 8, which
    /// gives 0.
    /// </summary>
    internal static ulong _MallocaComputeSize(ulong _Size)
    {
        ulong num = unchecked(_Size + (ulong)16);
        return num <= _Size ? 0UL : num;
    }

    internal static unsafe void* @new(
      ulong __unnamed000,
      void* _Where,
      ai.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// flu holds a GCHandle stored as a raw pointer; null means no lock exists yet, and otherwise
    /// the handle is rebuilt and returned boxed.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType AtExitLockHandle()
    {
        if (flu == null)
            return (ValueType)null;
        IntPtr lockPointer = new IntPtr(flu);
        return (ValueType)GCHandle.FromIntPtr(lockPointer);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void AtExitLockConstruct(object value)
    {
        // flu is cleared before iqx runs with the new lock object.
        flu = null;
        iqx(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AtExitLockIsInitialized()
    {
        int num;
        // The lock counts as initialized exactly when iqy returns a non-null object.
        if (iqy() != null)
            num = 1;
        else
            num = 0;
        return (byte)num != 0;
    }

    /// <summary>
    /// The lock object is created on first use, and the count restarts at 0 before being
    /// incremented. Every call must be matched by one AtExitLockRemoveRef.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AtExitLockAddRef()
    {
        if (!AtExitLockIsInitialized())
        {
            AtExitLockConstruct(new object());
            flv = 0;
        }
        ++flv;
    }

    /// <summary>
    /// The lock is released through iqz only when the last matching AtExitLockAddRef is undone.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AtExitLockRemoveRef()
    {
        // Two AddRef calls followed by two RemoveRef calls take flv from 2 to 1, which returns,
        // and then from 1 to 0, which runs iqz.
        --flv;
        if (flv != 0)
            return;
        iqz();
    }

    /// <summary>
    /// Monitor.Enter may be called again by the same thread. Each Enter needs a matching
    /// AtExitLockExit on that same thread, because Monitor.Exit from another thread throws
    /// SynchronizationLockException.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AtExitLockEnter() => Monitor.Enter(iqy());

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AtExitLockExit() => Monitor.Exit(iqy());

    /// <summary>
    /// Locks only when the lock object exists and reports whether it did. Call __global_unlock only if this
    /// returned true.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __global_lock()
    {
        bool flag = false;
        if (AtExitLockIsInitialized())
        {
            AtExitLockEnter();
            flag = true;
        }
        return flag;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __global_unlock()
    {
        bool flag = false;
        if (AtExitLockIsInitialized())
        {
            AtExitLockExit();
            flag = true;
        }
        return flag;
    }

    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    [DebuggerStepThrough]
    internal static bool __alloc_global_lock()
    {
        AtExitLockAddRef();
        // AtExitLockAddRef has already raised the count, so a false result still leaves a
        // reference that __dealloc_global_lock must undo.
        return AtExitLockIsInitialized();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void __dealloc_global_lock()
    {
        AtExitLockRemoveRef();
    }

    /// <summary>
    /// Returns 1 after setting up an empty exit list and 0 if __alloc_global_lock reports no lock.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int num1 = 0;
        if (__alloc_global_lock() == flag)
        {
            // 256 bytes hold 32 function pointers of 8 bytes each, which is why flt is set to 32.
            IntPtr num2 = Marshal.AllocHGlobal(256);
            // The start pointer is stored encoded by EncodePointer, not as a raw address.
            fls = (delegate*<void>*)EncodePointer(num2.ToPointer());
            // Setting the end equal to the start marks the list as empty.
            flw = fls;
            flt = 32UL;
            num1 = 1;
        }
        return num1;
    }

    /// <summary>
    /// Unlike _initatexit_m, this returns 1 even when __alloc_global_lock fails and no list is allocated.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_app_domain()
    {
        // Same setup as _initatexit_m, but for the separate __onexit*_app_domain fields.
        bool flag = true;
        if (__alloc_global_lock() == flag)
        {
            IntPtr num = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(num.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32UL;
        }
        return 1;
    }

    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(
      void* ptr,
      ulong size,
      int count,
      delegate*<void*, void> destructor)
    {
        // Widens count to ulong and forwards it to the ulong overload; for example, count 3 with
        // size 16 covers 48 bytes of elements.
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }

    /// <summary>
    /// Always throws, carrying both the original failure and the later one so neither is lost.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new d.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new d.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new d.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the ModuleUninitializer in d.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        d.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reason 0 is DLL_PROCESS_DETACH and 1 is DLL_PROCESS_ATTACH. The function returns false for
    /// either of these and true for any other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        switch (__scrt_native_dllmain_reason)
        {
            case 0:
            case 1:
                return false;
            default:
                return true;
        }
    }
}
