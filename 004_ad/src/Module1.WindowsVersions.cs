/*
 * Provides raw-pointer helpers over native object layouts, plus a routine that packs the running
 * Windows version into one integer code. Most pointer helpers treat a handle as its first 8-byte
 * pointer slot. They read, write, clear or compare that slot, or pass the handle to a release
 * routine and then free a fixed-size block. The tree-node helpers assume 40-byte nodes with the
 * stored value 28 bytes in. GetWindowsVersionCode queries major, minor, build, workstation flag
 * and product type on every call and maps them to a code. The Is* predicates test that code or the
 * product type against fixed values, and each GetVersionCode* method returns one of the codes by
 * itself.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.CompilerServices;

internal partial class Module1
{
    /// <summary>
    /// Returns null whatever type_info is passed, so a typed lookup through this holder never
    /// yields a pointer; the Typed and untyped GetNullPtr* methods further down behave the same
    /// way.
    /// </summary>
    internal unsafe static void* GetNullTypeInfo(boost.detail.NullPtrHolder* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Null-tolerant disposal: a non-null reader is first emptied by ReleaseLogReader and then its
    /// 80-byte block is freed; a null pointer does nothing at all.
    /// </summary>
    internal unsafe static void DestroyLogReader(perf.CPerfLogReader* x)
    {
        if (x != null)
        {
            ReleaseLogReader(x);
            delete(x, 80uL);
        }
    }

    /// <summary>
    /// ReleaseLogReader always runs, but the 80-byte block is freed only when bit 0 of flags is
    /// set: flags 1 releases and frees, flags 0 only releases. Unlike DestroyLogReader there is no
    /// null check, so self must be valid. The returned self no longer points to live memory after a
    /// freeing call.
    /// </summary>
    internal unsafe static void* DestroyLogReaderFlags(perf.CPerfLogReader* self, uint flags)
    {
        ReleaseLogReader(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 80uL);
        }
        return self;
    }

    /// <summary>
    /// Reads the holder's first 8-byte slot as a byte-string pointer; self itself is not checked
    /// for null.
    /// </summary>
    internal unsafe static sbyte* ReadPointerValue(std.ValueHolder* self)
    {
        return *(sbyte**)self;
    }

    internal unsafe static std._Facet_base** ForwardFacetPtr(std._Facet_base** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the 8-byte facet pointer from source into self's first slot. The tag argument is
    /// unused and only selects this overload. Source keeps its value, so both then hold the same
    /// pointer.
    /// </summary>
    internal unsafe static std.PtrHandleA* AssignFacetFromPtr(std.PtrHandleA* self, std._Zero_then_variadic_args_t _Zero_then_variadic_args, std._Facet_base** source)
    {
        *(long*)self = *(long*)source;
        return self;
    }

    /// <summary>
    /// Stores _Ptr in the first slot without freeing whatever was there before.
    /// </summary>
    internal unsafe static std.PtrHandleB* InitNodeHandle(std.PtrHandleB* self, std._Facet_base* _Ptr)
    {
        *(std._Facet_base**)self = _Ptr;
        return self;
    }

    internal unsafe static std.OwnedPtr* InitOwnedHandle(std.OwnedPtr* self, std._Facet_base* _Ptr)
    {
        *(std._Facet_base**)self = _Ptr;
        return self;
    }

    /// <summary>
    /// The handle's first slot is the facet slot, so a cast of the handle address is all that is
    /// needed; nothing is copied.
    /// </summary>
    internal unsafe static std.FacetSlot* CastToSlotFromA(std.PtrHandleA* self)
    {
        return (std.FacetSlot*)self;
    }

    internal unsafe static std.FacetSlot* CastToSlotFromNode(std.PtrHandleB* self)
    {
        return (std.FacetSlot*)self;
    }

    internal unsafe static std._Facet_base** CastToFacetPtrFromA(std.PtrHandleA* self)
    {
        return (std._Facet_base**)self;
    }

    internal unsafe static std._Facet_base** CastToFacetPtrFromNode(std.PtrHandleB* self)
    {
        return (std._Facet_base**)self;
    }

    /// <summary>
    /// Reads without clearing, so ownership stays with self, unlike MoveOutOwnedHandle.
    /// </summary>
    internal unsafe static std._Facet_base* ReadOwnedHandle(std.OwnedPtr* self)
    {
        return *(std._Facet_base**)self;
    }

    internal unsafe static std._Facet_base** CastToFacetPtrFromA2(std.PtrHandleA* self)
    {
        return (std._Facet_base**)self;
    }

    internal unsafe static std._Facet_base** CastToFacetPtrFromNode2(std.PtrHandleB* self)
    {
        return (std._Facet_base**)self;
    }

    /// <summary>
    /// Reads the pointer and then zeroes the slot, so self afterwards holds null and the caller
    /// owns the result. A second call on the same handle returns null.
    /// </summary>
    internal unsafe static std._Facet_base* MoveOutOwnedHandle(std.OwnedPtr* self)
    {
        std._Facet_base* ptr = *(std._Facet_base**)self;
        *(long*)self = 0L;
        return ptr;
    }

    internal unsafe static void RegisterAtExit2()
    {
        // Hands AtExitHandler to _atexit_m for registration.
        _atexit_m(&AtExitHandler);
    }

    internal unsafe static char* ReadCharPtr(std.CharHolder* self)
    {
        return *(char**)self;
    }

    internal unsafe static char* IdentityCharPtr(char* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Equality compares only the 8-byte node pointers stored in the two handles. The init methods
    /// never store the list pointer, so two iterators on the same node compare equal regardless of
    /// list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ComparePtrEqual(std.IterHandle* self, std.IterHandle* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal unsafe static std.IterNodeRef* CopyPtrValue(std.NodeAllocator2* self, std.IterNodeRef* result)
    {
        *(long*)result = *(long*)self;
        return result;
    }

    /// <summary>
    /// A node's value sits 28 bytes into the node: a node at 0x1000 gives 0x101C. A zeroed handle
    /// is not checked and yields address 28.
    /// </summary>
    internal unsafe static std.NodeValueRef* GetNodeValueField(std.IterNodeRef* self)
    {
        return (std.NodeValueRef*)(*(long*)self + 28L);
    }

    /// <summary>
    /// Only _Pnode is stored; _Plist is accepted but ignored.
    /// </summary>
    internal unsafe static std.IterNodeRef* InitIteratorNode(std.IterNodeRef* self, std.TreeNode2* _Pnode, std.NodeListHead* _Plist)
    {
        *(std.TreeNode2**)self = _Pnode;
        return self;
    }

    internal unsafe static std.NodeListHead* CastToListFromC(std.ListOwner* self)
    {
        return (std.NodeListHead*)self;
    }

    internal unsafe static std.ListIterator3* CastToIterFromC(std.ListOwner* self)
    {
        return (std.ListIterator3*)self;
    }

    internal unsafe static void ReleaseNodeList(std.ListOwner* self)
    {
        // Frees the node held in self's first slot through FreeNode (a 40-byte block). The slot is
        // not cleared, so it dangles until ResetListHead overwrites it.
        FreeNode((std.NodeAllocatorB*)self, *(std.TreeNode2**)self);
    }

    internal unsafe static std.InsertResult* InsertAtKey(std.NodeAllocator2* self, std.InsertResult* result, uint* _Keyval)
    {
        // EmplaceKey fills result in place; the same buffer is returned so the caller can use it
        // directly.
        EmplaceKey(self, result, _Keyval);
        return result;
    }

    internal unsafe static std.IterNodeRef* InsertNodeByKey(std.NodeAllocator2* self, std.IterNodeRef* result, uint* _Keyval)
    {
        *(std.TreeNode2**)result = FindOrInsertNode(self, _Keyval);
        return result;
    }

    /// <summary>
    /// Compares keys as unsigned 32-bit values; self is unused. Equal keys give false in both
    /// directions, so the ordering is strict.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LessThanPtrs(std.ListIterator3* self, uint* _Left, uint* _Right)
    {
        return *_Left < *_Right;
    }

    internal unsafe static std.NodeValueRef* IdentityPtrValue(std.NodeValueRef* _Val)
    {
        return _Val;
    }

    internal unsafe static std.ListHead3* CastToHandleFromG(std.ListHandle* self)
    {
        return (std.ListHead3*)self;
    }

    internal unsafe static std.ListIterator3* CastToIterFromG(std.ListHandle* self)
    {
        return (std.ListIterator3*)self;
    }

    internal unsafe static std.NodeListHead* CastToListFromH(std.ListHead3* self)
    {
        return (std.NodeListHead*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ComparePtrNotEqual(std.IterHandle* self, std.IterHandle* _Right)
    {
        // Inverse of ComparePtrEqual: it also looks only at the stored node pointer.
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Same as InitIteratorNode: the list pointer is dropped.
    /// </summary>
    internal unsafe static std.IterHandle* InitIteratorFromNode(std.IterHandle* self, std.TreeNode2* _Pnode, std.NodeListHead* _Plist)
    {
        *(std.TreeNode2**)self = _Pnode;
        return self;
    }

    internal unsafe static std.NodeValueRef* GetNodeValueFieldB(std.IterNodeRef* self)
    {
        return (std.NodeValueRef*)(*(long*)self + 28L);
    }

    internal unsafe static void ReleaseNodeFrom(std.ListOwner* self, std.TreeNode2* _Pnode)
    {
        // Frees exactly the given node; the list head in self is neither read nor updated.
        FreeNode((std.NodeAllocatorB*)self, _Pnode);
    }

    /// <summary>
    /// The key is stored directly at the value address (node offset 28), so the value pointer
    /// doubles as a uint pointer.
    /// </summary>
    internal unsafe static uint* CastToUintPtr(std.NodeAllocator2* self, std.NodeValueRef* _Val)
    {
        return (uint*)_Val;
    }

    internal unsafe static std.NodeIterBase* InitNodeBuffer(std.NodeIterBase* self, std.TreeNode2* _Pnode, std.NodeListHead* _Plist)
    {
        *(std.TreeNode2**)self = _Pnode;
        return self;
    }

    internal unsafe static std.IterHandle* ResetNodeHandle(std.IterHandle* self)
    {
        // Resets through ResetIterBase on the same memory, viewing the handle as the shared
        // node-pointer base.
        ResetIterBase((std.NodeIterBase*)self);
        return self;
    }

    internal unsafe static std.NodeValueRef* GetNodeValueFieldC(std.IterHandle* self)
    {
        return (std.NodeValueRef*)(*(long*)self + 28L);
    }

    /// <summary>
    /// Dereferences the node pointer held in self and returns the address of that node's slot at
    /// offset 16. GetNodeHeadPtr and GetNodeSizePtr give offsets 0 and 8 of the same node. A zero
    /// slot yields 16, not null.
    /// </summary>
    internal unsafe static std.TreeNode2** GetNodeNextPtr(std.NodeListHead* self)
    {
        return (std.TreeNode2**)(*(long*)self + 16L);
    }

    internal unsafe static std.TreeNode2** GetNodeHeadPtr(std.NodeListHead* self)
    {
        return (std.TreeNode2**)(*(long*)self);
    }

    internal unsafe static std.TreeNode2** GetNodeSizePtr(std.NodeListHead* self)
    {
        return (std.TreeNode2**)(*(long*)self + 8L);
    }

    internal unsafe static std.NodeAllocatorB* CastToJHandleFromC(std.ListOwner* self)
    {
        return (std.NodeAllocatorB*)self;
    }

    /// <summary>
    /// Replaces the first slot with a new head node from AllocateHeadNode. The previous pointer is
    /// not freed here, so ReleaseNodeList has to run first or that node is lost.
    /// </summary>
    internal unsafe static void ResetListHead(std.ListOwner* self)
    {
        *(std.TreeNode2**)self = AllocateHeadNode(self);
    }

    internal unsafe static std.NodeAllocatorB* CastToJFromH(std.ListHead3* self)
    {
        return (std.NodeAllocatorB*)self;
    }

    internal unsafe static std.TreeNode2* AllocateNodes(std.NodeAllocatorB* self, ulong _Count)
    {
        ulong size = _Count * 40uL;
        void* memory;
        // 461168601842738790 is the largest count whose product with 40 still fits in 64 bits
        // (2^64 / 40 is about 461168601842738790.4). Past it the multiplication wraps, so size is
        // forced to ulong.MaxValue and that value is passed on instead of the wrapped product.
        if (461168601842738790uL < _Count)
        {
            size = ulong.MaxValue;
            memory = AllocateLargeBlock(size);
        }
        else if (size >= 4096uL)
        {
            // The threshold is inclusive: exactly 4096 bytes also goes here, while 102 nodes (4080
            // bytes) go to @new.
            memory = AllocateLargeBlock(size);
        }
        else if (size != 0uL)
        {
            memory = @new(size);
        }
        else
        {
            // A zero count returns null without calling either allocator.
            memory = null;
        }
        return (std.TreeNode2*)memory;
    }

    internal unsafe static std.NodeListHead* IdentityIterPtr(std.NodeListHead* _Val)
    {
        return _Val;
    }

    internal unsafe static std.KeyedInsertResult* InsertAtKeyBuffer(std.KeyedAllocator* self, std.KeyedInsertResult* result, uint* _Keyval)
    {
        // Keyed variant of InsertAtKey: EmplaceKeyBuffer writes into result, which is returned.
        EmplaceKeyBuffer(self, result, _Keyval);
        return result;
    }

    internal unsafe static std.NodeValueRef* IdentityNodeValue(std.NodeValueRef* _Val)
    {
        return _Val;
    }

    internal unsafe static void FreeNode(std.NodeAllocatorB* _Al, std.TreeNode2* _Ptr)
    {
        // The allocator argument is ignored; the pointer is released with a size of 40, one node's
        // worth, whatever count it came from.
        delete(_Ptr, 40uL);
    }

    internal unsafe static uint* CastToUintFromNode(std.NodeValueRef* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// Node values are plain uints, so there is nothing to destroy.
    /// </summary>
    internal unsafe static void NoOpDestroy(std.NodeAllocatorB* allocator, std.NodeValueRef* _Ptr)
    {
    }

    internal unsafe static std.TreeNode2** IdentityNodeSlot(std.TreeNode2** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the 8-byte node pointer from value into _Ptr; the allocator is unused.
    /// </summary>
    internal unsafe static void CopyNodeSlot(std.NodeAllocatorB* allocator, std.TreeNode2** _Ptr, std.TreeNode2** value)
    {
        *(long*)_Ptr = *(long*)value;
    }

    internal unsafe static std.NodeListHead* CastToIterFromC2(std.ListOwner* self)
    {
        return (std.NodeListHead*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool LessThanNodeFields(std.NodeAllocator2* self, uint* _Left, uint* _Right)
    {
        // Same strict unsigned comparison as LessThanPtrs, reached through the allocator type.
        return *_Left < *_Right;
    }

    internal unsafe static std.ListHead3* CastToHandleFromG2(std.ListHandle* self)
    {
        return (std.ListHead3*)self;
    }

    internal unsafe static std.NodeListHead* CastToIterFromH2(std.ListHead3* self)
    {
        return (std.NodeListHead*)self;
    }

    internal unsafe static std.ListIterator3* CastToNodeFromC(std.ListOwner* self)
    {
        return (std.ListIterator3*)self;
    }

    internal unsafe static std.ListIterator3* CastToNodeFromG(std.ListHandle* self)
    {
        return (std.ListIterator3*)self;
    }

    /// <summary>
    /// Slots hold raw node pointers, so destruction needs no work.
    /// </summary>
    internal unsafe static void NoOpDestroyNodeSlot(std.NodeAllocatorB* allocator, std.TreeNode2** _Ptr)
    {
    }

    internal unsafe static std.ListIterator3* IdentityNodeArg(std.ListIterator3* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.TreeNode2** IdentityNodeSlotArg(std.TreeNode2** _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.IterNodeRef* ResetIterNode(std.IterNodeRef* self)
    {
        // Uses ResetIterBase, while ResetIterNodeB and ResetHandleNode call ResetIterBaseB; the
        // two are separate routines.
        ResetIterBase((std.NodeIterBase*)self);
        return self;
    }

    internal unsafe static std.NodeAllocatorB* IdentityAllocator(std.NodeAllocatorB* self)
    {
        return self;
    }

    internal unsafe static std.NodeListHead* IdentityListHead(std.NodeListHead* _Val)
    {
        return _Val;
    }

    internal unsafe static uint* IdentityUintArg(uint* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.NodeBufferRef* AssignUintPtrFromStore(std.NodeBufferRef* self, uint* value)
    {
        *(uint**)self = value;
        return self;
    }

    internal unsafe static std.IterNodeRef* IdentityIterArg(std.IterNodeRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.IterHandle* IdentityHandleArg(std.IterHandle* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.NodeBufferRef* AssignFromThisArg(std.NodeBufferRef* self, uint* _This_arg)
    {
        *(uint**)self = _This_arg;
        return self;
    }

    internal unsafe static std.NodeBufferRef* IdentityBroArg(std.NodeBufferRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.IterNodeRef* IdentityIterArg2(std.IterNodeRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.IterHandle* ResetHandleNode(std.IterHandle* self)
    {
        // Resets through ResetIterBaseB on the shared base view of the handle.
        ResetIterBaseB((std.NodeIterBase*)self);
        return self;
    }

    internal unsafe static std.IterHandle* ZeroPtrValue(std.IterHandle* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static void ReleaseNodeFrom2(std.ListOwner* self, std.TreeNode2* _Pnode)
    {
        // Same as ReleaseNodeFrom: frees a single 40-byte node.
        FreeNode((std.NodeAllocatorB*)self, _Pnode);
    }

    internal unsafe static void FreeNodeFromStore(std.NodeAllocator2* self, std.TreeNode2* _Newnode)
    {
        // Frees a node created during insertion through the common FreeNode path.
        FreeNode((std.NodeAllocatorB*)self, _Newnode);
    }

    internal unsafe static std.NodeIterBase* ZeroNodeBuffer(std.NodeIterBase* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static std.NodeBufferRef* AssignUintPtrExact(std.NodeBufferRef* self, std._Exact_args_t _Exact_args, uint* _This_arg)
    {
        *(uint**)self = _This_arg;
        return self;
    }

    internal unsafe static std.NodeValueRef* IdentityBqzArg(std.NodeValueRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static std.IterNodeRef* ResetIterNodeB(std.IterNodeRef* self)
    {
        // Variant of ResetIterNode that calls ResetIterBaseB instead.
        ResetIterBaseB((std.NodeIterBase*)self);
        return self;
    }

    internal unsafe static ulong GetMaxSizeA(std.NodeAllocator2* self)
    {
        // Same limit AllocateNodes checks, so any count up to it multiplies by 40 without
        // wrapping.
        return 461168601842738790L;
    }

    internal unsafe static ulong GetMaxSizeB(std.NodeAllocatorB* allocator)
    {
        // Same bound as GetMaxSizeA; the allocator argument is unused.
        return 461168601842738790L;
    }

    internal unsafe static std.NodeAllocatorB* CastToJFromC2(std.ListOwner* self)
    {
        return (std.NodeAllocatorB*)self;
    }

    internal unsafe static std.NodeAllocatorB* CastToJFromH2(std.ListHead3* self)
    {
        return (std.NodeAllocatorB*)self;
    }

    internal unsafe static std.UintRef* AssignUintPtrFromArg(std.UintRef* self, uint* _Arg)
    {
        *(uint**)self = _Arg;
        return self;
    }

    internal unsafe static std.TreeNode2* GetNodeFromStore(std.NodeAllocator2* self, std.TreeNode2* _Node, std.NodeValueRef* value)
    {
        // Returns _Node unchanged; value is neither read nor written into it.
        return _Node;
    }

    internal unsafe static std.NodeBufferRef* IdentityBroArg2(std.NodeBufferRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static uint* ReadUintFromTuple(std.NodeBufferRef* tuple)
    {
        // Reads the tuple's first slot back as the uint pointer stored by the Assign* methods.
        return *(uint**)tuple;
    }

    internal unsafe static std.HandleNative* CastToHnFromCreds(win.CCredentials* self)
    {
        // Reinterprets the credentials object itself as a handle; nothing is read.
        return (std.HandleNative*)self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBmb(boost.detail.sp_any_pointer* self, boost.BmbPtr* ptr)
    {
        // Returns self unchanged; ptr is not recorded, so this and the other IdentitySpAny*
        // methods leave self exactly as passed.
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithCreds(boost.detail.sp_any_pointer* self, win.CCredentials* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBrq(boost.detail.NullPtrHolderA* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBrqTyped(boost.detail.NullPtrHolderA* self, type_info* typeInfo)
    {
        return null;
    }

    internal unsafe static byte** CastToBytePtrPtr(netapi.UseInfoRef* self)
    {
        // The ref's first slot is the buffer pointer, so the ref address serves as a byte**
        // out-parameter.
        return (byte**)self;
    }

    internal unsafe static _USE_INFO_2* ReadUseInfo2Ptr(netapi.UseInfoRef* self)
    {
        // Reads the stored buffer pointer as a _USE_INFO_2 record; it is null until something
        // fills the slot.
        return *(_USE_INFO_2**)self;
    }

    /// <summary>
    /// NetApiBufferFree runs only for a non-null buffer. The slot is not cleared afterward, so the
    /// same handle must not reach this again unless ZeroNetApiHandle runs in between.
    /// </summary>
    internal unsafe static void FreeNetApiBuffer(netapi.UseInfoRef* self)
    {
        void* buffer = *(void**)self;
        if (buffer != null)
        {
            NetApiBufferFree(buffer);
        }
    }

    internal unsafe static netapi.UseInfoRef* ZeroNetApiHandle(netapi.UseInfoRef* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static win.CCredentials* ReadCredentialsPtr(boost.BmbPtr* self)
    {
        // Reads the credentials pointer from the ref's first slot.
        return *(win.CCredentials**)self;
    }

    internal unsafe static _USE_INFO_2* ReadUseInfo2PtrB(netapi.UseInfoRef* self)
    {
        return *(_USE_INFO_2**)self;
    }

    internal unsafe static io.io_dev_t* ReadIoDevPtr(boost.DevRef* self)
    {
        return *(io.io_dev_t**)self;
    }

    internal unsafe static void CloseIoRedirector(io.RedirectorRef* self)
    {
        // The ref's own memory is passed as the redirector object; nothing is dereferenced first.
        CloseRedirectorDevice((io.io_dev_redirector_t*)self);
    }

    internal unsafe static io.io_dev_t* ReadIoDevPtrB(boost.DevRef* self)
    {
        return *(io.io_dev_t**)self;
    }

    /// <summary>
    /// Same pattern as DestroyLogReaderFlags with a 40-byte block: ReleaseIoBrt always runs, and
    /// freeing needs bit 0 of flags.
    /// </summary>
    internal unsafe static void* DestroyIoBrt(io.IoBrtHandle* self, uint flags)
    {
        ReleaseIoBrt(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 40uL);
        }
        return self;
    }

    /// <summary>
    /// Same as DestroyIoBrt but calls ReleaseIoBrv before the optional 40-byte free.
    /// </summary>
    internal unsafe static void* DestroyIoBrv(io.IoBrvHandle* self, uint flags)
    {
        ReleaseIoBrv(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 40uL);
        }
        return self;
    }

    /// <summary>
    /// True only when the first 8-byte slot is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullBrw(boost.NullableRefA* self)
    {
        return *(long*)self == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNullBru(boost.NullableRefB* self)
    {
        // Same zero-slot test for the other nullable ref type.
        return *(long*)self == 0L;
    }

    /// <summary>
    /// Has no effect when called.
    /// </summary>
    internal static void DoNothing()
    {
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithAys(boost.detail.sp_any_pointer* self, boost.DevRef* ptr)
    {
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBufIo(boost.detail.sp_any_pointer* self, io.buffered_io_dev_t* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBrz(boost.detail.NullPtrHolderB* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBrzTyped(boost.detail.NullPtrHolderB* self, type_info* typeInfo)
    {
        return null;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBrx(boost.detail.sp_any_pointer* self, io.BufIoRefA* ptr)
    {
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBry(boost.detail.sp_any_pointer* self, io.BufIoRefB* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBsa(boost.detail.NullPtrHolderC* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBsaTyped(boost.detail.NullPtrHolderC* self, type_info* typeInfo)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBsb(boost.detail.NullPtrHolderD* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBsbTyped(boost.detail.NullPtrHolderD* self, type_info* typeInfo)
    {
        return null;
    }

    internal unsafe static cnt.CntObject* ReadCntAttPtr(boost.CntRef* self)
    {
        return *(cnt.CntObject**)self;
    }

    internal unsafe static sbyte* ReadStdSbytePtr(std.StdHandle* self)
    {
        return *(sbyte**)self;
    }

    internal unsafe static void DestroyStdAtu(std.StdHandle* self)
    {
        // Delegates to TidyStdHandle, which ReleaseCntAtt and the CntAtt destroy methods also use.
        TidyStdHandle(self);
    }

    internal unsafe static crypto.CryptoRef* IdentityCryptoAtw(crypto.CryptoRef* self)
    {
        return self;
    }

    internal unsafe static sbyte* CopyCharsFromAtu(std.StdHandle* self, sbyte* _Dest, ulong _Count)
    {
        // Reinterprets self as a CryptoRef and lets CopyCharsTo copy _Count chars into _Dest; its
        // return value is passed back unchanged.
        return CopyCharsTo(_Dest, _Count, (crypto.CryptoRef*)self);
    }

    internal unsafe static crypto.CryptoRef* IdentityCryptoAtw2(crypto.CryptoRef* _Arg)
    {
        return _Arg;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBnx(boost.detail.sp_any_pointer* self, boost.CntRef* ptr)
    {
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithAtt(boost.detail.sp_any_pointer* self, cnt.CntObject* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBse(boost.detail.NullPtrHolderE* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBseTyped(boost.detail.NullPtrHolderE* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Null is ignored. Otherwise the object is tidied as a StdHandle and then its 24-byte block is
    /// freed; num keeps the original pointer for the delete.
    /// </summary>
    internal unsafe static void DestroyCntAtt(cnt.CntObject* x)
    {
        cnt.CntObject* num = x;
        if (x != null)
        {
            TidyStdHandle((std.StdHandle*)x);
            delete(num, 24uL);
        }
    }

    /// <summary>
    /// TidyStdHandle always runs; the 24-byte free happens only when bit 0 of flags is set, and
    /// self is returned either way.
    /// </summary>
    internal unsafe static void* DestroyCntAttFlags(cnt.CntObject* self, uint flags)
    {
        TidyStdHandle((std.StdHandle*)self);
        if ((flags & 1u) != 0)
        {
            delete(self, 24uL);
        }
        return self;
    }

    internal unsafe static void ReleaseCntAtt(cnt.CntObject* self)
    {
        // Tidies contents without freeing the object's memory.
        TidyStdHandle((std.StdHandle*)self);
    }

    internal unsafe static crypto.EKeyType ReadKeyType(crypto.CKey* self)
    {
        // The key type is the first field of the key object.
        return *(crypto.EKeyType*)self;
    }

    /// <summary>
    /// Reports true for any key without reading it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsKeyValid(crypto.CKey* self)
    {
        return true;
    }

    internal unsafe static cnt.CntObject* ReadCntAttPtrB(boost.CntRef* self)
    {
        return *(cnt.CntObject**)self;
    }

    internal unsafe static void ReleaseCntAttB(cnt.CntObject* self)
    {
        // Calls ReleaseStdHandle, a different routine from the TidyStdHandle used by
        // ReleaseCntAtt.
        ReleaseStdHandle((std.StdHandle*)self);
    }

    internal unsafe static sbyte* ReadStdSbytePtrB(std.StdHandle* self)
    {
        return *(sbyte**)self;
    }

    /// <summary>
    /// Exchanges the two pointers through a temporary; passing the same slot twice leaves it
    /// unchanged.
    /// </summary>
    internal unsafe static void SwapCntAttPtrs(cnt.CntObject** _Left, cnt.CntObject** _Right)
    {
        cnt.CntObject* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal unsafe static cnt.CntObject** IdentityCntAttPtrArg(cnt.CntObject** _Arg)
    {
        return _Arg;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBnw(boost.detail.sp_any_pointer* self, boost.CntRefB* ptr)
    {
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithCKey(boost.detail.sp_any_pointer* self, crypto.CKey* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBsg(boost.detail.NullPtrHolderF* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBsgTyped(boost.detail.NullPtrHolderF* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Null-tolerant: a non-null key is released and its 24-byte block freed.
    /// </summary>
    internal unsafe static void DestroyCKey(crypto.CKey* x)
    {
        if (x != null)
        {
            ReleaseKey(x);
            delete(x, 24uL);
        }
    }

    /// <summary>
    /// ReleaseKey always runs; the 24-byte free requires bit 0 of flags, and there is no null
    /// check.
    /// </summary>
    internal unsafe static void* DestroyCKeyFlags(crypto.CKey* self, uint flags)
    {
        ReleaseKey(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 24uL);
        }
        return self;
    }

    /// <summary>
    /// Maps OS version data to one int. For majors up to 6 the code is computed as major in the
    /// third byte, minor in the second and a workstation/other flag in the low byte. For major 10
    /// minor 0 it is looked up by build range. Anything unmatched falls to the closing checks.
    /// Paired results usually differ by 1, workstation first.
    /// </summary>
    internal unsafe static int GetWindowsVersionCode()
    {
        // All five OS queries run on every call before any branch, even when only major and minor
        // end up being used.
        int major = GetOsMajorVersion();
        int minor = GetOsMinorVersion();
        int build = GetOsBuildNumber();
        bool isWorkstation = IsWorkstation();
        int sku = GetOsProductType();
        // Gives (major*256+minor)*256 with a zero low byte: 5.1 gives (1280+1)*256 = 327936 and
        // 5.0 gives 327680. The byte casts keep each field within 0..255.
        if (major <= 5)
        {
            return ((int)((byte)major) * 256 + (int)((byte)minor)) * 256;
        }
        if (major == 6)
        {
            // Minor 4 does not follow the 6.x layout. It returns the same pair as the first
            // major-10 range: 655360 for a workstation, 655361 otherwise.
            if (minor == 4)
            {
                int serverFlag;
                if (isWorkstation)
                {
                    serverFlag = 0;
                }
                else
                {
                    serverFlag = 1;
                }
                return (int)((byte)serverFlag) + 655360;
            }
            int serverFlag2;
            if (isWorkstation)
            {
                serverFlag2 = 0;
            }
            else
            {
                serverFlag2 = 1;
            }
            int serverSuffix = serverFlag2;
            // 1536 is 6*256, so this is (6*256+minor)*256 + flag. For example, 6.1 on a
            // non-workstation gives 1537*256+1 = 393473.
            return (int)((byte)minor + 1536) * 256 + (int)((byte)serverSuffix);
        }
        else if (major == 10 && minor == 0)
        {
            // Product type 406 skips the build ranges: build 17784 gives 657922, build 20348 gives
            // 658434, and any other build gives 6513410, whatever the workstation flag.
            if (sku == 406)
            {
                if (build == 17784)
                {
                    return 657922;
                }
                if (build != 20348)
                {
                    return 6513410;
                }
                return 658434;
            }
            else
            {
                // Each test covers a span plus one exact build past its end, such as 9841..10166
                // and 10240. Builds between, like 10200, match no branch and fall through to the
                // closing checks.
                if ((build >= 9841 && build <= 10166) || build == 10240)
                {
                    if (isWorkstation)
                    {
                        return 655360;
                    }
                    return 655361;
                }
                else if ((build >= 10525 && build <= 10576) || build == 10586)
                {
                    if (isWorkstation)
                    {
                        return 655616;
                    }
                    return 655617;
                }
                else if ((build >= 11082 && build <= 14390) || build == 14393)
                {
                    if (isWorkstation)
                    {
                        return 655872;
                    }
                    return 655873;
                }
                else if ((build >= 14901 && build <= 15061) || build == 15063)
                {
                    if (isWorkstation)
                    {
                        return 656128;
                    }
                    return 656129;
                }
                else if ((build >= 16170 && build <= 16296) || build == 16299)
                {
                    if (isWorkstation)
                    {
                        return 656384;
                    }
                    return 656385;
                }
                else if ((build >= 16353 && build <= 17133) || build == 17134)
                {
                    if (isWorkstation)
                    {
                        return 656640;
                    }
                    return 656641;
                }
                else if ((build >= 17604 && build <= 17760) || build == 17763)
                {
                    if (isWorkstation)
                    {
                        return 656896;
                    }
                    return 656897;
                }
                else if ((build >= 18204 && build <= 18361) || build == 18362)
                {
                    if (isWorkstation)
                    {
                        return 657152;
                    }
                    return 657153;
                }
                else if (build == 18363)
                {
                    if (isWorkstation)
                    {
                        return 657408;
                    }
                    return 657409;
                }
                else if ((build >= 18836 && build <= 19040) || build == 19041)
                {
                    if (isWorkstation)
                    {
                        return 657664;
                    }
                    return 657665;
                }
                else if (build == 19042)
                {
                    if (isWorkstation)
                    {
                        return 657920;
                    }
                    return 657921;
                }
                else if (build == 19043)
                {
                    if (isWorkstation)
                    {
                        return 658176;
                    }
                    return 658177;
                }
                else if (build == 19044)
                {
                    // Build 19044 returns 658432 without consulting the workstation flag.
                    return 658432;
                }
                else
                {
                    // (uint)(build - 19536) <= 109 tests 19536..19645 in one comparison. A smaller
                    // build underflows to a huge unsigned value and fails. These builds reuse the
                    // 18836..19041 codes.
                    if ((uint)(build - 19536) <= 109u)
                    {
                        if (isWorkstation)
                        {
                            return 657664;
                        }
                        return 657665;
                    }
                    else if ((uint)(build - 20150) <= 86u)
                    {
                        // 20150..20236 (difference up to 86) reuse the codes returned for build
                        // 19042.
                        if (isWorkstation)
                        {
                            return 657920;
                        }
                        return 657921;
                    }
                    else if ((uint)(build - 20241) <= 38u)
                    {
                        // 20241..20279 reuse the codes returned for build 19043.
                        if (isWorkstation)
                        {
                            return 658176;
                        }
                        return 658177;
                    }
                    else if (build == 20348)
                    {
                        // Outside product type 406, build 20348 gives 658433, one less than the
                        // 658434 the 406 branch returns.
                        return 658433;
                    }
                    else
                    {
                        if ((uint)(build - 21286) <= 96u)
                        {
                            // 21286..21382 again give the 19043 pair; the test is written negated
                            // but yields the same workstation/other split.
                            if (!isWorkstation)
                            {
                                return 658177;
                            }
                            return 658176;
                        }
                    }
                }
            }
        }
        // Reached for majors 7 to 9 or above 10, for major 10 with a nonzero minor, and for 10.0
        // builds outside every range when the product type is not 406. Build 22000 always gives
        // 720896 here.
        if (build == 22000)
        {
            return 720896;
        }
        // Otherwise a workstation gets 6513408 and a non-workstation gets 6513409. The last return
        // needs product type 406 and gives 6513410, the same value the 406 branch uses for
        // unlisted builds.
        if (isWorkstation)
        {
            return 6513408;
        }
        if (sku != 406)
        {
            return 6513409;
        }
        return 6513410;
    }

    /// <summary>
    /// Compares lexicographically: major first, then minor, then build, returning -1, 0 or 1. For
    /// example, (10,0,19041) against (10,0,19042) returns -1, and equal triples return 0.
    /// </summary>
    internal static int CompareVersions(int lmajor, int lminor, int lbuild, int rmajor, int rminor, int rbuild)
    {
        if (lmajor < rmajor)
        {
            return -1;
        }
        if (lmajor > rmajor)
        {
            return 1;
        }
        if (lminor < rminor)
        {
            return -1;
        }
        if (lminor > rminor)
        {
            return 1;
        }
        if (lbuild < rbuild)
        {
            return -1;
        }
        if (lbuild > rbuild)
        {
            return 1;
        }
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVersionInRange(int lmajor, int lminor, int lbuild, int major, int minor, int build, int rmajor, int rminor, int rbuild)
    {
        // Rejects when the lower triple is above the middle one. The build part reduces to lbuild
        // > build, so an equal lower bound passes.
        if (lmajor >= major && (lmajor > major || (lminor >= minor && (lminor > minor || (lbuild >= build && lbuild > build)))))
        {
            return false;
        }
        // Rejects when the middle triple is above the upper one, so the true result means lower <=
        // value <= upper, both ends inclusive. For bounds (6,1,0) and (6,1,7600), value (6,1,7600)
        // passes and (6,2,0) fails here.
        if (major >= rmajor && (major > rmajor || (minor >= rminor && (minor > rminor || (build >= rbuild && build > rbuild)))))
        {
            return false;
        }
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsClientSku(int sku)
    {
        // Only the listed product types count. 143 and 144 are absent and are tested by
        // IsSku143Or144 instead. 406 is listed and also gets its own branch in
        // GetWindowsVersionCode.
        switch (sku)
        {
            case 12:
            case 13:
            case 14:
            case 29:
            case 39:
            case 40:
            case 41:
            case 43:
            case 44:
            case 45:
            case 46:
            case 63:
            case 145:
            case 146:
            case 147:
            case 148:
            case 406:
                return true;
            default:
                return false;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSku143Or144(int sku)
    {
        return sku == 143 || sku == 144;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSku406(int sku)
    {
        return sku == 406;
    }

    /// <summary>
    /// Each GetVersionCode* method returns one code that GetWindowsVersionCode can produce. Here it
    /// is the 5.0 result, (5*256+0)*256.
    /// </summary>
    internal static int GetVersionCode327680()
    {
        return 327680;
    }

    internal static int GetVersionCode327936()
    {
        return 327936;
    }

    internal static int GetVersionCode328192()
    {
        return 328192;
    }

    /// <summary>
    /// The major-6, minor-0 workstation value, 1536*256; the next method adds the non-workstation
    /// 1.
    /// </summary>
    internal static int GetVersionCode393216()
    {
        return 393216;
    }

    internal static int GetVersionCode393217()
    {
        return 393217;
    }

    internal static int GetVersionCode393472()
    {
        return 393472;
    }

    internal static int GetVersionCode393473()
    {
        return 393473;
    }

    internal static int GetVersionCode393728()
    {
        return 393728;
    }

    internal static int GetVersionCode393729()
    {
        return 393729;
    }

    internal static int GetVersionCode393984()
    {
        return 393984;
    }

    internal static int GetVersionCode393985()
    {
        return 393985;
    }

    /// <summary>
    /// First of the major-10 codes; the pairs that follow differ by 256 from pair to pair and by 1
    /// within a pair.
    /// </summary>
    internal static int GetVersionCode655360()
    {
        return 655360;
    }

    internal static int GetVersionCode655361()
    {
        return 655361;
    }

    internal static int GetVersionCode655616()
    {
        return 655616;
    }

    internal static int GetVersionCode655617()
    {
        return 655617;
    }

    internal static int GetVersionCode655872()
    {
        return 655872;
    }

    internal static int GetVersionCode655873()
    {
        return 655873;
    }

    internal static int GetVersionCode656128()
    {
        return 656128;
    }

    internal static int GetVersionCode656129()
    {
        return 656129;
    }

    internal static int GetVersionCode656384()
    {
        return 656384;
    }

    internal static int GetVersionCode656385()
    {
        return 656385;
    }

    internal static int GetVersionCode656640()
    {
        return 656640;
    }

    internal static int GetVersionCode656641()
    {
        return 656641;
    }

    internal static int GetVersionCode656896()
    {
        return 656896;
    }

    internal static int GetVersionCode656897()
    {
        return 656897;
    }

    internal static int GetVersionCode657152()
    {
        return 657152;
    }

    internal static int GetVersionCode657153()
    {
        return 657153;
    }

    internal static int GetVersionCode657408()
    {
        return 657408;
    }

    internal static int GetVersionCode657409()
    {
        return 657409;
    }

    internal static int GetVersionCode657664()
    {
        return 657664;
    }

    internal static int GetVersionCode657665()
    {
        return 657665;
    }

    internal static int GetVersionCode657920()
    {
        return 657920;
    }

    internal static int GetVersionCode657921()
    {
        return 657921;
    }

    internal static int GetVersionCode657922()
    {
        return 657922;
    }

    internal static int GetVersionCode658176()
    {
        return 658176;
    }

    internal static int GetVersionCode658177()
    {
        return 658177;
    }

    internal static int GetVersionCode658432()
    {
        return 658432;
    }

    internal static int GetVersionCode658433()
    {
        return 658433;
    }

    internal static int GetVersionCode658434()
    {
        return 658434;
    }

    internal static int GetVersionCode720896()
    {
        return 720896;
    }

    /// <summary>
    /// Returned only by the closing checks and the 406 branch, not by any build range.
    /// </summary>
    internal static int GetVersionCode6513408()
    {
        return 6513408;
    }

    internal static int GetVersionCode6513409()
    {
        return 6513409;
    }

    internal static int GetVersionCode6513410()
    {
        return 6513410;
    }

    /// <summary>
    /// True when the code is 393472 or 393473, which the major-6 formula yields for minor 1.
    /// GetWindowsVersionCode may run twice, repeating every OS query.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVistaSp1Or2()
    {
        int x;
        if (GetWindowsVersionCode() != 393473 && GetWindowsVersionCode() != 393472)
        {
            x = 0;
        }
        else
        {
            x = 1;
        }
        return (byte)x != 0;
    }

    /// <summary>
    /// Matches 393728 or 393729, the major-6 results for minor 2; the version may again be queried
    /// twice.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsWin7Build()
    {
        int x;
        if (GetWindowsVersionCode() != 393729 && GetWindowsVersionCode() != 393728)
        {
            x = 0;
        }
        else
        {
            x = 1;
        }
        return (byte)x != 0;
    }

    /// <summary>
    /// Matches 393984 or 393985, the major-6 results for minor 3.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsWin8Build()
    {
        int x;
        if (GetWindowsVersionCode() != 393985 && GetWindowsVersionCode() != 393984)
        {
            x = 0;
        }
        else
        {
            x = 1;
        }
        return (byte)x != 0;
    }

    /// <summary>
    /// True for any code of at least 655360. That covers 6.4, every major-10 result and all
    /// closing-check codes; codes for majors 5 and 6 stay below it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsModernVersion()
    {
        int x;
        if (GetWindowsVersionCode() >= 655360)
        {
            x = 1;
        }
        else
        {
            x = 0;
        }
        return (byte)x != 0;
    }

    /// <summary>
    /// Needs both a code of at least 655360 and product type 143 or 144, the same test
    /// IsSku143Or144 applies. The product type is queried separately, after the version code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsModernServerVersion()
    {
        int x;
        if (GetWindowsVersionCode() >= 655360)
        {
            x = 1;
        }
        else
        {
            x = 0;
        }
        if ((byte)x == 0)
        {
            return false;
        }
        int sku = GetOsProductType();
        int x2;
        if (sku == 143)
        {
            x2 = 1;
        }
        else
        {
            x2 = ((sku == 144) ? 1 : 0);
        }
        return (byte)x2 != 0;
    }

    internal unsafe static void DisposeBackgroundThread(void* pThis)
    {
        // Reinterprets the untyped pointer as the background-thread object and hands it to
        // DestroyBackgroundThread.
        DestroyBackgroundThread((perf.CPerfBackgroundThread*)pThis);
    }

    internal unsafe static perf.CPerfLogWriter* ReadLogWriterPtr(boost.LogWriterRef* self)
    {
        // Reads the writer pointer from the ref's first slot.
        return *(perf.CPerfLogWriter**)self;
    }

    internal unsafe static synch.thread_t* ReadThreadPtr(boost.ThreadRef* self)
    {
        return *(synch.thread_t**)self;
    }

    internal unsafe static synch.thread_t* ReadThreadPtrB(boost.ThreadRef* self)
    {
        return *(synch.thread_t**)self;
    }

    /// <summary>
    /// Exchanges the two thread pointers through a temporary.
    /// </summary>
    internal unsafe static void SwapThreadPtrs(synch.thread_t** _Left, synch.thread_t** _Right)
    {
        synch.thread_t* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal unsafe static synch.thread_t** IdentityThreadPtrArg(synch.thread_t** _Arg)
    {
        return _Arg;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithBsi(boost.detail.sp_any_pointer* self, boost.ThreadRef* ptr)
    {
        return self;
    }

    internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyWithThread(boost.detail.sp_any_pointer* self, synch.thread_t* ptr)
    {
        return self;
    }

    internal unsafe static void* GetNullPtrBsj(boost.detail.NullPtrHolderG* self)
    {
        return null;
    }

    internal unsafe static void* GetNullPtrBsjTyped(boost.detail.NullPtrHolderG* self, type_info* typeInfo)
    {
        return null;
    }

    /// <summary>
    /// Null-tolerant: a non-null thread object is released and its 48-byte block freed.
    /// </summary>
    internal unsafe static void DestroyThread(synch.thread_t* x)
    {
        if (x != null)
        {
            ReleaseThread(x);
            delete(x, 48uL);
        }
    }

    /// <summary>
    /// ReleaseThread always runs; the 48-byte free requires bit 0 of flags, and self must be
    /// non-null.
    /// </summary>
    internal unsafe static void* DestroyThreadFlags(synch.thread_t* self, uint flags)
    {
        ReleaseThread(self);
        if ((flags & 1u) != 0)
        {
            delete(self, 48uL);
        }
        return self;
    }

    internal unsafe static io.@file.file_factory_t* ReadFileFactoryPtr(boost.FileDevRef* self)
    {
        // Reads the factory pointer from the ref's first slot without checking it.
        return *(io.@file.file_factory_t**)self;
    }

    internal unsafe static io.@file.file_io_dev_t* ReadFileDevPtr(boost.FileFactoryRef* self)
    {
        // Reads the file device pointer from the ref's first slot; a zero slot gives null.
        return *(io.@file.file_io_dev_t**)self;
    }
}
