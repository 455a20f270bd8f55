/*
 * Provides small helpers for a native-memory layer: allocating, copy-constructing, iterating,
 * assigning, parsing and formatting string and record data, all through raw pointers that the
 * caller passes in. The allocation helpers check the requested count against a cap, multiply it by
 * a fixed element size and call @new. When the cap is exceeded or @new yields null, they call atzf
 * and return null. The guarded construct and assign helpers run one copy inside try/finally and
 * call delete on the slot only when that copy throws. Iterator helpers read, compare and advance
 * an iterator's first 64 bits as an address, stepping by the element stride: 1 byte for
 * characters, 8 for indices, 32 for tokens and 40 for unit multipliers.
 */
#pragma warning disable 1591

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// Takes no arguments. The allocation helpers in this class call it on their failure path, just
    /// before they return null.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void atzf();

    /// <summary>
    /// Single-pointer release entry point. DeallocateNode, ReleaseRecordAndFree and the Free*Handle
    /// helpers pass their block to it.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("", EntryPoint = "", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal static extern void delete(void* p0);

    /// <summary>
    /// Copies source into the record slot _Ptr through afpq. If afpq throws, the finally block
    /// passes the slot to the two-argument delete before the exception continues outward. A null
    /// slot skips the copy and counts as success, so nothing is released.
    /// </summary>
    internal static void CopyConstructGuarded(Native.aua* allocator, exc.exc_base_t.regen_exc_rec_t* _Ptr, exc.exc_base_t.regen_exc_rec_t* source)
    {
        // Keeps the original slot address so the finally block can hand it to delete along with
        // _Ptr.
        exc.exc_base_t.regen_exc_rec_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afpq(_Ptr, source);
            }
            // This flag is set only after afpq has returned, so an exception thrown inside afpq
            // leaves it false and triggers the cleanup below.
            constructed = true;
        }
        finally
        {
            // Runs only on the exceptional path. On normal completion, including a null slot, the
            // flag is true and nothing is released.
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns false whatever the two arguments are; neither pointer is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNeverEqual(Native.aug* _Left, Native.aug* _Right)
    {
        return false;
    }

    internal static exc.exc_base_t.regen_exc_rec_t* PassThroughRecord(exc.exc_base_t.regen_exc_rec_t* _Val)
    {
        return _Val;
    }

    internal static Native.auh** PassThroughNodePtr(Native.auh** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Has an empty body, so calling it releases nothing and leaves *_Ptr unchanged.
    /// </summary>
    internal static void ReleaseNodeHandle(Native.aug* allocator, Native.auh** _Ptr)
    {
    }

    internal static Native.aui** PassThroughIterPtr(Native.aui** _Val)
    {
        return _Val;
    }

    internal static void ReleaseIterHandle(Native.atx* allocator, Native.aui** _Ptr)
    {
    }

    internal static exc.error_info_bag_t.trace_evt_info_t* PassThroughTraceInfo(exc.error_info_bag_t.trace_evt_info_t* _Val)
    {
        return _Val;
    }

    internal static Native.auo* PassThroughBlock(Native.auo* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards the block to afxa with a second argument of 0u. The allocator argument is not read.
    /// </summary>
    internal static void DeallocateBlock(Native.aug* allocator, Native.auo* _Ptr)
    {
        afxa(_Ptr, 0u);
    }

    internal static exc.exc_base_t.regen_exc_rec_t* AllocateRecords(ulong _Count, exc.exc_base_t.regen_exc_rec_t* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            // The cap is tested before the multiplication, and the || short-circuits, so @new is
            // called only for counts at or under the cap. The assignment inside the condition
            // captures @new's result for the null test.
            if (461168601842738790UL < _Count || (block = @new(_Count * 40UL)) == null)
            {
                // Reached when the count exceeds the cap or @new returned null; in both cases the
                // caller receives null.
                atzf();
                return null;
            }
        }
        return (exc.exc_base_t.regen_exc_rec_t*)block;
    }

    /// <summary>
    /// Copies the first 8 bytes of source into the first 8 bytes of target, then returns target so
    /// calls can be chained.
    /// </summary>
    internal static Native.atk* CopyPointerValue(Native.ato* source, Native.atk* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    internal static Native.aur* CopyPointerValueTo(Native.ato* source, Native.aur* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Dereferences position to get a node address and steps 16 bytes past it. If position holds
    /// 1000, the result is 1016, typed as a trace_evt_info_t.
    /// </summary>
    internal static exc.error_info_bag_t.trace_evt_info_t* GetValueSlot(Native.ati* position)
    {
        return (exc.error_info_bag_t.trace_evt_info_t*)(*(byte**)position + 16);
    }

    /// <summary>
    /// Two positions differ exactly when their stored 64-bit values differ; nothing beyond the
    /// first 8 bytes is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualPosition(Native.ati* position, Native.ati* _Right)
    {
        return *(long*)position != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualPosition(Native.ati* position, Native.ati* _Right)
    {
        return *(long*)position == *(long*)_Right;
    }

    /// <summary>
    /// Writes _Pnode into the first 8 bytes of pointer, so the stored value is the node address
    /// itself.
    /// </summary>
    internal static Native.atk* InitPointerFromNode(Native.atk* pointer, Native.aui* _Pnode, Native.auj* _Plist)
    {
        *(Native.aui**)pointer = _Pnode;
        return pointer;
    }

    internal static Native.aur* InitNodeCursor(Native.aur* cursor, Native.aui* _Pnode, Native.auj* _Plist)
    {
        *(Native.aui**)cursor = _Pnode;
        return cursor;
    }

    /// <summary>
    /// Reads the node address back from the first 8 bytes of cursor.
    /// </summary>
    internal static Native.aui* GetNodeFromCursor(Native.atl* cursor)
    {
        return *(Native.aui**)cursor;
    }

    /// <summary>
    /// Returns true without reading either allocator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AllocatorsCompatible(Native.atx* _Left, Native.atx* _Right)
    {
        return true;
    }

    /// <summary>
    /// Same guarded copy as CopyConstructGuarded, using afpq. The slot is passed to delete only
    /// when afpq throws.
    /// </summary>
    internal static void ConstructElementsGuarded(Native.aty* _Al, exc.exc_base_t.regen_exc_rec_t* _Ptr, exc.exc_base_t.regen_exc_rec_t* source)
    {
        exc.exc_base_t.regen_exc_rec_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afpq(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AllocatorsAlwaysEqual(Native.aug* _Left, Native.aug* _Right)
    {
        return true;
    }

    internal static void ReleaseNodeHandles(Native.aun* _Al, Native.auh** _Ptr)
    {
    }

    internal static void ReleaseIterHandles(Native.aum* _Al, Native.aui** _Ptr)
    {
    }

    /// <summary>
    /// Returns a zero-initialised tag value; the range bounds do not affect the result.
    /// </summary>
    internal static Native._Nonscalar_ptr_iterator_tag MakeNonScalarTag(exc.exc_base_t.regen_exc_rec_t* first, exc.exc_base_t.regen_exc_rec_t* last)
    {
        Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Forwards the range [_First, _Last) and _Dest to afxr, adding a null argument and a default
    /// non-scalar tag; afxr's return value is passed straight back.
    /// </summary>
    internal static exc.exc_base_t.regen_exc_rec_t* UninitCopyRange(exc.exc_base_t.regen_exc_rec_t* _First, exc.exc_base_t.regen_exc_rec_t* _Last, exc.exc_base_t.regen_exc_rec_t* _Dest, Native.aua* _Al)
    {
        return afxr(_First, _Last, _Dest, _Al, null, default(Native._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Same as DeallocateBlock: forwards the block to afxa with 0u.
    /// </summary>
    internal static void DeallocateBlockAlt(Native.aun* _Al, Native.auo* _Ptr)
    {
        afxa(_Ptr, 0u);
    }

    /// <summary>
    /// Returns target unchanged; nothing is copied from source.
    /// </summary>
    [SpecialName]
    internal static Native.aun* AssignAllocator(Native.aun* target, Native.aun* source)
    {
        return target;
    }

    [SpecialName]
    internal static Native.aum* AssignIterAllocator(Native.aum* target, Native.aum* source)
    {
        return target;
    }

    /// <summary>
    /// Returns a fixed maximum count. AllocateIters, AllocateIterators and AllocateIterArray
    /// compare _Count against the same constant.
    /// </summary>
    internal static ulong MaxPointerCount(Native.ato* allocator)
    {
        return 329406144173384850UL;
    }

    internal static ulong MaxIterCount(Native.atx* allocator)
    {
        return 329406144173384850UL;
    }

    internal static ulong MaxNodeCount(Native.aum* _Al)
    {
        return 329406144173384850UL;
    }

    internal static ulong MaxNodeCountLimit(Native.aum* allocator)
    {
        return 329406144173384850UL;
    }

    /// <summary>
    /// Returns pointer unchanged; source is not read.
    /// </summary>
    internal static boost.detail.sp_any_pointer* PassThroughAnyPointer(boost.detail.sp_any_pointer* pointer, boost.jk* source)
    {
        return pointer;
    }

    internal static boost.detail.sp_any_pointer* PassThroughAnyPointerFromBase(boost.detail.sp_any_pointer* pointer, exc.exc_base_t* source)
    {
        return pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AllocatorsEqualNode(Native.aum* left, Native.aum* right)
    {
        return true;
    }

    internal static exc.error_info_bag_t.trace_evt_info_t* PassThroughEventInfo(exc.error_info_bag_t.trace_evt_info_t* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded copy of a trace event record through afyg, with the same rule: delete runs only if
    /// afyg throws.
    /// </summary>
    internal static void ConstructEventInfoGuarded(Native.atx* allocator, exc.error_info_bag_t.trace_evt_info_t* _Ptr, exc.error_info_bag_t.trace_evt_info_t* source)
    {
        exc.error_info_bag_t.trace_evt_info_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyg(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Identical in shape to ConstructElementsGuarded: afpq inside try, and delete on the slot only
    /// when afpq throws.
    /// </summary>
    internal static void ConstructRecordsGuarded(Native.aty* allocator, exc.exc_base_t.regen_exc_rec_t* _Ptr, exc.exc_base_t.regen_exc_rec_t* source)
    {
        exc.exc_base_t.regen_exc_rec_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afpq(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NodeAllocatorsEqual(Native.aun* left, Native.aun* right)
    {
        return true;
    }

    /// <summary>
    /// Has an empty body; no pointer is released.
    /// </summary>
    internal static void ReleaseNodePtrs(Native.aun* allocator, Native.auh** _Ptr)
    {
    }

    internal static void ReleaseIterPtrs(Native.aum* allocator, Native.aui** _Ptr)
    {
    }

    /// <summary>
    /// Treats the record's memory as a PathString and calls acqa on it with true and 0. The
    /// allocator argument is not read.
    /// </summary>
    internal static void ReleaseRecordRef(Native.aua* allocator, exc.exc_base_t.regen_exc_rec_t* _Ptr)
    {
        acqa((Native.PathString*)_Ptr, true, 0UL);
    }

    internal static exc.exc_base_t.regen_exc_rec_t* PassThroughRecordSrc(exc.exc_base_t.regen_exc_rec_t* _Src)
    {
        return _Src;
    }

    internal static exc.exc_base_t.regen_exc_rec_t* CopyRangeToDest(exc.exc_base_t.regen_exc_rec_t* _First, exc.exc_base_t.regen_exc_rec_t* _Last, exc.exc_base_t.regen_exc_rec_t* _Dest, Native.aua* _Al)
    {
        return afxr(_First, _Last, _Dest, _Al, null, default(Native._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Stores _Src into *_Dest and returns _Dest itself, not the stored value.
    /// </summary>
    internal static exc.exc_base_t.regen_exc_rec_t** StorePointer(exc.exc_base_t.regen_exc_rec_t** _Dest, exc.exc_base_t.regen_exc_rec_t* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static void DeallocateBlockOther(Native.aun* allocator, Native.auo* _Ptr)
    {
        afxa(_Ptr, 0u);
    }

    /// <summary>
    /// Returns null regardless of holder and type.
    /// </summary>
    internal static void* GetNullTypedPointer(boost.detail.auu* holder, type_info* type)
    {
        return null;
    }

    internal static void* GetNullPointer(boost.detail.auu* holder)
    {
        return null;
    }

    internal static Native.aui* AllocateIters(Native.atx* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (329406144173384850UL < _Count || (block = @new(_Count * 56UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.aui*)block;
    }

    /// <summary>
    /// Same cap, 56-byte stride and failure path as AllocateIters, taking a different allocator
    /// type.
    /// </summary>
    internal static Native.aui* AllocateIterators(Native.aum* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (329406144173384850UL < _Count || (block = @new(_Count * 56UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.aui*)block;
    }

    /// <summary>
    /// Guarded trace info copy through afyg; the slot goes to delete only if afyg throws.
    /// </summary>
    internal static void ConstructInfoGuarded(Native.aum* _Al, exc.error_info_bag_t.trace_evt_info_t* _Ptr, exc.error_info_bag_t.trace_evt_info_t* source)
    {
        exc.error_info_bag_t.trace_evt_info_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyg(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    internal static void ReleaseRecordRefAlt(Native.aty* _Al, exc.exc_base_t.regen_exc_rec_t* _Ptr)
    {
        acqa((Native.PathString*)_Ptr, true, 0UL);
    }

    /// <summary>
    /// Returns null; record is not read.
    /// </summary>
    internal static exc.exc_base_t.regen_exc_rec_t* GetNullRecord(exc.exc_base_t.regen_exc_rec_t* record)
    {
        return null;
    }

    /// <summary>
    /// Copies the iterator pointer held in *source into *_Ptr when the slot is non-null. The
    /// try/finally mirrors the other guarded helpers, so delete is reached only if that copy
    /// throws.
    /// </summary>
    internal static void AssignIterPtrGuarded(Native.atx* allocator, Native.aui** _Ptr, Native.aui** source)
    {
        Native.aui** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same 56-byte, capped allocation as AllocateIters. The hint is not read.
    /// </summary>
    internal static Native.aui* AllocateIterArray(ulong _Count, Native.aui* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (329406144173384850UL < _Count || (block = @new(_Count * 56UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.aui*)block;
    }

    /// <summary>
    /// Releases the node by passing its address straight to the single-argument delete.
    /// </summary>
    internal static void DeallocateNode(Native.NativeBlock16Slot34* allocator, Native.auh* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// Node elements are 96 bytes, so the cap here is lower than for records or iterators. A _Count
    /// of 4 requests 384 bytes; a zero count returns null without allocating.
    /// </summary>
    internal static Native.auh* AllocateNodes(Native.aug* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (192153584101141162UL < _Count || (block = @new(_Count * 96UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.auh*)block;
    }

    /// <summary>
    /// Same 96-byte capped allocation as AllocateNodes, differing only in the allocator type.
    /// </summary>
    internal static Native.auh* AllocateNodeArray(Native.aun* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (192153584101141162UL < _Count || (block = @new(_Count * 96UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.auh*)block;
    }

    /// <summary>
    /// Guarded trace info copy through afyg, released with delete only when afyg throws.
    /// </summary>
    internal static void ConstructTraceInfoGuarded(Native.aum* allocator, exc.error_info_bag_t.trace_evt_info_t* _Ptr, exc.error_info_bag_t.trace_evt_info_t* source)
    {
        exc.error_info_bag_t.trace_evt_info_t* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyg(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    internal static Native.auo* PassThroughBlockArg(Native.auo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded block copy through afyo. A null slot skips the copy; delete runs only if afyo
    /// throws.
    /// </summary>
    internal static void ConstructBlockGuarded(Native.aug* allocator, Native.auo* _Ptr, Native.auo* source)
    {
        Native.auo* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyo(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same call as ReleaseRecordRef: acqa on the record viewed as a PathString, with true and 0.
    /// </summary>
    internal static void ReleaseRecordHandle(Native.aty* allocator, exc.exc_base_t.regen_exc_rec_t* _Ptr)
    {
        acqa((Native.PathString*)_Ptr, true, 0UL);
    }

    internal static Native.aui** PassThroughIterHandle(Native.aui** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded copy of the iterator pointer from *source into *_Ptr, skipped for a null slot.
    /// </summary>
    internal static void AssignIterHandleGuarded(Native.aum* _Al, Native.aui** _Ptr, Native.aui** source)
    {
        Native.aui** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded pointer copy for node handles: *_Ptr receives *source unless _Ptr is null.
    /// </summary>
    internal static void AssignNodeHandleGuarded(Native.aug* allocator, Native.auh** _Ptr, Native.auh** source)
    {
        Native.auh** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Capped 96-byte node allocation like AllocateNodes. The hint is not read.
    /// </summary>
    internal static Native.auh* AllocateNodeBuffer(ulong _Count, Native.auh* hint)
    {
        void* block = null;
        if (_Count != 0)
        {
            if (192153584101141162UL < _Count || (block = @new(_Count * 96UL)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.auh*)block;
    }

    /// <summary>
    /// Always calls acqa on the record first. The record is then passed to delete only when bit 0
    /// of flags is set: flags 3 frees it, flags 2 does not.
    /// </summary>
    internal static void* ReleaseRecordAndFree(exc.exc_base_t.regen_exc_rec_t* record, uint flags)
    {
        acqa((Native.PathString*)record, true, 0UL);
        if ((flags & 1u) != 0u)
        {
            delete((void*)record);
        }
        // Returns the original record address whether or not delete ran.
        return (void*)record;
    }

    /// <summary>
    /// Guarded afyo copy, same as ConstructBlockGuarded with another allocator type.
    /// </summary>
    internal static void ConstructBlockGuardedAlt(Native.aun* _Al, Native.auo* _Ptr, Native.auo* source)
    {
        Native.auo* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyo(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded iterator pointer copy, same as AssignIterHandleGuarded.
    /// </summary>
    internal static void AssignIterPtrGuardedAlt(Native.aum* allocator, Native.aui** _Ptr, Native.aui** source)
    {
        Native.aui** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    internal static Native.auh** PassThroughNodeHandle(Native.auh** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded node handle copy, same as AssignNodeHandleGuarded.
    /// </summary>
    internal static void AssignNodeHandleGuardedAlt(Native.aun* _Al, Native.auh** _Ptr, Native.auh** source)
    {
        Native.auh** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded afyo block copy, identical in behaviour to ConstructBlockGuardedAlt.
    /// </summary>
    internal static void ConstructBlockGuardedB(Native.aun* allocator, Native.auo* _Ptr, Native.auo* source)
    {
        Native.auo* saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                afyo(_Ptr, source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Guarded node handle copy, identical in behaviour to AssignNodeHandleGuardedAlt.
    /// </summary>
    internal static void AssignNodeHandleGuardedB(Native.aun* allocator, Native.auh** _Ptr, Native.auh** source)
    {
        Native.auh** saved = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)saved, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Two string iterators match when their stored character addresses are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSamePosition(Native.be* iterator, Native.be* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    /// <summary>
    /// Reads the current character address held in the iterator's first 8 bytes.
    /// </summary>
    internal static sbyte* GetCharPointer(Native.be* iterator)
    {
        return *(sbyte**)iterator;
    }

    internal static sbyte* GetCharPointerAlt(Native.bp* iterator)
    {
        return *(sbyte**)iterator;
    }

    internal static void ReleaseStringIterator(Native.be* iterator, Native.be* other)
    {
    }

    /// <summary>
    /// Subtracts the raw addresses. Characters are one byte, so the result is a character count:
    /// addresses 1010 and 1000 give 10, and a negative result means iterator lies before _Right.
    /// </summary>
    internal static long GetDistance(Native.be* iterator, Native.be* _Right)
    {
        return *(long*)iterator - *(long*)_Right;
    }

    /// <summary>
    /// Stores _Parg as the iterator's current character address; _Pstring is not recorded.
    /// </summary>
    internal static Native.be* InitStringIterator(Native.be* iterator, sbyte* _Parg, Native._Container_base0* _Pstring)
    {
        *(sbyte**)iterator = _Parg;
        return iterator;
    }

    internal static Native.bp* InitStringIteratorAlt(Native.bp* iterator, sbyte* _Parg, Native._Container_base0* _Pstring)
    {
        *(sbyte**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Calls acqa on target, then copies _Right into it with adqv. When both pointers name the same
    /// string, both calls are skipped, so target is never passed to acqa before being read as the
    /// source.
    /// </summary>
    internal static Native.PathString* AssignString(Native.PathString* target, Native.PathString* _Right)
    {
        if (target != _Right)
        {
            acqa(target, true, 0UL);
            // Runs only after acqa has processed target.
            adqv(target, _Right);
        }
        return target;
    }

    /// <summary>
    /// Returns true regardless of the arguments; the matching AreNotEquivalent returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreEquivalent(Native.IteratorTarget* _Left, Native.IteratorTarget* _Right)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreNotEquivalent(Native.IteratorTarget* _Left, Native.IteratorTarget* _Right)
    {
        return false;
    }

    internal static void ReleaseRebindHandle(Native.NativeBlob32F* handle, Native.IteratorTarget* target)
    {
    }

    /// <summary>
    /// Calls acpc with start 0 and count ulong.MaxValue, the widest possible count. Unlike
    /// AssignStringIfDifferent, this runs even when target and _Right are the same string.
    /// </summary>
    internal static Native.PathString* AssignStringFull(Native.PathString* target, Native.PathString* _Right)
    {
        return acpc(target, _Right, 0UL, ulong.MaxValue);
    }

    /// <summary>
    /// Same acpc call as AssignStringFull, skipped when the two pointers are equal. Target is
    /// returned either way.
    /// </summary>
    internal static Native.PathString* AssignStringIfDifferent(Native.PathString* target, Native.PathString* _Right)
    {
        if (target != _Right)
        {
            acpc(target, _Right, 0UL, ulong.MaxValue);
        }
        return target;
    }

    internal static boost.detail.sp_any_pointer* PassThroughAnyPointerRuntime(boost.detail.sp_any_pointer* pointer, exc.runtime_exc_t* source)
    {
        return pointer;
    }

    internal static void* GetNullTypedPointerAlt(boost.detail.auv* holder, type_info* type)
    {
        return null;
    }

    internal static void* GetNullPointerAlt(boost.detail.auv* holder)
    {
        return null;
    }

    /// <summary>
    /// Formats into a byte buffer of cbDest bytes through agae, passing null as the third argument.
    /// A cbDest of 0 or above 2147483647 produces a negative result, and agae is not called.
    /// </summary>
    internal static int StringCbVPrintfA(sbyte* pszDest, ulong cbDest, sbyte* pszFormat, sbyte* argList)
    {
        int hResult = 0;
        if (((cbDest == 0)
                    || (cbDest > 2147483647)))
        {
            // A negative code marks failure, because the hResult >= 0 test below is the success
            // check.
            hResult = -2147024809;
        }
        // On failure, iReturn already holds the error code, so the function returns it without
        // overwriting.
        int iReturn = hResult;
        if ((hResult >= 0))
        {
            iReturn = agae(pszDest, cbDest, null, pszFormat, argList);
        }
        else
        {
            // Only an oversized cbDest reaches this with a positive size; for example, 3000000000
            // gets its first byte set to 0. A cbDest of 0 leaves the buffer untouched.
            if ((cbDest > 0))
            {
                *pszDest = 0;
            }
        }
        return iReturn;
    }

    /// <summary>
    /// Checks only the count: cchDest 10 with cchMax 5 fails, and cchDest 5 with cchMax 10 passes
    /// with 0. pszDest is not read.
    /// </summary>
    internal static int ValidateStringBufferSize(sbyte* pszDest, ulong cchDest, ulong cchMax)
    {
        int hResult = 0;
        if (((cchDest == 0)
                    || (cchDest > cchMax)))
        {
            hResult = -2147024809;
        }
        return hResult;
    }

    /// <summary>
    /// Parses the string as a base-10 unsigned value through agan.
    /// </summary>
    internal static uint ParseUInt32(Native.PathString* str_val)
    {
        return agan(str_val, 10);
    }

    /// <summary>
    /// Parses the string as a base-10 signed value through agao.
    /// </summary>
    internal static int ParseInt32(Native.PathString* str_val)
    {
        return agao(str_val, 10);
    }

    /// <summary>
    /// Each Convert helper forwards the string to its own native routine and returns that routine's
    /// result unchanged.
    /// </summary>
    internal static sbyte ConvertToSByte(Native.PathString* value) => agvh(value);

    internal static byte ConvertToByte(Native.PathString* value) => agvi(value);

    internal static short ConvertToInt16(Native.PathString* value) => agvj(value);

    internal static ushort ConvertToUInt16(Native.PathString* value) => agvk(value);

    internal static int ConvertToInt32(Native.PathString* value) => agvl(value);

    internal static uint ConvertToUInt32(Native.PathString* value) => agvm(value);

    internal static long ConvertToInt64(Native.PathString* value) => agvn(value);

    internal static ulong ConvertToUInt64(Native.PathString* value) => agvo(value);

    /// <summary>
    /// Accepts only the ASCII ranges 0-9, a-f and A-F, so 'b' and '7' return true while 'G' and a
    /// space return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsHexDigit([MarshalAs(UnmanagedType.U2)] char letter)
    {
        return (letter >= '0' && letter <= '9')
            || (letter >= 'a' && letter <= 'f')
            || (letter >= 'A' && letter <= 'F');
    }

    /// <summary>
    /// Reinterprets the container as a StringContainer before passing it to agmp, the same routine
    /// ClearVectorStorage uses.
    /// </summary>
    internal static void ClearVector(cnt.Container* container)
    {
        agmp(((Native.StringContainer*)(container)));
    }

    /// <summary>
    /// Splits src_str on any character in delimitersString into tokens, always passing true as
    /// agfa's last argument.
    /// </summary>
    internal static void TokenizeString(Native.PathString* src_str, Native.PathString* delimitersString, Native.avr* tokens) => agfa(src_str, delimitersString, tokens, true);

    /// <summary>
    /// Wide-string counterpart, calling the same agfa name with the wide types and true.
    /// </summary>
    internal static void TokenizeWideString(Native.GmValue* src_str, Native.GmValue* delimiterString, Native.avs* tokens) => agfa(src_str, delimiterString, tokens, true);

    /// <summary>
    /// Casting to byte maps negative sbyte values above 127. For example, -1 becomes 255 and
    /// returns false, while 65 stays 65 and returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAsciiChar(sbyte ch)
    {
        bool cppReturn;
        if ((((byte)(ch)) > 127))
        {
            cppReturn = false;
        }
        else
        {
            cppReturn = true;
        }
        return cppReturn;
    }

    /// <summary>
    /// Parses base 16 through agao and narrows the result to sbyte, keeping only its low 8 bits; a
    /// parsed 200 becomes -56.
    /// </summary>
    internal static sbyte ParseHexSByte(Native.PathString* strHex) => ((sbyte)(agao(strHex, 16)));

    internal static void ClearTokenList(Native.avr* tokens) => agls(tokens);

    /// <summary>
    /// Copies the token list's first 8 bytes, the address of its first element, into the iterator,
    /// giving a start-of-list position.
    /// </summary>
    internal static Native.avz* CopyTokenIteratorTo(Native.avr* tokens, Native.avz* target)
    {
        *(long*)target = *(long*)tokens;
        return target;
    }

    internal static Native.awa* CopyTokenIteratorToConst(Native.avr* tokens, Native.awa* target)
    {
        *(long*)target = *(long*)tokens;
        return target;
    }

    /// <summary>
    /// Indexes the token array by adding _Pos * 32 bytes to its first-element address, so position
    /// 3 lands 96 bytes in. _Pos must lie inside the list, since no bound is checked here.
    /// </summary>
    internal static Native.PathString* GetTokenAt(Native.avr* tokens, ulong _Pos)
    {
        return (Native.PathString*)(*(byte**)tokens + (long)(_Pos * 32UL));
    }

    internal static Native.awb* PassThroughCharIter(Native.awb* iterator)
    {
        return iterator;
    }

    internal static void ClearWideTokens(Native.avs* tokens) => agmc(tokens);

    internal static Native.GmHolder* CopyWideTokenIterator(Native.avs* tokens, Native.GmHolder* target)
    {
        *(long*)target = *(long*)tokens;
        return target;
    }

    /// <summary>
    /// Same 32-byte indexing as GetTokenAt, applied to wide tokens.
    /// </summary>
    internal static Native.GmValue* GetWideTokenAt(Native.avs* tokens, ulong _Pos)
    {
        return (Native.GmValue*)(*(byte**)tokens + (long)(_Pos * 32UL));
    }

    /// <summary>
    /// Reinterprets the container as a StringBuffer and hands it to agmh with the new size.
    /// </summary>
    internal static void ResizeBuffer(cnt.TreeContainer* container, ulong newSize) => agmh(((Native.StringBuffer*)(container)), newSize);

    /// <summary>
    /// Writes value through the element pointer that axqi returns for elemId.
    /// </summary>
    internal static void SetElementSByte(cnt.TreeContainer* container, ulong elemId, sbyte value)
    {
        *axqi(container, elemId) = value;
    }

    /// <summary>
    /// Advances a character iterator by one byte, moving it to the next sbyte.
    /// </summary>
    internal static Native.CharPointerSource* IncrementIterator(Native.CharPointerSource* iterator)
    {
        *(long*)iterator = *(long*)iterator + 1;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualIterator(Native.CharPointerSource* iterator, Native.CharPointerSource* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal static void ClearVectorStorage(Native.StringContainer* container) => agmp(container);

    internal static Native.PathString* GetTokenPointer(Native.avz* iterator)
    {
        return *(Native.PathString**)iterator;
    }

    /// <summary>
    /// Steps by 32 bytes, the same token stride GetTokenAt uses, so each call moves exactly one
    /// token.
    /// </summary>
    internal static Native.avz* AdvanceTokenIterator(Native.avz* iterator)
    {
        *(long*)iterator = *(long*)iterator + 32;
        return iterator;
    }

    internal static Native.PathString* GetConstTokenPointer(Native.awa* iterator)
    {
        return *(Native.PathString**)iterator;
    }

    /// <summary>
    /// Const variant with the same 32-byte token stride.
    /// </summary>
    internal static Native.awa* AdvanceConstTokenIterator(Native.awa* iterator)
    {
        *(long*)iterator = *(long*)iterator + 32;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualConstTokenIterator(Native.awa* iterator, Native.awa* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    /// <summary>
    /// Reads the wide token list address stored in the holder's first 8 bytes.
    /// </summary>
    internal static Native.avs* GetWideTokenList(boost.OpaqueBlock18* holder)
    {
        return *(Native.avs**)holder;
    }

    internal static void ClearWideTokenRange(Native.avx* range) => agmt(range);

    /// <summary>
    /// Copies the range's first 8 bytes into target.
    /// </summary>
    internal static Native.avd* CopyRangeBegin(Native.avx* range, Native.avd* target)
    {
        *(long*)target = *(long*)range;
        return target;
    }

    /// <summary>
    /// Copies the range's first 8 bytes into the index iterator target.
    /// </summary>
    internal static Native.avc* CopyRangeEnd(Native.avx* range, Native.avc* target)
    {
        *(long*)target = *(long*)range;
        return target;
    }

    internal static Native.awf* PassThroughWideView(Native.awf* view)
    {
        return view;
    }

    /// <summary>
    /// Returns the current ulong element address held by the iterator.
    /// </summary>
    internal static ulong* GetIndexPointer(Native.avc* iterator)
    {
        return *(ulong**)iterator;
    }

    /// <summary>
    /// Moves forward one 8-byte ulong element.
    /// </summary>
    internal static Native.avc* AdvanceIndexIterator(Native.avc* iterator)
    {
        *(long*)iterator = *(long*)iterator + 8;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualIndexIterator(Native.avc* iterator, Native.avc* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal static Native.awh* CopyNodeIterator(Native.awg* source, Native.awh* target)
    {
        *(long*)target = *(long*)source;
        return target;
    }

    /// <summary>
    /// Reads the node address and steps 32 bytes into it to reach the returned part.
    /// </summary>
    internal static Native.awi* OffsetNodeIterator(Native.awh* iterator)
    {
        return (Native.awi*)(*(byte**)iterator + 32);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualFlagIterator(Native.avi* iterator, Native.avi* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    /// <summary>
    /// Reads the address in the handle and offsets it by 32 bytes, giving the block inside that
    /// node.
    /// </summary>
    internal static Native.auo* GetBlockFromHandle(Native.aue* handle)
    {
        return (Native.auo*)(*(byte**)handle + 32);
    }

    internal static Native.GmValue* GetWideTokenPointer(Native.GmHolder* iterator)
    {
        return *(Native.GmValue**)iterator;
    }

    /// <summary>
    /// Advances a wide token iterator by the 32-byte token stride.
    /// </summary>
    internal static Native.GmHolder* AdvanceWideTokenIterator(Native.GmHolder* iterator)
    {
        *(long*)iterator = *(long*)iterator + 32;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualWideTokenIterator(Native.GmHolder* iterator, Native.GmHolder* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    internal static void ReleaseWideBuffer(Native.Block24B* buffer) => agnp(buffer);

    internal static Native.NativeBlock8H* CopyWideBufferIterator(Native.Block24B* buffer, Native.NativeBlock8H* target)
    {
        *(long*)target = *(long*)buffer;
        return target;
    }

    internal static Native.awk* PassThroughWideBufferView(Native.awk* view)
    {
        return view;
    }

    /// <summary>
    /// Returns the SUnitMultiplier the iterator currently addresses.
    /// </summary>
    internal static util.ab.__l2.SUnitMultiplier* GetUnitMultiplier(Native.NativeBlock8H* iterator)
    {
        return *(util.ab.__l2.SUnitMultiplier**)iterator;
    }

    /// <summary>
    /// Steps by 40 bytes, one SUnitMultiplier element.
    /// </summary>
    internal static Native.NativeBlock8H* AdvanceUnitMultiplierIterator(Native.NativeBlock8H* iterator)
    {
        *(long*)iterator = *(long*)iterator + 40;
        return iterator;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualUnitMultiplierIterator(Native.NativeBlock8H* iterator, Native.NativeBlock8H* _Right)
    {
        return *(long*)iterator != *(long*)_Right;
    }

    /// <summary>
    /// Frees the block whose address is stored in the handle's first 8 bytes. The handle's own
    /// memory is not released, and its stored value is not changed.
    /// </summary>
    internal static void FreeStringHandle(Native.NativeBlock16Slot50* handle) => delete(*(void**)handle);

    internal static void FreeBufferHandle(Native.LongBlockAD* handle) => delete(*(void**)handle);

    internal static void FreeTokenHandle(Native.awp* handle) => delete(*(void**)handle);

    internal static void FreeWideTokenHandle(Native.NativeBlock16Slot27* handle) => delete(*(void**)handle);

    /// <summary>
    /// Stores agol's lookup result for _Keyval in result's first 8 bytes and returns result.
    /// </summary>
    internal static Native.aue* LookupByKey(Native.atn* tree, Native.aue* result, Native.PathString* _Keyval)
    {
        *(void**)result = agol(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// The answer comes from agwy on the two strings alone; comparer is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareStrings(Native.auf* comparer, Native.PathString* _Left, Native.PathString* _Right) => agwy(_Left, _Right);

    internal static Native.awr* PassThroughCharView(Native.awr* view)
    {
        return view;
    }

    /// <summary>
    /// Has an empty body; the range is left as it is.
    /// </summary>
    internal static void ReleaseTokenRange(Native.avr* tokens, Native.PathString* first, Native.PathString* last)
    {
    }

    internal static Native.awt* PassThroughRangeView(Native.NativeBlock24U* source, Native.awt* target)
    {
        return target;
    }

    internal static void ReleaseWideTokenRange(Native.avs* tokens, Native.GmValue* first, Native.GmValue* last)
    {
    }

    internal static Native.awx* PassThroughStringView(Native.awx* view)
    {
        return view;
    }

    internal static Native.awz* PassThroughIndexView(Native.NativeBlock24V* source, Native.awz* target)
    {
        return target;
    }

    /// <summary>
    /// Reads the PathString address stored in the holder's first 8 bytes.
    /// </summary>
    internal static Native.PathString* GetStringPointer(Native.avh* holder) => *(Native.PathString**)holder;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsEqualIterator(Native.CharPointerSource* iterator, Native.CharPointerSource* _Right)
    {
        return *(long*)iterator == *(long*)_Right;
    }

    /// <summary>
    /// Reads the first 8 bytes of the container as a char buffer address.
    /// </summary>
    internal static char* GetCharBuffer(Native.StringContainer* container)
    {
        return *(char**)container;
    }

    /// <summary>
    /// Stores _Parg as the token the iterator currently addresses; _Pvector is not recorded.
    /// </summary>
    internal static Native.avz* InitTokenIterator(Native.avz* iterator, Native.PathString* _Parg, Native._Container_base0* _Pvector)
    {
        *(Native.PathString**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Const counterpart: stores _Parg in the iterator's first 8 bytes.
    /// </summary>
    internal static Native.awa* InitConstTokenIterator(Native.awa* iterator, Native.PathString* _Parg, Native._Container_base0* _Pvector)
    {
        *(Native.PathString**)iterator = _Parg;
        return iterator;
    }
}

#pragma warning restore 1591
