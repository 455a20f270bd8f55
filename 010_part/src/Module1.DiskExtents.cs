/*
 * Low-level helpers for Virtual Disk Service COM interface holders, 16-byte GUID values and
 * several growable native arrays: UTF-16 characters, 48-byte input-disk records, 80-byte disk
 * extents and 24-byte gv, hw and aog records. Each interface holder keeps one pointer in its first
 * 8 bytes. Get…Target reads that pointer, Get…Slot exposes its address for writing, and Clear… and
 * Reset… zero it. Assign… pass the raw pointer from another holder to a helper, and Release… hand
 * teardown to a helper. Appends compare two container pointers; when they differ, the value is
 * built in place at the end pointer, which then advances by the element size, and otherwise the
 * end pointer and value go to a separate helper. Disk-array teardown destroys the live range,
 * frees the buffer sized from its capacity, and only then nulls its pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// The long argument is never read, so the pointer comes back with no offset applied.
    /// </summary>
    internal unsafe static byte* ForwardBytePointer(byte* _Src, long __unnamed001)
    {
        byte* pSrc = _Src;
        return pSrc;
    }

    /// <summary>
    /// Returns pThis unchanged. The two byte** arguments are not read, so the tag carries no
    /// information taken from the range.
    /// </summary>
    internal unsafe static std._Really_trivial_ptr_iterator_tag* ReturnIteratorTag(std._Really_trivial_ptr_iterator_tag* pThis, byte** __unnamed000, byte** __unnamed001)
    {
        std._Really_trivial_ptr_iterator_tag* pResult = pThis;
        return pResult;
    }

    /// <summary>
    /// Only the three pointers reach ulk. The allocator, tag and bh arguments are not read, so
    /// their values cannot change how the bytes are copied.
    /// </summary>
    internal unsafe static byte* CopyBytesForward(byte* _First, byte* _Last, byte* _Dest, std.afn* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bh __unnamed005)
    {
        byte* pResult = ulk(_First, _Last, _Dest);
        return pResult;
    }

    /// <summary>
    /// Writes _UIt through _It, so the caller's own cursor variable is moved to the new position.
    /// </summary>
    internal unsafe static void SetBytePosition(byte** _It, byte* _UIt)
    {
        *_It = _UIt;
    }

    /// <summary>
    /// Tears the object down with ufg first and frees its 24 bytes only when bit 0 of the flag is
    /// set. With the flag 0, the object is destroyed but its storage stays with whoever owns it.
    /// pThis is still returned after a free, so callers that pass bit 0 must not dereference the
    /// result.
    /// </summary>
    internal unsafe static void* DestroyAlo(alo* pThis, uint __unnamed000)
    {
        ufg(pThis);
        if ((__unnamed000 & 1u) != 0u)
        {
            // The 24-byte size matches the size ConstructAloAt uses for the same type.
            delete((void*)pThis, 24ul);
        }
        void* pResult = pThis;
        return pResult;
    }

    internal unsafe static alo* ForwardAlo(alo* _Arg)
    {
        alo* pResult = _Arg;
        return pResult;
    }

    internal unsafe static void ConstructAloAt(std.alu* __unnamed000, alo* _Ptr, alo* _Val)
    {
        ufh((alo*)@new(24ul, (void*)_Ptr), ForwardAlo(_Val));
    }

    /// <summary>
    /// The handle is stored in the first pointer-sized field of the CHandle. Any value already
    /// there is overwritten, and this method does not close it.
    /// </summary>
    internal unsafe static ATL.CHandle* SetHandleValue(ATL.CHandle* pThis, void* h)
    {
        *(void**)pThis = h;
        return pThis;
    }

    /// <summary>
    /// Clears all 16 bytes, the same width that CopyGuid and the comparison helpers work on.
    /// </summary>
    internal unsafe static CGuid* ZeroGuid(CGuid* pThis)
    {
        memset((void*)pThis, 0, 16ul);
        return pThis;
    }

    /// <summary>
    /// Copies the raw 16 bytes of scrGUID and returns pThis, so assignments can be chained.
    /// </summary>
    internal unsafe static CGuid* AssignGuid(CGuid* pThis, _GUID* scrGUID)
    {
        CopyGuid(pThis, scrGUID);
        return pThis;
    }

    /// <summary>
    /// The string form is handed to ulz for conversion. The target is returned for chaining.
    /// </summary>
    internal unsafe static CGuid* AssignGuid(CGuid* pThis, std.NativeStringBlock* srcStr)
    {
        ulz(pThis, srcStr);
        return pThis;
    }

    /// <summary>
    /// Same as the other string overload, but for the resizable string type, through uma.
    /// </summary>
    internal unsafe static CGuid* AssignGuid(CGuid* pThis, std.NativeStringResizable* srcStr)
    {
        uma(pThis, srcStr);
        return pThis;
    }

    /// <summary>
    /// Disposal does nothing, and the GUID bytes are left as they are.
    /// </summary>
    internal unsafe static void DisposeGuid(CGuid* pThis)
    {
    }

    /// <summary>
    /// memcpy copies exactly 16 bytes. Source and destination must not partly overlap, because
    /// memcpy does not define that case.
    /// </summary>
    internal unsafe static CGuid* CopyGuid(CGuid* pThis, _GUID* srcGUID)
    {
        memcpy((void*)pThis, (void*)srcGUID, 16ul);
        CGuid* pResult = pThis;
        return pResult;
    }

    /// <summary>
    /// Defined as the negation of GuidEquals, so the two always give opposite answers. The U1
    /// attribute marshals the bool as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GuidNotEquals(CGuid* pThis, CGuid* comperand)
    {
        int num = (!GuidEquals(pThis, comperand)) ? 1 : 0;
        bool result = (byte)num != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GuidEquals(CGuid* pThis, CGuid* comperand)
    {
        // memcmp returns 0 only when all 16 bytes match. Any single differing byte makes the GUIDs
        // unequal.
        int num = memcmp((void*)pThis, (void*)comperand, 16ul);
        bool result;
        if (num == 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// memcmp orders the bytes as unsigned values starting from the lowest address, so this is a
    /// bytewise order rather than a numeric one. Example: if the first four bytes are 01 00 00 00
    /// in one GUID and 00 01 00 00 in the other, the first GUID sorts after the second, because 01
    /// &gt; 00 at byte 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GuidLessThan(CGuid* pThis, CGuid* comperand)
    {
        int num = memcmp((void*)pThis, (void*)comperand, 16ul);
        bool result;
        if (num < 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Mirror of GuidLessThan over the same memcmp. For any two GUIDs, exactly one of GuidLessThan,
    /// GuidEquals and GuidGreaterThan is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool GuidGreaterThan(CGuid* pThis, CGuid* comperand)
    {
        int num = memcmp((void*)pThis, (void*)comperand, 16ul);
        bool result;
        if (num > 0)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    internal unsafe static CGuid* NewGuid(CGuid* pThis)
    {
        // CoCreateGuid writes the new 16-byte value directly into the storage at pThis.
        CoCreateGuid((_GUID*)pThis);
        CGuid* pResult = pThis;
        return pResult;
    }

    /// <summary>
    /// Each Release… helper casts its wrapper to the underlying holder type and delegates, so the
    /// holder layouts must match at offset 0.
    /// </summary>
    internal unsafe static void ReleaseAmnHandle(ATL.amn* __unnamed000)
    {
        uoc((ATL.amw*)__unnamed000);
    }

    internal unsafe static void ReleaseAmoHandle(ATL.amo* __unnamed000)
    {
        uny((ATL.amu*)__unnamed000);
    }

    internal unsafe static void ReleaseAmpHandle(ATL.amp* __unnamed000)
    {
        unu((ATL.ams*)__unnamed000);
    }

    internal unsafe static void ReleaseAmqHandle(ATL.amq* __unnamed000)
    {
        uof((ATL.amy*)__unnamed000);
    }

    internal unsafe static ushort* GetStringBegin(std.Block24N* pThis)
    {
        // abbq yields the address of a stored pointer. That pointer is read as 8 bytes and treated
        // as the first UTF-16 unit of the buffer.
        ushort* pResult = (ushort*)*(long*)abbq((std.im*)pThis);
        return pResult;
    }

    internal unsafe static void AppendString(std.Block24N* pThis, ushort* _Val)
    {
        AddStringChars(pThis, ForwardWidePointer(_Val));
    }

    /// <summary>
    /// IsStringEmpty returns true when its two slot pointers differ, and that case builds the
    /// character in place at the end. When the pointers are equal, upq receives the current end
    /// pointer (read through abbp) and the value. The pointer upq returns is not used.
    /// </summary>
    internal unsafe static void AddStringChars(std.Block24N* pThis, ushort* _Val)
    {
        if (IsStringEmpty(pThis))
        {
            AppendStringChars(pThis, ForwardWidePointerCopy(_Val));
        }
        else
        {
            ushort* _Ptr = upq(pThis, (ushort*)*(long*)abbp((std.im*)pThis), ForwardWidePointerCopy(_Val));
        }
    }

    internal unsafe static void AppendStringChars(std.Block24N* pThis, ushort* _Val)
    {
        // The unit is written at the old end position first. rhf then receives an empty range
        // (end, end). Only after that does the end pointer advance by 2 bytes, one UTF-16 unit, so
        // the new unit becomes the last element.
        ConstructWideCharAt(qxo((std.im*)pThis), qoj((ushort*)*(long*)abbp((std.im*)pThis)), ForwardWidePointerCopy(_Val));
        rhf(pThis, (ushort*)*(long*)abbp((std.im*)pThis), (ushort*)*(long*)abbp((std.im*)pThis));
        *(long*)abbp((std.im*)pThis) += 2L;
    }

    internal unsafe static ATL.amt* GetAmsTarget(ATL.ams* pThis)
    {
        // Target accessors read the 8-byte pointer stored at offset 0 of the holder and
        // reinterpret it as the target type.
        ATL.amt* pResult = (ATL.amt*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsAsync** GetAmsSlot(ATL.ams* pThis)
    {
        // Returns the address of the holder's pointer field, so a caller can write an interface
        // pointer straight into the holder, for example as an out parameter.
        IVdsAsync** pResult = (IVdsAsync**)pThis;
        return pResult;
    }

    internal unsafe static ATL.amp* ResetAmpHandle(ATL.amp* pThis)
    {
        // Zeroes the stored pointer through ClearAms. Nothing is released here, so whatever the
        // pointer referred to is left untouched.
        ClearAms((ATL.ams*)pThis);
        return pThis;
    }

    internal unsafe static ATL.amv* GetAmuTarget(ATL.amu* pThis)
    {
        ATL.amv* pResult = (ATL.amv*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsVolumeMF** GetAmuSlot(ATL.amu* pThis)
    {
        IVdsVolumeMF** pResult = (IVdsVolumeMF**)pThis;
        return pResult;
    }

    internal unsafe static ATL.amo* ResetAmoHandle(ATL.amo* pThis)
    {
        ClearAmu((ATL.amu*)pThis);
        return pThis;
    }

    internal unsafe static ATL.amx* GetAmwTarget(ATL.amw* pThis)
    {
        ATL.amx* pResult = (ATL.amx*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsVolume** GetAmwSlot(ATL.amw* pThis)
    {
        IVdsVolume** pResult = (IVdsVolume**)pThis;
        return pResult;
    }

    [SpecialName]
    internal unsafe static ATL.amn* AssignAmnHandle(ATL.amn* pThis, ATL.amn* lp)
    {
        // It is the 8-byte pointer value stored in lp, not lp itself, that uou receives. The
        // effect of the assignment on the old pointer is up to uou.
        uou((ATL.amw*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.amn* ResetAmnHandle(ATL.amn* pThis)
    {
        ClearAmw((ATL.amw*)pThis);
        return pThis;
    }

    internal unsafe static IVdsPack** GetAmySlot(ATL.amy* pThis)
    {
        IVdsPack** pResult = (IVdsPack**)pThis;
        return pResult;
    }

    internal unsafe static _VDS_INPUT_DISK* GetDiskArrayBegin(std.amr* pThis)
    {
        // Reads the first-element pointer of the disk array. It is null when the array has no
        // buffer, as ResetDiskArray leaves it.
        _VDS_INPUT_DISK* pResult = (_VDS_INPUT_DISK*)*(long*)GetDiskArrayFirstRef((std.ana*)pThis);
        return pResult;
    }

    internal unsafe static ulong GetDiskArraySize(std.amr* pThis)
    {
        // Count is the byte distance from the first element to the pointer read through uoq,
        // divided by the 48-byte stride. Example: pointers 144 bytes apart give 3. Two null
        // pointers give 0.
        ulong result = (ulong)((*(long*)uoq((std.ana*)pThis) - *(long*)GetDiskArrayFirst((std.ana*)pThis)) / 48L);
        return result;
    }

    internal unsafe static void ClearDiskArray(std.amr* pThis)
    {
        ResetDiskArray(pThis);
    }

    [SpecialName]
    internal unsafe static ATL.amq* AssignAmqHandle(ATL.amq* pThis, ATL.amq* lp)
    {
        // Passes the raw 8-byte pointer stored in lp to uov and returns pThis so assignments can
        // be chained.
        uov((ATL.amy*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.amq* ResetAmqHandle(ATL.amq* pThis)
    {
        ClearAmy((ATL.amy*)pThis);
        return pThis;
    }

    internal unsafe static ATL.amz* GetAewTarget(ATL.ComPointerBase* pThis)
    {
        ATL.amz* pResult = (ATL.amz*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsVolumeMF3** GetAewSlot(ATL.ComPointerBase* pThis)
    {
        IVdsVolumeMF3** pResult = (IVdsVolumeMF3**)pThis;
        return pResult;
    }

    internal unsafe static ATL.ComPointer* ResetAeqHandle(ATL.ComPointer* pThis)
    {
        ClearAew((ATL.ComPointerBase*)pThis);
        return pThis;
    }

    internal unsafe static std.NativeIteratorPointer* CopyToIterator(std.NativeStringBlock* pThis, std.NativeIteratorPointer* _Pnext)
    {
        // qnz returns the container part of the string block. qnh gives its buffer pointer, and
        // raq initializes _Pnext from that buffer and container. The filled iterator is returned
        // to the caller.
        std.NativeContainerBase* pListimpl = ForwardStringHolder(qnz((std.NativeContainerPointer*)pThis));
        raq(_Pnext, ForwardWideBuffer(qnh(pListimpl)), (std._Container_base0*)pListimpl);
        std.NativeIteratorPointer* pResult = _Pnext;
        return pResult;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsStringEmpty(std.Block24N* pThis)
    {
        // True when the pointers read through abcm and qul differ, and false when they are equal.
        // AddStringChars relies on true to take the in-place append path.
        int num = ((*(long*)abcm((std.im*)pThis) != *(long*)qul((std.im*)pThis)) ? 1 : 0);
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static _VDS_INPUT_DISK** GetDiskArrayFirst(std.ana* pThis)
    {
        // The first-element field sits at the start of the storage object, so a plain cast gives
        // its address.
        _VDS_INPUT_DISK** pResult = (_VDS_INPUT_DISK**)GetDiskArrayStorage(pThis);
        return pResult;
    }

    internal unsafe static _VDS_INPUT_DISK** GetDiskArrayFirstRef(std.ana* pThis)
    {
        _VDS_INPUT_DISK** pResult = (_VDS_INPUT_DISK**)GetDiskArrayStorageRef(pThis);
        return pResult;
    }

    internal unsafe static ATL.ams* ClearAms(ATL.ams* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.amu* ClearAmu(ATL.amu* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.amw* ClearAmw(ATL.amw* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.amy* ClearAmy(ATL.amy* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static void ResetDiskArray(std.amr* pThis)
    {
        // qoq runs on the container base before any check of the buffer, so it takes effect even
        // when no buffer exists.
        ResetDiskArrayBase((std.ana*)pThis);
        // A null first pointer means there is no buffer. Skipping teardown in that case makes
        // calling this on an empty array, or twice in a row, do nothing the second time.
        if (*(long*)GetDiskArrayFirstRef((std.ana*)pThis) != 0L)
        {
            // The elements in the range from first up to the pointer read through abim are
            // destroyed before their memory is returned.
            DestroyDiskRange(pThis, (_VDS_INPUT_DISK*)*(long*)GetDiskArrayFirstRef((std.ana*)pThis), (_VDS_INPUT_DISK*)*(long*)abim((std.ana*)pThis));
            // The capacity is computed from the first pointer, so it must be read here, before the
            // first pointer is zeroed on the next line. Otherwise the size passed to the
            // deallocator would be wrong.
            DeallocateDisks(GetDiskArrayAllocator((std.ana*)pThis), (_VDS_INPUT_DISK*)*(long*)GetDiskArrayFirstRef((std.ana*)pThis), GetDiskArrayCapacity(pThis));
            *(long*)GetDiskArrayFirstRef((std.ana*)pThis) = 0L;
            *(long*)abim((std.ana*)pThis) = 0L;
            *(long*)uoy((std.ana*)pThis) = 0L;
        }
    }

    internal unsafe static ATL.ComPointerBase* ClearAew(ATL.ComPointerBase* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static std.anb* GetDiskArrayStorage(std.ana* pThis)
    {
        // The storage, storage-reference and allocator views all reinterpret the same address. All
        // three share offset 0 of the array object.
        std.anb* pResult = GetDiskStorage((std.ane*)pThis);
        return pResult;
    }

    internal unsafe static std.anb* GetDiskArrayStorageRef(std.ana* pThis)
    {
        std.anb* pResult = GetDiskStorageRef((std.ane*)pThis);
        return pResult;
    }

    internal unsafe static std.anc* GetDiskArrayAllocator(std.ana* pThis)
    {
        std.anc* pResult = GetDiskAllocator((std.ane*)pThis);
        return pResult;
    }

    internal unsafe static void ResetDiskArrayBase(std.ana* pThis)
    {
        // qoq operates on the storage part reached through GetDiskArrayStorageRef.
        qoq((std._Container_base0*)GetDiskArrayStorageRef(pThis));
    }

    internal unsafe static void DestroyDiskRange(std.amr* pThis, _VDS_INPUT_DISK* _First, _VDS_INPUT_DISK* _Last)
    {
        // upt destroys the elements in the range from _First up to _Last, using the array's
        // allocator view.
        upt(_First, _Last, GetDiskArrayAllocator((std.ana*)pThis));
    }

    internal unsafe static ulong GetDiskArrayCapacity(std.amr* pThis)
    {
        // Capacity is the byte distance from the first element to the pointer read through abio,
        // divided by 48. Example: 192 bytes gives 4 slots.
        ulong result = (ulong)((*(long*)abio((std.ana*)pThis) - *(long*)GetDiskArrayFirst((std.ana*)pThis)) / 48L);
        return result;
    }

    internal unsafe static void DeallocateDisks(std.anc* __unnamed000, _VDS_INPUT_DISK* _Ptr, ulong _Count)
    {
        // The byte size is _Count × 48. For example, 4 slots gives 192 bytes passed to qow. The
        // allocator argument is not read.
        qow((void*)_Ptr, _Count * 48uL);
    }

    internal unsafe static std.anb* GetDiskStorage(std.ane* pThis)
    {
        std.anb* pResult = (std.anb*)pThis;
        return pResult;
    }

    internal unsafe static std.anb* GetDiskStorageRef(std.ane* pThis)
    {
        std.anb* pResult = (std.anb*)pThis;
        return pResult;
    }

    internal unsafe static std.anc* GetDiskAllocator(std.ane* pThis)
    {
        std.anc* pResult = (std.anc*)pThis;
        return pResult;
    }

    internal unsafe static ushort* GetIteratorPointer(std.NativeIteratorPointer* _It)
    {
        // Reads the UTF-16 pointer held by the iterator through GetIteratorTarget.
        ushort* pResult = GetIteratorTarget(_It);
        return pResult;
    }

    internal unsafe static ushort* ForwardWidePointer(ushort* _Arg)
    {
        ushort* pResult = _Arg;
        return pResult;
    }

    internal unsafe static ushort* ForwardWidePointerCopy(ushort* _Arg)
    {
        ushort* pResult = _Arg;
        return pResult;
    }

    internal unsafe static void ConstructWideCharAt(std.eo* __unnamed000, ushort* _Ptr, ushort* _Val)
    {
        *(ushort*)@new(2ul, (void*)_Ptr) = *ForwardWidePointerCopy(_Val);
    }

    internal unsafe static std.NativeContainerBase* ForwardStringHolder(std.NativeContainerBase* _Val)
    {
        std.NativeContainerBase* pResult = _Val;
        return pResult;
    }

    internal unsafe static ushort* ForwardWideBuffer(ushort* _Ptr)
    {
        ushort* pResult = _Ptr;
        return pResult;
    }

    internal unsafe static ushort* CopyWideRange(std.Block24N* pThis, ushort* _First, ushort* _Last, ushort* _Dest)
    {
        // Copies the UTF-16 units in the range from _First up to _Last to _Dest through rjv,
        // passing the allocator obtained from qxo. The result comes from rjv.
        ushort* pResult = rjv(_First, _Last, _Dest, qxo((std.im*)pThis));
        return pResult;
    }

    internal unsafe static ushort* GetIteratorTarget(std.NativeIteratorPointer* pThis)
    {
        // The iterator's first 8 bytes hold the current UTF-16 pointer.
        ushort* pResult = (ushort*)*(long*)pThis;
        return pResult;
    }

    /// <summary>
    /// Does nothing, and none of its arguments is read.
    /// </summary>
    internal unsafe static void MoveDisksNoOp(_VDS_INPUT_DISK* __unnamed000, _VDS_INPUT_DISK* __unnamed001, std.anc* __unnamed002, std.bh __unnamed003)
    {
    }

    /// <summary>
    /// Does nothing, and none of its arguments is read.
    /// </summary>
    internal unsafe static void MoveIteratorNoOp(std.NativeIteratorPointer* _First, std.NativeIteratorPointer* _Last, std.NativeCopyTag __unnamed002)
    {
    }

    internal unsafe static long CountWideChars(ushort* _First, ushort* _Last)
    {
        // Delegates the count to uqc, passing a random-access tag.
        return uqc(_First, _Last, default(std.random_access_iterator_tag));
    }

    internal unsafe static ushort* CopyWideChars(std.Block24N* pThis, ushort* _First, ushort* _Last, ushort* _Dest)
    {
        // Copies the UTF-16 units in the range from _First up to _Last to _Dest through uqd, with
        // the allocator obtained from qxo.
        ushort* pResult = uqd(_First, _Last, _Dest, qxo((std.im*)pThis));
        return pResult;
    }

    internal unsafe static long CountWideCharPointers(ushort** _First, ushort** _Last)
    {
        return CountRandomAccessWide(_First, _Last, default(std.random_access_iterator_tag));
    }

    internal unsafe static ushort* ForwardWideCursor(ushort* _Ptr)
    {
        ushort* pResult = _Ptr;
        return pResult;
    }

    internal unsafe static long CountRandomAccessWide(ushort** _First, ushort** _Last, std.random_access_iterator_tag __unnamed002)
    {
        // Reads the two stored pointers, subtracts their addresses and shifts the difference right
        // by 1 to count 2-byte units. Example: addresses 0x1000 and 0x100A are 10 bytes apart,
        // giving 5. The result is negative when _Last precedes _First.
        long num = *(long*)_Last - *(long*)_First >> 1;
        return num;
    }

    internal unsafe static std._Really_trivial_ptr_iterator_tag* ReturnWideIteratorTag(std._Really_trivial_ptr_iterator_tag* pThis, ushort** __unnamed000, ushort** __unnamed001)
    {
        std._Really_trivial_ptr_iterator_tag* pResult = pThis;
        return pResult;
    }

    internal unsafe static ushort* CopyWideCharsForward(ushort* _First, ushort* _Last, ushort* _Dest, std.eo* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bh __unnamed005)
    {
        // Only the three pointers reach uqj. The tag, allocator and bh arguments are not read.
        ushort* pResult = uqj(_First, _Last, _Dest);
        return pResult;
    }

    internal unsafe static ATL.to* GetTnTarget(ATL.tn* pThis)
    {
        // Reads the 8-byte pointer at offset 0 of the tn holder.
        ATL.to* pResult = (ATL.to*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static void ReleaseAngHandle(ATL.ang* __unnamed000)
    {
        url((ATL.ano*)__unnamed000);
    }

    internal unsafe static void ReleaseAniHandle(ATL.ani* __unnamed000)
    {
        uri((ATL.anm*)__unnamed000);
    }

    internal unsafe static void ReleaseAnjHandle(ATL.anj* __unnamed000)
    {
        ure((ATL.ank*)__unnamed000);
    }

    internal unsafe static ATL.anl* GetAnkTarget(ATL.ank* pThis)
    {
        ATL.anl* pResult = (ATL.anl*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsAdvancedDisk** GetAnkSlot(ATL.ank* pThis)
    {
        IVdsAdvancedDisk** pResult = (IVdsAdvancedDisk**)pThis;
        return pResult;
    }

    internal unsafe static ATL.anj* ResetAnjHandle(ATL.anj* pThis)
    {
        ClearAnk((ATL.ank*)pThis);
        return pThis;
    }

    internal unsafe static ATL.ann* GetAnmTarget(ATL.anm* pThis)
    {
        ATL.ann* pResult = (ATL.ann*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsDisk2** GetAnmSlot(ATL.anm* pThis)
    {
        IVdsDisk2** pResult = (IVdsDisk2**)pThis;
        return pResult;
    }

    internal unsafe static ATL.ani* ResetAniHandle(ATL.ani* pThis)
    {
        ClearAnm((ATL.anm*)pThis);
        return pThis;
    }

    internal unsafe static ATL.anp* GetAnoTarget(ATL.ano* pThis)
    {
        ATL.anp* pResult = (ATL.anp*)*(long*)pThis;
        return pResult;
    }

    /// <summary>
    /// Thin entry point that forwards to AddDiskExtent.
    /// </summary>
    internal unsafe static void AppendDiskExtent(std.hy* pThis, _VDS_DISK_EXTENT* _Val)
    {
        AddDiskExtent(pThis, _Val);
    }

    internal unsafe static void AddDiskExtent(std.hy* pThis, _VDS_DISK_EXTENT* _Val)
    {
        // When the pointers read through abcd and abbh differ, the extent is built in place at the
        // end. Otherwise usa receives the end pointer (read through qtw) and the value. The
        // pointer usa returns is not used.
        if (IsExtentFull(pThis))
        {
            AppendDiskExtentAtEnd(pThis, ForwardExtentPointer(_Val));
        }
        else
        {
            _VDS_DISK_EXTENT* _Ptr = usa(pThis, (_VDS_DISK_EXTENT*)*(long*)qtw((std.ie*)pThis), ForwardExtentPointer(_Val));
        }
    }

    internal unsafe static void AppendDiskExtentAtEnd(std.hy* pThis, _VDS_DISK_EXTENT* _Val)
    {
        // urz constructs the extent at the current end pointer, using the allocator obtained from
        // qwx. DestroyExtentRange, called next, is empty. The end pointer then advances by 80
        // bytes, one extent.
        urz(qwx((std.ie*)pThis), ForwardExtentCursor((_VDS_DISK_EXTENT*)*(long*)qtw((std.ie*)pThis)), ForwardExtentPointer(_Val));
        DestroyExtentRange(pThis, (_VDS_DISK_EXTENT*)*(long*)qtw((std.ie*)pThis), (_VDS_DISK_EXTENT*)*(long*)qtw((std.ie*)pThis));
        *(long*)qtw((std.ie*)pThis) += 80L;
    }

    [SpecialName]
    internal unsafe static ATL.ang* AssignAngHandle(ATL.ang* pThis, ATL.ang* lp)
    {
        // Passes the raw 8-byte pointer stored in lp to urs and returns pThis so assignments can
        // be chained.
        urs((ATL.ano*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.ank* ClearAnk(ATL.ank* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.anm* ClearAnm(ATL.anm* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    /// <summary>
    /// Empty, so calling it leaves the extent range untouched.
    /// </summary>
    internal unsafe static void DestroyExtentRange(std.hy* pThis, _VDS_DISK_EXTENT* __unnamed001, _VDS_DISK_EXTENT* __unnamed002)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsExtentFull(std.hy* pThis)
    {
        // True when the pointers read through abcd and abbh differ. That is the case AddDiskExtent
        // uses to append in place.
        int num = ((*(long*)abcd((std.ie*)pThis) != *(long*)abbh((std.ie*)pThis)) ? 1 : 0);
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static _VDS_DISK_EXTENT* ForwardExtentPointer(_VDS_DISK_EXTENT* _Arg)
    {
        _VDS_DISK_EXTENT* pResult = _Arg;
        return pResult;
    }

    internal unsafe static _VDS_DISK_EXTENT* ForwardExtentCursor(_VDS_DISK_EXTENT* _Ptr)
    {
        _VDS_DISK_EXTENT* pResult = _Ptr;
        return pResult;
    }

    internal unsafe static ulong GrowExtentCapacity(std.hy* pThis, ulong _Newsize)
    {
        // Growth adds half the current capacity, falling back to _Newsize when that would pass the
        // limit returned by usg or would be too small.
        ulong _Oldcapacity = qza(pThis);
        ulong result;
        // Written as a subtraction so that old + old/2 is never computed when it could exceed the
        // limit. Example: with a limit of 100 and an old capacity of 80, 80 > 100 − 40, so
        // _Newsize is returned.
        if (_Oldcapacity > usg(pThis) - _Oldcapacity / 2uL)
        {
            result = _Newsize;
        }
        else
        {
            // Example: an old capacity of 10 gives 15. A request for 12 gets 15, while a request
            // for 20 gets 20. With an old capacity of 0, the result is 0, so _Newsize wins.
            ulong num = _Oldcapacity + _Oldcapacity / 2uL;
            if (num < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = num;
            }
        }
        return result;
    }

    internal unsafe static _VDS_DISK_EXTENT* CopyExtentRange(std.hy* pThis, _VDS_DISK_EXTENT* _First, _VDS_DISK_EXTENT* _Last, _VDS_DISK_EXTENT* _Dest)
    {
        // usl copies the extents in the range from _First up to _Last to _Dest, using the
        // allocator obtained from qwx.
        _VDS_DISK_EXTENT* pResult = usl(_First, _Last, _Dest, qwx((std.ie*)pThis));
        return pResult;
    }

    internal unsafe static ulong GetExtentCount(std.hy* pThis)
    {
        // Element count is the byte distance between the pointers read through abbh and abbi,
        // divided by the 80-byte stride. Example: 240 bytes gives 3.
        ulong result = (ulong)((*(long*)abbh((std.ie*)pThis) - *(long*)abbi((std.ie*)pThis)) / 80L);
        return result;
    }

    internal unsafe static _VDS_DISK_EXTENT* AllocateExtents(std.jg* pThis, ulong _Count)
    {
        // The byte size comes from ComputeExtentBytes, and qoe receives it. The std.jg argument is
        // not read.
        _VDS_DISK_EXTENT* pResult = (_VDS_DISK_EXTENT*)qoe(ComputeExtentBytes(_Count));
        return pResult;
    }

    internal unsafe static ulong GetExtentMaxSize(std.jg* __unnamed000)
    {
        // The same constant serves as the threshold in ComputeExtentBytes.
        ulong result = 230584300921369395uL;
        return result;
    }

    internal unsafe static std.jg* GetExtentAllocator(std.ie* pThis)
    {
        // Reaches the allocator view by reinterpreting the container through
        // GetExtentAllocatorRef.
        std.jg* pResult = GetExtentAllocatorRef((std.kd*)pThis);
        return pResult;
    }

    internal unsafe static void CopyExtentRangeForward(std.hy* __unnamed000, _VDS_DISK_EXTENT* _First, _VDS_DISK_EXTENT* _Last, _VDS_DISK_EXTENT* _Dest, std.bh __unnamed003)
    {
        // Uses the same usl copy as CopyExtentRange, but discards the returned pointer. The tag
        // argument is not read.
        usl(_First, _Last, _Dest, qwx((std.ie*)__unnamed000));
    }

    internal unsafe static std.jg* GetExtentAllocatorRef(std.kd* pThis)
    {
        std.jg* pResult = (std.jg*)pThis;
        return pResult;
    }

    internal unsafe static long CountExtentPointers(_VDS_DISK_EXTENT** _First, _VDS_DISK_EXTENT** _Last)
    {
        return CountRandomAccessExtents(_First, _Last, default(std.random_access_iterator_tag));
    }

    /// <summary>
    /// Multiplies the count by the 80-byte stride. Example: 3 extents gives 240 bytes.
    /// </summary>
    internal static ulong ComputeExtentBytes(ulong _Count)
    {
        ulong result;
        ulong num = 230584300921369395uL;
        // The unchecked multiply may wrap for large counts, which the check below handles.
        ulong num2 = unchecked(_Count * 80uL);
        // A count above the constant replaces the product with ulong.MaxValue. qoe then receives
        // the largest possible size instead of a small wrapped one.
        if (num < _Count)
        {
            num2 = ulong.MaxValue;
        }
        result = num2;
        return result;
    }

    internal unsafe static _VDS_DISK_EXTENT* ForwardExtentSlot(_VDS_DISK_EXTENT* _Ptr)
    {
        _VDS_DISK_EXTENT* pResult = _Ptr;
        return pResult;
    }

    internal unsafe static long CountRandomAccessExtents(_VDS_DISK_EXTENT** _First, _VDS_DISK_EXTENT** _Last, std.random_access_iterator_tag __unnamed002)
    {
        // Reads the two stored extent pointers and divides their byte distance by 80. Example: 400
        // bytes gives 5.
        long num = (*(long*)_Last - *(long*)_First) / 80L;
        return num;
    }

    /// <summary>
    /// The offset argument is ignored, so _Src comes back unchanged.
    /// </summary>
    internal unsafe static _VDS_DISK_EXTENT* ForwardExtentOffset(_VDS_DISK_EXTENT* _Src, long __unnamed001)
    {
        _VDS_DISK_EXTENT* pResult = _Src;
        return pResult;
    }

    internal unsafe static std._Really_trivial_ptr_iterator_tag* ReturnExtentIteratorTag(std._Really_trivial_ptr_iterator_tag* pThis, _VDS_DISK_EXTENT** __unnamed000, _VDS_DISK_EXTENT** __unnamed001)
    {
        std._Really_trivial_ptr_iterator_tag* pResult = pThis;
        return pResult;
    }

    internal unsafe static _VDS_DISK_EXTENT* CopyExtentsForward(_VDS_DISK_EXTENT* _First, _VDS_DISK_EXTENT* _Last, _VDS_DISK_EXTENT* _Dest, std.jg* __unnamed003, std._Really_trivial_ptr_iterator_tag __unnamed004, std.bh __unnamed005)
    {
        // Only the three pointers reach usu. The allocator, tag and bh arguments are not read.
        _VDS_DISK_EXTENT* pResult = usu(_First, _Last, _Dest);
        return pResult;
    }

    /// <summary>
    /// Writes _UIt through _It, moving the caller's cursor variable to the new position.
    /// </summary>
    internal unsafe static void SetExtentPosition(_VDS_DISK_EXTENT** _It, _VDS_DISK_EXTENT* _UIt)
    {
        *_It = _UIt;
    }

    internal unsafe static void ReleaseAnwHandle(ATL.anw* __unnamed000)
    {
        // Casts the wrapper to the aoa holder and delegates to utj.
        utj((ATL.aoa*)__unnamed000);
    }

    internal unsafe static void ReleaseAnyHandle(ATL.any* __unnamed000)
    {
        utg((ATL.anz*)__unnamed000);
    }

    internal unsafe static IEnumVdsObject** GetAnzSlot(ATL.anz* pThis)
    {
        // Returns the address of the enumerator pointer field at offset 0, so it can be filled in
        // directly.
        IEnumVdsObject** pResult = (IEnumVdsObject**)pThis;
        return pResult;
    }

    internal unsafe static ATL.aob* GetAoaTarget(ATL.aoa* pThis)
    {
        ATL.aob* pResult = (ATL.aob*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static ATL.anw* ResetAnwHandle(ATL.anw* pThis)
    {
        ClearAoa((ATL.aoa*)pThis);
        return pThis;
    }

    [SpecialName]
    internal unsafe static ATL.any* AssignAnyHandle(ATL.any* pThis, ATL.any* lp)
    {
        // Passes the raw 8-byte pointer stored in lp to utq and returns pThis so assignments can
        // be chained.
        utq((ATL.anz*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.any* ResetAnyHandle(ATL.any* pThis)
    {
        ClearAnz((ATL.anz*)pThis);
        return pThis;
    }

    internal unsafe static ATL.aoc* GetEgTarget(ATL.eg* pThis)
    {
        ATL.aoc* pResult = (ATL.aoc*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static IVdsService** GetEgSlot(ATL.eg* pThis)
    {
        IVdsService** pResult = (IVdsService**)pThis;
        return pResult;
    }

    internal unsafe static ATL.ef* ResetEfHandle(ATL.ef* pThis)
    {
        ClearEg((ATL.eg*)pThis);
        return pThis;
    }

    internal unsafe static gv* GetGvBegin(std.Block24C* pThis)
    {
        // Reads the pointer stored in the slot returned by abbf.
        gv* pResult = (gv*)*(long*)abbf((std.ic*)pThis);
        return pResult;
    }

    internal unsafe static gv* GetGvEnd(std.Block24C* pThis)
    {
        // Reads the pointer stored in the slot returned by abbg.
        gv* pResult = (gv*)*(long*)abbg((std.ic*)pThis);
        return pResult;
    }

    internal unsafe static ATL.anz* ClearAnz(ATL.anz* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.aoa* ClearAoa(ATL.aoa* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static ATL.eg* ClearEg(ATL.eg* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static std.aod* InsertKeyValue(std.gx* pThis, std.aod* _Pnext, uint* _Keyval)
    {
        // uuh fills the node that _Pnext points to from _Keyval. _Pnext itself is returned so the
        // caller can use it as the result.
        uuh(pThis, _Pnext, _Keyval);
        std.aod* pResult = _Pnext;
        return pResult;
    }

    internal unsafe static ATL.aoe* GetAnzTarget(ATL.anz* pThis)
    {
        ATL.aoe* pResult = (ATL.aoe*)*(long*)pThis;
        return pResult;
    }

    internal unsafe static void AppendGv(std.Block24C* pThis, gv* _Val)
    {
        AddGv(pThis, ForwardGvPointer(_Val));
    }

    internal unsafe static void AddGv(std.Block24C* pThis, gv* _Val)
    {
        // When the pointers read through abca and abbf differ, the gv is built in place at the end
        // pointer (read through qtt). Otherwise uul receives that end pointer and the value, and
        // its result is not used.
        if (IsGvFull(pThis))
        {
            AppendGvAtEnd(pThis, ForwardGvCursor(_Val));
        }
        else
        {
            gv* _Ptr = uul(pThis, (gv*)*(long*)qtt((std.ic*)pThis), ForwardGvCursor(_Val));
        }
    }

    internal unsafe static void AppendGvAtEnd(std.Block24C* pThis, gv* _Val)
    {
        // The element is constructed at the old end before the end pointer moves 24 bytes.
        // DestroyGvRange, called in between, does nothing.
        ConstructGvAt(qwt((std.ic*)pThis), rkp((gv*)*(long*)qtt((std.ic*)pThis)), ForwardGvCursor(_Val));
        DestroyGvRange(pThis, (gv*)*(long*)qtt((std.ic*)pThis), (gv*)*(long*)qtt((std.ic*)pThis));
        *(long*)qtt((std.ic*)pThis) += 24L;
    }

    internal unsafe static IVdsDisk** GetAnoSlot(ATL.ano* pThis)
    {
        IVdsDisk** pResult = (IVdsDisk**)pThis;
        return pResult;
    }

    internal unsafe static ATL.ang* ResetAngHandle(ATL.ang* pThis)
    {
        ClearAno((ATL.ano*)pThis);
        return pThis;
    }

    internal unsafe static void DestroyGvRange(std.Block24C* __unnamed000, gv* __unnamed001, gv* __unnamed002)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsGvFull(std.Block24C* pThis)
    {
        // True when the pointers read through abca and abbf differ, and false when they are equal.
        int num = ((*(long*)abca((std.ic*)pThis) != *(long*)abbf((std.ic*)pThis)) ? 1 : 0);
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static ATL.ano* ClearAno(ATL.ano* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static gv* ForwardGvPointer(gv* _Arg)
    {
        gv* pResult = _Arg;
        return pResult;
    }

    internal unsafe static gv* ForwardGvCursor(gv* _Arg)
    {
        gv* pResult = _Arg;
        return pResult;
    }

    internal unsafe static void ConstructGvAt(std.je* __unnamed000, gv* _Ptr, gv* _Val)
    {
        // Placement @new on the 24 bytes at _Ptr, followed by a copy of _Val through qst. No
        // allocation happens here.
        qst((gv*)@new(24ul, (void*)_Ptr), ForwardGvCursor(_Val));
    }

    internal unsafe static void ReleaseAofHandle(ATL.aof* __unnamed000)
    {
        uvg((ATL.aoh*)__unnamed000);
    }

    internal unsafe static void AppendHw(std.Block24F* pThis, hw* _Val)
    {
        AddHw(pThis, uwh(_Val));
    }

    internal unsafe static void AddHw(std.Block24F* pThis, hw* _Val)
    {
        // Same append shape as the gv array, using the qut end pointer and a 24-byte stride. The
        // pointer uwk returns is not used.
        if (IsHwFull(pThis))
        {
            AppendHwAtEnd(pThis, uwi(_Val));
        }
        else
        {
            hw* _Ptr = uwk(pThis, (hw*)*(long*)qut((std.ip*)pThis), uwi(_Val));
        }
    }

    internal unsafe static void AppendHwAtEnd(std.Block24F* pThis, hw* _Val)
    {
        // uwj constructs the hw at the end pointer using the allocator obtained from qya. The end
        // pointer then moves 24 bytes.
        uwj(qya((std.ip*)pThis), rkm((hw*)*(long*)qut((std.ip*)pThis)), uwi(_Val));
        DestroyHwRange(pThis, (hw*)*(long*)qut((std.ip*)pThis), (hw*)*(long*)qut((std.ip*)pThis));
        *(long*)qut((std.ip*)pThis) += 24L;
    }

    internal unsafe static IVdsSwProvider** GetJySlot(ATL.jy* pThis)
    {
        IVdsSwProvider** pResult = (IVdsSwProvider**)pThis;
        return pResult;
    }

    [SpecialName]
    internal unsafe static ATL.jb* AssignJbHandle(ATL.jb* pThis, ATL.jb* lp)
    {
        // Passes the raw 8-byte pointer stored in lp to uvn and returns pThis so assignments can
        // be chained.
        uvn((ATL.jy*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.jb* ResetJbHandle(ATL.jb* pThis)
    {
        ClearJy((ATL.jy*)pThis);
        return pThis;
    }

    internal unsafe static ulong GrowGvCapacity(std.Block24C* pThis, ulong _Newsize)
    {
        // Same growth policy as GrowExtentCapacity: the old capacity comes from qyw and the limit
        // from uux. Example: an old capacity of 8 with a request for 9 gives 12.
        ulong _Oldcapacity = qyw(pThis);
        ulong result;
        if (_Oldcapacity > uux(pThis) - _Oldcapacity / 2uL)
        {
            result = _Newsize;
        }
        else
        {
            ulong num = _Oldcapacity + _Oldcapacity / 2uL;
            if (num < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = num;
            }
        }
        return result;
    }

    internal unsafe static gv* CopyGvRange(std.Block24C* pThis, gv* _First, gv* _Last, gv* _Dest)
    {
        // Copies the gv range from _First up to _Last to _Dest through uwl, with the allocator
        // obtained from qwt.
        gv* pResult = uwl(_First, _Last, _Dest, qwt((std.ic*)pThis));
        return pResult;
    }

    internal unsafe static ulong GetGvCount(std.Block24C* pThis)
    {
        // Byte distance between the pointers read through abbf and abbg, divided by the 24-byte
        // stride. Example: 72 bytes gives 3.
        ulong result = (ulong)((*(long*)abbf((std.ic*)pThis) - *(long*)abbg((std.ic*)pThis)) / 24L);
        return result;
    }

    internal unsafe static gv* AllocateGvs(std.je* pThis, ulong _Count)
    {
        // The byte size comes from rjq, and qoe receives it. The std.je argument is not read.
        gv* pResult = (gv*)qoe(rjq(_Count));
        return pResult;
    }

    internal unsafe static void AppendAog(std.Block24D* pThis, aog* _Val)
    {
        AddAog(pThis, uwn(_Val));
    }

    internal unsafe static void AddAog(std.Block24D* pThis, aog* _Val)
    {
        // Same append shape again, using the uvi end pointer and the uwr fallback. The pointer uwr
        // returns is not used.
        if (IsAogFull(pThis))
        {
            AppendAogAtEnd(pThis, uwo(_Val));
        }
        else
        {
            aog* _Ptr = uwr(pThis, (aog*)*(long*)uvi((std.aoi*)pThis), uwo(_Val));
        }
    }

    internal unsafe static void AppendAogAtEnd(std.Block24D* pThis, aog* _Val)
    {
        // uwq builds the aog at the end pointer using the allocator from GetAoiAllocator. The end
        // pointer then advances 24 bytes.
        uwq(GetAoiAllocator((std.aoi*)pThis), uwp((aog*)*(long*)uvi((std.aoi*)pThis)), uwo(_Val));
        DestroyAogRange(pThis, (aog*)*(long*)uvi((std.aoi*)pThis), (aog*)*(long*)uvi((std.aoi*)pThis));
        *(long*)uvi((std.aoi*)pThis) += 24L;
    }

    internal unsafe static IVdsHwProvider** GetAohSlot(ATL.aoh* pThis)
    {
        IVdsHwProvider** pResult = (IVdsHwProvider**)pThis;
        return pResult;
    }

    [SpecialName]
    internal unsafe static ATL.aof* AssignAofHandle(ATL.aof* pThis, ATL.aof* lp)
    {
        // Passes the raw 8-byte pointer stored in lp to uvs and returns pThis so assignments can
        // be chained.
        uvs((ATL.aoh*)pThis, *(long*)lp);
        return pThis;
    }

    internal unsafe static ATL.aof* ResetAofHandle(ATL.aof* pThis)
    {
        ClearAoh((ATL.aoh*)pThis);
        return pThis;
    }

    internal unsafe static std.aoj* GetAoiAllocator(std.aoi* pThis)
    {
        // Obtains the allocator by passing the container, reinterpreted as std.aok, to uvv.
        std.aoj* pResult = uvv((std.aok*)pThis);
        return pResult;
    }

    internal unsafe static ulong GetGvMaxSize(std.je* __unnamed000)
    {
        // Fixed constant returned regardless of the allocator argument, which is not read.
        ulong result = 768614336404564650uL;
        return result;
    }

    internal unsafe static std.je* GetGvAllocator(std.ic* pThis)
    {
        std.je* pResult = abdc((std.kc*)pThis);
        return pResult;
    }

    internal unsafe static void DestroyHwRange(std.Block24F* __unnamed000, hw* __unnamed001, hw* __unnamed002)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsHwFull(std.Block24F* pThis)
    {
        // True when the pointers read through abcs and abbt differ. That is the case AddHw uses to
        // append in place.
        int num = ((*(long*)abcs((std.ip*)pThis) != *(long*)abbt((std.ip*)pThis)) ? 1 : 0);
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static ATL.jy* ClearJy(ATL.jy* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }

    internal unsafe static void CopyGvRangeForward(std.Block24C* __unnamed000, gv* _First, gv* _Last, gv* _Dest, std.NativeCopyTag __unnamed003)
    {
        // uws copies the gv range from _First up to _Last to _Dest, with the allocator obtained
        // from qwt. The tag argument is not read.
        uws(_First, _Last, _Dest, qwt((std.ic*)__unnamed000));
    }

    internal unsafe static void DestroyAogRange(std.Block24D* __unnamed000, aog* __unnamed001, aog* __unnamed002)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAogFull(std.Block24D* pThis)
    {
        // True when the pointers read through uvw and abir differ. That is the case AddAog uses to
        // append in place.
        int num = ((*(long*)uvw((std.aoi*)pThis) != *(long*)abir((std.aoi*)pThis)) ? 1 : 0);
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static ATL.aoh* ClearAoh(ATL.aoh* pThis)
    {
        *(long*)pThis = 0L;
        return pThis;
    }
}
