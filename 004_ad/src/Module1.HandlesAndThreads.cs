/*
 * Low-level helpers that work on raw pointers: reinterpreting casts, fixed maximum-size answers,
 * single-element copies, and range copies that forward to shared workers. Owner helpers for
 * Windows kernel handles and service-control handles each manage one pointer-sized slot at the
 * start of the wrapper, and they must be used together: close, replace, release and validity
 * checks all read and write that same slot. Delete and Destroy pairs run a type-specific cleanup
 * routine and then free a block of fixed size, and the Destroy forms free only when bit 0 of flags
 * is set. Thread helpers set priority, name and swap thread pointers, and time helpers forward to
 * the CRT's 64-bit time functions.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// The address is reinterpreted as it stands, with nothing converted or copied, so the memory
    /// at self must already have the layout the caller expects of std.arj.
    /// </summary>
    internal static unsafe std.arj* CastToArj(std.arm* self)
    {
        return (std.arj*)self;
    }

    internal static unsafe uint* PassThroughUIntPtr(uint* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Moves exactly 8 bytes from source into self as a single long, then returns self so calls can
    /// chain; both addresses must cover at least 8 bytes.
    /// </summary>
    internal static unsafe std.amu* CopyLong(std.amu* self, std.amh* source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    internal static unsafe uint* PassThroughUIntArg(uint* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the same fixed constant on every call, whatever self points to; GetMaxSizeAro
    /// returns the same value for its allocator.
    /// </summary>
    internal static unsafe ulong GetMaxSize(std.arh* self)
    {
        return 576460752303423487ul;
    }

    internal static unsafe ulong GetMaxSizeAro(std.aro* allocator)
    {
        return 576460752303423487ul;
    }

    internal static unsafe std.aro* CastToAro(std.ari* self)
    {
        return (std.aro*)self;
    }

    internal static unsafe std.aro* CastToAroFromArn(std.arn* self)
    {
        return (std.aro*)self;
    }

    /// <summary>
    /// Views self as std.ari* and hands it with _Val to acdc, returning the node pointer that acdc
    /// produces.
    /// </summary>
    internal static unsafe std.arl* MakeNodeFromPtr(std.arh* self, std._Not_a_node_tag tag, uint* _Val)
    {
        return acdc((std.ari*)self, _Val);
    }

    internal static unsafe std.are* PassThroughAre(std.are* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.are* PassThroughAreAlt(std.are* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reinterprets self as std.aro* and gives the node to acbi; no result comes back.
    /// </summary>
    internal static unsafe void LinkNode(std.ari* self, std.arl* _Pnode)
    {
        acbi((std.aro*)self, _Pnode);
    }

    /// <summary>
    /// Copies one uint from value into the slot at _Ptr; both pointers must be valid for 4 bytes.
    /// </summary>
    internal static unsafe void CopyInt(std.aro* allocator, uint* _Ptr, uint* value)
    {
        *_Ptr = *value;
    }

    /// <summary>
    /// Writes false through flag and also returns false, so callers that read either the slot or
    /// the result see the same value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClearBoolFalse(bool* flag)
    {
        *flag = false;
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAutoAnyFalse(boost.foreach_detail_.auto_any_base* self)
    {
        return false;
    }

    /// <summary>
    /// Passes the address of acet to _atexit_m as an unmanaged function pointer, so acet is queued
    /// to run during process-exit handling; each call queues it once more.
    /// </summary>
    internal static unsafe void RegisterAtExit()
    {
        _atexit_m((delegate*<void>)(&acet));
    }

    /// <summary>
    /// Fills the static jtu with amrd's result; InitJtf fills jtf from the same call, and each call
    /// overwrites the earlier value.
    /// </summary>
    internal static unsafe void InitJtu()
    {
        jtu = amrd();
    }

    internal static unsafe void InitJtf()
    {
        jtf = amrd();
    }

    /// <summary>
    /// jts takes amre's result, the same call that GetSystemErrorCategory returns.
    /// </summary>
    internal static unsafe void InitJts()
    {
        jts = amre();
    }

    /// <summary>
    /// This method and each PassThroughV*, PassThroughW* and PassThroughX* below return self as is
    /// and write nothing.
    /// </summary>
    internal static unsafe ATL.vo* PassThroughVo(ATL.vo* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.vq* PassThroughVq(ATL.vq* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.vs* PassThroughVs(ATL.vs* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.vu* PassThroughVu(ATL.vu* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.vw* PassThroughVw(ATL.vw* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.vy* PassThroughVy(ATL.vy* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wa* PassThroughWa(ATL.wa* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wc* PassThroughWc(ATL.wc* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.we* PassThroughWe(ATL.we* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wg* PassThroughWg(ATL.wg* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wi* PassThroughWi(ATL.wi* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wk* PassThroughWk(ATL.wk* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wm* PassThroughWm(ATL.wm* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wo* PassThroughWo(ATL.wo* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wq* PassThroughWq(ATL.wq* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.ws* PassThroughWs(ATL.ws* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wu* PassThroughWu(ATL.wu* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.ww* PassThroughWw(ATL.ww* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.wy* PassThroughWy(ATL.wy* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.xa* PassThroughXa(ATL.xa* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.xc* PassThroughXc(ATL.xc* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.xe* PassThroughXe(ATL.xe* self, sbyte* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.xg* PassThroughXg(ATL.xg* self, sbyte* pszCategoryName)
    {
        return self;
    }

    /// <summary>
    /// This setter and the other sp_any_pointer setters in this group return self and store nothing
    /// into it.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* SetSysExc(boost.detail.sp_any_pointer* self, exc.win_sys_exc_t* pointer)
    {
        return self;
    }

    /// <summary>
    /// Returns null for any self; the overload that takes a type_info returns null as well, and so
    /// do the other NullPointer pairs.
    /// </summary>
    internal static unsafe void* NullPointerAto(boost.detail.ato* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAtoCast(boost.detail.ato* self, type_info* typeInfo)
    {
        return null;
    }

    internal static unsafe boost.system.error_category* GetSystemErrorCategory()
    {
        return amre();
    }

    /// <summary>
    /// True for any byte that the CRT isalnum accepts in the current C locale, plus '+' and '/';
    /// for example 'Q' and '7' give true, while '=' and '-' give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAlnumOrPlusSlash(byte c)
    {
        return isalnum(c) != 0 || c == '+' || c == '/';
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLineBreak(byte c)
    {
        // Only carriage return and line feed count; tab, space and a zero byte all give false.
        return c == '\r' || c == '\n';
    }

    /// <summary>
    /// Forwards self and the string pointer to acgw; AssignStringHy does the same for a
    /// std.ControlBlock* through achb.
    /// </summary>
    internal static unsafe void AssignString(std.StdHandle* self, sbyte* _Val)
    {
        acgw(self, _Val);
    }

    internal static unsafe void AssignStringHy(std.ControlBlock* self, sbyte* _Val)
    {
        achb(self, _Val);
    }

    /// <summary>
    /// Treats the first pointer-sized field of self as a sbyte* slot and returns that slot's
    /// address, so writing through the result changes self.
    /// </summary>
    internal static unsafe sbyte** GetStringPtrPtr(std.atv* self)
    {
        return (sbyte**)self;
    }

    internal static unsafe crypto.CryptoRef* CastToAtw(std.atv* self)
    {
        return (crypto.CryptoRef*)self;
    }

    internal static unsafe void NoOpAtv(std.atv* self)
    {
    }

    internal static unsafe void NoOpRange(std.StdHandle* self, sbyte* first, sbyte* last)
    {
    }

    internal static unsafe void NoOpRangeAlt(std.StdHandle* self, sbyte* _First, sbyte* _Last)
    {
    }

    /// <summary>
    /// Fixed value equal to long.MaxValue; the CryptoRef and std.hz overloads below return
    /// ulong.MaxValue instead.
    /// </summary>
    internal static unsafe ulong GetMaxSizeAtu(std.StdHandle* self)
    {
        return 9223372036854775807ul;
    }

    internal static unsafe crypto.CryptoRef* CastToAtwFromAtz(std.atz* self)
    {
        return (crypto.CryptoRef*)self;
    }

    internal static unsafe ulong GetMaxSizeAtw(crypto.CryptoRef* _Al)
    {
        return ulong.MaxValue;
    }

    internal static unsafe sbyte** GetStringPtrPtrAlt(std.atv* self)
    {
        return (sbyte**)self;
    }

    internal static unsafe std.il* CastToIl(std.atv* self)
    {
        return (std.il*)self;
    }

    internal static unsafe crypto.CryptoRef* CastToAtwAlt(std.atv* self)
    {
        return (crypto.CryptoRef*)self;
    }

    /// <summary>
    /// Uses self as the allocator pointer for CopyRangeUnchecked, and the end pointer that comes
    /// back is dropped here, whereas CopyRangeFromAtu returns it.
    /// </summary>
    internal static unsafe void CopyRange(std.StdHandle* self, sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        CopyRangeUnchecked(_First, _Last, _Dest, (crypto.CryptoRef*)self);
    }

    internal static unsafe std.il* CastToIlFromAtz(std.atz* self)
    {
        return (std.il*)self;
    }

    internal static unsafe crypto.CryptoRef* CastToAtwFromAtzAlt(std.atz* self)
    {
        return (crypto.CryptoRef*)self;
    }

    internal static unsafe ulong GetMaxSizeWithTag(crypto.CryptoRef* _Al, std.cc tag)
    {
        return ulong.MaxValue;
    }

    internal static unsafe std.il* CastToIlAlt(std.atv* self)
    {
        return (std.il*)self;
    }

    /// <summary>
    /// Performs the same forwarding as CopyRange; the result is likewise not returned.
    /// </summary>
    internal static unsafe void CopyRangeTagged(std.StdHandle* self, sbyte* _First, sbyte* _Last, sbyte* _Dest, std.cc tag)
    {
        CopyRangeUnchecked(_First, _Last, _Dest, (crypto.CryptoRef*)self);
    }

    internal static unsafe std.il* CastToIlFromAtzAlt(std.atz* self)
    {
        return (std.il*)self;
    }

    internal static unsafe ulong GetMaxSizeHz(std.hz* self)
    {
        return ulong.MaxValue;
    }

    /// <summary>
    /// Stores _Cont into the first pointer-sized field of self and returns self; the other
    /// SetContainerPtr variants differ only in the pointer type they store.
    /// </summary>
    internal static unsafe std.atp* SetContainerPtr(std.atp* self, std.jz* _Cont)
    {
        *(std.jz**)self = _Cont;
        return self;
    }

    /// <summary>
    /// Reads the sbyte* held at the start of _It, so the result is the address that the iterator
    /// currently holds.
    /// </summary>
    internal static unsafe sbyte* DerefIterator(std.cg* _It)
    {
        return *(sbyte**)_It;
    }

    /// <summary>
    /// Both arguments point at slots that hold sbyte*; the result is the byte distance between the
    /// stored addresses, for example 0x1000 and 0x1010 give 16, and it is negative when *_Last lies
    /// before *_First.
    /// </summary>
    internal static unsafe long IteratorDistance(sbyte** _First, sbyte** _Last)
    {
        return *_Last - *_First;
    }

    internal static unsafe std.atq* SetContainerPtrQ(std.atq* self, std.ControlBlock* _Cont)
    {
        *(std.ControlBlock**)self = _Cont;
        return self;
    }

    internal static unsafe std.atr* SetContainerPtrR(std.atr* self, cnt.ho* _Cont)
    {
        *(cnt.ho**)self = _Cont;
        return self;
    }

    internal static unsafe std.ats* SetContainerPtrS(std.ats* self, cnt.CntObject* _Cont)
    {
        *(cnt.CntObject**)self = _Cont;
        return self;
    }

    internal static unsafe sbyte* PassThroughSbyte(sbyte* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void CopyElement(crypto.CryptoRef* _Al, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void CopyElementHz(std.hz* allocator, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void NoOpRangeAlloc(sbyte* _First, sbyte* _Last, crypto.CryptoRef* _Al)
    {
    }

    /// <summary>
    /// Passes default values of std._General_ptr_iterator_tag and std._Unused_parameter to acju,
    /// which chooses its overload, and returns the destination pointer that acju reports.
    /// </summary>
    internal static unsafe sbyte* CopyRangeUnchecked(sbyte* _First, sbyte* _Last, sbyte* _Dest, crypto.CryptoRef* _Al)
    {
        return acju(_First, _Last, _Dest, _Al, default(std._General_ptr_iterator_tag), default(std._Unused_parameter));
    }

    internal static unsafe std.ats* SetContainerPtrSAlt(std.ats* self, cnt.CntObject* _Cont)
    {
        *(cnt.CntObject**)self = _Cont;
        return self;
    }

    /// <summary>
    /// Returns the end pointer that CopyRangeUnchecked reports after copying [_First, _Last) to
    /// _Dest.
    /// </summary>
    internal static unsafe sbyte* CopyRangeFromAtu(std.StdHandle* self, sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        return CopyRangeUnchecked(_First, _Last, _Dest, (crypto.CryptoRef*)self);
    }

    internal static unsafe std.atr* SetContainerPtrRAlt(std.atr* self, cnt.ho* _Cont)
    {
        *(cnt.ho**)self = _Cont;
        return self;
    }

    internal static unsafe std.atq* SetContainerPtrQAlt(std.atq* self, std.ControlBlock* _Cont)
    {
        *(std.ControlBlock**)self = _Cont;
        return self;
    }

    internal static unsafe std.atp* SetContainerPtrPAlt(std.atp* self, std.jz* _Cont)
    {
        *(std.jz**)self = _Cont;
        return self;
    }

    /// <summary>
    /// Views self as std.hz* and forwards to aayl, not to CopyRangeUnchecked as the std.StdHandle
    /// variants do.
    /// </summary>
    internal static unsafe sbyte* CopyRangeFromHy(std.ControlBlock* self, sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        return aayl(_First, _Last, _Dest, (std.hz*)self);
    }

    internal static unsafe sbyte* DerefIteratorAlt(std.cg* self)
    {
        return *(sbyte**)self;
    }

    /// <summary>
    /// Computes the same byte difference as IteratorDistance.
    /// </summary>
    internal static unsafe long IteratorDistanceRandom(sbyte** _First, sbyte** _Last, std.random_access_iterator_tag tag)
    {
        return *_Last - *_First;
    }

    internal static unsafe std.atp* AdvanceIterator(std.atp* _It, long offset)
    {
        return _It;
    }

    internal static unsafe std.atq* AdvanceIteratorQ(std.atq* _It, long offset)
    {
        return _It;
    }

    internal static unsafe std.atr* AdvanceIteratorR(std.atr* _It, long offset)
    {
        return _It;
    }

    internal static unsafe std.ats* AdvanceIteratorS(std.ats* _It, long offset)
    {
        return _It;
    }

    internal static unsafe void CopyElementTagged(std.ComparatorTag tag, crypto.CryptoRef* _Al, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void NoOpRangeTagged(sbyte* _First, sbyte* _Last, crypto.CryptoRef* _Al, std.ComparatorTag tag)
    {
    }

    internal static unsafe std._Unused_parameter* PassThroughUnused(std._Unused_parameter* self, std.ComparatorTag* tag)
    {
        return self;
    }

    internal static unsafe cnt.CntObject* PassThroughAtt(cnt.CntObject* _Val)
    {
        return _Val;
    }

    internal static unsafe cnt.ho* PassThroughHo(cnt.ho* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ControlBlock* PassThroughHy(std.ControlBlock* _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpAub(std.aub* self)
    {
    }

    internal static unsafe void CopyElementHzAlt(std.hz* self, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void NoOpDestroy(crypto.CryptoRef* _Al, sbyte* _Ptr)
    {
    }

    internal static unsafe std.ats* PassThroughSAlt(std.ats* self)
    {
        return self;
    }

    internal static unsafe std.ats* PassThroughSAltTwo(std.ats* self)
    {
        return self;
    }

    /// <summary>
    /// Reads the std.StdHandle* stored at the start of self, assigns _Val through acgw, and returns
    /// self; AssignStringR and AssignStringQ do the same with a stored std.ControlBlock* through
    /// achb.
    /// </summary>
    internal static unsafe std.ats* AssignStringS(std.ats* self, sbyte* _Val)
    {
        acgw(*(std.StdHandle**)self, _Val);
        return self;
    }

    internal static unsafe std.atr* PassThroughR(std.atr* self)
    {
        return self;
    }

    internal static unsafe std.atr* PassThroughRAlt(std.atr* self)
    {
        return self;
    }

    internal static unsafe std.atr* AssignStringR(std.atr* self, sbyte* _Val)
    {
        achb(*(std.ControlBlock**)self, _Val);
        return self;
    }

    internal static unsafe std.atq* PassThroughQ(std.atq* self)
    {
        return self;
    }

    internal static unsafe std.atq* PassThroughQAlt(std.atq* self)
    {
        return self;
    }

    internal static unsafe std.atq* AssignStringQ(std.atq* self, sbyte* _Val)
    {
        achb(*(std.ControlBlock**)self, _Val);
        return self;
    }

    internal static unsafe std.atp* PassThroughP(std.atp* self)
    {
        return self;
    }

    internal static unsafe std.atp* PassThroughPAlt(std.atp* self)
    {
        return self;
    }

    /// <summary>
    /// Dereferences _Val and passes a single sbyte, not a pointer, to abha along with the std.jz*
    /// stored in self.
    /// </summary>
    internal static unsafe std.atp* AssignCharP(std.atp* self, sbyte* _Val)
    {
        abha(*(std.jz**)self, *_Val);
        return self;
    }

    internal static unsafe void NoOpDestroyTagged(crypto.CryptoRef* _Al, sbyte* _Ptr, std.ComparatorTag tag)
    {
    }

    internal static unsafe void CopyElementAlloc(crypto.CryptoRef* _Al, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void NoOpHz(std.hz* self, sbyte* _Ptr)
    {
    }

    internal static unsafe void CopyElementTaggedAlt(std.ComparatorTag tag, crypto.CryptoRef* _Al, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    internal static unsafe void CopyElementHzSecond(std.hz* self, sbyte* _Ptr, sbyte* value)
    {
        *_Ptr = *value;
    }

    /// <summary>
    /// Forwards message to acle with 0 as the second argument.
    /// </summary>
    internal static unsafe void ThrowEmptyError(std.jz* message)
    {
        acle(message, 0ul);
    }

    /// <summary>
    /// Calls aclg with false; ThrowWithInfoRethrow makes the same call with true and is otherwise
    /// identical.
    /// </summary>
    internal static unsafe void ThrowWithInfo(std.jz* new_err_msg, std.exception* src_exc, exc.error_info_bag_t* error_info)
    {
        aclg(false, new_err_msg, src_exc, error_info);
    }

    internal static unsafe void ThrowWithInfoRethrow(std.jz* new_err_msg, std.exception* src_exc, exc.error_info_bag_t* error_info)
    {
        aclg(true, new_err_msg, src_exc, error_info);
    }

    /// <summary>
    /// Reads the base address stored at self and steps _Pos elements of 32 bytes each, for example
    /// _Pos 3 gives base + 96; there is no bounds test.
    /// </summary>
    internal static unsafe std.jz* OffsetPointer(std.amh* self, ulong _Pos)
    {
        return (std.jz*)(*(byte**)self + _Pos * 32ul);
    }

    /// <summary>
    /// Overwrites the slot without closing what it held; ReplaceHandle closes the old handle first.
    /// </summary>
    internal static unsafe win.win_handle_t* SetHandle(win.win_handle_t* self, void* hHandle)
    {
        *(void**)self = hHandle;
        return self;
    }

    /// <summary>
    /// Clears the slot without closing, so an open handle held here stays open and is no longer
    /// owned.
    /// </summary>
    internal static unsafe win.win_handle_t* ResetHandle(win.win_handle_t* self)
    {
        *(void**)self = null;
        return self;
    }

    /// <summary>
    /// A handle is closed only when the slot is neither null nor -1, the Win32
    /// INVALID_HANDLE_VALUE; for either non-null value the slot ends up null, so a second call does
    /// nothing.
    /// </summary>
    internal static unsafe void CloseHandle2(win.win_handle_t* self)
    {
        void* handle = *(void**)self;
        if (handle != null)
        {
            if ((long)handle != -1L)
            {
                CloseHandle(handle);
            }
            *(void**)self = null;
        }
    }

    internal static unsafe void CloseHandleAlt(win.win_handle_t* self)
    {
        CloseHandle2(self);
    }

    /// <summary>
    /// CloseHandle2 runs first, so an open handle held here is closed before hHandle is stored.
    /// </summary>
    internal static unsafe void ReplaceHandle(win.win_handle_t* self, void* hHandle)
    {
        CloseHandle2(self);
        *(void**)self = hHandle;
    }

    /// <summary>
    /// Hands ownership to the caller: the old value is returned and -1 is left in the slot, so a
    /// later CloseHandle2 only nulls the slot, and IsHandleValid reports false;
    /// ReleaseServiceHandle leaves null instead.
    /// </summary>
    internal static unsafe void* ReleaseHandle(win.win_handle_t* self)
    {
        void* handle = *(void**)self;
        *(void**)self = (void*)(-1L);
        return handle;
    }

    internal static unsafe void* GetHandle(win.win_handle_t* self)
    {
        return *(void**)self;
    }

    /// <summary>
    /// Both null and -1 count as invalid, which matches the two values that CloseHandle2 skips.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandleValid(win.win_handle_t* self)
    {
        void* handle = *(void**)self;
        return handle != null && (long)handle != -1L;
    }

    internal static unsafe win.win_service_handle_t* SetServiceHandle(win.win_service_handle_t* self, SC_HANDLE__* handle)
    {
        *(SC_HANDLE__**)self = handle;
        return self;
    }

    internal static unsafe win.win_service_handle_t* ResetServiceHandle(win.win_service_handle_t* self)
    {
        *(SC_HANDLE__**)self = null;
        return self;
    }

    /// <summary>
    /// For service handles only null means empty; a non-null handle is closed with
    /// CloseServiceHandle and the slot is nulled, so repeat calls do nothing.
    /// </summary>
    internal static unsafe void CloseServiceHandleOwned(win.win_service_handle_t* self)
    {
        SC_HANDLE__* handle = *(SC_HANDLE__**)self;
        if (handle != null)
        {
            CloseServiceHandle(handle);
            *(SC_HANDLE__**)self = null;
        }
    }

    internal static unsafe void CloseServiceHandleAlt(win.win_service_handle_t* self)
    {
        CloseServiceHandleOwned(self);
    }

    /// <summary>
    /// The old service handle is closed before the new one is stored.
    /// </summary>
    internal static unsafe void ReplaceServiceHandle(win.win_service_handle_t* self, SC_HANDLE__* handle)
    {
        CloseServiceHandleOwned(self);
        *(SC_HANDLE__**)self = handle;
    }

    /// <summary>
    /// Returns the held service handle and leaves null behind, so later closes do nothing and the
    /// caller must close the returned handle.
    /// </summary>
    internal static unsafe SC_HANDLE__* ReleaseServiceHandle(win.win_service_handle_t* self)
    {
        SC_HANDLE__* handle = *(SC_HANDLE__**)self;
        *(SC_HANDLE__**)self = null;
        return handle;
    }

    internal static unsafe SC_HANDLE__* GetServiceHandle(win.win_service_handle_t* self)
    {
        return *(SC_HANDLE__**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsServiceHandleValid(win.win_service_handle_t* self)
    {
        // Any non-null value counts as valid; unlike IsHandleValid, -1 is not tested.
        return *(SC_HANDLE__**)self != null;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetAufPointer(boost.detail.sp_any_pointer* self, boost.AufPtr* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetHandlePointer(boost.detail.sp_any_pointer* self, win.win_handle_t* pointer)
    {
        return self;
    }

    internal static unsafe void* NullPointerAug(boost.detail.aug* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAugCast(boost.detail.aug* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Does nothing for null; otherwise closes the held handle through CloseHandle2 and then frees
    /// the 8-byte wrapper block.
    /// </summary>
    internal static unsafe void DeleteHandle(win.win_handle_t* x)
    {
        if (x != null)
        {
            CloseHandle2(x);
            delete((void*)x, 8ul);
        }
    }

    /// <summary>
    /// Cleanup always runs; memory is freed only when bit 0 of flags is set, for example flags 1
    /// closes and frees while 0 only closes, and self is returned in both cases, so after a free
    /// the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyHandle(win.win_handle_t* self, uint flags)
    {
        CloseHandle2(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8ul);
        }
        return (void*)self;
    }

    internal static unsafe logging.format.log_level_t* PassThroughLogLevel(logging.format.log_level_t* self)
    {
        return self;
    }

    internal static unsafe void NoOpLogLevel(logging.format.log_level_t* self)
    {
    }

    internal static unsafe int* NullLogLevelPointer(logging.format.log_level_t* self)
    {
        return null;
    }

    /// <summary>
    /// Passes the narrow range [from, from_end), the target and the result of amsr to acni;
    /// ConvertWide does the same for a char range.
    /// </summary>
    internal static unsafe void ConvertNarrow(sbyte* from, sbyte* from_end, std.HandleNative* to)
    {
        acni(from, from_end, to, amsr());
    }

    internal static unsafe void ConvertWide(char* from, char* from_end, std.jz* to)
    {
        acni(from, from_end, to, amsr());
    }

    /// <summary>
    /// Reads the first int of the file_status block and casts it to file_type with no range test.
    /// </summary>
    internal static unsafe boost.filesystem.file_type GetFileType(boost.filesystem.file_status* self)
    {
        return (boost.filesystem.file_type)(*(int*)self);
    }

    internal static unsafe logging.receiver.factory_t* PassThroughFactory(logging.receiver.factory_t* self)
    {
        return self;
    }

    internal static unsafe void NoOpFactory(logging.receiver.factory_t* self)
    {
    }

    /// <summary>
    /// Always returns 0, whatever self points to.
    /// </summary>
    internal static unsafe ulong GetStdoutLogSize(logging.receiver.stdout_log_file_t* self)
    {
        return 0ul;
    }

    /// <summary>
    /// Reads the m_imp pointer from the first field of self; GetImpPointerAlt reads the same field.
    /// </summary>
    internal static unsafe boost.filesystem.filesystem_error.m_imp* GetImpPointer(boost.aup* self)
    {
        return *(boost.filesystem.filesystem_error.m_imp**)self;
    }

    internal static unsafe boost.filesystem.filesystem_error.m_imp* GetImpPointerAlt(boost.aup* self)
    {
        return *(boost.filesystem.filesystem_error.m_imp**)self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetLogFilePointer(boost.detail.sp_any_pointer* self, win.win_log_file_t* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetStdoutLogPointer(boost.detail.sp_any_pointer* self, logging.receiver.stdout_log_file_t* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetAphPointer(boost.detail.sp_any_pointer* self, boost.aph* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetZipWriterPointer(boost.detail.sp_any_pointer* self, util.zip_writer_t* pointer)
    {
        return self;
    }

    internal static unsafe void* NullPointerAvg(boost.detail.avg* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvgCast(boost.detail.avg* self, type_info* typeInfo)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvh(boost.detail.avh* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvhCast(boost.detail.avh* self, type_info* typeInfo)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvi(boost.detail.avi* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAviCast(boost.detail.avi* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Does nothing for null; otherwise runs adni on the writer and then frees its 40-byte block.
    /// </summary>
    internal static unsafe void DeleteZipWriter(util.zip_writer_t* x)
    {
        if (x != null)
        {
            adni(x);
            delete((void*)x, 40ul);
        }
    }

    /// <summary>
    /// adni always runs; the 40-byte block is freed only when bit 0 of flags is set, and self is
    /// returned either way.
    /// </summary>
    internal static unsafe void* DestroyZipWriter(util.zip_writer_t* self, uint flags)
    {
        adni(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 40ul);
        }
        return (void*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsApkSet(boost.apk* self)
    {
        // True when the first pointer-sized field of self is non-null; GetLogFilter returns that
        // same field.
        return *(void**)self != null;
    }

    internal static unsafe logging.log_filter_t* GetLogFilter(boost.apk* self)
    {
        return *(logging.log_filter_t**)self;
    }

    /// <summary>
    /// Forwards to the CRT _localtime64, which converts the 64-bit time at _Time to local
    /// broken-down time and returns null for times that it cannot convert.
    /// </summary>
    internal static unsafe tm* GetLocalTime(long* _Time)
    {
        return _localtime64(_Time);
    }

    /// <summary>
    /// The CRT _time64 returns the current time in seconds and also stores it through _Time when
    /// that pointer is non-null.
    /// </summary>
    internal static unsafe long GetTime(long* _Time)
    {
        return _time64(_Time);
    }

    internal static unsafe boost.detail.sp_any_pointer* SetApsPointer(boost.detail.sp_any_pointer* self, boost.aps* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetSidPointer(boost.detail.sp_any_pointer* self, win.win_sid_t* pointer)
    {
        return self;
    }

    internal static unsafe void* NullPointerAvq(boost.detail.avq* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvqCast(boost.detail.avq* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Nulls the ACL slot without freeing whatever it pointed to.
    /// </summary>
    internal static unsafe win.win_acl_t* ResetAcl(win.win_acl_t* self)
    {
        *(_ACL**)self = null;
        return self;
    }

    internal static unsafe _ACL* GetAclPointer(win.win_acl_t* self)
    {
        return *(_ACL**)self;
    }

    internal static unsafe std.amn* CastToErrorInfoOwner(exc.error_info_bag_t* self)
    {
        return (std.amn*)self;
    }

    internal static unsafe exc.exc_base_t* GetExcBase(boost.km* self)
    {
        return *(exc.exc_base_t**)self;
    }

    /// <summary>
    /// Reads the address stored at self and steps 32 bytes past it, for example a stored 0x2000
    /// gives 0x2020.
    /// </summary>
    internal static unsafe std.amx* GetAmxFromAma(std.ama* self)
    {
        return (std.amx*)(*(byte**)self + 32);
    }

    /// <summary>
    /// Copies the first pointer-sized field of self into result and returns result.
    /// </summary>
    internal static unsafe std.ama* CopyAmaPointer(std.amy* self, std.ama* result)
    {
        *(void**)result = *(void**)self;
        return result;
    }

    /// <summary>
    /// Views both objects as std.amy* for aamk, then returns self so assignments can chain.
    /// </summary>
    internal static unsafe std.amn* AssignAmn(std.amn* self, std.amn* _Right)
    {
        aamk((std.amy*)self, (std.amy*)_Right);
        return self;
    }

    internal static unsafe std.amx* PassThroughAmx(std.amx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.anr* PassThroughAnr(std.amy* self, std.anr* result)
    {
        return result;
    }

    internal static unsafe std.anp* PassThroughAnp(std.anp* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// acsw writes its outcome into result, which is then returned to the caller.
    /// </summary>
    internal static unsafe std.aoi* InsertKeyValue(std.amn* self, std.aoi* result, std.jz* _Keyval)
    {
        acsw(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.amx* PassThroughAmxAlt(std.amx* _Val)
    {
        return _Val;
    }

    internal static unsafe std.aqg* PassThroughAqg(std.aqg* self)
    {
        return self;
    }

    internal static unsafe std.aqg* PassThroughAqgAlt(std.aqg* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.aog* PassThroughAog(std.aog* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// AssignAvs and the variants below store one std.jz* in the first field of their target;
    /// GetAvsTuple reads that field back.
    /// </summary>
    internal static unsafe std.avs* AssignAvs(std.avs* self, std.jz* value)
    {
        *(std.jz**)self = value;
        return self;
    }

    internal static unsafe std.avs* AssignAvsThis(std.avs* self, std.jz* _This_arg)
    {
        *(std.jz**)self = _This_arg;
        return self;
    }

    internal static unsafe std.avs* PassThroughAvs(std.avs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.avs* AssignAvsExact(std.avs* self, std._Exact_args_t tag, std.jz* _This_arg)
    {
        *(std.jz**)self = _This_arg;
        return self;
    }

    internal static unsafe std.avt* AssignAvt(std.avt* self, std.jz* _Arg)
    {
        *(std.jz**)self = _Arg;
        return self;
    }

    internal static unsafe std.avs* PassThroughAvsAlt(std.avs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.jz* GetAvsTuple(std.avs* _Tuple)
    {
        return *(std.jz**)_Tuple;
    }

    /// <summary>
    /// GetCurrentThreadId returns an unsigned 32-bit value, so a thread id above int.MaxValue comes
    /// back negative after this cast.
    /// </summary>
    internal static int GetCurrentThreadIdInt()
    {
        return (int)GetCurrentThreadId();
    }

    /// <summary>
    /// true maps to 1 and false to 0, which are the Win32 above-normal and normal thread priority
    /// levels; the thread handle comes from amsw applied to the boost.thread* stored in self.
    /// </summary>
    internal static unsafe void SetThreadHighPriority(synch.thread_t* self, [MarshalAs(UnmanagedType.U1)] bool bHigherPriotity)
    {
        int priority = bHigherPriotity ? 1 : 0;
        SetThreadPriority(amsw(*(boost.thread**)self), priority);
    }

    /// <summary>
    /// Runs the thread procedure object through acue.
    /// </summary>
    internal static unsafe void RunThreadProc(synch.thread_t.thread_exec_proc_t* self)
    {
        acue(self);
    }

    /// <summary>
    /// Forwards the name to aduw.
    /// </summary>
    internal static unsafe void SetThreadName(sbyte* threadName)
    {
        aduw(threadName);
    }

    internal static unsafe boost.thread* GetThread(boost.avv* self)
    {
        return *(boost.thread**)self;
    }

    internal static unsafe boost.thread* GetThreadAlt(boost.avv* self)
    {
        return *(boost.thread**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAvwSet(boost.avw* self)
    {
        // True when the first field of self is non-null; GetAvwPointer returns that field.
        return *(int**)self != null;
    }

    internal static unsafe int* GetAvwPointer(boost.avw* self)
    {
        return *(int**)self;
    }

    internal static unsafe win.win_manual_reset_event_t* GetManualResetEvent(boost.avx* self)
    {
        return *(win.win_manual_reset_event_t**)self;
    }

    /// <summary>
    /// Exchanges only the two stored pointer values; the thread objects themselves are not touched.
    /// </summary>
    internal static unsafe void SwapThreads(boost.thread** _Left, boost.thread** _Right)
    {
        boost.thread* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe synch.thread_t.thread_exec_proc_t* PassThroughThreadProc(synch.thread_t.thread_exec_proc_t* t)
    {
        return t;
    }

    internal static unsafe boost.thread** PassThroughThreadPtr(boost.thread** _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetAvwPointer(boost.detail.sp_any_pointer* self, boost.avw* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetIntPointer(boost.detail.sp_any_pointer* self, int* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetAvxPointer(boost.detail.sp_any_pointer* self, boost.avx* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetManualResetEventPointer(boost.detail.sp_any_pointer* self, win.win_manual_reset_event_t* pointer)
    {
        return self;
    }

    internal static unsafe synch.thread_t.thread_exec_proc_t* PassThroughThreadProcAlt(synch.thread_t.thread_exec_proc_t* t)
    {
        return t;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetAvvPointer(boost.detail.sp_any_pointer* self, boost.avv* pointer)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* SetThreadPointer(boost.detail.sp_any_pointer* self, boost.thread* pointer)
    {
        return self;
    }

    internal static unsafe void* NullPointerAvz(boost.detail.avz* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAvzCast(boost.detail.avz* self, type_info* typeInfo)
    {
        return null;
    }

    internal static unsafe void* NullPointerAwa(boost.detail.awa* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAwaCast(boost.detail.awa* self, type_info* typeInfo)
    {
        return null;
    }

    internal static unsafe void* NullPointerAwb(boost.detail.awb* self)
    {
        return null;
    }

    internal static unsafe void* NullPointerAwbCast(boost.detail.awb* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Frees the 4-byte block directly, with no cleanup step before it.
    /// </summary>
    internal static unsafe void DeleteInt(int* x)
    {
        delete((void*)x, 4ul);
    }

    /// <summary>
    /// Does nothing for null; otherwise runs aduy on the object viewed as a win_event_t and then
    /// frees its 8-byte block.
    /// </summary>
    internal static unsafe void DeleteManualResetEvent(win.win_manual_reset_event_t* x)
    {
        if (x != null)
        {
            aduy((win.win_event_t*)x);
            delete((void*)x, 8ul);
        }
    }

    /// <summary>
    /// Does nothing for null; otherwise runs amss on the thread and then frees its 8-byte block.
    /// </summary>
    internal static unsafe void DeleteThread(boost.thread* x)
    {
        if (x != null)
        {
            amss(x);
            delete((void*)x, 8ul);
        }
    }

    /// <summary>
    /// aduy always runs; the block is freed only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DestroyManualResetEvent(win.win_manual_reset_event_t* self, uint flags)
    {
        aduy((win.win_event_t*)self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8ul);
        }
        return (void*)self;
    }

    /// <summary>
    /// Runs the same aduy step as the destroy path, without freeing the block.
    /// </summary>
    internal static unsafe void ResetManualResetEvent(win.win_manual_reset_event_t* self)
    {
        aduy((win.win_event_t*)self);
    }

    /// <summary>
    /// amss always runs; the 8-byte block is freed only when bit 0 of flags is set, and self is
    /// returned either way.
    /// </summary>
    internal static unsafe void* DestroyThread(boost.thread* self, uint flags)
    {
        amss(self);
        if ((flags & 1u) != 0u)
        {
            delete((void*)self, 8ul);
        }
        return (void*)self;
    }

    /// <summary>
    /// Frees with flags 0 on the process heap, so heap_memory must have been allocated from that
    /// same heap.
    /// </summary>
    internal static unsafe void FreeHeapMemory(void* heap_memory)
    {
        HeapFree(GetProcessHeap(), 0u, heap_memory);
    }

    /// <summary>
    /// acww runs only for a non-null stored pointer; the slot is not cleared, so a second call
    /// passes the same pointer to acww again.
    /// </summary>
    internal static unsafe void ReleasePm(boost.pm* self)
    {
        void* pointer = *(void**)self;
        if (pointer != null)
        {
            acww(pointer);
        }
    }

    /// <summary>
    /// Returns the cnt.ho* stored in the first field of the writer.
    /// </summary>
    internal static unsafe cnt.ho* GetBufWriterHo(cnt.CBufWriter* self)
    {
        return *(cnt.ho**)self;
    }

    /// <summary>
    /// Views both objects as std.ControlBlock* for yfq and returns self so calls can chain.
    /// </summary>
    internal static unsafe cnt.ho* AssignContainer(cnt.ho* self, cnt.ho* other)
    {
        yfq((std.ControlBlock*)self, (std.ControlBlock*)other);
        return self;
    }

    /// <summary>
    /// Returns the CBufWriter pointer stored at the start of self.
    /// </summary>
    internal static unsafe cnt.CBufWriter* GetBufWriterFromAwc(boost.awc* self)
    {
        return *(cnt.CBufWriter**)self;
    }

    internal static unsafe cnt.ho* GetHoFromHl(boost.hl* self)
    {
        return *(cnt.ho**)self;
    }
}
