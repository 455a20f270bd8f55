using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reads the first 8 bytes of list as a 64-bit address and returns a pointer to the word 8
    /// bytes past that address, so writing through the result changes the block list points at, not
    /// list itself. GetTailSlot uses the word at offset 16 of the same block. list must already
    /// hold a valid block address; if that word is zero the result is simply address 8.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01** 
    GetHeadLink(
        Native.NativeBlob16L* list)
    {
        // The offset is added to the loaded address, not to list, which is why list itself is only
        // read here.
        return
            (Native.NativeBlock64Slot01**)
            (*(long*)list + 8L);
    }

    
    /// <summary>
    /// Returns _Val as is; the caller gets the same address, so writes through the result reach the
    /// original value and nothing is copied.
    /// </summary>
    internal static unsafe Native.PathString* 
    ForwardValuePointer(
        Native.PathString* _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// owner is never read, so only allocator matters and the result is the same address that was
    /// passed in.
    /// </summary>
    internal static unsafe Native.NodeAllocatorRef* 
    ForwardAllocatorPointer(
        Native.NativeBlob16N* owner,
        Native.NodeAllocatorRef* allocator)
    {
        return
            allocator;
    }

    
    /// <summary>
    /// The whole block goes to delete; allocator and _Count are not read, so the count given has no
    /// effect on what is released.
    /// </summary>
    internal static unsafe void 
    FreeNodeBlock(
        Native.NodeAllocatorRef* allocator,
        Native.NativeBlock64Slot01* _Ptr,
        ulong _Count)
    {
        delete(
            (void*)
            _Ptr);
    }

    
    /// <summary>
    /// Reinterprets the node address as a pointer to its own first word, so reading through the
    /// result yields the link stored at offset 0 of the node.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01** 
    CastToNodeLink(
        Native.NativeBlock64Slot01* _Pnode)
    {
        return
            (Native.NativeBlock64Slot01**)
            _Pnode;
    }

    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    IteratorsEqual(
        Native.NativeBlock8Slot05* left,
        Native.NativeBlock8Slot05* _Right)
    {
        return
            *(long*)left != *(long*)_Right;
    }

    
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    NodeHandlesEqual(
        Native.NodeHandle* left,
        Native.NodeHandle* _Right)
    {
        return
            *(long*)left != *(long*)_Right;
    }

    
    /// <summary>
    /// Stores only _Pnode in the first 8 bytes of builder; _Plist is not read, so the builder keeps
    /// no reference to its list. Returning builder lets the call sit inside an expression.
    /// </summary>
    internal static unsafe Native.NodeIteratorBuilder* 
    InitNodeIteratorBuilder(
        Native.NodeIteratorBuilder* builder,
        Native.ListNode* _Pnode,
        Native.ListHead* _Plist)
    {
        *(Native.ListNode**)builder = _Pnode;

        return
            builder;
    }

    
    /// <summary>
    /// Compares the first 8 bytes of both references as 64-bit integers, so two references match
    /// exactly when they hold the same node address; nothing past that word is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    ReferencesEqual(
        Native.NodeRef* left,
        Native.NodeRef* _Right)
    {
        return
            *(long*)left == *(long*)_Right;
    }

    
    /// <summary>
    /// The negation of ReferencesEqual over the same single 8-byte word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    ReferencesNotEqual(
        Native.NodeRef* left,
        Native.NodeRef* _Right)
    {
        return
            *(long*)left != *(long*)_Right;
    }

    
    /// <summary>
    /// Same scheme as GetTailSlot: the first word of access is treated as a block address and the
    /// slot 16 bytes into that block is returned. GetHeadLinkOf uses offset 8 of the same block, so
    /// for one access object the two results are always exactly 8 bytes apart.
    /// </summary>
    internal static unsafe Native.ListNode** 
    GetTailLink(
        Native.ListHeadAccess* access)
    {
        // The addition happens on the loaded address; if access holds zero the result is address
        // 16 rather than a null pointer.
        return
            (Native.ListNode**)
            (*(long*)access + 16L);
    }

    
    /// <summary>
    /// Returns the slot at offset 8 of the block whose address is the first word of access; this is
    /// the same offset GetHeadLink uses for NativeBlob16L.
    /// </summary>
    internal static unsafe Native.ListNode** 
    GetHeadLinkOf(
        Native.ListHeadAccess* access)
    {
        return
            (Native.ListNode**)
            (*(long*)access + 8L);
    }

    
    /// <summary>
    /// Returns factory as is, with no copy made.
    /// </summary>
    internal static unsafe Native.NodeFactory* 
    ForwardNodeFactoryPointer(
        Native.NodeFactory* factory)
    {
        return
            factory;
    }

    
    /// <summary>
    /// Releases the node block through delete; allocator and count are not read.
    /// </summary>
    internal static unsafe void 
    FreeListNodeBlock(
        Native.ListNodeAllocator* allocator,
        Native.ListNode* _Ptr,
        ulong count)
    {
        delete(
            (void*)
            _Ptr);
    }

    
    /// <summary>
    /// Uses the same layout as GetTailLink: the first word of allocator is loaded as a block
    /// address and the slot at offset 16 of that block is returned.
    /// </summary>
    internal static unsafe Native.HeaderNode** 
    GetEndLink(
        Native.HeaderAllocator* allocator)
    {
        return
            (Native.HeaderNode**)
            (*(long*)allocator + 16L);
    }

    
    /// <summary>
    /// Returns factory as is.
    /// </summary>
    internal static unsafe Native.HeaderFactory* 
    ForwardHeaderFactoryPointer(
        Native.HeaderFactory* factory)
    {
        return
            factory;
    }

    
    /// <summary>
    /// Releases the header block through delete; allocator and count are not read.
    /// </summary>
    internal static unsafe void 
    FreeHeaderBlock(
        Native.HeaderNodeAllocator* allocator,
        Native.HeaderNode* _Ptr,
        ulong count)
    {
        delete(
            (void*)
            _Ptr);
    }

    
    internal static unsafe Native.ListAllocator* 
    ForwardListAllocatorPointer(
        Native.ListAllocator* allocator)
    {
        return
            allocator;
    }

    
    /// <summary>
    /// Offset-16 counterpart of GetHeadLink over the same block address, read from the first word
    /// of list.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01** 
    GetTailSlot(
        Native.NativeBlob16L* list)
    {
        return
            (Native.NativeBlock64Slot01**)
            (*(long*)list + 16L);
    }

    
    internal static unsafe Native.NodeAllocatorRef* 
    ForwardNodeAllocatorRef(
        Native.NodeAllocatorRef* allocator)
    {
        return
            allocator;
    }

    
    /// <summary>
    /// Releases the block through delete; allocator and count are not read.
    /// </summary>
    internal static unsafe void 
    FreeForwardNodeBlock(
        Native.SlotAllocator* allocator,
        Native.NativeBlock64Slot01* _Ptr,
        ulong count)
    {
        delete(
            (void*)
            _Ptr);
    }

    
    /// <summary>
    /// Hands link to alfz reinterpreted as NativeBlock8E and then returns the same pointer so the
    /// call can be chained; this method adds no logic of its own.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot05* 
    ResetIteratorLink(
        Native.NativeBlock8Slot05* link)
    {
        alfz(
            (Native.NativeBlock8E*)
            link);

        return
            link;
    }

    
    /// <summary>
    /// Same pattern as ResetIteratorLink, with alga and the handle viewed as ItemRef.
    /// </summary>
    internal static unsafe Native.NodeHandle* 
    ResetNodeHandle(
        Native.NodeHandle* handle)
    {
        alga(
            (Native.ItemRef*)
            handle);

        return
            handle;
    }

    
    /// <summary>
    /// Passes list to algb as NativeBlock8A and returns the same address; ResetNodeListB does the
    /// same with alif.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot01* 
    ResetNodeList(
        Native.NativeBlock8Slot01* list)
    {
        algb(
            (Native.NativeBlock8A*)
            list);

        return
            list;
    }

    
    /// <summary>
    /// Writes _Pnode into the first word of reference and ignores _Plist. GetLinkTarget reads that
    /// word back, so for the same memory the two calls round-trip the node address.
    /// </summary>
    internal static unsafe Native.NodeRef* 
    InitLinkIterator(
        Native.NodeRef* reference,
        Native.ListNode* _Pnode,
        Native.ListHead* _Plist)
    {
        *(Native.ListNode**)reference = _Pnode;

        return
            reference;
    }

    
    /// <summary>
    /// Delegates to algd with reference viewed as LinkedNodeRef and returns the same pointer.
    /// </summary>
    internal static unsafe Native.NodeRef* 
    ResetLinkReference(
        Native.NodeRef* reference)
    {
        algd(
            (Native.LinkedNodeRef*)
            reference);

        return
            reference;
    }

    
    /// <summary>
    /// Reads the node address stored at offset 0 by InitLinkedNode or InitLinkIterator; no check is
    /// made that the word was ever set.
    /// </summary>
    internal static unsafe Native.ListNode* 
    GetLinkTarget(
        Native.LinkedNodeRef* reference)
    {
        return
            *(Native.ListNode**)reference;
    }

    
    internal static unsafe Native.ListNodeAllocator* 
    ForwardListFactoryPointer(
        Native.ListNodeAllocator* allocator)
    {
        return
            allocator;
    }

    
    internal static unsafe Native.HeaderNodeAllocator* 
    ForwardHeaderFactoryRef(
        Native.HeaderNodeAllocator* allocator)
    {
        return
            allocator;
    }

    
    /// <summary>
    /// Returns allocator as is; the ForwardXxx helpers around it follow the same pattern for other
    /// pointer types.
    /// </summary>
    internal static unsafe Native.SlotAllocator* 
    ForwardSlotAllocatorPointer(
        Native.SlotAllocator* allocator)
    {
        return
            allocator;
    }

    
    /// <summary>
    /// Same single-word store as InitLinkIterator, for the LinkedNodeRef type; _Plist is not read.
    /// </summary>
    internal static unsafe Native.LinkedNodeRef* 
    InitLinkedNode(
        Native.LinkedNodeRef* reference,
        Native.ListNode* _Pnode,
        Native.ListHead* _Plist)
    {
        *(Native.ListNode**)reference = _Pnode;

        return
            reference;
    }

    
    internal static unsafe Native.ListNode* 
    AllocateNodes64(
        Native.NodeFactory* factory,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        // A zero count skips allocation and returns null without calling atzf, so a null result
        // alone does not mean failure.
        if (_Count != 0ul)
        {
            // 288230376151711743 is 2^58 - 1, the largest count whose product with 64 fits in a
            // ulong. A count of 288230376151711744 would multiply to 2^64 and wrap to 0, so such
            // counts are rejected before the multiplication.
            if (288230376151711743ul < _Count)
            {
                // For an oversized count atzf is called and null returned; the code after it does
                // not run.
                atzf();
                return null;
            }

            // Example: a count of 3 requests 3 * 64 = 192 bytes.
            _Passed_ptr = 
                @new(_Count * 64ul);
            // A null from @new also goes through atzf, so callers see the same null for overflow
            // and for a failed allocation.
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.ListNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// Same structure as AllocateNodes64 with 80-byte elements; factory is not read.
    /// </summary>
    internal static unsafe Native.HeaderNode* 
    AllocateHeaders80(
        Native.HeaderFactory* factory,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            // 230584300921369395 * 80 = 18446744073709551600, just under 2^64; one element more
            // would exceed ulong, so larger counts are rejected before multiplying.
            if (230584300921369395ul < _Count)
            {
                atzf();
                return null;
            }

            // Example: a count of 2 requests 160 bytes.
            _Passed_ptr = 
                @new(_Count * 80ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.HeaderNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// Same structure with 56-byte elements; factory is not read.
    /// </summary>
    internal static unsafe Native.NativeBlock56* 
    AllocateListEntries56(
        Native.ListFactory* factory,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            // 329406144173384850 * 56 = 18446744073709551600, the largest multiple of 56 that fits
            // in a ulong, so this bound keeps the byte count from wrapping.
            if (329406144173384850ul < _Count)
            {
                atzf();
                return null;
            }

            // Example: a count of 4 requests 224 bytes.
            _Passed_ptr = 
                @new(_Count * 56ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock56*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// Identical guard and size to AllocateNodes64, returning the block typed as
    /// NativeBlock64Slot01; allocator is not read.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01* 
    AllocateNodeBlock64(
        Native.NodeAllocatorRef* allocator,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            // Same 2^58 - 1 bound as every 64-byte allocator in this class, which matches
            // GetMaxNodeCount.
            if (288230376151711743ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 64ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock64Slot01*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// Identical to AllocateNodes64 apart from the allocator parameter type, which is not read.
    /// </summary>
    internal static unsafe Native.ListNode* 
    AllocateForwardNodes64(
        Native.ListNodeAllocator* allocator,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (288230376151711743ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 64ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.ListNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 80-byte counterpart taking a HeaderNodeAllocator; the bound matches GetMaxHeaderCountC and
    /// GetMaxHeaderCountD.
    /// </summary>
    internal static unsafe Native.HeaderNode* 
    AllocateHeaderBlock80(
        Native.HeaderNodeAllocator* allocator,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            // Rejected counts call atzf and return null before @new is reached.
            if (230584300921369395ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 80ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.HeaderNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 56-byte counterpart taking a ListAllocator; the bound matches GetMaxListCountC and
    /// GetMaxListCountD.
    /// </summary>
    internal static unsafe Native.NativeBlock56* 
    AllocateListBlock56(
        Native.ListAllocator* allocator,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            // Counts above this limit would wrap the 56-byte product, so they are turned away
            // first.
            if (329406144173384850ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 56ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock56*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 64-byte counterpart taking a SlotAllocator; the bound matches GetMaxSlotCount.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01* 
    AllocateSlotBlock64(
        Native.SlotAllocator* allocator,
        ulong _Count)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (288230376151711743ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 64ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock64Slot01*)
            _Passed_ptr;
    }

    
    internal static unsafe uint* 
    ForwardUintPointer(
        uint* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Stores the address of value, not the uint itself, in the first word of holder. The holder
    /// then aliases the caller's uint and must not be used after that uint is gone.
    /// GetUintHolderValue reads the address back.
    /// </summary>
    internal static unsafe Native.UintHolder* 
    InitUintHolder(
        Native.UintHolder* holder,
        uint* value)
    {
        *(uint**)holder = value;

        return
            holder;
    }

    
    /// <summary>
    /// Same single-pointer store as InitUintHolder, for UintHolderB.
    /// </summary>
    internal static unsafe Native.UintHolderB* 
    InitUintHolderB(
        Native.UintHolderB* holder,
        uint* value)
    {
        *(uint**)holder = value;

        return
            holder;
    }

    
    internal static unsafe Native.Record24Bytes03* 
    ForwardValueRefPointer(
        Native.Record24Bytes03* _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// Exchanges the two pointer values through a temporary; the pools themselves are untouched. If
    /// both arguments are the same address, the slot ends up unchanged.
    /// </summary>
    internal static unsafe void 
    SwapDevPoolPointers(
        io.io_dev_pool_t** _Left,
        io.io_dev_pool_t** _Right)
    {
        // The temporary is needed because *_Left is overwritten on the next step before its old
        // value is written to *_Right.
        io.io_dev_pool_t* _Tmp = 
            *_Left;

        *_Left =
            *_Right;

        *_Right =
            _Tmp;
    }

    
    /// <summary>
    /// Same three-step exchange for permission-object pointers; only the pointers move.
    /// </summary>
    internal static unsafe void 
    SwapFileAccessPermissions(
        security.IFilesAccessPermissions** _Left,
        security.IFilesAccessPermissions** _Right)
    {
        security.IFilesAccessPermissions* _Tmp = 
            *_Left;

        *_Left =
            *_Right;

        *_Right =
            _Tmp;
    }

    
    /// <summary>
    /// Same three-step exchange for factory pointers.
    /// </summary>
    internal static unsafe void 
    SwapAreaDevFactories(
        io.area.IAreaDevFactory** _Left,
        io.area.IAreaDevFactory** _Right)
    {
        io.area.IAreaDevFactory* _Tmp = 
            *_Left;

        *_Left =
            *_Right;

        *_Right =
            _Tmp;
    }

    
    internal static unsafe Native.ValueBlock* 
    ForwardValueBlockPointer(
        Native.ValueBlock* _Val)
    {
        return
            _Val;
    }

    
    internal static unsafe Native.ListNode** 
    ForwardNodeLinkPointer(
        Native.ListNode** _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// The body is empty, so the slot keeps its value and this call releases no memory.
    /// </summary>
    internal static unsafe void 
    DestroyNodeLinks(
        Native.NodeFactory* factory,
        Native.ListNode** _Ptr)
    {
    }

    
    /// <summary>
    /// Reinterprets the same address as a PathString; no conversion or copy takes place.
    /// </summary>
    internal static unsafe Native.PathString* 
    CastToValuePointer(
        Native.ValueBlock* _Val)
    {
        return
            (Native.PathString*)
            _Val;
    }

    
    internal static unsafe Native.HeaderNode** 
    ForwardHeaderLinkPointer(
        Native.HeaderNode** _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// Empty body: the header link slot is left as is.
    /// </summary>
    internal static unsafe void 
    DestroyHeaderLinks(
        Native.HeaderFactory* factory,
        Native.HeaderNode** _Ptr)
    {
    }

    
    /// <summary>
    /// Views the start of the 24-byte record as a uint, so reading the result gives its first 4
    /// bytes.
    /// </summary>
    internal static unsafe uint* 
    CastToUintPointer(
        Native.Record24Bytes03* _Val)
    {
        return
            (uint*)
            _Val;
    }

    
    internal static unsafe Native.NativeBlock56** 
    ForwardListLinkPointer(
        Native.NativeBlock56** _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// Empty body, like the other Destroy*Links helpers.
    /// </summary>
    internal static unsafe void 
    DestroyListLinks(
        Native.ListFactory* factory,
        Native.NativeBlock56** _Ptr)
    {
    }

    
    internal static unsafe Native.NativeBlock64Slot01** 
    ForwardNodeLinkPointerB(
        Native.NativeBlock64Slot01** _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// Empty body; allocator and _Ptr are not read.
    /// </summary>
    internal static unsafe void 
    DestroyNodeLinksB(
        Native.NodeAllocatorRef* allocator,
        Native.NativeBlock64Slot01** _Ptr)
    {
    }

    
    internal static unsafe Native.ValueBlock* 
    ForwardValueBlockPointerB(
        Native.ValueBlock* _Val)
    {
        return
            _Val;
    }

    
    internal static unsafe Native.ValueSlot* 
    ForwardValueSlotPointer(
        Native.ValueSlot* _Val)
    {
        return
            _Val;
    }

    
    /// <summary>
    /// factory is not read; the value slot goes to ally with a second argument of 0.
    /// </summary>
    internal static unsafe void 
    DestroyValueSlots(
        Native.NodeFactory* factory,
        Native.ValueSlot* _Ptr)
    {
        ally(_Ptr,
            0u);
    }

    
    /// <summary>
    /// factory is not read; _Ptr goes straight to almc. ReleaseValueBlock makes the same call
    /// before an optional delete.
    /// </summary>
    internal static unsafe void 
    DestroyValueBlocks(
        Native.HeaderFactory* factory,
        Native.ValueBlock* _Ptr)
    {
        almc(
            _Ptr);
    }

    
    /// <summary>
    /// allocator is not read; _Ptr goes to acqa with true and 0.
    /// </summary>
    internal static unsafe void 
    DestroyValueRefs(
        Native.NodeAllocatorRef* allocator,
        Native.PathString* _Ptr)
    {
        acqa(_Ptr,
            true,
            0ul);
    }

    
    /// <summary>
    /// Copies the link word at _Second into the slot at _Ptr; factory is not read. The flag records
    /// whether the try block finished, and the finally block deletes only when it did not.
    /// </summary>
    internal static unsafe void 
    ConstructNodeLinksCopy(
        Native.NodeFactory* factory,
        Native.ListNode** _Ptr,
        Native.ListNode** _Second)
    {
        // Saved before the try block so the finally block has the target address; _Ptr is never
        // reassigned, so both delete arguments are the same address.
        Native.ListNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            // A null _Ptr skips the copy but still reaches the flag assignment, so nothing is
            // deleted in that case.
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            // Set only after the copy. If reading _Second[0] or writing _Ptr[0] throws, the flag
            // stays false and the finally block runs delete.
            _Cleanup_exception_state =
                true;
        }
        finally
        {
            // True only when the try block was left before the flag assignment, that is, by an
            // exception.
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for HeaderNode links.
    /// </summary>
    internal static unsafe void 
    ConstructHeaderLinksCopy(
        Native.HeaderFactory* factory,
        Native.HeaderNode** _Ptr,
        Native.HeaderNode** _Second)
    {
        Native.HeaderNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            // Marks that the copy finished, which suppresses the delete in the finally block.
            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock56 links.
    /// </summary>
    internal static unsafe void 
    ConstructListLinksCopy(
        Native.ListFactory* factory,
        Native.NativeBlock56** _Ptr,
        Native.NativeBlock56** _Second)
    {
        Native.NativeBlock56** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock64Slot01 links.
    /// </summary>
    internal static unsafe void 
    ConstructNodeLinksCopyB(
        Native.NodeAllocatorRef* allocator,
        Native.NativeBlock64Slot01** _Ptr,
        Native.NativeBlock64Slot01** _Second)
    {
        Native.NativeBlock64Slot01** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same guard and 64-byte size as AllocateNodes64; hint is never read, so it has no effect on
    /// where the block comes from.
    /// </summary>
    internal static unsafe Native.ListNode* 
    AllocateNodesFromCount(
        ulong _Count,
        Native.ListNode* hint)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (288230376151711743ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 64ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.ListNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 80-byte variant with an ignored hint; the guard and failure handling match
    /// AllocateHeaders80.
    /// </summary>
    internal static unsafe Native.HeaderNode* 
    AllocateHeadersFromCount(
        ulong _Count,
        Native.HeaderNode* hint)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (230584300921369395ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 80ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.HeaderNode*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 56-byte variant with an ignored hint; the guard and failure handling match
    /// AllocateListEntries56.
    /// </summary>
    internal static unsafe Native.NativeBlock56* 
    AllocateListsFromCount(
        ulong _Count,
        Native.NativeBlock56* hint)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (329406144173384850ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 56ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock56*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// 64-byte variant returning NativeBlock64Slot01 with an ignored hint.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01* 
    AllocateSlotsFromCount(
        ulong _Count,
        Native.NativeBlock64Slot01* hint)
    {
        void* _Passed_ptr = 
            null;
        if (_Count != 0ul)
        {
            if (288230376151711743ul < _Count)
            {
                atzf();
                return null;
            }

            _Passed_ptr = 
                @new(_Count * 64ul);
            if (_Passed_ptr == null)
            {
                atzf();
                return null;
            }
        }

        return
            (Native.NativeBlock64Slot01*)
            _Passed_ptr;
    }

    
    /// <summary>
    /// Empty body: list is not touched and nil is not read.
    /// </summary>
    internal static unsafe void 
    ConstructNil(
        Native.NativeBlob16L* list,
        Native._Nil nil)
    {
    }

    
    /// <summary>
    /// Passes list to alif as NativeBlock8A, where ResetNodeList uses algb; it returns the same
    /// pointer.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot01* 
    ResetNodeListB(
        Native.NativeBlock8Slot01* list)
    {
        alif(
            (Native.NativeBlock8A*)
            list);

        return
            list;
    }

    
    /// <summary>
    /// Same single-pointer store as InitUintHolderB, taking the target as _This_arg.
    /// </summary>
    internal static unsafe Native.UintHolderB* 
    InitUintHolderRef(
        Native.UintHolderB* holder,
        uint* _This_arg)
    {
        *(uint**)holder = _This_arg;

        return
            holder;
    }

    
    internal static void 
    DoNothing()
    {
    }

    
    internal static unsafe uint* 
    ForwardUintPointerB(
        uint* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same single-pointer store as InitUintHolder.
    /// </summary>
    internal static unsafe Native.UintHolder* 
    InitUintHolderPtr(
        Native.UintHolder* holder,
        uint* _This_arg)
    {
        *(uint**)holder = _This_arg;

        return
            holder;
    }

    
    internal static unsafe Native.UintHolder* 
    ForwardUintHolderPointer(
        Native.UintHolder* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe uint* 
    ForwardUintPointerC(
        uint* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.UintHolderB* 
    ForwardUintHolderBPointer(
        Native.UintHolderB* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Returns _Arg as is, the pointer-to-pointer form used around SwapDevPoolPointers.
    /// </summary>
    internal static unsafe io.io_dev_pool_t** 
    ForwardDevPoolPointers(
        io.io_dev_pool_t** _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe security.IFilesAccessPermissions** 
    ForwardFileAccessPointers(
        security.IFilesAccessPermissions** _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe io.area.IAreaDevFactory** 
    ForwardAreaDevFactoryPointers(
        io.area.IAreaDevFactory** _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Empty body; the allocator and slot are not read.
    /// </summary>
    internal static unsafe void 
    DestroyForwardLinks(
        Native.ListNodeAllocator* _Al,
        Native.ListNode** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroyHeaderLinksB(
        Native.HeaderNodeAllocator* _Al,
        Native.HeaderNode** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroyListLinksB(
        Native.ListAllocator* _Al,
        Native.NativeBlock56** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroyNodeLinksC(
        Native.SlotAllocator* _Al,
        Native.NativeBlock64Slot01** _Ptr)
    {
    }

    
    /// <summary>
    /// Same call as DestroyValueSlots: _Ptr goes to ally with 0, and the allocator is not read.
    /// </summary>
    internal static unsafe void 
    DestroyValueSlotsB(
        Native.ListNodeAllocator* _Al,
        Native.ValueSlot* _Ptr)
    {
        ally(_Ptr,
            0u);
    }

    
    /// <summary>
    /// Same as DestroyValueBlocks: _Ptr goes to almc.
    /// </summary>
    internal static unsafe void 
    DestroyValueBlocksB(
        Native.HeaderNodeAllocator* _Al,
        Native.ValueBlock* _Ptr)
    {
        almc(
            _Ptr);
    }

    
    /// <summary>
    /// Same as DestroyValueRefs: acqa is called with true and 0.
    /// </summary>
    internal static unsafe void 
    DestroyValueRefsB(
        Native.SlotAllocator* _Al,
        Native.PathString* _Ptr)
    {
        acqa(_Ptr,
            true,
            0ul);
    }

    
    internal static unsafe Native.ListNode** 
    ForwardNodeLinkPointerC(
        Native.ListNode** _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern as ConstructNodeLinksCopy, with a ListNodeAllocator that is
    /// not read.
    /// </summary>
    internal static unsafe void 
    ConstructForwardLinksCopy(
        Native.ListNodeAllocator* _Al,
        Native.ListNode** _Ptr,
        Native.ListNode** _Second)
    {
        Native.ListNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    internal static unsafe Native.HeaderNode** 
    ForwardHeaderLinkPointerB(
        Native.HeaderNode** _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for HeaderNode links.
    /// </summary>
    internal static unsafe void 
    ConstructHeaderLinksCopyB(
        Native.HeaderNodeAllocator* _Al,
        Native.HeaderNode** _Ptr,
        Native.HeaderNode** _Second)
    {
        Native.HeaderNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    internal static unsafe Native.NativeBlock56** 
    ForwardListLinkPointerB(
        Native.NativeBlock56** _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock56 links.
    /// </summary>
    internal static unsafe void 
    ConstructListLinksCopyB(
        Native.ListAllocator* _Al,
        Native.NativeBlock56** _Ptr,
        Native.NativeBlock56** _Second)
    {
        Native.NativeBlock56** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    internal static unsafe Native.NativeBlock64Slot01** 
    ForwardSlotLinkPointer(
        Native.NativeBlock64Slot01** _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock64Slot01 links.
    /// </summary>
    internal static unsafe void 
    ConstructSlotLinksCopy(
        Native.SlotAllocator* _Al,
        Native.NativeBlock64Slot01** _Ptr,
        Native.NativeBlock64Slot01** _Second)
    {
        Native.NativeBlock64Slot01** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Stores the address _Arg in the first word of wrapper, so the wrapper aliases the caller's
    /// uint.
    /// </summary>
    internal static unsafe Native.UintWrapper* 
    InitBouHolder(
        Native.UintWrapper* wrapper,
        uint* _Arg)
    {
        *(uint**)wrapper = _Arg;

        return
            wrapper;
    }

    
    /// <summary>
    /// owner is not read; only the node block is handed to delete.
    /// </summary>
    internal static unsafe void 
    FreeHeaderNodeBlock(
        Native.NativeBlock16Slot33* owner,
        Native.HeaderNode* _Pnode)
    {
        delete(
            (void*)
            _Pnode);
    }

    
    /// <summary>
    /// Overload of FreeListNodeBlock for 56-byte blocks; owner is not read.
    /// </summary>
    internal static unsafe void 
    FreeListNodeBlock(
        Native.NativeBlock16Slot41* owner,
        Native.NativeBlock56* _Pnode)
    {
        delete(
            (void*)
            _Pnode);
    }

    
    /// <summary>
    /// Returns the same limit that the 64-byte allocators test against, so a count at or below this
    /// value passes their overflow check; list is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxAllocationCount(
        Native.NativeBlob16L* list)
    {
        return
            288230376151711743ul;
    }

    
    /// <summary>
    /// Zeroes the 8-byte word directly, unlike ResetIteratorLink and ResetIteratorLinkB, which pass
    /// the word to alfz or alkf.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot05* 
    ClearIteratorLink(
        Native.NativeBlock8Slot05* link)
    {
        *(long*)link = 0L;

        return
            link;
    }

    
    /// <summary>
    /// Delegates to alkf; ClearItemAllocator makes the same call for another type.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot05* 
    ResetIteratorLinkB(
        Native.NativeBlock8Slot05* link)
    {
        alkf(
            (Native.NativeBlock8E*)
            link);

        return
            link;
    }

    
    /// <summary>
    /// Writes zero into the first 8 bytes of handle and returns it.
    /// </summary>
    internal static unsafe Native.NodeHandle* 
    ClearNodeHandle(
        Native.NodeHandle* handle)
    {
        *(long*)handle = 0L;

        return
            handle;
    }

    
    /// <summary>
    /// Delegates to alkg; ClearItemAllocatorB makes the same call.
    /// </summary>
    internal static unsafe Native.NodeHandle* 
    ResetNodeHandleB(
        Native.NodeHandle* handle)
    {
        alkg(
            (Native.ItemRef*)
            handle);

        return
            handle;
    }

    
    /// <summary>
    /// Constant 2^58 - 1, equal to the bound in AllocateNodeBlock64; allocator is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxNodeCount(
        Native.NodeAllocatorRef* allocator)
    {
        return
            288230376151711743ul;
    }

    
    /// <summary>
    /// Zeroes the single 8-byte word of link.
    /// </summary>
    internal static unsafe Native.NativeBlock8E* 
    ClearItemLink(
        Native.NativeBlock8E* link)
    {
        *(long*)link = 0L;

        return
            link;
    }

    
    /// <summary>
    /// Zeroes the single 8-byte word of reference.
    /// </summary>
    internal static unsafe Native.ItemRef* 
    ClearItemRef(
        Native.ItemRef* reference)
    {
        *(long*)reference = 0L;

        return
            reference;
    }

    
    /// <summary>
    /// Same 2^58 - 1 limit as AllocateSlotBlock64; the allocator is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxSlotCount(
        Native.SlotAllocator* _Al)
    {
        return
            288230376151711743ul;
    }

    
    internal static unsafe ulong 
    GetMaxSlotCountB(
        Native.SlotAllocator* allocator)
    {
        return
            288230376151711743ul;
    }

    
    /// <summary>
    /// target is not read and pointer is returned as is; the ten ForwardSpAnyPointer* methods
    /// differ only in the type of target.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointer(
        boost.detail.sp_any_pointer* pointer,
        boost.BoostHandleA* target)
    {
        return
            pointer;
    }

    
    /// <summary>
    /// Returns pointer; target is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerIo(
        boost.detail.sp_any_pointer* pointer,
        io.CCoutMultiplexor* target)
    {
        return
            pointer;
    }

    
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerB(
        boost.detail.sp_any_pointer* pointer,
        boost.BoostHandleB* target)
    {
        return
            pointer;
    }

    
    /// <summary>
    /// Returns pointer; target is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerCrypto(
        boost.detail.sp_any_pointer* pointer,
        crypto.CRuntimeKeyStore* target)
    {
        return
            pointer;
    }

    
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerC(
        boost.detail.sp_any_pointer* pointer,
        boost.BoostHandleC* target)
    {
        return
            pointer;
    }

    
    /// <summary>
    /// Returns pointer; target is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerSecurity(
        boost.detail.sp_any_pointer* pointer,
        security.CUnrestrictedFilesAccessPermissions* target)
    {
        return
            pointer;
    }

    
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerD(
        boost.detail.sp_any_pointer* pointer,
        boost.BoostHandleD* target)
    {
        return
            pointer;
    }

    
    /// <summary>
    /// Returns pointer; target is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerDev(
        boost.detail.sp_any_pointer* pointer,
        io.io_dev_pool_t* target)
    {
        return
            pointer;
    }

    
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerE(
        boost.detail.sp_any_pointer* pointer,
        boost.BoostHandleE* target)
    {
        return
            pointer;
    }

    
    /// <summary>
    /// Returns pointer; target is not read.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* 
    ForwardSpAnyPointerCtx(
        boost.detail.sp_any_pointer* pointer,
        CCommonLibCtx* target)
    {
        return
            pointer;
    }

    
    internal static unsafe Native.ValueBlock* 
    ForwardValueBlockPointerC(
        Native.ValueBlock* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Stores the address _Arg in the first word of wrapper, the same as InitBouHolder for another
    /// type.
    /// </summary>
    internal static unsafe Native.UintWrapperB* 
    InitBowHolder(
        Native.UintWrapperB* wrapper,
        uint* _Arg)
    {
        *(uint**)wrapper = _Arg;

        return
            wrapper;
    }

    
    /// <summary>
    /// Reinterprets factory as a ListAllocator and passes every argument to aloq;
    /// ConstructListNodeC makes the same call when it already holds a ListAllocator.
    /// </summary>
    internal static unsafe void 
    ConstructListNode(
        Native.ListFactory* factory,
        Native.Record24Bytes03* _Ptr,
        Native.piecewise_construct_t* tag,
        Native.UintHolder* key,
        Native.PairBase* value)
    {
        aloq(
            (Native.ListAllocator*)
            factory,
            _Ptr,
            tag,
            key,
            value);
    }

    
    internal static unsafe Native.Record24Bytes03* 
    ForwardValueRefPointerB(
        Native.Record24Bytes03* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Same as ConstructListNode with a UintHolderB key, routed to alot instead of aloq.
    /// </summary>
    internal static unsafe void 
    ConstructListNodeB(
        Native.ListFactory* factory,
        Native.Record24Bytes03* _Ptr,
        Native.piecewise_construct_t* tag,
        Native.UintHolderB* key,
        Native.PairBase* value)
    {
        alot(
            (Native.ListAllocator*)
            factory,
            _Ptr,
            tag,
            key,
            value);
    }

    
    /// <summary>
    /// nil is not read; list is reinterpreted as NativeBlock16Slot22 and passed with _Val to alog,
    /// whose result is returned unchanged.
    /// </summary>
    internal static unsafe Native.NativeBlock64Slot01* 
    CreateNodeFromValue(
        Native.NativeBlob16L* list,
        Native._Nil nil,
        Native.PathString* _Val)
    {
        return
            alog(
                (Native.NativeBlock16Slot22*)
                list,
                _Val);
    }

    
    internal static unsafe Native.NativeBlock8Slot01* 
    ForwardNodeListPointer(
        Native.NativeBlock8Slot01* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.NativeBlock8Slot01* 
    ForwardNodeListPointerB(
        Native.NativeBlock8Slot01* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe void 
    DestroyForwardLinksB(
        Native.ListNodeAllocator* allocator,
        Native.ListNode** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroyHeaderLinksC(
        Native.HeaderNodeAllocator* allocator,
        Native.HeaderNode** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroyListLinksC(
        Native.ListAllocator* allocator,
        Native.NativeBlock56** _Ptr)
    {
    }

    
    internal static unsafe void 
    DestroySlotLinks(
        Native.SlotAllocator* allocator,
        Native.NativeBlock64Slot01** _Ptr)
    {
    }

    
    /// <summary>
    /// Same call as DestroyValueSlots: ally with 0.
    /// </summary>
    internal static unsafe void 
    DestroyValueSlotsC(
        Native.ListNodeAllocator* allocator,
        Native.ValueSlot* _Ptr)
    {
        ally(_Ptr,
            0u);
    }

    
    /// <summary>
    /// Same call as DestroyValueBlocks: almc.
    /// </summary>
    internal static unsafe void 
    DestroyValueBlocksC(
        Native.HeaderNodeAllocator* allocator,
        Native.ValueBlock* _Ptr)
    {
        almc(
            _Ptr);
    }

    
    /// <summary>
    /// Same call as DestroyValueRefs: acqa with true and 0.
    /// </summary>
    internal static unsafe void 
    DestroyValueRefsC(
        Native.SlotAllocator* allocator,
        Native.PathString* _Ptr)
    {
        acqa(_Ptr,
            true,
            0ul);
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for ListNode links.
    /// </summary>
    internal static unsafe void 
    ConstructForwardLinksCopyB(
        Native.ListNodeAllocator* allocator,
        Native.ListNode** _Ptr,
        Native.ListNode** _Second)
    {
        Native.ListNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for HeaderNode links.
    /// </summary>
    internal static unsafe void 
    ConstructHeaderLinksCopyC(
        Native.HeaderNodeAllocator* allocator,
        Native.HeaderNode** _Ptr,
        Native.HeaderNode** _Second)
    {
        Native.HeaderNode** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock56 links.
    /// </summary>
    internal static unsafe void 
    ConstructListLinksCopyC(
        Native.ListAllocator* allocator,
        Native.NativeBlock56** _Ptr,
        Native.NativeBlock56** _Second)
    {
        Native.NativeBlock56** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Same copy-with-cleanup pattern for NativeBlock64Slot01 links.
    /// </summary>
    internal static unsafe void 
    ConstructSlotLinksCopyB(
        Native.SlotAllocator* allocator,
        Native.NativeBlock64Slot01** _Ptr,
        Native.NativeBlock64Slot01** _Second)
    {
        Native.NativeBlock64Slot01** _Cleanup_ptr = 
            _Ptr;
        bool _Cleanup_exception_state = 
            false;

        try 
        {
            if (_Ptr != null)
            {
                _Ptr[0] =
                    _Second[0];
            }

            _Cleanup_exception_state =
                true;
        }
        finally
        {
            if (!_Cleanup_exception_state)
            {
                delete(
                    (void*)
                    _Cleanup_ptr,
                    (void*)
                    _Ptr);
            }
        }
    }

    
    /// <summary>
    /// Always runs almc on block, then frees the memory only when bit 0 of flags is set. For
    /// example, flags 0 or 2 only tear down, while 1 or 3 also delete. The same address is returned
    /// in every case, so after a call with bit 0 set it must not be dereferenced.
    /// </summary>
    internal static unsafe void* 
    ReleaseValueBlock(
        Native.ValueBlock* block,
        uint flags)
    {
        almc(
            block);
        // Only bit 0 is tested; other flag bits have no effect.
        if ((flags & 1u) != 0u)
        {
            delete(
                (void*)
                block);
        }

        return
            (void*)
            block;
    }

    
    /// <summary>
    /// Constant floor((2^64 - 1) / 80), the same limit that the 80-byte allocators test against;
    /// allocator is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxHeaderCount(
        Native.HeaderAllocator* allocator)
    {
        return
            230584300921369395ul;
    }

    
    /// <summary>
    /// Constant floor((2^64 - 1) / 56), matching the 56-byte allocators; list is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxListCount(
        Native.NativeBlob16K* list)
    {
        return
            329406144173384850ul;
    }

    
    /// <summary>
    /// Delegates to alkf with the word viewed as NativeBlock8E, exactly like ResetIteratorLinkB,
    /// and returns the same pointer.
    /// </summary>
    internal static unsafe Native.NativeBlock8Slot09* 
    ClearItemAllocator(
        Native.NativeBlock8Slot09* allocator)
    {
        alkf(
            (Native.NativeBlock8E*)
            allocator);

        return
            allocator;
    }

    
    /// <summary>
    /// Delegates to alkg with the word viewed as ItemRef, exactly like ResetNodeHandleB.
    /// </summary>
    internal static unsafe Native.ItemAllocatorB* 
    ClearItemAllocatorB(
        Native.ItemAllocatorB* allocator)
    {
        alkg(
            (Native.ItemRef*)
            allocator);

        return
            allocator;
    }

    
    /// <summary>
    /// Returns null for any type argument; neither parameter is read.
    /// </summary>
    internal static unsafe void* 
    GetTypeQueryNullA(
        boost.detail.TypeQueryA* query,
        type_info* type)
    {
        return
            null;
    }

    
    /// <summary>
    /// Returns null; query is not read.
    /// </summary>
    internal static unsafe void* 
    GetNullPointerA(
        boost.detail.TypeQueryA* query)
    {
        return
            null;
    }

    
    /// <summary>
    /// Returns null for any type argument.
    /// </summary>
    internal static unsafe void* 
    GetTypeQueryNullB(
        boost.detail.TypeQueryB* query,
        type_info* type)
    {
        return
            null;
    }

    
    internal static unsafe void* 
    GetNullPointerB(
        boost.detail.TypeQueryB* query)
    {
        return
            null;
    }

    
    /// <summary>
    /// Returns null for any type argument.
    /// </summary>
    internal static unsafe void* 
    GetTypeQueryNullC(
        boost.detail.TypeQueryC* query,
        type_info* type)
    {
        return
            null;
    }

    
    internal static unsafe void* 
    GetNullPointerC(
        boost.detail.TypeQueryC* query)
    {
        return
            null;
    }

    
    /// <summary>
    /// Returns null for any type argument.
    /// </summary>
    internal static unsafe void* 
    GetTypeQueryNullD(
        boost.detail.TypeQueryD* query,
        type_info* type)
    {
        return
            null;
    }

    
    internal static unsafe void* 
    GetNullPointerD(
        boost.detail.TypeQueryD* query)
    {
        return
            null;
    }

    
    /// <summary>
    /// Returns null for any type argument.
    /// </summary>
    internal static unsafe void* 
    GetTypeQueryNullE(
        boost.detail.TypeQueryE* query,
        type_info* type)
    {
        return
            null;
    }

    
    internal static unsafe void* 
    GetNullPointerE(
        boost.detail.TypeQueryE* query)
    {
        return
            null;
    }

    
    /// <summary>
    /// Same 80-byte limit as GetMaxHeaderCount; factory is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxHeaderCountB(
        Native.HeaderFactory* factory)
    {
        return
            230584300921369395ul;
    }

    
    /// <summary>
    /// Same 56-byte limit as GetMaxListCount; factory is not read.
    /// </summary>
    internal static unsafe ulong 
    GetMaxListCountB(
        Native.ListFactory* factory)
    {
        return
            329406144173384850ul;
    }

    
    /// <summary>
    /// 80-byte limit for a HeaderNodeAllocator, equal to the bound in AllocateHeaderBlock80.
    /// </summary>
    internal static unsafe ulong 
    GetMaxHeaderCountC(
        Native.HeaderNodeAllocator* _Al)
    {
        return
            230584300921369395ul;
    }

    
    /// <summary>
    /// 56-byte limit for a ListAllocator, equal to the bound in AllocateListBlock56.
    /// </summary>
    internal static unsafe ulong 
    GetMaxListCountC(
        Native.ListAllocator* _Al)
    {
        return
            329406144173384850ul;
    }

    
    internal static unsafe ulong 
    GetMaxHeaderCountD(
        Native.HeaderNodeAllocator* allocator)
    {
        return
            230584300921369395ul;
    }

    
    internal static unsafe ulong 
    GetMaxListCountD(
        Native.ListAllocator* allocator)
    {
        return
            329406144173384850ul;
    }

    
    /// <summary>
    /// Does nothing for null; otherwise runs alpy and then always deletes. This differs from
    /// ReleaseCoutMultiplexor, which has no null check and deletes only when flag bit 0 is set.
    /// </summary>
    internal static unsafe void 
    DisposeCoutMultiplexor(
        io.CCoutMultiplexor* x)
    {
        if (x != null)
        {
            // Teardown runs before delete, so the object is still intact while alpy uses it.
            alpy(
                x);
            delete(
                (void*)
                x);
        }
    }

    
    /// <summary>
    /// Null-safe teardown-then-delete, using antm for the key store.
    /// </summary>
    internal static unsafe void 
    DisposeRuntimeKeyStore(
        crypto.CRuntimeKeyStore* x)
    {
        if (x != null)
        {
            antm(
                x);
            delete(
                (void*)
                x);
        }
    }

    
    /// <summary>
    /// Null-safe teardown-then-delete, using aobz for the pool.
    /// </summary>
    internal static unsafe void 
    DisposeDevPool(
        io.io_dev_pool_t* x)
    {
        if (x != null)
        {
            aobz(
                x);
            delete(
                (void*)
                x);
        }
    }

    
    /// <summary>
    /// Null-safe teardown-then-delete, using akvw for the context.
    /// </summary>
    internal static unsafe void 
    DisposeCommonLibCtx(
        CCommonLibCtx* x)
    {
        if (x != null)
        {
            akvw(
                x);
            delete(
                (void*)
                x);
        }
    }

    
    /// <summary>
    /// Returns _Node as is; allocator and value are not read.
    /// </summary>
    internal static unsafe Native.HeaderNode* 
    ReturnHeaderNode(
        Native.HeaderAllocator* allocator,
        Native.HeaderNode* _Node,
        Native.ValueBlock* value)
    {
        return
            _Node;
    }

    
    /// <summary>
    /// Passes its arguments straight to aloq without the cast that ConstructListNode needs.
    /// </summary>
    internal static unsafe void 
    ConstructListNodeC(
        Native.ListAllocator* _Al,
        Native.Record24Bytes03* _Ptr,
        Native.piecewise_construct_t* tag,
        Native.UintHolder* key,
        Native.PairBase* value)
    {
        aloq(
            _Al,
            _Ptr,
            tag,
            key,
            value);
    }

    
    /// <summary>
    /// Returns _Node as is; list and value are not read.
    /// </summary>
    internal static unsafe Native.NativeBlock56* 
    ReturnListNode(
        Native.NativeBlob16K* list,
        Native.NativeBlock56* _Node,
        Native.Record24Bytes03* value)
    {
        return
            _Node;
    }

    
    /// <summary>
    /// Passes its arguments straight to alot, the UintHolderB counterpart of ConstructListNodeC.
    /// </summary>
    internal static unsafe void 
    ConstructListNodeD(
        Native.ListAllocator* _Al,
        Native.Record24Bytes03* _Ptr,
        Native.piecewise_construct_t* tag,
        Native.UintHolderB* key,
        Native.PairBase* value)
    {
        alot(
            _Al,
            _Ptr,
            tag,
            key,
            value);
    }

    
    /// <summary>
    /// Runs alpy and then deletes only when flag bit 0 is set, returning the original address
    /// either way. There is no null check here, unlike DisposeCoutMultiplexor, so a null pointer
    /// goes straight to alpy.
    /// </summary>
    internal static unsafe void* 
    ReleaseCoutMultiplexor(
        io.CCoutMultiplexor* multiplexor,
        uint flags)
    {
        alpy(
            multiplexor);
        // Flags 1 and 3 both free the object because only the lowest bit is tested.
        if ((flags & 1u) != 0u)
        {
            delete(
                (void*)
                multiplexor);
        }

        return
            (void*)
            multiplexor;
    }

    
    /// <summary>
    /// Same teardown-and-optional-delete shape, using antm; the returned address must not be
    /// dereferenced if bit 0 was set.
    /// </summary>
    internal static unsafe void* 
    ReleaseRuntimeKeyStore(
        crypto.CRuntimeKeyStore* keyStore,
        uint flags)
    {
        antm(
            keyStore);
        if ((flags & 1u) != 0u)
        {
            delete(
                (void*)
                keyStore);
        }

        return
            (void*)
            keyStore;
    }

    
    /// <summary>
    /// Same shape using aobz; with flags 0 the pool is torn down but its memory stays allocated.
    /// </summary>
    internal static unsafe void* 
    ReleaseDevPool(
        io.io_dev_pool_t* pool,
        uint flags)
    {
        aobz(
            pool);
        if ((flags & 1u) != 0u)
        {
            delete(
                (void*)
                pool);
        }

        return
            (void*)
            pool;
    }

    
    /// <summary>
    /// Same shape using akvw, with no null check on context.
    /// </summary>
    internal static unsafe void* 
    ReleaseCommonLibCtx(
        CCommonLibCtx* context,
        uint flags)
    {
        akvw(
            context);
        if ((flags & 1u) != 0u)
        {
            delete(
                (void*)
                context);
        }

        return
            (void*)
            context;
    }

    
    /// <summary>
    /// owner is not read; only the block goes to delete.
    /// </summary>
    internal static unsafe void 
    FreeSlotBlock(
        Native.NativeBlock16Slot22* owner,
        Native.NativeBlock64Slot01* _Pnode)
    {
        delete(
            (void*)
            _Pnode);
    }

    
    internal static unsafe Native.ItemAllocatorB* 
    ForwardItemAllocatorPointer(
        Native.ItemAllocatorB* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.ItemAllocatorB* 
    ForwardItemAllocatorPointerB(
        Native.ItemAllocatorB* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.NativeBlock8Slot09* 
    ForwardItemAllocatorRef(
        Native.NativeBlock8Slot09* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.NativeBlock8Slot09* 
    ForwardItemAllocatorRefB(
        Native.NativeBlock8Slot09* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Reinterprets allocator as a SlotAllocator and delegates to alpi, so the call behaves like
    /// ConstructSlotValue on the same memory.
    /// </summary>
    internal static unsafe void 
    ConstructNodeValue(
        Native.NodeAllocatorRef* allocator,
        Native.PathString* _Ptr,
        Native.PathString* _Right)
    {
        alpi(
            (Native.SlotAllocator*)
            allocator,
            _Ptr,
            _Right);
    }

    
    /// <summary>
    /// Copies the stored 8-byte pointer, so afterwards both holders alias the same uint; the uint
    /// itself is not copied.
    /// </summary>
    internal static unsafe Native.UintHolder* 
    AssignUintHolder(
        Native.UintHolder* holder,
        Native.UintHolder* _Right)
    {
        *(long*)holder = *(long*)_Right;

        return
            holder;
    }

    
    /// <summary>
    /// Same one-word pointer copy for UintHolderB.
    /// </summary>
    internal static unsafe Native.UintHolderB* 
    AssignUintHolderB(
        Native.UintHolderB* holder,
        Native.UintHolderB* _Right)
    {
        *(long*)holder = *(long*)_Right;

        return
            holder;
    }

    
    /// <summary>
    /// Passes all three arguments to alpi unchanged.
    /// </summary>
    internal static unsafe void 
    ConstructSlotValue(
        Native.SlotAllocator* _Al,
        Native.PathString* _Ptr,
        Native.PathString* _Right)
    {
        alpi(
            _Al,
            _Ptr,
            _Right);
    }

    
    /// <summary>
    /// Reinterprets the holder's address as PairBase; no data moves.
    /// </summary>
    internal static unsafe Native.PairBase* 
    CastUintHolderToMz(
        Native.UintHolder* holder)
    {
        return
            (Native.PairBase*)
            holder;
    }

    
    /// <summary>
    /// Same reinterpretation for UintHolderB.
    /// </summary>
    internal static unsafe Native.PairBase* 
    CastUintHolderBToMz(
        Native.UintHolderB* holder)
    {
        return
            (Native.PairBase*)
            holder;
    }

    
    internal static unsafe uint* 
    ForwardUintPointerD(
        uint* _Arg)
    {
        return
            _Arg;
    }

    
    internal static unsafe Native.UintHolder* 
    ForwardUintHolderRef(
        Native.UintHolder* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Reads back the uint address stored by InitUintHolder or InitUintHolderPtr.
    /// </summary>
    internal static unsafe uint* 
    GetUintHolderValue(
        Native.UintHolder* _Tuple)
    {
        return
            *(uint**)_Tuple;
    }

    
    internal static unsafe Native.UintHolderB* 
    ForwardUintHolderBRef(
        Native.UintHolderB* _Arg)
    {
        return
            _Arg;
    }

    
    /// <summary>
    /// Reads back the uint address stored by InitUintHolderB or InitUintHolderRef.
    /// </summary>
    internal static unsafe uint* 
    GetUintHolderBValue(
        Native.UintHolderB* _Tuple)
    {
        return
            *(uint**)_Tuple;
    }

    
    /// <summary>
    /// Zeroes the first 8 bytes of count and returns it.
    /// </summary>
    internal static unsafe boost.detail.weak_count* 
    ClearWeakCount(
        boost.detail.weak_count* count)
    {
        *(long*)count = 0L;

        return
            count;
    }

    
    /// <summary>
    /// True exactly when the first 8-byte word is zero; nothing past that word is read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    IsSharedCountZero(
        boost.detail.shared_count* count)
    {
        return
            *(long*)count == 0L;
    }

    
    /// <summary>
    /// Views mutex as a basic_timed_mutex and hands it to aubo.
    /// </summary>
    internal static unsafe void 
    ReleaseTimedMutex(
        boost.mutex* mutex)
    {
        aubo(
            (boost.detail.basic_timed_mutex*)
            mutex);
    }

    
    /// <summary>
    /// Delegates to alra with holder.
    /// </summary>
    internal static unsafe void 
    ResetIteratorHolder(
        Native.IteratorHolder* holder)
    {
        alra(
            holder);
    }

    
    /// <summary>
    /// Copies holder's first word into iterator; note the order: the source comes first, and the
    /// destination is returned.
    /// </summary>
    internal static unsafe Native.ContainerIterator* 
    CopyIteratorHolder(
        Native.IteratorHolder* holder,
        Native.ContainerIterator* iterator)
    {
        *(long*)iterator = *(long*)holder;

        return
            iterator;
    }

    
    /// <summary>
    /// Adds _Pos * 16 to the base address held in the first word of holder. For example, _Pos 3
    /// with base B gives B + 48. No bound is checked, so _Pos must lie inside the storage the base
    /// refers to.
    /// </summary>
    internal static unsafe boost.ElementPointer* 
    GetPositionRef(
        Native.IteratorHolder* holder,
        ulong _Pos)
    {
        // The multiplication is done in ulong and then converted to long before the base is added.
        return
            (boost.ElementPointer*)
            ((long)(_Pos * 16ul) + *(long*)holder);
    }

    
    /// <summary>
    /// Reads the first 8 bytes at element as an IInOut pointer; GetInOutAtB does the same.
    /// </summary>
    internal static unsafe io.IInOut* 
    GetInOutAt(
        boost.ElementPointer* element)
    {
        return
            *(io.IInOut**)element;
    }

    
    internal static unsafe io.IInOut* 
    GetInOutAtB(
        boost.ElementPointer* element)
    {
        return
            *(io.IInOut**)element;
    }

    
    /// <summary>
    /// Reads the element address stored in the first word of iterator, such as the word
    /// CopyIteratorHolder writes.
    /// </summary>
    internal static unsafe boost.ElementPointer* 
    GetPositionFromIterator(
        Native.ContainerIterator* iterator)
    {
        return
            *(boost.ElementPointer**)iterator;
    }

    
    /// <summary>
    /// True when the first 8-byte words of the two cursors differ; nothing else is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool 
    IteratorsNotEqual(
        Native.ContainerIteratorCursor* left,
        Native.ContainerIteratorCursor* _Right)
    {
        return
            *(long*)left != *(long*)_Right;
    }
}
