/*
 * Pointer-level helpers that treat the first 8 bytes of each argument as a stored pointer or
 * handle, then read it, write it, swap it, compare it or offset it. Four groups stand out:
 * allocators that check a count against a fixed cap before sizing a block, iterator accessors that
 * reach a node's value at 16 or 32 bytes past the stored node pointer, teardown routines that run
 * a cleanup call and then free only when asked, and forwarders that reinterpret one pointer type
 * as another and pass it to another Module1 routine. The methods shown keep no state of their own
 * and act only on the memory handed to them, so callers own every block and handle involved.
 * Several functions return their argument untouched or return null, so only their types carry
 * meaning.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Exchanges the two 8-byte pointer values by reading and writing them as longs. The temporary
	/// keeps the left value so the second write doesn't lose it. Only the slots change; the nodes
	/// they point at are not touched.
	/// </summary>
	internal unsafe static void SwapNodePointers(Native.ayh** _Left, Native.ayh** _Right)
	{
		Native.ayh* ptr = (Native.ayh*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	/// <summary>
	/// Identity pass-through: returns the same slot address it was given.
	/// </summary>
	internal unsafe static Native.bvg** ForwardNodeRef(Native.bvg** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body, so nothing is freed here; the caller stays responsible for the block.
	/// </summary>
	internal unsafe static void ReleaseAllocatedBlock(Native.bve* _Al, Native.bvg** _Ptr)
	{
	}

	/// <summary>
	/// Ignores the allocator argument and passes the element to acnm with true and 0 as the other
	/// arguments.
	/// </summary>
	internal unsafe static void DestroyNodeAt(Native.bve* _Al, GmValue* _Ptr)
	{
		acnm(_Ptr, true, 0uL);
	}

	/// <summary>
	/// Copies the pointer held in _Pval into the slot at _Ptr. A null _Ptr skips the write but
	/// still counts as constructed, so the finally block does nothing in that case.
	/// </summary>
	internal unsafe static void ConstructNodeCopy(Native.bve* _Al, Native.bvg** _Ptr, Native.bvg** _Pval)
	{
		Native.bvg** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Pval;
			}
			constructed = true;
		}
		finally
		{
			// Reached only if the copy above faults before the flag is set; the same address is
			// then passed to delete as both arguments.
			if (!constructed)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Returns a block for _Count 48-byte elements, or null for a count of zero without allocating
	/// anything.
	/// </summary>
	internal unsafe static Native.bvg* AllocateNodeBlock(ulong _Count, Native.bvg* _P)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			// The cap keeps the byte size within 64 bits: 384307168202282325 × 48 =
			// 18446744073709551600, which is at most 2^64 − 1. One more element would overflow, so
			// larger counts call atzf and return null.
			if (_Count > 384307168202282325uL)
			{
				atzf();
				return null;
			}
			// For example, _Count 3 asks @new for 144 bytes. Because of the cap above, the checked
			// product can't overflow.
			result = @new(checked(_Count * 48uL));
			// A null from @new is handled the same way as an oversized count: atzf is called and
			// null is returned.
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (Native.bvg*)result;
	}

	/// <summary>
	/// Copies the stored pointer from _Al into _Right and returns _Right so the call can be
	/// chained.
	/// </summary>
	internal unsafe static Native.buy* CopyIteratorState(Native.bux* _Al, Native.buy* _Right)
	{
		*(long*)_Right = *(long*)_Al;
		return _Right;
	}

	/// <summary>
	/// Reads the node pointer held in the first 8 bytes of the iterator.
	/// </summary>
	internal unsafe static Native.bvg* ReadNodePointer(Native.buy* _This_arg)
	{
		return (Native.bvg*)(*(long*)_This_arg);
	}

	/// <summary>
	/// MaxNodeSize and the three Max* functions after it return the same cap that AllocateNodeBlock
	/// checks, so size checks made through any of them agree with the allocator.
	/// </summary>
	internal unsafe static ulong MaxNodeSize(Native.buz* _Types)
	{
		return 384307168202282325uL;
	}

	internal unsafe static ulong MaxNodeCount(Native.bve* _Types)
	{
		return 384307168202282325uL;
	}

	internal unsafe static ulong MaxAllocatorCount(Native.bvi* _Other)
	{
		return 384307168202282325uL;
	}

	internal unsafe static ulong MaxAllocatorSize(Native.bvi* _Other)
	{
		return 384307168202282325uL;
	}

	/// <summary>
	/// Returns the tag pointer unchanged and ignores the second argument.
	/// </summary>
	internal unsafe static Native.bidirectional_iterator_tag* ForwardIteratorTag(Native.bidirectional_iterator_tag* _Tag, Native.bux* param1)
	{
		return _Tag;
	}

	internal unsafe static win.win_reg_key_t** ForwardRegKeyPointer(win.win_reg_key_t** _Left)
	{
		return _Left;
	}

	/// <summary>
	/// Same exchange as SwapNodePointers, using a temporary so neither value is lost.
	/// </summary>
	internal unsafe static void SwapNodePointerPair(Native.ayh** _Left, Native.ayh** _Right)
	{
		Native.ayh* ptr = (Native.ayh*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	/// <summary>
	/// Empty body; nothing is freed.
	/// </summary>
	internal unsafe static void ReleaseBlockByAllocator(Native.bvi* _Al, Native.bvg** _Ptr)
	{
	}

	/// <summary>
	/// Same as DestroyNodeAt, taking a bvi allocator: the element goes to acnm with true and 0.
	/// </summary>
	internal unsafe static void DestroyNodeByAllocator(Native.bvi* _Al, GmValue* _Ptr)
	{
		acnm(_Ptr, true, 0uL);
	}

	internal unsafe static Native.bvg** ForwardNodeRefAlt(Native.bvg** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Same copy-then-guard steps as ConstructNodeCopy, taking a bvi allocator.
	/// </summary>
	internal unsafe static void ConstructNodeCopyAlt(Native.bvi* _Al, Native.bvg** _Ptr, Native.bvg** _Pval)
	{
		Native.bvg** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Pval;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static Native.ayh** ForwardNodePointerRef(Native.ayh** _Left)
	{
		return _Left;
	}

	internal unsafe static void ReleaseBlockAlt(Native.bvi* _Al, Native.bvg** _Ptr)
	{
	}

	internal unsafe static void DestroyNodeAlt(Native.bvi* _Al, GmValue* _Ptr)
	{
		acnm(_Ptr, true, 0uL);
	}

	/// <summary>
	/// Same steps again: copy the pointer when the slot is non-null, and call delete only if the
	/// copy didn't finish.
	/// </summary>
	internal unsafe static void ConstructNodeCopyByAllocator(Native.bvi* _Al, Native.bvg** _Ptr, Native.bvg** _Pval)
	{
		Native.bvg** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Pval;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static Native.random_access_iterator_tag* ForwardRandomAccessTag(Native.random_access_iterator_tag* _Tag, Native.bfd* param1)
	{
		return _Tag;
	}

	/// <summary>
	/// Reinterprets the bve allocator as bvi at the same address and forwards the range to anly.
	/// MoveNodesBackward does the same through anma.
	/// </summary>
	internal unsafe static void MoveNodesForward(Native.bve* _Al, GmValue* _Ptr, GmValue* _Pval)
	{
		Module1.anly((Native.bvi*)_Al, _Ptr, _Pval);
	}

	internal unsafe static void MoveNodesByAllocator(Native.bvi* _Al, GmValue* _Ptr, GmValue* _Pval)
	{
		Module1.anly(_Al, _Ptr, _Pval);
	}

	internal unsafe static void MoveNodesBackward(Native.bve* _Al, GmValue* _Ptr, GmValue* _Pval)
	{
		Module1.anma((Native.bvi*)_Al, _Ptr, _Pval);
	}

	internal unsafe static void MoveNodesBackwardByAllocator(Native.bvi* _Al, GmValue* _Ptr, GmValue* _Pval)
	{
		Module1.anma(_Al, _Ptr, _Pval);
	}

	/// <summary>
	/// Sets the first byte of the trace-fail record to 1.
	/// </summary>
	internal unsafe static void MarkTraceFailed(logging.trace_fail_t* _Pfail)
	{
		*(sbyte*)_Pfail = 1;
	}

	/// <summary>
	/// True when the first 8 bytes are non-zero. The byte detour only normalises the result to 0 or
	/// 1 for the one-byte marshalled bool.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBoundNonNull(boost.bho* bp)
	{
		byte result;
		if (*(long*)bp == 0L)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBoundNonNullAlt(boost.bhp* bp)
	{
		byte result;
		if (*(long*)bp == 0L)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal unsafe static win.CTempPathFinder* ForwardTempPathFinder(win.CTempPathFinder* this_arg)
	{
		return this_arg;
	}

	/// <summary>
	/// Empty body; nothing is reset.
	/// </summary>
	internal unsafe static void ResetTempPathFinder(win.CTempPathFinder* _Param_this)
	{
	}

	/// <summary>
	/// Reads the stored pointer and retypes it as a record pointer.
	/// </summary>
	internal unsafe static Record16Bytes03* ReadHandleTarget(OpaqueBlock16* _This_arg)
	{
		return (Record16Bytes03*)(*(long*)_This_arg);
	}

	internal unsafe static SmallBlockH* CopyIteratorValue(Record16Bytes03* _This_arg, SmallBlockH* _Right)
	{
		*(long*)_Right = *(long*)_This_arg;
		return _Right;
	}

	/// <summary>
	/// Reads the stored pointer and adds 16 bytes: a pointer of 1000 gives 1016. There is no null
	/// check, so a zero pointer gives 16.
	/// </summary>
	internal unsafe static OpaqueBlock27* GetHandleOffset16(SmallBlockH* _This_arg)
	{
		return (OpaqueBlock27*)(*(long*)_This_arg + 16L);
	}

	/// <summary>
	/// Compares the two stored pointers by value. IsEqualPointer below is its exact complement.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualPointer(SmallBlockC* _This_arg, SmallBlockC* _Right)
	{
		return *(long*)_This_arg != *(long*)_Right;
	}

	/// <summary>
	/// GetVolumeInfo and GetVolumeInfoAlt both return the stored pointer as volume details; nothing
	/// is copied.
	/// </summary>
	internal unsafe static VolumeDetails* GetVolumeInfo(OpaqueBlock27* _This_arg)
	{
		return (VolumeDetails*)(*(long*)_This_arg);
	}

	internal unsafe static VolumeDetails* GetVolumeInfoAlt(OpaqueBlock27* _This_arg)
	{
		return (VolumeDetails*)(*(long*)_This_arg);
	}

	/// <summary>
	/// Retypes the node address so that its first field can be read as a pointer.
	/// </summary>
	internal unsafe static NativeBlob32C** NodeRefToPointer(NativeBlob32C* _Pnode)
	{
		return (NativeBlob32C**)_Pnode;
	}

	/// <summary>
	/// Stores the node pointer and ignores the list argument. Both variants below behave the same
	/// way.
	/// </summary>
	internal unsafe static SmallBlockH* SetNodeFromList(SmallBlockH* _This_arg, NativeBlob32C* _Pnode, NativeBlob16C* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	internal unsafe static OpaqueBlock27* GetNodeOffset16(SmallBlockC* _This_arg)
	{
		return (OpaqueBlock27*)(*(long*)_This_arg + 16L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualPointer(SmallBlockC* _This_arg, SmallBlockC* _Right)
	{
		return *(long*)_This_arg == *(long*)_Right;
	}

	internal unsafe static SmallBlockC* SetNodeFromListAlt(SmallBlockC* _This_arg, NativeBlob32C* _Pnode, NativeBlob16C* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	internal unsafe static NativeBlob8C* SetNodeFromListRef(NativeBlob8C* _This_arg, NativeBlob32C* _Pnode, NativeBlob16C* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	/// <summary>
	/// True when adaw returns a non-zero value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPathEqual(GmValue* _Left, char* _Right)
	{
		return adaw(_Left, _Right) != 0;
	}

	internal unsafe static void* GetHandleValue(ATL.CHandle* _This_arg)
	{
		return (void*)(*(long*)_This_arg);
	}

	/// <summary>
	/// Closes the handle only when it is non-zero, then writes 0 back. A second call therefore
	/// finds 0 and does nothing, with no double close.
	/// </summary>
	internal unsafe static void CloseHandleSafe(ATL.CHandle* _This_arg)
	{
		ulong num = (ulong)(*(long*)_This_arg);
		if (num != 0L)
		{
			CloseHandle((void*)num);
			*(long*)_This_arg = 0L;
		}
	}

	/// <summary>
	/// Same close-and-clear steps as CloseHandleSafe.
	/// </summary>
	internal unsafe static void CloseHandleSafeAlt(ATL.CHandle* _Param_this)
	{
		ulong num = (ulong)(*(long*)_Param_this);
		if (num != 0L)
		{
			CloseHandle((void*)num);
			*(long*)_Param_this = 0L;
		}
	}

	/// <summary>
	/// Overwrites the stored handle without closing the old one; call CloseHandleSafe first if a
	/// handle is already held.
	/// </summary>
	internal unsafe static ATL.CHandle* SetHandleValue(ATL.CHandle* _This_arg, void* h)
	{
		*(long*)_This_arg = (long)h;
		return _This_arg;
	}

	/// <summary>
	/// Returns stack_arg unchanged and ignores the exception pointer. The other sp_any_pointer
	/// forwarders in this class work the same way.
	/// </summary>
	internal unsafe static boost.detail.sp_any_pointer* ForwardFileLockedException(boost.detail.sp_any_pointer* stack_arg, exc.file_locked_exc_t* param1)
	{
		return stack_arg;
	}

	/// <summary>
	/// Always returns null, whatever the arguments. The Get*Null variants further down do the same.
	/// </summary>
	internal unsafe static void* GetTypeInfoNull(boost.detail.bvs* _This_arg, type_info* param1)
	{
		return null;
	}

	internal unsafe static void* GetNullPointer(boost.detail.bvs* _This_arg)
	{
		return null;
	}

	/// <summary>
	/// The manager's address is reinterpreted as the tokens map at the same address and handed to
	/// aqre. The same pointer is returned for chaining.
	/// </summary>
	internal unsafe static win.CWinImpersonationMngr* ResetImpersonationMngr(win.CWinImpersonationMngr* _This_arg)
	{
		Module1.aqre((win.CWinImpersonationTokensMap*)_This_arg);
		return _This_arg;
	}

	internal unsafe static void ReleaseImpersonationMngr(win.CWinImpersonationMngr* _Param_this)
	{
		Module1.aqrg((win.CWinImpersonationTokensMap*)_Param_this);
	}

	/// <summary>
	/// Both Impersonate overloads forward to the tokens map at the manager's address. This one
	/// passes an SSPI context id; the next passes domain and credentials to aqri.
	/// </summary>
	internal unsafe static void Impersonate(win.CWinImpersonationMngr* _This_arg, GmValue* sharePath, win.CGuid* sspiContextId)
	{
		Module1.aqrh((win.CWinImpersonationTokensMap*)_This_arg, sharePath, sspiContextId);
	}

	internal unsafe static void Impersonate(win.CWinImpersonationMngr* _This_arg, GmValue* sharePath, GmValue* domain, GmValue* username, GmValue* password)
	{
		Module1.aqri((win.CWinImpersonationTokensMap*)_This_arg, sharePath, domain, username, password);
	}

	/// <summary>
	/// Forwards the share path to aqrr on the same reinterpreted tokens map.
	/// </summary>
	internal unsafe static void RevertImpersonationSession(win.CWinImpersonationMngr* _This_arg, GmValue* sharePath)
	{
		Module1.aqrr((win.CWinImpersonationTokensMap*)_This_arg, sharePath);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNonZeroHandle(boost.bvt* bp)
	{
		byte result;
		if (*(long*)bp == 0L)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardSessionException(boost.detail.sp_any_pointer* stack_arg, boost.bev* param1)
	{
		return stack_arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardImpersonationSession(boost.detail.sp_any_pointer* stack_arg, win.win_impersonation_session_t* param1)
	{
		return stack_arg;
	}

	internal unsafe static void* GetTypeInfoNullAlt(boost.detail.bvu* _This_arg, type_info* param1)
	{
		return null;
	}

	internal unsafe static void* GetNullPointerAlt(boost.detail.bvu* _This_arg)
	{
		return null;
	}

	/// <summary>
	/// Null is a no-op. Otherwise aqxy runs on the session before its memory is freed, so the
	/// session is never freed without that call.
	/// </summary>
	internal unsafe static void DeleteImpersonationSession(win.win_impersonation_session_t* x)
	{
		if (x == null)
		{
			return;
		}
		Module1.aqxy(x);
		delete((void*)x);
	}

	/// <summary>
	/// aqxy always runs. Memory is freed only when bit 0 of flags is set, so flags 0 tears down in
	/// place and flags 1 also deletes. The pointer is returned either way and must not be used
	/// after a delete.
	/// </summary>
	internal unsafe static void* ReleaseImpersonationSession(win.win_impersonation_session_t* _This_arg, uint flags)
	{
		Module1.aqxy(_This_arg);
		if ((flags & 1u) != 0u)
		{
			delete((void*)_This_arg);
		}
		return (void*)_This_arg;
	}

	internal unsafe static void ForwardServerContextManager(win.sspi.CServerContextManger* this_arg, win.CGuid* contextId)
	{
		Module1.anpt(this_arg, contextId);
	}

	internal unsafe static win.sspi.CSecurityContext* GetSecurityContext(boost.bmk* _This_arg)
	{
		return (win.sspi.CSecurityContext*)(*(long*)_This_arg);
	}

	internal unsafe static win.sspi.CServerContextManger.SServerContext* GetServerContext(boost.boy* _This_arg)
	{
		return (win.sspi.CServerContextManger.SServerContext*)(*(long*)_This_arg);
	}

	/// <summary>
	/// Reads the node pointer and steps 32 bytes to the value slot: a node at 1000 has its value at
	/// 1032.
	/// </summary>
	internal unsafe static ValueSlot* GetNodeValueOffset(NodeIteratorBuilder* _This_arg)
	{
		return (ValueSlot*)(*(long*)_This_arg + 32L);
	}

	/// <summary>
	/// Stores the node found by anqp for the key into _Right and returns _Right.
	/// </summary>
	internal unsafe static NodeIteratorBuilder* ConstructKeyedNode(ListHeadAccess* _This_arg, NodeIteratorBuilder* _Right, win.CGuid* _Keyval)
	{
		*(long*)_Right = (long)Module1.anqp(_This_arg, _Keyval);
		return _Right;
	}

	/// <summary>
	/// Ignores the first argument and defers to aolj for equality.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGuidEqual(BncRef* param0, win.CGuid* _Left, win.CGuid* _Right)
	{
		return Module1.aolj(_Left, _Right);
	}

	internal unsafe static BncRef* ForwardNodeHandle(NativeBlock16Slot68* param0, BncRef* A_1)
	{
		return A_1;
	}

	internal unsafe static ValueSlot* GetNodeValueOffsetAlt(NodeIteratorBuilder* _This_arg)
	{
		return (ValueSlot*)(*(long*)_This_arg + 32L);
	}

	internal unsafe static ValueSlot* ForwardValueRef(ValueSlot* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The value slot's own address is used as the GUID, so the key must sit at offset 0 of the
	/// value.
	/// </summary>
	internal unsafe static win.CGuid* GetGuidFromValue(ListHeadAccess* _This_arg, ValueSlot* _Val)
	{
		return (win.CGuid*)_Val;
	}

	internal unsafe static ValueSlot* GetNodeValueOffsetBeta(NodeRef* _This_arg)
	{
		return (ValueSlot*)(*(long*)_This_arg + 32L);
	}

	/// <summary>
	/// Stores the GUID's address, not a copy of the GUID, so the GUID must outlive this holder.
	/// </summary>
	internal unsafe static Native.bvx* SetGuidPointer(Native.bvx* _This_arg, win.CGuid* _This_arg0)
	{
		*(long*)_This_arg = (long)_This_arg0;
		return _This_arg;
	}

	/// <summary>
	/// Pointer exchange through a temporary. The two swaps after it do the same for credential
	/// handles and server contexts.
	/// </summary>
	internal unsafe static void SwapSecurityContextPointers(win.sspi.CSecurityContext** _Left, win.sspi.CSecurityContext** _Right)
	{
		win.sspi.CSecurityContext* ptr = (win.sspi.CSecurityContext*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	internal unsafe static void SwapCredHandlePointers(win.sspi.CCredHandle** _Left, win.sspi.CCredHandle** _Right)
	{
		win.sspi.CCredHandle* ptr = (win.sspi.CCredHandle*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	internal unsafe static void SwapServerContextPointers(win.sspi.CServerContextManger.SServerContext** _Left, win.sspi.CServerContextManger.SServerContext** _Right)
	{
		win.sspi.CServerContextManger.SServerContext* ptr = (win.sspi.CServerContextManger.SServerContext*)(*(long*)_Left);
		*(long*)_Left = *(long*)_Right;
		*(long*)_Right = (long)ptr;
	}

	internal unsafe static win.CGuid* GetGuidFromValueAlt(ValueSlot* _Val)
	{
		return (win.CGuid*)_Val;
	}

	internal unsafe static Native.bvx* SetGuidPointerAlt(Native.bvx* _This_arg, win.CGuid* _This_arg0)
	{
		*(long*)_This_arg = (long)_This_arg0;
		return _This_arg;
	}

	internal unsafe static win.CGuid* ForwardGuidRef(win.CGuid* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Native.bvx* ForwardNodeRefBeta(Native.bvx* _Arg)
	{
		return _Arg;
	}

	internal unsafe static win.sspi.CSecurityContext** ForwardSecurityContextRef(win.sspi.CSecurityContext** _Arg)
	{
		return _Arg;
	}

	internal unsafe static win.sspi.CCredHandle** ForwardCredHandleRef(win.sspi.CCredHandle** _Arg)
	{
		return _Arg;
	}

	internal unsafe static win.sspi.CServerContextManger.SServerContext** ForwardServerContextRef(win.sspi.CServerContextManger.SServerContext** _Arg)
	{
		return _Arg;
	}

	internal unsafe static Native.bvz* SetGuidPointerBeta(Native.bvz* _This_arg, win.CGuid* right0)
	{
		*(long*)_This_arg = (long)right0;
		return _This_arg;
	}

	/// <summary>
	/// Frees the node itself and ignores the first argument.
	/// </summary>
	internal unsafe static void DestroyNodeBeta(NativeBlock16Slot44* _This_arg, ListNode* _Pnode)
	{
		delete((void*)_Pnode);
	}

	/// <summary>
	/// Zeroes the stored node pointer without freeing anything.
	/// </summary>
	internal unsafe static NodeRef* ClearNodePointer(NodeRef* _This_arg)
	{
		*(long*)_This_arg = 0L;
		return _This_arg;
	}

	/// <summary>
	/// Hands the slot to anrq as a LinkedNodeRef at the same address.
	/// </summary>
	internal unsafe static NodeRef* ClearNodeLink(NodeRef* _This_arg)
	{
		Module1.anrq((LinkedNodeRef*)_This_arg);
		return _This_arg;
	}

	internal unsafe static LinkedNodeRef* ClearLinkPointer(LinkedNodeRef* _This_arg)
	{
		*(long*)_This_arg = 0L;
		return _This_arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardSessionRef(boost.detail.sp_any_pointer* stack_arg, boost.boy* param1)
	{
		return stack_arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardServerSessionRef(boost.detail.sp_any_pointer* stack_arg, win.sspi.CServerContextManger.SServerContext* param1)
	{
		return stack_arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardHandleRef(boost.detail.sp_any_pointer* stack_arg, boost.bmk* param1)
	{
		return stack_arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ForwardSecuritySessionRef(boost.detail.sp_any_pointer* stack_arg, win.sspi.CSecurityContext* param1)
	{
		return stack_arg;
	}

	/// <summary>
	/// Reinterprets the factory as a ListNodeAllocator and forwards the piecewise arguments to
	/// antb.
	/// </summary>
	internal unsafe static void ConstructPairNode(NodeFactory* _This_arg, ValueSlot* _Ptr, Native.piecewise_construct_t* str, Native.bvx* n0, PairBase* n1)
	{
		Module1.antb((ListNodeAllocator*)_This_arg, _Ptr, str, n0, n1);
	}

	internal unsafe static ValueSlot* ForwardNodeArg(ValueSlot* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same cap as the 64-byte node allocators below; the three MaxPairCount variants return the
	/// same value.
	/// </summary>
	internal unsafe static ulong MaxPairCount(ListHeadAccess* _This_arg)
	{
		return 288230376151711743uL;
	}

	internal unsafe static NodeIteratorBuilder* ClearNodeLinkAlt(NodeIteratorBuilder* _This_arg)
	{
		Module1.anrq((LinkedNodeRef*)_This_arg);
		return _This_arg;
	}

	internal unsafe static void* GetTypeInfoNullBeta(boost.detail.bwb* _This_arg, type_info* param1)
	{
		return null;
	}

	internal unsafe static void* GetNullPointerBeta(boost.detail.bwb* _This_arg)
	{
		return null;
	}

	internal unsafe static void* GetTypeInfoNullGamma(boost.detail.bwc* _This_arg, type_info* param1)
	{
		return null;
	}

	internal unsafe static void* GetNullPointerGamma(boost.detail.bwc* _This_arg)
	{
		return null;
	}

	internal unsafe static ulong MaxPairCountAlt(NodeFactory* _Types)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong MaxPairCountBeta(ListNodeAllocator* _Al)
	{
		return 288230376151711743uL;
	}

	internal unsafe static ulong MaxPairCountGamma(ListNodeAllocator* _Al)
	{
		return 288230376151711743uL;
	}

	/// <summary>
	/// Null is ignored. Otherwise anta runs before the free; DeleteSecurityContext follows the same
	/// order with aqyk.
	/// </summary>
	internal unsafe static void DeleteServerContext(win.sspi.CServerContextManger.SServerContext* x)
	{
		if (x == null)
		{
			return;
		}
		Module1.anta(x);
		delete((void*)x);
	}

	internal unsafe static void DeleteSecurityContext(win.sspi.CSecurityContext* x)
	{
		if (x == null)
		{
			return;
		}
		Module1.aqyk(x);
		delete((void*)x);
	}

	internal unsafe static void ConstructPairNodeAlt(ListNodeAllocator* _Al, ValueSlot* _Ptr, Native.piecewise_construct_t* str, Native.bvx* n0, PairBase* n1)
	{
		Module1.antb(_Al, _Ptr, str, n0, n1);
	}

	internal unsafe static ListNode* ForwardNodeWithArg(ListHeadAccess* _This_arg, ListNode* _Node, ValueSlot* _Val)
	{
		return _Node;
	}

	/// <summary>
	/// Bit 0 of flags decides whether memory is freed after anta; ReleaseSecurityContext does the
	/// same with aqyk.
	/// </summary>
	internal unsafe static void* ReleaseServerContext(win.sspi.CServerContextManger.SServerContext* _This_arg, uint flags)
	{
		Module1.anta(_This_arg);
		if ((flags & 1u) != 0u)
		{
			delete((void*)_This_arg);
		}
		return (void*)_This_arg;
	}

	internal unsafe static void* ReleaseSecurityContext(win.sspi.CSecurityContext* _This_arg, uint flags)
	{
		Module1.aqyk(_This_arg);
		if ((flags & 1u) != 0u)
		{
			delete((void*)_This_arg);
		}
		return (void*)_This_arg;
	}

	internal unsafe static NodeIteratorBuilder* ForwardNodeArgAlt(NodeIteratorBuilder* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NodeIteratorBuilder* ForwardNodeArgBeta(NodeIteratorBuilder* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies the stored pointer from _Right; the object it points at is shared, not duplicated.
	/// </summary>
	internal unsafe static Native.bvx* AssignNodePointer(Native.bvx* _This_arg, Native.bvx* _Right)
	{
		*(long*)_This_arg = *(long*)_Right;
		return _This_arg;
	}

	internal unsafe static PairBase* GetNodeAsBase(Native.bvx* _This_arg)
	{
		return (PairBase*)_This_arg;
	}

	internal unsafe static Native.bvx* ForwardNodeArgGamma(Native.bvx* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the GUID address that SetGuidPointer stored.
	/// </summary>
	internal unsafe static win.CGuid* GetGuidFromTuple(Native.bvx* _Tuple)
	{
		return (win.CGuid*)(*(long*)_Tuple);
	}

	/// <summary>
	/// Both overloads copy the stored head pointer into the caller's iterator.
	/// </summary>
	internal unsafe static BwhIterator* GetKeySetBegin(SizeProvider* _This_arg, BwhIterator* _Right)
	{
		*(long*)_Right = *(long*)_This_arg;
		return _Right;
	}

	internal unsafe static IteratorCore* GetKeySetBegin(SizeProvider* _This_arg, IteratorCore* _Right)
	{
		*(long*)_Right = *(long*)_This_arg;
		return _Right;
	}

	internal unsafe static crypto.CKeySet* GetKeySetFromHandle(GiRef* _This_arg)
	{
		return (crypto.CKeySet*)(*(long*)_This_arg);
	}

	/// <summary>
	/// True when no key set pointer is stored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeySetNull(GiRef* _This_arg)
	{
		return *(long*)_This_arg == 0L;
	}

	/// <summary>
	/// Node pointer plus 32 bytes, the same value offset used for the GUID-keyed nodes above.
	/// </summary>
	internal unsafe static NodeRef2* GetKeySetOffset(IteratorCore* _This_arg)
	{
		return (NodeRef2*)(*(long*)_This_arg + 32L);
	}

	/// <summary>
	/// Hands the iterator to anvi as an IteratorBase at the same address.
	/// </summary>
	internal unsafe static IteratorCore* ClearKeySetLink(IteratorCore* _This_arg)
	{
		Module1.anvi((IteratorBase*)_This_arg);
		return _This_arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeySetEqual(IteratorCore* _This_arg, IteratorCore* _Right)
	{
		return *(long*)_This_arg == *(long*)_Right;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeySetNotEqual(IteratorCore* _This_arg, IteratorCore* _Right)
	{
		return *(long*)_This_arg != *(long*)_Right;
	}

	internal unsafe static crypto.CRuntimeKeyStore* GetKeyStoreFromHandle(BoostHandleB* _This_arg)
	{
		return (crypto.CRuntimeKeyStore*)(*(long*)_This_arg);
	}

	/// <summary>
	/// Frees the pointer held in the first field, not the holder itself; the two delete wrappers
	/// below do the same.
	/// </summary>
	internal unsafe static void DeleteKeySetHandle(NativeBlock16Slot51* _This_arg)
	{
		delete(*(void**)_This_arg);
	}

	internal unsafe static void DeleteKeySetHandleAlt(NativeBlock16Slot28* _This_arg)
	{
		delete(*(void**)_This_arg);
	}

	/// <summary>
	/// Empty body; the range is not touched.
	/// </summary>
	internal unsafe static void NoOpKeySetPair(Native.bwf* _Param_this, GiRef* _First, GiRef* _Last)
	{
	}

	internal unsafe static AllocRef* ForwardKeySetNode(NativeBlock24J* param0, AllocRef* A_1)
	{
		return A_1;
	}

	/// <summary>
	/// The two overloads store the node found for the key, one through axsw and one through anvv.
	/// </summary>
	internal unsafe static BwhIterator* FindKeySetNode(SizeProvider* _This_arg, BwhIterator* _Right, crypto.CKeySetId* _Keyval)
	{
		*(long*)_Right = (long)axsw(_This_arg, _Keyval);
		return _Right;
	}

	internal unsafe static IteratorCore* FindKeySetNode(SizeProvider* _This_arg, IteratorCore* _Right, crypto.CKeySetId* _Keyval)
	{
		*(long*)_Right = (long)Module1.anvv(_This_arg, _Keyval);
		return _Right;
	}

	internal unsafe static NodePtr** GetKeySetNodeRef(SizeProvider* _This_arg)
	{
		return (NodePtr**)(*(long*)_This_arg);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeySetIdEqual(Native.bwp* param0, crypto.CKeySetId* _Left, crypto.CKeySetId* _Right)
	{
		// Ignores the first argument and defers to CompareKeySetIdEq.
		return CompareKeySetIdEq(_Left, _Right);
	}

	internal unsafe static Native.bwp* ForwardKeySetNodeAlt(NativeBlock16Slot51* param0, Native.bwp* A_1)
	{
		return A_1;
	}

	internal unsafe static Native.bwq* ForwardKeySetRef(Native.bwq* param0)
	{
		return param0;
	}

	internal unsafe static void DeleteKeySetPointer(NativeBlock16Slot03* _Param_this)
	{
		delete(*(void**)_Param_this);
	}

	internal unsafe static IteratorCore* SetKeySetNodePointer(IteratorCore* _This_arg, NodePtr* _Pnode, Native.bwt* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	internal unsafe static NodeRef2* GetKeySetValueOffset(IteratorCore* _This_arg)
	{
		return (NodeRef2*)(*(long*)_This_arg + 32L);
	}

	internal unsafe static NodePtr* GetKeySetNodeValue(IteratorBase* _This_arg)
	{
		return (NodePtr*)(*(long*)_This_arg);
	}

	internal unsafe static BwhIterator* SetKeySetNodePointerAlt(BwhIterator* _This_arg, NodePtr* _Pnode, Native.bwt* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	internal unsafe static NodeRef2* GetKeySetValueOffsetAlt(BwhIterator* _This_arg)
	{
		return (NodeRef2*)(*(long*)_This_arg + 32L);
	}

	internal unsafe static NodeRef2* ForwardKeySetValueRef(NodeRef2* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// 1152921504606846975 is 2^60 − 1. Times 16 bytes this gives 18446744073709551600, which fits
	/// in 64 bits; it matches the 16-byte allocators' cap.
	/// </summary>
	internal unsafe static ulong MaxKeySetCount(Native.bwf* _Param_this)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static AllocRef* ForwardKeySetBase(AllocRef* param0)
	{
		return param0;
	}

	internal unsafe static crypto.CKeySetId* GetKeySetIdFromValue(SizeProvider* _This_arg, NodeRef2* _Val)
	{
		return (crypto.CKeySetId*)_Val;
	}

	internal unsafe static void DestroyKeySetNode(NativeBlock16Slot03* _This_arg, NodePtr* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal unsafe static NodePtr** KeySetNodeRefToPointer(NodePtr* _Pnode)
	{
		return (NodePtr**)_Pnode;
	}

	internal unsafe static IteratorBase* SetKeySetNodeFromList(IteratorBase* _This_arg, NodePtr* _Pnode, Native.bwt* _Plist)
	{
		*(long*)_This_arg = (long)_Pnode;
		return _This_arg;
	}

	internal unsafe static NodeRef2* GetKeySetValueOffsetBeta(BwhIterator* _This_arg)
	{
		return (NodeRef2*)(*(long*)_This_arg + 32L);
	}

	internal unsafe static NodeRef2* ForwardKeySetValueRefAlt(NodeRef2* _Val)
	{
		return _Val;
	}

	internal unsafe static Native.bwx* ForwardKeySetAllocRef(Native.bwx* param0)
	{
		return param0;
	}

	/// <summary>
	/// Same steps as AllocateNodeBlock but with 16-byte elements: a count of 4 asks for 64 bytes,
	/// and a count of zero returns null.
	/// </summary>
	internal unsafe static GiRef* AllocateKeySetBlock(AllocRef* _This_arg, ulong _Count)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 1152921504606846975uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 16uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (GiRef*)result;
	}

	/// <summary>
	/// The count is ignored; the whole block is freed at once.
	/// </summary>
	internal unsafe static void ReleaseKeySetBlock(AllocRef* _This_arg, GiRef* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static ulong MaxKeySetBlockCount(AllocRef* _This_arg)
	{
		return 1152921504606846975uL;
	}

	/// <summary>
	/// Reads the stored pointer and steps 8 bytes into that block. GetKeySetOffset16Ref steps 16.
	/// </summary>
	internal unsafe static NodePtr** GetKeySetLinkRef(SizeProvider* _This_arg)
	{
		return (NodePtr**)(*(long*)_This_arg + 8L);
	}

	internal unsafe static AllocatorBwy* ForwardKeySetListRef(NativeBlock16Slot03* _This_arg, AllocatorBwy* _Right)
	{
		return _Right;
	}

	internal unsafe static void ReleaseKeySetListNode(AllocatorBwy* _This_arg, NodePtr* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static void ReleaseKeySetBuffer(Native.bwx* _Al, GiRef* _Ptr, ulong param2)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Same checks as AllocateKeySetBlock: zero gives null, and an oversized count or an allocation
	/// failure calls atzf.
	/// </summary>
	internal unsafe static GiRef* AllocateKeySetBuffer(Native.bwx* _This_arg, ulong _Count)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 1152921504606846975uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 16uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (GiRef*)result;
	}

	internal unsafe static ulong MaxKeySetBufferCount(Native.bwx* _This_arg)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static NodePtr** GetKeySetOffset16Ref(SizeProvider* _This_arg)
	{
		return (NodePtr**)(*(long*)_This_arg + 16L);
	}

	internal unsafe static AllocatorBwy* ForwardKeySetListNode(AllocatorBwy* param0)
	{
		return param0;
	}

	internal unsafe static void ReleaseKeySetListBuffer(AllocatorRef* _Al, NodePtr* _Ptr, ulong param2)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static ulong MaxKeySetListCount(Native.bwx* _This_arg)
	{
		return 1152921504606846975uL;
	}

	internal unsafe static AllocatorRef* ForwardKeySetListAlloc(AllocatorRef* param0)
	{
		return param0;
	}

	/// <summary>
	/// Allocates 64-byte nodes. The cap is 2^58 − 1 because (2^58 − 1) × 64 = 18446744073709551552
	/// fits in 64 bits; a count of 2 asks for 128 bytes.
	/// </summary>
	internal unsafe static NodePtr* AllocateKeySetListNodes(AllocatorBwy* _This_arg, ulong _Count)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 288230376151711743uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 64uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (NodePtr*)result;
	}

	internal unsafe static NodePtr* AllocateKeySetNodes(AllocatorRef* _This_arg, ulong _Count)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 288230376151711743uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 64uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (NodePtr*)result;
	}

	/// <summary>
	/// Always returns null. This function and the collection and foreach helpers up to
	/// GetCollectionMplEnd return null too, so callers get no data from these results.
	/// </summary>
	internal unsafe static boost.bxb* GetCollectionIteratorBegin(crypto.CKeySetCollection* param0, int param1)
	{
		return null;
	}

	internal unsafe static boost.@foreach.bxc* GetCollectionForeachBegin(crypto.CKeySetCollection** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
	{
		return null;
	}

	internal unsafe static boost.mpl.bxd* GetForeachIteratorNext(boost.@foreach.bxc* param0)
	{
		return null;
	}

	internal unsafe static boost.@foreach.bxr* GetCollectionForeachEnd(crypto.CKeySetCollection** A_0, boost_foreach_argument_dependent_lookup_hack A_1)
	{
		return null;
	}

	internal unsafe static boost.mpl.bxe* GetForeachIteratorEnd(boost.mpl.bxd* param0, boost.@foreach.bxr* A_1)
	{
		return null;
	}

	internal unsafe static boost.mpl.bxf* CompareIteratorBounds(boost.bxb* param0, boost.mpl.bxe* A_1)
	{
		return null;
	}

	/// <summary>
	/// Stores the collection pointer itself as the iterator's first field.
	/// </summary>
	internal unsafe static boost.foreach_detail_.bxg* InitForeachIterator(boost.foreach_detail_.bxg* stack_arg, crypto.CKeySetCollection* t, boost.mpl.bs* param2)
	{
		*(long*)stack_arg = (long)t;
		return stack_arg;
	}

	internal unsafe static boost.mpl.bw* GetCollectionMplBegin(crypto.CKeySetCollection* param0)
	{
		return null;
	}

	internal unsafe static boost.foreach_detail_.bxh* GetCollectionMplEnd(crypto.CKeySetCollection* param0, boost.mpl.bw* A_1)
	{
		return null;
	}

	/// <summary>
	/// The loop ends only on exact pointer equality, so the span from start to end must be a
	/// multiple of the 16-byte step.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsForeachCursorAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.bxh* param2)
	{
		return *(long*)cur == *(long*)end;
	}

	/// <summary>
	/// Moves the cursor by one 16-byte GiRef element, matching the element size used by the key set
	/// allocators.
	/// </summary>
	internal unsafe static void AdvanceForeachCursor(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.bxh* param1)
	{
		*(long*)cur += 16L;
	}

	/// <summary>
	/// Returns the element under the cursor, with no bounds check against the end.
	/// </summary>
	internal unsafe static GiRef* GetForeachCursorValue(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.bxh* param1)
	{
		return (GiRef*)(*(long*)cur);
	}

	internal unsafe static GiRef* ForwardKeySetValue(GiRef* _Val)
	{
		return _Val;
	}

	internal unsafe static GiRef* ForwardKeySetValueAlt(GiRef* _Arg)
	{
		return _Arg;
	}

	internal unsafe static GiRef* ForwardKeySetValueBeta(GiRef* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Stores the key id's address, so the id must outlive the pair.
	/// </summary>
	internal unsafe static KeySetPair* SetKeySetIdPointer(KeySetPair* _This_arg, crypto.CKeySetId* param1)
	{
		*(long*)_This_arg = (long)param1;
		return _This_arg;
	}

	internal unsafe static NodeRef2* ForwardKeySetIdValue(NodeRef2* _Val)
	{
		return _Val;
	}

	internal unsafe static crypto.CKeySetId* GetKeySetIdFromValue(NodeRef2* _Val)
	{
		return (crypto.CKeySetId*)_Val;
	}

	internal unsafe static NodePtr** ForwardKeySetIdRef(NodePtr** _Val)
	{
		return _Val;
	}

	internal unsafe static void ReleaseKeySetIdRef(AllocatorBwy* _Param_this, NodePtr** _Ptr)
	{
	}

	internal unsafe static NodeRef2* ForwardKeySetIdValueAlt(NodeRef2* _Val)
	{
		return _Val;
	}

	internal unsafe static void ReleaseKeySetIdValue(AllocatorBwy* _Param_this, NodeRef2* _Ptr)
	{
		Module1.aoav(_Ptr, 0u);
	}

	/// <summary>
	/// Same zero, cap and 16-byte sizing rules as AllocateKeySetBlock.
	/// </summary>
	internal unsafe static GiRef* AllocateKeySetValues(ulong _Count, GiRef* param1)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 1152921504606846975uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 16uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (GiRef*)result;
	}

	/// <summary>
	/// Despite its name, this copies the pointer in _Pval into _Ptr. It uses the same guarded copy
	/// as ConstructNodeCopy and calls delete only if the copy faults.
	/// </summary>
	internal unsafe static void ReleaseKeySetIdArray(AllocatorBwy* _Param_this, NodePtr** _Ptr, NodePtr** _Pval)
	{
		NodePtr** ptr = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Pval;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				Module1.delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static NodePtr* AllocateKeySetIdNodes(ulong _Count, NodePtr* param1)
	{
		void* result = null;
		if (_Count != 0uL)
		{
			if (_Count > 288230376151711743uL)
			{
				atzf();
				return null;
			}
			result = @new(checked(_Count * 64uL));
			if (result == null)
			{
				atzf();
				return null;
			}
		}
		return (NodePtr*)result;
	}

	/// <summary>
	/// Stores the pointer held at t, one level of indirection deeper than InitForeachIterator.
	/// </summary>
	internal unsafe static boost.foreach_detail_.bxg* InitForeachIteratorAlt(boost.foreach_detail_.bxg* stack_arg, crypto.CKeySetCollection** t)
	{
		*(long*)stack_arg = *(long*)t;
		return stack_arg;
	}

	internal unsafe static GiRef* GetKeySetIteratorValue(Handle* _This_arg)
	{
		return (GiRef*)(*(long*)_This_arg);
	}

	/// <summary>
	/// Steps 16 bytes per call, the same stride as AdvanceForeachCursor.
	/// </summary>
	internal unsafe static Handle* AdvanceKeySetIterator(Handle* _This_arg)
	{
		*(long*)_This_arg += 16L;
		return _This_arg;
	}
}
