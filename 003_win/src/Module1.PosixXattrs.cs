/*
 * Provides small pointer-level helpers for native containers and for Boost and Windows wrappers.
 * Several allocators here check an element count against a limit before multiplying it by the
 * element size; on failure they call atzf and return null, and the matching free helpers release a
 * whole buffer with one delete. The iterator helpers keep only a node or element address in their
 * first 8 bytes, so setting, reading, comparing and advancing an iterator all work on that one
 * word. The construct helpers copy a value into a slot that is already allocated, and they skip a
 * null slot. The destroy helpers run a teardown routine and free the storage only when flag bit 0
 * is set.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Frees a buffer of 320-byte nodes like the ones AllocateNodes320 returns. self and _Count are
	/// not read, so one delete releases the whole block whatever count was passed.
	/// </summary>
	internal unsafe static void FreeNodeBuffer(Native.bfo* self, Native.NativeBlob320* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Returns self unchanged, so a caller that expects this pointer type gets the same address
	/// back.
	/// </summary>
	internal unsafe static Native.bfu* AsUnsignedPointer(Native.bfu* self)
	{
		return self;
	}

	/// <summary>
	/// Reinterprets a node address as the address of its first field, which is then read as a node
	/// pointer. No memory is read or written.
	/// </summary>
	internal unsafe static Native.NativeBlob320** ToNodeHandleSlot(Native.NativeBlob320* _Pnode)
	{
		return (Native.NativeBlob320**)_Pnode;
	}

	/// <summary>
	/// Builds an iterator whose whole state is the node address, written into the first 8 bytes of
	/// self. _Plist is ignored. GetBfrNodeValue reads the address back.
	/// </summary>
	internal unsafe static Native.NativeBlob8G* InitIteratorFromNode(Native.NativeBlob8G* self, Native.NativeBlob64* _Pnode, Native.NativeBlob16G* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Same layout as InitIteratorFromNode, but for 320-byte nodes. GetBfqNodeValue reads the
	/// stored word back.
	/// </summary>
	internal unsafe static Native.NativeBlob8F* InitIteratorFromNodeList(Native.NativeBlob8F* self, Native.NativeBlob320* _Pnode, Native.NativeBlob16F* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Returns the same limit that the 64-byte allocators below check before they multiply.
	/// 288230376151711743 × 64 = 18446744073709551552, which still fits in a ulong.
	/// </summary>
	internal unsafe static ulong GetMaxNodeCount320(Native.bfp* _Al)
	{
		return 288230376151711743uL;
	}

	/// <summary>
	/// Moves the address stored in self by _Off steps of 32 bytes. For example, _Off = 3 adds 96
	/// and _Off = -1 subtracts 32.
	/// </summary>
	internal unsafe static Native.awa* AdvanceBy32Bytes(Native.awa* self, long _Off)
	{
		*(long*)self += _Off * 32;
		return self;
	}

	/// <summary>
	/// Same arithmetic as AdvanceBy32Bytes, applied to a different holder type.
	/// </summary>
	internal unsafe static Native.GmHolder* AdvanceBy32BytesAlt(Native.GmHolder* self, long _Off)
	{
		*(long*)self += _Off * 32;
		return self;
	}

	/// <summary>
	/// Same release as FreeNodeBuffer. The count is not consulted.
	/// </summary>
	internal unsafe static void FreeNodeBufferChecked(Native.bfu* self, Native.NativeBlob320* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static ulong GetMaxAllocCount(Native.bfp* self)
	{
		return 288230376151711743uL;
	}

	/// <summary>
	/// Allocates _Count nodes of 320 bytes each. A zero count returns null without calling atzf, so
	/// for zero a null result does not mean failure.
	/// </summary>
	internal unsafe static Native.NativeBlob320* AllocateNodes320(Native.bfo* self, ulong _Count)
	{
		void* result = null;
		if (_Count != 0L)
		{
			// The limit keeps the byte size from wrapping: 57646075230342348 × 320 =
			// 18446744073709551360, which is at most ulong.MaxValue. A larger count skips @new, so
			// result stays null.
			if (_Count <= 57646075230342348uL)
			{
				result = @new(_Count * 320uL);
			}
			// This branch is reached both for an oversized count and for @new returning null. atzf
			// is called, and if it returns, null goes back to the caller, who must test it.
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob320*)result;
	}

	/// <summary>
	/// Same count check, size and failure handling as AllocateNodes320; only the receiver type
	/// differs.
	/// </summary>
	internal unsafe static Native.NativeBlob320* AllocateNodes320Unchecked(Native.bfu* self, ulong _Count)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 57646075230342348uL)
			{
				result = @new(_Count * 320uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob320*)result;
	}

	/// <summary>
	/// Two handles are equal when their first 64-bit words, the stored pointers, match. MarshalAs
	/// U1 passes the bool to native code as a single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSameHandle(boost.pk* self, boost.pk* other)
	{
		return *(long*)self == *(long*)other;
	}

	/// <summary>
	/// Inverse test for iterator handles, again comparing only the first 8 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotSameHandle(boost.iterators.ack* lhs, boost.iterators.ack* rhs)
	{
		return *(long*)lhs != *(long*)rhs;
	}

	/// <summary>
	/// Reads the iterator's stored word as a directory_entry pointer. If that word is zero, the
	/// result is null.
	/// </summary>
	internal unsafe static boost.filesystem.directory_entry* GetDirectoryEntryValue(boost.filesystem.directory_iterator* f)
	{
		return (boost.filesystem.directory_entry*)(*(long*)f);
	}

	/// <summary>
	/// Advancing is handed to aude, which receives the iterator reinterpreted as boost.detail.aed*
	/// and a null second argument.
	/// </summary>
	internal unsafe static void AdvanceDirectoryIterator(boost.filesystem.directory_iterator* f)
	{
		aude((boost.detail.aed*)f, null);
	}

	internal unsafe static Native.StringBuffer* IdentityKc(Native.StringBuffer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// This ordering predicate never reports one element as less than another, so under it every
	/// pair counts as equivalent.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlwaysFalseLess(Native.bfg* _Left, Native.bfg* _Right)
	{
		return false;
	}

	internal unsafe static Native.avs* IdentityAvs(Native.avs* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Returns self without reading or storing source.
	/// </summary>
	internal unsafe static Native.bfm* SetSourceHandle(Native.bfm* self, Native.bfu* source)
	{
		return self;
	}

	internal unsafe static Native.Record16Bytes06* IdentityBfa(Native.Record16Bytes06* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The cast through void* keeps the address, so the result is always v.
	/// </summary>
	internal unsafe static boost.filesystem.directory_entry* IdentityDirectoryEntry(boost.filesystem.directory_entry* v)
	{
		return (boost.filesystem.directory_entry*)((void*)v);
	}

	/// <summary>
	/// Exchanges the two node pointers through a temporary. Passing the same slot twice leaves it
	/// unchanged.
	/// </summary>
	internal unsafe static void SwapNodePointers(Native.NativeBlob320** _Left, Native.NativeBlob320** _Right)
	{
		Native.NativeBlob320* left = *_Left;
		*_Left = *_Right;
		*_Right = left;
	}

	/// <summary>
	/// Delegates filling _Count PathString slots from _First with *_Pval to ajrr. The default tag
	/// value only selects the overload and carries no data.
	/// </summary>
	internal unsafe static void FillNodesWithTag(Native.PathString* _First, ulong _Count, Native.PathString* _Pval, Native.awt* _Al)
	{
		Native._Nonscalar_ptr_iterator_tag _Unchecked_itr = default(Native._Nonscalar_ptr_iterator_tag);
		Module1.ajrr(_First, _Count, _Pval, _Al, 0, _Unchecked_itr);
	}

	/// <summary>
	/// Same delegation for GmValue elements, through ajrs.
	/// </summary>
	internal unsafe static void FillGmNodesWithTag(Native.GmValue* _First, ulong _Count, Native.GmValue* _Pval, Native.awz* _Al)
	{
		Native._Nonscalar_ptr_iterator_tag _Unchecked_itr = default(Native._Nonscalar_ptr_iterator_tag);
		Module1.ajrs(_First, _Count, _Pval, _Al, 0, _Unchecked_itr);
	}

	internal unsafe static Native.NativeBlob320** IdentityNodePointer(Native.NativeBlob320** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The body is empty, so neither the slot nor what it points to is touched.
	/// </summary>
	internal unsafe static void ReleaseNodePointerSlot(Native.bfo* self, Native.NativeBlob320** _Ptr)
	{
	}

	internal unsafe static util.SPosixXattr* AllocateXattrs(ulong _Count, util.SPosixXattr* hint)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 288230376151711743uL)
			{
				result = @new(_Count * 64uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (util.SPosixXattr*)result;
	}

	internal unsafe static util.CFileInfo* IdentityCFileInfo(util.CFileInfo* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Runs ajju on the CFileInfo in place. Its storage is not freed here, unlike
	/// ReleaseFileInfoHandle with bit 0 set.
	/// </summary>
	internal unsafe static void DestroyFileInfo(Native.bfo* self, util.CFileInfo* _Ptr)
	{
		Module1.ajju(_Ptr);
	}

	/// <summary>
	/// Copies the node pointer held in *value into *_Ptr. A null _Ptr is accepted and nothing is
	/// written.
	/// </summary>
	internal unsafe static void ConstructNodeSlot(Native.bfo* self, Native.NativeBlob320** _Ptr, Native.NativeBlob320** value)
	{
		Native.NativeBlob320** ptr = _Ptr;
		bool flag = false;
		// flag is set on both normal paths, so the two-argument delete in the finally block runs
		// only if the copy throws before flag becomes true.
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same allocation rules as AllocateNodes320, without a receiver. hint is never read.
	/// </summary>
	internal unsafe static Native.NativeBlob320* AllocateNodes320Alt(ulong _Count, Native.NativeBlob320* hint)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 57646075230342348uL)
			{
				result = @new(_Count * 320uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob320*)result;
	}

	/// <summary>
	/// Reads the boost.pk's stored word as a dir_itr_imp pointer, the same word IsSameHandle
	/// compares.
	/// </summary>
	internal unsafe static boost.filesystem.detail.dir_itr_imp* GetDirIterImpFromPointer(boost.pk* self)
	{
		return (boost.filesystem.detail.dir_itr_imp*)(*(long*)self);
	}

	/// <summary>
	/// 64-byte-node counterpart of ToNodeHandleSlot: a pure cast, with no memory access.
	/// </summary>
	internal unsafe static Native.NativeBlob64** ToNodeSlotBfr(Native.NativeBlob64* _Pnode)
	{
		return (Native.NativeBlob64**)_Pnode;
	}

	/// <summary>
	/// Returns the node address that InitIteratorFromNode stored.
	/// </summary>
	internal unsafe static Native.NativeBlob64* GetBfrNodeValue(Native.NativeBlob8G* self)
	{
		return (Native.NativeBlob64*)(*(long*)self);
	}

	/// <summary>
	/// Returns the node address that InitIteratorFromNodeList stored.
	/// </summary>
	internal unsafe static Native.NativeBlob320* GetBfqNodeValue(Native.NativeBlob8F* self)
	{
		return (Native.NativeBlob320*)(*(long*)self);
	}

	/// <summary>
	/// index is ignored, and the same address is returned.
	/// </summary>
	internal unsafe static boost.filesystem.directory_entry* IdentityDirectoryEntryIndexed(boost.filesystem.directory_entry* v, int index)
	{
		return (boost.filesystem.directory_entry*)((void*)v);
	}

	/// <summary>
	/// Stores the entry address as the holder's only word. GetDetailDirectoryEntry reads it back.
	/// </summary>
	internal unsafe static boost.detail.aed* SetDetailDirectoryEntry(boost.detail.aed* self, boost.filesystem.directory_entry* v)
	{
		*(long*)self = (long)v;
		return self;
	}

	internal unsafe static boost.filesystem.directory_entry* GetDetailDirectoryEntry(boost.detail.aed* self)
	{
		return (boost.filesystem.directory_entry*)(*(long*)self);
	}

	internal unsafe static ulong GetMaxCountBew(Native.Record16Bytes07* self)
	{
		return 288230376151711743uL;
	}

	/// <summary>
	/// Matches the 320-byte allocation limit: 57646075230342348 × 320 still fits in a ulong.
	/// </summary>
	internal unsafe static ulong GetMaxCountBfa(Native.Record16Bytes06* self)
	{
		return 57646075230342348uL;
	}

	/// <summary>
	/// Returns other and ignores self.
	/// </summary>
	internal unsafe static Native.bfx* ReturnSecondNode(Native.LongBlockY* self, Native.bfx* other)
	{
		return other;
	}

	/// <summary>
	/// Same limit that AllocateNodes64Bfx checks.
	/// </summary>
	internal unsafe static ulong GetMaxCountBfx(Native.bfx* self)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong GetMaxCountBfoAlt(Native.bfo* self)
	{
		return 57646075230342348uL;
	}

	internal unsafe static Native.bfx* IdentityBfx(Native.bfx* self)
	{
		return self;
	}

	internal unsafe static ulong GetMaxCountBfzAlt(Native.bfz* _Al)
	{
		return 288230376151711743uL;
	}

	/// <summary>
	/// Same limit that AllocateNodes320Unchecked checks.
	/// </summary>
	internal unsafe static ulong GetMaxCountBfuAlt(Native.bfu* _Al)
	{
		return 57646075230342348uL;
	}

	internal unsafe static Native.bfz* IdentityBfz(Native.bfz* self)
	{
		return self;
	}

	internal unsafe static ulong GetMaxCountBfzCheck(Native.bfz* self)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong GetMaxCountBfuCheck(Native.bfu* self)
	{
		return 57646075230342348uL;
	}

	/// <summary>
	/// Two directory iterators are equal when their stored words match. The tag argument only picks
	/// this overload.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSameDirectoryIterator(boost.filesystem.directory_iterator* f1, boost.filesystem.directory_iterator* f2, boost.mpl.bw tag)
	{
		return *(long*)f1 == *(long*)f2;
	}

	/// <summary>
	/// Always true, so every pair of elements is reported as less in both orders.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlwaysTrueLess(Native.bfg* _Left, Native.bfg* _Right)
	{
		return true;
	}

	/// <summary>
	/// Returns a default tag. Its two pointer arguments are not inspected.
	/// </summary>
	internal unsafe static Native._Nonscalar_ptr_iterator_tag MakeIteratorTag(util.SPosixXattr* first, util.SPosixXattr* second)
	{
		Native._Nonscalar_ptr_iterator_tag result = default(Native._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Passes the range [_First, _Last), the destination and _Al to ajtg with a default tag, and
	/// returns what ajtg returns.
	/// </summary>
	internal unsafe static util.SPosixXattr* CopySposixXattrs(util.SPosixXattr* _First, util.SPosixXattr* _Last, util.SPosixXattr* _Dest, Native.bfg* _Al)
	{
		Native._Nonscalar_ptr_iterator_tag _Unchecked_itr = default(Native._Nonscalar_ptr_iterator_tag);
		return Module1.ajtg(_First, _Last, _Dest, _Al, _Unchecked_itr);
	}

	internal unsafe static util.file_short_info_t* IdentityFileShortInfo(util.file_short_info_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static util.CFileInfo* IdentityCFileInfoAlt(util.CFileInfo* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same exchange as SwapNodePointers.
	/// </summary>
	internal unsafe static void SwapNodePointersAlt(Native.NativeBlob320** _Left, Native.NativeBlob320** _Right)
	{
		Native.NativeBlob320* left = *_Left;
		*_Left = *_Right;
		*_Right = left;
	}

	/// <summary>
	/// Empty body: the slot is left as it is.
	/// </summary>
	internal unsafe static void ReleaseNodePointerSlotAlt(Native.bfu* _Al, Native.NativeBlob320** _Ptr)
	{
	}

	/// <summary>
	/// Same teardown as DestroyFileInfo: ajju runs, and the memory is kept.
	/// </summary>
	internal unsafe static void DestroyFileInfoAlt(Native.bfu* _Al, util.CFileInfo* _Ptr)
	{
		Module1.ajju(_Ptr);
	}

	internal unsafe static Native.NativeBlob320** IdentityNodeSlot(Native.NativeBlob320** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructNodeSlotAlt(Native.bfu* _Al, Native.NativeBlob320** _Ptr, Native.NativeBlob320** value)
	{
		Native.NativeBlob320** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// SpecialName marks this as an operator method. It returns self and copies nothing from other.
	/// </summary>
	[SpecialName]
	internal unsafe static Native.bfp* SpecialAssignBfp(Native.bfp* self, Native.bfp* other)
	{
		return self;
	}

	/// <summary>
	/// Frees a buffer of 64-byte nodes with a single delete. _Count is unused.
	/// </summary>
	internal unsafe static void FreeNodeBufferBfx(Native.bfx* self, Native.NativeBlob64* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Allocates _Count elements of 64 bytes. The zero, limit and atzf failure rules are the same
	/// as in AllocateXattrs.
	/// </summary>
	internal unsafe static Native.NativeBlob64* AllocateNodes64Bfx(Native.bfx* self, ulong _Count)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 288230376151711743uL)
			{
				result = @new(_Count * 64uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob64*)result;
	}

	/// <summary>
	/// Same single-delete release for the bfz allocator.
	/// </summary>
	internal unsafe static void FreeNodeBuffer64Bfz(Native.bfz* self, Native.NativeBlob64* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same 64-byte allocation rules, for the bfz receiver.
	/// </summary>
	internal unsafe static Native.NativeBlob64* AllocateNodes64Bfz(Native.bfz* self, ulong _Count)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 288230376151711743uL)
			{
				result = @new(_Count * 64uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob64*)result;
	}

	/// <summary>
	/// Returns self. source is not read.
	/// </summary>
	internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyPointerBoost(boost.detail.sp_any_pointer* self, boost.pk* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* IdentitySpAnyPointerDirItr(boost.detail.sp_any_pointer* self, boost.filesystem.detail.dir_itr_imp* source)
	{
		return self;
	}

	/// <summary>
	/// Always true for any two allocators passed in.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AlwaysTrueBfp(Native.bfp* first, Native.bfp* second)
	{
		return true;
	}

	internal unsafe static util.SPosixXattr* IdentityXattrSource(util.SPosixXattr* _Src)
	{
		return _Src;
	}

	/// <summary>
	/// Same delegation to ajtg as CopySposixXattrs.
	/// </summary>
	internal unsafe static util.SPosixXattr* CopySposixXattrsAlt(util.SPosixXattr* _First, util.SPosixXattr* _Last, util.SPosixXattr* _Dest, Native.bfg* _Al)
	{
		Native._Nonscalar_ptr_iterator_tag _Unchecked_itr = default(Native._Nonscalar_ptr_iterator_tag);
		return Module1.ajtg(_First, _Last, _Dest, _Al, _Unchecked_itr);
	}

	/// <summary>
	/// Writes _Src into *_Dest and returns _Dest so that calls can be chained.
	/// </summary>
	internal unsafe static util.SPosixXattr** SetXattrSlot(util.SPosixXattr** _Dest, util.SPosixXattr* _Src)
	{
		*_Dest = _Src;
		return _Dest;
	}

	internal unsafe static util.file_short_info_t* IdentityFileShortInfoAlt(util.file_short_info_t* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Builds a file_short_info_t in place from value through ajih when _Ptr is non-null. A null
	/// slot is skipped.
	/// </summary>
	internal unsafe static void ConstructFileShortInfoSlot(Native.bfx* self, util.file_short_info_t* _Ptr, util.file_short_info_t* value)
	{
		util.file_short_info_t* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				// flag is set only after ajih returns, so the finally block deletes only when ajih
				// throws.
				Module1.ajih(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same in-place pattern for CFileInfo, with ajts doing the construction.
	/// </summary>
	internal unsafe static void ConstructCFileInfoSlot(Native.bfo* self, util.CFileInfo* _Ptr, util.CFileInfo* value)
	{
		util.CFileInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajts(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Calls ajtt on the element with flags 0.
	/// </summary>
	internal unsafe static void DestroyXattrSlot(Native.bfg* self, util.SPosixXattr* _Ptr)
	{
		Module1.ajtt(_Ptr, 0u);
	}

	internal unsafe static Native.NativeBlob320** IdentityBfqSlot(Native.NativeBlob320** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ReleaseNodePointerSlotBfu(Native.bfu* self, Native.NativeBlob320** _Ptr)
	{
	}

	internal unsafe static void DestroyFileInfoBfu(Native.bfu* self, util.CFileInfo* _Ptr)
	{
		Module1.ajju(_Ptr);
	}

	/// <summary>
	/// Same pointer copy into a slot as ConstructNodeSlot, for the bfu receiver.
	/// </summary>
	internal unsafe static void ConstructNodeSlotBfu(Native.bfu* self, Native.NativeBlob320** _Ptr, Native.NativeBlob320** value)
	{
		Native.NativeBlob320** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static Native.NativeBlob64** IdentityBfrSlot(Native.NativeBlob64** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies a 64-byte-node pointer into the slot. The finally block deletes only if the copy
	/// throws.
	/// </summary>
	internal unsafe static void ConstructBfrSlot(Native.bfx* self, Native.NativeBlob64** _Ptr, Native.NativeBlob64** value)
	{
		Native.NativeBlob64** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static Native.NativeBlob64* AllocateNodes64(ulong _Count, Native.NativeBlob64* hint)
	{
		void* result = null;
		if (_Count != 0L)
		{
			if (_Count <= 288230376151711743uL)
			{
				result = @new(_Count * 64uL);
			}
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.NativeBlob64*)result;
	}

	/// <summary>
	/// Runs ajju to tear the object down, then frees its storage only when bit 0 of flags is set.
	/// For example, flags = 1 frees and flags = 0 keeps the memory. The original address is
	/// returned either way, and after a free it must not be used.
	/// </summary>
	internal unsafe static void* ReleaseFileInfoHandle(util.CFileInfo* self, uint flags)
	{
		Module1.ajju(self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Returns null whatever typeInfo is passed.
	/// </summary>
	internal unsafe static void* GetNullTypeInfo(boost.detail.aff* self, type_info* typeInfo)
	{
		return null;
	}

	/// <summary>
	/// Always returns null.
	/// </summary>
	internal unsafe static void* GetNullPointer(boost.detail.aff* self)
	{
		return null;
	}

	/// <summary>
	/// Same in-place ajih construction as ConstructFileShortInfoSlot, for the bfz allocator.
	/// </summary>
	internal unsafe static void ConstructFileShortInfoSlotBfz(Native.bfz* _Al, util.file_short_info_t* _Ptr, util.file_short_info_t* value)
	{
		util.file_short_info_t* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajih(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same ajts construction as ConstructCFileInfoSlot, for the bfu allocator.
	/// </summary>
	internal unsafe static void ConstructCFileInfoSlotBfu(Native.bfu* _Al, util.CFileInfo* _Ptr, util.CFileInfo* value)
	{
		util.CFileInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajts(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same ajtt call with flags 0 as DestroyXattrSlot.
	/// </summary>
	internal unsafe static void DestroyXattrSlotBfp(Native.bfp* _Al, util.SPosixXattr* _Ptr)
	{
		Module1.ajtt(_Ptr, 0u);
	}

	internal unsafe static Native.NativeBlob64** IdentityBfrSlotAlt(Native.NativeBlob64** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same pointer-slot copy as ConstructBfrSlot, for the bfz allocator.
	/// </summary>
	internal unsafe static void ConstructBfrSlotBfz(Native.bfz* _Al, Native.NativeBlob64** _Ptr, Native.NativeBlob64** value)
	{
		Native.NativeBlob64** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Builds an SPosixXattr in place from value through ajur. The finally block deletes only if
	/// ajur throws before flag is set.
	/// </summary>
	internal unsafe static void ConstructXattrSlot(Native.bfg* self, util.SPosixXattr* _Ptr, util.SPosixXattr* value)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Identical to ConstructFileShortInfoSlotBfz.
	/// </summary>
	internal unsafe static void ConstructFileShortInfoSlotAlt(Native.bfz* self, util.file_short_info_t* _Ptr, util.file_short_info_t* value)
	{
		util.file_short_info_t* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajih(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Identical to ConstructCFileInfoSlotBfu.
	/// </summary>
	internal unsafe static void ConstructCFileInfoSlotAlt(Native.bfu* self, util.CFileInfo* _Ptr, util.CFileInfo* value)
	{
		util.CFileInfo* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajts(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static void DestroyXattrSlotAlt(Native.bfp* self, util.SPosixXattr* _Ptr)
	{
		Module1.ajtt(_Ptr, 0u);
	}

	/// <summary>
	/// Identical to ConstructBfrSlotBfz.
	/// </summary>
	internal unsafe static void ConstructBfrSlotAlt(Native.bfz* self, Native.NativeBlob64** _Ptr, Native.NativeBlob64** value)
	{
		Native.NativeBlob64** ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				*(long*)_Ptr = *(long*)value;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Assignment operator: both CPosixXattrs are reinterpreted as Block24F, ajud does the copy,
	/// and self is returned for chaining.
	/// </summary>
	[SpecialName]
	internal unsafe static util.CPosixXattrs* AssignCPosixXattrs(util.CPosixXattrs* self, util.CPosixXattrs* other)
	{
		Module1.ajud((Native.Block24F*)self, (Native.Block24F*)other);
		return self;
	}

	/// <summary>
	/// Copies the first 8 bytes of self into target. Only that word moves.
	/// </summary>
	internal unsafe static Native.beu* CopyBfbToBeu(Native.Block24F* self, Native.beu* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	/// <summary>
	/// Returns other and ignores self.
	/// </summary>
	internal unsafe static Native.bfg* ReturnSecondBfg(Native.bfg* self, Native.bfg* other)
	{
		return other;
	}

	/// <summary>
	/// Returns self; _Right is not read.
	/// </summary>
	internal unsafe static Native.bfg* ReturnFirstBfg(Native.bfg* self, Native.bfp* _Right)
	{
		return self;
	}

	internal unsafe static Native.bfp* IdentityBfpFirst(Native.bfp* self, Native.bfp* _Al)
	{
		return self;
	}

	/// <summary>
	/// Stores the element address as the iterator's only state. _Pvector is ignored.
	/// GetXattrFromBeu reads the address back.
	/// </summary>
	internal unsafe static Native.beu* SetXattrIteratorSlot(Native.beu* self, util.SPosixXattr* _Parg, Native._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal unsafe static Native.bfp* ReturnSecondBfp(Native.bfp* self, Native.bfp* other)
	{
		return other;
	}

	internal unsafe static util.SPosixXattr* IdentityXattrArg(util.SPosixXattr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same ajur construction as ConstructXattrSlot, for the bfp receiver.
	/// </summary>
	internal unsafe static void ConstructXattrSlotBfp(Native.bfp* _Al, util.SPosixXattr* _Ptr, util.SPosixXattr* value)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same ajur construction, with the null-slot skip and the delete only on a throw.
	/// </summary>
	internal unsafe static void ConstructXattrSlotAlt2(Native.bfp* self, util.SPosixXattr* _Ptr, util.SPosixXattr* value)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Like CopySposixXattrs, but hands the range to ajuv instead of ajtg.
	/// </summary>
	internal unsafe static util.SPosixXattr* CopyXattrsRange(util.SPosixXattr* _First, util.SPosixXattr* _Last, util.SPosixXattr* _Dest, Native.bfg* _Al)
	{
		Native._Nonscalar_ptr_iterator_tag _Unchecked_itr = default(Native._Nonscalar_ptr_iterator_tag);
		return Module1.ajuv(_First, _Last, _Dest, _Al, _Unchecked_itr);
	}

	/// <summary>
	/// Reads the element address stored by SetXattrIteratorSlot.
	/// </summary>
	internal unsafe static util.SPosixXattr* GetXattrFromBeu(Native.beu* self)
	{
		return (util.SPosixXattr*)(*(long*)self);
	}

	/// <summary>
	/// Returns a default tag and ignores both pointers.
	/// </summary>
	internal unsafe static Native._Nonscalar_ptr_iterator_tag MakeIteratorTagAlt(util.SPosixXattr* first, util.SPosixXattr* second)
	{
		Native._Nonscalar_ptr_iterator_tag result = default(Native._Nonscalar_ptr_iterator_tag);
		return result;
	}

	/// <summary>
	/// Same ajur construction, for the bfg receiver.
	/// </summary>
	internal unsafe static void ConstructXattrSlotBfg(Native.bfg* self, util.SPosixXattr* _Ptr, util.SPosixXattr* value)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static util.SPosixXattr* IdentityXattrArgAlt(util.SPosixXattr* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same ajur construction, for the bfp allocator.
	/// </summary>
	internal unsafe static void ConstructXattrSlotBfpAlt(Native.bfp* _Al, util.SPosixXattr* _Ptr, util.SPosixXattr* value)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, value);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Same ajur construction, from _Val.
	/// </summary>
	internal unsafe static void ConstructXattrSlotValue(Native.bfp* self, util.SPosixXattr* _Ptr, util.SPosixXattr* _Val)
	{
		util.SPosixXattr* ptr = _Ptr;
		bool flag = false;
		try
		{
			if (_Ptr == null)
			{
				flag = true;
			}
			else
			{
				Module1.ajur(_Ptr, _Val);
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Always 0, whatever log object is passed.
	/// </summary>
	internal unsafe static ulong GetZeroCountLog(logging.receiver.COutputDebugStringLog* self)
	{
		return 0uL;
	}

	/// <summary>
	/// Casts the unsigned Win32 process id to int. An id above int.MaxValue comes out negative.
	/// </summary>
	internal static int GetCurrentProcessIdValue()
	{
		return (int)GetCurrentProcessId();
	}

	/// <summary>
	/// Same unsigned-to-int cast, for the current thread id.
	/// </summary>
	internal static int GetCurrentThreadIdValue()
	{
		return (int)GetCurrentThreadId();
	}

	/// <summary>
	/// Delegates the whole conversion to ParseInt32.
	/// </summary>
	internal unsafe static int ConvertStringToInt(Native.PathString* str)
	{
		return ParseInt32(str);
	}

	/// <summary>
	/// Forwards lpParam to ajvx and returns its value unchanged.
	/// </summary>
	internal unsafe static uint ThreadStartAdapter(void* lpParam)
	{
		return Module1.ajvx(lpParam);
	}

	/// <summary>
	/// Calls ajwc only when ajwb returns false for the same name.
	/// </summary>
	internal unsafe static void SetThreadNameIfNeeded(sbyte* threadName)
	{
		if (!Module1.ajwb(threadName))
		{
			Module1.ajwc(threadName);
		}
	}

	/// <summary>
	/// Treats the event as its win_handle_t and resets the stored handle through ResetHandle.
	/// </summary>
	internal unsafe static win.win_event_t* InitializeEventWithHandle(win.win_event_t* self)
	{
		Module1.ResetHandle((win.win_handle_t*)self);
		return self;
	}

	/// <summary>
	/// Adopts hEvent as the stored handle through SetHandle. No new handle is created here.
	/// </summary>
	internal unsafe static win.win_event_t* InitializeEventWithHandle(win.win_event_t* self, void* hEvent)
	{
		Module1.SetHandle((win.win_handle_t*)self, hEvent);
		return self;
	}

	/// <summary>
	/// Closes the stored handle through CloseHandleIfValid. The event object itself is not freed.
	/// </summary>
	internal unsafe static void DestroyEvent(win.win_event_t* self)
	{
		Module1.CloseHandleIfValid((win.win_handle_t*)self);
	}

	/// <summary>
	/// Same reset as InitializeEventWithHandle, for the manual-reset type.
	/// </summary>
	internal unsafe static win.win_manual_reset_event_t* InitializeManualResetEventWithHandle(win.win_manual_reset_event_t* self)
	{
		Module1.ResetHandle((win.win_handle_t*)self);
		return self;
	}

	/// <summary>
	/// Adopts hEvent into a manual-reset event through SetHandle.
	/// </summary>
	internal unsafe static win.win_manual_reset_event_t* InitializeManualResetEventWithHandle(win.win_manual_reset_event_t* self, void* hEvent)
	{
		Module1.SetHandle((win.win_handle_t*)self, hEvent);
		return self;
	}

	/// <summary>
	/// Reads the holder's first pointer-sized field as the event address.
	/// </summary>
	internal unsafe static win.win_event_t* GetEventHandle(boost.bgf* self)
	{
		return (win.win_event_t*)(*(void**)self);
	}

	/// <summary>
	/// Returns self. source is not read.
	/// </summary>
	internal unsafe static boost.detail.sp_any_pointer* SetAnyPointerFromBgf(boost.detail.sp_any_pointer* self, boost.bgf* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* SetAnyPointerFromEvent(boost.detail.sp_any_pointer* self, win.win_event_t* source)
	{
		return self;
	}

	/// <summary>
	/// Returns null whatever typeInfo is passed.
	/// </summary>
	internal unsafe static void* GetNullTypeInfoBgg(boost.detail.bgg* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullPointerBgg(boost.detail.bgg* self)
	{
		return null;
	}

	/// <summary>
	/// Does nothing for null. Otherwise it closes the handle before freeing the object, so the
	/// handle is released while the object is still valid.
	/// </summary>
	internal unsafe static void DeleteEvent(win.win_event_t* x)
	{
		if (x != null)
		{
			Module1.CloseHandleIfValid((win.win_handle_t*)x);
			delete((void*)x);
		}
	}

	/// <summary>
	/// Closes the handle, then frees the event only when bit 0 of flags is set. It returns the
	/// original address either way.
	/// </summary>
	internal unsafe static void* ReleaseEventHandle(win.win_event_t* self, uint flags)
	{
		Module1.CloseHandleIfValid((win.win_handle_t*)self);
		if ((flags & 1u) != 0u)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Reads the holder's first pointer-sized field as the thread context.
	/// </summary>
	internal unsafe static synch.CThreadContext* GetThreadContext2(boost.OpaqueBlock19* self)
	{
		return (synch.CThreadContext*)(*(void**)self);
	}

	/// <summary>
	/// True when the stored pointer is null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullBdg(boost.OpaqueBlock19* self)
	{
		return *(void**)self == null;
	}

	/// <summary>
	/// True when the stored pointer is non-null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNonNullBgm(boost.OpaqueBlock07* self)
	{
		return *(void**)self != null;
	}

	/// <summary>
	/// Casts the result of audr on the holder to a smart-pointer container.
	/// </summary>
	internal unsafe static synch.SSmartPointerContainer* GetSmartPointerContainer(boost.bgn* self)
	{
		return (synch.SSmartPointerContainer*)Module1.audr((void*)self);
	}

	internal unsafe static synch.SSmartPointerContainer* GetSmartPointerContainerAlt(boost.bgn* self)
	{
		return (synch.SSmartPointerContainer*)Module1.audr((void*)self);
	}

	/// <summary>
	/// Deletes the pointer held in the first field, not the holder itself.
	/// </summary>
	internal unsafe static void DeleteBgpPointer(Native.NativeBlock16Slot48* self)
	{
		delete(*(void**)self);
	}

	internal unsafe static void DeleteBgqPointer(Native.NativeBlock16Slot25* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// Copies the first word of self into target as the iterator's node.
	/// </summary>
	internal unsafe static Native.NativeBlock8Slot06* CopyBgoToBgt(Native.NativeBlob16H* self, Native.NativeBlock8Slot06* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	/// <summary>
	/// Stores the node that ajzj finds for _Keyval in self as the iterator's state.
	/// </summary>
	internal unsafe static Native.NativeBlock8Slot06* CopyBgoToBgtWithKey(Native.NativeBlob16H* self, Native.NativeBlock8Slot06* target, boost.thread.id* _Keyval)
	{
		*(long*)target = (long)Module1.ajzj(self, _Keyval);
		return target;
	}

	/// <summary>
	/// Orders thread ids by their first 32-bit unsigned field; for example 7 sorts before 12. self
	/// is not used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanThreadId(Native.bgr* self, boost.thread.id* _Left, boost.thread.id* _Right)
	{
		return *(uint*)_Left < *(uint*)_Right;
	}

	internal unsafe static Native.bgr* ReturnSecondBgr(Native.NativeBlock16Slot48* self, Native.bgr* other)
	{
		return other;
	}

	internal unsafe static Native.bgs* IdentityBgs(Native.bgs* self)
	{
		return self;
	}

	internal unsafe static void DeleteBgvPointer(Native.NativeBlob16Q* self)
	{
		delete(*(void**)self);
	}

	/// <summary>
	/// Returns the address 32 bytes past the node the iterator holds. The Record24Bytes01 value is
	/// read from that offset.
	/// </summary>
	internal unsafe static Native.Record24Bytes01* GetBgtNextSlot(Native.NativeBlock8Slot06* self)
	{
		return (Native.Record24Bytes01*)(*(long*)self + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualsBgj(Native.NativeBlock8Slot02* self, Native.NativeBlock8Slot02* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static Native.NativeBlock56Slot01* GetBgxNode(Native.NativeBlock8B* self)
	{
		return (Native.NativeBlock56Slot01*)(*(long*)self);
	}

	/// <summary>
	/// Reinterprets the record address as a thread id, so the key is read from the start of the
	/// value.
	/// </summary>
	internal unsafe static boost.thread.id* CastToThreadId(Native.NativeBlob16H* self, Native.Record24Bytes01* _Val)
	{
		return (boost.thread.id*)_Val;
	}

	/// <summary>
	/// Frees a single node with one delete.
	/// </summary>
	internal unsafe static void FreeBgvNode(Native.NativeBlob16Q* self, Native.NativeBlock56Slot01* _Pnode)
	{
		delete((void*)_Pnode);
	}

	/// <summary>
	/// Stores the node address as the iterator's only word. _Plist is ignored.
	/// </summary>
	internal unsafe static Native.NativeBlock8Slot06* SetBgtNodeList(Native.NativeBlock8Slot06* self, Native.NativeBlock56Slot01* _Pnode, Native.NativeBlock16B* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.Record24Bytes01* GetBgtNextSlotAlt(Native.NativeBlock8Slot06* self)
	{
		return (Native.Record24Bytes01*)(*(long*)self + 32L);
	}

	internal unsafe static Native.Record24Bytes01* IdentityBgw(Native.Record24Bytes01* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Reads self's first word as the address of an array of node pointers. GetBgoNodeSlotPlus8 and
	/// GetBgoNodeSlotPlus16 return its second and third entries.
	/// </summary>
	internal unsafe static Native.NativeBlock56Slot01** GetBgoNodeSlot(Native.NativeBlob16H* self)
	{
		return (Native.NativeBlock56Slot01**)(*(long*)self);
	}

	/// <summary>
	/// 8 bytes is one pointer further, so this is entry index 1.
	/// </summary>
	internal unsafe static Native.NativeBlock56Slot01** GetBgoNodeSlotPlus8(Native.NativeBlob16H* self)
	{
		return (Native.NativeBlock56Slot01**)(*(long*)self + 8L);
	}

	internal unsafe static Native.bha* ReturnSecondBha(Native.NativeBlob16Q* self, Native.bha* other)
	{
		return other;
	}

	/// <summary>
	/// Releases nodes with a single delete. _Count is unused.
	/// </summary>
	internal unsafe static void FreeBhaNodes(Native.bha* self, Native.NativeBlock56Slot01* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static Native.NativeBlock56Slot01** ToBguNodeSlot(Native.NativeBlock56Slot01* _Pnode)
	{
		return (Native.NativeBlock56Slot01**)_Pnode;
	}

	/// <summary>
	/// Same single-word node store as SetBgtNodeList.
	/// </summary>
	internal unsafe static Native.NativeBlock8Slot02* SetBgjNodeList(Native.NativeBlock8Slot02* self, Native.NativeBlock56Slot01* _Pnode, Native.NativeBlock16B* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Same 32-byte offset to the stored value as GetBgtNextSlot.
	/// </summary>
	internal unsafe static Native.Record24Bytes01* GetBgjNextSlot(Native.NativeBlock8Slot02* self)
	{
		return (Native.Record24Bytes01*)(*(long*)self + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualsBgj(Native.NativeBlock8Slot02* self, Native.NativeBlock8Slot02* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// 16 bytes on, so this is entry index 2 of the same array.
	/// </summary>
	internal unsafe static Native.NativeBlock56Slot01** GetBgoNodeSlotPlus16(Native.NativeBlob16H* self)
	{
		return (Native.NativeBlock56Slot01**)(*(long*)self + 16L);
	}

	internal unsafe static Native.bha* IdentityBha(Native.bha* self)
	{
		return self;
	}

	/// <summary>
	/// Same single delete. count is unused.
	/// </summary>
	internal unsafe static void FreeBhbNodes(Native.bhb* self, Native.NativeBlock56Slot01* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// akat moves the same single word in place, reading this iterator as NativeBlock8B. self is
	/// then returned.
	/// </summary>
	internal unsafe static Native.NativeBlock8Slot02* AdvanceBgjIterator(Native.NativeBlock8Slot02* self)
	{
		Module1.akat((Native.NativeBlock8B*)self);
		return self;
	}

	/// <summary>
	/// Stores the node address as the iterator's only state. GetBgxNode reads it back.
	/// </summary>
	internal unsafe static Native.NativeBlock8B* SetBgxNodeList(Native.NativeBlock8B* self, Native.NativeBlock56Slot01* _Pnode, Native.NativeBlock16B* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.bhb* IdentityBhb(Native.bhb* self)
	{
		return self;
	}
}
