/*
 * Low-level helpers that act directly on native memory layouts. They swap pointer slots, read or
 * overwrite the first pointer-sized field of holders and iterators, and move iterator pointers by
 * fixed byte strides. They also allocate and free node blocks with a capped count and run cleanup
 * calls before freeing owned objects. Map node payloads sit 32 bytes into a node and key-set list
 * payloads 16 bytes in, while vector-style iterators step 16 bytes per element. The Dispose
 * helpers skip null and free unconditionally, and the Deallocate helpers free only when bit 0 of
 * flags is set, returning the same address in every case.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe void CopyEmpty(Native.NativeBlob32H* target, Native.NativeBlob32H* source)
    {
    }

    /// <summary>
    /// Exchanges the char pointers held in the two slots. The temporary is needed because the first
    /// slot is overwritten before its old value reaches the second. Neither address is checked for
    /// null, so both must be readable and writable.
    /// </summary>
    internal static unsafe void SwapCharPointers(char** _Left, char** _Right)
    {
        char* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe Native.WideString._Bxty* PassThroughBxty(Native.WideString._Bxty* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Performs the same three-step exchange as SwapCharPointers. If both arguments are the same
    /// address, the slot ends up unchanged.
    /// </summary>
    internal static unsafe void SwapCharPointerRefs(char** _Left, char** _Right)
    {
        char* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Swaps the characters themselves, not the pointers to them. When both arguments point at the
    /// same char, its value is preserved.
    /// </summary>
    internal static unsafe void SwapChars2(char* _Left, char* _Right)
    {
        char temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe char** PassThroughCharPointers2(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The iterator's first field is a byte pointer moved back by two bytes per wide character. For
    /// example, _Off 3 subtracts 6 bytes and a negative _Off moves forward. The same iterator is
    /// returned so calls can be chained.
    /// </summary>
    internal static unsafe Native.WideCharIterator* RewindBq(Native.WideCharIterator* iterator, long _Off)
    {
        *(byte**)iterator = *(byte**)iterator - _Off * 2L;
        return iterator;
    }

    /// <summary>
    /// Reads the holder's first pointer-sized field as the context. A holder whose field is null
    /// yields null here, with no check.
    /// </summary>
    internal static unsafe win.SShareSecurityContext* ReadSecurityContext(boost.ShareSecurityContextPtr* pointer)
    {
        return *(win.SShareSecurityContext**)pointer;
    }

    /// <summary>
    /// Copies the tree's first field, the head node pointer that GetChzFirstNode also reads, into
    /// the iterator's node slot.
    /// </summary>
    internal static unsafe Native.MapIterator* AssignCia(Native.MapTree* tree, Native.MapIterator* result)
    {
        *(void**)result = *(void**)tree;
        return result;
    }

    /// <summary>
    /// The payload starts 32 bytes past the node address, so a node at 0x1000 yields an entry at
    /// 0x1020. GetCiaFirstValue and GetChvValuePointer use the same offset, so a layout change must
    /// update all three.
    /// </summary>
    internal static unsafe Native.MapEntry* GetCiaValuePointer(Native.MapIterator* iterator)
    {
        return (Native.MapEntry*)(*(byte**)iterator + 32L);
    }

    /// <summary>
    /// Only the stored node pointers are compared, so two iterators are equal exactly when they
    /// reference the same node, including when both are null. The attribute marshals the result as
    /// a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreEqualChv(Native.MapConstIterator* iterator, Native.MapConstIterator* _Right)
    {
        return *(void**)iterator == *(void**)_Right;
    }

    /// <summary>
    /// Frees the block whose address sits in the holder's first field. The holder's own memory is
    /// not released, and its field still holds the freed address afterwards.
    /// </summary>
    internal static unsafe void FreeCic(Native.NativeBlock16Slot59* holder)
    {
        delete(*(void**)holder);
    }

    internal static unsafe void FreeCid(Native.NativeBlock16Slot35* holder)
    {
        delete(*(void**)holder);
    }

    /// <summary>
    /// The iterator's node becomes whatever aqtt returns for this tree and key. The iterator's
    /// previous contents are overwritten without being read.
    /// </summary>
    internal static unsafe Native.MapIterator* AssignCiaFromKeyval(Native.MapTree* tree, Native.MapIterator* result, Native.GmValue* _Keyval)
    {
        *(Native.MapNode**)result = aqtt(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// The tree's first field is treated as the address of a head node's pointer slots. This
    /// returns the slot at offset 0, and the next two helpers return offsets 8 and 16 of the same
    /// head.
    /// </summary>
    internal static unsafe Native.MapNode** GetChzFirstNode(Native.MapTree* tree)
    {
        return *(Native.MapNode***)tree;
    }

    /// <summary>
    /// Third pointer-sized slot of the head node, 16 bytes past its start.
    /// </summary>
    internal static unsafe Native.MapNode** GetChzLastNode(Native.MapTree* tree)
    {
        return (Native.MapNode**)(*(byte**)tree + 16L);
    }

    /// <summary>
    /// Second pointer-sized slot of the head node, 8 bytes past its start.
    /// </summary>
    internal static unsafe Native.MapNode** GetChzSecondNode(Native.MapTree* tree)
    {
        return (Native.MapNode**)(*(byte**)tree + 8L);
    }

    internal static unsafe util.str_case_insensitive_less_operator* PassThroughStrCaseLess(Native.NativeBlock16Slot59* holder, util.str_case_insensitive_less_operator* result)
    {
        return result;
    }

    internal static unsafe Native.MapTreeBase* PassThroughCie(Native.MapTreeBase* tree)
    {
        return tree;
    }

    internal static unsafe void FreeCig(Native.NativeBlock16Slot10* holder)
    {
        delete(*(void**)holder);
    }

    internal static unsafe Native.MapNodeAllocator* PassThroughCih(Native.NativeBlock16Slot10* holder, Native.MapNodeAllocator* result)
    {
        return result;
    }

    internal static unsafe void FreeCihNodes(Native.MapNodeAllocator* allocator, Native.MapNode* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Native.MapNode** CastNodeToPointer(Native.MapNode* _Pnode)
    {
        return (Native.MapNode**)_Pnode;
    }

    /// <summary>
    /// Only the node pointer is stored; _Plist is not recorded in the iterator.
    /// </summary>
    internal static unsafe Native.MapIterator* AssignCiaNodeList(Native.MapIterator* iterator, Native.MapNode* _Pnode, Native.MapContainer* _Plist)
    {
        *(Native.MapNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe Native.MapEntry* GetCiaFirstValue(Native.MapIterator* iterator)
    {
        return (Native.MapEntry*)(*(byte**)iterator + 32L);
    }

    /// <summary>
    /// Runs aqub on the iterator viewed through its base type, then returns the same iterator for
    /// chaining.
    /// </summary>
    internal static unsafe Native.MapConstIterator* ClearChv(Native.MapConstIterator* iterator)
    {
        aqub((Native.MapIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reads the node pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe Native.MapNode* GetCijNode(Native.MapIteratorBase* iterator)
    {
        return *(Native.MapNode**)iterator;
    }

    internal static unsafe Native.MapEntry* PassThroughCib(Native.MapEntry* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// No conversion happens: the entry's address is returned under the GmValue type, so both views
    /// share a starting address.
    /// </summary>
    internal static unsafe Native.GmValue* CastCibToGm(Native.MapTree* tree, Native.MapEntry* _Val)
    {
        return (Native.GmValue*)_Val;
    }

    internal static unsafe void FreeCigNode(Native.NativeBlock16Slot10* holder, Native.MapNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe Native.MapNodeAllocator* PassThroughCihRef(Native.MapNodeAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe void FreeCilNodes(Native.MapEntryAllocator* allocator, Native.MapNode* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Stores the node pointer in the const iterator's first field; the container argument is not
    /// stored.
    /// </summary>
    internal static unsafe Native.MapConstIterator* AssignChvNodeList(Native.MapConstIterator* iterator, Native.MapNode* _Pnode, Native.MapContainer* _Plist)
    {
        *(Native.MapNode**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Const counterpart of GetCiaValuePointer, using the same 32-byte payload offset.
    /// </summary>
    internal static unsafe Native.MapEntry* GetChvValuePointer(Native.MapConstIterator* iterator)
    {
        return (Native.MapEntry*)(*(byte**)iterator + 32L);
    }

    internal static unsafe Native.MapEntryAllocator* PassThroughCil(Native.MapEntryAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Negation of AreEqualChv: true when the two iterators hold different node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualChv(Native.MapConstIterator* iterator, Native.MapConstIterator* _Right)
    {
        return *(void**)iterator != *(void**)_Right;
    }

    internal static unsafe Native.MapIteratorBase* AssignCijNodeList(Native.MapIteratorBase* iterator, Native.MapNode* _Pnode, Native.MapContainer* _Plist)
    {
        *(Native.MapNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe Native.MapNode* AllocateCihNodes(Native.MapNodeAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            // The bound is tested first, so the multiplication never wraps and @new is skipped for
            // oversized counts. On either an oversized count or a null result from @new, atzf is
            // called and null is returned.
            if (230584300921369395ul < _Count || (block = @new(_Count * 80ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.MapNode*)block;
    }

    /// <summary>
    /// Uses the same zero, bound and failure rules as AllocateCihNodes, with 80 bytes per node.
    /// </summary>
    internal static unsafe Native.MapNode* AllocateCilNodes(Native.MapEntryAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            if (230584300921369395ul < _Count || (block = @new(_Count * 80ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.MapNode*)block;
    }

    /// <summary>
    /// Stores the value's address, not a copy of the value, in the tuple's first field.
    /// GetGmFromCim reads it back.
    /// </summary>
    internal static unsafe Native.KeyTuple* AssignGmPointer(Native.KeyTuple* tuple, Native.GmValue* value)
    {
        *(Native.GmValue**)tuple = value;
        return tuple;
    }

    internal static unsafe Native.MapEntry* PassThroughCibPointer(Native.MapEntry* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Runs aqwi on the entry in place but releases no memory. Freeing the node block is a separate
    /// step through the Free helpers.
    /// </summary>
    internal static unsafe void DestroyCihValue(Native.MapNodeAllocator* allocator, Native.MapEntry* _Ptr)
    {
        aqwi(_Ptr);
    }

    /// <summary>
    /// Exchanges the two handle pointers through a temporary. The handles themselves are neither
    /// copied nor closed.
    /// </summary>
    internal static unsafe void SwapWinHandles(win.win_handle_t** _Left, win.win_handle_t** _Right)
    {
        win.win_handle_t* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void SwapCCredentials(win.CCredentials** _Left, win.CCredentials** _Right)
    {
        win.CCredentials* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void SwapShareSecurityContexts(win.SShareSecurityContext** _Left, win.SShareSecurityContext** _Right)
    {
        win.SShareSecurityContext* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe Native.GmValue* CastCibToGmPointer(Native.MapEntry* _Val)
    {
        return (Native.GmValue*)_Val;
    }

    internal static unsafe Native.MapNode** PassThroughCifPointers(Native.MapNode** _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpCifPointer(Native.MapNodeAllocator* allocator, Native.MapNode** _Ptr)
    {
    }

    /// <summary>
    /// A null destination returns without writing. Otherwise a single node pointer is copied from
    /// source into the slot, and constructed becomes true once that copy completes. The finally
    /// block frees _Ptr only if the copy did not complete.
    /// </summary>
    internal static unsafe void CopyConstructCifRange(Native.MapNodeAllocator* allocator, Native.MapNode** _Ptr, Native.MapNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Uses the same zero, bound and failure rules as AllocateCihNodes. typeHint only fixes the
    /// result type and is not read.
    /// </summary>
    internal static unsafe Native.MapNode* AllocateCifNodes(ulong _Count, Native.MapNode* typeHint)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            if (230584300921369395ul < _Count || (block = @new(_Count * 80ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.MapNode*)block;
    }

    internal static unsafe Native.KeyTuple* AssignCimFromGm(Native.KeyTuple* tuple, Native.GmValue* _This_arg)
    {
        *(Native.GmValue**)tuple = _This_arg;
        return tuple;
    }

    internal static unsafe Native.KeyTuple* PassThroughCim(Native.KeyTuple* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same in-place aqwi cleanup as DestroyCihValue, reached through the entry allocator type.
    /// </summary>
    internal static unsafe void DestroyCilValue(Native.MapEntryAllocator* _Al, Native.MapEntry* _Ptr)
    {
        aqwi(_Ptr);
    }

    internal static unsafe win.win_handle_t** PassThroughWinHandlePointers(win.win_handle_t** _Arg)
    {
        return _Arg;
    }

    internal static unsafe win.CCredentials** PassThroughCCredentialsPointers(win.CCredentials** _Arg)
    {
        return _Arg;
    }

    internal static unsafe win.SShareSecurityContext** PassThroughShareSecurityContextPointers(win.SShareSecurityContext** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpCilCifPointer(Native.MapEntryAllocator* _Al, Native.MapNode** _Ptr)
    {
    }

    internal static unsafe Native.MapNode** PassThroughCifPointerRefs(Native.MapNode** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Behaves the same way as CopyConstructCifRange: null is skipped, and one pointer is copied
    /// from source to _Ptr.
    /// </summary>
    internal static unsafe void CopyConstructCilCifRange(Native.MapEntryAllocator* _Al, Native.MapNode** _Ptr, Native.MapNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Pointer exchange for impersonation counters. Ownership of each counter moves with its
    /// pointer.
    /// </summary>
    internal static unsafe void SwapImpersonationCounters(win.win_impersonation_counter_t** _Left, win.win_impersonation_counter_t** _Right)
    {
        win.win_impersonation_counter_t* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Records the value's address in the tuple's first field, as AssignGmPointer does for
    /// KeyTuple.
    /// </summary>
    internal static unsafe Native.KeyArgTuple* AssignCipFromGm(Native.KeyArgTuple* tuple, Native.GmValue* _Arg)
    {
        *(Native.GmValue**)tuple = _Arg;
        return tuple;
    }

    /// <summary>
    /// Frees the node itself; the holder is not read.
    /// </summary>
    internal static unsafe void FreeCidNode(Native.NativeBlock16Slot35* holder, Native.MapNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    /// <summary>
    /// After this, the iterator holds a null node and compares equal through AreEqualChv to any
    /// other iterator reset the same way.
    /// </summary>
    internal static unsafe Native.MapConstIterator* ResetChv(Native.MapConstIterator* iterator)
    {
        *(void**)iterator = null;
        return iterator;
    }

    /// <summary>
    /// Unlike ResetChv, which writes null directly, this delegates to aqvu on the base view.
    /// </summary>
    internal static unsafe Native.MapConstIterator* ResetChvAsCij(Native.MapConstIterator* iterator)
    {
        aqvu((Native.MapIteratorBase*)iterator);
        return iterator;
    }

    /// <summary>
    /// Writes null into the base iterator's node slot.
    /// </summary>
    internal static unsafe Native.MapIteratorBase* ClearCij(Native.MapIteratorBase* iterator)
    {
        *(void**)iterator = null;
        return iterator;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromBvt(boost.detail.sp_any_pointer* pointer, boost.ShareSecurityContextPtr* source)
    {
        return pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromShareContext(boost.detail.sp_any_pointer* pointer, win.SShareSecurityContext* source)
    {
        return pointer;
    }

    internal static unsafe Native.MapEntry* PassThroughCibRef(Native.MapEntry* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyCilCib(Native.MapEntryAllocator* allocator, Native.MapEntry* _Ptr)
    {
        aqwi(_Ptr);
    }

    internal static unsafe void NoOpCilCifPointers(Native.MapEntryAllocator* allocator, Native.MapNode** _Ptr)
    {
    }

    /// <summary>
    /// Copies one node pointer under the same null and completion rules as CopyConstructCifRange.
    /// </summary>
    internal static unsafe void CopyConstructCilCifPointers(Native.MapEntryAllocator* allocator, Native.MapNode** _Ptr, Native.MapNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe win.win_impersonation_counter_t** PassThroughImpersonationCounterPointers(win.win_impersonation_counter_t** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// aqwi always runs, but memory is freed only when bit 0 of flags is set. For example, flags 1
    /// or 3 free the entry while 0 or 2 leave it allocated. The original address is returned either
    /// way, so after a freeing call the result must not be dereferenced.
    /// </summary>
    internal static unsafe void* DeallocateCib(Native.MapEntry* entry, uint flags)
    {
        aqwi(entry);
        if ((flags & 1u) != 0u)
        {
            delete((void*)entry);
        }
        return (void*)entry;
    }

    /// <summary>
    /// Reports the same count cap that AllocateCihNodes enforces for 80-byte nodes.
    /// </summary>
    internal static unsafe ulong GetChzMaxSize(Native.MapTree* tree)
    {
        return 230584300921369395ul;
    }

    internal static unsafe Native.MapIterator* ResetCiaAsCij(Native.MapIterator* iterator)
    {
        aqvu((Native.MapIteratorBase*)iterator);
        return iterator;
    }

    internal static unsafe void* GetBoostCirTypeInfo(boost.detail.ShareContextCountImpl* counter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetBoostCirNull(boost.detail.ShareContextCountImpl* counter)
    {
        return null;
    }

    /// <summary>
    /// Matches the 80-byte node allocation cap.
    /// </summary>
    internal static unsafe ulong GetCihMaxSize(Native.MapNodeAllocator* allocator)
    {
        return 230584300921369395ul;
    }

    /// <summary>
    /// Same cap reported through the entry allocator type.
    /// </summary>
    internal static unsafe ulong GetCilMaxSize(Native.MapEntryAllocator* _Al)
    {
        return 230584300921369395ul;
    }

    internal static unsafe ulong GetCilMaxSizeAlt(Native.MapEntryAllocator* allocator)
    {
        return 230584300921369395ul;
    }

    /// <summary>
    /// A null pointer does nothing. Otherwise aqxd runs before delete, so cleanup sees the object
    /// while its memory is still valid.
    /// </summary>
    internal static unsafe void DisposeShareSecurityContext(win.SShareSecurityContext* x)
    {
        if (x != null)
        {
            aqxd(x);
            delete((void*)x);
        }
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromChy(boost.detail.sp_any_pointer* pointer, boost.ImpersonationCounterPtr* source)
    {
        return pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromImpersonationCounter(boost.detail.sp_any_pointer* pointer, win.win_impersonation_counter_t* source)
    {
        return pointer;
    }

    internal static unsafe Native.MapNode* ReturnNodeUnchanged(Native.MapTree* tree, Native.MapNode* _Node, Native.MapEntry* value)
    {
        return _Node;
    }

    /// <summary>
    /// aqxd always runs, and the context is freed only when flags has bit 0 set. The returned
    /// address is the input in both cases.
    /// </summary>
    internal static unsafe void* DeallocateShareSecurityContext(win.SShareSecurityContext* context, uint flags)
    {
        aqxd(context);
        if ((flags & 1u) != 0u)
        {
            delete((void*)context);
        }
        return (void*)context;
    }

    internal static unsafe void* GetBoostCisTypeInfo(boost.detail.ImpersonationCounterCountImpl* counter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetBoostCisNull(boost.detail.ImpersonationCounterCountImpl* counter)
    {
        return null;
    }

    /// <summary>
    /// Skips null. Otherwise asgv runs on the counter before its memory is released.
    /// </summary>
    internal static unsafe void DisposeImpersonationCounter(win.win_impersonation_counter_t* x)
    {
        if (x != null)
        {
            asgv(x);
            delete((void*)x);
        }
    }

    internal static unsafe Native.MapIterator* PassThroughCiaArg(Native.MapIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Native.MapIterator* PassThroughCiaRef(Native.MapIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Cleanup through asgv happens regardless of flags; only the delete depends on bit 0.
    /// </summary>
    internal static unsafe void* DeallocateImpersonationCounter(win.win_impersonation_counter_t* counter, uint flags)
    {
        asgv(counter);
        if ((flags & 1u) != 0u)
        {
            delete((void*)counter);
        }
        return (void*)counter;
    }

    /// <summary>
    /// Copies the stored value pointer, so both tuples afterwards refer to the same value and
    /// nothing is duplicated.
    /// </summary>
    internal static unsafe Native.KeyTuple* AssignCimFromCim(Native.KeyTuple* tuple, Native.KeyTuple* _Right)
    {
        *(void**)tuple = *(void**)_Right;
        return tuple;
    }

    /// <summary>
    /// Reinterprets the tuple's address as the pair base with no offset, so the pair base must
    /// start where the tuple starts.
    /// </summary>
    internal static unsafe Native.PairBase* CastCimToMz(Native.KeyTuple* tuple)
    {
        return (Native.PairBase*)tuple;
    }

    internal static unsafe Native.KeyTuple* PassThroughCimRef(Native.KeyTuple* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the value address stored by AssignGmPointer, AssignCimFromGm or AssignCimFromCim.
    /// </summary>
    internal static unsafe Native.GmValue* GetGmFromCim(Native.KeyTuple* _Tuple)
    {
        return *(Native.GmValue**)_Tuple;
    }

    /// <summary>
    /// Reads the handle pointer from the holder's first field; a holder without a handle yields
    /// null.
    /// </summary>
    internal static unsafe win.win_handle_t* GetWinHandleFromBsq(boost.BsqHolder* holder)
    {
        return *(win.win_handle_t**)holder;
    }

    /// <summary>
    /// Only the first pointer-sized field is tested; true means it is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBsqValue(boost.BsqHolder* holder)
    {
        return *(void**)holder != null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasChxValue(boost.SharedHolder* holder)
    {
        return *(void**)holder != null;
    }

    /// <summary>
    /// Reads the counter pointer held in the smart pointer's first field.
    /// </summary>
    internal static unsafe win.win_impersonation_counter_t* GetImpersonationCounterFromChy(boost.ImpersonationCounterPtr* pointer)
    {
        return *(win.win_impersonation_counter_t**)pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasChyValue(boost.ImpersonationCounterPtr* pointer)
    {
        return *(void**)pointer != null;
    }

    /// <summary>
    /// True when the holder's first field is null; it is the inverse of a has-value test on the
    /// same field.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullBvt(boost.ShareSecurityContextPtr* pointer)
    {
        return *(void**)pointer == null;
    }

    /// <summary>
    /// Zero and the three listed values count as expected and return false. Any other value,
    /// including negative ones, returns true. The context argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUnexpectedSecurityStatus(win.sspi.CSecurityContext* context, int ss)
    {
        switch (ss)
        {
            case 590612:
            case 590611:
            case 590610:
            case 0:
                return false;
            default:
                return true;
        }
    }

    /// <summary>
    /// Returns the buffer pointer from the first field; it is null when the holder is empty.
    /// </summary>
    internal static unsafe Native.StringBuffer* GetKcFromBml(boost.StringBufferPtr* pointer)
    {
        return *(Native.StringBuffer**)pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBmlValue(boost.StringBufferPtr* pointer)
    {
        return *(void**)pointer != null;
    }

    /// <summary>
    /// Inverse of HasBmlValue on the same first field.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullBml(boost.StringBufferPtr* pointer)
    {
        return *(void**)pointer == null;
    }

    /// <summary>
    /// Reads the credential handle pointer from the holder's first field without a null check.
    /// </summary>
    internal static unsafe win.sspi.CCredHandle* GetCCredHandleFromBvv(boost.CredHandlePtr* pointer)
    {
        return *(win.sspi.CCredHandle**)pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromBml(boost.detail.sp_any_pointer* pointer, boost.StringBufferPtr* source)
    {
        return pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromKc(boost.detail.sp_any_pointer* pointer, Native.StringBuffer* source)
    {
        return pointer;
    }

    internal static unsafe void* GetBoostCitTypeInfo(boost.detail.StringBufferCountImpl* counter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetBoostCitNull(boost.detail.StringBufferCountImpl* counter)
    {
        return null;
    }

    /// <summary>
    /// Null is ignored. Otherwise actw runs and then the buffer's memory is freed.
    /// </summary>
    internal static unsafe void DisposeKc(Native.StringBuffer* x)
    {
        if (x != null)
        {
            actw(x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// actw runs every time, and the buffer is freed only when bit 0 of flags is set; the input
    /// address is returned.
    /// </summary>
    internal static unsafe void* DeallocateKc(Native.StringBuffer* buffer, uint flags)
    {
        actw(buffer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)buffer);
        }
        return (void*)buffer;
    }

    internal static unsafe win.sspi.CCredHandle* PassThroughCCredHandle(win.sspi.CCredHandle* handle)
    {
        return handle;
    }

    /// <summary>
    /// The address is reused unchanged, so the credential handle object must begin with the
    /// security handle layout.
    /// </summary>
    internal static unsafe _SecHandle* CastCCredHandleToSecHandle(win.sspi.CCredHandle* handle)
    {
        return (_SecHandle*)handle;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromBvv(boost.detail.sp_any_pointer* pointer, boost.CredHandlePtr* source)
    {
        return pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromCCredHandle(boost.detail.sp_any_pointer* pointer, win.sspi.CCredHandle* source)
    {
        return pointer;
    }

    internal static unsafe void* GetBoostCiuTypeInfo(boost.detail.CredHandleCountImpl* counter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetBoostCiuNull(boost.detail.CredHandleCountImpl* counter)
    {
        return null;
    }

    /// <summary>
    /// Null is ignored. Otherwise aqzp runs before delete.
    /// </summary>
    internal static unsafe void DisposeCCredHandle(win.sspi.CCredHandle* x)
    {
        if (x != null)
        {
            aqzp(x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// aqzp always runs, and delete follows only when flags has bit 0 set. The same address comes
    /// back either way.
    /// </summary>
    internal static unsafe void* DeallocateCCredHandle(win.sspi.CCredHandle* handle, uint flags)
    {
        aqzp(handle);
        if ((flags & 1u) != 0u)
        {
            delete((void*)handle);
        }
        return (void*)handle;
    }

    /// <summary>
    /// The collection is handed to arbf as a KeySetPtrVector, which relies on the vector occupying
    /// the collection's start. The collection is returned for chaining.
    /// </summary>
    internal static unsafe crypto.CKeySetCollection* AssignKeySetCollection(crypto.CKeySetCollection* collection, Native.KeySetPtrVector* keySetPtrs)
    {
        arbf((Native.KeySetPtrVector*)collection, keySetPtrs);
        return collection;
    }

    /// <summary>
    /// No offset is added, so the vector view and the collection share an address.
    /// </summary>
    internal static unsafe Native.KeySetPtrVector* CastKeySetCollectionToBwf(crypto.CKeySetCollection* collection)
    {
        return (Native.KeySetPtrVector*)collection;
    }

    internal static unsafe Native.KeySetPtrVector* CastKeySetCollectionToBwfRef(crypto.CKeySetCollection* collection)
    {
        return (Native.KeySetPtrVector*)collection;
    }

    /// <summary>
    /// Copies the collection's first pointer-sized field, the same field a vector view would expose
    /// first, into the result.
    /// </summary>
    internal static unsafe Native.Handle* CopyBxlFromKeySet(crypto.CKeySetCollection* collection, Native.Handle* result)
    {
        *(void**)result = *(void**)collection;
        return result;
    }

    internal static unsafe Native.KeySetPtrIterator* CopyCiyFromKeySet(crypto.CKeySetCollection* collection, Native.KeySetPtrIterator* result)
    {
        *(void**)result = *(void**)collection;
        return result;
    }

    /// <summary>
    /// Passes the collection as a vector, together with the key-set reference, to axsv.
    /// </summary>
    internal static unsafe void SetKeySetCollectionPointer(crypto.CKeySetCollection* collection, boost.GiRef* ptrKeySet)
    {
        axsv((Native.KeySetPtrVector*)collection, ptrKeySet);
    }

    /// <summary>
    /// Delegates to arby, the same call the collection dispose and clear helpers make on the vector
    /// view.
    /// </summary>
    internal static unsafe void ClearBwf(Native.KeySetPtrVector* vector)
    {
        arby(vector);
    }

    internal static unsafe Native.KeySetPtrIterator* CopyCiyFromBwf(Native.KeySetPtrVector* vector, Native.KeySetPtrIterator* result)
    {
        *(void**)result = *(void**)vector;
        return result;
    }

    internal static unsafe Native.Handle* CopyBxlFromBwf(Native.KeySetPtrVector* vector, Native.Handle* result)
    {
        *(void**)result = *(void**)vector;
        return result;
    }

    /// <summary>
    /// The count of 1 passed to arbz means a single copy of _Val is inserted at _Where. The result
    /// pointer is handed to arbz and then returned.
    /// </summary>
    internal static unsafe Native.KeySetPtrIterator* InsertBwfValue(Native.KeySetPtrVector* vector, Native.KeySetPtrIterator* result, Native.Handle _Where, boost.GiRef* _Val)
    {
        arbz(vector, result, _Where, 1ul, _Val);
        return result;
    }

    internal static unsafe crypto.CKeySetCollection* GetKeySetFromCix(boost.KeySetCollectionPtr* pointer)
    {
        return *(crypto.CKeySetCollection**)pointer;
    }

    internal static unsafe crypto.CKeySetCollection* GetKeySetCollectionFromCix(boost.KeySetCollectionPtr* pointer)
    {
        return *(crypto.CKeySetCollection**)pointer;
    }

    /// <summary>
    /// The key-set list node's payload sits 16 bytes past the node address, not 32 as in map nodes.
    /// GetCixFromCiv uses the same offset.
    /// </summary>
    internal static unsafe boost.KeySetCollectionPtr* GetCixFromCja(Native.KeySetListIterator* iterator)
    {
        return (boost.KeySetCollectionPtr*)(*(byte**)iterator + 16L);
    }

    internal static unsafe boost.SharedObject* GetGfFromAqz(Native.SharedObjectIterator* iterator)
    {
        return *(boost.SharedObject**)iterator;
    }

    /// <summary>
    /// One call moves the iterator by one 16-byte element; there is no bounds check against the
    /// container's end.
    /// </summary>
    internal static unsafe Native.SharedObjectIterator* AdvanceAqz(Native.SharedObjectIterator* iterator)
    {
        *(byte**)iterator = *(byte**)iterator + 16L;
        return iterator;
    }

    /// <summary>
    /// Frees the block addressed by the holder's first field; the holder still holds that address
    /// afterwards.
    /// </summary>
    internal static unsafe void FreeCjb(Native.KeySetListNodeHolder* holder)
    {
        delete(*(void**)holder);
    }

    internal static unsafe Native.AllocRef* PassThroughBwm(Native.AllocRef* allocator, Native.AllocRef* result)
    {
        return result;
    }

    /// <summary>
    /// Stores the element address as the iterator position; the vector argument is not recorded.
    /// </summary>
    internal static unsafe Native.Handle* AssignBxlFromGi(Native.Handle* iterator, boost.GiRef* _Parg, Native._Container_base0* _Pvector)
    {
        *(boost.GiRef**)iterator = _Parg;
        return iterator;
    }

    internal static unsafe Native.KeySetPtrIterator* AssignCiyFromGi(Native.KeySetPtrIterator* iterator, boost.GiRef* _Parg, Native._Container_base0* _Pvector)
    {
        *(boost.GiRef**)iterator = _Parg;
        return iterator;
    }

    /// <summary>
    /// Copies the list's first field, its head pointer, into the unchecked iterator.
    /// </summary>
    internal static unsafe Native.KeySetListUncheckedIterator* CopyCjcFromCiz(Native.KeySetList* list, Native.KeySetListUncheckedIterator* result)
    {
        *(void**)result = *(void**)list;
        return result;
    }

    /// <summary>
    /// Runs arcu on the list; no memory of the list object itself is freed here.
    /// </summary>
    internal static unsafe void ClearCiz(Native.KeySetList* list)
    {
        arcu(list);
    }

    internal static unsafe Native.KeySetListBase* PassThroughCje(Native.KeySetListBase* list)
    {
        return list;
    }

    internal static unsafe void FreeCjf(Native.LongBlockJ* holder)
    {
        delete(*(void**)holder);
    }

    internal static unsafe Native.KeySetListNode** CastCjdToPointer(Native.KeySetListNode* _Pnode)
    {
        return (Native.KeySetListNode**)_Pnode;
    }

    /// <summary>
    /// Stores only the node; _Plist is not kept.
    /// </summary>
    internal static unsafe Native.KeySetListIterator* AssignCjaNodeList(Native.KeySetListIterator* iterator, Native.KeySetListNode* _Pnode, Native.KeySetListContainer* _Plist)
    {
        *(Native.KeySetListNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe boost.KeySetCollectionPtr* GetCixFromCiv(Native.KeySetListConstIterator* iterator)
    {
        return (boost.KeySetCollectionPtr*)(*(byte**)iterator + 16L);
    }

    internal static unsafe Native.AllocRef* PassThroughBwmWithBwx(Native.AllocRef* allocator, Native.AllocatorBase* _Right)
    {
        return allocator;
    }

    internal static unsafe Native.AllocatorBase* PassThroughBwx(Native.AllocatorBase* allocator, Native.AllocatorBase* _Al)
    {
        return allocator;
    }

    /// <summary>
    /// Frees the node itself; the holder is not read.
    /// </summary>
    internal static unsafe void FreeCjfNode(Native.LongBlockJ* holder, Native.KeySetListNode* _Pnode)
    {
        delete((void*)_Pnode);
    }

    internal static unsafe Native.KeySetListNodeAllocator* PassThroughCji(Native.LongBlockJ* holder, Native.KeySetListNodeAllocator* result)
    {
        return result;
    }

    internal static unsafe void FreeCjiNodes(Native.KeySetListNodeAllocator* allocator, Native.KeySetListNode* _Ptr, ulong _Count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Native.KeySetListConstIterator* AssignCivNodeList(Native.KeySetListConstIterator* iterator, Native.KeySetListNode* _Pnode, Native.KeySetListContainer* _Plist)
    {
        *(Native.KeySetListNode**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Reads the node pointer held in the base iterator's first field.
    /// </summary>
    internal static unsafe Native.KeySetListNode* GetCjdFromCiw(Native.KeySetListIteratorBase* iterator)
    {
        return *(Native.KeySetListNode**)iterator;
    }

    internal static unsafe Native.KeySetListUncheckedIterator* AssignCjcNodeList(Native.KeySetListUncheckedIterator* iterator, Native.KeySetListNode* _Pnode, Native.KeySetListContainer* _Plist)
    {
        *(Native.KeySetListNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe Native.AllocatorBase* SelectBwx(Native.AllocatorBase* allocator, Native.AllocatorBase* result)
    {
        return result;
    }

    [SpecialName]
    internal static unsafe Native.AllocatorBase* ReturnFirstBwx(Native.AllocatorBase* allocator, Native.AllocatorBase* other)
    {
        return allocator;
    }

    /// <summary>
    /// Moves by _Off elements of 16 bytes. For example, _Off 2 adds 32 bytes and a negative value
    /// moves backwards.
    /// </summary>
    internal static unsafe Native.KeySetPtrIterator* AdvanceCiy(Native.KeySetPtrIterator* iterator, long _Off)
    {
        *(byte**)iterator = *(byte**)iterator + _Off * 16L;
        return iterator;
    }

    /// <summary>
    /// Passes the holder to ardm with two null arguments and returns the node ardm produces.
    /// </summary>
    internal static unsafe Native.KeySetListNode* BeginCjf(Native.LongBlockJ* holder)
    {
        return ardm(holder, null, null);
    }

    internal static unsafe Native.KeySetListNodeAllocator* PassThroughCjiRef(Native.KeySetListNodeAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe void FreeCjjNodes(Native.KeySetListEntryAllocator* allocator, Native.KeySetListNode* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe Native.KeySetListIteratorBase* AssignCiwNodeList(Native.KeySetListIteratorBase* iterator, Native.KeySetListNode* _Pnode, Native.KeySetListContainer* _Plist)
    {
        *(Native.KeySetListNode**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Uses the same 16-byte stride as AdvanceCiy, so both iterator kinds step over elements of the
    /// same size.
    /// </summary>
    internal static unsafe Native.Handle* AdvanceBxl(Native.Handle* iterator, long _Off)
    {
        *(byte**)iterator = *(byte**)iterator + _Off * 16L;
        return iterator;
    }

    internal static unsafe Native.KeySetListEntryAllocator* PassThroughCjj(Native.KeySetListEntryAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// A count of zero yields null without allocating. The cap is the largest count whose product
    /// with 32 fits in 64 bits: 576460752303423487 × 32 = 18446744073709551584, while one more
    /// would wrap to zero.
    /// </summary>
    internal static unsafe Native.KeySetListNode* AllocateCjiNodes(Native.KeySetListNodeAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            // Checking the cap before multiplying keeps _Count * 32 from wrapping. An oversized
            // count or a failed @new calls atzf and returns null.
            if (576460752303423487ul < _Count || (block = @new(_Count * 32ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.KeySetListNode*)block;
    }

    /// <summary>
    /// Uses the same zero, cap and failure handling as AllocateCjiNodes, with 32-byte nodes.
    /// </summary>
    internal static unsafe Native.KeySetListNode* AllocateCjjNodes(Native.KeySetListEntryAllocator* allocator, ulong _Count)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            if (576460752303423487ul < _Count || (block = @new(_Count * 32ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.KeySetListNode*)block;
    }

    internal static unsafe Native.KeySetListNode** PassThroughCjdPointers(Native.KeySetListNode** _Val)
    {
        return _Val;
    }

    internal static unsafe void NoOpCjiCjdPointer(Native.KeySetListNodeAllocator* allocator, Native.KeySetListNode** _Ptr)
    {
    }

    internal static unsafe boost.KeySetCollectionPtr* PassThroughCix(boost.KeySetCollectionPtr* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Forwards to arep with null as its fifth argument and a default iterator tag to select the
    /// overload.
    /// </summary>
    internal static unsafe void FillRange(boost.GiRef* _First, ulong _Count, boost.GiRef* _Pval, Native.AllocRef* _Al)
    {
        arep(_First, _Count, _Pval, _Al, null, default(Native._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// A null destination is skipped. Otherwise one node pointer is copied, and the finally block
    /// frees _Ptr only if that copy did not complete.
    /// </summary>
    internal static unsafe void CopyConstructCjiRange(Native.KeySetListNodeAllocator* allocator, Native.KeySetListNode** _Ptr, Native.KeySetListNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Uses the same rules as AllocateCjiNodes; typeHint only fixes the result type and is not
    /// read.
    /// </summary>
    internal static unsafe Native.KeySetListNode* AllocateCjdNodes(ulong _Count, Native.KeySetListNode* typeHint)
    {
        void* block = null;
        if (_Count != 0ul)
        {
            if (576460752303423487ul < _Count || (block = @new(_Count * 32ul)) == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.KeySetListNode*)block;
    }

    /// <summary>
    /// Reports the same cap the 32-byte list-node allocators enforce.
    /// </summary>
    internal static unsafe ulong GetCizMaxSize(Native.KeySetList* list)
    {
        return 576460752303423487ul;
    }

    internal static unsafe ulong GetCjiMaxSize(Native.KeySetListNodeAllocator* allocator)
    {
        return 576460752303423487ul;
    }

    internal static unsafe ulong GetCjjMaxSize(Native.KeySetListEntryAllocator* _Al)
    {
        return 576460752303423487ul;
    }

    internal static unsafe ulong GetCjjMaxSizeAlt(Native.KeySetListEntryAllocator* allocator)
    {
        return 576460752303423487ul;
    }

    internal static unsafe boost.KeySetCollectionPtr* PassThroughCixRef(boost.KeySetCollectionPtr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpCjjPointer(Native.KeySetListEntryAllocator* _Al, Native.KeySetListNode** _Ptr)
    {
    }

    internal static unsafe Native.KeySetListNode** PassThroughCjdRefs(Native.KeySetListNode** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies one list node pointer under the same null and completion rules as
    /// CopyConstructCjiRange.
    /// </summary>
    internal static unsafe void CopyConstructCjjRange(Native.KeySetListEntryAllocator* _Al, Native.KeySetListNode** _Ptr, Native.KeySetListNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromCix(boost.detail.sp_any_pointer* pointer, boost.KeySetCollectionPtr* source)
    {
        return pointer;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignSpAnyFromKeySet(boost.detail.sp_any_pointer* pointer, crypto.CKeySetCollection* source)
    {
        return pointer;
    }

    /// <summary>
    /// Forwards to arfk with a default tag and returns its result unchanged.
    /// </summary>
    internal static unsafe boost.GiRef* CopyRange(boost.GiRef* _First, boost.GiRef* _Last, boost.GiRef* _Dest, Native.AllocRef* _Al)
    {
        return arfk(_First, _Last, _Dest, _Al, default(Native._Nonscalar_ptr_iterator_tag));
    }

    internal static unsafe void NoOpCjjPointers(Native.KeySetListEntryAllocator* allocator, Native.KeySetListNode** _Ptr)
    {
    }

    /// <summary>
    /// Copies one pointer from source into _Ptr, skipping a null destination, as the other
    /// CopyConstruct helpers do.
    /// </summary>
    internal static unsafe void CopyConstructCjjPointers(Native.KeySetListEntryAllocator* allocator, Native.KeySetListNode** _Ptr, Native.KeySetListNode** source)
    {
        if (_Ptr == null)
        {
            return;
        }
        bool constructed = false;
        try
        {
            *_Ptr = *source;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)_Ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Reads the element address held in the handle iterator's first field.
    /// </summary>
    internal static unsafe boost.GiRef* GetGiFromBxl(Native.Handle* iterator)
    {
        return *(boost.GiRef**)iterator;
    }

    internal static unsafe void* GetBoostCjlTypeInfo(boost.detail.KeySetCollectionCountImpl* counter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetBoostCjlNull(boost.detail.KeySetCollectionCountImpl* counter)
    {
        return null;
    }

    /// <summary>
    /// Null does nothing. Otherwise the vector view is cleaned up with arby before the collection's
    /// memory is released.
    /// </summary>
    internal static unsafe void DisposeKeySetCollection(crypto.CKeySetCollection* x)
    {
        if (x != null)
        {
            arby((Native.KeySetPtrVector*)x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// The tag is a default value whatever the two pointers are; it only selects overloads in calls
    /// such as arep and arfk.
    /// </summary>
    internal static unsafe Native._Nonscalar_ptr_iterator_tag MakeIteratorTag(boost.GiRef* first, boost.GiRef* last)
    {
        return default(Native._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// arby always runs on the vector view, and the collection is freed only when bit 0 of flags is
    /// set. The input address is returned either way.
    /// </summary>
    internal static unsafe void* DeallocateKeySetCollection(crypto.CKeySetCollection* collection, uint flags)
    {
        arby((Native.KeySetPtrVector*)collection);
        if ((flags & 1u) != 0u)
        {
            delete((void*)collection);
        }
        return (void*)collection;
    }

    /// <summary>
    /// Runs the same arby cleanup as DisposeKeySetCollection but keeps the collection's memory
    /// allocated.
    /// </summary>
    internal static unsafe void ClearKeySetCollection(crypto.CKeySetCollection* collection)
    {
        arby((Native.KeySetPtrVector*)collection);
    }

    /// <summary>
    /// Only the first byte of the policy is read, and any nonzero value counts as enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCryptoPolicyEnabled(io.block.CCryptoPolicy* policy)
    {
        return *(byte*)policy != 0;
    }

    /// <summary>
    /// True when the holder's first pointer-sized field is non-null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBggValue(boost.SharedHandle* pointer)
    {
        return *(void**)pointer != null;
    }

    /// <summary>
    /// Reads just the first byte of the log; any nonzero value means enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPerfLogEnabled(perf.CPerfLog* log)
    {
        return *(byte*)log != 0;
    }

    /// <summary>
    /// Reads the writer pointer from the holder's first field without a null check.
    /// </summary>
    internal static unsafe perf.CPerfLogWriter* GetPerfLogWriter(boost.PerfLogWriterPtr* pointer)
    {
        return *(perf.CPerfLogWriter**)pointer;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasCjnValue(boost.PerfHolder* pointer)
    {
        return *(void**)pointer != null;
    }

    /// <summary>
    /// Exchanges the two writer pointers through a temporary; the writers themselves are not
    /// touched.
    /// </summary>
    internal static unsafe void SwapPerfLogWriters(perf.CPerfLogWriter** _Left, perf.CPerfLogWriter** _Right)
    {
        perf.CPerfLogWriter* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Swaps the thread pointers only; neither background thread is started, stopped or copied.
    /// </summary>
    internal static unsafe void SwapPerfBackgroundThreads(perf.CPerfBackgroundThread** _Left, perf.CPerfBackgroundThread** _Right)
    {
        perf.CPerfBackgroundThread* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }
}
