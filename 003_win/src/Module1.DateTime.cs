/*
 * Small unmanaged helpers that back container, allocator, smart-pointer and date-time types
 * through raw pointers into native memory. Most methods read or write the first 8 bytes of a
 * block, return an argument unchanged, or return a fixed limit, and they return a pointer so
 * callers can chain calls on the same object. The allocation helpers reserve 16 bytes per element.
 * They call atzf and return null when the count is too large or AllocateMemory fails, and matching
 * delete calls later release the same blocks. The date-time part stores each duration or time
 * point as one 64-bit count and reserves the extreme long values for special states, which the Set
 * and Is helpers write and recognize.
 */
using System.Runtime.InteropServices;
using Native;


internal partial class Module1
{
	/// <summary>
	/// Strict less-than on the two enum values, so equal privileges compare false both ways. The
	/// comparer pointer is never read.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessPrivilege(ComparePrivilegeNode* self, win.privileges.EPrivilege* _Left, win.privileges.EPrivilege* _Right)
	{
		return *_Left < *_Right;
	}

	/// <summary>
	/// Returns the comparer it was given; the self block is not read.
	/// </summary>
	internal static unsafe ComparePrivilegeNode* PassThroughIterator(NativeBlock16Slot52* self, ComparePrivilegeNode* comparer)
	{
		return comparer;
	}

	/// <summary>
	/// Stores the pointer that apes returns for self and the key in the holder's first 8 bytes,
	/// then returns the holder for chaining.
	/// </summary>
	internal static unsafe TreeNodeHolder* AssignKeyValue(NodeAllocator2* self, TreeNodeHolder* holder, long* _Keyval)
	{
		*(void**)holder = apes(self, _Keyval);
		return holder;
	}

	/// <summary>
	/// Strict comparison of the two pointed-to longs. Both pointers are dereferenced without a null
	/// check, so both must be valid.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessLong(LongComparer* self, long* _Left, long* _Right)
	{
		return *_Left < *_Right;
	}

	internal static unsafe LongComparer* PassThroughLongIterator(NativeBlock16Slot46* self, LongComparer* comparer)
	{
		return comparer;
	}

	/// <summary>
	/// Reads the address stored at offset 0 of self and adds 32 bytes without dereferencing it. A
	/// stored address of 0x1000 yields 0x1020.
	/// </summary>
	internal static unsafe NodeBrl* GetEndOfNode(TreeCounterBase* self)
	{
		return (NodeBrl*)(*(long*)self + 32L);
	}

	/// <summary>
	/// Leaves the range between first and last untouched; nothing is copied or destroyed.
	/// </summary>
	internal static unsafe void NoOpRangeCopy(Block24D* self, boost.BlockPointer* first, boost.BlockPointer* last)
	{
	}

	/// <summary>
	/// Returns self unchanged, so the allocator serves as its own result.
	/// </summary>
	internal static unsafe BufferAllocator* PassThroughAllocator(BufferAllocator* self)
	{
		return self;
	}

