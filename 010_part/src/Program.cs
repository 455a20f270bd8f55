/*
 * Provides static pointer-level helpers for a mixed managed and native module: COM interface
 * slots, C++ runtime load and unload bookkeeping, exit lists, and iterator helpers for strings and
 * trees. Most helpers treat the first pointer-sized field of the pointed-to block as the whole
 * object, and they either read it, zero it, store a new value in it, or pass it on to other
 * members such as xli or xrm. Module loading goes through LoadModuleSafely. It writes a message
 * for each stage into a GC handle, which AllocateLoadHandle must create first and FreeLoadHandle
 * releases last, so a failure reports the last stage that was reached. The shared counters npw,
 * npx and npo are read and changed by the load, failure-cleanup and unload paths, and the
 * exit-list setup depends on the nsi depth counter.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	internal unsafe static void ConstructNodeAt(std.NativeNodeBlock* __unnamed000, std.NativeNodePointer* _Ptr, std.NativeArgsBlock* a)
	{
		_ = xkd((std.NativeNodePointer*)@new(48uL, (void*)_Ptr), xhr(a));
	}

	internal unsafe static std.NativeNodePointer* ReturnSameNodePointer(std.NativeNodePointer* _Arg)
	{
		std.NativeNodePointer* ptr;
		ptr = _Arg;
		return ptr;
	}

	/// <summary>
	/// Passes flags 0, so bit 0 is clear and xcy runs on the event object but its 64-byte block is
	/// never freed here.
	/// </summary>
	internal unsafe static void DestroyEventObject(std.EventTargetBlock* __unnamed000, SWinEvent* _Ptr)
	{
		_ = DestroyEventObjectWithFlags(_Ptr, 0u);
	}

	/// <summary>
	/// Flag-driven destroy: xcy always runs first, and delete with size 64 runs only when bit 0 of
	/// A_0 is set. For example, A_0 = 1 frees the memory and A_0 = 0 does not. The pointer is
	/// returned either way, so callers must not use it after passing 1.
	/// </summary>
	internal unsafe static void* DestroyEventObjectWithFlags(SWinEvent* a, uint A_0)
	{
		xcy(a);
		if ((A_0 & 1) != 0)
		{
			delete(a, 64uL);
		}
		return a;
	}

	/// <summary>
	/// Turns the tree root into its head-node pointer through two pointer casts. That result is
	/// then ignored by GetMaxNodeCount, which returns a fixed value.
	/// </summary>
	internal unsafe static ulong GetMaxSizeOfTree(std.NativeTreeRoot* a)
	{
		return GetMaxNodeCount(GetHeadNodeFromTree((std.NativeTreeHeader*)a));
	}

	/// <summary>
	/// Returns the same constant for every input, and A_0 is never read.
	/// </summary>
	internal unsafe static ulong GetMaxNodeCount(std.NativeNodeBlock* A_0)
	{
		return 230584300921369395uL;
	}

	internal unsafe static std.NativeNodeBlock* GetHeadNodeFromTree(std.NativeTreeHeader* a)
	{
		return CastToNodePointer(abkt((std.NativeTreeBaseHandle*)a));
	}

	internal unsafe static std.NativeNodeBlock* CastToNodePointer(std.NativeTreeBase* a)
	{
		return (std.NativeNodeBlock*)a;
	}

	internal unsafe static std.NativeTreeNodeRef* ReturnNodeArgument(std.NativeTreeRoot* a, std.NativeTreeNodeRef* _Node, std.NativeNodePointer* __unnamed001)
	{
		return _Node;
	}

	internal unsafe static std.NativeIteratorBlock* ReturnIteratorPointer(std.NativeIteratorBlock* _Arg)
	{
		std.NativeIteratorBlock* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static std.NativeIteratorBlock* ReturnIteratorPointerCopy(std.NativeIteratorBlock* _Arg)
	{
		std.NativeIteratorBlock* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static SWinEvent* ReturnEventPointer(SWinEvent* _Arg)
	{
		SWinEvent* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static void ConstructEventFromSource(std.EventTargetBlock* __unnamed000, SWinEvent* _Ptr, SWinEvent* a)
	{
		_ = ablt((SWinEvent*)@new(64uL, (void*)_Ptr), ReturnEventPointer(a));
	}

	/// <summary>
	/// Raises _com_issue_error when the slot holds zero, so callers always receive a non-null
	/// document pointer or an error.
	/// </summary>
	internal unsafe static MSXML2.IXMLDOMDocument2* GetDocumentPointer(ComDocumentSlot* a)
	{
		if ((long)(*(ulong*)a) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return *(MSXML2.IXMLDOMDocument2**)a;
	}

	internal unsafe static ComDocumentSlot* CreateDocumentInstance(ComDocumentSlot* a, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
	{
		*(long*)a = 0L;
		int num;
		// The slot was set to zero just before this call, so it starts empty whatever it held on
		// entry. A negative result is a failure and is raised, except for the one code
		// -2147467262, which returns the slot without an error.
		num = xlh(a, clsid, pOuter, dwClsContext);
		if (num < 0 && num != -2147467262)
		{
			_com_issue_error(num);
		}
		return a;
	}

	internal unsafe static MSXML2.IXMLDOMElement* GetElementPointer(ComElementSlot* a)
	{
		if ((long)(*(ulong*)a) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return *(MSXML2.IXMLDOMElement**)a;
	}

	/// <summary>
	/// Passes the slot to xlj. ReplaceElementReference also calls xlj before it overwrites the
	/// pointer.
	/// </summary>
	internal unsafe static void ReleaseElementReference(ComElementSlot* a)
	{
		xlj(a);
	}

	/// <summary>
	/// Stores pInterface in the slot and calls xli only when fAddRef is true. Passing false means
	/// the slot takes over a reference the caller already holds.
	/// </summary>
	internal unsafe static ComElementSlot* AttachElementReference(ComElementSlot* a, MSXML2.IXMLDOMElement* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(long*)a = (long)pInterface;
		if (fAddRef)
		{
			xli(a);
		}
		return a;
	}

	[SpecialName]
	internal unsafe static ComElementSlot* CopyElementReference(ComElementSlot* a, ComElementSlot* cp)
	{
		*(long*)a = *(long*)cp;
		xli(a);
		return a;
	}

	/// <summary>
	/// Returns true only when the slot's pointer-sized field is non-zero. Unlike
	/// GetNamedNodeMapPointer, it never raises an error.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasNamedNodeMap(ComNamedNodeMapSlot* a)
	{
		bool result;
		result = ((long)(*(ulong*)a) != 0L);
		return result;
	}

	internal unsafe static MSXML2.IXMLDOMNamedNodeMap* GetNamedNodeMapPointer(ComNamedNodeMapSlot* a)
	{
		if ((long)(*(ulong*)a) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return *(MSXML2.IXMLDOMNamedNodeMap**)a;
	}

	internal unsafe static void ReleaseNamedNodeMapReference(ComNamedNodeMapSlot* a)
	{
		xll(a);
	}

	/// <summary>
	/// Follows the same pattern as AttachElementReference, but calls xlk when fAddRef is true.
	/// </summary>
	internal unsafe static ComNamedNodeMapSlot* AttachNamedNodeMap(ComNamedNodeMapSlot* a, MSXML2.IXMLDOMNamedNodeMap* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(long*)a = (long)pInterface;
		if (fAddRef)
		{
			xlk(a);
		}
		return a;
	}

	internal unsafe static MSXML2.IXMLDOMNode* GetNodePointer(ComNodeSlot* a)
	{
		if ((long)(*(ulong*)a) == 0L)
		{
			_com_issue_error(-2147467261);
		}
		return *(MSXML2.IXMLDOMNode**)a;
	}

	/// <summary>
	/// Follows the same pattern as the other Attach helpers, but calls xev when fAddRef is true.
	/// </summary>
	internal unsafe static ComNodeSlot* AttachNodeReference(ComNodeSlot* a, MSXML2.IXMLDOMNode* pInterface, [MarshalAs(UnmanagedType.U1)] bool fAddRef)
	{
		*(long*)a = (long)pInterface;
		if (fAddRef)
		{
			xev(a);
		}
		return a;
	}

	/// <summary>
	/// Moves ownership: cp is zeroed after its pointer is copied, so only a holds it and clearing
	/// or releasing cp later has no effect.
	/// </summary>
	internal unsafe static ComNodeSlot* MoveNodeReference(ComNodeSlot* a, ComNodeSlot* cp)
	{
		*(long*)a = *(long*)cp;
		*(long*)cp = 0L;
		return a;
	}

	/// <summary>
	/// Zeroes the slot without releasing anything. Any reference it held is left to whoever called
	/// this.
	/// </summary>
	internal unsafe static ComNodeSlot* ClearNodeReference(ComNodeSlot* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal unsafe static _GUID* GetNullGuidPointer()
	{
		return xln();
	}

	/// <summary>
	/// Calls xlj on the current contents first, then stores pInterface without calling xli. The
	/// slot therefore takes over whatever reference pInterface already carries.
	/// </summary>
	internal unsafe static void ReplaceElementReference(ComElementSlot* a, MSXML2.IXMLDOMElement* pInterface)
	{
		xlj(a);
		*(long*)a = (long)pInterface;
	}

	internal unsafe static _GUID* GetEmptyGuidPointer()
	{
		return xlu();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNodeNotNullChecked(ComNodeSlot* a, int @null)
	{
		bool result;
		result = !IsNodeNull(a, @null);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNodeNull(ComNodeSlot* a, int @null)
	{
		if (@null != 0)
		{
			_com_issue_error(-2147467261);
		}
		bool result;
		result = ((long)(*(ulong*)a) == 0L);
		return result;
	}

	/// <summary>
	/// An empty slot gives a null pointer. Otherwise tmz receives the stored value, and the result
	/// is the pointer read from the address that tmz returns.
	/// </summary>
	internal unsafe static ushort* GetBstrRawPointer(_bstr_t* a)
	{
		ulong result;
		if ((long)(*(ulong*)a) != 0L)
		{
			result = (ulong)(*(long*)tmz(*(long*)a));
		}
		else
		{
			result = 0uL;
		}
		return (ushort*)result;
	}

	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new g.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadFailure(string errorMessage)
	{
		throw new g.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadFailureWithCause(string errorMessage, Exception innerException)
	{
		throw new g.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		g.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns true only when __scrt_native_dllmain_reason is greater than 1, so the values 0 and 1
	/// both give false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason > 1u;
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepCookieAlive(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// Returns true in two cases. The first is when xme() is true and npv is clear. The second is
	/// when xmf() is true, nqb is clear, and native startup has not begun. RunExitCleanup clears
	/// both npv and nqb.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunShutdown()
	{
		return xme() && !npv || xmf() && !nqb && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_started;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupComplete()
	{
		return npt;
	}

	internal static void ResetStartupCounter()
	{
		npx = 0;
	}

	internal static void ResetUnloadCounter()
	{
		npo = 0;
	}

	internal static void ClearShutdownFlag()
	{
		npz = false;
	}

	internal static void ResetAppDomainProgress()
	{
		nqa = g.Progress.NotStarted;
	}

	internal static void ResetLoadProgress()
	{
		npq = g.Progress.NotStarted;
	}

	internal static void ResetInitProgress()
	{
		nqc = g.Progress.NotStarted;
	}

	internal static void ResetUnloadProgress()
	{
		nps = g.Progress.NotStarted;
	}

	/// <summary>
	/// Records the stage message before xmi runs, so if xmi throws, LoadModuleSafely reports this
	/// message.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(g.LanguageSupport* a)
	{
		_ = SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		xmi();
	}

	/// <summary>
	/// Sets the failure message and then adds OnUnloadEvent to the uninitializer's handlers.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(g.LanguageSupport* a)
	{
		_ = SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUninitializeHandler(OnUnloadEvent);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Calls _exit_callback and then clears npv. The C runtime exit (_cexit) runs only when npy is
	/// set; in that case the native startup state is reset to not started and npy is cleared, so a
	/// second call skips that step. nqb is cleared every time, and the return value is always 0.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int RunExitCleanup(void* cookie)
	{
		_exit_callback();
		npv = false;
		if (npy)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_started;
			npy = false;
		}
		nqb = false;
		return 0;
	}

	/// <summary>
	/// Acts only when npx is non-zero. Interlocked.Exchange sets npo to 1 and returns its previous
	/// value, so among concurrent callers only the first to see 0 runs the body, until
	/// ResetUnloadCounter sets npo back to 0. The app exit callback always runs inside the body,
	/// and xna follows it only when this decrement brings npw to zero. For example, npw going from
	/// 2 to 1 skips xna.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[PrePrepareMethod]
	internal static void OnUnloadEvent(object A_0, EventArgs A_1)
	{
		if (npx != 0 && Interlocked.Exchange(ref npo, 1) == 0)
		{
			bool num;
			num = Interlocked.Decrement(ref npw) == 0;
			RunAppExitCallback();
			if (num)
			{
				xna();
			}
		}
	}

	/// <summary>
	/// Undoes the npw increment made by LoadModuleSafely, using the same decrement, callback and
	/// xna sequence as OnUnloadEvent. If the cleanup itself throws, the new exception is wrapped
	/// together with the original load failure. A RuntimeWrappedException gives null as the nested
	/// exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void CleanupAfterLoadFailure(g.LanguageSupport* a, Exception innerException)
	{
		try
		{
			bool num;
			num = Interlocked.Decrement(ref npw) == 0;
			RunAppExitCallback();
			if (num)
			{
				xna();
			}
		}
		catch (RuntimeWrappedException)
		{
			ThrowNestedLoadFailure(innerException, null);
		}
		catch (Exception nestedException)
		{
			ThrowNestedLoadFailure(innerException, nestedException);
		}
	}

	/// <summary>
	/// Must run before any SetHandleMessage or GetHandleMessage call on the same block, because
	/// those calls read the handle from its first field.
	/// </summary>
	[SecurityCritical]
	internal unsafe static g.LanguageSupport* AllocateLoadHandle(g.LanguageSupport* a)
	{
		_ = AllocGcHandle((GcHandleSlot*)a);
		return a;
	}

	[SecurityCritical]
	internal unsafe static void FreeLoadHandle(g.LanguageSupport* a)
	{
		FreeGcHandle((GcHandleSlot*)a);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void LoadModuleSafely(g.LanguageSupport* a)
	{
		bool flag;
		flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			_ = SetHandleMessage((GcHandleSlot*)a, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				_ = Interlocked.Increment(ref npw);
				flag = true;
			}
			xmx(a);
		}
		catch (RuntimeWrappedException)
		{
			if (flag)
			{
				CleanupAfterLoadFailure(a, null);
			}
			ThrowModuleLoadFailureWithCause(GetHandleMessage((GcHandleSlot*)a), null);
		}
		catch (Exception ex2)
		{
			if (flag)
			{
				CleanupAfterLoadFailure(a, ex2);
			}
			ThrowModuleLoadFailureWithCause(GetHandleMessage((GcHandleSlot*)a), ex2);
		}
	}

	/// <summary>
	/// Converts the stored pointer-sized value back into a GCHandle and returns its target as a
	/// string. It throws if the target is not a string.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleMessage(GcHandleSlot* a)
	{
		return (string)GCHandle.FromIntPtr(new IntPtr((void*)(*(ulong*)a))).Target;
	}

	/// <summary>
	/// Replaces the target of the existing handle in place, so the slot keeps the same handle value
	/// and later reads see only the most recent message.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static GcHandleSlot* SetHandleMessage(GcHandleSlot* a, string t)
	{
		GCHandle handle = GCHandle.FromIntPtr(new IntPtr((void*)(*(ulong*)a)));
		handle.Target = t;
		return a;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot. The next use of the slot must be AllocGcHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(GcHandleSlot* a)
	{
		GCHandle.FromIntPtr(new IntPtr((void*)(*(ulong*)a))).Free();
		*(long*)a = 0L;
	}

	/// <summary>
	/// Allocates a normal handle whose target is null and stores its pointer value in the first
	/// field of the slot.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static GcHandleSlot* AllocGcHandle(GcHandleSlot* a)
	{
		*(long*)a = (long)GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return a;
	}

	/// <summary>
	/// Widens the int count to ulong and forwards to the ulong overload. This assumes count is not
	/// negative, because a negative count would become a very large value.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
	{
		__ehvec_dtor(ptr, size, (ulong)count, destructor);
	}

	/// <summary>
	/// When nsh is 0 this returns null. Otherwise it returns a boxed GCHandle rebuilt from nsh, not
	/// the handle's target.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetStoredValue()
	{
		return (nsh == 0) ? null : (ValueType)GCHandle.FromIntPtr(new IntPtr((void*)nsh));
	}

	/// <summary>
	/// nsh is zeroed before xnn receives the value, so GetStoredValue returns null until nsh is set
	/// again.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void StoreValue(object value)
	{
		nsh = 0L;
		xnn(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasStoredValue()
	{
		return xno() != null;
	}

	/// <summary>
	/// The first call, made when no value is stored, creates a new object and resets nsi to 0, so
	/// the depth starts at 1. Nested calls only increase nsi: three calls leave it at 3.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void IncrementLockDepth()
	{
		if (!HasStoredValue())
		{
			StoreValue(new object());
			nsi = 0;
		}
		nsi++;
	}

	/// <summary>
	/// xnp runs only when the depth returns to exactly 0. Every call must therefore match an
	/// earlier IncrementLockDepth, or the count goes negative and xnp never runs.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void DecrementLockDepth()
	{
		nsi--;
		if (nsi == 0)
		{
			xnp();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void EnterStoredLock()
	{
		Monitor.Enter(xno());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ExitStoredLock()
	{
		Monitor.Exit(xno());
	}

	/// <summary>
	/// Enters the lock only when a value is stored and reports whether it did. A caller should call
	/// TryExitStoredLock only after a true result.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryEnterStoredLock()
	{
		bool result;
		result = false;
		if (HasStoredValue())
		{
			EnterStoredLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryExitStoredLock()
	{
		bool result;
		result = false;
		if (HasStoredValue())
		{
			ExitStoredLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Always raises the depth, even when the result is false. Every call therefore needs a
	/// matching EndStoredScope.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool BeginStoredScope()
	{
		IncrementLockDepth();
		return HasStoredValue();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void EndStoredScope()
	{
		DecrementLockDepth();
	}

	/// <summary>
	/// Allocates 256 bytes for the exit list. With 8-byte function pointers that is 32 slots, which
	/// is why nsg is set to 32. The begin pointer is stored encoded and the end pointer starts
	/// equal to it, so the list is empty. The function returns 1 only when BeginStoredScope
	/// succeeds.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result;
		result = 0;
		if (BeginStoredScope() == true)
		{
			IntPtr hGlobal;
			hGlobal = Marshal.AllocHGlobal(256);
			nsf = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
			nsj = nsf;
			nsg = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Sets up the app-domain list in the same way as _initatexit_m, but returns 1 even when
	/// BeginStoredScope is false and nothing is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (BeginStoredScope() == true)
		{
			IntPtr hGlobal;
			hGlobal = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Walks the singly linked list rooted at ntj, whose first field holds the next pointer. ntj is
	/// advanced before each node goes to xoa and is freed with size 16, so ntj never points at
	/// freed memory, and the loop ends with ntj null. The parameter a is not read.
	/// </summary>
	internal unsafe static void TidyFacetRegistry(std._Fac_tidy_reg_t* a)
	{
		if (ntj != null)
		{
			do
			{
				std._Fac_node* ptr;
				ptr = ntj;
				ntj = *(std._Fac_node**)ntj;
				xoa(ptr);
				delete(ptr, 16uL);
			}
			while (ntj != null);
		}
	}

	/// <summary>
	/// Uses the same flag pattern as DestroyEventObjectWithFlags, but frees 16 bytes.
	/// </summary>
	internal unsafe static void* DestroyFacetNode(std._Fac_node* a, uint A_0)
	{
		xoa(a);
		if ((A_0 & 1) != 0)
		{
			delete(a, 16uL);
		}
		return a;
	}

	internal unsafe static void RegisterFacetTidy()
	{
		_atexit_m(&xoe);
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(g.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Reads the function pointer's bits as an int metadata token, resolves that method in the
	/// module that contains g.ThisModule, and returns the real entry point. The cast keeps only the
	/// low 32 bits.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle;
		RuntimeMethodHandle runtimeMethodHandle;
		moduleHandle = GetThisModuleHandle();
		runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer;
		functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal unsafe static ulong WinGetBlockDeviceSize(CHandlerWrap* hVol)
	{
		return WinGetBlockDeviceSize(wcl(hVol));
	}

	/// <summary>
	/// Repeatedly trims the last code unit while it is 92 or 47. qto is checked again after each
	/// qtp call, so an empty string stops the loop before it computes tkp(path) - 1 on a length of
	/// zero.
	/// </summary>
	internal unsafe static void CutLastSlash(std.NativeStringBlock* path)
	{
		if (!qto(path))
		{
			ushort num;
			num = *ulo(path, tkp(path) - 1);
			while (92 == num || 47 == num)
			{
				qtp(path, tkp(path) - 1, 0);
				if (qto(path))
				{
					break;
				}
				num = *ulo(path, tkp(path) - 1);
			}
		}
	}

	/// <summary>
	/// Negates _Off before advancing. With _Off = 3 the stored address moves back 6 bytes.
	/// </summary>
	internal unsafe static std.NativeStringIterator* OffsetIteratorBack(std.NativeStringIterator* a, long _Off)
	{
		return AdvanceIteratorBack(a, -_Off);
	}

	internal unsafe static std.NativeIteratorPointer* OffsetPointerBack(std.NativeIteratorPointer* a, long _Off)
	{
		return AdvancePointer(a, -_Off);
	}

	internal unsafe static std.NativeStringIterator* AdvanceIteratorBack(std.NativeStringIterator* a, long _Off)
	{
		AdvancePointer((std.NativeIteratorPointer*)a, _Off);
		return a;
	}

	/// <summary>
	/// Multiplies the offset by 2 because each element is a 2-byte ushort. For example, _Off = 4
	/// adds 8 to the stored address.
	/// </summary>
	internal unsafe static std.NativeIteratorPointer* AdvancePointer(std.NativeIteratorPointer* a, long _Off)
	{
		*(long*)a = *(long*)a + _Off * 2;
		return a;
	}

	internal unsafe static byte* GetBytePointer(NativeBytePointerSlot* a)
	{
		return *(byte**)a;
	}

	internal unsafe static std.NativeStringBlock* AppendCharacter(std.NativeStringBlock* a, ushort _Ch)
	{
		xou(a, _Ch);
		return a;
	}

	internal unsafe static util.SessionId* InitSidFromBuffer(util.SessionId* a)
	{
		_ = vkk((ATL.NativeSidBase*)a);
		return a;
	}

	internal unsafe static void ReleaseSid(util.SessionId* a)
	{
		vkn((ATL.NativeSidBase*)a);
	}

	internal unsafe static util.SessionId* AssignSid(util.SessionId* a, util.SessionId* other)
	{
		xqa((ATL.NativeSidBase*)a, (ATL.NativeSidBase*)other);
		return a;
	}

	internal unsafe static void* GetSidBufferPointer(util.SessionId* a)
	{
		xpi(a);
		return abjp((ATL.NativeSidBase*)a);
	}

	internal unsafe static void FreeLocalHandle(LocalHandleSlot* a)
	{
		if ((long)(*(ulong*)a) != 0L)
		{
			LocalFree(*(long*)a);
		}
	}

	internal unsafe static LocalHandleSlot* ClearLocalHandle(LocalHandleSlot* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal unsafe static void FreeLocalHandleAlt(LocalHandleAltSlot* a)
	{
		if ((long)(*(ulong*)a) != 0L)
		{
			LocalFree(*(long*)a);
		}
	}

	internal unsafe static LocalHandleAltSlot* ClearLocalHandleAlt(LocalHandleAltSlot* a)
	{
		*(long*)a = 0L;
		return a;
	}

	internal unsafe static void* DestroySidWithFlags(util.SessionId* a, uint A_0)
	{
		ReleaseSid(a);
		if ((A_0 & 1) != 0)
		{
			delete(a, 32uL);
		}
		return a;
	}

	/// <summary>
	/// The checks run in a fixed order. A zero _SourceSize returns 0 before any null check, so null
	/// pointers with size 0 succeed. A null pointer sets errno and returns 22, and a destination
	/// smaller than the source returns 34. memmove copies only when all checks pass, which also
	/// allows overlapping ranges.
	/// </summary>
	internal unsafe static int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		int result;
		if (_SourceSize == 0)
		{
			result = 0;
		}
		else if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			result = 34;
		}
		else
		{
			memmove(_Destination, _Source, _SourceSize);
			result = 0;
		}
		return result;
	}

	internal unsafe static sbyte* FillMemoryBytes(sbyte* _First, ulong _Count, sbyte _Ch)
	{
		return (sbyte*)memset(_First, (int)_Ch, _Count);
	}

	/// <summary>
	/// When the new size is at most the current size, the string is cut with xqd. Otherwise only
	/// the difference is filled: a current size of 5 and a new size of 8 calls rpg with 3 and _Ch.
	/// </summary>
	internal unsafe static void ResizeStringFill(std.NativeStringResizable* a, ulong _Newsize, sbyte _Ch)
	{
		ulong num;
		num = rto(a);
		if (_Newsize <= num)
		{
			xqd(a, _Newsize);
		}
		else
		{
			rpg(a, _Newsize - num, _Ch);
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualIterator(std.NativeTreeIterator* a, std.NativeTreeIterator* _Right)
	{
		bool result;
		result = !IsSameTreeIterator(a, _Right);
		return result;
	}

	internal unsafe static std.NativeTreeNodePointer* GetNodeValueIterator(std.NativeTreeValue* a)
	{
		return ReturnNodeIterator(GetNodeIteratorPointer(a));
	}

	internal unsafe static std.NativeTreeValue* CopyTreeHead(std.NativeTreeMap* a, std.NativeTreeValue* b)
	{
		std.NativeListHead* ptr;
		std.NativeListHead* plist;
		ptr = GetListHeadPointer((std.NativeListBase*)a);
		plist = ReturnListPointer(ptr);
		_ = SetTreeNodeAndHead(b, *(std.NativeTreeNodeHandle**)ptr, plist);
		return b;
	}

	internal unsafe static std.NativeStringIterator* CreateIteratorFromString(std.NativeStringBlock* a, std.NativeStringIterator* b)
	{
		std.NativeContainerPointer* ptr;
		std.NativeContainerBase* ptr2;
		ptr = abax((std.NativeContainerPointer*)a);
		ptr2 = qnn(ptr);
		qzq(b, rcv(abat(ptr2)), (std._Container_base0*)ptr2);
		return b;
	}

	internal unsafe static std.NativeTreeNodePointer* ReturnNodeIterator(std.NativeTreeNodePointer* _Val)
	{
		std.NativeTreeNodePointer* ptr;
		ptr = ReturnNodePointer(_Val);
		return ptr;
	}

	/// <summary>
	/// Compares only the first pointer-sized field, so two iterators are equal when they refer to
	/// the same node, whatever else they hold.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSameTreeIterator(std.NativeTreeIterator* a, std.NativeTreeIterator* _Right)
	{
		bool result;
		result = (*(ulong*)a == *(ulong*)_Right);
		return result;
	}

	internal unsafe static std.NativeTreeNodePointer* GetNodeIteratorPointer(std.NativeTreeValue* a)
	{
		return GetTreeValuePointer((std.NativeTreeIterator*)a);
	}

	internal unsafe static std.NativeTreeValue* SetTreeNodeAndHead(std.NativeTreeValue* a, std.NativeTreeNodeHandle* _Pnode, std.NativeListHead* _Plist)
	{
		_ = InitTreeIterator((std.NativeTreeIterator*)a, _Pnode, _Plist);
		return a;
	}

	internal unsafe static std.NativeListHead* GetListHeadPointer(std.NativeListBase* a)
	{
		return CastToListHeadNode(CastToListNode((std.NativeListNode*)a));
	}

	internal unsafe static std.NativeListValue* GetListSentinel(std.NativeListBase* a)
	{
		return CastToListSentinel((std.NativeListNode*)a);
	}

	/// <summary>
	/// Looks up the node for _Keyval through xrm and builds iterator b from that node and the map's
	/// head.
	/// </summary>
	internal unsafe static std.NativeTreeValue* FindTreeKeyIterator(std.NativeTreeMap* a, std.NativeTreeValue* b, std.NativeStringBlock* _Keyval)
	{
		std.NativeListHead* plist;
		std.NativeTreeNodeHandle* ptr;
		plist = GetListHeadPointer((std.NativeListBase*)a);
		ptr = xrm(a, _Keyval);
		_ = SetTreeNodeAndHead(b, ptr, ReturnListPointer(plist));
		return b;
	}

	internal unsafe static std.NativeListSentinel* CastToListNode(std.NativeListNode* a)
	{
		return (std.NativeListSentinel*)a;
	}

	internal unsafe static std.NativeListValue* CastToListSentinel(std.NativeListNode* a)
	{
		return (std.NativeListValue*)a;
	}

	internal unsafe static std.NativeListHead* CastToListHeadNode(std.NativeListSentinel* a)
	{
		return (std.NativeListHead*)a;
	}

	/// <summary>
	/// Returns the address 32 bytes past the node pointer stored in the iterator's first field.
	/// </summary>
	internal unsafe static std.NativeTreeNodePointer* GetTreeValuePointer(std.NativeTreeIterator* a)
	{
		return (std.NativeTreeNodePointer*)(*(long*)a + 32L);
	}

	internal unsafe static std.NativeTreeIterator* InitTreeIterator(std.NativeTreeIterator* a, std.NativeTreeNodeHandle* _Pnode, std.NativeListHead* _Plist)
	{
		_ = InitTreeIteratorNode((std.NativeTreeIteratorBase*)a, _Pnode, _Plist);
		return a;
	}

	internal unsafe static std.NativeStringBlock* GetKeyFromNode(std.NativeTreeMap* a, std.NativeTreeNodePointer* _Val)
	{
		return CastNodeToKeyString(_Val);
	}

	/// <summary>
	/// Stores the node in the first field before rru runs with the list pointer.
	/// </summary>
	internal unsafe static std.NativeTreeIteratorBase* InitTreeIteratorNode(std.NativeTreeIteratorBase* a, std.NativeTreeNodeHandle* _Pnode, std.NativeListHead* _Plist)
	{
		*(long*)a = (long)_Pnode;
		rru((std._Iterator_base0*)a, _Plist);
		return a;
	}

	internal unsafe static ushort* GetStringIteratorPointer(std.NativeStringIterator* _It)
	{
		return GetStringBufferPointer(_It);
	}

	internal unsafe static long GetIteratorDistance(ushort** _First, ushort** _Last)
	{
		return ComputeIteratorDistance(_First, _Last, default(std.random_access_iterator_tag));
	}

	internal unsafe static ushort* OffsetStringIterator(std.NativeStringIterator* _It, long _Off)
	{
		NoOpOffsetPointer((std.NativeIteratorPointer*)_It, _Off);
		return GetStringBufferPointer(_It);
	}

	internal unsafe static std.NativeListHead* ReturnListPointer(std.NativeListHead* _Val)
	{
		std.NativeListHead* ptr;
		ptr = _Val;
		return ptr;
	}

	internal unsafe static std.NativeTreeInsertResult* InsertTreeKey(std.NativeTreeInserter* a, std.NativeTreeInsertResult* b, std.NativeStringBlock* _Keyval)
	{
		_ = xrv(a, b, _Keyval);
		return b;
	}

	internal unsafe static std.NativeTreeNodePointer* ReturnNodePointer(std.NativeTreeNodePointer* _Val)
	{
		std.NativeTreeNodePointer* ptr;
		ptr = _Val;
		return ptr;
	}

	internal unsafe static std.NativeStringBlock* CastNodeToKeyString(std.NativeTreeNodePointer* _Val)
	{
		return (std.NativeStringBlock*)_Val;
	}

	internal unsafe static std.NativeListHead* GetListNodePointer(std.NativeListBase* a)
	{
		return CastToListSentinelPointer(CastToListHeadPointer((std.NativeListNode*)a));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeyLessThan(std.NativeTreeMap* a, std.NativeStringBlock* _Left, std.NativeStringBlock* _Right)
	{
		return xex(GetListSentinelValue((std.NativeListBase*)a), _Left, _Right);
	}

	internal unsafe static void NoOpOffsetPointer(std.NativeIteratorPointer* a, long _Off)
	{
	}

	internal unsafe static ushort* GetStringBufferPointer(std.NativeStringIterator* a)
	{
		return ReturnCharPointer(*(ushort**)a);
	}

	internal unsafe static ushort* ReturnCharPointer(ushort* _Ptr)
	{
		ushort* ptr;
		ptr = _Ptr;
		return ptr;
	}

	internal unsafe static std.NativeListSentinel* CastToListHeadPointer(std.NativeListNode* a)
	{
		return (std.NativeListSentinel*)a;
	}

	internal unsafe static std.NativeListHead* CastToListSentinelPointer(std.NativeListSentinel* a)
	{
		return (std.NativeListHead*)a;
	}

	internal unsafe static std.NativeListValue* GetListSentinelValue(std.NativeListBase* a)
	{
		return CastToListValue((std.NativeListNode*)a);
	}

	internal unsafe static std.NativeListValue* CastToListValue(std.NativeListNode* a)
	{
		return (std.NativeListValue*)a;
	}

	/// <summary>
	/// Subtracts the byte addresses and shifts right by 1 to count 2-byte elements. A gap of 10
	/// bytes gives 5, and because the shift is arithmetic, -10 gives -5.
	/// </summary>
	internal unsafe static long ComputeIteratorDistance(ushort** _First, ushort** _Last, std.random_access_iterator_tag unnamed)
	{
		return *(long*)_Last - *(long*)_First >> 1;
	}

	internal unsafe static void AssignStringIterator(std.NativeStringIterator* _It, ushort** _UIt)
	{
		SetPointerValue((std.NativeIteratorPointer*)_It, *_UIt);
	}

	internal unsafe static void SetPointerValue(std.NativeIteratorPointer* a, ushort* _It)
	{
		*(long*)a = (long)_It;
	}

	internal unsafe static void NoOpRangeCopy(std.NativeStringIterator* A_0, std.NativeStringIterator* A_1, std.NativeCopyTag A_2)
	{
	}

	internal unsafe static std.NativeStringHolder* InitStringFromSource(std.NativeStringHolder* a, std.NativeStringBlock* b)
	{
		xsc(a, rqv(b));
		return a;
	}

	internal unsafe static std.NativeStringHolder* ReturnStringPointer(std.NativeStringHolder* _Arg)
	{
		std.NativeStringHolder* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static std.NativeTreeValue* ReturnTreeIterator(std.NativeTreeValue* _Arg)
	{
		std.NativeTreeValue* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static std.NativeTreeValue* ReturnTreeIteratorCopy(std.NativeTreeValue* _Arg)
	{
		std.NativeTreeValue* ptr;
		ptr = _Arg;
		return ptr;
	}

	internal unsafe static std.NativeTreeIterator* ClearTreeNodeIterator(std.NativeTreeIterator* a)
	{
		_ = xss((std.NativeTreeIteratorBase*)a);
		return a;
	}

	internal unsafe static std.NativeTreeIterator* ResetTreeNodeIterator(std.NativeTreeIterator* a)
	{
		_ = xst((std.NativeTreeIteratorBase*)a);
		return a;
	}

	internal unsafe static std.NativeTreeIterator* InitTreeNodeOnly(std.NativeTreeIterator* a)
	{
		_ = xrd((std.NativeTreeIteratorBase*)a);
		return a;
	}

	/// <summary>
	/// Returns the address 16 bytes past the pointer stored in the first field of a.
	/// </summary>
	internal unsafe static std.NativeTreeNodeHandle** GetNodeNextPointer(std.NativeListHead* a)
	{
		return (std.NativeTreeNodeHandle**)(*(long*)a + 16L);
	}

	internal unsafe static std.NativeListTail* GetListTailPointer(std.NativeListBase* a)
	{
		return xsr(CastToListNode((std.NativeListNode*)a));
	}

	internal unsafe static void RemoveListNode(std.NativeListBase* a, std.NativeTreeNodeHandle* _Pnode)
	{
		xte(GetListTailPointer(a), _Pnode);
	}

	/// <summary>
	/// Passes the list head to xsu and uses the node pointer in the first field of the result, with
	/// the same head, to set iterator b.
	/// </summary>
	internal unsafe static std.NativeTreeValue* CopyTreeIteratorFromHead(std.NativeTreeMap* a, std.NativeTreeValue* b)
	{
		std.NativeListHead* plist;
		std.NativeListHead* ptr;
		plist = GetListHeadPointer((std.NativeListBase*)a);
		ptr = xsu(plist);
		_ = SetTreeNodeAndHead(b, *(std.NativeTreeNodeHandle**)ptr, ReturnListPointer(plist));
		return b;
	}
}
