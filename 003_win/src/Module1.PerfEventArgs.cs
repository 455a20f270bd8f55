/*
 * Static helpers on Module1 fall into four groups: version and SKU tests built on packed integer
 * version codes, Win32 and COM error helpers, thin accessors over native node-based containers,
 * and lifetime helpers for schedulers, threads, triggers and privileges. The container accessors
 * treat each iterator or handle as one 64-bit node pointer stored in its first eight bytes.
 * Copying, comparing or assigning an iterator therefore moves or compares only that word. The node
 * allocators share one pattern: a zero count gives null, and both a count above a per-element-size
 * cap and a failed allocation go to atzf. The tracing helpers all start from the argt() result, so
 * every check and every emitted event reaches its target through that same call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns true when (major, minor, build) lies between the lower triple l and the upper triple
	/// r, with both ends inclusive. Major is compared first, then minor, then build. For example,
	/// with lower 6.1.0 and upper 6.3.9600, the triple 6.2.9200 passes both tests. The triple 6.1.0
	/// is also in range, because equality on every part fails both strictly-greater checks.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVersionInRange(int lmajor, int lminor, int lbuild, int major, int minor, int build, int rmajor, int rminor, int rbuild)
	{
		bool result;
		// Tests whether the lower bound exceeds the value. A larger lower major decides the result
		// at once, and minor and build only matter when all earlier parts are equal.
		bool belowLower = lmajor > major || (lmajor == major && (lminor > minor || (lminor == minor && lbuild > build)));
		if (belowLower)
		{
			result = false;
			return result;
		}
		// Applies the same lexicographic comparison against the upper triple, so a build equal to
		// rbuild is still in range.
		bool aboveUpper = major > rmajor || (major == rmajor && (minor > rminor || (minor == rminor && build > rbuild)));
		if (aboveUpper)
		{
			result = false;
			return result;
		}
		result = true;
		return result;
	}

	/// <summary>
	/// Checks membership in a fixed list of sixteen SKU codes. Any other value, including zero or a
	/// negative input, returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsServerSku(int sku)
	{
		bool result;
		result = (sku == 12 || sku == 13 || sku == 14 || sku == 29 || sku == 39 || sku == 40 || sku == 41 || sku == 43 || sku == 44 || sku == 45 || sku == 46 || sku == 63 || sku == 145 || sku == 146 || sku == 147 || sku == 148);
		return result;
	}

	/// <summary>
	/// Only the two codes 143 and 144 count here, and IsNt100HomeSku repeats the same pair inline.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsHomeSku(int sku)
	{
		return sku == 143 || sku == 144;
	}

	/// <summary>
	/// Version codes put the major number in the bits from 16 upward and the minor in bits 8 to 15.
	/// For example, 327680 is 0x50000 (major 5, minor 0), and 327936 is 0x50100 (major 5, minor 1).
	/// Because of this layout, plain integer comparison orders codes by major, then minor, then the
	/// low byte.
	/// </summary>
	internal static int GetVersionNt50()
	{
		return 327680;
	}

	internal static int GetVersionNt51()
	{
		return 327936;
	}

	internal static int GetVersionNt52()
	{
		return 328192;
	}

	internal static int GetVersionNt60()
	{
		return 393216;
	}

	/// <summary>
	/// Each Sp1 getter returns its base code plus one, so 393216 (0x60000) becomes 393217
	/// (0x60001). The plus-one value sorts directly after the base and before the next minor.
	/// </summary>
	internal static int GetVersionNt60Sp1()
	{
		return 393217;
	}

	internal static int GetVersionNt61()
	{
		return 393472;
	}

	internal static int GetVersionNt61Sp1()
	{
		return 393473;
	}

	internal static int GetVersionNt62()
	{
		return 393728;
	}

	internal static int GetVersionNt62Sp1()
	{
		return 393729;
	}

	internal static int GetVersionNt63()
	{
		return 393984;
	}

	internal static int GetVersionNt63Sp1()
	{
		return 393985;
	}

	/// <summary>
	/// 655360 is 0xA0000, which is major 10 and minor 0. The later getters raise the minor field by
	/// 256 each, up to 657152 (0xA0700).
	/// </summary>
	internal static int GetVersionNt100()
	{
		return 655360;
	}

	internal static int GetVersionNt100Sp1()
	{
		return 655361;
	}

	internal static int GetVersionNt101()
	{
		return 655616;
	}

	internal static int GetVersionNt101Sp1()
	{
		return 655617;
	}

	internal static int GetVersionNt102()
	{
		return 655872;
	}

	internal static int GetVersionNt102Sp1()
	{
		return 655873;
	}

	internal static int GetVersionNt103()
	{
		return 656128;
	}

	internal static int GetVersionNt103Sp1()
	{
		return 656129;
	}

	internal static int GetVersionNt104()
	{
		return 656384;
	}

	internal static int GetVersionNt104Sp1()
	{
		return 656385;
	}

	internal static int GetVersionNt105()
	{
		return 656640;
	}

	internal static int GetVersionNt105Sp1()
	{
		return 656641;
	}

	internal static int GetVersionNt106()
	{
		return 656896;
	}

	internal static int GetVersionNt106Sp1()
	{
		return 656897;
	}

	internal static int GetVersionNt107()
	{
		return 657152;
	}

	internal static int GetVersionNt107Sp1()
	{
		return 657153;
	}

	/// <summary>
	/// Accepts both the base code 393472 and its plus-one variant 393473, the values of
	/// GetVersionNt61 and GetVersionNt61Sp1. GetWindowsVersionCode is called once for each
	/// comparison.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNt61Family()
	{
		return GetWindowsVersionCode() == 393473 || GetWindowsVersionCode() == 393472;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNt62Family()
	{
		return GetWindowsVersionCode() == 393729 || GetWindowsVersionCode() == 393728;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNt63Family()
	{
		return GetWindowsVersionCode() == 393985 || GetWindowsVersionCode() == 393984;
	}

	/// <summary>
	/// Any code at or above 655360 passes, so every later minor value and every plus-one variant in
	/// that range also counts.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNt100OrLater()
	{
		return GetWindowsVersionCode() >= 655360;
	}

	/// <summary>
	/// The version check runs first, so aomo is only called when the code is at least 655360. Below
	/// that the result is false whatever the SKU.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNt100HomeSku()
	{
		if (GetWindowsVersionCode() < 655360)
		{
			return false;
		}
		int sku = aomo();
		return sku == 143 || sku == 144;
	}

	/// <summary>
	/// Treats the Win32 codes 2, 3 and 123 (file not found, path not found, invalid name) as one
	/// not-found class. Any other last-error value, including 0, returns false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsFileNotFoundError(uint dwLastErr)
	{
		bool result;
		result = (dwLastErr == 2U || dwLastErr == 3U || dwLastErr == 123U);
		return result;
	}

	/// <summary>
	/// Copies the node-pointer word from self into target, so target becomes an iterator at the
	/// same node. No other bytes are copied.
	/// </summary>
	internal unsafe static Native.bzk* CopyListIterator(Native.bzj* self, Native.bzk* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	/// <summary>
	/// Returns the address 28 bytes past the node the iterator points at, where these helpers take
	/// the stored value to begin. GetSetValueRef uses the same offset.
	/// </summary>
	internal unsafe static Native.bzl* GetListValueRef(Native.bzk* self)
	{
		return (Native.bzl*)(*(long*)self + 28L);
	}

	internal unsafe static Native.bzl* GetSetValueRef(Native.bzh* self)
	{
		return (Native.bzl*)(*(long*)self + 28L);
	}

	/// <summary>
	/// Passes self, viewed as a tree iterator, to aoqu and returns self so the call can be chained.
	/// </summary>
	internal unsafe static Native.bzh* ResetSetIterator(Native.bzh* self)
	{
		aoqu((Native.bzt*)self);
		return self;
	}

	/// <summary>
	/// Two iterators differ exactly when their stored node pointers differ; IsEqualSetIterator is
	/// the complement.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualSetIterator(Native.bzh* self, Native.bzh* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Frees the node whose pointer is stored in self's first word. The stored pointer is not
	/// cleared, so it must not be used again afterwards.
	/// </summary>
	internal unsafe static void FreeMapNode(Native.NativeBlock16Slot55* self)
	{
		delete((void*)(*(long*)self));
	}

	internal unsafe static void FreeMapHeadNode(Native.NativeBlock16Slot32* self)
	{
		delete((void*)(*(long*)self));
	}

	/// <summary>
	/// Stores the node pointer that aoqw returns for the key into target, which turns a key lookup
	/// into an iterator.
	/// </summary>
	internal unsafe static Native.bzk* AssignMapIteratorFromKey(Native.bzj* self, Native.bzk* target, int* _Keyval)
	{
		*(long*)target = (long)aoqw(self, _Keyval);
		return target;
	}

	/// <summary>
	/// The three buffer accessors read the pointer stored in self and return the slots at offsets
	/// 0, 16 and 8 from it.
	/// </summary>
	internal unsafe static Native.bzp** GetBufferHandle(Native.bzj* self)
	{
		return (Native.bzp**)(*(long*)self);
	}

	internal unsafe static Native.bzp** GetBufferLastSlot(Native.bzj* self)
	{
		return (Native.bzp**)(*(long*)self + 16L);
	}

	internal unsafe static Native.bzp** GetBufferSecondSlot(Native.bzj* self)
	{
		return (Native.bzp**)(*(long*)self + 8L);
	}

	internal unsafe static Native.btl* PassThroughRef(Native.NativeBlock16Slot55* self, Native.btl* target)
	{
		return target;
	}

	internal unsafe static Native.bzo* PassThroughSetRef(Native.bzo* self)
	{
		return self;
	}

	internal unsafe static void FreeHeadNode(Native.NativeBlock16Slot07* self)
	{
		delete((void*)(*(long*)self));
	}

	internal unsafe static Native.bzr* PassThroughMapRef(Native.NativeBlock16Slot07* self, Native.bzr* target)
	{
		return target;
	}

	/// <summary>
	/// Releases the whole block at _Ptr with one delete, whatever _Count is.
	/// </summary>
	internal unsafe static void DeallocateNodes(Native.bzr* self, Native.bzp* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static Native.bzp** CastNodeToHandle(Native.bzp* _Pnode)
	{
		return (Native.bzp**)_Pnode;
	}

	/// <summary>
	/// Points self at _Pnode; the iterator records only that node pointer.
	/// </summary>
	internal unsafe static Native.bzk* AssignListNodeIterator(Native.bzk* self, Native.bzp* _Pnode, Native.bzs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualSetIterator(Native.bzh* self, Native.bzh* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Reads self's first word back as the node pointer that the Assign helpers stored there.
	/// </summary>
	internal unsafe static Native.bzp* GetNodeFromIterator(Native.bzt* self)
	{
		return (Native.bzp*)(*(long*)self);
	}

	internal unsafe static int* CastValueToIntPointer(Native.bzj* self, Native.bzl* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static void DeallocateNode(Native.NativeBlock16Slot07* self, Native.bzp* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal unsafe static Native.bzr* PassThroughIterator(Native.bzr* self)
	{
		return self;
	}

	internal unsafe static void DeallocateBuffer(Native.bzu* self, Native.bzp* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static Native.bzh* AssignSetNodeIterator(Native.bzh* self, Native.bzp* _Pnode, Native.bzs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.bzu* PassThroughAllocator(Native.bzu* self)
	{
		return self;
	}

	internal unsafe static Native.bzt* AssignTreeNodeIterator(Native.bzt* self, Native.bzp* _Pnode, Native.bzs* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.bzp* AllocateNodes(Native.bzr* self, ulong _Count)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			// Rejecting larger counts here stops _Count * 40 from wrapping around into a small
			// allocation.
			bool tooMany = 461168601842738790UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 40);
				result = ptr;
				// A null result from @new goes to atzf, the same call used for an oversized count.
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.bzp*)result;
	}

	/// <summary>
	/// Uses the same 40-byte node size, cap and zero-count rule as AllocateNodes, but is reached
	/// through an allocator pointer.
	/// </summary>
	internal unsafe static Native.bzp* AllocateNodesFromAllocator(Native.bzu* self, ulong _Count)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			bool tooMany = 461168601842738790UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 40);
				result = ptr;
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.bzp*)result;
	}

	internal unsafe static Native.bzl* PassThroughValue(Native.bzl* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpDeallocateValue(Native.bzr* self, Native.bzl* _Ptr)
	{
	}

	internal unsafe static int* CastValueToIntPtr(Native.bzl* _Val)
	{
		return (int*)_Val;
	}

	internal unsafe static Native.bzp** PassThroughHandle(Native.bzp** _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpDeallocateHandle(Native.bzr* self, Native.bzp** _Ptr)
	{
	}

	/// <summary>
	/// Copies the eight-byte node pointer from source into the slot at _Ptr when _Ptr is not null.
	/// A null slot is skipped but still counts as constructed. If the copy throws, constructed
	/// stays false, and the finally block calls the two-argument delete on the slot before the
	/// exception continues.
	/// </summary>
	internal unsafe static void ConstructNodeHandle(Native.bzr* self, Native.bzp** _Ptr, Native.bzp** source)
	{
		Native.bzp** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Applies the same count check, 40-byte size and null-on-zero result as AllocateNodes, without
	/// taking a container argument.
	/// </summary>
	internal unsafe static Native.bzp* AllocateNodeBuffer(ulong _Count, Native.bzp* unused)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			bool tooMany = 461168601842738790UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 40);
				result = ptr;
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.bzp*)result;
	}

	internal unsafe static int* PassThroughIntPointer(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static win.win_file_activity_mon.SOperationRec* PassThroughOperationRecord(win.win_file_activity_mon.SOperationRec* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Native.bzv* PassThroughNodeRef(Native.bzv* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DiscardValue(Native.bzu* _Al, Native.bzl* _Ptr)
	{
	}

	internal unsafe static void DiscardHandle(Native.bzu* _Al, Native.bzp** _Ptr)
	{
	}

	internal unsafe static Native.bzp** PassThroughHandleRef(Native.bzp** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Performs the same guarded one-word copy as ConstructNodeHandle, here reached through an
	/// allocator pointer.
	/// </summary>
	internal unsafe static void ConstructHandleWithCleanup(Native.bzu* _Al, Native.bzp** _Ptr, Native.bzp** source)
	{
		Native.bzp** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static void FreeNewNode(Native.bzj* self, Native.bzp* _Newnode)
	{
		delete((void*)_Newnode);
	}

	internal unsafe static void FreeNodeFromMap(Native.NativeBlock16Slot32* self, Native.bzp* _Pnode)
	{
		delete((void*)_Pnode);
	}

	/// <summary>
	/// Passes self, viewed as a tree iterator, to aosk and returns self for chaining.
	/// ResetSetHandle does the same for set handles.
	/// </summary>
	internal unsafe static Native.bzk* ResetListIterator(Native.bzk* self)
	{
		aosk((Native.bzt*)self);
		return self;
	}

	internal unsafe static Native.bzh* ResetSetHandle(Native.bzh* self)
	{
		aosk((Native.bzt*)self);
		return self;
	}

	internal unsafe static Native.bzl* PassThroughValueRef(Native.bzl* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DiscardValueFromAllocator(Native.bzu* self, Native.bzl* _Ptr)
	{
	}

	internal unsafe static void DiscardHandleFromAllocator(Native.bzu* self, Native.bzp** _Ptr)
	{
	}

	internal unsafe static void ConstructHandleFromAllocator(Native.bzu* self, Native.bzp** _Ptr, Native.bzp** source)
	{
		Native.bzp** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// All four getters return the 40-byte-node cap, so a size check against them matches what
	/// AllocateNodes accepts.
	/// </summary>
	internal unsafe static ulong GetMaxAllocationCount(Native.bzj* self)
	{
		return 461168601842738790UL;
	}

	internal unsafe static ulong GetMaxListCount(Native.bzr* self)
	{
		return 461168601842738790UL;
	}

	internal unsafe static ulong GetMaxAllocatorCount(Native.bzu* _Al)
	{
		return 461168601842738790UL;
	}

	internal unsafe static ulong GetMaxNodeCount(Native.bzu* self)
	{
		return 461168601842738790UL;
	}

	internal unsafe static Native.bzp* PassThroughNodeWithValue(Native.bzj* self, Native.bzp* _Node, Native.bzl* unused)
	{
		return _Node;
	}

	internal unsafe static Native.bzk* PassThroughIteratorRef(Native.bzk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static Native.bzk* PassThroughIteratorCopy(Native.bzk* _Arg)
	{
		return _Arg;
	}

	internal unsafe static win.win_file_activity_mon.SOperationRec* PassThroughOperationRecordCopy(win.win_file_activity_mon.SOperationRec* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// A negative HRESULT has its severity bit set, which marks failure, and such values go to
	/// _com_issue_error, which raises a _com_error. Zero and positive success codes fall through.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		bool failed = hr < 0;
		if (failed)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// VariantInit must run first because VariantCopy clears the destination before copying, and
	/// clearing uninitialized memory could free an arbitrary pointer. A failed copy raises its
	/// HRESULT through _com_issue_error; a successful one returns self.
	/// </summary>
	[SpecialName]
	internal unsafe static _variant_t* CopyVariantValue(_variant_t* self, _variant_t* varSrc)
	{
		VariantInit((tagVARIANT*)self);
		int hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
		bool failed = hr < 0;
		if (failed)
		{
			_com_issue_error(hr);
		}
		return self;
	}

	/// <summary>
	/// Maps HRESULTs from 0x80040200 through 0x8004FFFF to 0 through 0xFDFF, and every other value
	/// to 0. Adding 2147220992 moves 0x80040200 to 0. The unsigned compare against 65023 also
	/// rejects values below the window, because those wrap to large numbers. For example,
	/// 0x80040205 gives 5, and 0x80004005 gives 0.
	/// </summary>
	internal static ushort HresultToWin32Code(int hr)
	{
		return (ushort)((65023u < (uint)(hr + 2147220992)) ? 0 : (hr + 2147220992));
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromStatusExc(boost.detail.sp_any_pointer* self, exc.CNtStatusExc* source)
	{
		return self;
	}

	internal unsafe static void* GetNullBzzTypeInfo(boost.detail.bzz* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullBzzPointer(boost.detail.bzz* self)
	{
		return null;
	}

	/// <summary>
	/// Forwards every argument unchanged to FormatMessageA, the ANSI form, so lpBuffer receives
	/// single-byte text.
	/// </summary>
	internal unsafe static uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, sbyte* lpBuffer, uint nSize, sbyte** Arguments)
	{
		return FormatMessageA(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
	}

	/// <summary>
	/// Reports whether IsPerfLogEnabled holds for the object that argt returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsTracingActive()
	{
		return IsPerfLogEnabled(argt());
	}

	/// <summary>
	/// Passes argo's view of the argt result, together with evtId, to arix. TraceEventIfEnabled
	/// repeats this same test before emitting.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEventEnabled(int evtId)
	{
		return arix(argo(argt()), evtId);
	}

	internal unsafe static void FlushTrace()
	{
		argq(argt());
	}

	/// <summary>
	/// Emits evtId through argv, with a zero value and a null pointer, only when the arix check
	/// passes. A disabled event therefore costs one check and no call to argv.
	/// </summary>
	internal unsafe static void TraceEventIfEnabled(int evtId)
	{
		bool enabled = arix(argo(argt()), evtId);
		if (enabled)
		{
			argv(argt(), evtId, 0UL, null);
		}
	}

	/// <summary>
	/// Both assign helpers copy the single node-pointer word from the handle on the container side
	/// into the target iterator.
	/// </summary>
	internal unsafe static Native.cak* AssignCahIterator(Native.cah* self, Native.cak* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	internal unsafe static Native.cal* AssignCagIterator(Native.cag* self, Native.cal* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualListIterator(Native.cal* self, Native.cal* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Returns the address 16 bytes past the node that self points at; GetCanFromEventMap computes
	/// the same address.
	/// </summary>
	internal unsafe static boost.can* GetBoostCanFromMap(Native.cam* self)
	{
		return (boost.can*)(*(long*)self + 16L);
	}

	/// <summary>
	/// Reads the first word of self as the event-argument pointer, so the object is reached through
	/// one level of indirection.
	/// </summary>
	internal unsafe static perf.CPerfEventArg* GetPerfArgFromCan(boost.can* self)
	{
		return (perf.CPerfEventArg*)(*(long*)self);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualEventIterator(Native.cak* self, Native.cak* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Returns the node address plus 16 as the base-argument view of the stored value, the same
	/// result as GetEventArgBaseFromCaf.
	/// </summary>
	internal unsafe static perf.CPerfEventArgBase* GetPerfArgBaseFromCaf(Native.caf* self)
	{
		return (perf.CPerfEventArgBase*)(*(long*)self + 16L);
	}

	/// <summary>
	/// Deletes the node whose pointer is held in self's first word, without clearing that word.
	/// </summary>
	internal unsafe static void FreeEventHandle(Native.cao* self)
	{
		delete((void*)(*(long*)self));
	}

	internal unsafe static Native.cap* AssignEventIterator(Native.cah* self, Native.cap* target)
	{
		*(long*)target = *(long*)self;
		return target;
	}

	/// <summary>
	/// Hands self to aowg; nothing is returned.
	/// </summary>
	internal unsafe static void ResetEventIterator(Native.cah* self)
	{
		aowg(self);
	}

	internal unsafe static Native.caq* PassThroughEventRef(Native.caq* self)
	{
		return self;
	}

	internal unsafe static void FreeEventNodes(Native.LongBlockS* self)
	{
		delete((void*)(*(long*)self));
	}

	internal unsafe static Native.cau** CastEventNodeHandle(Native.cau* _Pnode)
	{
		return (Native.cau**)_Pnode;
	}

	internal unsafe static Native.caw** CastWaitNodeHandle(Native.caw* _Pnode)
	{
		return (Native.caw**)_Pnode;
	}

	internal unsafe static Native.cal* AssignEventNodeIterator(Native.cal* self, Native.caw* _Pnode, Native.cav* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualEventNodeIterator(Native.cal* self, Native.cal* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static boost.can* GetCanFromEventMap(Native.cam* self)
	{
		return (boost.can*)(*(long*)self + 16L);
	}

	internal unsafe static Native.cak* AssignCakNodeIterator(Native.cak* self, Native.cau* _Pnode, Native.cas* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsEqualCakNodeIterator(Native.cak* self, Native.cak* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	internal unsafe static perf.CPerfEventArgBase* GetEventArgBaseFromCaf(Native.caf* self)
	{
		return (perf.CPerfEventArgBase*)(*(long*)self + 16L);
	}

	internal unsafe static boost.can* PassThroughCanRef(boost.can* _Val)
	{
		return _Val;
	}

	internal unsafe static perf.CPerfEventArgBase* PassThroughEventArgBase(perf.CPerfEventArgBase* _Val)
	{
		return _Val;
	}

	internal unsafe static void FreeCauNode(Native.LongBlockS* self, Native.cau* _Pnode)
	{
		delete((void*)_Pnode);
	}

	internal unsafe static Native.cam* AssignCamNodeIterator(Native.cam* self, Native.caw* _Pnode, Native.cav* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.caf* AssignCafNodeIterator(Native.caf* self, Native.cau* _Pnode, Native.cas* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal unsafe static Native.cap* AssignCapNodeIterator(Native.cap* self, Native.cau* _Pnode, Native.cas* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Delegates to aowu with two null arguments and returns the node pointer it produces.
	/// </summary>
	internal unsafe static Native.cau* AllocateCauBuffer(Native.LongBlockS* self)
	{
		return aowu(self, null, null);
	}

	internal unsafe static Native.caz* PassThroughCazRef(Native.LongBlockS* self, Native.caz* target)
	{
		return target;
	}

	internal unsafe static void DeallocateCauBuffer(Native.caz* self, Native.cau* _Ptr, ulong _Count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static Native.caz* PassThroughCazValue(Native.caz* self)
	{
		return self;
	}

	internal unsafe static void DeallocateCbaBuffer(Native.cba* self, Native.cau* _Ptr, ulong unused)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Follows the AllocateNodes pattern for 48-byte nodes. 2^64 divided by 48 is
	/// 384307168202282325.3, so 384307168202282325 is the largest count whose byte size fits in 64
	/// bits. For example, _Count = 3 requests 144 bytes.
	/// </summary>
	internal unsafe static Native.cau* AllocateCauNodes(Native.caz* self, ulong _Count)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			bool tooMany = 384307168202282325UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 48);
				result = ptr;
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.cau*)result;
	}

	internal unsafe static Native.cba* PassThroughCbaRef(Native.cba* self)
	{
		return self;
	}

	internal unsafe static Native.cau* AllocateCauNodesFromCba(Native.cba* self, ulong _Count)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			bool tooMany = 384307168202282325UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 48);
				result = ptr;
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.cau*)result;
	}

	internal unsafe static boost.can* PassThroughCanValue(boost.can* _Val)
	{
		return _Val;
	}

	internal unsafe static perf.CPerfEventArgBase* PassThroughEventArgBaseAlt(perf.CPerfEventArgBase* _Val)
	{
		return _Val;
	}

	internal unsafe static Native.cau** PassThroughCauHandle(Native.cau** _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpDeallocateCauValue(Native.caz* self, Native.cau** _Ptr)
	{
	}

	internal unsafe static perf.CPerfEventArgBase* PassThroughEventArgRef(perf.CPerfEventArgBase* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Performs the guarded one-word copy from ConstructNodeHandle. If the write throws, the
	/// finally block runs the two-argument delete on the slot.
	/// </summary>
	internal unsafe static void ConstructCauHandleWithCleanup(Native.caz* self, Native.cau** _Ptr, Native.cau** source)
	{
		Native.cau** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static Native.cau* AllocateCauHandles(ulong _Count, Native.cau* unused)
	{
		void* result = null;
		bool hasCount = _Count > 0;
		if (hasCount)
		{
			bool tooMany = 384307168202282325UL < _Count;
			if (!tooMany)
			{
				void* ptr = @new(_Count * 48);
				result = ptr;
				bool allocated = ptr != null;
				if (!allocated)
				{
					atzf();
				}
			}
			else
			{
				atzf();
			}
		}
		return (Native.cau*)result;
	}

	/// <summary>
	/// Reads self's first word back as the 48-byte node pointer.
	/// </summary>
	internal unsafe static Native.cau* GetCauFromCaf(Native.caf* self)
	{
		return (Native.cau*)(*(long*)self);
	}

	/// <summary>
	/// Each of these getters returns the 48-byte node cap, which matches what AllocateCauNodes and
	/// its variants accept.
	/// </summary>
	internal unsafe static ulong GetMaxCahCount(Native.cah* self)
	{
		return 384307168202282325UL;
	}

	internal unsafe static ulong GetMaxCazCount(Native.caz* self)
	{
		return 384307168202282325UL;
	}

	internal unsafe static ulong GetMaxCbaCount(Native.cba* _Al)
	{
		return 384307168202282325UL;
	}

	internal unsafe static ulong GetMaxCbaAllocCount(Native.cba* self)
	{
		return 384307168202282325UL;
	}

	internal unsafe static perf.CPerfEventArgBase* PassThroughEventArgValue(perf.CPerfEventArgBase* _Arg)
	{
		return _Arg;
	}

	internal unsafe static void NoOpDeallocateCauHandle(Native.cba* _Al, Native.cau** _Ptr)
	{
	}

	internal unsafe static Native.cau** PassThroughCauHandleRef(Native.cau** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ConstructCauHandleFromCba(Native.cba* _Al, Native.cau** _Ptr, Native.cau** source)
	{
		Native.cau** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static void NoOpDeallocateCauHandleCba(Native.cba* self, Native.cau** _Ptr)
	{
	}

	internal unsafe static void ConstructCauHandleCba(Native.cba* self, Native.cau** _Ptr, Native.cau** source)
	{
		Native.cau** ptr = _Ptr;
		bool constructed = false;
		try
		{
			bool isNull = _Ptr == null;
			if (!isNull)
			{
				*(long*)_Ptr = *(long*)source;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)ptr, (void*)_Ptr);
			}
		}
	}

	internal unsafe static void NoOpDeallocatePerfFlags(win.win_file_perfflags_t* self)
	{
	}

	/// <summary>
	/// The first word of self is the exc_base_t pointer; reading it moves no ownership.
	/// </summary>
	internal unsafe static exc.exc_base_t* GetExcBaseFromJk(boost.jk* self)
	{
		return (exc.exc_base_t*)(*(long*)self);
	}

	/// <summary>
	/// Exchanges two pointers through a temporary. The objects they point to stay in place, and
	/// whatever ownership each slot carried goes with the swapped values.
	/// </summary>
	internal unsafe static void SwapExcBaseHandles(exc.exc_base_t** _Left, exc.exc_base_t** _Right)
	{
		exc.exc_base_t* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal unsafe static exc.exc_base_t** PassThroughExcBaseHandleRef(exc.exc_base_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static exc.term_exc_t* PassThroughTermExc(exc.term_exc_t* self)
	{
		return self;
	}

	internal unsafe static void NoOpDeallocateTermExc(exc.term_exc_t* self)
	{
	}

	/// <summary>
	/// Adapts a thread entry point: it casts the untyped start parameter back to the request
	/// processor and hands it to aozk. The caller must therefore pass a pointer of exactly that
	/// type, and it must stay alive while the thread runs.
	/// </summary>
	internal unsafe static void ThreadStartProcessor(void* lp_param)
	{
		aozk((io.request.baseimpl.basic_async_request_processor_t*)lp_param);
	}

	/// <summary>
	/// Reads self's first word as the trigger pointer. GetThreadFromBoostCbf and
	/// GetSchedulerFromBoostCbg do the same for their own pointer types.
	/// </summary>
	internal unsafe static synch.wait_any_trigger_t* GetWaitAnyTriggerFromBoost(boost.OpaqueBlock23* self)
	{
		return (synch.wait_any_trigger_t*)(*(long*)self);
	}

	/// <summary>
	/// True only when self's first word is zero; IsNonNullBqm is the opposite test on a different
	/// wrapper.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNullBoostBql(boost.OpaqueBlock11* self)
	{
		return *(long*)self == 0L;
	}

	internal unsafe static synch.thread_t* GetThreadFromBoostCbf(boost.cbf* self)
	{
		return (synch.thread_t*)(*(long*)self);
	}

	internal unsafe static io.request.baseimpl.request_processing_scheduler_t* GetSchedulerFromBoostCbg(boost.OpaqueBlock14* self)
	{
		return (io.request.baseimpl.request_processing_scheduler_t*)(*(long*)self);
	}

	/// <summary>
	/// Uses the same temporary-based swap as SwapExcBaseHandles, applied to thread pointers;
	/// SwapSchedulerHandles applies it to schedulers.
	/// </summary>
	internal unsafe static void SwapThreadHandles(synch.thread_t** _Left, synch.thread_t** _Right)
	{
		synch.thread_t* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal unsafe static void SwapSchedulerHandles(io.request.baseimpl.request_processing_scheduler_t** _Left, io.request.baseimpl.request_processing_scheduler_t** _Right)
	{
		io.request.baseimpl.request_processing_scheduler_t* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static void NoOpVoid2()
	{
	}

	internal unsafe static synch.thread_t** PassThroughThreadHandleRef(synch.thread_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static io.request.baseimpl.request_processing_scheduler_t** PassThroughSchedulerHandleRef(io.request.baseimpl.request_processing_scheduler_t** _Arg)
	{
		return _Arg;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromBoostCbg(boost.detail.sp_any_pointer* self, boost.OpaqueBlock14* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromScheduler(boost.detail.sp_any_pointer* self, io.request.baseimpl.request_processing_scheduler_t* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromBoostCbf(boost.detail.sp_any_pointer* self, boost.cbf* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromThread(boost.detail.sp_any_pointer* self, synch.thread_t* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromBoostCbh(boost.detail.sp_any_pointer* self, boost.OpaqueBlock23* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromWaitTrigger(boost.detail.sp_any_pointer* self, synch.wait_any_trigger_t* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromBoostCbi(boost.detail.sp_any_pointer* self, boost.OpaqueBlock22* source)
	{
		return self;
	}

	internal unsafe static boost.detail.sp_any_pointer* ConvertAnyPointerFromWaitSignaler(boost.detail.sp_any_pointer* self, synch.wait_any_signaler_t* source)
	{
		return self;
	}

	/// <summary>
	/// Every GetNull accessor in this group returns null for any input, including any type_info.
	/// </summary>
	internal unsafe static void* GetNullCbjTypeInfo(boost.detail.NativeBlock24B* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullCbjPointer(boost.detail.NativeBlock24B* self)
	{
		return null;
	}

	internal unsafe static void* GetNullCbkTypeInfo(boost.detail.cbk* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullCbkPointer(boost.detail.cbk* self)
	{
		return null;
	}

	internal unsafe static void* GetNullCblTypeInfo(boost.detail.NativeBlock24H* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullCblPointer(boost.detail.NativeBlock24H* self)
	{
		return null;
	}

	internal unsafe static void* GetNullCbmTypeInfo(boost.detail.NativeBlock24G* self, type_info* typeInfo)
	{
		return null;
	}

	internal unsafe static void* GetNullCbmPointer(boost.detail.NativeBlock24G* self)
	{
		return null;
	}

	/// <summary>
	/// Destroys the scheduler only when x is not null, so a null x does nothing. Otherwise arqd
	/// runs on the object before its memory is freed, and that order matters because the object is
	/// gone after delete. DestroyThread and DestroyWaitAnyTrigger follow the same order with aikp
	/// and arte.
	/// </summary>
	internal unsafe static void DestroyScheduler(io.request.baseimpl.request_processing_scheduler_t* x)
	{
		bool notNull = x != null;
		if (notNull)
		{
			arqd(x);
			delete((void*)x);
		}
	}

	internal unsafe static void DestroyThread(synch.thread_t* x)
	{
		bool notNull = x != null;
		if (notNull)
		{
			aikp(x);
			delete((void*)x);
		}
	}

	internal unsafe static void DestroyWaitAnyTrigger(synch.wait_any_trigger_t* x)
	{
		bool notNull = x != null;
		if (notNull)
		{
			arte(x);
			delete((void*)x);
		}
	}

	/// <summary>
	/// Always runs arqd on self, then frees the memory only when bit 0 of flags is set. With flags
	/// 0 the object is torn down in place and its storage stays with the caller. The return value
	/// is self in both cases, so after a delete it must not be dereferenced.
	/// </summary>
	internal unsafe static void* ReleaseScheduler(io.request.baseimpl.request_processing_scheduler_t* self, uint flags)
	{
		arqd(self);
		bool shouldDelete = (flags & 1U) != 0U;
		if (shouldDelete)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Follows the same flag rule as ReleaseScheduler, with aikp as the teardown step.
	/// </summary>
	internal unsafe static void* ReleaseThread(synch.thread_t* self, uint flags)
	{
		aikp(self);
		bool shouldDelete = (flags & 1U) != 0U;
		if (shouldDelete)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Follows the same flag rule as ReleaseScheduler, with arte as the teardown step.
	/// </summary>
	internal unsafe static void* ReleaseWaitAnyTrigger(synch.wait_any_trigger_t* self, uint flags)
	{
		arte(self);
		bool shouldDelete = (flags & 1U) != 0U;
		if (shouldDelete)
		{
			delete((void*)self);
		}
		return self;
	}

	/// <summary>
	/// Writes privilegeId into the first eight bytes of self and returns self for chaining.
	/// </summary>
	internal unsafe static win.privileges.CPrivilege* SetPrivilegeId(win.privileges.CPrivilege* self, long privilegeId)
	{
		*(long*)self = privilegeId;
		return self;
	}

	/// <summary>
	/// Calls apdg with true. CheckPrivilegeDisabled makes the same call with false, so the two
	/// differ only in that flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckPrivilegeEnabled(win.win_handle_t* token, long privilegeId)
	{
		return apdg(token, privilegeId, true);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CheckPrivilegeDisabled(win.win_handle_t* token, long privilegeId)
	{
		return apdg(token, privilegeId, false);
	}

	/// <summary>
	/// Returns the address 32 bytes past the node pointer held in self.
	/// </summary>
	internal unsafe static Native.NodeBrl* GetPrivilegeSlot(Native.bqc* self)
	{
		return (Native.NodeBrl*)(*(long*)self + 32L);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNonNullBqm(boost.bqm* self)
	{
		return *(long*)self != 0L;
	}

	/// <summary>
	/// Forwards self to apej and returns nothing.
	/// </summary>
	internal unsafe static void ClearCbq(Native.Block24D* self)
	{
		apej(self);
	}

	/// <summary>
	/// Reads the first word of self as the EPrivilege pointer.
	/// </summary>
	internal unsafe static win.privileges.EPrivilege* GetEPrivilegeFromCbr(Native.cbr* self)
	{
		return (win.privileges.EPrivilege*)(*(long*)self);
	}

	/// <summary>
	/// Stores the node pointer that apeq returns for _Keyval into target and returns target. This
	/// is the same lookup-to-iterator step as AssignMapIteratorFromKey.
	/// </summary>
	internal unsafe static Native.brc* AssignPrivilegeIterator(Native.bqq* self, Native.brc* target, win.privileges.EPrivilege* _Keyval)
	{
		*(long*)target = (long)apeq(self, _Keyval);
		return target;
	}
}