	internal static unsafe BlockAllocator* PassThroughAllocatorRef(NativeBlock24P* self, BlockAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// Uses the same offset rule as GetEndOfNode: the address stored in the holder plus 32.
	/// </summary>
	internal static unsafe NodeBrn* GetNodeEnd(TreeNodeHolder* self)
	{
		return (NodeBrn*)(*(long*)self + 32L);
	}

	internal static unsafe NodeBrl* PassThroughNodePtr(NodeBrl* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reinterprets the node pointer as a privilege value at the same address; no offset is added.
	/// </summary>
	internal static unsafe win.privileges.EPrivilege* CastToPrivilege(PrivilegeNodeAllocator* self, NodeBrl* _Val)
	{
		return (win.privileges.EPrivilege*)_Val;
	}

	internal static unsafe long* CastNodeToLongPtr(NodeAllocator2* self, NodeBrn* _Val)
	{
		return (long*)_Val;
	}

	/// <summary>
	/// Fixed limit of 2^60 - 1, the same ceiling the allocate methods check before multiplying a
	/// count by 16.
	/// </summary>
	internal static unsafe ulong GetMaxAllocatorSize(Block24D* self)
	{
		return 1152921504606846975ul;
	}

	internal static unsafe BlockAllocator* PassThroughAllocatorB(BlockAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// The count is ignored; a single delete releases the whole block.
	/// </summary>
	internal static unsafe void DeallocateBlock(BlockAllocator* self, boost.BlockPointer* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe NodeBrn* GetNodeEndB(TreeNodeHolder* self)
	{
		return (NodeBrn*)(*(long*)self + 32L);
	}

	internal static unsafe NodeBrn* PassThroughNodeEnd(NodeBrn* _Val)
	{
		return _Val;
	}

	internal static unsafe void DeallocateBuffer(BufferAllocator* self, boost.BlockPointer* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// A zero count returns null without allocating. Otherwise the count is capped at 2^60 - 1 so
	/// that count * 16 fits in 64 bits; for example, 4 elements request 64 bytes. Past the cap, or
	/// when AllocateMemory returns null, atzf is called and null is returned. Callers therefore see
	/// null on both the empty path and the failure path.
	/// </summary>
	internal static unsafe boost.BlockPointer* AllocateBlock(BlockAllocator* self, ulong _Count)
	{
		void* block = null;
		if (_Count != 0ul)
		{
			if (_Count > 1152921504606846975ul || (block = AllocateMemory(_Count * 16ul)) == null)
			{
				atzf();
				return null;
			}
		}
		return (boost.BlockPointer*)block;
	}

	/// <summary>
	/// Matches the cap AllocateBlock checks, so a count up to this value passes its size test.
	/// </summary>
	internal static unsafe ulong GetMaxBlockCount(BlockAllocator* self)
	{
		return 1152921504606846975ul;
	}

	/// <summary>
	/// Same offset rule again: the stored address plus 32, never dereferenced here.
	/// </summary>
	internal static unsafe NodeBrn* GetDataEnd(TreeDataBase* self)
	{
		return (NodeBrn*)(*(long*)self + 32L);
	}

	/// <summary>
	/// Same allocation path as AllocateBlock: 16 bytes per element, null for zero, and atzf then
	/// null on overflow or failure.
	/// </summary>
	internal static unsafe boost.BlockPointer* AllocateBuffer(BufferAllocator* self, ulong _Count)
	{
		void* block = null;
		if (_Count != 0ul)
		{
			if (_Count > 1152921504606846975ul || (block = AllocateMemory(_Count * 16ul)) == null)
			{
				atzf();
				return null;
			}
		}
		return (boost.BlockPointer*)block;
	}

	/// <summary>
	/// Same ceiling as the allocation check in AllocateBuffer.
	/// </summary>
	internal static unsafe ulong GetMaxBufferCount(BufferAllocator* _Al)
	{
		return 1152921504606846975ul;
	}

	internal static unsafe ulong GetMaxBufferCountB(BufferAllocator* self)
	{
		return 1152921504606846975ul;
	}

	/// <summary>
	/// Stores the pointer itself, not the long it points at, in the pair's first 8 bytes.
	/// </summary>
	internal static unsafe PointerPair* AssignPointerPair(PointerPair* self, long* value)
	{
		*(long**)self = value;
		return self;
	}

	internal static unsafe Block24D* PassThroughAllocatorC(Block24D* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.BlockPointer* PassThroughBlockPtr(boost.BlockPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe NodeBrl* PassThroughNodePtrB(NodeBrl* _Val)
	{
		return _Val;
	}

	internal static unsafe win.privileges.EPrivilege* CastToPrivilegeB(NodeBrl* _Val)
	{
		return (win.privileges.EPrivilege*)_Val;
	}

	internal static unsafe long* CastNodeToLongPtrB(NodeBrn* _Val)
	{
		return (long*)_Val;
	}

	/// <summary>
	/// Same allocation rule as AllocateBlock. typeHint is never read and only distinguishes this
	/// signature.
	/// </summary>
	internal static unsafe boost.BlockPointer* AllocateArrayBlock(ulong _Count, boost.BlockPointer* typeHint)
	{
		void* block = null;
		if (_Count != 0ul)
		{
			if (_Count > 1152921504606846975ul || (block = AllocateMemory(_Count * 16ul)) == null)
			{
				atzf();
				return null;
			}
		}
		return (boost.BlockPointer*)block;
	}

	internal static unsafe PointerPair* AssignThisPointer(PointerPair* self, long* _This_arg)
	{
		*(long**)self = _This_arg;
		return self;
	}

	internal static unsafe win.privileges.EPrivilege* PassThroughPrivilege(win.privileges.EPrivilege* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long* PassThroughLongPtr(long* _Arg)
	{
		return _Arg;
	}

	internal static unsafe CompressedPair* PassThroughCompressedPair(CompressedPair* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long* PassThroughLongPtrB(long* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PointerPair* PassThroughPointerPair(PointerPair* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.BlockPointer* PassThroughBlockPtrB(boost.BlockPointer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.BlockPointer* PassThroughBlockPtrC(boost.BlockPointer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns an empty tag; first and last are not examined.
	/// </summary>
	internal static unsafe _Nonscalar_ptr_iterator_tag CreateIteratorTag(boost.BlockPointer* first, boost.BlockPointer* last)
	{
		return default(_Nonscalar_ptr_iterator_tag);
	}

	/// <summary>
	/// Forwards to apjb with null as the fifth argument and a default tag. The range, destination
	/// and allocator pass through unchanged, and apjb's result is returned.
	/// </summary>
	internal static unsafe boost.BlockPointer* CopyRangeUninitialized(boost.BlockPointer* _First, boost.BlockPointer* _Last, boost.BlockPointer* _Dest, BlockAllocator* _Al)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		return apjb(_First, _Last, _Dest, _Al, null, tag);
	}

	internal static unsafe ArgumentPointerHolder* AssignArgPointer(ArgumentPointerHolder* self, long* _Arg)
	{
		*(long**)self = _Arg;
		return self;
	}

	/// <summary>
	/// Releases the node with delete alone. No apcz call runs first, unlike in DestroyPrivilege.
	/// </summary>
	internal static unsafe void FreeNode(PrivilegeNodeAllocator* self, RecordHolder* _Newnode)
	{
		delete(_Newnode);
	}

	internal static unsafe void FreePrivateNode(NativeBlock16Slot29* self, RecordHolder* _Pnode)
	{
		delete(_Pnode);
	}

	internal static unsafe void FreeNewNode(NodeAllocator2* self, PointerHolder* _Newnode)
	{
		delete(_Newnode);
	}

	internal static unsafe void FreeTreeNode(NativeBlock16Slot23* self, PointerHolder* _Pnode)
	{
		delete(_Pnode);
	}

	/// <summary>
	/// Passes self to aphi viewed as a TreeValueBase, then returns self so construction can be
	/// chained.
	/// </summary>
	internal static unsafe TreeBase* ResetTreeBase(TreeBase* self)
	{
		aphi((TreeValueBase*)self);
		return self;
	}

	/// <summary>
	/// Zeroes only the first 8 bytes of self; anything after them keeps its contents.
	/// </summary>
	internal static unsafe TreeDataBase* ClearPointerToZero(TreeDataBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Calls aphh, where ResetTreeBase and ResetCounterBase call aphi.
	/// </summary>
	internal static unsafe TreeDataBase* ResetDataBase(TreeDataBase* self)
	{
		aphh((TreeNodePointerBase*)self);
		return self;
	}

	internal static unsafe TreeCounterBase* ResetCounterBase(TreeCounterBase* self)
	{
		aphi((TreeValueBase*)self);
		return self;
	}

	internal static unsafe TreeNodePointerBase* ClearPointerToZeroB(TreeNodePointerBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe NodeBrl* PassThroughNodePtrC(NodeBrl* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The pointer argument is ignored and self is returned untouched. The same holds for
	/// BindPrivilegePointer.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* BindAnyPointer(boost.detail.sp_any_pointer* self, boost.BlockPointer* pointer)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* BindPrivilegePointer(boost.detail.sp_any_pointer* self, win.privileges.CPrivilege* pointer)
	{
		return self;
	}

	/// <summary>
	/// Forwards to apje with self viewed as AllocatorBrm, so it acts like ConstructPiecewiseAlloc
	/// on the same memory.
	/// </summary>
	internal static unsafe void ConstructPiecewiseNode(BufferHolder* self, NodeBrn* _Ptr, piecewise_construct_t* construct, PointerPair* keys, PairBase* values)
	{
		apje((AllocatorBrm*)self, _Ptr, construct, keys, values);
	}

	internal static unsafe NodeBrn* PassThroughNodeEndB(NodeBrn* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.BlockPointer* PassThroughSource(boost.BlockPointer* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Identical to CopyRangeUninitialized: apjb with a null fifth argument and a default tag.
	/// </summary>
	internal static unsafe boost.BlockPointer* CopyRangeUninitializedB(boost.BlockPointer* _First, boost.BlockPointer* _Last, boost.BlockPointer* _Dest, BlockAllocator* _Al)
	{
		_Nonscalar_ptr_iterator_tag tag = default(_Nonscalar_ptr_iterator_tag);
		return apjb(_First, _Last, _Dest, _Al, null, tag);
	}

	/// <summary>
	/// Writes the source pointer into the destination slot and returns the slot, not the source.
	/// </summary>
	internal static unsafe boost.BlockPointer** AssignBlockPointer(boost.BlockPointer** _Dest, boost.BlockPointer* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	/// <summary>
	/// Fixed node-count limit returned without reading self. Each GetMaxNodeCount variant below
	/// returns this same number.
	/// </summary>
	internal static unsafe ulong GetMaxNodeCount(PrivilegeNodeAllocator* self)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountB(NodeAllocator2* self)
	{
		return 384307168202282325ul;
	}

	internal static unsafe TreeNodeHolder* ResetNodeBase(TreeNodeHolder* self)
	{
		aphh((TreeNodePointerBase*)self);
		return self;
	}

	/// <summary>
	/// Returns null whatever type is requested.
	/// </summary>
	internal static unsafe void* GetNullTypeInfo(boost.detail.NullPointerHolder* self, type_info* typeInfo)
	{
		return null;
	}

	internal static unsafe void* GetNullPointer(boost.detail.NullPointerHolder* self)
	{
		return null;
	}

	internal static unsafe ulong GetMaxNodeCountC(NodeAllocatorBase* self)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountD(BufferHolder* self)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountE(AllocatorBrk* _Al)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountF(AllocatorBrm* _Al)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountG(AllocatorBrk* self)
	{
		return 384307168202282325ul;
	}

	internal static unsafe ulong GetMaxNodeCountH(AllocatorBrm* self)
	{
		return 384307168202282325ul;
	}

	/// <summary>
	/// The hint is ignored and the node is returned as given.
	/// </summary>
	internal static unsafe RecordHolder* PassThroughNodeWithHint(PrivilegeNodeAllocator* self, RecordHolder* _Node, NodeBrl* hint)
	{
		return _Node;
	}

	internal static unsafe TreeBase* PassThroughTreeBase(TreeBase* _Arg)
	{
		return _Arg;
	}

	internal static unsafe TreeBase* PassThroughTreeBaseB(TreeBase* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// A null pointer does nothing. Otherwise apcz runs on the object before delete frees it; this
	/// order keeps apcz from touching freed memory.
	/// </summary>
	internal static unsafe void DestroyPrivilege(win.privileges.CPrivilege* x)
	{
		if (x != null)
		{
			apcz(x);
			delete(x);
		}
	}

	internal static unsafe void ConstructPiecewiseAlloc(AllocatorBrm* _Al, NodeBrn* _Ptr, piecewise_construct_t* construct, PointerPair* keys, PairBase* values)
	{
		apje(_Al, _Ptr, construct, keys, values);
	}

	/// <summary>
	/// The hint is ignored and the node is returned unchanged.
	/// </summary>
	internal static unsafe PointerHolder* PassThroughFreeNode(NodeAllocator2* self, PointerHolder* _Node, NodeBrn* hint)
	{
		return _Node;
	}

	internal static unsafe boost.BlockPointer* GetNullBlock(boost.BlockPointer* block)
	{
		return null;
	}

	/// <summary>
	/// Bit 0 of flags alone decides whether delete follows apcz; all other bits are ignored. The
	/// pointer is returned in both cases, so after a delete the returned value no longer refers to
	/// live memory.
	/// </summary>
	internal static unsafe void* DestroyPrivilegeWithFlags(win.privileges.CPrivilege* self, uint flags)
	{
		apcz(self);
		if ((flags & 1u) != 0u)
		{
			delete(self);
		}
		return self;
	}

	internal static unsafe TreeNodeHolder* PassThroughNodeC(TreeNodeHolder* _Arg)
	{
		return _Arg;
	}

	internal static unsafe TreeNodeHolder* PassThroughNodeD(TreeNodeHolder* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies only the first 8 bytes of the right pair into self.
	/// </summary>
	internal static unsafe PointerPair* CopyPointerPair(PointerPair* self, PointerPair* _Right)
	{
		*(long*)self = *(long*)_Right;
		return self;
	}

	internal static unsafe boost.BlockPointer* PassThroughBlockPtrD(boost.BlockPointer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reinterprets the pair at the same address; no copy is made.
	/// </summary>
	internal static unsafe PairBase* CastPairToMz(PointerPair* self)
	{
		return (PairBase*)self;
	}

	internal static unsafe win.privileges.EPrivilege* PassThroughPrivilegeB(win.privileges.EPrivilege* _Arg)
	{
		return _Arg;
	}

	internal static unsafe long* PassThroughLongPtrC(long* _Arg)
	{
		return _Arg;
	}

	internal static unsafe PointerPair* PassThroughPointerPairB(PointerPair* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns the pointer stored at offset 0 of the tuple.
	/// </summary>
	internal static unsafe long* GetPairFirstPointer(PointerPair* _Tuple)
	{
		return *(long**)_Tuple;
	}

	/// <summary>
	/// Counting goes through asah on the same object viewed as a CThreadAwareCounter. Release and
	/// GetCount use asai and asak the same way.
	/// </summary>
	internal static unsafe void CountKeeperAddRef(workload.CCountKeeper* self)
	{
		asah((workload.CThreadAwareCounter*)self);
	}

	internal static unsafe void CountKeeperRelease(workload.CCountKeeper* self)
	{
		asai((workload.CThreadAwareCounter*)self);
	}

	internal static unsafe int CountKeeperGetCount(workload.CCountKeeper* self)
	{
		return asak((workload.CThreadAwareCounter*)self);
	}

	/// <summary>
	/// Frees the object whose address sits at offset 0 of self. The slot is neither freed nor
	/// cleared, so each stored pointer must pass through here only once.
	/// </summary>
	internal static unsafe void DeleteHeldPointer(NativeBlock16Slot49* self)
	{
		delete(*(void**)self);
	}

	internal static unsafe void DeleteHeldPointerB(NativeBlock16Slot26* self)
	{
		delete(*(void**)self);
	}

	internal static unsafe void DeleteHeldPointerC(NativeBlock16Slot01* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// Copies the first 8 bytes of self into result and returns result.
	/// </summary>
	internal static unsafe NativeBlock8Slot07* CopyListHead(NativeBlob16I* self, NativeBlock8Slot07* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe void FreeListNode(NativeBlock16Slot01* self, NativeBlock56Slot02* _Pnode)
	{
		delete(_Pnode);
	}

	/// <summary>
	/// Returns the address stored in self's first 8 bytes, viewed as a slot that holds a node
	/// pointer.
	/// </summary>
	internal static unsafe NativeBlock56Slot02** GetListHeadPointer(NativeBlob16I* self)
	{
		return (NativeBlock56Slot02**)(*(long*)self);
	}

	internal static unsafe ListAllocator2* PassThroughListAllocator(NativeBlock16Slot01* self, ListAllocator2* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// The count is ignored; one delete releases the node block.
	/// </summary>
	internal static unsafe void DeallocateListNodes(ListAllocator2* self, NativeBlock56Slot02* _Ptr, ulong _Count)
	{
		delete(_Ptr);
	}

	internal static unsafe NativeBlock56Slot02** CastNodeToPointer(NativeBlock56Slot02* _Pnode)
	{
		return (NativeBlock56Slot02**)_Pnode;
	}

	/// <summary>
	/// Stores the node in the iterator's first 8 bytes. The list pointer is not kept.
	/// </summary>
	internal static unsafe NativeBlock8Slot07* InitListIterator(NativeBlock8Slot07* self, NativeBlock56Slot02* _Pnode, NativeBlock16C* _Plist)
	{
		*(NativeBlock56Slot02**)self = _Pnode;
		return self;
	}

	/// <summary>
	/// Equality compares only the stored 8-byte node addresses; ListIteratorNotEquals is its exact
	/// negation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEquals(NativeBlock8Slot03* self, NativeBlock8Slot03* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ListIteratorNotEquals(NativeBlock8Slot03* self, NativeBlock8Slot03* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// The stored address plus 16. GetListSizePointer adds 8 and GetListHeadPointer adds nothing,
	/// so the three reach consecutive 8-byte slots of one block.
	/// </summary>
	internal static unsafe NativeBlock56Slot02** GetListEndPointer(NativeBlob16I* self)
	{
		return (NativeBlock56Slot02**)(*(long*)self + 16L);
	}

	internal static unsafe NativeBlock56Slot02** GetListSizePointer(NativeBlob16I* self)
	{
		return (NativeBlock56Slot02**)(*(long*)self + 8L);
	}

	internal static unsafe ListAllocator2* PassThroughListAllocatorB(ListAllocator2* self)
	{
		return self;
	}

	/// <summary>
	/// The count is ignored; the block is released with a single delete.
	/// </summary>
	internal static unsafe void DeallocateTreeNodes(TreeAllocator* self, NativeBlock56Slot02* _Ptr, ulong count)
	{
		delete(_Ptr);
	}

	internal static unsafe NativeBlock8Slot03* InitTreeIterator(NativeBlock8Slot03* self, NativeBlock56Slot02* _Pnode, NativeBlock16C* _Plist)
	{
		*(NativeBlock56Slot02**)self = _Pnode;
		return self;
	}

	/// <summary>
	/// Passes self to apmi viewed as NativeBlock8C, then returns self.
	/// </summary>
	internal static unsafe NativeBlock8Slot03* ResetTreeIterator(NativeBlock8Slot03* self)
	{
		apmi((NativeBlock8C*)self);
		return self;
	}

	internal static unsafe NativeBlock56Slot02* GetTreeHeadNode(NativeBlock8C* self)
	{
		return *(NativeBlock56Slot02**)self;
	}

	internal static unsafe TreeAllocator* PassThroughTreeAllocator(TreeAllocator* self)
	{
		return self;
	}

	/// <summary>
	/// Stores the node pointer in the head's first 8 bytes; as in InitListIterator, the list
	/// argument is dropped.
	/// </summary>
	internal static unsafe NativeBlock8C* InitTreeHead(NativeBlock8C* self, NativeBlock56Slot02* _Pnode, NativeBlock16C* _Plist)
	{
		*(NativeBlock56Slot02**)self = _Pnode;
		return self;
	}

	internal static unsafe NativeBlock56Slot02** PassThroughNodeSlot(NativeBlock56Slot02** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Neither frees nor clears the slot. The two NoOpTreeSlotRelease methods below do the same.
	/// </summary>
	internal static unsafe void NoOpSlotRelease(ListAllocator2* self, NativeBlock56Slot02** _Ptr)
	{
	}

	internal static unsafe Record24Bytes02* PassThroughVectorBase(Record24Bytes02* _Val)
	{
		return _Val;
	}

	internal static unsafe void NoOpTreeSlotRelease(TreeAllocator* _Al, NativeBlock56Slot02** _Ptr)
	{
	}

	internal static unsafe void NoOpTreeSlotReleaseB(TreeAllocator* self, NativeBlock56Slot02** _Ptr)
	{
	}

	/// <summary>
	/// Wraps GetTickCount. The uint millisecond count wraps around after about 49.7 days, so
	/// elapsed times should be taken as unsigned differences.
	/// </summary>
	internal static uint GetTickCountMs()
	{
		return GetTickCount();
	}

	/// <summary>
	/// Writes long.MaxValue - 2, the value SetSpecialValue also stores for max_date_time.
	/// IsSpecialValue returns false for it.
	/// </summary>
	internal static unsafe boost.date_time.LongDateTimeValue* SetPosInfinity(boost.date_time.LongDateTimeValue* self)
	{
		*(long*)self = long.MaxValue - 2;
		return self;
	}

	/// <summary>
	/// Writes long.MinValue + 1, the value stored for min_date_time; neg_infin itself is
	/// long.MinValue.
	/// </summary>
	internal static unsafe boost.date_time.LongDateTimeValue* SetNegInfinity(boost.date_time.LongDateTimeValue* self)
	{
		*(long*)self = long.MinValue + 1;
		return self;
	}

	/// <summary>
	/// Kinds outside the five listed cases, such as not_special, fall through to long.MaxValue - 1.
	/// Such input therefore reads back as not_a_date_time through GetSpecialValueKind and
	/// IsNotADateTimeValue.
	/// </summary>
	internal static unsafe boost.date_time.LongDateTimeValue* SetSpecialValue(boost.date_time.LongDateTimeValue* self, boost.date_time.special_values sv)
	{
		switch (sv)
		{
			case boost.date_time.special_values.not_a_date_time:
				*(long*)self = long.MaxValue - 1;
				return self;
			case boost.date_time.special_values.neg_infin:
				*(long*)self = long.MinValue;
				return self;
			case boost.date_time.special_values.pos_infin:
				*(long*)self = long.MaxValue;
				return self;
			case boost.date_time.special_values.min_date_time:
				*(long*)self = long.MinValue + 1;
				return self;
			case boost.date_time.special_values.max_date_time:
				*(long*)self = long.MaxValue - 2;
				return self;
		}
		*(long*)self = long.MaxValue - 1;
		return self;
	}

	/// <summary>
	/// Reuses SetSpecialValue on the duration's 64-bit count, so durations and time points share
	/// one encoding of special states.
	/// </summary>
	internal static unsafe boost.date_time.DurationBase* SetSpecialDuration(boost.date_time.DurationBase* self, boost.date_time.special_values sv)
	{
		SetSpecialValue((boost.date_time.LongDateTimeValue*)self, sv);
		return self;
	}

	internal static unsafe boost.posix_time.time_duration* SetSpecialTimeDuration(boost.posix_time.time_duration* self, boost.date_time.special_values sv)
	{
		SetSpecialValue((boost.date_time.LongDateTimeValue*)self, sv);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotADateTimeValue(long v)
	{
		return v == long.MaxValue - 1;
	}

	/// <summary>
	/// Only the three reserved values are recognized. The min_date_time and max_date_time encodings
	/// (MinValue + 1 and MaxValue - 2) come back as not_special, so those two kinds are lost on a
	/// round trip through SetSpecialValue.
	/// </summary>
	internal static boost.date_time.special_values GetSpecialValueKind(long v)
	{
		if (v == long.MaxValue - 1)
		{
			return boost.date_time.special_values.not_a_date_time;
		}
		if (v == long.MinValue)
		{
			return boost.date_time.special_values.neg_infin;
		}
		if (v == long.MaxValue)
		{
			return boost.date_time.special_values.pos_infin;
		}
		return boost.date_time.special_values.not_special;
	}

	/// <summary>
	/// apne receives result first, then self and rhs both viewed as NodeDateTime; result is
	/// returned for chaining.
	/// </summary>
	internal static unsafe boost.posix_time.time_duration* ComputeTimeDifference(boost.date_time.DateTimeCounter* self, boost.posix_time.time_duration* result, boost.posix_time.ptime* rhs)
	{
		apne(result, (boost.date_time.NodeDateTime*)self, (boost.date_time.NodeDateTime*)rhs);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialNode(boost.date_time.NodeDateTime* self)
	{
		return IsSpecialValue((boost.date_time.LongDateTimeValue*)self);
	}

	/// <summary>
	/// Stores the raw count with no check against the reserved special values, so MaxValue or
	/// MinValue here reads back as an infinity.
	/// </summary>
	internal static unsafe boost.date_time.NodeDateTime* SetNodeCount(boost.date_time.NodeDateTime* self, long count)
	{
		*(long*)self = count;
		return self;
	}

	/// <summary>
	/// Builds a duration of s whole seconds through SetFromHms. For example, s = 5 stores 5000000,
	/// and a negative s yields a negative duration.
	/// </summary>
	internal static unsafe boost.posix_time.seconds* SetSeconds(boost.posix_time.seconds* self, int s)
	{
		SetFromHms((boost.date_time.DurationBase*)self, 0, 0, s, 0L);
		return self;
	}

	/// <summary>
	/// Resolution of the stored counts: one second is 1000000 units, the same multiplier used in
	/// ComputeTotalMicroseconds.
	/// </summary>
	internal static long GetMicrosecondsPerSecond()
	{
		return 1000000L;
	}

	/// <summary>
	/// GetSystemTimeAsFileTime fills ft with the current UTC time as a count of 100-nanosecond
	/// intervals.
	/// </summary>
	internal static unsafe void GetSystemFileTime(boost.date_time.winapi.FILETIME* ft)
	{
		GetSystemTimeAsFileTime(ft);
	}

	/// <summary>
	/// Reads the 16-bit value at offset 0. GetYearValue and GetDayValue read the same layout.
	/// </summary>
	internal static unsafe ushort GetMonthValue(boost.gregorian.greg_month* self)
	{
		return *(ushort*)self;
	}

	internal static unsafe ushort GetYearValue(boost.gregorian.greg_year* self)
	{
		return *(ushort*)self;
	}

	internal static unsafe ushort GetDayValue(boost.gregorian.greg_day* self)
	{
		return *(ushort*)self;
	}

	/// <summary>
	/// Day bounds run from 1 to 31, month bounds from 1 to 12 and year bounds from 1400 to 10000,
	/// each returned as a fixed constant.
	/// </summary>
	internal static ushort GetMinDayValue()
	{
		return 1;
	}

	internal static ushort GetMinMonthValue()
	{
		return 1;
	}

	internal static ushort GetMaxDayValue()
	{
		return 31;
	}

	internal static ushort GetMaxDayValueB()
	{
		return 31;
	}

	/// <summary>
	/// Stores the lower bound 1 first, so the field holds an in-range day before apoo is called
	/// with the requested value.
	/// </summary>
	internal static unsafe boost.CV.ConstrainedDay* SetDayValueWrapper(boost.CV.ConstrainedDay* self, ushort value)
	{
		*(short*)self = 1;
		apoo(self, value);
		return self;
	}

	/// <summary>
	/// Same two steps as SetDayValueWrapper, applied to a greg_day viewed as a ConstrainedDay.
	/// </summary>
	internal static unsafe boost.gregorian.greg_day* SetDayOfMonth(boost.gregorian.greg_day* self, ushort day_of_month)
	{
		*(short*)self = 1;
		apoo((boost.CV.ConstrainedDay*)self, day_of_month);
		return self;
	}

	internal static ushort GetMinMonthValueB()
	{
		return 1;
	}

	internal static ushort GetMinMonthValueC()
	{
		return 1;
	}

	internal static ushort GetMaxMonthValue()
	{
		return 12;
	}

	internal static ushort GetMaxMonthValueB()
	{
		return 12;
	}

	/// <summary>
	/// Same pattern for months: the field starts at 1, the lowest month bound, before apoz is
	/// called.
	/// </summary>
	internal static unsafe boost.CV.ConstrainedMonth* SetMonthValueWrapper(boost.CV.ConstrainedMonth* self, ushort value)
	{
		*(short*)self = 1;
		apoz(self, value);
		return self;
	}

	internal static unsafe boost.gregorian.greg_month* SetMonth(boost.gregorian.greg_month* self, ushort theMonth)
	{
		*(short*)self = 1;
		apoz((boost.CV.ConstrainedMonth*)self, theMonth);
		return self;
	}

	internal static ushort GetMinYearValue()
	{
		return 1400;
	}

	internal static ushort GetMinYearValueB()
	{
		return 1400;
	}

	internal static ushort GetMaxYearValue()
	{
		return 10000;
	}

	internal static ushort GetMaxYearValueB()
	{
		return 10000;
	}

	/// <summary>
	/// Starts the year at 1400, the value GetMinYearValue returns, before appk is called with the
	/// requested year.
	/// </summary>
	internal static unsafe boost.CV.ConstrainedYear* SetYearValueWrapper(boost.CV.ConstrainedYear* self, ushort value)
	{
		*(short*)self = 1400;
		appk(self, value);
		return self;
	}

	internal static unsafe boost.gregorian.greg_year* SetYear(boost.gregorian.greg_year* self, ushort year)
	{
		*(short*)self = 1400;
		appk((boost.CV.ConstrainedYear*)self, year);
		return self;
	}

	internal static int AbsInt(int x)
	{
		return x < 0 ? -x : x;
	}

	internal static long AbsLong(long x)
	{
		return x < 0L ? -x : x;
	}

	/// <summary>
	/// A single negative part makes the whole duration negative: every part is taken by magnitude
	/// and the sum is negated. So (-1, 30, 0, 0) gives -5400000000, not -1800000000. With all parts
	/// non-negative, (1, 2, 3, 4) gives ((60 + 2) * 60 + 3) * 1000000 + 4 = 3723000004. fs is added
	/// unscaled, so it is already in result units. The 60L factors promote the arithmetic to long
	/// before any multiply.
	/// </summary>
	internal static long ComputeTotalMicroseconds(int hours, int minutes, int seconds, long fs)
	{
		if (hours < 0 || minutes < 0 || seconds < 0 || fs < 0L)
		{
			int absHours = hours < 0 ? -hours : hours;
			int absMinutes = minutes < 0 ? -minutes : minutes;
			int absSeconds = seconds < 0 ? -seconds : seconds;
			long absFraction = fs < 0L ? -fs : fs;
			return -absFraction - ((absHours * 60L + absMinutes) * 60L + absSeconds) * 1000000L;
		}
		return ((hours * 60L + minutes) * 60L + seconds) * 1000000L + fs;
	}

	/// <summary>
	/// Stores the combined count as the duration's only 64-bit field; SetTimeDurationFromHms does
	/// the same for time_duration.
	/// </summary>
	internal static unsafe boost.date_time.DurationBase* SetFromHms(boost.date_time.DurationBase* self, int hours_in, int minutes_in, int seconds_in, long frac_sec_in)
	{
		*(long*)self = ComputeTotalMicroseconds(hours_in, minutes_in, seconds_in, frac_sec_in);
		return self;
	}

	internal static unsafe boost.posix_time.time_duration* SetTimeDurationFromHms(boost.posix_time.time_duration* self, int hour, int min, int sec, long fs)
	{
		*(long*)self = ComputeTotalMicroseconds(hour, min, sec, fs);
		return self;
	}

	internal static unsafe void NoOpDstFlags(boost.date_time.dst_flags* flags)
	{
	}

	/// <summary>
	/// Treats 0 and uint.MaxValue as the two reserved raw values; IsSpecialRawValue applies the
	/// same test to a stored value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNotAValidRawValue(uint v)
	{
		return v == 0u || v == uint.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialRawValue(boost.date_time.RawDateValue* self)
	{
		uint value = *(uint*)self;
		return value == 0u || value == uint.MaxValue;
	}

	/// <summary>
	/// uint.MaxValue - 1 has the same bit pattern as the int -2 that IsRawMinusTwo checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMaxUintMinusOne(uint v)
	{
		return v == uint.MaxValue - 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRawMinusTwo(boost.date_time.RawDateValue* self)
	{
		return *(int*)self == -2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ReturnTrue()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ReturnTrueB()
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialDuration(boost.date_time.DurationBase* self)
	{
		return IsSpecialValue((boost.date_time.LongDateTimeValue*)self);
	}

	/// <summary>
	/// Reports long.MinValue, long.MaxValue and long.MaxValue - 1 (neg_infin, pos_infin and
	/// not_a_date_time). The finite limits MinValue + 1 and MaxValue - 2 are not special.
	/// IsSpecialLong below checks only the two infinities.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialValue(boost.date_time.LongDateTimeValue* self)
	{
		long value = *(long*)self;
		return value == long.MinValue || value == long.MaxValue || value == long.MaxValue - 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialRawIndicator(boost.date_time.IntDateValue* self)
	{
		uint value = *(uint*)self;
		return value == 0u || value == uint.MaxValue;
	}

	/// <summary>
	/// Adds uint.MaxValue - 1 to the test in IsSpecialRawIndicator; that is the int -2 that
	/// SetRawMinusTwo writes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialRawIndicatorB(boost.date_time.IntDateValue* self)
	{
		uint value = *(uint*)self;
		return value == 0u || value == uint.MaxValue || value == uint.MaxValue - 1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotADateTimeLong(boost.date_time.LongDateTimeValue* self)
	{
		return *(long*)self == long.MaxValue - 1;
	}

	internal static unsafe boost.date_time.IntDateValue* SetRawMinusTwo(boost.date_time.IntDateValue* self)
	{
		*(int*)self = -2;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsRawMinusTwoB(boost.date_time.IntDateValue* self)
	{
		return *(int*)self == -2;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPosInfinityValue(long v)
	{
		return v == long.MaxValue;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNegInfinityValue(long v)
	{
		return v == long.MinValue;
	}

	internal static unsafe boost.date_time.LongDateTimeValue* SetNotADateTimeValue(boost.date_time.LongDateTimeValue* self)
	{
		*(long*)self = long.MaxValue - 1;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSpecialLong(boost.date_time.LongDateTimeValue* self)
	{
		long value = *(long*)self;
		return value == long.MinValue || value == long.MaxValue;
	}

	internal static uint GetMaxUint()
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// As an int, -1 has the bit pattern of uint.MaxValue, so IsSpecialRawIndicator reports the
	/// stored value as special.
	/// </summary>
	internal static unsafe boost.date_time.IntDateValue* SetRawMinusOne(boost.date_time.IntDateValue* self)
	{
		*(int*)self = -1;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMaxUintValue(uint v)
	{
		return v == uint.MaxValue;
	}

	internal static long GetMaxLong()
	{
		return long.MaxValue;
	}

	internal static unsafe boost.date_time.LongDateTimeValue* SetMaxLong(boost.date_time.LongDateTimeValue* self)
	{
		*(long*)self = long.MaxValue;
		return self;
	}

	internal static uint GetZeroUint()
	{
		return 0u;
	}

	/// <summary>
	/// Zero is also one of the values IsSpecialRawIndicator reports as special.
	/// </summary>
	internal static unsafe boost.date_time.IntDateValue* SetRawZero(boost.date_time.IntDateValue* self)
	{
		*(int*)self = 0;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsZeroUint(uint v)
	{
		return v == 0u;
	}

	internal static long GetMinLong()
	{
		return long.MinValue;
	}

	internal static unsafe boost.date_time.LongDateTimeValue* SetMinLong(boost.date_time.LongDateTimeValue* self)
	{
		*(long*)self = long.MinValue;
		return self;
	}

	internal static unsafe uint GetRawUint(boost.date_time.IntDateValue* self)
	{
		return *(uint*)self;
	}

	internal static unsafe boost.date_time.IntDateValue* SetRawUint(boost.date_time.IntDateValue* self, uint v)
	{
		*(uint*)self = v;
		return self;
	}

	/// <summary>
	/// Copies the 4-byte raw value from self into result and returns result.
	/// </summary>
	internal static unsafe boost.date_time.IntDateValue* CopyRawValue(boost.date_time.RawDateValue* self, boost.date_time.IntDateValue* result)
	{
		*(int*)result = *(int*)self;
		return result;
	}

	/// <summary>
	/// Writes any value without checks, including values that collide with the reserved special
	/// states.
	/// </summary>
	internal static unsafe boost.date_time.LongDateTimeValue* SetLongValue(boost.date_time.LongDateTimeValue* self, long v)
	{
		*(long*)self = v;
		return self;
	}

	/// <summary>
	/// Reads the date's first 4 bytes as an unsigned raw value.
	/// </summary>
	internal static unsafe uint GetDateRawUint(boost.gregorian.GregorianDate* self)
	{
		return *(uint*)self;
	}

	internal static long GetMicrosecondsPerSecondB()
	{
		return 1000000L;
	}

	/// <summary>
	/// 24 * 3600 * 1000000 = 86400000000 units per day at the microsecond resolution used above.
	/// </summary>
	internal static long GetMicrosecondsPerDay()
	{
		return 86400000000L;
	}

	internal static unsafe long GetLongValue(boost.date_time.LongDateTimeValue* self)
	{
		return *(long*)self;
	}

	/// <summary>
	/// The dst flag is not passed on; apnj receives only the day and the time of day.
	/// </summary>
	internal static unsafe boost.date_time.NodeDateTime* SetNodeDateTime(boost.date_time.NodeDateTime* self, boost.gregorian.GregorianDate* day, boost.posix_time.time_duration* tod, boost.date_time.dst_flags dst)
	{
		apnj(self, day, tod);
		return self;
	}

	/// <summary>
	/// Same as SetNodeDateTime: self is viewed as NodeDateTime, and dst is dropped.
	/// </summary>
	internal static unsafe boost.date_time.DateTimeCounter* SetRyDateTime(boost.date_time.DateTimeCounter* self, boost.gregorian.GregorianDate* day, boost.posix_time.time_duration* td, boost.date_time.dst_flags dst)
	{
		apnj((boost.date_time.NodeDateTime*)self, day, td);
		return self;
	}

	/// <summary>
	/// _gmtime64 converts the 64-bit seconds count to a broken-down UTC tm. The result points into
	/// a buffer owned by the C runtime, so copy it before the next conversion call.
	/// </summary>
	internal static unsafe tm* ConvertToGmTime(long* _Time)
	{
		return _gmtime64(_Time);
	}

	/// <summary>
	/// Returns the request pointer stored at offset 0 of the block.
	/// </summary>
	internal static unsafe win.CWinFileReadRequest* GetFileReadRequest(boost.OpaqueBlock26* self)
	{
		return *(win.CWinFileReadRequest**)self;
	}

	/// <summary>
	/// Sets the first byte of the block to 1; SetTrueFlagB does the same for a larger block.
	/// </summary>
	internal static unsafe void SetTrueFlag(boost.detail.NativeBlock48* self)
	{
		*(sbyte*)self = 1;
	}

	internal static unsafe void SetTrueFlagB(boost.detail.NativeBlock136B* self)
	{
		*(sbyte*)self = 1;
	}

	internal static unsafe boost.OpaqueBlock25* PassThroughBqj(boost.OpaqueBlock25* t)
	{
		return t;
	}

	internal static unsafe boost.OpaqueBlock08* PassThroughBqk(boost.OpaqueBlock08* t)
	{
		return t;
	}

	/// <summary>
	/// Ignores the pointer and returns self unchanged, as every Bind*Pointer helper here does.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* BindFileRequestPointer(boost.detail.sp_any_pointer* self, boost.OpaqueBlock26* pointer)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* BindFileReadPointer(boost.detail.sp_any_pointer* self, win.CWinFileReadRequest* pointer)
	{
		return self;
	}

	internal static unsafe void** PassThroughVoidSlot(void** t)
	{
		return t;
	}

	internal static unsafe util.str_t* PassThroughStrT(util.str_t* t)
	{
		return t;
	}

	internal static unsafe ulong* PassThroughUlongPtr(ulong* t)
	{
		return t;
	}

	internal static unsafe boost.detail.sp_any_pointer* BindBqjPointer(boost.detail.sp_any_pointer* self, boost.OpaqueBlock25* pointer)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* BindWorkerPointer(boost.detail.sp_any_pointer* self, win.CWinFileReadRequest.CWorker* pointer)
	{
		return self;
	}

	/// <summary>
	/// Neither argument is read or written.
	/// </summary>
	internal static unsafe void CopyFileRequestPair(boost.OpaqueBlock26* ppx, win.CWinFileReadRequest* p)
	{
	}
}
