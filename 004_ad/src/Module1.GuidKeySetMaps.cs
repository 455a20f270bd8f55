/*
 * Helpers for GUID-keyed tree maps, SSPI server and security context objects, impersonation
 * sessions, key-set maps, and a vector of 16-byte key-set pointer elements, all working on raw
 * unmanaged memory. Most methods treat the first 8 bytes of a struct as a pointer: an iterator's
 * node address, a smart pointer's target, or a tuple's stored reference. Map node values sit 32
 * bytes past the node address, and vector and foreach cursors move in 16-byte steps. The Release
 * and Delete helpers destroy an object first and then free it with a fixed byte size. The
 * allocation helpers use aligned allocation for 4096 bytes or more, plain new for smaller sizes,
 * and null for zero.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Reinterprets the manager pointer as a tokens map and passes it and the share path to
	/// ImpersonateShare unchanged. Neither pointer is checked here.
	/// </summary>
	internal static unsafe void ImpersonateSharePath(win.CWinImpersonationMngr* self, std.HandleNative* sharePath)
	{
		ImpersonateShare((win.CWinImpersonationTokensMap*)self, sharePath);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool HasValue(boost.BgwPtr* self)
	{
		long flag;
		if (*(long*)self == 0L)
		{
			flag = 0L;
		}
		else
		{
			flag = 1L;
		}
		return (byte)flag != 0;
	}

	/// <summary>
	/// Returns self without writing to it. The tag argument is never read, and the same holds for
	/// the other Assign* helpers below that return self.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* AssignFromTag(boost.detail.sp_any_pointer* self, boost.AnyTag* tag)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignFromSession(boost.detail.sp_any_pointer* self, win.win_impersonation_session_t* session)
	{
		return self;
	}

	/// <summary>
	/// Returns null whatever self holds, so a caller asking this deleter for its target gets none.
	/// The *OfType variants also ignore the type argument.
	/// </summary>
	internal static unsafe void* GetDeleterTarget(boost.detail.PointerDeleterBase* self)
	{
		return null;
	}

	internal static unsafe void* GetDeleterTargetOfType(boost.detail.PointerDeleterBase* self, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Does nothing for a null session. Otherwise DestroySession runs before the 40 bytes are
	/// freed, because destruction still reads the object.
	/// </summary>
	internal static unsafe void ReleaseSession(win.win_impersonation_session_t* session)
	{
		if (session != null)
		{
			DestroySession(session);
			delete((void*)session, 40UL);
		}
	}

	/// <summary>
	/// Bit 0 of flags decides whether the 40 bytes are freed after destruction. For example, flags
	/// 1 destroys and frees, while flags 0 only destroys. Self is returned even when it was freed,
	/// so the result must not be dereferenced in that case.
	/// </summary>
	internal static unsafe void* DeleteSession(win.win_impersonation_session_t* self, uint flags)
	{
		DestroySession(self);
		if ((flags & 1U) != 0U)
		{
			delete((void*)self, 40UL);
		}
		return self;
	}

	internal static unsafe void RemoveContext(win.sspi.CServerContextManger* self, win.CGuid* contextId)
	{
		RemoveServerContext(self, contextId);
	}

	/// <summary>
	/// The iterator's first word is a node address, and the value lives 32 bytes into the node. A
	/// node at 0x1000 gives a value address of 0x1020.
	/// </summary>
	internal static unsafe std.GuidTreeValue* GetValueAddress(std.GuidTreeIterator* self)
	{
		return (std.GuidTreeValue*)(*(long*)self + 32L);
	}

	internal static unsafe win.sspi.CServerContextManger.SServerContext* GetServerContext(boost.ServerContextPointer* self)
	{
		return (win.sspi.CServerContextManger.SServerContext*)*(long*)self;
	}

	internal static unsafe win.sspi.CSecurityContext* GetSecurityContext(boost.SecurityContextPointer* self)
	{
		return (win.sspi.CSecurityContext*)*(long*)self;
	}

	/// <summary>
	/// Returns its argument unchanged. The other Identity* helpers in this file behave the same way
	/// for their own types.
	/// </summary>
	internal static unsafe std.GuidTreeValue* Identity(std.GuidTreeValue* _Val)
	{
		return _Val;
	}

	internal static unsafe std.GuidTreeValue* GetValueAddressAlt(std.GuidTreeIterator* self)
	{
		return (std.GuidTreeValue*)(*(long*)self + 32L);
	}

	internal static unsafe std.TreeContainerBase* AsIteratorBase(std.TreeCompareAlloc* self)
	{
		return (std.TreeContainerBase*)self;
	}

	/// <summary>
	/// Stores the node pointer returned by FindGuidNode in the first word of result and returns
	/// result, so the call can be chained.
	/// </summary>
	internal static unsafe std.GuidTreeIterator* FindByGuid(std.GuidTree* self, std.GuidTreeIterator* result, win.CGuid* _Keyval)
	{
		*(long*)result = (long)FindGuidNode(self, _Keyval);
		return result;
	}

	internal static unsafe std.TreeContainerBase* AsNodeBase(std.TreeAllocPair* self)
	{
		return (std.TreeContainerBase*)self;
	}

	internal static unsafe std.GuidTreeValue* GetSlotAddress(std.GuidTreeConstIterator* self)
	{
		return (std.GuidTreeValue*)(*(long*)self + 32L);
	}

	/// <summary>
	/// The GUID key is at offset 0 of the stored value, so a plain cast yields the key. Self is not
	/// used.
	/// </summary>
	internal static unsafe win.CGuid* GuidFromValue(std.GuidTree* self, std.GuidTreeValue* _Val)
	{
		return (win.CGuid*)_Val;
	}

	/// <summary>
	/// Turns the iterator into a const iterator, because EraseTreeNode takes that form.
	/// EraseTreeNode fills result, which is then returned.
	/// </summary>
	internal static unsafe std.GuidTreeIterator* EraseAt(std.GuidTree* self, std.GuidTreeIterator* result, std.GuidTreeIterator _Where)
	{
		std.GuidTreeConstIterator position = _Where;
		EraseTreeNode(self, result, position);
		return result;
	}

	internal static unsafe std.HandleMapIterator* FindHandleByGuid(std.HandleMap* self, std.HandleMapIterator* result, win.CGuid* _Keyval)
	{
		FindHandle(self, result, _Keyval);
		return result;
	}

	/// <summary>
	/// Swaps the two pointer values in three steps through a temporary. The objects they point to
	/// are neither copied nor touched.
	/// </summary>
	internal static unsafe void SwapServerContexts(win.sspi.CServerContextManger.SServerContext** _Left, win.sspi.CServerContextManger.SServerContext** _Right)
	{
		win.sspi.CServerContextManger.SServerContext* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe void SwapCredentialHandles(win.sspi.CCredHandle** _Left, win.sspi.CCredHandle** _Right)
	{
		win.sspi.CCredHandle* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe void SwapSecurityContexts(win.sspi.CSecurityContext** _Left, win.sspi.CSecurityContext** _Right)
	{
		win.sspi.CSecurityContext* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe win.CGuid* ToGuid(std.GuidTreeValue* _Val)
	{
		return (win.CGuid*)_Val;
	}

	internal static unsafe std.TreeValue* AsTreeBase(std.TreeCompareAlloc* self)
	{
		return (std.TreeValue*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidsEqual(std.GuidTree* self, win.CGuid* _Left, win.CGuid* _Right)
	{
		return CompareGuids(_Left, _Right);
	}

	internal static unsafe std.TreeValuePair* AsColorNode(std.TreeAllocPair* self)
	{
		return (std.TreeValuePair*)self;
	}

	internal static unsafe std.TreeValue* AsTreeNodeBase(std.TreeValuePair* self)
	{
		return (std.TreeValue*)self;
	}

	internal static unsafe std.TreeContainerBase* AsBaseNode(std.TreeCompareAlloc* self)
	{
		return (std.TreeContainerBase*)self;
	}

	internal static unsafe std.TreeContainerBase* AsBaseNodeAlt(std.TreeAllocPair* self)
	{
		return (std.TreeContainerBase*)self;
	}

	internal static unsafe win.sspi.CServerContextManger.SServerContext** IdentityServerContext(win.sspi.CServerContextManger.SServerContext** _Arg)
	{
		return _Arg;
	}

	internal static unsafe win.sspi.CCredHandle** IdentityCredentialHandle(win.sspi.CCredHandle** _Arg)
	{
		return _Arg;
	}

	internal static unsafe win.sspi.CSecurityContext** IdentitySecurityContext(win.sspi.CSecurityContext** _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignServerContextPointer(boost.detail.sp_any_pointer* self, boost.ServerContextPointer* pointer)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignServerContext(boost.detail.sp_any_pointer* self, win.sspi.CServerContextManger.SServerContext* context)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignSecurityPointer(boost.detail.sp_any_pointer* self, boost.SecurityContextPointer* pointer)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignSecurityContext(boost.detail.sp_any_pointer* self, win.sspi.CSecurityContext* context)
	{
		return self;
	}

	/// <summary>
	/// Stores the address of guid, not a copy of it. The tuple is therefore only usable while that
	/// GUID stays alive.
	/// </summary>
	internal static unsafe std.GuidRefTuple* SetGuid(std.GuidRefTuple* self, win.CGuid* guid)
	{
		*(long*)self = (long)guid;
		return self;
	}

	internal static unsafe void* GetHolderTarget(boost.detail.DeleterHolder* self)
	{
		return null;
	}

	internal static unsafe void* GetHolderTargetOfType(boost.detail.DeleterHolder* self, type_info* type)
	{
		return null;
	}

	internal static unsafe void* GetCounterTarget(boost.detail.DeleterCounter* self)
	{
		return null;
	}

	internal static unsafe void* GetCounterTargetOfType(boost.detail.DeleterCounter* self, type_info* type)
	{
		return null;
	}

	/// <summary>
	/// Does nothing for null. Otherwise the server context is destroyed and then 32 bytes are
	/// freed.
	/// </summary>
	internal static unsafe void ReleaseServerContext(win.sspi.CServerContextManger.SServerContext* context)
	{
		if (context != null)
		{
			DestroyServerContext(context);
			delete((void*)context, 32UL);
		}
	}

	/// <summary>
	/// Same pattern as ReleaseServerContext, but for a security context, which frees 24 bytes.
	/// </summary>
	internal static unsafe void ReleaseSecurityContext(win.sspi.CSecurityContext* context)
	{
		if (context != null)
		{
			DestroySecurityContext(context);
			delete((void*)context, 24UL);
		}
	}

	internal static unsafe std.GuidRefTuple* ConstructGuid(std.GuidRefTuple* self, win.CGuid* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe std.GuidRefTuple* IdentityGuidHolder(std.GuidRefTuple* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.GuidTreeIterator* IdentityNode(std.GuidTreeIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.GuidTreeIterator* IdentityNodeAlt(std.GuidTreeIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Bit 0 of flags controls freeing the 32-byte object after DestroyServerContext runs. The
	/// returned self may point to freed memory when that bit is set.
	/// </summary>
	internal static unsafe void* DeleteServerContext(win.sspi.CServerContextManger.SServerContext* self, uint flags)
	{
		DestroyServerContext(self);
		if ((flags & 1U) != 0U)
		{
			delete((void*)self, 32UL);
		}
		return self;
	}

	/// <summary>
	/// Same as DeleteServerContext with a 24-byte object. For example, flags 0 leaves the memory
	/// allocated after destruction.
	/// </summary>
	internal static unsafe void* DeleteSecurityContext(win.sspi.CSecurityContext* self, uint flags)
	{
		DestroySecurityContext(self);
		if ((flags & 1U) != 0U)
		{
			delete((void*)self, 24UL);
		}
		return self;
	}

	/// <summary>
	/// Clearing goes through ClearTreeIterator, unlike ResetSlot, which only zeroes the stored node
	/// pointer.
	/// </summary>
	internal static unsafe std.GuidTreeConstIterator* ClearSlot(std.GuidTreeConstIterator* self)
	{
		ClearTreeIterator((std.TreeIteratorBase*)self);
		return self;
	}

	internal static unsafe std.GuidTreeConstIterator* ResetSlot(std.GuidTreeConstIterator* self)
	{
		*(long*)self = 0L;
		return self;
	}

	/// <summary>
	/// Reinterprets self as the node allocator and hands the node to FreeTreeNode.
	/// </summary>
	internal static unsafe void EraseNode(std.TreeCompareAlloc* self, std.TreeNode* _Pnode)
	{
		FreeTreeNode((std.TreeNodeAllocator*)self, _Pnode);
	}

	internal static unsafe std.TreeIteratorBase* ResetBucket(std.TreeIteratorBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe std.GuidRefTuple* ConstructGuidExact(std.GuidRefTuple* self, std._Exact_args_t tag, win.CGuid* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe std.GuidTreeValue* IdentityValue(std.GuidTreeValue* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.GuidTreeIterator* ClearNode(std.GuidTreeIterator* self)
	{
		ClearTreeIterator((std.TreeIteratorBase*)self);
		return self;
	}

	/// <summary>
	/// 288230376151711743 is 2^58 − 1, which is ulong.MaxValue divided by 64 and rounded down. The
	/// argument is not used.
	/// </summary>
	internal static unsafe ulong MaxSize(std.GuidTree* self)
	{
		return 288230376151711743L;
	}

	internal static unsafe ulong MaxSizeOfTree(std.TreeNodeAllocator* allocator)
	{
		return 288230376151711743L;
	}

	internal static unsafe std.TreeNodeAllocator* AsTreeIterator(std.TreeCompareAlloc* self)
	{
		return (std.TreeNodeAllocator*)self;
	}

	internal static unsafe std.TreeNodeAllocator* AsTreeIteratorAlt(std.TreeValuePair* self)
	{
		return (std.TreeNodeAllocator*)self;
	}

	internal static unsafe std.GuidRefHolder* SetGuidHandle(std.GuidRefHolder* self, win.CGuid* _Arg)
	{
		*(long*)self = (long)_Arg;
		return self;
	}

	/// <summary>
	/// Returns the node unchanged. The value argument is never read.
	/// </summary>
	internal static unsafe std.TreeNode* ReturnNode(std.GuidTree* self, std.TreeNode* _Node, std.GuidTreeValue* value)
	{
		return _Node;
	}

	internal static unsafe std.GuidRefTuple* IdentityGuidRef(std.GuidRefTuple* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads back the GUID address that SetGuid or ConstructGuid stored in the tuple's first word.
	/// </summary>
	internal static unsafe win.CGuid* GetGuid(std.GuidRefTuple* _Tuple)
	{
		return (win.CGuid*)*(long*)_Tuple;
	}

	/// <summary>
	/// ParseGuidString writes the parsed result into self, and self is returned for chaining.
	/// </summary>
	internal static unsafe win.CGuid* ParseGuid(win.CGuid* self, std.HandleNative* srcStr)
	{
		ParseGuidString(self, srcStr);
		return self;
	}

	internal static unsafe void NoOpGuid(win.CGuid* self)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidEquals(win.CGuid* self, _GUID* comperand)
	{
		long equal;
		if (IsEqualGUID((_GUID*)self, comperand) == 0)
		{
			equal = 0L;
		}
		else
		{
			equal = 1L;
		}
		return (byte)equal != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidEqualsGuid(win.CGuid* self, win.CGuid* comperand)
	{
		long equal;
		if (IsEqualGUID((_GUID*)self, (_GUID*)comperand) == 0)
		{
			equal = 0L;
		}
		else
		{
			equal = 1L;
		}
		return (byte)equal != 0;
	}

	/// <summary>
	/// Inverts the equality result. Equal GUIDs set equal to 1, so the method returns false;
	/// different GUIDs return true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidNotEquals(win.CGuid* self, win.CGuid* comperand)
	{
		long equal;
		if (IsEqualGUID((_GUID*)self, (_GUID*)comperand) == 0)
		{
			equal = 0L;
		}
		else
		{
			equal = 1L;
		}
		return (byte)((byte)equal == 0 ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuidNotEqualsRaw(win.CGuid* self, _GUID* comperand)
	{
		long equal;
		if (IsEqualGUID((_GUID*)self, comperand) == 0)
		{
			equal = 0L;
		}
		else
		{
			equal = 1L;
		}
		return (byte)((byte)equal == 0 ? 1 : 0) != 0;
	}

	/// <summary>
	/// CoCreateGuid fills the GUID in place, and self is returned so a new key can be built and
	/// used in one expression.
	/// </summary>
	internal static unsafe win.CGuid* NewGuid(win.CGuid* self)
	{
		CoCreateGuid((_GUID*)self);
		return self;
	}

	/// <summary>
	/// Compares only the stored node addresses, so iterators from different maps that hold the same
	/// address compare equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NotEqualIterators(std.KeySetMapIterator* self, std.KeySetMapIterator* _Right)
	{
		return (byte)((byte)((*(long*)self == *(long*)_Right) ? 1 : 0) == 0 ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool EqualIterators(std.KeySetMapIterator* self, std.KeySetMapIterator* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	internal static unsafe std.KeySetMapIterator* ClearIterator(std.KeySetMapIterator* self)
	{
		ClearKeySetIteratorBase((std.KeySetMapIteratorBase*)self);
		return self;
	}

	/// <summary>
	/// The value lies 32 bytes past the node address held in the iterator's first word, the same
	/// layout the GUID tree uses.
	/// </summary>
	internal static unsafe std.KeySetMapValue* GetIteratorNode(std.KeySetMapIterator* self)
	{
		return (std.KeySetMapValue*)(*(long*)self + 32L);
	}

	/// <summary>
	/// Copies the first word of the map into the iterator. The const variant below does the same.
	/// </summary>
	internal static unsafe std.KeySetMapIterator* CopyIterator(std.KeySetMap* self, std.KeySetMapIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe std.KeySetMapConstIterator* CopyIteratorAlt(std.KeySetMap* self, std.KeySetMapConstIterator* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	internal static unsafe crypto.CRuntimeKeyStore* GetKeyStore(boost.RuntimeKeyStorePtr* self)
	{
		return (crypto.CRuntimeKeyStore*)*(long*)self;
	}

	/// <summary>
	/// Both this and AppendElement forward the element pointer unchanged. This one calls
	/// PushBackKeySet and the other calls EmplaceBackKeySet.
	/// </summary>
	internal static unsafe void InsertElement(std.KeySetVector* self, boost.KeySetPtr* _Val)
	{
		PushBackKeySet(self, _Val);
	}

	internal static unsafe void AppendElement(std.KeySetVector* self, boost.KeySetPtr* _Val)
	{
		EmplaceBackKeySet(self, _Val);
	}

	/// <summary>
	/// True when the first word is zero. GetKeySet then reads that same word as the key set address
	/// without checking it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullElement(boost.KeySetPtr* self)
	{
		return (byte)((*(long*)self == 0L) ? 1 : 0) != 0;
	}

	internal static unsafe crypto.CKeySet* GetKeySet(boost.KeySetPtr* self)
	{
		return (crypto.CKeySet*)*(long*)self;
	}

	internal static unsafe crypto.CKeySet* GetKeySetAlt(boost.KeySetPtr* self)
	{
		return (crypto.CKeySet*)*(long*)self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNullKeyId(boost.BhiPtr* self)
	{
		return (byte)((*(long*)self == 0L) ? 1 : 0) != 0;
	}

	internal static unsafe crypto.CKeySetId* GetKeySetId(boost.BhiPtr* self)
	{
		return (crypto.CKeySetId*)*(long*)self;
	}

	internal static unsafe crypto.CKeySetId* GetKeySetIdAlt(boost.BhiPtr* self)
	{
		return (crypto.CKeySetId*)*(long*)self;
	}

	internal static unsafe crypto.CKeySetId* GetKeySetIdSecond(boost.BhiPtr* self)
	{
		return (crypto.CKeySetId*)*(long*)self;
	}

	internal static unsafe std.KeySetMapValue* IdentityPointer(std.KeySetMapValue* _Val)
	{
		return _Val;
	}

	internal static unsafe std.KeySetMapValue* GetIteratorValue(std.KeySetMapIterator* self)
	{
		return (std.KeySetMapValue*)(*(long*)self + 32L);
	}

	/// <summary>
	/// Only the node address is stored. The list argument is ignored, so the iterator carries no
	/// link back to its container.
	/// </summary>
	internal static unsafe std.KeySetMapIterator* InitIterator(std.KeySetMapIterator* self, std.KeySetMapNode* _Pnode, std.KeySetMapVal* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.KeySetMapValue* GetIteratorValueAlt(std.KeySetMapConstIterator* self)
	{
		return (std.KeySetMapValue*)(*(long*)self + 32L);
	}

	internal static unsafe std.KeySetMapConstIterator* InitIteratorAlt(std.KeySetMapConstIterator* self, std.KeySetMapNode* _Pnode, std.KeySetMapVal* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Reads the first word of the list as a node address and returns it typed as a pointer to a
	/// node pointer.
	/// </summary>
	internal static unsafe std.KeySetMapNode** GetHeadLink(std.KeySetMapVal* self)
	{
		return (std.KeySetMapNode**)*(long*)self;
	}

	internal static unsafe std.KeySetMapVal* AsListBase(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapVal*)self;
	}

	internal static unsafe std.KeySetMapVal* AsListBaseAlt(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapVal*)self;
	}

	internal static unsafe std.KeySetMapTraits* AsListNode(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapTraits*)self;
	}

	/// <summary>
	/// Frees the node whose address is in the storage's first word. DeallocateNodes releases 64
	/// bytes and does not clear that word.
	/// </summary>
	internal static unsafe void FreeListNode(std.KeySetMapStorage* self)
	{
		DeallocateNodes((std.KeySetMapNodeAllocator*)self, (std.KeySetMapNode*)*(long*)self);
	}

	/// <summary>
	/// Stores the node returned by FindKeySetEntry into result's first word, so result holds
	/// whatever that lookup returns.
	/// </summary>
	internal static unsafe std.KeySetMapIterator* FindIterator(std.KeySetMap* self, std.KeySetMapIterator* result, crypto.CKeySetId* _Keyval)
	{
		*(long*)result = (long)FindKeySetEntry(self, _Keyval);
		return result;
	}

	internal static unsafe std.VectorAllocator* AsVectorBase(std.Holder* self)
	{
		return (std.VectorAllocator*)self;
	}

	/// <summary>
	/// Nothing is inserted, because the range bounds are never read.
	/// </summary>
	internal static unsafe void NoOpInsert(std.KeySetVector* self, boost.KeySetPtr* first, boost.KeySetPtr* last)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIdsEqual(std.KeySetMapTraits* self, crypto.CKeySetId* _Left, crypto.CKeySetId* _Right)
	{
		// Self is ignored, and equality is decided entirely by KeySetIdEquals.
		return KeySetIdEquals(_Left, _Right);
	}

	internal static unsafe std.KeySetMapValue* IdentityPointerAlt(std.KeySetMapValue* _Val)
	{
		return _Val;
	}

	internal static unsafe std.KeySetMapAllocPair* AsSetBase(std.KeySetMapCompare* self)
	{
		return (std.KeySetMapAllocPair*)self;
	}

	internal static unsafe std.KeySetMapAllocPair* AsSetBaseAlt(std.KeySetMapCompare* self)
	{
		return (std.KeySetMapAllocPair*)self;
	}

	internal static unsafe std.KeySetMapTraits* AsSetNode(std.KeySetMapCompare* self)
	{
		return (std.KeySetMapTraits*)self;
	}

	internal static unsafe std.KeySetMapVal* AsSetLink(std.KeySetMapAllocPair* self)
	{
		return (std.KeySetMapVal*)self;
	}

	internal static unsafe std.KeySetMapVal* AsSetLinkAlt(std.KeySetMapAllocPair* self)
	{
		return (std.KeySetMapVal*)self;
	}

	internal static unsafe std.KeySetMapIteratorBase* InitNode(std.KeySetMapIteratorBase* self, std.KeySetMapNode* _Pnode, std.KeySetMapVal* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe std.KeySetMapValue* GetNodeValue(std.KeySetMapConstIterator* self)
	{
		return (std.KeySetMapValue*)(*(long*)self + 32L);
	}

	internal static unsafe void FreeNode(std.KeySetMapStorage* self, std.KeySetMapNode* _Pnode)
	{
		DeallocateNodes((std.KeySetMapNodeAllocator*)self, _Pnode);
	}

	internal static unsafe crypto.CKeySetId* CastToKeySetId(std.KeySetMap* self, std.KeySetMapValue* _Val)
	{
		return (crypto.CKeySetId*)_Val;
	}

	internal static unsafe std.VectorAllocator* AsBufferBase(std.VectorStorage* self)
	{
		return (std.VectorAllocator*)self;
	}

	internal static unsafe std.VectorValue* AsBufferIndex(std.Holder* self)
	{
		return (std.VectorValue*)self;
	}

	internal static unsafe std.KeySetMapNodeAllocator* AsAllocatorBase(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapNodeAllocator*)self;
	}

	/// <summary>
	/// Overwrites the first word with a freshly allocated head. Whatever address was there before
	/// is not freed by this call.
	/// </summary>
	internal static unsafe void ResetListHead(std.KeySetMapStorage* self)
	{
		*(long*)self = (long)AllocateListHead(self);
	}

	internal static unsafe std.VectorValue* AsBufferIndexAlt(std.VectorStorage* self)
	{
		return (std.VectorValue*)self;
	}

	internal static unsafe std.VectorValue* AsBufferIndexSecond(std.Holder* self)
	{
		return (std.VectorValue*)self;
	}

	internal static unsafe std.KeySetMapNodeAllocator* AsSetAllocator(std.KeySetMapAllocPair* self)
	{
		return (std.KeySetMapNodeAllocator*)self;
	}

	/// <summary>
	/// Returns the address of the pointer slot 16 bytes into the node stored in the first word.
	/// GetLinkLeft below uses 8 bytes instead.
	/// </summary>
	internal static unsafe std.KeySetMapNode** GetLinkParent(std.KeySetMapVal* self)
	{
		return (std.KeySetMapNode**)(*(long*)self + 16L);
	}

	internal static unsafe std.KeySetMapNode** GetLinkLeft(std.KeySetMapVal* self)
	{
		return (std.KeySetMapNode**)(*(long*)self + 8L);
	}

	internal static unsafe std.VectorValue* AsBufferIndexThird(std.VectorStorage* self)
	{
		return (std.VectorValue*)self;
	}

	internal static unsafe std.KeySetMapNode* AllocateNodes(std.KeySetMapNodeAllocator* self, ulong _Count)
	{
		ulong size = _Count * 64UL;
		void* memory;
		if (288230376151711743UL < _Count)
		{
			memory = AllocateAligned(ulong.MaxValue);
		}
		else if (size >= 4096UL)
		{
			memory = AllocateAligned(size);
		}
		else if (size != 0UL)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (std.KeySetMapNode*)memory;
	}

	/// <summary>
	/// Subtracts the two stored pointers. The result is in bytes because the elements are sbyte.
	/// </summary>
	internal static unsafe long ByteDistance(sbyte** _First, sbyte** _Last)
	{
		return *(long*)_Last - *(long*)_First;
	}

	/// <summary>
	/// Returns null. This and the following NullForeach* helpers only carry type information, and
	/// none of them reads its arguments.
	/// </summary>
	internal static unsafe boost.ForeachIsRvalue* NullForeachCursor(crypto.CKeySetCollection* collection, int unused)
	{
		return null;
	}

	internal static unsafe boost.@foreach.ForeachIsLightweightProxy* NullForeachBegin(crypto.CKeySetCollection** collection, boost_foreach_argument_dependent_lookup_hack hack)
	{
		return null;
	}

	internal static unsafe boost.mpl.MplNot* NullForeachEnd(boost.@foreach.ForeachIsLightweightProxy* proxy)
	{
		return null;
	}

	internal static unsafe boost.@foreach.ForeachIsNoncopy* NullForeachRange(crypto.CKeySetCollection** collection, boost_foreach_argument_dependent_lookup_hack hack)
	{
		return null;
	}

	internal static unsafe boost.mpl.MplOr* NullForeachStep(boost.mpl.MplNot* left, boost.@foreach.ForeachIsNoncopy* right)
	{
		return null;
	}

	internal static unsafe boost.mpl.MplAnd* NullForeachTest(boost.ForeachIsRvalue* left, boost.mpl.MplOr* right)
	{
		return null;
	}

	/// <summary>
	/// Stores the collection address in the variant's first word. The tag argument is ignored.
	/// </summary>
	internal static unsafe boost.foreach_detail_.ForeachSimpleVariant* InitForeachCollection(boost.foreach_detail_.ForeachSimpleVariant* self, crypto.CKeySetCollection* collection, boost.mpl.MplSequenceTag* tag)
	{
		*(long*)self = (long)collection;
		return self;
	}

	internal static unsafe boost.mpl.MplVectorSequence* NullForeachState(crypto.CKeySetCollection* collection)
	{
		return null;
	}

	internal static unsafe boost.foreach_detail_.ForeachTypeTag* NullForeachContext(crypto.CKeySetCollection* collection, boost.mpl.MplVectorSequence* sequence)
	{
		return null;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ForeachAtEnd(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ForeachTypeTag* tag)
	{
		// The loop ends when the current cursor address equals the end address. Element contents
		// are not compared.
		return (byte)((*(long*)cur == *(long*)end) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Moves the cursor by 16 bytes, one KeySetPtr element, the same per-element size
	/// AllocateElements uses. For example, 0x2000 becomes 0x2010.
	/// </summary>
	internal static unsafe void ForeachAdvance(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTypeTag* tag)
	{
		*(long*)cur = *(long*)cur + 16L;
	}

	/// <summary>
	/// The cursor's stored address is itself the current element, so no offset is applied.
	/// </summary>
	internal static unsafe boost.KeySetPtr* ForeachCurrent(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachTypeTag* tag)
	{
		return (boost.KeySetPtr*)*(long*)cur;
	}

	internal static unsafe std.KeySetMapVal* IdentityLink(std.KeySetMapVal* _Val)
	{
		return _Val;
	}

	internal static unsafe std.KeySetMapVal* IdentityLinkAlt(std.KeySetMapVal* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// FindInIndex writes the match into result, and result is returned so the call can be chained.
	/// </summary>
	internal static unsafe std.KeySetIndexIterator* FindKeySetNode(std.KeySetIndex* self, std.KeySetIndexIterator* result, crypto.CKeySetId* _Keyval)
	{
		FindInIndex(self, result, _Keyval);
		return result;
	}

	internal static unsafe boost.KeySetPtr* IdentityElement(boost.KeySetPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.KeySetPtr* IdentityElementAlt(boost.KeySetPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.KeySetPtr* IdentityElementPtr(boost.KeySetPtr* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe boost.KeySetPtr* IdentityElementThird(boost.KeySetPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetMapValue* IdentityPointerThird(std.KeySetMapValue* _Val)
	{
		return _Val;
	}

	internal static unsafe void SwapKeySets(crypto.CKeySet** _Left, crypto.CKeySet** _Right)
	{
		crypto.CKeySet* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe void SwapKeySetIds(crypto.CKeySetId** _Left, crypto.CKeySetId** _Right)
	{
		crypto.CKeySetId* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe std.KeySetMapValue* IdentityPointerFourth(std.KeySetMapValue* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The allocator is not used. Exactly 64 bytes are freed, the size AllocateNodes reserves per
	/// node.
	/// </summary>
	internal static unsafe void DeallocateNodes(std.KeySetMapNodeAllocator* _Al, std.KeySetMapNode* _Ptr)
	{
		delete((void*)_Ptr, 64UL);
	}

	internal static unsafe crypto.CKeySetId* CastToKeySetIdAlt(std.KeySetMapValue* _Val)
	{
		return (crypto.CKeySetId*)_Val;
	}

	/// <summary>
	/// Calls DestroyKeySetValue with flags 0. The allocator argument is not read.
	/// </summary>
	internal static unsafe void DestroyElement(std.KeySetMapNodeAllocator* allocator, std.KeySetMapValue* _Ptr)
	{
		DestroyKeySetValue(_Ptr, 0U);
	}

	internal static unsafe std.KeySetMapNode** IdentityLinkPtr(std.KeySetMapNode** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Copies the node pointer value from source into _Ptr. The allocator is ignored.
	/// </summary>
	internal static unsafe void CopyLinkPtr(std.KeySetMapNodeAllocator* allocator, std.KeySetMapNode** _Ptr, std.KeySetMapNode** source)
	{
		*(long*)_Ptr = *(long*)source;
	}

	/// <summary>
	/// Dereferences collection once and stores the resulting address, unlike InitForeachCollection,
	/// which stores the argument itself.
	/// </summary>
	internal static unsafe boost.foreach_detail_.ForeachSimpleVariant* InitForeachFromPtr(boost.foreach_detail_.ForeachSimpleVariant* self, crypto.CKeySetCollection** collection)
	{
		*(long*)self = *(long*)collection;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool KeyIdsEqualAlt(std.KeySetMap* self, crypto.CKeySetId* _Left, crypto.CKeySetId* _Right)
	{
		return KeySetIdEquals(_Left, _Right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(std.VectorIterator* self, std.VectorIterator* _Right)
	{
		return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Steps 16 bytes, one element, and returns self so the step can be chained.
	/// </summary>
	internal static unsafe std.VectorIterator* AdvanceIterator(std.VectorIterator* self)
	{
		*(long*)self = *(long*)self + 16L;
		return self;
	}

	internal static unsafe boost.KeySetPtr* GetIteratorElement(std.VectorIterator* self)
	{
		return (boost.KeySetPtr*)*(long*)self;
	}

	internal static unsafe boost.KeySetPtr** AsElementPtr(std.Holder* self)
	{
		return (boost.KeySetPtr**)self;
	}

	/// <summary>
	/// Forwards the range to DestroyRange, with self reinterpreted as the vector allocator.
	/// </summary>
	internal static unsafe void CopyRange(std.KeySetVector* self, boost.KeySetPtr* _First, boost.KeySetPtr* _Last)
	{
		DestroyRange(_First, _Last, (std.VectorAllocator*)self);
	}

	internal static unsafe void CopyRangeTo(std.KeySetVector* self, boost.KeySetPtr* _First, boost.KeySetPtr* _Last, boost.KeySetPtr* _Dest)
	{
		MoveRange(_First, _Last, _Dest, (std.VectorAllocator*)self);
	}

	/// <summary>
	/// Returns whatever CopyRangeUninitialized returns for the destination. This and the move
	/// helpers use self only as the allocator.
	/// </summary>
	internal static unsafe boost.KeySetPtr* CopyRangeBackward(std.KeySetVector* self, boost.KeySetPtr* _First, boost.KeySetPtr* _Last, boost.KeySetPtr* _Dest)
	{
		return CopyRangeUninitialized(_First, _Last, _Dest, (std.VectorAllocator*)self);
	}

	/// <summary>
	/// 1152921504606846975 is 2^60 − 1, which is ulong.MaxValue divided by 16 and rounded down,
	/// matching the 16-byte elements.
	/// </summary>
	internal static unsafe ulong MaxElementCount(std.KeySetVector* self)
	{
		return 1152921504606846975L;
	}

	internal static unsafe boost.KeySetPtr* AllocateElements(std.VectorAllocator* self, ulong _Count)
	{
		ulong size = _Count * 16UL;
		void* memory;
		if (1152921504606846975UL < _Count)
		{
			memory = AllocateAligned(ulong.MaxValue);
		}
		else if (size >= 4096UL)
		{
			memory = AllocateAligned(size);
		}
		else if (size != 0UL)
		{
			memory = @new(size);
		}
		else
		{
			memory = null;
		}
		return (boost.KeySetPtr*)memory;
	}

	internal static unsafe void NoOpIterator(std.VectorIterator* self, std.VectorIterator* _Right)
	{
	}

	internal static unsafe ulong MaxElementCountAlt(std.VectorAllocator* allocator)
	{
		return 1152921504606846975L;
	}

	internal static unsafe boost.KeySetPtr** AsElementPtrAlt(std.Holder* self)
	{
		return (boost.KeySetPtr**)self;
	}

	internal static unsafe std.VectorAllocator* AsBufferBaseAlt(std.Holder* self)
	{
		return (std.VectorAllocator*)self;
	}

	internal static unsafe void NoOpBuffer(std.Holder* self)
	{
	}

	/// <summary>
	/// The comparator tag is ignored, so this behaves like CopyRangeTo.
	/// </summary>
	internal static unsafe void CopyRangeWithTag(std.KeySetVector* self, boost.KeySetPtr* _First, boost.KeySetPtr* _Last, boost.KeySetPtr* _Dest, std.ComparatorTag tag)
	{
		MoveRange(_First, _Last, _Dest, (std.VectorAllocator*)self);
	}

	internal static unsafe std.VectorAllocator* AsBufferBaseSecond(std.VectorStorage* self)
	{
		return (std.VectorAllocator*)self;
	}

	/// <summary>
	/// Same byte difference as ByteDistance. The iterator tag is not used.
	/// </summary>
	internal static unsafe long RandomAccessDistance(sbyte** _First, sbyte** _Last, std.random_access_iterator_tag tag)
	{
		return *(long*)_Last - *(long*)_First;
	}

	internal static unsafe crypto.CKeySetCollection* IdentityCollection(crypto.CKeySetCollection* collection)
	{
		return collection;
	}

	internal static unsafe crypto.CKeySetCollection** AsCollectionPtr(boost.foreach_detail_.auto_any_base* self)
	{
		return (crypto.CKeySetCollection**)self;
	}

	/// <summary>
	/// Note that the callee takes the collection first and the iterator second, the reverse of this
	/// method's parameter order.
	/// </summary>
	internal static unsafe std.VectorIterator* AssignCollectionForward(std.VectorIterator* self, crypto.CKeySetCollection* collection)
	{
		CopyCollectionToVectorIterator(collection, self);
		return self;
	}

	/// <summary>
	/// CopyCollectionEndToVectorIterator fills self from the collection, and self is returned.
	/// </summary>
	internal static unsafe std.VectorIterator* AssignCollectionBackward(std.VectorIterator* self, crypto.CKeySetCollection* collection)
	{
		CopyCollectionEndToVectorIterator(collection, self);
		return self;
	}

	internal static unsafe std.VectorIterator* AsIteratorElement(boost.foreach_detail_.auto_any_base* self)
	{
		return (std.VectorIterator*)self;
	}

	internal static unsafe crypto.CKeySet** IdentityKeySetPtr(crypto.CKeySet** _Arg)
	{
		return _Arg;
	}

	internal static unsafe crypto.CKeySetId** IdentityKeySetIdPtr(crypto.CKeySetId** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void NoOpDeallocate(std.KeySetMapNodeAllocator* allocator, std.KeySetMapNode** _Ptr)
	{
	}

	internal static unsafe std.KeySetMapTraits* IdentityListRef(std.KeySetMapTraits* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetMapNode** IdentityNodePtr(std.KeySetMapNode** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Divides the byte distance by 16 with a shift to count elements. From 0x1000 to 0x1040 is 64
	/// bytes, which gives 4. A negative distance shifts arithmetically, so −8 gives −1.
	/// </summary>
	internal static unsafe long ElementCountBetween(boost.KeySetPtr** _First, boost.KeySetPtr** _Last)
	{
		return (*(long*)_Last - *(long*)_First) >> 4;
	}

	internal static unsafe crypto.CKeySetCollection* GetCollection(boost.detail.CollectionReference* self)
	{
		return (crypto.CKeySetCollection*)*(long*)self;
	}

	/// <summary>
	/// Stores the collection address only. GetCollection reads the same word back.
	/// </summary>
	internal static unsafe boost.detail.CollectionReference* SetCollection(boost.detail.CollectionReference* self, crypto.CKeySetCollection* collection)
	{
		*(long*)self = (long)collection;
		return self;
	}

	internal static unsafe crypto.CKeySetCollection* IdentityCollectionAlt(crypto.CKeySetCollection* collection, int unused)
	{
		return collection;
	}

	internal static unsafe std.KeySetMapNodeAllocator* IdentityAllocator(std.KeySetMapNodeAllocator* self)
	{
		return self;
	}

	internal static unsafe std.KeySetMapTraits* AsListBaseSecond(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapTraits*)self;
	}

	/// <summary>
	/// Same lookup as FindIterator, written into a const iterator.
	/// </summary>
	internal static unsafe std.KeySetMapConstIterator* FindIteratorAlt(std.KeySetMap* self, std.KeySetMapConstIterator* result, crypto.CKeySetId* _Keyval)
	{
		*(long*)result = (long)FindKeySetEntry(self, _Keyval);
		return result;
	}

	internal static unsafe std.KeySetMapTraits* AsSetBaseSecond(std.KeySetMapCompare* self)
	{
		return (std.KeySetMapTraits*)self;
	}

	internal static unsafe std.VectorIterator* AssignCollectionForwardAlt(std.VectorIterator* self, crypto.CKeySetCollection* collection)
	{
		CopyCollectionToVectorIterator(collection, self);
		return self;
	}

	internal static unsafe std.VectorIterator* AssignCollectionBackwardAlt(std.VectorIterator* self, crypto.CKeySetCollection* collection)
	{
		CopyCollectionEndToVectorIterator(collection, self);
		return self;
	}

	internal static unsafe crypto.CKeySetId* IdentityKeySetId(crypto.CKeySetId* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetIdTuple* SetKeySetId(std.KeySetIdTuple* self, crypto.CKeySetId* keySetId)
	{
		*(long*)self = (long)keySetId;
		return self;
	}

	internal static unsafe boost.KeySetPtr* IdentityElementFourth(boost.KeySetPtr* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Same element count as ElementCountBetween. The tag is ignored.
	/// </summary>
	internal static unsafe long ElementDistance(boost.KeySetPtr** _First, boost.KeySetPtr** _Last, std.random_access_iterator_tag tag)
	{
		return (*(long*)_Last - *(long*)_First) >> 4;
	}

	/// <summary>
	/// The offset is never applied, so the source pointer comes back unchanged.
	/// </summary>
	internal static unsafe boost.KeySetPtr* OffsetElement(boost.KeySetPtr* _Src, long offset)
	{
		return _Src;
	}

	/// <summary>
	/// Writes the element address into the slot that _It points to.
	/// </summary>
	internal static unsafe void SetElementPtr(boost.KeySetPtr** _It, boost.KeySetPtr* _UIt)
	{
		*(long*)_It = (long)_UIt;
	}

	internal static unsafe std.KeySetIdTuple* ConstructKeySetId(std.KeySetIdTuple* self, crypto.CKeySetId* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe std.KeySetIdTuple* IdentityKeySetIdRef(std.KeySetIdTuple* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetMapConstIterator* IdentityIteratorRef(std.KeySetMapConstIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetMapConstIterator* IdentityIteratorRefAlt(std.KeySetMapConstIterator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Clearing is delegated to ClearKeySetIteratorBaseAlt. ResetIterator below instead zeroes the
	/// stored node pointer directly.
	/// </summary>
	internal static unsafe std.KeySetMapIterator* ClearIteratorNode(std.KeySetMapIterator* self)
	{
		ClearKeySetIteratorBaseAlt((std.KeySetMapIteratorBase*)self);
		return self;
	}

	internal static unsafe std.KeySetMapIterator* ResetIterator(std.KeySetMapIterator* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe void FreeListNodeAlt(std.KeySetMapStorage* self, std.KeySetMapNode* _Pnode)
	{
		DeallocateNodes((std.KeySetMapNodeAllocator*)self, _Pnode);
	}

	internal static unsafe std.KeySetMapIteratorBase* ResetNode(std.KeySetMapIteratorBase* self)
	{
		*(long*)self = 0L;
		return self;
	}

	internal static unsafe std.KeySetIdTuple* ConstructKeySetIdExact(std.KeySetIdTuple* self, std._Exact_args_t tag, crypto.CKeySetId* _This_arg)
	{
		*(long*)self = (long)_This_arg;
		return self;
	}

	internal static unsafe std.KeySetMapValue* IdentityPointerFifth(std.KeySetMapValue* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.KeySetPtr* IdentityElementFifth(boost.KeySetPtr* _Arg)
	{
		return _Arg;
	}

	internal static unsafe std.KeySetMapConstIterator* ClearIteratorNodeAlt(std.KeySetMapConstIterator* self)
	{
		ClearKeySetIteratorBaseAlt((std.KeySetMapIteratorBase*)self);
		return self;
	}

	/// <summary>
	/// Same 2^58 − 1 limit as MaxSize, consistent with the 64-byte nodes AllocateNodes reserves.
	/// </summary>
	internal static unsafe ulong MaxSizeAlt(std.KeySetMap* self)
	{
		return 288230376151711743L;
	}

	internal static unsafe ulong MaxSizeAllocator(std.KeySetMapNodeAllocator* allocator)
	{
		return 288230376151711743L;
	}

	internal static unsafe std.KeySetMapNodeAllocator* AsAllocatorBaseAlt(std.KeySetMapStorage* self)
	{
		return (std.KeySetMapNodeAllocator*)self;
	}

	internal static unsafe std.KeySetMapNodeAllocator* AsSetAllocatorAlt(std.KeySetMapAllocPair* self)
	{
		return (std.KeySetMapNodeAllocator*)self;
	}

	/// <summary>
	/// Stores only the key set id's address, so the holder depends on that object staying alive.
	/// </summary>
	internal static unsafe std.KeySetIdHolder* SetKeySetIdHolder(std.KeySetIdHolder* self, crypto.CKeySetId* _Arg)
	{
		*(long*)self = (long)_Arg;
		return self;
	}
}
