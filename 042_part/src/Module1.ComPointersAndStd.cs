internal unsafe partial class Module1
{
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool hut() => default(bool);

    /// <summary>
    /// Returns its argument unchanged. The pass-through helpers hhw, hhy, hia, hib, hic, hif and
    /// the other single-argument ones below work the same way for their own pointer types.
    /// </summary>
    internal static unsafe CrashDiagnosis.structSession* hhu(CrashDiagnosis.structSession* _Arg) => _Arg;

    /// <summary>
    /// The first argument is ignored. Construction of the session at _Ptr from b is handed entirely
    /// to lqv.
    /// </summary>
    internal static unsafe void ConstructSession(std.agn* __unnamed000, CrashDiagnosis.structSession* _Ptr, CrashDiagnosis.structSession* b) => lqv(_Ptr, b);

    internal static unsafe CrashDiagnosis.structException* hhw(CrashDiagnosis.structException* _Arg) => _Arg;

    internal static unsafe CrashDiagnosis.structException* hhy(CrashDiagnosis.structException* _Arg) => _Arg;

    internal static unsafe std.ago* hia(std.ago* _Arg) => _Arg;

    internal static unsafe std.ago* hib(std.ago* _Arg) => _Arg;

    internal static unsafe CrashDiagnosis.structException** hic(CrashDiagnosis.structException** _Arg) => _Arg;

    /// <summary>
    /// Both sessions are viewed as std.agl and passed to lqz with b as the destination. The
    /// destination is returned so calls can be chained like an assignment operator.
    /// </summary>
    internal static unsafe CrashDiagnosis.structExceptions* lqw(CrashDiagnosis.structExceptions* b, CrashDiagnosis.structExceptions* A_0)
    {
        lqz((std.agl*)b, (std.agl*)A_0);
        return b;
    }

    /// <summary>
    /// Stores the pointer found at _New_val into *_Val and returns the value that was there before.
    /// The read and the write are two plain memory operations, not one interlocked exchange.
    /// </summary>
    internal static unsafe CrashDiagnosis.structException* ExchangeExceptionPtrRaw(CrashDiagnosis.structException** _Val, void** _New_val)
    {
        CrashDiagnosis.structException* _Old_val = *_Val;
        *_Val = (CrashDiagnosis.structException*)(*_New_val);
        return _Old_val;
    }

    internal static unsafe CrashDiagnosis.structException** hif(CrashDiagnosis.structException** _Arg) => _Arg;

    /// <summary>
    /// Only negative values count as failures. Zero and positive success codes such as 1 pass
    /// through silently, and negative ones go to _com_issue_error.
    /// </summary>
    internal static void CheckError(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe _variant_t* VariantTConstruct(_variant_t* b, _variant_t* varSrc)
    {
        // VariantInit must come first so that VariantCopy, which clears its destination before
        // copying, sees an empty variant instead of uninitialized memory. If the copy fails, b
        // stays initialized and the error is raised.
        VariantInit((tagVARIANT*)b);
        var hr = VariantCopy((tagVARIANT*)b, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
        return b;
    }

    internal static unsafe void VariantTDestroy(_variant_t* b)
    {
        // Any failure code returned by VariantClear is discarded here. ComVariantClearThrow is the
        // variant of this call that reports it.
        VariantClear((tagVARIANT*)b);
    }

    internal static unsafe CCmdLineInfo_c* GetCmdLineInfo()
    {
        // cpy caches the single instance. If @new returns null, result is null, cpy stays null,
        // and the next call tries again.
        if (cpy == null)
        {
            CCmdLineInfo_c* result;
            CCmdLineInfo_c* memory = (CCmdLineInfo_c*)Module1.@new(112uL);
            bool successfulInit = false;
            try
            {
                if (memory != null)
                {
                    // gws runs the constructor on the raw 112-byte block. If it throws,
                    // successfulInit is still false when the finally block runs.
                    result = gws(memory);
                    successfulInit = true;
                }
                else
                {
                    result = null;
                    successfulInit = true;
                }
            }
            finally
            {
                if (!successfulInit)
                {
                    // Frees the block through gwx while the exception keeps unwinding. cpy is not
                    // assigned on this path, so a later call starts over.
                    ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&gwx), memory);
                }
            }
            cpy = result;
        }
        return cpy;
    }

    internal static unsafe MSXML2.IXMLDOMNode* NodePtrArrow(ahy* b)
    {
        // The holder's first 8 bytes are the interface pointer itself. Zero means the holder is
        // empty.
        ulong node = (ulong)(*(long*)b);
        if (node != 0)
        {
            return (MSXML2.IXMLDOMNode*)node;
        }
        // An empty holder raises an error instead of returning null. The following return is
        // reached only if _com_issue_error comes back.
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Transfers the interface pointer from cp to b and zeroes cp. The reference then has one
    /// holder, and no COM calls such as AddRef or Release are made.
    /// </summary>
    internal static unsafe ahy* NodePtrMoveConstruct(ahy* b, ahy* cp)
    {
        *(long*)b = *(long*)cp;
        *(long*)cp = 0L;
        return b;
    }

    internal static unsafe MSXML2.IXMLDOMElement* ElementPtrArrow(ahx* b)
    {
        ulong element = (ulong)(*(long*)b);
        if (element != 0)
        {
            return (MSXML2.IXMLDOMElement*)element;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// Unlike ElementPtrArrow, this returns the stored pointer with no check, so the result may be
    /// null.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMElement* ElementPtrGet(ahx* b) => (MSXML2.IXMLDOMElement*)(*(long*)b);

    /// <summary>
    /// Same move as NodePtrMoveConstruct. The source is left null.
    /// </summary>
    internal static unsafe ahx* ElementPtrMoveConstruct(ahx* b, ahx* cp)
    {
        *(long*)b = *(long*)cp;
        *(long*)cp = 0L;
        return b;
    }

    /// <summary>
    /// The holder is zeroed before the argument is checked. Only a literal 0 is accepted, and any
    /// other value raises an error after b is already empty.
    /// </summary>
    internal static unsafe ahx* ElementPtrConstruct(ahx* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    /// <summary>
    /// Returns the raw stored pointer without a null check, the same as ElementPtrGet.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMProcessingInstruction* ProcessingInstructionPtrGet(ahz* b) => (MSXML2.IXMLDOMProcessingInstruction*)(*(long*)b);

    internal static unsafe ahz* ProcessingInstructionPtrConstruct(ahz* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    /// <summary>
    /// True when an interface is held. ElementPtrNotNull and NamedNodeMapPtrNotNull test the same way.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool Document2PtrNotNull(aia* b) => (*(long*)b != 0L ? 1 : 0) != 0;

    /// <summary>
    /// Follows the same pattern as NodePtrArrow: the stored pointer is returned when nonzero, and
    /// an error is raised when it is zero.
    /// </summary>
    internal static unsafe MSXML2.IXMLDOMDocument2* Document2PtrArrow(aia* b)
    {
        ulong document = (ulong)(*(long*)b);
        if (document != 0)
        {
            return (MSXML2.IXMLDOMDocument2*)document;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// The rule is the same as ElementPtrConstruct: the holder is zeroed first, and any nonzero
    /// argument raises an error.
    /// </summary>
    internal static unsafe aia* Document2PtrConstruct(aia* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ElementPtrNotNull(ahx* b) => (*(long*)b != 0L ? 1 : 0) != 0;

    /// <summary>
    /// Failures are reported through fqz rather than _com_issue_error, which sets this wrapper
    /// apart from the _variant_t helpers.
    /// </summary>
    internal static unsafe void ComVariantClearThrow(ATL.CComVariant* b)
    {
        int hr = VariantClear((tagVARIANT*)b);
        if (hr < 0)
        {
            fqz(hr);
        }
    }

    internal static unsafe ATL.CComVariant* ComVariantConstruct(ATL.CComVariant* b, char* lpszSrc)
    {
        *(short*)b = 0;
        hkg(b, lpszSrc);
        return b;
    }

    /// <summary>
    /// This placement form of delete does nothing because placement new allocated nothing. The
    /// overloads for other tag types behave the same way.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, f.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Placement new returns _Where unchanged. The size argument is ignored.
    /// </summary>
    internal static unsafe void* @new(ulong __unnamed000, void* _Where, f.__clr_placement_new_t __unnamed002) => _Where;

    internal static unsafe void* hkh(ulong nSize) => @new(nSize);

    /// <summary>
    /// EqualRect returns zero when the rectangles differ, so this returns 1 for different
    /// rectangles and 0 for equal ones.
    /// </summary>
    internal static unsafe int RectNotEquals(CRect* b, tagRECT* rect) => EqualRect((tagRECT*)b, rect) == 0 ? 1 : 0;

    /// <summary>
    /// Writes the bounding union into b and passes back UnionRect's result, which is zero when the
    /// union is empty.
    /// </summary>
    internal static unsafe int RectUnion(CRect* b, tagRECT* lpRect1, tagRECT* lpRect2) => UnionRect((tagRECT*)b, lpRect1, lpRect2);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetWideChar(char* _Wchar, _iobuf* _File)
    {
        ushort input;
        // fgetwc signals end of file or an error with 65535. In that case *_Wchar is left
        // untouched and false is returned.
        if ((input = fgetwc(_File)) == 65535)
        {
            return false;
        }
        *_Wchar = (char)input;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PutWideChar([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Wchar, _iobuf* _File) => (fputwc(_Wchar, _File) != 65535 ? 1 : 0) != 0;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool UngetWideChar(char* _Wchar, _iobuf* _File) => (ungetwc(*(ushort*)_Wchar, _File) != 65535 ? 1 : 0) != 0;

    /// <summary>
    /// An empty _bstr_t is a null Data_t pointer.
    /// </summary>
    internal static unsafe _bstr_t* BstrTConstruct(_bstr_t* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe void hlj(_bstr_t* b)
    {
        // hlj and hlo are identical. Each hands the Data_t to hlq and then nulls the field, so a
        // second call on the same object does nothing.
        if ((ulong)(*(long*)b) != 0)
        {
            hlq((_bstr_t.Data_t*)(*(long*)b));
            *(long*)b = 0L;
        }
    }

    internal static unsafe void hlo(_bstr_t* b)
    {
        if ((ulong)(*(long*)b) != 0)
        {
            hlq((_bstr_t.Data_t*)(*(long*)b));
            *(long*)b = 0L;
        }
    }

    /// <summary>
    /// Views the Data_t as a pointer to its first field, which holds the wide string pointer that
    /// BstrDataCopy reads.
    /// </summary>
    internal static unsafe char** hlr(_bstr_t.Data_t* b) => (char**)b;

    internal static unsafe char* BstrDataCopy(_bstr_t.Data_t* b)
    {
        // A null string copies to null without raising any error.
        if ((ulong)(*(long*)b) != 0)
        {
            // The copy is sized by bytes rather than characters, so embedded nulls and an odd byte
            // length survive. For example, a 6-byte string is reallocated with all 6 bytes.
            uint numBytes = SysStringByteLen((char*)(*(long*)b));
            char* _overallResult = SysAllocStringByteLen((sbyte*)(*(long*)b), numBytes);
            if (_overallResult == null)
            {
                // A failed allocation raises an error instead of returning null.
                _com_issue_error(-2147024882);
            }
            return _overallResult;
        }
        return (char*)null;
    }

    internal static unsafe void* hlt(ulong sz) => Module1.@new(sz);

    internal static unsafe void BstrDataDestroy(_bstr_t.Data_t* b) { hlv(b); }

    internal static unsafe _variant_t* VariantTConstruct(_variant_t* b)
    {
        // Only initializes the variant to empty. Nothing is copied.
        VariantInit((tagVARIANT*)b);
        return b;
    }

    /// <summary>
    /// Adds 2147220992 and keeps the sum only when it lies between 0 and 65023. For example, hr =
    /// -2147220480 gives 512. hr = 0 gives a sum of 2147220992, which is too large, so the result
    /// is 0. Sums below zero wrap to huge unsigned values and also give 0.
    /// </summary>
    internal static ushort HResultToWCode(int hr) => (uint)(hr + 2147220992) <= 65023u ? (ushort)(hr + 2147220992) : (ushort)0;

    internal static unsafe void* BstrDataDelete(_bstr_t.Data_t* b, uint A_0)
    {
        // Runs the destructor first. Bit 0 of A_0 then decides whether the 24-byte block is freed
        // as well. The pointer is returned either way and must not be used once freed.
        hlv(b);
        if ((A_0 & 1) != 0)
        {
            Module1.delete(b, 24uL);
        }
        return b;
    }

    internal static unsafe void* XmlHttpDelete(XMLHTTP_c* b, uint A_0)
    {
        // This follows the same destroy-then-free pattern, here with a 144-byte block.
        // CrashDiagnosisDelete, StringDelete and RegistrationMgrDelete repeat it with 56, 8 and 56
        // bytes.
        ilu(b);
        if ((A_0 & 1) != 0)
        {
            Module1.delete(b, 144uL);
        }
        return b;
    }

    internal static unsafe void* CrashDiagnosisDelete(CrashDiagnosis.CrashDiagnosis_c* b, uint A_0)
    {
        gzl(b);
        if ((A_0 & 1) != 0)
        {
            Module1.delete(b, 56uL);
        }
        return b;
    }

    internal static unsafe int hmo(CEventLogManager* b)
    {
        // hmn is called only when hmi returns nonzero. In every case, the result comes from hmx.
        if (hmi(b) != 0)
        {
            hmn(b);
        }
        return hmx(b);
    }

    internal static unsafe double VersionToDouble(CEventLogManager* b, uint inVersion)
    {
        // Reads four 4-bit fields from the low 16 bits, low to high, as hundredths, tenths, ones
        // and tens. For example, 0x1234 gives 0.04 + 0.3 + 2 + 10 = 12.34. Bits above 15 and the b
        // argument are ignored.
        uint uPatch = inVersion & 15;
        inVersion >>= 4;
        double result = uPatch * 0.01d + 0.0d;
        uint uMinor = inVersion & 15;
        inVersion >>= 4;
        result = uMinor * 0.1d + result;
        result = (inVersion & 15) + result;
        // A field above 9 is not rejected. For example, a patch field of 15 adds 0.15, which
        // overlaps the tenths place.
        result = (inVersion >> 4 & 15) * 10.0d + result;
        return result;
    }

    /// <summary>
    /// NamedNodeMapPtrConstruct, NodePtrConstruct, DocumentPtrConstruct and NodeListPtrConstruct
    /// all start an empty holder by zeroing its 8-byte pointer.
    /// </summary>
    internal static unsafe aiw* NamedNodeMapPtrConstruct(aiw* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe ahy* NodePtrConstruct(ahy* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe aix* DocumentPtrConstruct(aix* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe aiy* NodeListPtrConstruct(aiy* b)
    {
        *(long*)b = 0L;
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool DocumentPtrEqualsNull(aix* b, int @null)
    {
        // Any nonzero comparison argument raises an error before the holder is inspected. Returns
        // true when the holder is empty.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return ((*(long*)b == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe MSXML2.IXMLDOMDocument* DocumentPtrArrow(aix* b)
    {
        ulong document = (ulong)(*(long*)b);
        if (document != 0)
        {
            return (MSXML2.IXMLDOMDocument*)document;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// The vector's first field is its start pointer, and each element is 8 bytes. _Pos 3 gives
    /// start + 24. No bounds check is made.
    /// </summary>
    internal static unsafe ATL.fm* StringVectorAt(std.aiz* b, ulong _Pos) => (ATL.fm*)((long)(_Pos * 8uL) + *(long*)b);

    /// <summary>
    /// The whole push_back, including any growth, is done by hrs.
    /// </summary>
    internal static unsafe void StringVectorPushBack(std.aiz* b, ATL.fm* _Val) => hrs(b, _Val);

    internal static unsafe void hof(std.aiz* b) => hpw(b);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeListPtrEqualsNull(aiy* b, int @null)
    {
        // The rule is the same as DocumentPtrEqualsNull: a nonzero argument raises an error, and
        // the result is true when the list holder is empty.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return ((*(long*)b == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    internal static unsafe MSXML2.IXMLDOMNodeList* NodeListPtrArrow(aiy* b)
    {
        ulong nodeList = (ulong)(*(long*)b);
        if (nodeList != 0)
        {
            return (MSXML2.IXMLDOMNodeList*)nodeList;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    internal static unsafe aiy* NodeListPtrConstruct(aiy* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ElementPtrEqualsNull(ahx* b, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return ((*(long*)b == 0L ? 1 : 0) != 0 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NamedNodeMapPtrNotNull(aiw* b) => (*(long*)b != 0L ? 1 : 0) != 0;

    internal static unsafe MSXML2.IXMLDOMNamedNodeMap* NamedNodeMapPtrArrow(aiw* b)
    {
        ulong namedNodeMap = (ulong)(*(long*)b);
        if (namedNodeMap != 0)
        {
            return (MSXML2.IXMLDOMNamedNodeMap*)namedNodeMap;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodePtrNotEqualsNull(ahy* b, int @null)
    {
        // Raises an error for a nonzero argument. Otherwise returns true when a node is held.
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return (*(long*)b != 0L ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodePtrNotNull(ahy* b) => (*(long*)b != 0L ? 1 : 0) != 0;

    /// <summary>
    /// The holder is zeroed first, then a nonzero argument raises an error, matching
    /// ElementPtrConstruct.
    /// </summary>
    internal static unsafe ahy* NodePtrConstruct(ahy* b, int @null)
    {
        *(long*)b = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        return b;
    }

    internal static unsafe swfeedback.ISendFeedback* SendFeedbackPtrArrow(aja* b)
    {
        ulong sendFeedback = (ulong)(*(long*)b);
        if (sendFeedback != 0)
        {
            return (swfeedback.ISendFeedback*)sendFeedback;
        }
        _com_issue_error(-2147467261);
        return null;
    }

    /// <summary>
    /// b is zeroed before hqa creates the instance. A failure of -2147467262 is let through without
    /// an error, so b may come back empty and should be tested before SendFeedbackPtrArrow is used.
    /// </summary>
    internal static unsafe aja* SendFeedbackPtrConstruct(aja* b, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)b = 0L;
        int hr = hqa(b, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }
        return b;
    }

    /// <summary>
    /// hpb and hpc view the stream as std.acy and forward pointer and count to iya and iyb.
    /// </summary>
    internal static unsafe long hpb(std.ajb* b, char* _Ptr, long _Count) => iya((std.acy*)b, _Ptr, _Count);

    internal static unsafe long hpc(std.ajb* b, char* _Ptr, long _Count) => iyb((std.acy*)b, _Ptr, _Count);

    /// <summary>
    /// Elements are 56 bytes from the start pointer in the first field. _Pos 2 gives start + 112,
    /// and no bounds check is made.
    /// </summary>
    internal static unsafe CrashDiagnosis.structDiagnosis* DiagnosisVectorAt(std.agm* b, ulong _Pos) => (CrashDiagnosis.structDiagnosis*)((long)(_Pos * 56uL) + *(long*)b);

    internal static unsafe char* hpn(std.jk* b) => hqm((std.of*)b);

    /// <summary>
    /// hps, hpt, hql, hrb, hre, hrf, hsg, htk, hyx and hyy have empty bodies and change nothing.
    /// </summary>
    internal static unsafe void hps(std.nv* b)
    {
    }

    internal static unsafe void hpt(std.of* b)
    {
    }

    /// <summary>
    /// Exchanges the two 8-byte holders directly. No COM calls are made, because ownership only
    /// changes places.
    /// </summary>
    internal static unsafe void swap(ahy* left, ahy* right)
    {
        var temp = (*(long*)left);
        *(long*)left = *(long*)right;
        *(long*)right = temp;
    }

    internal static unsafe std.ok* hqh(std.jk* b) => (std.ok*)b;

    internal static unsafe void hql(std.of._Bxty* b)
    {
    }

    /// <summary>
    /// 65535 is the end-of-file marker, the same value the stream helpers above test against.
    /// </summary>
    internal static ushort WCharTraitsEof() => 65535;

    /// <summary>
    /// Maps the end-of-file value 65535 to 0 so the result never reads as end of file. All other
    /// values pass through unchanged.
    /// </summary>
    internal static ushort WCharTraitsNotEof(ushort _Meta) => (ushort)((_Meta == 65535 ? 0 : _Meta));

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WCharTraitsEqIntType(ushort _Left, ushort _Right) => (_Left == _Right ? 1 : 0) != 0;

    internal static ushort WCharTraitsToIntType([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char _Ch) => _Ch;

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    internal static char WCharTraitsToCharType(ushort _Meta) => (char)(_Meta);

    internal static unsafe std.aje* hqv(std.aiz* b) => (std.aje*)b;

    internal static unsafe std.ok* hra(std.nv* b) => (std.ok*)b;

    internal static unsafe void hrb(std.jk* b, std.jk* _Right)
    {
    }

    internal static unsafe void hre(std.of._Bxty* b)
    {
    }

    internal static unsafe void hrf(std.of* b)
    {
    }

    internal static unsafe void WCharTraitsAssign(char* _Left, char* _Right) => *_Left = *_Right;

    internal static unsafe std.aje* hri(std.ajf* b) => (std.aje*)b;

    /// <summary>
    /// The count is in characters, so 5 characters move 10 bytes. memmove is used so overlapping
    /// ranges are copied correctly.
    /// </summary>
    internal static unsafe char* WCharTraitsMove(char* _First1, char* _First2, ulong _Count)
    {
        memmove(_First1, _First2, _Count * 2uL);
        return _First1;
    }

    internal static unsafe std.jk* hrv(std.jk* _Arg) => _Arg;

    internal static unsafe std.ok* hrw(std.ok* _Arg) => _Arg;

    internal static unsafe std.abd* hsb(std.abd* _Val) => _Val;

    internal static unsafe std.ajb* hsc(std.ajb* _Val) => _Val;

    internal static unsafe std.of* hsd(std.of* _Val) => _Val;

    internal static unsafe void hse(char** _Obj, char** b) => *_Obj = *b;

    internal static unsafe char* hsf(char* _Ptr) => _Ptr;

    internal static unsafe void hsg(char** _Obj)
    {
    }

    internal static unsafe std.aje* hsm(std.aje* b) => b;

    /// <summary>
    /// This is one less than WCharAllocatorMaxSize, which leaves room for the extra element that
    /// WCharAllocateForCapacity adds.
    /// </summary>
    internal static unsafe ulong WStringMaxSize(std.jk* b) => 9223372036854775806ul;

    internal static unsafe char* hsp(std.jk* b) => hqm((std.of*)b);

    internal static unsafe std.ok* gft(std.ok* b) => b;

    internal static unsafe std.ok* lrd(std.jk* b) => (std.ok*)b;

    internal static unsafe std.ok* hsu(std.ok* b, std.ok* _Al) => b;

    internal static unsafe ulong WCharAllocatorMaxSize(std.ok* A_0) => 9223372036854775807ul;

    internal static unsafe std.ok* lrg(std.nv* b) => (std.ok*)b;

    internal static unsafe ATL.fm* hsy(ATL.fm* _Arg) => _Arg;

    internal static unsafe std.ok* htb(std.ok* _Arg) => _Arg;

    /// <summary>
    /// Allocates one element more than the capacity, then restores *_Capacity. For example, a
    /// capacity of 7 allocates 8 characters (16 bytes), and the caller still sees 7.
    /// </summary>
    internal static unsafe char* WCharAllocateForCapacity(std.ok* _Al, ulong* _Capacity)
    {
        (*(long*)_Capacity)++;
        var _Count = (ulong)(*(long*)_Capacity);
        var _Result = Module1.WCharAllocate(_Al, _Count);
        (*(long*)_Capacity)--;
        return _Result;
    }

    internal static unsafe void htd(char** _Obj, char** b) => *_Obj = *b;

    internal static unsafe ATL.fm* hte(ATL.fm* _Ptr) => _Ptr;

    /// <summary>
    /// The allocator argument is ignored. Destruction is handed to itm.
    /// </summary>
    internal static unsafe void DestroyString(std.aje* __unnamed000, ATL.fm* _Ptr) => itm(_Ptr);

    internal static unsafe char** htg(char** _Val) => _Val;

    internal static unsafe char** hth(char** _Arg) => _Arg;

    internal static unsafe std.aco* hti(std.aco* _Val) => _Val;

    internal static unsafe void* StringDelete(ATL.fm* b, uint A_0)
    {
        itm(b);
        if ((A_0 & 1) != 0)
        {
            Module1.delete(b, 8uL);
        }
        return b;
    }

    internal static unsafe void htk(std.aiz* b, ATL.fm* A_0, ATL.fm* A_1)
    {
    }

    /// <summary>
    /// 2305843009213693951 is 2^61 - 1, the largest count whose product with 8 bytes still fits in
    /// 64 bits.
    /// </summary>
    internal static unsafe ulong StringVectorMaxSize(std.aiz* b) => 2305843009213693951uL;

    internal static unsafe std.aje* lrf(std.aiz* b) => (std.aje*)b;

    internal static unsafe ulong StringAllocatorMaxSize(std.aje* A_0) => 2305843009213693951uL;

    internal static unsafe std.aje* lrh(std.ajf* b) => (std.aje*)b;

    internal static unsafe void htv(std.aje* __unnamed000, ATL.fm* _Ptr, ATL.fm* b) => itn(_Ptr, b);

    /// <summary>
    /// Allocates exactly *_Count elements and leaves *_Count unchanged. WCharAllocateAtLeast does
    /// the same for characters.
    /// </summary>
    internal static unsafe ATL.fm* StringAllocateAtLeast(std.aje* _Al, ulong* _Count) => StringAllocate(_Al, (ulong)(*(long*)_Count));

    internal static unsafe ATL.fm* hty(ATL.fm** _It) => (ATL.fm*)(*(long*)_It);

    internal static unsafe ATL.fm* hua(ATL.fm** _It) => (ATL.fm*)(*(long*)_It);

    internal static unsafe char* WCharAllocateAtLeast(std.ok* _Al, ulong* _Count) => WCharAllocate(_Al, (ulong)(*(long*)_Count));

    internal static unsafe char** huc(char** _Arg) => _Arg;

    internal static unsafe ATL.fm* StringAllocate(std.aje* b, ulong _Count)
    {
        // Counts past the limit go to fwk before the multiplication could overflow.
        if (_Count > 2305843009213693951uL)
        {
            fwk();
        }
        var _Size_bytes = _Count * 8uL;
        // Zero bytes gives null. Under 4096 bytes goes through @new, and larger sizes go through
        // ghj. For example, 100 elements (800 bytes) use @new, and 600 elements (4800 bytes) use
        // ghj.
        var result = ((_Size_bytes == 0) ? null : ((_Size_bytes < 4096) ? Module1.@new(_Size_bytes) : ghj(_Size_bytes)));
        return (ATL.fm*)result;
    }

    /// <summary>
    /// Same sizing rule as StringAllocate for 2-byte elements. The limit keeps _Count * 2 below 2^64.
    /// </summary>
    internal static unsafe char* WCharAllocate(std.ok* b, ulong _Count)
    {
        if (_Count > 9223372036854775807uL)
        {
            fwk();
        }
        var _Size_bytes = _Count * 2uL;
        var result = ((_Size_bytes == 0) ? null : ((_Size_bytes < 4096) ? Module1.@new(_Size_bytes) : ghj(_Size_bytes)));
        return (char*)result;
    }

    internal static unsafe ATL.fm** hui(ATL.fm** _Arg) => _Arg;

    internal static unsafe ATL.fm* huk(ATL.fm* _Arg) => _Arg;

    /// <summary>
    /// Converts an element count to bytes with the same overflow guard as StringAllocate.
    /// TwoByteElementsSize does the same for 2-byte elements.
    /// </summary>
    internal static ulong EightByteElementsSize(ulong _Count)
    {
        if (_Count > 2305843009213693951uL)
        {
            fwk();
        }
        return _Count * 8uL;
    }

    internal static ulong TwoByteElementsSize(ulong _Count)
    {
        if (_Count > 9223372036854775807uL)
        {
            fwk();
        }
        return _Count * 2uL;
    }

    internal static unsafe ATL.fm* huo(ATL.fm* _Arg) => _Arg;

    internal static unsafe void hup(std.aje* __unnamed000, ATL.fm* _Ptr, ATL.fm* b) => itn(_Ptr, b);

    internal static unsafe ATL.fm* huq(ATL.fm* _Arg) => _Arg;

    internal static unsafe void hur(std.aje* __unnamed000, ATL.fm* _Ptr, ATL.fm* b) => itn(_Ptr, b);

    /// <summary>
    /// Passes start index 0 and count -1 to izf.
    /// </summary>
    internal static unsafe void StringArrayRemoveAll(CStringArray* b) => izf(b, 0, -1);

    internal static unsafe long time(long* _Time) => _time64(_Time);

    internal static unsafe int DeleteFile(char* lpFileName) => DeleteFileW(lpFileName);

    internal static unsafe void delete(void* A_0, void* A_1, af.__clr_placement_new_t A_2)
    {
    }

    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments) => FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, af.__clr_placement_new_t __unnamed002) => _Where;

    /// <summary>
    /// The string is viewed as ATL.nj, and its length comes from iui.
    /// </summary>
    internal static unsafe int su_GetLength(ATL.fm* @string) => iui((ATL.nj*)@string);

    internal static unsafe void* @new(ulong __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002) => _Where;

    /// <summary>
    /// Returns true when itq reports a nonzero comparison result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringNotEquals(ATL.fm* str1, char* psz2) => (itq(str1, psz2) != 0 ? 1 : 0) != 0;

    /// <summary>
    /// Passes the numeric template ID in place of a name pointer. Casting to ushort drops bits
    /// above 15, so 0x10065 becomes 0x65.
    /// </summary>
    internal static unsafe int hvi(CDialog* b, uint nIDTemplate, CWnd* pParentWnd) => hvi(b, (char*)(ushort)nIDTemplate, pParentWnd);

    /// <summary>
    /// Stores the time value directly as the object's only 64-bit field.
    /// </summary>
    internal static unsafe ATL.CTime* TimeConstruct(ATL.CTime* b, long time)
    {
        *(long*)b = time;
        return b;
    }

    /// <summary>
    /// Forwards to the full overload with mask 3, zero state fields and zero lParam.
    /// </summary>
    internal static unsafe int hvl(CListCtrl* b, int nItem, char* lpszItem, int nImage) => hvl(b, 3u, nItem, lpszItem, 0u, 0u, nImage, 0L);

    /// <summary>
    /// lpMMI is not read. Only izl runs.
    /// </summary>
    internal static unsafe void WndOnGetMinMaxInfo(CWnd* b, tagMINMAXINFO* lpMMI) => izl(b);

    /// <summary>
    /// Size and type are ignored. Only izl is called, as in WndOnGetMinMaxInfo.
    /// </summary>
    internal static unsafe void WndOnSize(CWnd* b, uint nType, int cx, int cy) => izl(b);

    /// <summary>
    /// The new font handle is given to izn to attach to the CFont. If CreateFontIndirectW fails,
    /// the handle passed on is null.
    /// </summary>
    internal static unsafe int FontCreateIndirect(CFont* b, tagLOGFONTW* lpLogFont) => izn((CGdiObject*)b, (void*)CreateFontIndirectW(lpLogFont));

    internal static unsafe int GetObject(void* h, int c, void* pv) => GetObjectW(h, c, pv);

    internal static unsafe HICON__* AppLoadIcon(CWinApp* b, uint nIDResource)
    {
        // The numeric resource ID is carried in the pointer value, and b is not used.
        char* resourceName = (char*)(ushort)nIDResource;
        // The module is searched for the ID with resource type 14, and the icon is then loaded
        // from that module.
        return LoadIconW(AfxFindResourceHandle(resourceName, (char*)14L), resourceName);
    }

    internal static unsafe void WndDoDataExchange(CWnd* b, CDataExchange* pDX)
    {
    }

    internal static unsafe CObject* hwm(CObject* b) => b;

    /// <summary>
    /// Same lazy creation as GetCmdLineInfo. A constructor throw frees the 56-byte block directly. The size
    /// must match the allocation.
    /// </summary>
    internal static unsafe belnezoRegistrationMgr_c* GetRegistrationMgr()
    {
        belnezoRegistrationMgr_c* result;
        // eji caches the instance. When @new returns null, eji stays null and the next call
        // repeats the attempt.
        if (eji == null)
        {
            belnezoRegistrationMgr_c* memory = (belnezoRegistrationMgr_c*)Module1.@new(56uL);
            bool successfulInit = false;
            try
            {
                if (memory != null)
                {
                    result = hwz(memory);
                    successfulInit = true;
                }
                else
                {
                    result = null;
                    successfulInit = true;
                }
            }
            finally
            {
                if (!successfulInit)
                {
                    Module1.delete(memory, 56uL);
                }
            }
            eji = result;
        }
        return eji;
    }

    internal static unsafe void* RegistrationMgrDelete(belnezoRegistrationMgr_c* b, uint A_0)
    {
        hxa(b);
        if ((A_0 & 1) != 0)
        {
            Module1.delete(b, 56uL);
        }
        return (void*)b;
    }

    /// <summary>
    /// hxb and hxc both call hxd. hxb passes 0 and forceReg, while hxc passes 1 and 0.
    /// </summary>
    internal static unsafe int hxb(belnezoRegistrationMgr_c* b, int forceReg) => hxd(b, 0, forceReg);

    internal static unsafe int hxc(belnezoRegistrationMgr_c* b) => hxd(b, 1, 0);

    /// <summary>
    /// hxf, hxi, hxr and hxv create empty iterators by zeroing the stored element pointer.
    /// </summary>
    internal static unsafe std.ajw* hxf(std.ajw* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe std.ajx* hxi(std.ajx* b)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// The record is viewed as ATL.fm, so itm destroys a string at its start.
    /// </summary>
    internal static unsafe void DllInfoDestroy(DLLInfo_t* b) => itm((ATL.fm*)b);

    internal static unsafe DLLInfo_t* hxp(std.ajx* b) => (DLLInfo_t*)(*(long*)b);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool hxq(std.ajy* b, std.ajy* _Right) => (((*(long*)b == *(long*)_Right ? 1 : 0) == 0) ? 1 : 0) != 0;

    internal static unsafe std.ajy* hxr(std.ajy* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe TlbInfo_t* hxt(std.ajw* b) => (TlbInfo_t*)(*(long*)b);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool hxu(std.ajz* b, std.ajz* _Right) => (((*(long*)b == *(long*)_Right ? 1 : 0) == 0) ? 1 : 0) != 0;

    internal static unsafe std.ajz* hxv(std.ajz* b)
    {
        *(long*)b = 0L;
        return b;
    }

    /// <summary>
    /// Copies the vector's start pointer into the iterator c and returns c. TlbInfoVectorBegin does
    /// the same for its vector.
    /// </summary>
    internal static unsafe std.ajx* DllInfoVectorBegin(std.aka* b, std.ajx* c)
    {
        *(long*)c = *(long*)b;
        return c;
    }

    internal static unsafe void DllInfoVectorPushBack(std.aka* b, DLLInfo_t* _Val) => hzg(b, _Val);

    internal static unsafe void hya(std.aka* b) => hys(b);

    internal static unsafe std.ajw* TlbInfoVectorBegin(std.akb* b, std.ajw* c)
    {
        *(long*)c = *(long*)b;
        return c;
    }

    internal static unsafe void TlbInfoVectorPushBack(std.akb* b, TlbInfo_t* _Val) => hzl(b, _Val);

    internal static unsafe void hyg(std.akb* b) => hyu(b);

    /// <summary>
    /// This overload stores the element pointer and ignores the container argument. The hxf, hxr
    /// and hxv overloads behave the same way.
    /// </summary>
    internal static unsafe std.ajx* hxi(std.ajx* b, DLLInfo_t* A_0, std._Container_base0* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    internal static unsafe std.ajw* hxf(std.ajw* b, TlbInfo_t* A_0, std._Container_base0* A_1)
    {
        *(long*)b = (long)A_0;
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool hyl(std.ajy* b, std.ajy* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) != 0;

    internal static unsafe std.ajy* hym(std.ajy* b)
    {
        *(long*)b += 16L;
        return b;
    }

    internal static unsafe DLLInfo_t* hyn(std.ajy* b) => (DLLInfo_t*)(*(long*)b);

    internal static unsafe std.ajy* hxr(std.ajy* b, DLLInfo_t* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool hyo(std.ajz* b, std.ajz* _Right) => (*(long*)b == *(long*)_Right ? 1 : 0) != 0;

    internal static unsafe std.ajz* hyp(std.ajz* b)
    {
        *(long*)b += 16L;
        return b;
    }

    internal static unsafe TlbInfo_t* hyq(std.ajz* b) => (TlbInfo_t*)(*(long*)b);

    internal static unsafe std.ajz* hxv(std.ajz* b, TlbInfo_t* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)b = (long)_Parg;
        return b;
    }

    /// <summary>
    /// hyr, hyt, hyz and hzb only reinterpret the container as the matching allocator type. No data
    /// is touched.
    /// </summary>
    internal static unsafe std.akc* hyr(std.aka* b) => (std.akc*)b;

    internal static unsafe std.akd* hyt(std.akb* b) => (std.akd*)b;

    internal static unsafe void hyx(std.ajy* b, std.ajy* _Right)
    {
    }

    internal static unsafe void hyy(std.ajz* b, std.ajz* _Right)
    {
    }

    internal static unsafe std.akc* hyz(std.ake* b) => (std.akc*)b;

    internal static unsafe std.akd* hzb(std.akf* b) => (std.akd*)b;
}
