/*
 * Pointer helpers over raw native memory for tree, hash, list and vector containers,
 * shared-pointer slots, SSPI security objects and key-set identifiers. Most helpers reinterpret a
 * pointer as another layout at the same address, read or write its first 8-byte word, or forward
 * to an external routine, so callers chain them rather than keep state here. The allocation
 * helpers size a block as count times a fixed node size (80 bytes for tree nodes, 32 for list
 * nodes) and clamp overflow to ulong.MaxValue. They send blocks of 4096 bytes or more to ykt and
 * smaller nonzero ones to @new, and the matching deallocators pass the same fixed sizes to delete.
 * Each destroy and scalar-delete pair runs a cleanup routine first and only then frees the object
 * with its fixed byte size.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Principal;

internal partial class Module1
{

    /// <summary>
    /// Reinterprets the node base as its allocator at the same address with no offset applied, so
    /// the allocator must sit at the very start of the node base layout.
    /// </summary>
    internal static unsafe std.AllocatorBase* AsAllocatorBase(std.NodeBase* self)
    {
        return ((std.AllocatorBase*)(self));
    }

    /// <summary>
    /// Frees one tree node through DeallocateNode, with the node base address doubling as the
    /// allocator. Nothing in the node's payload is torn down here, so any value the node holds must
    /// already be destroyed.
    /// </summary>
    internal static unsafe void EraseNodeFromBase(std.NodeBase* self, std.TreeNode* _Pnode)
    {
        DeallocateNode(((std.AllocatorBase*)(self)), _Pnode);
    }

    /// <summary>
    /// Treats the value slot itself as the key/value handle; the table pointer is not read, so the
    /// handle must start at offset 0 of the slot.
    /// </summary>
    internal static unsafe std.HandleNative* AsHashKeyValue(std.HashTable* self, std.ValueSlot* _Val)
    {
        return ((std.HandleNative*)(_Val));
    }

    internal static unsafe std.AllocatorBase* AsAllocatorBaseFromHeader(std.NodeHeader* self)
    {
        return ((std.AllocatorBase*)(self));
    }

    /// <summary>
    /// Stores only the node pointer in the iterator's first word. The list argument is ignored, so
    /// the iterator carries no reference back to its container.
    /// </summary>
    internal static unsafe std.NodeIterator* InitIteratorNode(std.NodeIterator* self, std.TreeNode* _Pnode, std.NodeList* _Plist)
    {
        *(std.TreeNode**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Compares two iterators by their first 8 bytes, which hold the node pointer. Two iterators
    /// holding the same node address compare equal whichever container they came from.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(std.IteratorBase* self, std.IteratorBase* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Overwrites the first word of self with the node pointer that ahni returns for this same
    /// base.
    /// </summary>
    internal static unsafe void SetHeadNode(std.NodeBase* self)
    {
        *(std.TreeNode**)self = ahni(self);
    }

    /// <summary>
    /// Forwards to ahnj with the same address viewed as a NodeIterator, then returns the original
    /// pointer so calls can be chained.
    /// </summary>
    internal static unsafe std.IteratorBase* ResetIterator(std.IteratorBase* self)
    {
        ahnj(((std.NodeIterator*)(self)));
        return self;
    }

    /// <summary>
    /// Allocates raw storage for _Count tree nodes of 80 bytes each. No node is constructed, and
    /// the caller owns the block until it is passed back to DeallocateNode.
    /// </summary>
    internal static unsafe std.TreeNode* AllocateNodes(std.AllocatorBase* self, ulong _Count)
    {
        ulong _Size = (_Count * 80);
        // Guards the multiplication above: 230584300921369395 is ulong.MaxValue / 80 rounded down,
        // and any larger count would wrap past 2^64. Forcing the size to ulong.MaxValue replaces
        // the wrapped, too-small byte count with one that can never be satisfied as a short block.
        if ((230584300921369395 < _Count))
        {
            _Size = ulong.MaxValue;
        }

        void* _Ptr;
        // Size picks the route: 3 nodes need 240 bytes and go to @new, while 52 nodes need 4160
        // bytes and go to ykt. The clamped ulong.MaxValue size also takes the ykt path.
        if ((_Size >= 4096))
        {
            _Ptr = ykt(_Size);
        }
        else if ((_Size != 0))
        {
            _Ptr = ((void*)(@new(_Size)));
        }
        else
        {
            // A zero count allocates nothing and returns null, so callers must not dereference the
            // result of an empty request.
            _Ptr = null;
        }

        return ((std.TreeNode*)(_Ptr));
    }

    /// <summary>
    /// Copies the iterator by value into an IteratorBase and lets ahna fill the caller-provided
    /// result, which is then returned for chaining.
    /// </summary>
    internal static unsafe std.IteratorPtr* InsertAtIterator(std.HashTable* self, std.IteratorPtr* result, std.IteratorPtr _Where)
    {
        std.IteratorBase _Val = _Where;
        ahna(self, result, _Val);
        return result;
    }

    internal static unsafe std.NodeList* IdentityNodeList(std.NodeList* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// ahon writes the insert outcome into the caller's result buffer; this wrapper only returns
    /// that same buffer.
    /// </summary>
    internal static unsafe std.NodeInsertResult* InsertKeyValue(std.MapBase* self, std.NodeInsertResult* result, std.HandleNative* _Keyval)
    {
        ahon(self, result, _Keyval);
        return result;
    }

    internal static unsafe std.ValueSlot* IdentityValueSlot(std.ValueSlot* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Ignores the allocator and forwards the slot to ahog with a second argument of 0.
    /// </summary>
    internal static unsafe void DeallocateValueSlot(std.AllocatorBase* _Unused, std.ValueSlot* _Ptr)
    {
        ahog(_Ptr, 0);
    }

    /// <summary>
    /// Releases one tree node. The 80 passed to delete must match the 80-byte stride used by
    /// AllocateNodes; the allocator argument is not read.
    /// </summary>
    internal static unsafe void DeallocateNode(std.AllocatorBase* _Al, std.TreeNode* _Ptr)
    {
        delete(((void*)(_Ptr)), 80);
    }

    /// <summary>
    /// Exchanges only the two pointer values; neither pointee is touched, so whatever each slot
    /// owned moves with its pointer.
    /// </summary>
    internal static unsafe void SwapSecurityContexts(win.SShareSecurityContext** _Left, win.SShareSecurityContext** _Right)
    {
        win.SShareSecurityContext* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Same pointer-only exchange as SwapSecurityContexts, applied to credential pointers.
    /// </summary>
    internal static unsafe void SwapCredentials(win.CCredentials** _Left, win.CCredentials** _Right)
    {
        win.CCredentials* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    /// <summary>
    /// Same pointer-only exchange, applied to handle pointers.
    /// </summary>
    internal static unsafe void SwapHandles(win.win_handle_t** _Left, win.win_handle_t** _Right)
    {
        win.win_handle_t* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static unsafe std.HandleNative* AsKeyValuePair(std.ValueSlot* _Val)
    {
        return ((std.HandleNative*)(_Val));
    }

    internal static unsafe std.TreeNode** IdentityNodePtr(std.TreeNode** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the node pointer value into the slot without copying any node. The previous slot
    /// value is overwritten without being released.
    /// </summary>
    internal static unsafe void AssignNodePtr(std.AllocatorBase* _Unused, std.TreeNode** _Ptr, std.TreeNode** _Ty)
    {
        *_Ptr = *_Ty;
    }

    internal static unsafe std.NodeList* AsNodeList(std.NodeBase* self)
    {
        return ((std.NodeList*)(self));
    }

    /// <summary>
    /// Reinterprets the hash table address as the case-insensitive less operator, so that comparer
    /// must be the table's first member. The ordering result comes entirely from ahkt.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessCaseInsensitive(std.HashTable* self, std.HandleNative* _Left, std.HandleNative* _Right)
    {
        return ahkt(((util.str_case_insensitive_less_operator*)(self)), _Left, _Right);
    }

    internal static unsafe std.NodeHeader* AsAllocatorFromCaseCompare(std.CaseCompareBase* self)
    {
        return ((std.NodeHeader*)(self));
    }

    internal static unsafe std.NodeList* AsNodeListFromHeader(std.NodeHeader* self)
    {
        return ((std.NodeList*)(self));
    }

    /// <summary>
    /// Views the node base as the case-insensitive comparer at the same address, matching the
    /// layout assumption that LessCaseInsensitive relies on.
    /// </summary>
    internal static unsafe util.str_case_insensitive_less_operator* AsCaseInsensitiveLess(std.NodeBase* self)
    {
        return ((util.str_case_insensitive_less_operator*)(self));
    }

    internal static unsafe util.str_case_insensitive_less_operator* AsCaseInsensitiveLessFromCompare(std.CaseCompareBase* self)
    {
        return ((util.str_case_insensitive_less_operator*)(self));
    }

    internal static unsafe void NoOpDestroyNodePtr(std.AllocatorBase* _Unused, std.TreeNode** _Ptr)
    {
    }

    /// <summary>
    /// Returns its argument unchanged. The identity helpers in this class behave the same way for
    /// their own pointer types.
    /// </summary>
    internal static unsafe win.SShareSecurityContext** IdentitySecurityContextPtr(win.SShareSecurityContext** _Arg)
    {
        return _Arg;
    }

    internal static unsafe win.CCredentials** IdentityCredentialsPtr(win.CCredentials** _Arg)
    {
        return _Arg;
    }

    internal static unsafe win.win_handle_t** IdentityHandlePtr(win.win_handle_t** _Arg)
    {
        return _Arg;
    }

    internal static unsafe util.str_case_insensitive_less_operator* IdentityCaseComparer(util.str_case_insensitive_less_operator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.TreeNode** IdentityNodeSlot(std.TreeNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void SwapImpersonationCounters(win.win_impersonation_counter_t** _Left, win.win_impersonation_counter_t** _Right)
    {
        win.win_impersonation_counter_t* _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }

    internal static unsafe std.AllocatorBase* IdentityAllocator(std.AllocatorBase* self)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromBgw(boost.detail.sp_any_pointer* self, boost.BgwPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromSecurityContext(boost.detail.sp_any_pointer* self, win.SShareSecurityContext* _Other)
    {
        return self;
    }

    /// <summary>
    /// Stores the handle pointer in the holder's first word, which GetPairFirst later reads back as
    /// the pair's first element.
    /// </summary>
    internal static unsafe std.PairHolder* SetPairValue(std.PairHolder* self, std.HandleNative* _Right)
    {
        *(std.HandleNative**)self = _Right;
        return self;
    }

    internal static unsafe win.win_impersonation_counter_t** IdentityCounterPtr(win.win_impersonation_counter_t** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* GetNullPointerA(boost.detail.PointerTraitsA* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerAByType(boost.detail.PointerTraitsA* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// A null pointer is a no-op. Otherwise ahpy runs on the live context before its 104-byte block
    /// is freed; reversing the two steps would make ahpy work on released memory.
    /// </summary>
    internal static unsafe void DestroySecurityContext(win.SShareSecurityContext* x)
    {
        if ((x != null))
        {
            ahpy(x);
            delete(((void*)(x)), 104);
        }
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromBmc(boost.detail.sp_any_pointer* self, boost.BmcPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromImpersonationCounter(boost.detail.sp_any_pointer* self, win.win_impersonation_counter_t* _Other)
    {
        return self;
    }

    internal static unsafe std.PairHolder* InitPairFromValue(std.PairHolder* self, std.HandleNative* _This_arg)
    {
        *(std.HandleNative**)self = _This_arg;
        return self;
    }

    internal static unsafe std.PairHolder* IdentityPairHolder(std.PairHolder* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.IteratorPtr* IdentityIteratorPtr(std.IteratorPtr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.IteratorPtr* IdentityIteratorPtrAlt(std.IteratorPtr* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// ahpy always runs. Bit 0 of _Flags alone decides whether the 104-byte block is also freed, so
    /// _Flags 0 cleans up in place and _Flags 1 deletes; the same pointer is returned in both
    /// cases.
    /// </summary>
    internal static unsafe void* ScalarDeleteSecurityContext(win.SShareSecurityContext* self, uint _Flags)
    {
        ahpy(self);
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 104);
        }

        return ((void*)(self));
    }

    internal static unsafe void* GetNullPointerB(boost.detail.PointerTraitsB* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerBByType(boost.detail.PointerTraitsB* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// Forwards to ahqk with the iterator viewed as a NodeIterator, then returns the original
    /// pointer for chaining.
    /// </summary>
    internal static unsafe std.IteratorBase* ResetIteratorCopy(std.IteratorBase* self)
    {
        ahqk(((std.NodeIterator*)(self)));
        return self;
    }

    /// <summary>
    /// Nulls the first word so that the iterator refers to no node.
    /// </summary>
    internal static unsafe std.IteratorBase* ClearIterator(std.IteratorBase* self)
    {
        *(void**)self = null;
        return self;
    }

    internal static unsafe void EraseNodeAlt(std.NodeBase* self, std.TreeNode* _Pnode)
    {
        DeallocateNode(((std.AllocatorBase*)(self)), _Pnode);
    }

    internal static unsafe std.NodeIterator* ClearNodeHead(std.NodeIterator* self)
    {
        *(void**)self = null;
        return self;
    }

    /// <summary>
    /// Follows the same pattern as DestroySecurityContext: null is skipped, ajbr cleans up first,
    /// and then the 40-byte block is freed.
    /// </summary>
    internal static unsafe void DestroyImpersonationCounter(win.win_impersonation_counter_t* x)
    {
        if ((x != null))
        {
            ajbr(x);
            delete(((void*)(x)), 40);
        }
    }

    /// <summary>
    /// The tag only selects this overload. The value is stored exactly as InitPairFromValue stores
    /// it.
    /// </summary>
    internal static unsafe std.PairHolder* InitPairExactArgs(std.PairHolder* self, std._Exact_args_t _Tag, std.HandleNative* _This_arg)
    {
        *(std.HandleNative**)self = _This_arg;
        return self;
    }

    internal static unsafe std.ValueSlot* IdentityValueRef(std.ValueSlot* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// ajbr always runs, and bit 0 of _Flags controls whether the 40-byte block is also freed.
    /// </summary>
    internal static unsafe void* ScalarDeleteImpersonationCounter(win.win_impersonation_counter_t* self, uint _Flags)
    {
        ajbr(self);
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 40);
        }

        return ((void*)(self));
    }

    /// <summary>
    /// Same as ResetIteratorCopy, but typed for IteratorPtr callers.
    /// </summary>
    internal static unsafe std.IteratorPtr* ResetIteratorHead(std.IteratorPtr* self)
    {
        ahqk(((std.NodeIterator*)(self)));
        return self;
    }

    /// <summary>
    /// Reports ulong.MaxValue / 80 = 230584300921369395, the largest tree-node count whose byte
    /// size still fits in a ulong. AllocateNodes checks the same limit.
    /// </summary>
    internal static unsafe ulong MaxSizeHashTable(std.HashTable* self)
    {
        return 230584300921369395;
    }

    /// <summary>
    /// Same tree-node limit as MaxSizeHashTable; the allocator argument is not read.
    /// </summary>
    internal static unsafe ulong MaxSizeAllocator(std.AllocatorBase* _Param_0)
    {
        return 230584300921369395;
    }

    internal static unsafe std.AllocatorBase* AsAllocatorFromBase(std.NodeBase* self)
    {
        return ((std.AllocatorBase*)(self));
    }

    internal static unsafe std.AllocatorBase* AsAllocatorFromHeader(std.NodeHeader* self)
    {
        return ((std.AllocatorBase*)(self));
    }

    /// <summary>
    /// Stores the handle pointer in the box's first word.
    /// </summary>
    internal static unsafe std.JoinBox* SetJoinBoxValue(std.JoinBox* self, std.HandleNative* _Arg)
    {
        *(std.HandleNative**)self = _Arg;
        return self;
    }

    /// <summary>
    /// Returns the node unchanged; the table and value slot arguments are not read.
    /// </summary>
    internal static unsafe std.TreeNode* ReturnNode(std.HashTable* self, std.TreeNode* _Node, std.ValueSlot* _Param_2)
    {
        return _Node;
    }

    internal static unsafe std.PairHolder* IdentityPairRef(std.PairHolder* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads back the handle stored by SetPairValue, InitPairFromValue or InitPairExactArgs.
    /// </summary>
    internal static unsafe std.HandleNative* GetPairFirst(std.PairHolder* _Tuple)
    {
        return *(std.HandleNative**)_Tuple;
    }

    /// <summary>
    /// Only the first 8-byte word, the stored pointer, is tested; a zero word means empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBgwNull(boost.BgwPtr* self)
    {
        return *(long*)self == 0L;
    }

    /// <summary>
    /// True when the first word is nonzero. Routing the test through an int gives the same answer
    /// as a direct comparison, and IsBmbNotNull, IsAufNotNull, IsBakNotNull and IsBhiNotNull repeat
    /// the same shape.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBmcNotNull(boost.BmcPtr* self)
    {
        int _Result;
        if ((*(long*)self == 0L))
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }

        return _Result != 0;
    }

    /// <summary>
    /// Reads the first word as the counter pointer without a null check, so callers test
    /// IsBmcNotNull first when the slot may be empty.
    /// </summary>
    internal static unsafe win.win_impersonation_counter_t* GetBmcPointer(boost.BmcPtr* self)
    {
        return *(win.win_impersonation_counter_t**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBmbNotNull(boost.BmbPtr* self)
    {
        int _Result;
        if ((*(long*)self == 0L))
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }

        return _Result != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAufNotNull(boost.AufPtr* self)
    {
        int _Result;
        if ((*(long*)self == 0L))
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }

        return _Result != 0;
    }

    /// <summary>
    /// Reads the stored handle pointer without a null check; pair this with IsAufNotNull.
    /// </summary>
    internal static unsafe win.win_handle_t* GetAufHandle(boost.AufPtr* self)
    {
        return *(win.win_handle_t**)self;
    }

    /// <summary>
    /// Zeroes only the first byte of the context; every other byte of the object keeps its
    /// contents.
    /// </summary>
    internal static unsafe win.sspi.CSecurityContext* ClearSspiSecurityContext(win.sspi.CSecurityContext* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// Returns false for a status of 0 and for the three listed nonzero codes, and true for every
    /// other value. For example, _scStatus 5 gives true while 590611 gives false. A true result
    /// therefore means the status lies outside that set of four.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSecurityStatusSuccess(win.sspi.CSecurityContext* self, int _scStatus)
    {
        switch (_scStatus)
        {
            case 590612:
            case 590611:
            case 590610:
            case 0:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Reads the credential handle pointer from the shared pointer's first word without a null
    /// check.
    /// </summary>
    internal static unsafe win.sspi.CCredHandle* GetCredHandle(boost.BgyPtr* self)
    {
        return *(win.sspi.CCredHandle**)self;
    }

    /// <summary>
    /// Tests only the stored pointer word; zero means the shared pointer is empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBakNull(boost.BakPtr* self)
    {
        return *(long*)self == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBakNotNull(boost.BakPtr* self)
    {
        int _Result;
        if ((*(long*)self == 0L))
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }

        return _Result != 0;
    }

    /// <summary>
    /// Reads the control block pointer without a null check; test IsBakNotNull first.
    /// </summary>
    internal static unsafe std.ControlBlock* GetBakPointer(boost.BakPtr* self)
    {
        return *(std.ControlBlock**)self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromBak(boost.detail.sp_any_pointer* self, boost.BakPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromControlBlock(boost.detail.sp_any_pointer* self, std.ControlBlock* _Other)
    {
        return self;
    }

    internal static unsafe void* GetNullPointerC(boost.detail.PointerTraitsC* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerCByType(boost.detail.PointerTraitsC* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// Null is skipped. Otherwise yga runs on the live control block before its 24-byte block is
    /// freed.
    /// </summary>
    internal static unsafe void DestroyControlBlock(std.ControlBlock* x)
    {
        if ((x != null))
        {
            yga(x);
            delete(((void*)(x)), 24);
        }
    }

    /// <summary>
    /// yga always runs, and bit 0 of _Flags decides whether the 24-byte block is also released.
    /// </summary>
    internal static unsafe void* ScalarDeleteControlBlock(std.ControlBlock* self, uint _Flags)
    {
        yga(self);
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 24);
        }

        return ((void*)(self));
    }

    internal static unsafe win.sspi.CCredHandle* IdentityCredHandle(win.sspi.CCredHandle* self)
    {
        return self;
    }

    /// <summary>
    /// Views the credential object directly as a _SecHandle, so the SSPI handle must lie at offset
    /// 0 of the object.
    /// </summary>
    internal static unsafe _SecHandle* AsSecHandle(win.sspi.CCredHandle* self)
    {
        return ((_SecHandle*)(self));
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromBgy(boost.detail.sp_any_pointer* self, boost.BgyPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromCredHandle(boost.detail.sp_any_pointer* self, win.sspi.CCredHandle* _Other)
    {
        return self;
    }

    internal static unsafe void* GetNullPointerD(boost.detail.PointerTraitsD* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerDByType(boost.detail.PointerTraitsD* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// Null is skipped. Otherwise ahsp runs on the handle object before its 16-byte block is freed.
    /// </summary>
    internal static unsafe void DestroyCredHandle(win.sspi.CCredHandle* x)
    {
        if ((x != null))
        {
            ahsp(x);
            delete(((void*)(x)), 16);
        }
    }

    /// <summary>
    /// ahsp always runs, and bit 0 of _Flags decides whether the 16-byte block is also released.
    /// </summary>
    internal static unsafe void* ScalarDeleteCredHandle(win.sspi.CCredHandle* self, uint _Flags)
    {
        ahsp(self);
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 16);
        }

        return ((void*)(self));
    }

    /// <summary>
    /// Initialises the id by running aibq on its raw form at the same address; the wrapper adds no
    /// leading fields.
    /// </summary>
    internal static unsafe crypto.CKeySetId* InitKeySetId(crypto.CKeySetId* self)
    {
        aibq(((crypto.SRawKeySetId*)(self)));
        return self;
    }

    internal static unsafe void ResetKeySetId(crypto.CKeySetId* self)
    {
        ClearRawKeySetId(((crypto.SRawKeySetId*)(self)));
    }

    /// <summary>
    /// Equality, ordering and inequality all delegate to the raw id. Inequality is the exact
    /// negation of aibs, so KeySetIdEquals and KeySetIdNotEquals can never both return true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeySetIdEquals(crypto.CKeySetId* self, crypto.CKeySetId* comperand)
    {
        return aibs(((crypto.SRawKeySetId*)(self)), ((crypto.SRawKeySetId*)(comperand)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeySetIdLess(crypto.CKeySetId* self, crypto.CKeySetId* comperand)
    {
        return aibt(((crypto.SRawKeySetId*)(self)), ((crypto.SRawKeySetId*)(comperand)));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeySetIdNotEquals(crypto.CKeySetId* self, crypto.CKeySetId* comperand)
    {
        return !aibs(((crypto.SRawKeySetId*)(self)), ((crypto.SRawKeySetId*)(comperand)));
    }

    /// <summary>
    /// The wrapper and the raw id share one address, which is why every key-set id helper here can
    /// cast freely between them.
    /// </summary>
    internal static unsafe crypto.SRawKeySetId* AsRawKeySetId(crypto.CKeySetId* self)
    {
        return ((crypto.SRawKeySetId*)(self));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeySetIdValid(crypto.CKeySetId* self)
    {
        return aibw(((crypto.SRawKeySetId*)(self)));
    }

    /// <summary>
    /// Reports a fixed size of 20 without reading self.
    /// </summary>
    internal static unsafe uint GetKeySetIdSize(crypto.CKeySetId* self)
    {
        return 20;
    }

    /// <summary>
    /// Orders shared pointers to key-set ids with null first: null against null gives false, null
    /// against non-null gives true, non-null against null gives false, and two non-null ids defer
    /// to aibt. Empty pointers in a sorted container therefore group together ahead of every real
    /// id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ComparePtrLess(crypto.CKeySetId.PtrLess* self, boost.BhiPtr* ptrL, boost.BhiPtr* ptrR)
    {
        crypto.CKeySetId* _Left = *(crypto.CKeySetId**)ptrL;
        // A null left sorts before any non-null right and ties with a null right.
        if ((_Left == null))
        {
            int _Result_0;
            if ((*(long*)ptrR == 0L))
            {
                _Result_0 = 0;
            }
            else
            {
                _Result_0 = 1;
            }

            return _Result_0 != 0;
        }

        crypto.CKeySetId* _Right = *(crypto.CKeySetId**)ptrR;
        // A non-null left never sorts before a null right.
        if ((_Right == null))
        {
            return false;
        }

        return aibt(((crypto.SRawKeySetId*)(_Left)), ((crypto.SRawKeySetId*)(_Right)));
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromBhi(boost.detail.sp_any_pointer* self, boost.BhiPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromKeySetId(boost.detail.sp_any_pointer* self, crypto.CKeySetId* _Other)
    {
        return self;
    }

    internal static unsafe void* GetNullPointerE(boost.detail.PointerTraitsE* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerEByType(boost.detail.PointerTraitsE* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// Null is skipped. Otherwise ClearRawKeySetId runs before the 16-byte block is freed.
    /// </summary>
    internal static unsafe void DestroyKeySetId(crypto.CKeySetId* x)
    {
        if ((x != null))
        {
            ClearRawKeySetId(((crypto.SRawKeySetId*)(x)));
            delete(((void*)(x)), 16);
        }
    }

    /// <summary>
    /// ClearRawKeySetId always runs, and bit 0 of _Flags decides whether the 16-byte block is also
    /// released.
    /// </summary>
    internal static unsafe void* ScalarDeleteKeySetId(crypto.CKeySetId* self, uint _Flags)
    {
        ClearRawKeySetId(((crypto.SRawKeySetId*)(self)));
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 16);
        }

        return ((void*)(self));
    }

    /// <summary>
    /// Builds the collection by passing the incoming vector to ahwb with the collection viewed as
    /// its own KeySetVector; the vector must therefore start at offset 0.
    /// </summary>
    internal static unsafe crypto.CKeySetCollection* InitKeySetCollection(crypto.CKeySetCollection* self, std.KeySetVector* keySetPtrs)
    {
        ahwb(((std.KeySetVector*)(self)), keySetPtrs);
        return self;
    }

    internal static unsafe std.KeySetVector* AsKeySetVector(crypto.CKeySetCollection* self)
    {
        return ((std.KeySetVector*)(self));
    }

    internal static unsafe std.KeySetVector* AsKeySetVectorAlt(crypto.CKeySetCollection* self)
    {
        return ((std.KeySetVector*)(self));
    }

    /// <summary>
    /// Copies the first word, the vector's element buffer pointer, into result, giving an iterator
    /// positioned at element 0.
    /// </summary>
    internal static unsafe std.VectorIterator* CopyCollectionToVectorIterator(crypto.CKeySetCollection* self, std.VectorIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.VectorIteratorPtr* CopyCollectionToVectorIteratorPtr(crypto.CKeySetCollection* self, std.VectorIteratorPtr* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Hands the shared key-set pointer to agca on the underlying vector.
    /// </summary>
    internal static unsafe void AssignCollectionKeySet(crypto.CKeySetCollection* self, boost.KeySetPtr* ptrKeySet)
    {
        agca(((std.KeySetVector*)(self)), ptrKeySet);
    }

    /// <summary>
    /// Stores only the comparer's address, so the comparer must outlive this reference.
    /// </summary>
    internal static unsafe crypto.q.__l2.KeySetIdComparerRef* SetKeySetIdComparerRef(crypto.q.__l2.KeySetIdComparerRef* self, crypto.CKeySetId.PtrLess* _Comparer)
    {
        *(crypto.CKeySetId.PtrLess**)self = _Comparer;
        return self;
    }

    /// <summary>
    /// Reads the node pointer from the list iterator's first word and steps 16 bytes into that node
    /// to reach its stored collection pointer. The iterator must not hold a null node.
    /// </summary>
    internal static unsafe boost.CollectionPtr* GetListBaseOffset(std.ListBase* self)
    {
        return ((boost.CollectionPtr*)(*(byte**)self + 16));
    }

    internal static unsafe crypto.CKeySetCollection* GetCollectionFromPtr(boost.CollectionPtr* self)
    {
        return *(crypto.CKeySetCollection**)self;
    }

    internal static unsafe crypto.CKeySetCollection* GetCollectionFromPtrAlt(boost.CollectionPtr* self)
    {
        return *(crypto.CKeySetCollection**)self;
    }

    /// <summary>
    /// Elements are 16-byte shared pointers, so position 3 lies 48 bytes past the buffer start held
    /// in the first word. _Pos is not checked against the element count, so callers must keep it in
    /// range.
    /// </summary>
    internal static unsafe boost.KeySetPtr* GetKeySetAt(std.KeySetVector* self, ulong _Pos)
    {
        return ((boost.KeySetPtr*)(*(byte**)self + ((long)(_Pos * 16))));
    }

    /// <summary>
    /// Copies the buffer start pointer into result, giving an iterator at element 0.
    /// </summary>
    internal static unsafe std.VectorIterator* CopyVectorToIterator(std.KeySetVector* self, std.VectorIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    internal static unsafe std.VectorIteratorPtr* CopyVectorToIteratorPtr(std.KeySetVector* self, std.VectorIteratorPtr* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// ahyn performs the insert and writes the resulting position into the caller's result buffer.
    /// </summary>
    internal static unsafe std.VectorIteratorPtr* InsertKeySetAt(std.KeySetVector* self, std.VectorIteratorPtr* result, std.VectorIterator _Where, boost.KeySetPtr* _Val)
    {
        ahyn(self, result, _Where, _Val);
        return result;
    }

    internal static unsafe void ClearKeySetVector(std.KeySetVector* self)
    {
        ahxf(self);
    }

    /// <summary>
    /// Reads the raw key-set pointer out of the shared pointer without a null check.
    /// </summary>
    internal static unsafe crypto.CKeySet* GetKeySetFromPtr(boost.KeySetPtr* self)
    {
        return *(crypto.CKeySet**)self;
    }

    /// <summary>
    /// Reads the first word as a pointer to the first stored record.
    /// </summary>
    internal static unsafe boost.ItemPtr* GetKeySetRecordFromRange(std.ListBase2* self)
    {
        return *(boost.ItemPtr**)self;
    }

    internal static unsafe void ClearSetRange(std.ListBase2* self)
    {
        ahxh(self);
    }

    /// <summary>
    /// Reads the record pointer from the shared pointer's first word.
    /// </summary>
    internal static unsafe crypto.CRestoreKeyRepairRec* GetRestoreRepairRecord(boost.ItemPtr* self)
    {
        return *(crypto.CRestoreKeyRepairRec**)self;
    }

    /// <summary>
    /// Frees the single 32-byte list block whose address is held in the first word.
    /// </summary>
    internal static unsafe void ClearSetBaseAlt(std.SetBaseAlt* self)
    {
        DeallocateListBuffer(((std.ListAllocBase*)(self)));
    }

    /// <summary>
    /// Same 16-byte step into the node as GetListBaseOffset, but reached from the map base.
    /// </summary>
    internal static unsafe boost.CollectionPtr* GetCollectionFromMapBase(std.MapBaseAlt* self)
    {
        return ((boost.CollectionPtr*)(*(byte**)self + 16));
    }

    /// <summary>
    /// Stores only the node pointer; the list head argument is ignored.
    /// </summary>
    internal static unsafe std.ListBase* InitListBase(std.ListBase* self, std.ListNode* _Pnode, std.ListHead* _Plist)
    {
        *(std.ListNode**)self = _Pnode;
        return self;
    }

    internal static unsafe std.ListNode** AsListNodePtrPtr(std.ListAllocBase* self)
    {
        return ((std.ListNode**)(self));
    }

    internal static unsafe std.ListHead* AsListHeadFromAllocBase(std.ListAllocBase* self)
    {
        return ((std.ListHead*)(self));
    }

    /// <summary>
    /// Deletes the block addressed by the first word as one 32-byte list node, matching the stride
    /// of AllocateListNodes.
    /// </summary>
    internal static unsafe void DeallocateListBuffer(std.ListAllocBase* self)
    {
        delete(*(void**)self, 32);
    }

    internal static unsafe void ClearListAllocator(std.ListAllocator* self)
    {
        ahxo(self);
    }

    /// <summary>
    /// Copies the first word, the head node pointer, into result as a list iterator.
    /// </summary>
    internal static unsafe std.ListIterator* CopyListAllocatorToIterator(std.ListAllocator* self, std.ListIterator* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Stores only the element pointer; the vector argument is ignored, so the iterator keeps no
    /// container reference.
    /// </summary>
    internal static unsafe std.VectorIterator* InitVectorIterator(std.VectorIterator* self, boost.KeySetPtr* _Parg, std._Container_base0* _Pvector)
    {
        *(boost.KeySetPtr**)self = _Parg;
        return self;
    }

    internal static unsafe std.VectorIteratorPtr* InitVectorIteratorPtr(std.VectorIteratorPtr* self, boost.KeySetPtr* _Parg, std._Container_base0* _Pvector)
    {
        *(boost.KeySetPtr**)self = _Parg;
        return self;
    }

    internal static unsafe std.VectorAllocator* IdentityVectorAllocator(std.VectorAllocator* self, std.VectorAllocator* _Al)
    {
        return self;
    }

    internal static unsafe boost.ItemPtr** AsKeyPtrPtr(std.AllocatorHolder* self)
    {
        return ((boost.ItemPtr**)(self));
    }

    internal static unsafe boost.ItemPtr** AsKeyPtrPtrAlt(std.AllocatorHolder* self)
    {
        return ((boost.ItemPtr**)(self));
    }

    internal static unsafe std.ListHead* AsListHeadFromSetNode(std.SetNode* self)
    {
        return ((std.ListHead*)(self));
    }

    internal static unsafe std.ListIterator* InitListIterator(std.ListIterator* self, std.ListNode* _Pnode, std.ListHead* _Plist)
    {
        *(std.ListNode**)self = _Pnode;
        return self;
    }

    internal static unsafe std.MapBaseAlt* InitMapBase(std.MapBaseAlt* self, std.ListNode* _Pnode, std.ListHead* _Plist)
    {
        *(std.ListNode**)self = _Pnode;
        return self;
    }

    internal static unsafe std.ListHead* AsListHeadFromAllocBaseAlt(std.ListAllocBase* self)
    {
        return ((std.ListHead*)(self));
    }

    internal static unsafe std.SetAllocator* AsSetAllocatorFromAllocBase(std.ListAllocBase* self)
    {
        return ((std.SetAllocator*)(self));
    }

    /// <summary>
    /// Frees one 32-byte list node; the container argument is not read.
    /// </summary>
    internal static unsafe void DeallocateListNode(std.ListAllocBase* self, std.ListNode* _Pnode)
    {
        delete(((void*)(_Pnode)), 32);
    }

    internal static unsafe std.NodeValue* AsSetIteratorFromBase(std.AllocatorHolder* self)
    {
        return ((std.NodeValue*)(self));
    }

    internal static unsafe std.NodeValue* AsSetIteratorFromBaseAlt(std.AllocatorHolder* self)
    {
        return ((std.NodeValue*)(self));
    }

    internal static unsafe std.Allocator* AsSetHeaderFromBase(std.AllocatorHolder* self)
    {
        return ((std.Allocator*)(self));
    }

    internal static unsafe void NoOpSetBase(std.AllocatorHolder* self)
    {
    }

    /// <summary>
    /// Hands the record range and the container, viewed as its allocator, to ahyx.
    /// </summary>
    internal static unsafe void DestroySetRange(std.ListBase2* self, boost.ItemPtr* _First, boost.ItemPtr* _Last)
    {
        ahyx(_First, _Last, ((std.Allocator*)(self)));
    }

    internal static unsafe std.ListHead* AsListHeadFromSetNodeAlt(std.SetNode* self)
    {
        return ((std.ListHead*)(self));
    }

    internal static unsafe std.SetAllocator* AsSetAllocatorFromSetNode(std.SetNode* self)
    {
        return ((std.SetAllocator*)(self));
    }

    internal static unsafe std.MapNode* InitMapNode(std.MapNode* self, std.ListNode* _Pnode, std.ListHead* _Plist)
    {
        *(std.ListNode**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Obtains the node from ahyb with both extra arguments null.
    /// </summary>
    internal static unsafe std.ListNode* GetListHead(std.ListAllocBase* self)
    {
        return ahyb(self, null, null);
    }

    internal static unsafe std.NodeValue* AsSetIteratorFromPart(std.AllocatorWrapper* self)
    {
        return ((std.NodeValue*)(self));
    }

    internal static unsafe std.NodeValue* AsSetIteratorFromPartAlt(std.AllocatorWrapper* self)
    {
        return ((std.NodeValue*)(self));
    }

    internal static unsafe std.Allocator* AsSetHeaderFromPart(std.AllocatorWrapper* self)
    {
        return ((std.Allocator*)(self));
    }

    /// <summary>
    /// Allocates raw storage for _Count list nodes of 32 bytes each, with the same overflow clamp
    /// and size routing as AllocateNodes.
    /// </summary>
    internal static unsafe std.ListNode* AllocateListNodes(std.SetAllocator* self, ulong _Count)
    {
        ulong _Size = (_Count * 32);
        // 576460752303423487 is ulong.MaxValue / 32 rounded down, so larger counts would wrap the
        // multiplication. For example, 128 nodes need exactly 4096 bytes and go to ykt, while 100
        // nodes need 3200 bytes and go to @new.
        if ((576460752303423487 < _Count))
        {
            _Size = ulong.MaxValue;
        }

        void* _Ptr;
        if ((_Size >= 4096))
        {
            _Ptr = ykt(_Size);
        }
        else if ((_Size != 0))
        {
            _Ptr = ((void*)(@new(_Size)));
        }
        else
        {
            // A zero count returns null without allocating.
            _Ptr = null;
        }

        return ((std.ListNode*)(_Ptr));
    }

    internal static unsafe boost.KeySetPtr* GetKeySetFromVectorPtr(std.VectorIteratorPtr* _It)
    {
        return *(boost.KeySetPtr**)_It;
    }

    internal static unsafe std.ListHead* IdentityListHead(std.ListHead* _Val)
    {
        return _Val;
    }

    internal static unsafe std.VectorValue* IdentityVectorValue(std.VectorValue* _Val)
    {
        return _Val;
    }

    internal static unsafe std.VectorValue* IdentityVectorValueAlt(std.VectorValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the shared pointers in the given range to _Dest via aghm, using the vector as the
    /// allocator, and returns aghm's result.
    /// </summary>
    internal static unsafe boost.KeySetPtr* CopyKeySetRange(std.KeySetVector* self, boost.KeySetPtr* _First, boost.KeySetPtr* _Last, boost.KeySetPtr* _Dest)
    {
        return aghm(_First, _Last, _Dest, ((std.VectorAllocator*)(self)));
    }

    internal static unsafe boost.CollectionPtr* IdentityCollectionPtr(boost.CollectionPtr* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees one 32-byte list node, matching AllocateListNodes; the allocator argument is not read.
    /// </summary>
    internal static unsafe void DeallocateListNodeAlloc(std.SetAllocator* _Al, std.ListNode* _Ptr)
    {
        delete(((void*)(_Ptr)), 32);
    }

    internal static unsafe std.ListHead* IdentityListHeadAlt(std.ListHead* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ListNode** IdentityListNodePtr(std.ListNode** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the node pointer value into the slot; the old value is overwritten without being
    /// released.
    /// </summary>
    internal static unsafe void AssignListNodePtr(std.SetAllocator* _Unused, std.ListNode** _Ptr, std.ListNode** _Ty)
    {
        *_Ptr = *_Ty;
    }

    internal static unsafe std.SetAllocator* IdentitySetAllocator(std.SetAllocator* self)
    {
        return self;
    }

    internal static unsafe boost.KeySetPtr* GetKeySetFromVectorPtrAlt(std.VectorIteratorPtr* self)
    {
        return *(boost.KeySetPtr**)self;
    }

    /// <summary>
    /// Stores the element pointer in result; the holder itself is not read.
    /// </summary>
    internal static unsafe std.VectorIteratorPtr* StoreKeySetInVectorPtr(std.Holder* self, std.VectorIteratorPtr* result, boost.KeySetPtr* _Ptr)
    {
        *(boost.KeySetPtr**)result = _Ptr;
        return result;
    }

    internal static unsafe std.VectorAllocator* IdentityVectorAllocatorAlt(std.VectorAllocator* self)
    {
        return self;
    }

    internal static unsafe std.Allocator* IdentitySetHeader(std.Allocator* self)
    {
        return self;
    }

    /// <summary>
    /// Reports ulong.MaxValue / 32 = 576460752303423487, the largest list-node count whose byte
    /// size fits in a ulong. AllocateListNodes checks the same limit.
    /// </summary>
    internal static unsafe ulong MaxSizeListAllocator(std.ListAllocator* self)
    {
        return 576460752303423487;
    }

    internal static unsafe ulong MaxSizeSetAllocator(std.SetAllocator* _Param_0)
    {
        return 576460752303423487;
    }

    internal static unsafe std.SetAllocator* AsSetAllocatorFromAllocBase2(std.ListAllocBase* self)
    {
        return ((std.SetAllocator*)(self));
    }

    internal static unsafe std.SetAllocator* AsSetAllocatorFromSetNodeAlt(std.SetNode* self)
    {
        return ((std.SetAllocator*)(self));
    }

    internal static unsafe void NoOpVectorRange(std.VectorIteratorPtr* _First, std.VectorIteratorPtr* _Last)
    {
    }

    internal static unsafe boost.CollectionPtr* IdentityCollectionPtrAlt(boost.CollectionPtr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.VectorAllocator* IdentityVectorAllocatorThird(std.VectorAllocator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void NoOpListNodePtr(std.SetAllocator* _Unused, std.ListNode** _Ptr)
    {
    }

    internal static unsafe std.ListNode** IdentityListNodePtrAlt(std.ListNode** _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromCollectionPtr(boost.detail.sp_any_pointer* self, boost.CollectionPtr* _Other)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromKeySetCollection(boost.detail.sp_any_pointer* self, crypto.CKeySetCollection* _Other)
    {
        return self;
    }

    internal static unsafe void NoOpVectorTriple(std.VectorIteratorPtr* _First_arg, std.VectorIteratorPtr* _Last_arg, std.ComparatorTag _Pred_arg)
    {
    }

    internal static unsafe boost.ItemPtr* IdentityKeySetRecordPtr(boost.ItemPtr* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void* GetNullPointerF(boost.detail.PointerTraitsF* self)
    {
        return null;
    }

    internal static unsafe void* GetNullPointerFByType(boost.detail.PointerTraitsF* self, type_info* _Typ)
    {
        return null;
    }

    /// <summary>
    /// Null is skipped. Otherwise ahxf empties the collection's vector before the 24-byte
    /// collection block is freed.
    /// </summary>
    internal static unsafe void DestroyKeySetCollection(crypto.CKeySetCollection* x)
    {
        if ((x != null))
        {
            ahxf(((std.KeySetVector*)(x)));
            delete(((void*)(x)), 24);
        }
    }

    /// <summary>
    /// ahxf always runs on the vector, and bit 0 of _Flags decides whether the 24-byte block is
    /// also released.
    /// </summary>
    internal static unsafe void* ScalarDeleteKeySetCollection(crypto.CKeySetCollection* self, uint _Flags)
    {
        ahxf(((std.KeySetVector*)(self)));
        if (((_Flags & 1) != 0))
        {
            delete(((void*)(self)), 24);
        }

        return ((void*)(self));
    }

    /// <summary>
    /// Runs the same vector cleanup as the destroy helpers but leaves the collection's own memory
    /// in place.
    /// </summary>
    internal static unsafe void ClearKeySetCollection(crypto.CKeySetCollection* self)
    {
        ahxf(((std.KeySetVector*)(self)));
    }

    internal static unsafe boost.KeySetPtr** IdentityKeySetPtrPtr(boost.KeySetPtr** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reads only the first byte of the policy; any nonzero value counts as enabled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCryptoPolicyEnabled(io.block.CCryptoPolicy* self)
    {
        return *(byte*)self != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBhiNotNull(boost.BhiPtr* self)
    {
        int _Result;
        if ((*(long*)self == 0L))
        {
            _Result = 0;
        }
        else
        {
            _Result = 1;
        }

        return _Result != 0;
    }

    internal static unsafe void ClearRawKeySetId(crypto.SRawKeySetId* self)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool RawKeySetIdEquals(crypto.SRawKeySetId* self, crypto.SRawKeySetId* comperand)
    {
        // Same equality test as KeySetIdEquals, taken directly on the raw form.
        return aibs(self, comperand);
    }

    /// <summary>
    /// Returns the control block's first word reinterpreted as a byte pointer.
    /// </summary>
    internal static unsafe sbyte* GetControlBlockPointer(std.ControlBlock* self)
    {
        return *(sbyte**)self;
    }

    /// <summary>
    /// The enum's default value, numerically 0, counts as the null algorithm.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullAlgorithm(crypto.ECryptAlgs alg)
    {
        return default(crypto.ECryptAlgs) == alg;
    }

    /// <summary>
    /// Compares the operands by their first 8-byte word only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualOperand(std.EqualityOperand* self, std.EqualityOperand* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Copies only the first word of the comparison operand into result.
    /// </summary>
    internal static unsafe std.EqualityOperand* CopyComparisonOperand(std.ComparisonOperand* self, std.EqualityOperand* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// Compares the pairs by their first 8-byte word only; later fields do not affect the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualOperandPair(std.OperandPair* self, std.OperandPair* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }
}
