/*
 * Gives native structures, addressed through raw pointers, their small operations. Most of them
 * read, write, compare or step the pointer-sized word at offset 0. The rest forward to helpers
 * such as aubb, auaw, adrv, afed or aevp. Several groups work together: iterator words are set
 * from a pointer, compared for equality, dereferenced and moved by 16 bytes, which matches the
 * 16-byte element size the buffer allocators use. Allocators reject counts whose byte size would
 * overflow 64 bits, then call @new and fall to atzf when nothing was allocated. Shared state lives
 * in the static fields hun, eol, fdw, fdu and iao.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Each exception destroyer casts its argument to Native.exception* and hands it to aubb, so
    /// aubb receives the same address viewed as the exception base.
    /// </summary>
    internal static unsafe void DestroyBadYear(boost.gregorian.bad_year* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyBadMonth(boost.gregorian.bad_month* a)
    {
        aubb((Native.exception*)a);
    }

    /// <summary>
    /// Copies only the first four bytes from other into a, so the thread id is handled as a single
    /// int. Returns a so the call can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.thread.id* AssignThreadId(boost.thread.id* a, boost.thread.id* other)
    {
        *(int*)a = *(int*)other;
        return a;
    }

    /// <summary>
    /// Same four-byte copy as AssignThreadId. Any bytes after the first int are left as they were.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.thread_detail.default_barrier_reseter* AssignBarrierReseter(boost.thread_detail.default_barrier_reseter* a, boost.thread_detail.default_barrier_reseter* other)
    {
        *(int*)a = *(int*)other;
        return a;
    }

    /// <summary>
    /// Zeroing the leading 8-byte word makes IsFunctionBaseEmpty report true afterwards.
    /// </summary>
    internal static unsafe boost.function_base* ClearFunctionBase(boost.function_base* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// True only when the whole leading word is 0. The U1 attribute marshals the result as a
    /// one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFunctionBaseEmpty(boost.function_base* a)
    {
        return *(long*)a == 0L;
    }

    /// <summary>
    /// Tests only bit 0 of the leading word, while GetFunctionWz clears that bit to get the
    /// pointer. For example, a word of 0x1001 has the flag set and points at 0x1000.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFunctionBaseTarget(boost.function_base* a)
    {
        return (*(long*)a & 1L) != 0L;
    }

    internal static unsafe void DestroyBadFunctionCall(boost.bad_function_call* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyFutureError(boost.future_error* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyBrokenPromise(boost.broken_promise* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyFutureAlreadyRetrieved(boost.future_already_retrieved* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyPromiseAlreadySatisfied(boost.promise_already_satisfied* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyPromiseMoved(boost.promise_moved* a)
    {
        aubb((Native.exception*)a);
    }

    /// <summary>
    /// Returns its argument unchanged. NoopNoncopyable does nothing at all.
    /// </summary>
    internal static unsafe boost.asio.detail.noncopyable* GetNoncopyable(boost.asio.detail.noncopyable* a)
    {
        return a;
    }

    internal static unsafe void NoopNoncopyable(boost.asio.detail.noncopyable* a)
    {
    }

    /// <summary>
    /// Calls adlk only when the first int of the error code is nonzero and the static hun is set. A
    /// zero code or a null hun makes the call a no-op, and because of the &amp;&amp; order, hun is
    /// not read when the code is zero.
    /// </summary>
    internal static unsafe void ReportErrorCode(boost.system.error_code* err, sbyte* location)
    {
        if (*(int*)err != 0 && hun != null) adlk(err, location);
    }

    /// <summary>
    /// The system, generic and iostream getters all call auaw with no arguments and return whatever
    /// it gives.
    /// </summary>
    internal static unsafe boost.system.error_category* GetSystemErrorCategory()
    {
        return auaw();
    }

    internal static unsafe boost.system.error_category* GetGenericErrorCategory()
    {
        return auaw();
    }

    internal static unsafe boost.system.error_category* GetIostreamErrorCategory()
    {
        return auaw();
    }

    /// <summary>
    /// Stores the auaw() result in the static eol. The Fdw and Fdu initializers do the same for fdw
    /// and fdu, so each field holds what auaw returned when its initializer ran.
    /// </summary>
    internal static unsafe void InitErrorCategoryEol()
    {
        eol = auaw();
    }

    internal static unsafe void InitErrorCategoryFdw()
    {
        fdw = auaw();
    }

    internal static unsafe void InitErrorCategoryFdu()
    {
        fdu = auaw();
    }

    internal static unsafe boost.asio.io_service.id* GetIoServiceId(boost.asio.io_service.id* a)
    {
        return a;
    }

    /// <summary>
    /// Treats the start of the win_mutex as a Win32 CRITICAL_SECTION. Windows requires
    /// UnlockWinMutex to run on the thread that locked, once per lock, because critical sections
    /// count recursive entries.
    /// </summary>
    internal static unsafe void LockWinMutex(boost.asio.detail.win_mutex* a)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)a);
    }

    internal static unsafe void UnlockWinMutex(boost.asio.detail.win_mutex* a)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)a);
    }

    internal static unsafe void DestroyInvalidServiceOwner(boost.asio.invalid_service_owner* a)
    {
        aubb((Native.exception*)a);
    }

    internal static unsafe void DestroyServiceAlreadyExists(boost.asio.service_already_exists* a)
    {
        aubb((Native.exception*)a);
    }

    /// <summary>
    /// Passes the object to acnm as a GmValue with true and 0. DestroyPathIterator does exactly the
    /// same.
    /// </summary>
    internal static unsafe void DestroyPath(boost.filesystem.path* a)
    {
        acnm((Native.GmValue*)a, true, 0ul);
    }

    internal static unsafe void DestroyPathIterator(boost.filesystem.path.iterator* a)
    {
        acnm((Native.GmValue*)a, true, 0ul);
    }

    /// <summary>
    /// Forwards the from and from_end pointers and the target to adnk, adding the value of auax()
    /// as a fourth argument.
    /// </summary>
    internal static unsafe void ConvertCharRange(char* from, char* from_end, Native.PathString* to)
    {
        adnk(from, from_end, to, auax());
    }

    /// <summary>
    /// Passes a start of 0 and a count of ulong.MaxValue to adoe, and returns adoe's result rather
    /// than a. AssignFullRange is identical.
    /// </summary>
    internal static unsafe Native.PathString* AssignAllRange(Native.PathString* a, Native.PathString* _Right)
    {
        return adoe(a, _Right, 0ul, ulong.MaxValue);
    }

    internal static unsafe Native.PathString* AssignFullRange(Native.PathString* a, Native.PathString* _Right)
    {
        return adoe(a, _Right, 0ul, ulong.MaxValue);
    }

    /// <summary>
    /// Zeroes the leading word, which GetErrorInfoContainer then reads back as a null container
    /// pointer.
    /// </summary>
    internal static unsafe boost.exception_detail.nq* ClearErrorInfo(boost.exception_detail.nq* a)
    {
        *(long*)a = 0L;
        return a;
    }

    /// <summary>
    /// Hands adok the raw pointer value held in x's leading word rather than x itself. Here, a is
    /// changed only through adok.
    /// </summary>
    internal static unsafe boost.exception_detail.nq* AssignErrorInfo(boost.exception_detail.nq* a, boost.exception_detail.nq* x)
    {
        adok(a, *(long*)x);
        return a;
    }

    /// <summary>
    /// Reinterprets the leading word as the container pointer, so an nq cleared by ClearErrorInfo
    /// yields null.
    /// </summary>
    internal static unsafe boost.exception_detail.error_info_container* GetErrorInfoContainer(boost.exception_detail.nq* a)
    {
        return (boost.exception_detail.error_info_container*)*(long*)a;
    }

    /// <summary>
    /// These self getters return their argument and do nothing else.
    /// </summary>
    internal static unsafe boost.si* GetSiSelf(boost.si* a)
    {
        return a;
    }

    internal static unsafe boost.sj* GetSjSelf(boost.sj* a)
    {
        return a;
    }

    internal static unsafe boost.sk* GetSkSelf(boost.sk* a)
    {
        return a;
    }

    internal static unsafe boost.sl* GetSlSelf(boost.sl* a)
    {
        return a;
    }

    internal static unsafe boost.sm* GetSmSelf(boost.sm* a)
    {
        return a;
    }

    internal static unsafe boost.sn* GetSnSelf(boost.sn* a)
    {
        return a;
    }

    internal static unsafe boost.so* GetSoSelf(boost.so* a)
    {
        return a;
    }

    internal static unsafe boost.sp* GetSpSelf(boost.sp* a)
    {
        return a;
    }

    internal static unsafe boost.sq* GetSqSelf(boost.sq* a)
    {
        return a;
    }

    /// <summary>
    /// Zeroes a's word before adrv copies from f, so adrv always receives an empty destination. The
    /// nz pointers are passed as uh, the same path that AssignUh takes.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.nz* AssignNz(boost.nz* a, boost.nz* f)
    {
        *(long*)a = 0L;
        adrv((boost.uh*)a, (boost.uh*)f);
        return a;
    }

    internal static unsafe void ReleaseUh(boost.uh* a)
    {
        adrj(a);
    }

    /// <summary>
    /// Reads the operation pointer from the leading word. GetIocpOperationPtr instead returns the
    /// address of that word.
    /// </summary>
    internal static unsafe boost.asio.detail.win_iocp_operation* GetIocpOperation(boost.asio.detail.ol* a)
    {
        return (boost.asio.detail.win_iocp_operation*)*(long*)a;
    }

    internal static unsafe boost.asio.detail.signal_op* GetSignalOp(boost.asio.detail.ux* a)
    {
        return (boost.asio.detail.signal_op*)*(long*)a;
    }

    /// <summary>
    /// True when the leading word is 0, which is the same word GetSignalOp returns as a pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUxEmpty(boost.asio.detail.ux* a)
    {
        return *(long*)a == 0L;
    }

    /// <summary>
    /// The characters come from the pointer stored at offset 0, the slot that InitBhFromChars
    /// writes.
    /// </summary>
    internal static unsafe char* GetBhChars(Native.bh* a)
    {
        return (char*)*(long*)a;
    }

    /// <summary>
    /// Both m_imp getters are identical: each casts the leading word of a pj to the m_imp pointer.
    /// </summary>
    internal static unsafe boost.filesystem.filesystem_error.m_imp* GetFilesystemMImp(boost.pj* a)
    {
        return (boost.filesystem.filesystem_error.m_imp*)*(long*)a;
    }

    internal static unsafe boost.filesystem.filesystem_error.m_imp* GetFilesystemMImpAlt(boost.pj* a)
    {
        return (boost.filesystem.filesystem_error.m_imp*)*(long*)a;
    }

    internal static unsafe void ReleaseMappedType(boost.asio.detail.oo.mapped_type* a)
    {
        adrk((boost.asio.detail.xl*)a);
    }

    /// <summary>
    /// Returns b, the source, and never writes to a. AssignJc, AssignHo, AssignJa, AssignIc,
    /// AssignIk, AssignIa and AssignIh also return their second argument, while the SpecialName
    /// Copy helpers return a.
    /// </summary>
    internal static unsafe Native.IteratorTarget* AssignJu(Native.IteratorTarget* a, Native.IteratorTarget* b)
    {
        return b;
    }

    internal static unsafe Native.Allocator* AssignJc(Native.Allocator* a, Native.Allocator* b)
    {
        return b;
    }

    /// <summary>
    /// Masks off bit 0 with -2, which has every bit set except the lowest, so the flag tested by
    /// HasFunctionBaseTarget is dropped from the pointer. For example, 0x2003 becomes 0x2002.
    /// </summary>
    internal static unsafe boost.detail.function.wz* GetFunctionWz(boost.uh* a)
    {
        return (boost.detail.function.wz*)(*(long*)a & -2L);
    }

    /// <summary>
    /// Same zero-then-adrv sequence as AssignNz, and returns a.
    /// </summary>
    [SpecialName]
    internal static unsafe boost.uh* AssignUh(boost.uh* a, boost.uh* f)
    {
        *(long*)a = 0L;
        adrv(a, f);
        return a;
    }

    /// <summary>
    /// Stores only the character pointer. _Pstring is ignored, so the bh keeps no link to any
    /// owning string.
    /// </summary>
    internal static unsafe Native.bh* InitBhFromChars(Native.bh* a, char* _Parg, Native._Container_base0* _Pstring)
    {
        *(long*)a = (long)_Parg;
        return a;
    }

    /// <summary>
    /// This getter and the ones after it ignore their second argument and return a.
    /// </summary>
    internal static unsafe Native.IteratorTarget* GetJuSelf(Native.IteratorTarget* a, Native.ho* _Right)
    {
        return a;
    }

    internal static unsafe Native.ho* GetHoSelf(Native.ho* a, Native.ho* _Al)
    {
        return a;
    }

    internal static unsafe Native.Allocator* GetJcSelf(Native.Allocator* a, Native.CharAllocatorAlt* _Right)
    {
        return a;
    }

    internal static unsafe Native.CharAllocatorAlt* GetJaSelf(Native.CharAllocatorAlt* a, Native.CharAllocatorAlt* _Al)
    {
        return a;
    }

    /// <summary>
    /// Builds the result from _Mode one bit at a time. If bit 1 is clear the result starts at 4,
    /// otherwise at 0; a clear bit 2 adds 2, bit 8 adds 8, and bit 4 adds 16. For example, _Mode 9
    /// (1|8) gives 0|2|8 = 10, _Mode 2 gives 4, _Mode 3 gives 0, and _Mode 0 gives 6. The ue
    /// argument is unused.
    /// </summary>
    internal static unsafe int ConvertOpenMode(Native.ue* a, int _Mode)
    {
        int num = 0;
        int num1;
        if ((_Mode & 1) != 0)
        {
            num1 = num;
        }
        else
        {
            num1 = 4;
        }
        num = num1;
        if ((_Mode & 2) == 0)
        {
            num = num | 2;
        }
        if ((_Mode & 8) != 0)
        {
            num = num | 8;
        }
        // Input bit 4 maps to output 16, not 4. Output 4 comes only from bit 1 being clear.
        if ((_Mode & 4) != 0)
        {
            num = num | 16;
        }
        return num;
    }

    internal static unsafe Native.ho* AssignHo(Native.ho* a, Native.ho* _Right)
    {
        return _Right;
    }

    internal static unsafe Native.CharAllocatorAlt* AssignJa(Native.CharAllocatorAlt* a, Native.CharAllocatorAlt* _Right)
    {
        return _Right;
    }

    /// <summary>
    /// Leaves a as it is and returns it, without reading A_0.
    /// </summary>
    [SpecialName]
    internal static unsafe Native.CharAllocatorAlt* CopyJa(Native.CharAllocatorAlt* a, Native.CharAllocatorAlt* A_0)
    {
        return a;
    }

    /// <summary>
    /// Every category getter in this run returns a without reading pszCategoryName, so the name has
    /// no effect on the object.
    /// </summary>
    internal static unsafe ATL.aak* GetCategoryAak(ATL.aak* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aam* GetCategoryAam(ATL.aam* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aao* GetCategoryAao(ATL.aao* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aaq* GetCategoryAaq(ATL.aaq* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aas* GetCategoryAas(ATL.aas* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aau* GetCategoryAau(ATL.aau* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aaw* GetCategoryAaw(ATL.aaw* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aay* GetCategoryAay(ATL.aay* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aba* GetCategoryAba(ATL.aba* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abc* GetCategoryAbc(ATL.abc* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abe* GetCategoryAbe(ATL.abe* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abg* GetCategoryAbg(ATL.abg* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abi* GetCategoryAbi(ATL.abi* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abk* GetCategoryAbk(ATL.abk* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abm* GetCategoryAbm(ATL.abm* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abo* GetCategoryAbo(ATL.abo* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abq* GetCategoryAbq(ATL.abq* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abs* GetCategoryAbs(ATL.abs* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abu* GetCategoryAbu(ATL.abu* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.abw* GetCategoryAbw(ATL.abw* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aby* GetCategoryAby(ATL.aby* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.aca* GetCategoryAca(ATL.aca* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe ATL.acc* GetCategoryAcc(ATL.acc* a, sbyte* pszCategoryName)
    {
        return a;
    }

    internal static unsafe void DestroyPy(ATL.py* a)
    {
        adoa(a);
    }

    /// <summary>
    /// Both Jp helpers return their argument unchanged.
    /// </summary>
    internal static unsafe Native.PathString* GetJpArg(Native.PathString* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Native.PathString* GetJpArgAlt(Native.PathString* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the address of the ol's leading word, typed as a pointer to an operation pointer.
    /// This is the same word that GetIocpOperation reads.
    /// </summary>
    internal static unsafe boost.asio.detail.win_iocp_operation** GetIocpOperationPtr(boost.asio.detail.ol* q)
    {
        return (boost.asio.detail.win_iocp_operation**)q;
    }

    /// <summary>
    /// Each of the three registrations passes the address of a handler to _atexit_m. All three
    /// handlers have empty bodies, so running them at exit changes nothing.
    /// </summary>
    internal static unsafe void RegisterExitHandlerFf()
    {
        _atexit_m((delegate*<void>)&ExitHandlerFf);
    }

    internal static unsafe void RegisterExitHandlerFe()
    {
        _atexit_m((delegate*<void>)&ExitHandlerFe);
    }

    internal static unsafe void RegisterExitHandlerFd()
    {
        _atexit_m((delegate*<void>)&ExitHandlerFd);
    }

    internal static void ExitHandlerFd()
    {
    }

    internal static void ExitHandlerFe()
    {
    }

    internal static void ExitHandlerFf()
    {
    }

    /// <summary>
    /// The aeg, ael and aem helpers each pair a self getter with an empty destroyer. The destroyer
    /// for io_service.id is empty as well.
    /// </summary>
    internal static unsafe boost.asio.detail.aeg* GetDetailAeg(boost.asio.detail.aeg* a)
    {
        return a;
    }

    internal static unsafe void DestroyDetailAeg(boost.asio.detail.aeg* a)
    {
    }

    internal static unsafe boost.asio.detail.ael* GetDetailAel(boost.asio.detail.ael* a)
    {
        return a;
    }

    internal static unsafe void DestroyDetailAel(boost.asio.detail.ael* a)
    {
    }

    internal static unsafe boost.asio.detail.aem* GetDetailAem(boost.asio.detail.aem* a)
    {
        return a;
    }

    internal static unsafe void DestroyDetailAem(boost.asio.detail.aem* a)
    {
    }

    internal static unsafe void DestroyIoServiceId(boost.asio.io_service.id* a)
    {
    }

    /// <summary>
    /// Returns a unchanged, and A_0 is not copied. AssignAag does the same.
    /// </summary>
    [SpecialName]
    internal static unsafe Native.aaa* AssignAaa(Native.aaa* a, Native.aaa* A_0)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe Native.aag* AssignAag(Native.aag* a, Native.aag* A_0)
    {
        return a;
    }

    /// <summary>
    /// The three any-pointer helpers ignore the source and return a.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* AssignAnyPointerNw(boost.detail.sp_any_pointer* a, boost.nw* A_0)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignAnyPointerCy(boost.detail.sp_any_pointer* a, boost.exception_detail.cy* A_0)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignAnyPointerCz(boost.detail.sp_any_pointer* a, boost.exception_detail.cz* A_0)
    {
        return a;
    }

    /// <summary>
    /// The afp and afq pointer getters always return null, with or without a type_info.
    /// </summary>
    internal static unsafe void* GetAfpTypeInfoPtr(boost.detail.afp* a, type_info* A_0)
    {
        return null;
    }

    internal static unsafe void* GetAfpPtr(boost.detail.afp* a)
    {
        return null;
    }

    internal static unsafe void* GetAfqTypeInfoPtr(boost.detail.afq* a, type_info* A_0)
    {
        return null;
    }

    internal static unsafe void* GetAfqPtr(boost.detail.afq* a)
    {
        return null;
    }

    /// <summary>
    /// Writes exactly 4 bytes, the size of a uint, from c through aeto in memory order. Returns a
    /// so the call can be chained.
    /// </summary>
    internal static unsafe io.aqq* WriteUintToIo(io.aqq* a, uint* c)
    {
        aeto(a, (void*)c, 4ul);
        return a;
    }

    /// <summary>
    /// RtlSecureZeroMemory writes zeros that the C compiler does not remove as dead stores, so
    /// length bytes from pMem end up zero.
    /// </summary>
    internal static unsafe void SecureZeroMemory(void* pMem, ulong length)
    {
        RtlSecureZeroMemory(pMem, length);
    }

    /// <summary>
    /// Handles the key set id through its raw form at the same address. Initialization goes to
    /// aeur, and destruction goes to DestroyRawKeySetId, whose body is empty.
    /// </summary>
    internal static unsafe crypto.CKeySetId* InitKeySetId(crypto.CKeySetId* a)
    {
        aeur((crypto.SRawKeySetId*)a);
        return a;
    }

    internal static unsafe void DestroyKeySetId(crypto.CKeySetId* a)
    {
        DestroyRawKeySetId((crypto.SRawKeySetId*)a);
    }

    /// <summary>
    /// Equality uses aeuu, the same routine LessKeySetIdPtr calls, while CompareKeySetIdSame and
    /// CompareRawKeySetId use aeuv.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareKeySetIdEq(crypto.CKeySetId* a, crypto.CKeySetId* comperand)
    {
        return aeuu((crypto.SRawKeySetId*)a, (crypto.SRawKeySetId*)comperand);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareKeySetIdSame(crypto.CKeySetId* a, crypto.CKeySetId* comperand)
    {
        return aeuv((crypto.SRawKeySetId*)a, (crypto.SRawKeySetId*)comperand);
    }

    /// <summary>
    /// Negates aeuv, so for any pair exactly one of CompareKeySetIdSame and CompareKeySetIdDiff is
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareKeySetIdDiff(crypto.CKeySetId* a, crypto.CKeySetId* comperand)
    {
        return !aeuv((crypto.SRawKeySetId*)a, (crypto.SRawKeySetId*)comperand);
    }

    /// <summary>
    /// A CKeySetId and its raw form share an address, so the cast changes only the type.
    /// </summary>
    internal static unsafe crypto.SRawKeySetId* GetRawKeySetId(crypto.CKeySetId* a)
    {
        return (crypto.SRawKeySetId*)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeySetIdValid(crypto.CKeySetId* a)
    {
        return aeva((crypto.SRawKeySetId*)a);
    }

    /// <summary>
    /// Returns the constant 20 for every key set id; no instance is consulted.
    /// </summary>
    internal static uint GetKeySetIdSize()
    {
        return 20u;
    }

    /// <summary>
    /// Orders the pointers held in two gg slots with null first. Null vs null gives false, null vs
    /// non-null gives true, and non-null vs null gives false. Only when both pointers are set does
    /// it call aeuu on the raw ids. The PtrLess object a is unused.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessKeySetIdPtr(crypto.CKeySetId.PtrLess* a, boost.gg* ptrL, boost.gg* ptrR)
    {
        long thisP;
        // num holds the left pointer word, and a zero here means the left slot is empty.
        long num = *(long*)ptrL;
        if (num == 0L)
        {
            int num1;
            if (*(long*)ptrR == 0L)
            {
                num1 = 0;
            }
            else
            {
                num1 = 1;
            }
            return num1 != 0;
        }
        thisP = *(long*)ptrR;
        if (thisP == 0L)
        {
            return false;
        }
        crypto.CKeySetId* cKeySetIdPointer = (crypto.CKeySetId*)thisP;
        return aeuu((crypto.SRawKeySetId*)num, (crypto.SRawKeySetId*)cKeySetIdPointer);
    }

    internal static unsafe cnt.TreeContainer* GetCntKb(boost.NodeHandle* a)
    {
        return (cnt.TreeContainer*)*(long*)a;
    }

    /// <summary>
    /// Reads the key set id pointer from a gg's leading word, the same word LessKeySetIdPtr
    /// inspects.
    /// </summary>
    internal static unsafe crypto.CKeySetId* GetKeySetIdFromGg(boost.gg* a)
    {
        return (crypto.CKeySetId*)*(long*)a;
    }

    internal static unsafe void DestroyRawKeySetId(crypto.SRawKeySetId* a)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareRawKeySetId(crypto.SRawKeySetId* a, crypto.SRawKeySetId* comperand)
    {
        return aeuv(a, comperand);
    }

    internal static void NoopVe()
    {
    }

    /// <summary>
    /// The character pointer is the leading word; OffsetKcChars adds a byte offset to it.
    /// </summary>
    internal static unsafe sbyte* GetKcChars(Native.StringBuffer* a)
    {
        return (sbyte*)*(long*)a;
    }

    /// <summary>
    /// Copies the pointer word from a into b and returns b, the destination. CopyHxToIr,
    /// CopyHyToAqz, CopyHyToAqv and CopyArcToAqw do the same for their types.
    /// </summary>
    internal static unsafe Native.CharPointerSource* CopyKcToHk(Native.StringBuffer* a, Native.CharPointerSource* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// The body is empty, so the filetime is left as it was.
    /// </summary>
    internal static unsafe void ResetFiletime(win.win_filetime_t* a)
    {
    }

    /// <summary>
    /// The add and subtract helpers scale their argument to a unit in which one second is 1000,
    /// then call aevp or aevt. For example, min 2 becomes 120000 and hour 1 becomes 3600000. The
    /// multiplication is done in int.
    /// </summary>
    internal static unsafe win.win_filetime_t* AddFiletimeSeconds(win.win_filetime_t* a, int sec)
    {
        return aevp(a, sec * 1000);
    }

    internal static unsafe win.win_filetime_t* AddFiletimeMinutes(win.win_filetime_t* a, int min)
    {
        return aevp(a, min * 60000);
    }

    internal static unsafe win.win_filetime_t* AddFiletimeHours(win.win_filetime_t* a, int hour)
    {
        return aevp(a, hour * 3600000);
    }

    internal static unsafe win.win_filetime_t* SubtractFiletimeSeconds(win.win_filetime_t* a, int sec)
    {
        return aevt(a, sec * 1000);
    }

    internal static unsafe win.win_filetime_t* SubtractFiletimeMinutes(win.win_filetime_t* a, int min)
    {
        return aevt(a, min * 60000);
    }

    internal static unsafe win.win_filetime_t* SubtractFiletimeHours(win.win_filetime_t* a, int hour)
    {
        return aevt(a, hour * 3600000);
    }

    /// <summary>
    /// Reads the FILETIME as one 64-bit count of 100-nanosecond ticks. It subtracts the tick count
    /// between the FILETIME epoch and the Unix epoch, then divides by 10,000,000 ticks per second.
    /// For example, 116444736000000000 + 50,000,000 gives 5.
    /// </summary>
    internal static unsafe ulong FiletimeToUnixSeconds(_FILETIME* ft)
    {
        return (ulong)(*(long*)ft - 116444736000000000L) / 10000000ul;
    }

    /// <summary>
    /// Writes one byte at the start of a. AssignAclCharAlt is the same.
    /// </summary>
    internal static unsafe Native.acl* AssignAclChar(Native.acl* a, sbyte _Ch)
    {
        *(sbyte*)a = _Ch;
        return a;
    }

    internal static unsafe Native.acl* AssignAclCharAlt(Native.acl* a, sbyte _Ch)
    {
        *(sbyte*)a = _Ch;
        return a;
    }

    /// <summary>
    /// True when alg equals the enum's default value, which is 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullAlgorithm(crypto.ECryptAlgs alg)
    {
        return default(crypto.ECryptAlgs) == alg;
    }

    internal static unsafe Native.ir* CopyHxToIr(Native.hx* a, Native.ir* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    /// <summary>
    /// Element _Pos sits _Pos*16 bytes past the array pointer held in the leading word, so pos 3 is
    /// at base+48.
    /// </summary>
    internal static unsafe boost.KeyHandle* OffsetHxByPos(Native.hx* a, ulong _Pos)
    {
        return (boost.KeyHandle*)((long)(_Pos * 16ul) + *(long*)a);
    }

    internal static unsafe Native.aqz* CopyHyToAqz(Native.hy* a, Native.aqz* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe Native.aqv* CopyHyToAqv(Native.hy* a, Native.aqv* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualIr(Native.ir* a, Native.ir* _Right)
    {
        return *(long*)a != *(long*)_Right;
    }

    /// <summary>
    /// Passes the aqx, viewed as an arc, to afed with b, false, the value and the static iao, then
    /// returns b. InsertArcValue does the same without the cast.
    /// </summary>
    internal static unsafe Native.arb* InsertAqxValue(Native.aqx* a, Native.arb* b, boost.gg* _Val)
    {
        afed((Native.arc*)a, b, false, _Val, iao);
        return b;
    }

    internal static unsafe Native.aqw* CopyArcToAqw(Native.arc* a, Native.aqw* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe boost.gf* GetAqvValue(Native.aqv* a)
    {
        return (boost.gf*)*(long*)a;
    }

    /// <summary>
    /// Steps forward 16 bytes, one element. Pairs with NotEqualAqv to walk from a begin word to an
    /// end word.
    /// </summary>
    internal static unsafe Native.aqv* AdvanceAqv(Native.aqv* a)
    {
        *(long*)a = *(long*)a + 16L;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualAqv(Native.aqv* a, Native.aqv* _Right)
    {
        return *(long*)a != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualAqw(Native.aqw* a, Native.aqw* _Right)
    {
        return *(long*)a != *(long*)_Right;
    }

    internal static unsafe logging.log_t* GetLogLogT(boost.aqy* a)
    {
        return (logging.log_t*)*(long*)a;
    }

    /// <summary>
    /// Frees the block whose pointer sits in the leading word. The word itself is left holding that
    /// pointer. DestroyAre and DestroyAri do the same.
    /// </summary>
    internal static unsafe void DestroyArd(Native.NativeBlock16Slot70* a)
    {
        delete((void*)*(long*)a);
    }

    internal static unsafe void DestroyAre(Native.NativeBlock16Slot21* a)
    {
        delete((void*)*(long*)a);
    }

    internal static unsafe void NoopIbIc(Native.NativeBlock24I* a, Native.ic* A_0)
    {
    }

    internal static unsafe Native.ic* AssignIc(Native.ic* a, Native.ic* b)
    {
        return b;
    }

    internal static unsafe void NoopHyGf(Native.hy* a, boost.gf* A_0, boost.gf* A_1)
    {
    }

    internal static unsafe void NoopIiIk(Native.NativeBlock24K* a, Native.ik* A_0)
    {
    }

    internal static unsafe Native.ik* AssignIk(Native.ik* a, Native.ik* b)
    {
        return b;
    }

    /// <summary>
    /// Moves the ir forward by one 16-byte element. EqualIr and NotEqualIr compare only this
    /// pointer word.
    /// </summary>
    internal static unsafe Native.ir* AdvanceIr(Native.ir* a)
    {
        *(long*)a = *(long*)a + 16L;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualIr(Native.ir* a, Native.ir* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    internal static unsafe Native.arb* InsertArcValue(Native.arc* a, Native.arb* b, boost.gg* _Val)
    {
        afed(a, b, false, _Val, iao);
        return b;
    }

    /// <summary>
    /// Stores afan's result for the key in b's leading word and returns b, so b can be tested
    /// against other aqw words with EqualAqw or NotEqualAqw.
    /// </summary>
    internal static unsafe Native.aqw* FindArcKeyval(Native.arc* a, Native.aqw* b, boost.gg* _Keyval)
    {
        *(long*)b = (long)afan(a, _Keyval);
        return b;
    }

    internal static unsafe crypto.CKeySetId.PtrLess* GetArdPtrLess(Native.NativeBlock16Slot70* a, crypto.CKeySetId.PtrLess* b)
    {
        return b;
    }

    internal static unsafe Native.arf* GetArfSelf(Native.arf* a)
    {
        return a;
    }

    internal static unsafe void DestroyAri(Native.NativeBlob16M* a)
    {
        delete((void*)*(long*)a);
    }

    /// <summary>
    /// The iterator constructors store only the raw position and ignore the container argument, so
    /// two iterators are equal whenever they hold the same address.
    /// </summary>
    internal static unsafe Native.aqv* InitAqvFromPtr(Native.aqv* a, boost.gf* _Parg, Native._Container_base0* _Pvector)
    {
        *(long*)a = (long)_Parg;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualAqv(Native.aqv* a, Native.aqv* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    internal static unsafe Native.aqz* InitAqzFromPtr(Native.aqz* a, boost.gf* _Parg, Native._Container_base0* _Pvector)
    {
        *(long*)a = (long)_Parg;
        return a;
    }

    internal static unsafe Native.aqw* InitAqwFromNode(Native.aqw* a, Native.arh* _Pnode, Native.arj* _Plist)
    {
        *(long*)a = (long)_Pnode;
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualAqw(Native.aqw* a, Native.aqw* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    /// <summary>
    /// Reads the node pointer from the ark's leading word, the word that InitArkFromNode writes.
    /// </summary>
    internal static unsafe Native.arh* GetArkNode(Native.ark* a)
    {
        return (Native.arh*)*(long*)a;
    }

    /// <summary>
    /// Adds _Pos bytes to the character pointer, so pos 5 gives the sixth byte.
    /// </summary>
    internal static unsafe sbyte* OffsetKcChars(Native.StringBuffer* a, ulong _Pos)
    {
        return (sbyte*)(*(long*)a + (long)_Pos);
    }

    internal static unsafe Native.ic* NoopIcIa(Native.ic* a, Native.ia* _Right)
    {
        return a;
    }

    internal static unsafe Native.ia* GetIaSelf(Native.ia* a, Native.ia* _Al)
    {
        return a;
    }

    /// <summary>
    /// 1152921504606846975 is 2^60 - 1, the largest count whose size at 16 bytes each still fits in
    /// 64 bits. GetIkMaxSize, GetIhMaxSize and GetIhMaxCount return the same constant.
    /// </summary>
    internal static unsafe ulong GetHyMaxSize(Native.hy* a)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe Native.ik* NoopIkIh(Native.ik* a, Native.ih* _Right)
    {
        return a;
    }

    internal static unsafe boost.gf* AllocIkBuffer(Native.ik* a, ulong _Count)
    {
        void* num = null;
        if ((_Count != 0ul))
        {
            if (1152921504606846975ul >= _Count)
            {
                num = @new(_Count * 16ul);
            }
            // Reached with a null num either when @new failed or when the count was over the
            // limit.
            if (null == num)
            {
                atzf();
                return null;
            }
        }
        return (boost.gf*)num;
    }

    internal static unsafe Native.ih* GetIhSelf(Native.ih* a, Native.ih* _Al)
    {
        return a;
    }

    internal static unsafe void NoopIr(Native.ir* a, Native.ir* A_0)
    {
    }

    internal static unsafe boost.gg* GetArcValue(Native.arc* a, boost.gg* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees a single node through delete. DeallocArmNodes and DeallocArnNodes also ignore the
    /// count and free only the pointer.
    /// </summary>
    internal static unsafe void DeallocAriNode(Native.NativeBlob16M* a, Native.arh* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe void NoopAqv(Native.aqv* a, Native.aqv* A_0)
    {
    }

    internal static unsafe Native.ark* InitArkFromNode(Native.ark* a, Native.arh* _Pnode, Native.arj* _Plist)
    {
        *(long*)a = (long)_Pnode;
        return a;
    }

    internal static unsafe Native.ia* AssignIa(Native.ia* a, Native.ia* b)
    {
        return b;
    }

    [SpecialName]
    internal static unsafe Native.ia* CopyIa(Native.ia* a, Native.ia* A_0)
    {
        return a;
    }

    internal static unsafe Native.ih* AssignIh(Native.ih* a, Native.ih* b)
    {
        return b;
    }

    [SpecialName]
    internal static unsafe Native.ih* CopyIh(Native.ih* a, Native.ih* A_0)
    {
        return a;
    }

    internal static unsafe boost.gf* AllocIhBuffer(Native.ih* a, ulong _Count)
    {
        void* num = null;
        if ((_Count != 0ul))
        {
            if (1152921504606846975ul >= _Count)
            {
                num = @new(_Count * 16ul);
            }
            if (null == num)
            {
                atzf();
                return null;
            }
        }
        return (boost.gf*)num;
    }

    internal static unsafe ulong GetIkMaxSize(Native.ik* a)
    {
        return 1152921504606846975ul;
    }

    /// <summary>
    /// Head, tail and sentinel are adjacent 8-byte slots, 0, 8 and 16 bytes past the pointer stored
    /// in the arc's leading word. Each is returned as the address of a node pointer rather than the
    /// pointer itself.
    /// </summary>
    internal static unsafe Native.arh** GetArcHead(Native.arc* a)
    {
        return (Native.arh**)*(long*)a;
    }

    internal static unsafe Native.arh** GetArcTail(Native.arc* a)
    {
        return (Native.arh**)(*(long*)a + 8L);
    }

    internal static unsafe boost.gg* GetGgValue(boost.gg* _Val)
    {
        return _Val;
    }

    internal static unsafe Native.arm* AssignAriArm(Native.NativeBlob16M* a, Native.arm* b)
    {
        return b;
    }

    internal static unsafe void DeallocArmNodes(Native.arm* a, Native.arh* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// A node's first 8 bytes hold a node pointer, so the node's address doubles as the address of
    /// that slot.
    /// </summary>
    internal static unsafe Native.arh** GetNodePtr(Native.arh* _Pnode)
    {
        return (Native.arh**)_Pnode;
    }

    internal static unsafe ulong GetIhMaxSize(Native.ih* _Al)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe Native.arh** GetArcSentinel(Native.arc* a)
    {
        return (Native.arh**)(*(long*)a + 16L);
    }

    internal static unsafe Native.arm* GetArmSelf(Native.arm* a)
    {
        return a;
    }

    internal static unsafe void DeallocArnNodes(Native.arn* a, Native.arh* _Ptr, ulong __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Delegates to afca with the aqw viewed as an ark; both hold a node pointer in their leading
    /// word.
    /// </summary>
    internal static unsafe Native.aqw* ClearAqw(Native.aqw* a)
    {
        afca((Native.ark*)a);
        return a;
    }

    internal static unsafe ulong GetIhMaxCount(Native.ih* a)
    {
        return 1152921504606846975ul;
    }

    internal static unsafe Native.arn* GetArnSelf(Native.arn* a)
    {
        return a;
    }

    /// <summary>
    /// Nodes take 48 bytes each, and 384307168202282325 is ulong.MaxValue / 48 rounded down, so
    /// count*48 cannot overflow. For example, count 2 asks for 96 bytes. A zero count returns null
    /// without calling atzf, and AllocArnNodes behaves the same.
    /// </summary>
    internal static unsafe Native.arh* AllocArmNodes(Native.arm* a, ulong _Count)
    {
        void* num = null;
        if ((_Count != 0ul))
        {
            if (384307168202282325ul >= _Count)
            {
                num = @new(_Count * 48ul);
            }
            if (null == num)
            {
                atzf();
                return null;
            }
        }
        return (Native.arh*)num;
    }

    internal static unsafe Native.arh* AllocArnNodes(Native.arn* a, ulong _Count)
    {
        void* num = null;
        if ((_Count != 0ul))
        {
            if (384307168202282325ul >= _Count)
            {
                num = @new(_Count * 48ul);
            }
            if (null == num)
            {
                atzf();
                return null;
            }
        }
        return (Native.arh*)num;
    }

    /// <summary>
    /// These foreach and mpl helpers always return null; only their pointer types differ.
    /// </summary>
    internal static unsafe boost.aro* GetForeachHxNull(Native.hx* A_0, int A_1)
    {
        return null;
    }

    internal static unsafe boost.@foreach.arp* GetForeachHxPtrNull(Native.hx** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
    {
        return null;
    }

    internal static unsafe boost.mpl.arq* GetForeachArpNull(boost.@foreach.arp* A_0)
    {
        return null;
    }

    internal static unsafe boost.@foreach.ars* GetForeachArsNull(Native.hx** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
    {
        return null;
    }

    internal static unsafe boost.mpl.art* GetMplArtNull(boost.mpl.arq* A_0, boost.@foreach.ars* A_1)
    {
        return null;
    }

    internal static unsafe boost.mpl.aru* GetMplAruNull(boost.aro* A_0, boost.mpl.art* A_1)
    {
        return null;
    }

    /// <summary>
    /// Keeps only the hx pointer in the leading word; the mpl argument is unused.
    /// </summary>
    internal static unsafe boost.foreach_detail_.arv* InitForeachArvFromHx(boost.foreach_detail_.arv* a, Native.hx* t, boost.mpl.bs* __unnamed001)
    {
        *(long*)a = (long)t;
        return a;
    }

    internal static unsafe boost.mpl.bw* GetMplBwNull(Native.hx* A_0)
    {
        return null;
    }

    internal static unsafe boost.foreach_detail_.arw* GetForeachArwNull(Native.hx* A_0, boost.mpl.bw* A_1)
    {
        return null;
    }

    /// <summary>
    /// A foreach walk compares the cursor words for equality, reads the current element as a
    /// KeyHandle pointer, then steps 16 bytes, the same element size OffsetHxByPos uses. End must
    /// be reached exactly in 16-byte steps, because equality is the only test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.arw* __unnamed002)
    {
        return *(long*)cur == *(long*)end;
    }

    internal static unsafe void AdvanceForeachCursor(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.arw* __unnamed001)
    {
        *(long*)cur = *(long*)cur + 16L;
    }

    internal static unsafe boost.KeyHandle* GetForeachCurrent(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.arw* __unnamed001)
    {
        return (boost.KeyHandle*)*(long*)cur;
    }

    /// <summary>
    /// Follows the same null-returning pattern as the hx helpers, but for hy.
    /// </summary>
    internal static unsafe boost.ary* GetHyNull(Native.hy* A_0, int A_1)
    {
        return null;
    }

    internal static unsafe boost.@foreach.arz* GetForeachHyPtrNull(Native.hy** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
    {
        return null;
    }

    internal static unsafe boost.mpl.asa* GetMplAsaNull(boost.@foreach.arz* A_0)
    {
        return null;
    }

    internal static unsafe boost.@foreach.asb* GetForeachAsbNull(Native.hy** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
    {
        return null;
    }
}
