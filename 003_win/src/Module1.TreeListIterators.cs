/*
 * Provides low-level helpers over raw native memory for containers, iterators, allocators, handles
 * and shared-pointer plumbing, plus Windows version detection. The iterator, cursor and holder
 * helpers treat the first pointer-sized word of each struct as its payload, so the init, advance,
 * compare and read helpers all work on that one slot. The allocation helpers multiply a count by a
 * fixed element size (16 or 48 bytes) after an overflow guard. The deallocation helpers free with
 * delete and ignore the count. Search-handle helpers keep -1 in the handle slot to mean nothing is
 * open, and GetWindowsGeneration builds on GetWindowsVersion by folding its detailed result into
 * coarser families.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
	/// <summary>
	/// Empty body: no per-element work runs for the range first..last, so these elements get no
	/// teardown from this helper beyond whatever frees their storage.
	/// </summary>
	internal static unsafe void DestroyRangeNoop(Native.IteratorHolder* holder, boost.ElementPointer* first, boost.ElementPointer* last) {
	}
	internal static unsafe Native.NodeAllocator* IdentityNodeAllocator(Native.NodeAllocator* allocator) {
		return allocator;
	}
	internal static unsafe Native.ValueAllocator* SelectValueAllocator(Native.NativeBlock24L* block, Native.ValueAllocator* allocator) {
		return allocator;
	}
	/// <summary>
	/// Only the first word is written, with the element pointer; _Pvector is ignored, so the
	/// iterator holds no link back to its container and cannot be checked against it later.
	/// </summary>
	internal static unsafe Native.ContainerIterator* InitContainerIterator(Native.ContainerIterator* iterator, boost.ElementPointer* _Parg, Native._Container_base0* _Pvector) {
		*(boost.ElementPointer**)iterator = _Parg;
		return iterator;
	}
	/// <summary>
	/// Steps by 16 bytes, the same element stride the 16-byte allocators below use; a cursor at
	/// byte offset 0 of a block moves to offset 16, the second element.
	/// </summary>
	internal static unsafe Native.ContainerIterator* AdvanceContainerIterator(Native.ContainerIterator* iterator) {
		*(byte**)iterator += 16;
		return iterator;
	}
	/// <summary>
	/// Reads back the pointer that InitCursor or AdvanceCursor left in the first word.
	/// </summary>
	internal static unsafe boost.ElementPointer* GetCursorElement(Native.ContainerIteratorCursor* cursor) {
		return *(boost.ElementPointer**)cursor;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CursorEquals(Native.ContainerIteratorCursor* cursor, Native.ContainerIteratorCursor* _Right) {
		return *(void**)cursor == *(void**)_Right;
	}
	/// <summary>
	/// 1152921504606846975 is 2^60 - 1, the largest count n for which n * 16 still fits in an
	/// unsigned 64-bit value; holder is not consulted.
	/// </summary>
	internal static unsafe ulong GetAllocatorMaxSize(Native.IteratorHolder* holder) {
		return 1152921504606846975ul;
	}
	internal static unsafe Native.ValueAllocator* IdentityValueAllocator(Native.ValueAllocator* allocator) {
		return allocator;
	}
	/// <summary>
	/// The count is ignored and the whole block is freed with delete, so _Ptr must be the pointer
	/// an allocation helper returned, not an interior element.
	/// </summary>
	internal static unsafe void DeallocateValueBlock(Native.ValueAllocator* allocator, boost.ElementPointer* _Ptr, ulong _Count) {
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Same layout rule as InitContainerIterator: the element pointer goes into the first word and
	/// _Pvector is not stored.
	/// </summary>
	internal static unsafe Native.ContainerIteratorCursor* InitCursor(Native.ContainerIteratorCursor* cursor, boost.ElementPointer* _Parg, Native._Container_base0* _Pvector) {
		*(boost.ElementPointer**)cursor = _Parg;
		return cursor;
	}
	/// <summary>
	/// Shares the 16-byte stride with AdvanceContainerIterator, so cursors and container iterators
	/// over one block stay in step.
	/// </summary>
	internal static unsafe Native.ContainerIteratorCursor* AdvanceCursor(Native.ContainerIteratorCursor* cursor) {
		*(byte**)cursor += 16;
		return cursor;
	}
	/// <summary>
	/// Empty body: the destination cursor keeps its own pointer and nothing is copied from other.
	/// </summary>
	internal static unsafe void CopyCursorNoop(Native.ContainerIteratorCursor* cursor, Native.ContainerIteratorCursor* other) {
	}
	/// <summary>
	/// As with DeallocateValueBlock, count plays no part; delete releases the block in one call.
	/// </summary>
	internal static unsafe void DeallocateNodeBlock(Native.NodeAllocator* allocator, boost.ElementPointer* _Ptr, ulong count) {
		delete((void*)_Ptr);
	}
	/// <summary>
	/// A zero count returns null without calling new. A count above the limit, or new returning
	/// null, leads to a call to atzf and a null return. A count of 3 requests 48 bytes.
	/// </summary>
	internal static unsafe boost.ElementPointer* AllocateValueArray(Native.ValueAllocator* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			// The limit is tested before the multiply, so _Count * 16 can never wrap; without it a
			// count of 2^60 would multiply to 0 and request an empty block.
			if (_Count > 1152921504606846975ul || (block = @new(_Count * 16ul)) == null) {
				atzf();
				return null;
			}
		}
		return (boost.ElementPointer*)block;
	}
	/// <summary>
	/// Same 2^60 - 1 ceiling that AllocateValueArray enforces, so a size check against this value
	/// and the allocation agree.
	/// </summary>
	internal static unsafe ulong GetValueAllocatorMaxSize(Native.ValueAllocator* allocator) {
		return 1152921504606846975ul;
	}
	/// <summary>
	/// Identical logic and stride to AllocateValueArray; only the allocator pointer type differs,
	/// and that pointer is never read.
	/// </summary>
	internal static unsafe boost.ElementPointer* AllocateNodeArray(Native.NodeAllocator* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 1152921504606846975ul || (block = @new(_Count * 16ul)) == null) {
				atzf();
				return null;
			}
		}
		return (boost.ElementPointer*)block;
	}
	/// <summary>
	/// Returns the same ceiling as GetNodeAllocatorMaxCount; _Al is not read.
	/// </summary>
	internal static unsafe ulong GetNodeAllocatorMaxSize(Native.NodeAllocator* _Al) {
		return 1152921504606846975ul;
	}
	internal static unsafe ulong GetNodeAllocatorMaxCount(Native.NodeAllocator* allocator) {
		return 1152921504606846975ul;
	}
	/// <summary>
	/// Returns the pointer it was given after ReleaseOutputStream has run on it, so callers can
	/// chain on the same address.
	/// </summary>
	internal static unsafe Native.OutputStream* CleanupOutputStream(Native.OutputStream* _Ostr) {
		ReleaseOutputStream(_Ostr);
		return _Ostr;
	}
	internal static unsafe boost.ElementPointer* IdentityElementPointer(boost.ElementPointer* _Val) {
		return _Val;
	}
	/// <summary>
	/// Follows AllocateValueArray step for step; hint is not used in choosing the address.
	/// </summary>
	internal static unsafe boost.ElementPointer* AllocateRawBlock(ulong _Count, boost.ElementPointer* hint) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 1152921504606846975ul || (block = @new(_Count * 16ul)) == null) {
				atzf();
				return null;
			}
		}
		return (boost.ElementPointer*)block;
	}
	internal static unsafe boost.ElementPointer* PassElementPointerA(boost.ElementPointer* _Arg) {
		return _Arg;
	}
	internal static unsafe boost.ElementPointer* PassElementPointerB(boost.ElementPointer* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Both arguments are ignored; the result is a default, empty tag value that carries no data.
	/// </summary>
	internal static unsafe Native._Nonscalar_ptr_iterator_tag GetIteratorTag(boost.ElementPointer* first, boost.ElementPointer* last) {
		return default(Native._Nonscalar_ptr_iterator_tag);
	}
	/// <summary>
	/// Builds the same default tag and forwards with a literal 0, so the result is whatever
	/// destination position UninitializedCopyRange returns.
	/// </summary>
	internal static unsafe boost.ElementPointer* CopyRangeToDest(boost.ElementPointer* _First, boost.ElementPointer* _Last, boost.ElementPointer* _Dest, Native.ValueAllocator* _Al) {
		Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
		return UninitializedCopyRange(_First, _Last, _Dest, _Al, 0, tag);
	}
	internal static unsafe boost.ElementPointer* PassElementPointerC(boost.ElementPointer* _Arg) {
		return _Arg;
	}
	internal static unsafe boost.ElementPointer* PassElementPointerD(boost.ElementPointer* _Src) {
		return _Src;
	}
	/// <summary>
	/// Makes exactly the same call as CopyRangeToDest, so a move through this helper behaves
	/// identically to a copy.
	/// </summary>
	internal static unsafe boost.ElementPointer* MoveRangeToDest(boost.ElementPointer* _First, boost.ElementPointer* _Last, boost.ElementPointer* _Dest, Native.ValueAllocator* _Al) {
		Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
		return UninitializedCopyRange(_First, _Last, _Dest, _Al, 0, tag);
	}
	/// <summary>
	/// Writes through _Dest and returns it, so the caller gets the updated slot back for chaining.
	/// </summary>
	internal static unsafe boost.ElementPointer** AssignElementPointer(boost.ElementPointer** _Dest, boost.ElementPointer* _Src) {
		*_Dest = _Src;
		return _Dest;
	}
	/// <summary>
	/// Classic three-step swap through a temporary; if both arguments address the same slot the
	/// value is left as it was.
	/// </summary>
	internal static unsafe void SwapInOutPointers(io.IInOut** _Left, io.IInOut** _Right) {
		io.IInOut* temp;
		temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}
	/// <summary>
	/// Ignores its argument and always yields null.
	/// </summary>
	internal static unsafe boost.ElementPointer* NullElementPointer(boost.ElementPointer* element) {
		return null;
	}
	internal static unsafe io.IInOut** IdentityInOutPointer(io.IInOut** _Arg) {
		return _Arg;
	}
	internal static unsafe boost.ElementPointer* PassElementPointerE(boost.ElementPointer* _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Reads the version code and the workstation flag once, then compares the code against each
	/// getter's value in turn. The first match decides, so the order of the tests matters only if
	/// two getters return equal codes.
	/// </summary>
	internal static win.win_version.EWinVersion.Type GetWindowsVersion() {
		int versionCode = GetWindowsVersionCode();
		bool isWorkstation = IsWorkstation();
		// Every branch compares against the value of its own getter rather than a literal, so the
		// actual codes live in those getters.
		if (versionCode == GetVersionNt50()) {
			return win.win_version.EWinVersion.Type.Win2000;
		}
		if (versionCode == GetVersionNt51()) {
			return win.win_version.EWinVersion.Type.WinXP;
		}
		// This version code is the only one that uses isWorkstation, the architecture,
		// IsHomeServer and a system metric to split into four results.
		if (versionCode == GetVersionNt52()) {
			// Both conditions are required: a non-workstation x64 system falls through to the
			// server checks, and a 32-bit workstation does too.
			if (isWorkstation && GetWindowsArchitecture() == win.win_version.EWinArchitecture.Type.X64) {
				return win.win_version.EWinVersion.Type.WinXP64;
			}
			// Tested before the metric, so a system for which IsHomeServer is true reports
			// WinHomeServer even if metric 89 is nonzero.
			if (IsHomeServer()) {
				return win.win_version.EWinVersion.Type.WinHomeServer;
			}
			// A nonzero metric picks WinServer2003R2; zero leaves plain WinServer2003 as the
			// fallback for this code.
			if (GetSystemMetrics(89) != 0) {
				return win.win_version.EWinVersion.Type.WinServer2003R2;
			}
			return win.win_version.EWinVersion.Type.WinServer2003;
		}
		if (versionCode == GetVersionNt60()) {
			return win.win_version.EWinVersion.Type.WinVista;
		}
		// From here on each plain getter is paired with an Sp1 getter, and the Sp1 match returns
		// the server entry of the same family without any workstation or architecture test.
		if (versionCode == GetVersionNt60Sp1()) {
			return win.win_version.EWinVersion.Type.WinServer2008;
		}
		if (versionCode == GetVersionNt61()) {
			return win.win_version.EWinVersion.Type.Win7;
		}
		if (versionCode == GetVersionNt61Sp1()) {
			return win.win_version.EWinVersion.Type.WinServer2008R2;
		}
		if (versionCode == GetVersionNt62()) {
			return win.win_version.EWinVersion.Type.Win8;
		}
		if (versionCode == GetVersionNt62Sp1()) {
			return win.win_version.EWinVersion.Type.WinServer2012;
		}
		if (versionCode == GetVersionNt63()) {
			return win.win_version.EWinVersion.Type.Win81;
		}
		if (versionCode == GetVersionNt63Sp1()) {
			return win.win_version.EWinVersion.Type.WinServer2012R2;
		}
		if (versionCode == GetVersionNt100()) {
			return win.win_version.EWinVersion.Type.Win10;
		}
		if (versionCode == GetVersionNt100Sp1()) {
			return win.win_version.EWinVersion.Type.WinServer2016;
		}
		if (versionCode == GetVersionNt101()) {
			return win.win_version.EWinVersion.Type.WinNt101;
		}
		if (versionCode == GetVersionNt101Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt101Server;
		}
		if (versionCode == GetVersionNt102()) {
			return win.win_version.EWinVersion.Type.WinNt102;
		}
		if (versionCode == GetVersionNt102Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt102Server;
		}
		if (versionCode == GetVersionNt103()) {
			return win.win_version.EWinVersion.Type.WinNt103;
		}
		if (versionCode == GetVersionNt103Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt103Server;
		}
		if (versionCode == GetVersionNt104()) {
			return win.win_version.EWinVersion.Type.WinNt104;
		}
		if (versionCode == GetVersionNt104Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt104Server;
		}
		if (versionCode == GetVersionNt105()) {
			return win.win_version.EWinVersion.Type.WinNt105;
		}
		if (versionCode == GetVersionNt105Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt105Server;
		}
		if (versionCode == GetVersionNt106()) {
			return win.win_version.EWinVersion.Type.WinNt106;
		}
		if (versionCode == GetVersionNt106Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt106Server;
		}
		if (versionCode == GetVersionNt107()) {
			return win.win_version.EWinVersion.Type.WinNt107;
		}
		if (versionCode == GetVersionNt107Sp1()) {
			return win.win_version.EWinVersion.Type.WinNt107Server;
		}
		// Reached when no getter matches, including any code that none of the listed getters
		// produces.
		return win.win_version.EWinVersion.Type.Unknown;
	}
	/// <summary>
	/// Calls GetWindowsVersion once and maps its result, using case fall-through so several
	/// versions share one generation.
	/// </summary>
	internal static win.win_version.EWinGeneration.Type GetWindowsGeneration() {
		switch (GetWindowsVersion()) {
		case win.win_version.EWinVersion.Type.Win2000:
			return win.win_version.EWinGeneration.Type.Win2000;
		case win.win_version.EWinVersion.Type.WinXP:
			return win.win_version.EWinGeneration.Type.WinXP;
		// WinXP64 is grouped with the server family here, not with WinXP.
		case win.win_version.EWinVersion.Type.WinXP64:
		case win.win_version.EWinVersion.Type.WinServer2003:
		case win.win_version.EWinVersion.Type.WinHomeServer:
		case win.win_version.EWinVersion.Type.WinServer2003R2:
			return win.win_version.EWinGeneration.Type.WinServer2003;
		case win.win_version.EWinVersion.Type.WinVista:
		case win.win_version.EWinVersion.Type.WinServer2008:
			return win.win_version.EWinGeneration.Type.WinVista;
		case win.win_version.EWinVersion.Type.Win7:
		case win.win_version.EWinVersion.Type.WinServer2008R2:
			return win.win_version.EWinGeneration.Type.Win7;
		case win.win_version.EWinVersion.Type.Win8:
		case win.win_version.EWinVersion.Type.WinServer2012:
			return win.win_version.EWinGeneration.Type.Win8;
		case win.win_version.EWinVersion.Type.Win81:
		case win.win_version.EWinVersion.Type.WinServer2012R2:
			return win.win_version.EWinGeneration.Type.Win81;
		// Every NT10x entry, workstation or server, folds into the Win10 generation.
		case win.win_version.EWinVersion.Type.Win10:
		case win.win_version.EWinVersion.Type.WinServer2016:
		case win.win_version.EWinVersion.Type.WinNt101:
		case win.win_version.EWinVersion.Type.WinNt101Server:
		case win.win_version.EWinVersion.Type.WinNt102:
		case win.win_version.EWinVersion.Type.WinNt102Server:
		case win.win_version.EWinVersion.Type.WinNt103:
		case win.win_version.EWinVersion.Type.WinNt103Server:
		case win.win_version.EWinVersion.Type.WinNt104:
		case win.win_version.EWinVersion.Type.WinNt104Server:
		case win.win_version.EWinVersion.Type.WinNt105:
		case win.win_version.EWinVersion.Type.WinNt105Server:
		case win.win_version.EWinVersion.Type.WinNt106:
		case win.win_version.EWinVersion.Type.WinNt106Server:
		case win.win_version.EWinVersion.Type.WinNt107:
		case win.win_version.EWinVersion.Type.WinNt107Server:
			return win.win_version.EWinGeneration.Type.Win10;
		// Catches Unknown as well as any version value not listed above.
		default:
			return win.win_version.EWinGeneration.Type.Unknown;
		}
	}
	/// <summary>
	/// Fixed constant; info is not read, so every instance reports the same value.
	/// </summary>
	internal static unsafe uint GetHmacSha1BlockSize(crypto.win.CHmacSha1Info* info) {
		return 32777u;
	}
	/// <summary>
	/// 20 bytes is the SHA-1 digest length; info is ignored, as in GetHmacSha1BlockSize.
	/// </summary>
	internal static unsafe uint GetHmacSha1DigestSize(crypto.win.CHmacSha1Info* info) {
		return 20u;
	}
	internal static uint GetHmacDigestLength() {
		return 20u;
	}
	/// <summary>
	/// Reads the raw pointer stored in the holder's first word; GetHmacInfoPointerAlt is an
	/// identical read.
	/// </summary>
	internal static unsafe _HMAC_Info* GetHmacInfoPointer(boost.HmacInfoPointer* holder) {
		return *(_HMAC_Info**)holder;
	}
	internal static unsafe _HMAC_Info* GetHmacInfoPointerAlt(boost.HmacInfoPointer* holder) {
		return *(_HMAC_Info**)holder;
	}
	/// <summary>
	/// Same temporary-based swap as SwapInOutPointers, applied to HMAC info slots.
	/// </summary>
	internal static unsafe void SwapHmacInfoPointers(_HMAC_Info** _Left, _HMAC_Info** _Right) {
		_HMAC_Info* temp;
		temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}
	internal static unsafe _HMAC_Info** IdentityHmacInfoPointer(_HMAC_Info** _Arg) {
		return _Arg;
	}
	/// <summary>
	/// Returns pointer untouched and writes nothing into it; holder is ignored.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromHolder(boost.detail.sp_any_pointer* pointer, boost.HmacInfoPointer* holder) {
		return pointer;
	}
	/// <summary>
	/// Like InitAnyPointerFromHolder, info is ignored and pointer comes back unchanged.
	/// </summary>
	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromHmacInfo(boost.detail.sp_any_pointer* pointer, _HMAC_Info* info) {
		return pointer;
	}
	internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromHmacSha1Info(boost.detail.sp_any_pointer* pointer, crypto.win.CHmacSha1Info* info) {
		return pointer;
	}
	/// <summary>
	/// Always null whatever type is asked for, so a caller never gets a deleter from this counted
	/// object.
	/// </summary>
	internal static unsafe void* GetDeleter(boost.detail.CountedPointerImpl* counted, type_info* type) {
		return null;
	}
	/// <summary>
	/// Untyped form of GetDeleter; also returns null on every call.
	/// </summary>
	internal static unsafe void* GetUntypedDeleter(boost.detail.CountedPointerImpl* counted) {
		return null;
	}
	/// <summary>
	/// Same behaviour as the CountedPointerImpl overload, for the alternate counted type.
	/// </summary>
	internal static unsafe void* GetDeleter(boost.detail.CountedPointerImplAlt* counted, type_info* type) {
		return null;
	}
	internal static unsafe void* GetUntypedDeleter(boost.detail.CountedPointerImplAlt* counted) {
		return null;
	}
	/// <summary>
	/// Frees the HMAC info block directly with delete.
	/// </summary>
	internal static unsafe void DeleteHmacInfo(_HMAC_Info* x) {
		delete((void*)x);
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagSet(FortyByteBlockA* block) {
		return *(byte*)block != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagClear(FortyByteBlockA* block) {
		return *(byte*)block == 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagSetVariant(FortyByteBlockB* block) {
		return *(byte*)block != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagClearVariant(FortyByteBlockB* block) {
		return *(byte*)block == 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagSetAlt(FortyByteBlockA* block) {
		return *(byte*)block != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsFlagSetAltVariant(FortyByteBlockB* block) {
		return *(byte*)block != 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsRecoverableErrorResult(uint dwErrResult) {
		if (2 != dwErrResult && 3 != dwErrResult) {
			return 18 == dwErrResult;
		}
		return true;
	}
	/// <summary>
	/// Forwards to CombinePathParts; the overload below does the same for GmValue strings.
	/// </summary>
	internal static unsafe void JoinPathParts(Native.PathString* path, Native.PathString* parent, Native.PathString* child) {
		CombinePathParts(path, parent, child);
	}
	internal static unsafe void JoinPathParts(Native.GmValue* path, Native.GmValue* parent, Native.GmValue* child) {
		CombinePathParts(path, parent, child);
	}
	/// <summary>
	/// Puts -1 in the slot, the value Close, Replace and Release treat as no open search, so they
	/// skip FindClose for it.
	/// </summary>
	internal static unsafe win.win_fs_search_handle_t* InitSearchHandleInvalid(win.win_fs_search_handle_t* handle) {
		*(void**)handle = (void*)(-1);
		return handle;
	}
	/// <summary>
	/// Stores the raw handle as given with no check; after this, any value other than -1 is treated
	/// as open.
	/// </summary>
	internal static unsafe win.win_fs_search_handle_t* InitSearchHandle(win.win_fs_search_handle_t* handle, void* h_search_handle) {
		*(void**)handle = h_search_handle;
		return handle;
	}
	/// <summary>
	/// Resets the slot to -1 after FindClose, so a second call finds nothing to close and does
	/// nothing.
	/// </summary>
	internal static unsafe void CloseSearchHandle(win.win_fs_search_handle_t* handle) {
		void* current = *(void**)handle;
		if (current != (void*)(-1)) {
			FindClose(current);
			*(void**)handle = (void*)(-1);
		}
	}
	/// <summary>
	/// Closes any handle already held before storing the new one, so the old search is not left
	/// open when the slot is overwritten.
	/// </summary>
	internal static unsafe win.win_fs_search_handle_t* ReplaceSearchHandle(win.win_fs_search_handle_t* handle, void* h_search_handle) {
		void* current = *(void**)handle;
		if (current != (void*)(-1)) {
			FindClose(current);
			*(void**)handle = (void*)(-1);
		}
		*(void**)handle = h_search_handle;
		return handle;
	}
	/// <summary>
	/// Returns the slot as stored, which is -1 when no search is held.
	/// </summary>
	internal static unsafe void* GetSearchHandleValue(win.win_fs_search_handle_t* handle) {
		return *(void**)handle;
	}
	/// <summary>
	/// Same steps as CloseSearchHandle: close if open, then mark the slot with -1.
	/// </summary>
	internal static unsafe void ReleaseSearchHandle(win.win_fs_search_handle_t* handle) {
		void* current = *(void**)handle;
		if (current != (void*)(-1)) {
			FindClose(current);
			*(void**)handle = (void*)(-1);
		}
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPathInFolder(Native.GmValue* chkPath, Native.GmValue* folder) {
		win.PathCorrelation.EPathCorrelation correlation = GetPathCorrelation(chkPath, folder);
		return correlation == win.PathCorrelation.EPathCorrelation.Equal || correlation == win.PathCorrelation.EPathCorrelation.Child;
	}
	/// <summary>
	/// Reinterprets the container as a string container and sizes it through InitStringContainer,
	/// so both types must share a layout at the start.
	/// </summary>
	internal static unsafe cnt.Container* InitBufferWithSize(cnt.Container* container, ulong initialSize) {
		InitStringContainer((Native.StringContainer*)container, initialSize);
		return container;
	}
	internal static unsafe char** AssignCharPointer(char** _Dest, char* _Src) {
		*_Dest = _Src;
		return _Dest;
	}
	internal static unsafe char* IdentityCharPointer(char* _Src) {
		return _Src;
	}
	/// <summary>
	/// monitor is not read; the begin call goes to the tracker returned by GetFileOperationTracker,
	/// so each start needs a matching StopFileOperationMonitor on that tracker.
	/// </summary>
	internal static unsafe win.win_file_operation_monitor* StartFileOperationMonitor(win.win_file_operation_monitor* monitor) {
		BeginFileOperation(GetFileOperationTracker());
		return monitor;
	}
	/// <summary>
	/// Ends the operation begun by StartFileOperationMonitor on the tracker from
	/// GetFileOperationTracker.
	/// </summary>
	internal static unsafe void StopFileOperationMonitor(win.win_file_operation_monitor* monitor) {
		EndFileOperation(GetFileOperationTracker());
	}
	/// <summary>
	/// The file handle is the first word of the file struct.
	/// </summary>
	internal static unsafe void* GetFileHandle(win.win_file_t* file) {
		return *(void**)file;
	}
	/// <summary>
	/// Holder accessors from here to GetAsyncTask each return the first word cast to the pointer
	/// type; the Alt variants are identical reads.
	/// </summary>
	internal static unsafe synch.completion_port_t* GetCompletionPort(boost.OpaqueBlock20* holder) {
		return *(synch.completion_port_t**)holder;
	}
	internal static unsafe synch.completion_port_t* GetCompletionPortAlt(boost.OpaqueBlock20* holder) {
		return *(synch.completion_port_t**)holder;
	}
	internal static unsafe io.request.async_request_processor_t* GetAsyncRequestProcessor(boost.OpaqueBlock12* holder) {
		return *(io.request.async_request_processor_t**)holder;
	}
	internal static unsafe io.request.async_request_processor_t* GetAsyncRequestProcessorAlt(boost.OpaqueBlock12* holder) {
		return *(io.request.async_request_processor_t**)holder;
	}
	internal static unsafe sbyte* GetSbytePointer(Native.StringBuffer* buffer) {
		return *(sbyte**)buffer;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsPointerNonNull(boost.ZeroCheck* check) {
		return *(void**)check != null;
	}
	internal static unsafe win.CWinFileReadRequest.CWorker* GetCWorker(boost.OpaqueBlock25* holder) {
		return *(win.CWinFileReadRequest.CWorker**)holder;
	}
	internal static unsafe io.io_async_task_t* GetAsyncTask(boost.OpaqueBlock08* holder) {
		return *(io.io_async_task_t**)holder;
	}
	/// <summary>
	/// Allocates 48 bytes and constructs the manager in them. If new returns null the instance
	/// becomes null without calling the constructor.
	/// </summary>
	internal static unsafe void InitPrivilegeManager() {
		win.privileges.CPrivilegeManager* memory = (win.privileges.CPrivilegeManager*)@new(48);
		bool constructed = false;
		win.privileges.CPrivilegeManager* manager;
		try {
			if (memory != null) {
				manager = ConstructPrivilegeManager(memory);
				// constructed is set only after ConstructPrivilegeManager returns, so the finally
				// frees the raw block only when construction throws.
				constructed = true;
			}
			else {
				manager = null;
				constructed = true;
			}
		}
		finally {
			if (!constructed) {
				delete((void*)memory);
			}
		}
		// Assigned after the try, so the field is written only once construction has finished.
		PrivilegeManagerInstance = manager;
	}
	/// <summary>
	/// Frees the pointer held in the first word; the slot keeps its old value afterwards. The
	/// DeleteHeldPointer variants below all do the same for their holder types.
	/// </summary>
	internal static unsafe void DeleteHeldPointer(Native.NativeBlock16Slot52* holder) {
		delete(*(void**)holder);
	}
	internal static unsafe void DeleteHeldPointerAlt(Native.NativeBlock16Slot46* holder) {
		delete(*(void**)holder);
	}
	internal static unsafe void DeleteHeldPointerB(Native.NativeBlock16Slot29* holder) {
		delete(*(void**)holder);
	}
	internal static unsafe void DeleteHeldPointerC(Native.NativeBlock16Slot23* holder) {
		delete(*(void**)holder);
	}
	internal static unsafe Native.NodeListProxy* IdentityBqx(Native.NodeListProxy* proxy) {
		return proxy;
	}
	internal static unsafe void DeleteHeldPointerD(Native.NativeBlock16Slot04* holder) {
		delete(*(void**)holder);
	}
	internal static unsafe Native.TreeListProxy* IdentityBra(Native.TreeListProxy* proxy) {
		return proxy;
	}
	internal static unsafe void DeleteHeldPointerE(Native.NativeBlob16O* holder) {
		delete(*(void**)holder);
	}
	/// <summary>
	/// Copies the list's first 8 bytes, its stored pointer, into position, so the position starts
	/// where the list's first word points.
	/// </summary>
	internal static unsafe Native.NodeListPosition* CopyNodeHead(Native.NodeList* list, Native.NodeListPosition* position) {
		*(long*)position = *(long*)list;
		return position;
	}
	/// <summary>
	/// Frees the node with delete; holder is not used.
	/// </summary>
	internal static unsafe void DeallocateNode(Native.NativeBlock16Slot04* holder, Native.RecordHolder* _Pnode) {
		delete((void*)_Pnode);
	}
	internal static unsafe Native.TreeNodeListPosition* CopyNodeTail(Native.TreeNodeList* list, Native.TreeNodeListPosition* position) {
		*(long*)position = *(long*)list;
		return position;
	}
	internal static unsafe void DeallocateTreeNode(Native.NativeBlob16O* holder, Native.PointerHolder* _Pnode) {
		delete((void*)_Pnode);
	}
	/// <summary>
	/// Dereferences the list's first word and returns the stored pointer as a node slot pointer.
	/// </summary>
	internal static unsafe Native.RecordHolder** GetNodeHeadPointer(Native.NodeList* list) {
		return *(Native.RecordHolder***)list;
	}
	internal static unsafe Native.RecordAllocator* SelectNodeAllocator(Native.NativeBlock16Slot04* holder, Native.RecordAllocator* allocator) {
		return allocator;
	}
	/// <summary>
	/// Count is ignored, as in the other deallocators.
	/// </summary>
	internal static unsafe void DeallocateNodeArray(Native.RecordAllocator* allocator, Native.RecordHolder* _Ptr, ulong _Count) {
		delete((void*)_Ptr);
	}
	/// <summary>
	/// A pure cast: the node's first word is treated as a node pointer slot.
	/// </summary>
	internal static unsafe Native.RecordHolder** CastToNodePointer(Native.RecordHolder* _Pnode) {
		return (Native.RecordHolder**)_Pnode;
	}
	internal static unsafe Native.PointerHolder** GetTreeHeadPointer(Native.TreeNodeList* list) {
		return *(Native.PointerHolder***)list;
	}
	internal static unsafe Native.BufferHolder* SelectTreeAllocator(Native.NativeBlob16O* holder, Native.BufferHolder* allocator) {
		return allocator;
	}
	internal static unsafe void DeallocateTreeArray(Native.BufferHolder* allocator, Native.PointerHolder* _Ptr, ulong _Count) {
		delete((void*)_Ptr);
	}
	internal static unsafe Native.PointerHolder** CastToTreeNodePointer(Native.PointerHolder* _Pnode) {
		return (Native.PointerHolder**)_Pnode;
	}
	/// <summary>
	/// Writes the node into the first word; _Plist is ignored, like _Pvector in the container
	/// iterators.
	/// </summary>
	internal static unsafe Native.NodeListPosition* InitNodeIterator(Native.NodeListPosition* position, Native.RecordHolder* _Pnode, Native.NodeListData* _Plist) {
		*(Native.RecordHolder**)position = _Pnode;
		return position;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(Native.NodeListIterator* iterator, Native.NodeListIterator* _Right) {
		return *(void**)iterator == *(void**)_Right;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(Native.NodeListIterator* iterator, Native.NodeListIterator* _Right) {
		return *(void**)iterator != *(void**)_Right;
	}
	internal static unsafe Native.TreeNodeListPosition* InitTreeIterator(Native.TreeNodeListPosition* position, Native.PointerHolder* _Pnode, Native.TreeNodeListData* _Plist) {
		*(Native.PointerHolder**)position = _Pnode;
		return position;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeIteratorEquals(Native.TreeNodeListIterator* iterator, Native.TreeNodeListIterator* _Right) {
		return *(void**)iterator == *(void**)_Right;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TreeIteratorNotEquals(Native.TreeNodeListIterator* iterator, Native.TreeNodeListIterator* _Right) {
		return *(void**)iterator != *(void**)_Right;
	}
	/// <summary>
	/// Takes the pointer stored in the list's first word and adds 16 bytes; GetNodeSizeSlot below
	/// adds 8 to the same base. If the first word holds p, these return p + 16 and p + 8.
	/// </summary>
	internal static unsafe Native.RecordHolder** GetNodeHeadSlot(Native.NodeList* list) {
		return (Native.RecordHolder**)(*(byte**)list + 16);
	}
	internal static unsafe Native.RecordHolder** GetNodeSizeSlot(Native.NodeList* list) {
		return (Native.RecordHolder**)(*(byte**)list + 8);
	}
	internal static unsafe Native.RecordAllocator* IdentityNodeAllocatorRef(Native.RecordAllocator* allocator) {
		return allocator;
	}
	internal static unsafe void DeallocateNodeSequence(Native.AllocatorBrk* allocator, Native.RecordHolder* _Ptr, ulong count) {
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Same offsets as the node-list pair: +16 here and +8 in GetTreeSizeSlot, on the pointer
	/// stored in the tree list.
	/// </summary>
	internal static unsafe Native.PointerHolder** GetTreeHeadSlot(Native.TreeNodeList* list) {
		return (Native.PointerHolder**)(*(byte**)list + 16);
	}
	internal static unsafe Native.PointerHolder** GetTreeSizeSlot(Native.TreeNodeList* list) {
		return (Native.PointerHolder**)(*(byte**)list + 8);
	}
	internal static unsafe Native.BufferHolder* IdentityTreeAllocatorRef(Native.BufferHolder* allocator) {
		return allocator;
	}
	internal static unsafe void DeallocateTreeSequence(Native.AllocatorBrm* allocator, Native.PointerHolder* _Ptr, ulong count) {
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Same first-word layout as InitNodeIterator, for the mutable iterator type.
	/// </summary>
	internal static unsafe Native.NodeListIterator* InitIteratorNode(Native.NodeListIterator* iterator, Native.RecordHolder* _Pnode, Native.NodeListData* _Plist) {
		*(Native.RecordHolder**)iterator = _Pnode;
		return iterator;
	}
	/// <summary>
	/// Reinterprets the iterator as a const iterator for ResetConstIterator, which relies on both
	/// types keeping the node pointer in the first word.
	/// </summary>
	internal static unsafe Native.NodeListIterator* ResetIterator(Native.NodeListIterator* iterator) {
		ResetConstIterator((Native.NodeListConstIterator*)iterator);
		return iterator;
	}
	internal static unsafe Native.RecordHolder* GetIteratorNode(Native.NodeListConstIterator* iterator) {
		return *(Native.RecordHolder**)iterator;
	}
	internal static unsafe Native.TreeNodeListIterator* InitTreeIteratorNode(Native.TreeNodeListIterator* iterator, Native.PointerHolder* _Pnode, Native.TreeNodeListData* _Plist) {
		*(Native.PointerHolder**)iterator = _Pnode;
		return iterator;
	}
	/// <summary>
	/// Tree-list counterpart of ResetIterator, resting on the same shared layout.
	/// </summary>
	internal static unsafe Native.TreeNodeListIterator* ResetTreeIterator(Native.TreeNodeListIterator* iterator) {
		ResetTreeConstIterator((Native.TreeNodeListConstIterator*)iterator);
		return iterator;
	}
	internal static unsafe Native.PointerHolder* GetTreeIteratorNode(Native.TreeNodeListConstIterator* iterator) {
		return *(Native.PointerHolder**)iterator;
	}
	internal static unsafe Native.AllocatorBrk* IdentityNodeSequence(Native.AllocatorBrk* allocator) {
		return allocator;
	}
	internal static unsafe Native.AllocatorBrm* IdentityTreeSequence(Native.AllocatorBrm* allocator) {
		return allocator;
	}
	/// <summary>
	/// Const-iterator initialiser with the same first-word layout; _Plist is ignored.
	/// </summary>
	internal static unsafe Native.NodeListConstIterator* InitListIterator(Native.NodeListConstIterator* iterator, Native.RecordHolder* _Pnode, Native.NodeListData* _Plist) {
		*(Native.RecordHolder**)iterator = _Pnode;
		return iterator;
	}
	internal static unsafe Native.TreeNodeListConstIterator* InitTreeListIterator(Native.TreeNodeListConstIterator* iterator, Native.PointerHolder* _Pnode, Native.TreeNodeListData* _Plist) {
		*(Native.PointerHolder**)iterator = _Pnode;
		return iterator;
	}
	/// <summary>
	/// 48-byte stride. The limit 384307168202282325 is floor((2^64 - 1) / 48), so _Count * 48
	/// cannot wrap. A count of 2 requests 96 bytes, and zero returns null without allocating.
	/// </summary>
	internal static unsafe Native.RecordHolder* AllocateNodeBlock(Native.RecordAllocator* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 384307168202282325ul || (block = @new(_Count * 48ul)) == null) {
				atzf();
				return null;
			}
		}
		return (Native.RecordHolder*)block;
	}
	/// <summary>
	/// Same guard and 48-byte stride as AllocateNodeBlock; the two sequence allocators below repeat
	/// it for their allocator types.
	/// </summary>
	internal static unsafe Native.PointerHolder* AllocateTreeBlock(Native.BufferHolder* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 384307168202282325ul || (block = @new(_Count * 48ul)) == null) {
				atzf();
				return null;
			}
		}
		return (Native.PointerHolder*)block;
	}
	internal static unsafe Native.RecordHolder* AllocateNodeSequence(Native.AllocatorBrk* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 384307168202282325ul || (block = @new(_Count * 48ul)) == null) {
				atzf();
				return null;
			}
		}
		return (Native.RecordHolder*)block;
	}
	internal static unsafe Native.PointerHolder* AllocateTreeSequence(Native.AllocatorBrm* allocator, ulong _Count) {
		void* block = null;
		if (_Count != 0ul) {
			if (_Count > 384307168202282325ul || (block = @new(_Count * 48ul)) == null) {
				atzf();
				return null;
			}
		}
		return (Native.PointerHolder*)block;
	}
	/// <summary>
	/// Same temporary-based swap, for completion-port pointers.
	/// </summary>
	internal static unsafe void SwapCompletionPorts(synch.completion_port_t** _Left, synch.completion_port_t** _Right) {
		synch.completion_port_t* temp;
		temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}
	internal static unsafe Native.RecordHolder** IdentityNodeHeadPointer(Native.RecordHolder** _Val) {
		return _Val;
	}
	/// <summary>
	/// Empty body: releasing a node slot runs no destructor work.
	/// </summary>
	internal static unsafe void NoopNodeRelease(Native.RecordAllocator* allocator, Native.RecordHolder** _Ptr) {
	}
	internal static unsafe Native.PointerHolder** IdentityTreeHeadPointer(Native.PointerHolder** _Val) {
		return _Val;
	}
	/// <summary>
	/// Tree-list counterpart of NoopNodeRelease; it also does nothing.
	/// </summary>
	internal static unsafe void NoopTreeRelease(Native.BufferHolder* allocator, Native.PointerHolder** _Ptr) {
	}
	internal static unsafe Native.NodeBrl* IdentityBrl(Native.NodeBrl* _Val) {
		return _Val;
	}
	internal static unsafe void NoopBrlRelease(Native.RecordAllocator* allocator, Native.NodeBrl* _Ptr) {
	}
	internal static unsafe Native.NodeBrn* IdentityBrn(Native.NodeBrn* _Val) {
		return _Val;
	}
	internal static unsafe void NoopBrnRelease(Native.BufferHolder* allocator, Native.NodeBrn* _Ptr) {
	}
	/// <summary>
	/// Copies *source into *_Ptr when _Ptr is not null; a null _Ptr leaves everything untouched.
	/// constructed becomes true on both paths, so the cleanup in finally runs only if the
	/// assignment throws.
	/// </summary>
	internal static unsafe void ConstructNodeHeadGuarded(Native.RecordAllocator* allocator, Native.RecordHolder** _Ptr, Native.RecordHolder** source) {
		Native.RecordHolder** _Loc = _Ptr;
		bool constructed = false;
		try {
			if (_Ptr == null) {
				constructed = true;
			}
			else {
				*_Ptr = *source;
				constructed = true;
			}
		}
		finally {
			if (!constructed) {
				delete((void*)_Loc, (void*)_Ptr);
			}
		}
	}
}
