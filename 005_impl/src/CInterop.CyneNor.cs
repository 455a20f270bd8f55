internal partial class Module1
{
    internal static unsafe uint** AllocatePointerBuffer(ulong _Count, uint** typeHint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            // 2305843009213693951 is the largest count whose byte size, _Count * 8, still fits in
            // a ulong. Without this check a larger count would wrap the multiplication and ask
            // @new for far fewer bytes than the caller expects to index.
            if (2305843009213693951 < _Count)
            {
                aywy();
                return null;
            }
            // The byte size is the count times 8. For example, 4 slots request 32 bytes.
            memory = (@new(_Count * 8));
            if (memory == null)
            {
                aywy();
                return null;
            }
        }
        return (uint**)memory;
    }

    /// <summary>
    /// Follows the same allocate-or-null pattern as AllocatePointerBuffer, but for 16-byte proxy
    /// records. A zero count returns null without calling aywy, and typeHint is not read.
    /// </summary>
    internal static unsafe NativeLayouts._Container_proxy* AllocateProxyBuffer(ulong _Count, NativeLayouts._Container_proxy* typeHint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            // The bound is the largest ulong divided by 16, so _Count * 16 cannot wrap. For
            // example, 3 proxies request 48 bytes.
            if (1152921504606846975 < _Count)
            {
                aywy();
                return null;
            }
            memory = (@new(_Count * 16));
            if (memory == null)
            {
                aywy();
                return null;
            }
        }
        return (NativeLayouts._Container_proxy*)memory;
    }

    /// <summary>
    /// Treats the first eight bytes of the holder as an address and returns it retyped. No null
    /// test is made on self or on the loaded value.
    /// </summary>
    internal static unsafe wrap.invoker.IDoRpcStruct* ReadFirstPointer(boost.PointerHolder* self)
    {
        return (wrap.invoker.IDoRpcStruct*)(*(long*)self);
    }

    /// <summary>
    /// Each of the three SetSignalFlag methods writes 1 into the first byte of its blob. The
    /// matching ClearSignalFlag methods further down write 0 into the same byte.
    /// </summary>
    internal static unsafe void SetSignalFlagCwpTrue(boost.detail.NativeBlob120* self)
    {
        *(sbyte*)self = 1;
    }

    internal static unsafe void SetSignalFlagCwqTrue(boost.detail.NativeBlob72B* self)
    {
        *(sbyte*)self = 1;
    }

    internal static unsafe void SetSignalFlagCwrTrue(boost.detail.NativeBlob168* self)
    {
        *(sbyte*)self = 1;
    }

    /// <summary>
    /// Each PassThroughAnyPointer method returns self unchanged. The second parameter is never read
    /// and serves only to give each overload a distinct signature.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCvz(boost.detail.sp_any_pointer* self, boost.WillowBlock* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCompletionPort(boost.detail.sp_any_pointer* self, synch.completion_port_t* ignored)
    {
        return self;
    }

    /// <summary>
    /// Returns its argument unchanged; no memory is touched.
    /// </summary>
    internal static unsafe wrap.invoker.CRpcConfirmResultStrategy** PassThroughConfirmStrategyPointerPtr(wrap.invoker.CRpcConfirmResultStrategy** t)
    {
        return t;
    }

    internal static unsafe NativeLayouts.GpPointer* PassThroughGpPointer(NativeLayouts.GpPointer* t)
    {
        return t;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCwb(boost.detail.sp_any_pointer* self, boost.PointerTagCwb* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerThread(boost.detail.sp_any_pointer* self, win.win_thread_t* ignored)
    {
        return self;
    }

    internal static unsafe boost.CnzPointer* PassThroughCnzPointer(boost.CnzPointer* t)
    {
        return t;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCob(boost.detail.sp_any_pointer* self, boost.PointerTagCob* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerConfirmStrategy(boost.detail.sp_any_pointer* self, wrap.invoker.CRpcConfirmResultStrategy* ignored)
    {
        return self;
    }

    /// <summary>
    /// Empty hooks with no state and no effect.
    /// </summary>
    internal static void NoOpHookA()
    {
        return;
    }

    internal static void NoOpHookB()
    {
        return;
    }

    /// <summary>
    /// Does nothing with either argument, so the memory behind _Ptr is not released by this call.
    /// </summary>
    internal static unsafe void ReleaseAllocatorPointer(NativeLayouts.AllocatorCwh* _Al, uint* _Ptr)
    {
        return;
    }

    /// <summary>
    /// Copies one 4-byte integer from value into _Ptr. A null destination is skipped silently, but
    /// value is always read and must point at readable memory.
    /// </summary>
    internal static unsafe void CopyIntToPointer(NativeLayouts.AllocatorCwh* _Al, uint* _Ptr, uint* value)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)value;
        }
    }

    internal static unsafe NativeLayouts.AllocatorCwn* PassThroughCwnAllocator(NativeLayouts.AllocatorCwn* self, NativeLayouts.AllocatorCwh* ignored)
    {
        return self;
    }

    /// <summary>
    /// Does nothing with the allocator or the pointer array.
    /// </summary>
    internal static unsafe void ReleaseAllocatorPointerArray(NativeLayouts.AllocatorCwh* _Al, uint** _Ptr)
    {
        return;
    }

    internal static unsafe win.win_thread_t** PassThroughThreadPointerPtr(win.win_thread_t** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint** PassThroughPointerArray(uint** _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes the address _Src into the slot at _Dest and returns _Dest, so the call can be used
    /// inside a larger expression. The eight-byte store assumes 64-bit pointers.
    /// </summary>
    internal static unsafe uint*** StorePointerArrayRef(uint*** _Dest, uint** _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    /// <summary>
    /// Always returns null, whatever is passed in.
    /// </summary>
    internal static unsafe uint** NullPointerArray(uint** ignored)
    {
        return null;
    }

    /// <summary>
    /// Returns a default-valued tag. Both arguments are ignored; only the return type matters to
    /// the caller.
    /// </summary>
    internal static unsafe NativeLayouts._Scalar_ptr_iterator_tag DefaultScalarIteratorTag(uint** ignored, uint** ignoredLast)
    {
        NativeLayouts._Scalar_ptr_iterator_tag result = default(NativeLayouts._Scalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Leaves the range and the allocator untouched.
    /// </summary>
    internal static unsafe void ReleaseRangeBuffer(uint** _First, uint** _Last, NativeLayouts.RangeAllocatorCwm* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
    {
        return;
    }

    internal static unsafe void ReleaseProxyContainer(NativeLayouts.AllocatorBbs* _Al, NativeLayouts._Container_proxy* _Ptr)
    {
        return;
    }

    internal static unsafe NativeLayouts._Container_proxy* PassThroughProxyPointer(NativeLayouts._Container_proxy* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Behaves the same as CopyIntToPointer: a 4-byte copy that is skipped when _Ptr is null, while
    /// _Val must still be readable.
    /// </summary>
    internal static unsafe void CopyIntValueToPointer(NativeLayouts.AllocatorCwh* self, uint* _Ptr, uint* _Val)
    {
        if (_Ptr != null)
        {
            *(int*)_Ptr = *(int*)_Val;
        }
    }

    /// <summary>
    /// The three ChainSpAnyPointerAssignments methods have empty bodies and read neither argument.
    /// </summary>
    internal static unsafe void ChainSpAnyPointerAssignmentsA(boost.WillowBlock* ppx, synch.completion_port_t* p)
    {
    }

    internal static unsafe void ChainSpAnyPointerAssignmentsB(boost.PointerTagCwb* ppx, win.win_thread_t* p)
    {
    }

    internal static unsafe void ChainSpAnyPointerAssignmentsC(boost.PointerTagCob* ppx, wrap.invoker.CRpcConfirmResultStrategy* p)
    {
    }

    /// <summary>
    /// The three Release...Block methods ignore all their arguments and free nothing.
    /// </summary>
    internal static unsafe void ReleaseBlockPointer(NativeLayouts.AllocatorCwh* self, uint* _Ptr)
    {
        return;
    }

    internal static unsafe void ReleaseBlockPointerArray(NativeLayouts.AllocatorCwh* self, uint** _Ptr)
    {
        return;
    }

    internal static unsafe void ReleaseContainerProxyBlock(NativeLayouts.AllocatorBbs* self, NativeLayouts._Container_proxy* _Ptr)
    {
        return;
    }

    /// <summary>
    /// The three Dispose methods on this pattern return immediately without touching the object.
    /// </summary>
    internal static unsafe void DisposeCompletionPort(synch.completion_port_t* ignored)
    {
        return;
    }

    internal static unsafe void DisposeThread(win.win_thread_t* ignored)
    {
        return;
    }

    internal static unsafe void DisposeConfirmStrategy(wrap.invoker.CRpcConfirmResultStrategy* ignored)
    {
        return;
    }

    /// <summary>
    /// Resets the first byte of the blob to 0 and returns the same pointer, so it can be chained
    /// like a constructor.
    /// </summary>
    internal static unsafe boost.detail.NativeBlob120* ClearSignalFlagCwp(boost.detail.NativeBlob120* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// Hands the whole blob to axlq.
    /// </summary>
    internal static unsafe void ReleaseCwpResources(boost.detail.NativeBlob120* self)
    {
        axlq(self);
    }

    /// <summary>
    /// Performs the same axlq call as ReleaseCwpResources; the completion-port argument is not
    /// read.
    /// </summary>
    internal static unsafe void ReleaseCwpWithPort(boost.detail.NativeBlob120* self, synch.completion_port_t* ignored)
    {
        axlq(self);
    }

    /// <summary>
    /// Does the same for the 72-byte layout: the first byte is set to 0 and the pointer is
    /// returned.
    /// </summary>
    internal static unsafe boost.detail.NativeBlob72B* ClearSignalFlagCwq(boost.detail.NativeBlob72B* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// This method and ReleaseCwqWithThread both forward self to axlr. The thread argument in the
    /// second one is ignored.
    /// </summary>
    internal static unsafe void ReleaseCwqResources(boost.detail.NativeBlob72B* self)
    {
        axlr(self);
    }

    internal static unsafe void ReleaseCwqWithThread(boost.detail.NativeBlob72B* self, win.win_thread_t* ignored)
    {
        axlr(self);
    }

    /// <summary>
    /// Zeroes the first byte of the 168-byte layout and returns self.
    /// </summary>
    internal static unsafe boost.detail.NativeBlob168* ClearSignalFlagCwr(boost.detail.NativeBlob168* self)
    {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// This method and ReleaseCwrWithStrategy both call axls on self. The strategy argument in the
    /// second one is not read.
    /// </summary>
    internal static unsafe void ReleaseCwrResources(boost.detail.NativeBlob168* self)
    {
        axls(self);
    }

    internal static unsafe void ReleaseCwrWithStrategy(boost.detail.NativeBlob168* self, wrap.invoker.CRpcConfirmResultStrategy* ignored)
    {
        axls(self);
    }

    /// <summary>
    /// Runs aynj on the object first, then frees the storage only when bit 0 of flags is set. It
    /// returns the original address in both cases. With flags 0 the memory stays allocated and the
    /// caller still owns it; with flags 1 the returned address no longer refers to live memory.
    /// </summary>
    internal static unsafe void* DeleteCompletionPortScalar(synch.completion_port_t* self, uint flags)
    {
        aynj(self);
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    /// <summary>
    /// Uses the same cleanup-then-optional-free sequence as DeleteCompletionPortScalar, with apyy
    /// as the cleanup step.
    /// </summary>
    internal static unsafe void* DeleteThreadScalar(win.win_thread_t* self, uint flags)
    {
        apyy(self);
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    /// <summary>
    /// Uses the same sequence again, with axeg as the cleanup step. The delete happens only when
    /// (flags &amp; 1) is nonzero; for example, flags 3 deletes and flags 2 does not.
    /// </summary>
    internal static unsafe void* DeleteConfirmStrategyScalar(wrap.invoker.CRpcConfirmResultStrategy* self, uint flags)
    {
        axeg(self);
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    internal static unsafe void ReleaseIteratorBase(NativeLayouts._Iterator_base12* self)
    {
        return;
    }

    /// <summary>
    /// Reinterprets the storage as DateTimeSo and calls aglo with m in the second numeric position
    /// and zeros elsewhere. It returns self for chaining.
    /// </summary>
    internal static unsafe boost.posix_time.minutes* InitializeMinutes(boost.posix_time.minutes* self, int m)
    {
        aglo((boost.date_time.DateTimeSo*)((long)self), 0, m, 0, 0L);
        return self;
    }

    /// <summary>
    /// Always reports true, whatever self holds.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsMethodValid(wrap.invoker.CRpcMethodBase* self)
    {
        return true;
    }

    /// <summary>
    /// Calls the Win32 RevertToSelf on the current thread. Its result is discarded and self is not
    /// read.
    /// </summary>
    internal static unsafe void RevertImpersonation(util.CImpersonator* self)
    {
        RevertToSelf();
    }

    /// <summary>
    /// Returns the address held in the first eight bytes of the buffer object, without copying any
    /// data.
    /// </summary>
    internal static unsafe byte* GetAdnBuffer(ATL.AdnBuffer* self)
    {
        return (byte*)(*(long*)self);
    }

    /// <summary>
    /// Passes the stored address to free only when it is nonzero, so an empty buffer object is a
    /// no-op.
    /// </summary>
    internal static unsafe void FreeAdnBuffer(ATL.AdnBuffer* self)
    {
        ulong buffer = (ulong)(*(long*)self);
        if (buffer != 0L)
        {
            free(buffer);
        }
    }

    /// <summary>
    /// Ignores both arguments; no bytes are released or cleared.
    /// </summary>
    internal static unsafe void ReleaseByteRange(byte* pElements, ulong nElements)
    {
        return;
    }

    /// <summary>
    /// Uses memmove_s with nElements both as the destination capacity and as the byte count, so
    /// overlapping ranges are handled. The status returned by memmove_s is passed on to afuu.
    /// </summary>
    internal static unsafe void CopyBytesSecure(byte* pDest, byte* pSrc, ulong nElements)
    {
        afuu(memmove_s((void*)((long)pDest), nElements, (void*)((long)pSrc), nElements));
    }

    /// <summary>
    /// Forwards the method object to axmi through a plain pointer cast. This relies on the
    /// CRpcMethodBase part sitting at offset zero, because no adjustment is applied.
    /// </summary>
    internal static unsafe void ReleaseCreateFileMethod(deploy.rpc.CFcCreateFileMethod* self)
    {
        axmi((wrap.invoker.CRpcMethodBase*)self);
    }

    internal static unsafe void ReleaseWriteFileMethod(deploy.rpc.CFcWriteFileMethod* self)
    {
        axmi((wrap.invoker.CRpcMethodBase*)self);
    }

    /// <summary>
    /// Returns the raw handle value stored in the first field, without checking it.
    /// </summary>
    internal static unsafe void* GetHandleValue(ATL.CHandle* self)
    {
        return (void*)(*(long*)self);
    }

    /// <summary>
    /// Closes the stored handle once and then zeroes the field, so a second call finds 0 and does
    /// nothing. The result of CloseHandle is not checked.
    /// </summary>
    internal static unsafe void CloseHandleIfValid(ATL.CHandle* self)
    {
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0L)
        {
            CloseHandle(handle);
            *(long*)self = 0L;
        }
    }

    /// <summary>
    /// Has the same body as CloseHandleIfValid: it closes a nonzero handle and clears the field to
    /// 0.
    /// </summary>
    internal static unsafe void CloseHandleOnce(ATL.CHandle* self)
    {
        ulong handle = (ulong)(*(long*)self);
        if (handle != 0L)
        {
            CloseHandle(handle);
            *(long*)self = 0L;
        }
    }

    /// <summary>
    /// Overwrites the stored handle with h without looking at the value it replaces, then returns
    /// self.
    /// </summary>
    internal static unsafe ATL.CHandle* SetHandleValue(ATL.CHandle* self, void* h)
    {
        *(long*)self = (long)h;
        return self;
    }

    /// <summary>
    /// Passes the iterator to axqb.
    /// </summary>
    internal static unsafe void ReleaseIteratorCxc(NativeLayouts.IteratorCxc* self)
    {
        axqb(self);
    }

    /// <summary>
    /// Copies the single eight-byte position from one iterator type into the other and returns the
    /// target.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorCxd* CopyCxcToCxd(NativeLayouts.IteratorCxc* self, NativeLayouts.IteratorCxd* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Returns the element address the iterator currently holds.
    /// </summary>
    internal static unsafe ATL.PointerCwy* GetCxdPointer(NativeLayouts.IteratorCxd* self)
    {
        return (ATL.PointerCwy*)(*(long*)self);
    }

    /// <summary>
    /// Moves the position forward by 8 bytes, which is one element of pointer size. For example, a
    /// position of 40 becomes 48. No end bound is checked.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorCxd* AdvanceCxdPointer(NativeLayouts.IteratorCxd* self)
    {
        *(long*)self = *(long*)self + 8;
        return self;
    }

    /// <summary>
    /// Compares only the stored addresses, so two iterators over different containers are equal
    /// whenever they hold the same address.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCxeNotEqual(NativeLayouts.IteratorCxe* self, NativeLayouts.IteratorCxe* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal static unsafe void ReleaseCtaRange(NativeLayouts.RangeCta* self, boost.IteratorCtc* ignored, boost.IteratorCtc* ignoredLast)
    {
        return;
    }

    internal static unsafe NativeLayouts.AllocatorCxf* PassThroughCxfPointer(NativeLayouts.AllocatorCxf* self)
    {
        return self;
    }

    /// <summary>
    /// Stores _Parg as the position. _Pvector is not read, so the iterator keeps no link to its
    /// container.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorCxd* InitCxdFromPointer(NativeLayouts.IteratorCxd* self, ATL.PointerCwy* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// The Cxe getter, advance, equality and init methods mirror the Cxd ones, each working on the
    /// single eight-byte address field.
    /// </summary>
    internal static unsafe ATL.PointerCwy* GetCxePointer(NativeLayouts.IteratorCxe* self)
    {
        return (ATL.PointerCwy*)(*(long*)self);
    }

    internal static unsafe NativeLayouts.IteratorCxe* AdvanceCxePointer(NativeLayouts.IteratorCxe* self)
    {
        *(long*)self = *(long*)self + 8;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsCxeEqual(NativeLayouts.IteratorCxe* self, NativeLayouts.IteratorCxe* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Ignores self and returns target unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.AllocatorCxh* PassThroughCxhFromCxg(NativeLayouts.Cpp24Alpha* self, NativeLayouts.AllocatorCxh* target)
    {
        return target;
    }

    /// <summary>
    /// Frees _Ptr with delete. _Count is not used, so the same call releases a buffer of any
    /// length.
    /// </summary>
    internal static unsafe void DeleteCxhBuffer(NativeLayouts.AllocatorCxh* self, ATL.PointerCwy* _Ptr, ulong _Count)
    {
        delete((void*)((long)_Ptr));
    }

    /// <summary>
    /// Stores _Parg as the position and ignores _Pvector, in the same way as InitCxdFromPointer.
    /// </summary>
    internal static unsafe NativeLayouts.IteratorCxe* InitCxeFromPointer(NativeLayouts.IteratorCxe* self, ATL.PointerCwy* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void ReleaseCxePair(NativeLayouts.IteratorCxe* self, NativeLayouts.IteratorCxe* ignored)
    {
        return;
    }

    /// <summary>
    /// Releases _Ptr through delete; the count parameter has no effect.
    /// </summary>
    internal static unsafe void DeleteCxfBuffer(NativeLayouts.AllocatorCxf* self, ATL.PointerCwy* _Ptr, ulong count)
    {
        delete((void*)((long)_Ptr));
    }

    internal static unsafe NativeLayouts.AllocatorCxh* PassThroughCxhPointer(NativeLayouts.AllocatorCxh* self)
    {
        return self;
    }

    internal static unsafe boost.IteratorCtc* PassThroughIteratorCtcValue(boost.IteratorCtc* _Val)
    {
        return _Val;
    }

    internal static unsafe boost.IteratorCtc* PassThroughIteratorCtcArg(boost.IteratorCtc* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds a default nonscalar tag and forwards the range, destination and allocator to axrs
    /// with 0L as the extra argument. CopyCtcRangeChecked makes exactly the same call.
    /// </summary>
    internal static unsafe boost.IteratorCtc* CopyCtcRange(boost.IteratorCtc* _First, boost.IteratorCtc* _Last, boost.IteratorCtc* _Dest, NativeLayouts.AllocatorCts* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return axrs(_First, _Last, _Dest, _Al, 0L, tag);
    }

    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag DefaultNonscalarIteratorTag(ATL.PointerCwy* ignored, ATL.PointerCwy* ignoredLast)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag result = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return result;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCtb(boost.detail.sp_any_pointer* self, boost.PointerTagCtb* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerMountedSpec(boost.detail.sp_any_pointer* self, vdmount.CMountedDevicesSpec* ignored)
    {
        return self;
    }

    internal static unsafe boost.IteratorCtc* CopyCtcRangeChecked(boost.IteratorCtc* _First, boost.IteratorCtc* _Last, boost.IteratorCtc* _Dest, NativeLayouts.AllocatorCts* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return axrs(_First, _Last, _Dest, _Al, 0L, tag);
    }

    /// <summary>
    /// The NullLookup and NullTypeInfoLookup methods always return null and ignore every argument.
    /// </summary>
    internal static unsafe void* NullTypeInfoLookupA(boost.detail.TypeLookupCxl* self, type_info* ignored)
    {
        return null;
    }

    internal static unsafe void* NullLookupA(boost.detail.TypeLookupCxl* self)
    {
        return null;
    }

    /// <summary>
    /// A null pointer is skipped. Otherwise awsd runs on the object before delete, because the
    /// cleanup has to read the object while its memory is still valid.
    /// </summary>
    internal static unsafe void DisposeMountedDevicesSpec(vdmount.CMountedDevicesSpec* x)
    {
        if (x != null)
        {
            awsd((NativeLayouts.RangeCta*)((long)x));
            delete((void*)((long)x));
        }
    }

    internal static unsafe boost.IteratorCtc* NullCtcPointer(boost.IteratorCtc* ignored)
    {
        return null;
    }

    /// <summary>
    /// Follows the cleanup-then-conditional-free pattern: awsd always runs, delete runs only when
    /// bit 0 of flags is set, and the original address is returned.
    /// </summary>
    internal static unsafe void* DeleteMountedDevicesSpecScalar(vdmount.CMountedDevicesSpec* self, uint flags)
    {
        awsd((NativeLayouts.RangeCta*)((long)self));
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    /// <summary>
    /// Runs only the awsd cleanup and leaves the memory allocated.
    /// </summary>
    internal static unsafe void ReleaseMountedDevicesSpec(vdmount.CMountedDevicesSpec* self)
    {
        awsd((NativeLayouts.RangeCta*)((long)self));
    }

    /// <summary>
    /// Always returns false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsConnectionTestDisabled(wrap.invoker.CInvokerTestConnectionMethod* self)
    {
        return false;
    }

    /// <summary>
    /// Both the char** and byte** accessors come from the same aynh call, reinterpreted to
    /// different pointer types. GetScopedBufCharPointer uses ayng instead.
    /// </summary>
    internal static unsafe char** GetScopedBufCharPtrPtr(win.rpc.CRpcScopedBuf* self)
    {
        return (char**)((long)aynh(self));
    }

    internal static unsafe char* GetScopedBufCharPointer(win.rpc.CRpcScopedBuf* self)
    {
        return (char*)((long)ayng(self));
    }

    internal static unsafe byte** GetScopedBufBytePtrPtr(win.rpc.CRpcScopedBuf* self)
    {
        return (byte**)((long)aynh(self));
    }

    /// <summary>
    /// True only when the first eight bytes of the holder are zero.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPointerNull(boost.PointerHolder* self)
    {
        return *(long*)self == 0L;
    }

    internal static void NoOpHookC()
    {
        return;
    }

    internal static void NoOpHookD()
    {
        return;
    }

    /// <summary>
    /// Stores the enumeration handle in the first field and returns self. Any value already stored
    /// there is overwritten.
    /// </summary>
    internal static unsafe util.CWNetEnumHandle* SetEnumHandle(util.CWNetEnumHandle* self, void* hEnumHandle)
    {
        *(long*)self = (long)hEnumHandle;
        return self;
    }

    /// <summary>
    /// Calls WNetCloseEnum only for a nonzero handle and then zeroes the field, so repeated calls
    /// close at most once. The status returned by WNetCloseEnum is ignored.
    /// </summary>
    internal static unsafe void CloseEnumHandle(util.CWNetEnumHandle* self)
    {
        ulong handle = (ulong)(*(long*)self);
        if (0L != handle)
        {
            WNetCloseEnum(handle);
            *(long*)self = 0L;
        }
    }

    /// <summary>
    /// Cleans up through axmi on the shared CRpcMethodBase view, in the same way as the create and
    /// write file method releases.
    /// </summary>
    internal static unsafe void ReleaseCloseFileMethod(deploy.rpc.CFcCloseFileMethod* self)
    {
        axmi((wrap.invoker.CRpcMethodBase*)self);
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCtc(boost.detail.sp_any_pointer* self, boost.IteratorCtc* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerMountedDevice(boost.detail.sp_any_pointer* self, vdmount.CMountedDevice* ignored)
    {
        return self;
    }

    internal static unsafe void* NullTypeInfoLookupB(boost.detail.TypeLookupCxn* self, type_info* ignored)
    {
        return null;
    }

    internal static unsafe void* NullLookupB(boost.detail.TypeLookupCxn* self)
    {
        return null;
    }

    /// <summary>
    /// The enumerate and refresh method releases both call axmi, relying on the base part being at
    /// offset zero.
    /// </summary>
    internal static unsafe void ReleaseEnumClusterVolumesMethod(CHvClsEnumClusterVolumesMethod* self)
    {
        axmi((wrap.invoker.CRpcMethodBase*)self);
    }

    internal static unsafe void ReleaseRefreshVmConfigMethod(CHvClsRefreshVmConfigMethod* self)
    {
        axmi((wrap.invoker.CRpcMethodBase*)self);
    }

    /// <summary>
    /// Swaps the two stored pointers through a temporary. For example, if _Left holds A and _Right
    /// holds B, afterwards _Left holds B and _Right holds A. Passing the same slot twice leaves it
    /// unchanged.
    /// </summary>
    internal static unsafe void SwapEnumClusterVolumes(veeampcl.impl.CEnumClusterVolumes** _Left, veeampcl.impl.CEnumClusterVolumes** _Right)
    {
        veeampcl.impl.CEnumClusterVolumes* left = (veeampcl.impl.CEnumClusterVolumes*)((long)(*(long*)_Left));
        *(long*)_Left = (long)(*(long*)_Right);
        *(long*)_Right = (long)left;
    }

    internal static unsafe veeampcl.impl.CEnumClusterVolumes** PassThroughEnumClusterVolumesPtr(veeampcl.impl.CEnumClusterVolumes** _Arg)
    {
        return _Arg;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCxp(boost.detail.sp_any_pointer* self, boost.PointerTagCxp* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerEnumVolumes(boost.detail.sp_any_pointer* self, veeampcl.impl.CEnumClusterVolumes* ignored)
    {
        return self;
    }

    internal static unsafe void* NullTypeInfoLookupC(boost.detail.RawBlock24N* self, type_info* ignored)
    {
        return null;
    }

    internal static unsafe void* NullLookupC(boost.detail.RawBlock24N* self)
    {
        return null;
    }

    /// <summary>
    /// Skips null. Otherwise it runs axwg on the object's container view and then frees the storage
    /// with delete, in that order.
    /// </summary>
    internal static unsafe void DisposeEnumClusterVolumes(veeampcl.impl.CEnumClusterVolumes* x)
    {
        if (x != null)
        {
            axwg((NativeLayouts.ContainerCxr*)((long)x));
            delete((void*)((long)x));
        }
    }

    /// <summary>
    /// Always calls axwg first, then deletes only when (flags &amp; 1) is nonzero, and returns self
    /// either way.
    /// </summary>
    internal static unsafe void* DeleteEnumClusterVolumesScalar(veeampcl.impl.CEnumClusterVolumes* self, uint flags)
    {
        axwg((NativeLayouts.ContainerCxr*)((long)self));
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    internal static unsafe void ReleaseEnumClusterVolumes(veeampcl.impl.CEnumClusterVolumes* self)
    {
        axwg((NativeLayouts.ContainerCxr*)((long)self));
    }

    internal static unsafe void ReleaseContainerCxr(NativeLayouts.ContainerCxr* self)
    {
        axwg(self);
    }

    /// <summary>
    /// Returns target and never reads self.
    /// </summary>
    internal static unsafe NativeLayouts.AllocatorCxu* PassThroughCxuFromCxt(NativeLayouts.cxt* self, NativeLayouts.AllocatorCxu* target)
    {
        return target;
    }

    /// <summary>
    /// Both DeleteCxsBuffer methods free _Ptr with delete and ignore the count and the allocator.
    /// </summary>
    internal static unsafe void DeleteCxsBufferFromCxu(NativeLayouts.AllocatorCxu* self, boost.YarrowBlock* _Ptr, ulong _Count)
    {
        delete((void*)((long)_Ptr));
    }

    internal static unsafe void DeleteCxsBufferFromCxx(NativeLayouts.AllocatorCxx* self, boost.YarrowBlock* _Ptr, ulong count)
    {
        delete((void*)((long)_Ptr));
    }

    internal static unsafe NativeLayouts.AllocatorCxu* PassThroughCxuPointer(NativeLayouts.AllocatorCxu* self)
    {
        return self;
    }

    internal static unsafe NativeLayouts.AllocatorCxx* PassThroughCxxPointer(NativeLayouts.AllocatorCxx* self)
    {
        return self;
    }

    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag DefaultNonscalarIteratorTagCxs(boost.YarrowBlock* ignored, boost.YarrowBlock* ignoredLast)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag result = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Passes the address of axyf to _atexit_m as a managed function pointer.
    /// </summary>
    internal static unsafe void RegisterExitCallback()
    {
        _atexit_m((delegate*<void>)&axyf);
    }

    /// <summary>
    /// Calls agdn before setting faa. If agdn throws, faa stays false.
    /// </summary>
    internal static unsafe void MarkFaaInitialized()
    {
        agdn();
        faa = true;
    }

    /// <summary>
    /// Each of the three Init methods stores the result of a single call into its field: adxk and
    /// adxy come from ayxt, and adxo comes from ayxu.
    /// </summary>
    internal static unsafe void InitAdxk()
    {
        adxk = ayxt();
    }

    internal static unsafe void InitAdxy()
    {
        adxy = ayxt();
    }

    internal static unsafe void InitAdxo()
    {
        adxo = ayxu();
    }

    /// <summary>
    /// Fetches the manager from agdn and passes it to axzc, with self viewed as StringCyp. It
    /// returns self for chaining.
    /// </summary>
    internal static unsafe ATL.StringCyo* InitStringManagerCyo(ATL.StringCyo* self)
    {
        ATL.IAtlStringMgr* manager = (ATL.IAtlStringMgr*)((long)agdn());
        axzc((ATL.StringCyp*)((long)self), (ATL.IAtlStringMgr*)((long)manager));
        return self;
    }

    internal static unsafe void ReleaseStringCyo(ATL.StringCyo* self)
    {
        axzd((ATL.StringCyp*)((long)self));
    }

    /// <summary>
    /// Calls axze with both strings viewed as StringCyp and returns self, so assignments can be
    /// chained.
    /// </summary>
    internal static unsafe ATL.StringCyo* AssignStringCyo(ATL.StringCyo* self, ATL.StringCyo* strSrc)
    {
        axze((ATL.StringCyp*)((long)self), (ATL.StringCyp*)((long)strSrc));
        return self;
    }

    internal static unsafe char* GetStringBuffer(ATL.StringCyp* self, int nMinBufferLength)
    {
        return axzi(self, nMinBufferLength);
    }

    /// <summary>
    /// The first field holds the character pointer, and the string header sits directly in front of
    /// it. Subtracting 24 bytes reaches that header; for example, characters at 1000 give a header
    /// at 976.
    /// </summary>
    internal static unsafe ATL.CStringData* GetStringDataHeader(ATL.StringCyp* self)
    {
        return (ATL.CStringData*)(*(long*)self - 24);
    }

    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return (ATL.IAtlStringMgr*)((long)agdn());
    }

    internal static unsafe char* GetStringCharPointer(ATL.StringCyp* self)
    {
        return (char*)(*(long*)self);
    }

    /// <summary>
    /// Both lengths are counted in two-byte chars and converted to bytes for memcpy_s. For example,
    /// nDestLen 10 and nChars 4 give a 20-byte destination and an 8-byte copy. The status from
    /// memcpy_s is discarded.
    /// </summary>
    internal static unsafe void CopyCharsSecure(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memcpy_s((void*)((long)pchDest), nDestLen * 2, (void*)((long)pchSrc), ((ulong)nChars) * 2);
    }

    /// <summary>
    /// Uses the same char-to-byte conversion as CopyCharsSecure, but goes through memmove_s so
    /// source and destination may overlap.
    /// </summary>
    internal static unsafe void MoveCharsSecure(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
    {
        memmove_s((void*)((long)pchDest), nDestLen * 2, (void*)((long)pchSrc), ((ulong)nChars) * 2);
    }

    /// <summary>
    /// Passes one fixed error code to afut; there are no parameters, so every call reports the same
    /// value.
    /// </summary>
    internal static void ThrowInvalidArgument()
    {
        afut(-2147024882);
    }

    /// <summary>
    /// Each PassThroughCategory method returns self unchanged; the category name is never read.
    /// </summary>
    internal static unsafe ATL.CategoryAbg* PassThroughCategoryAbg(ATL.CategoryAbg* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbi* PassThroughCategoryAbi(ATL.CategoryAbi* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbk* PassThroughCategoryAbk(ATL.CategoryAbk* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbm* PassThroughCategoryAbm(ATL.CategoryAbm* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbo* PassThroughCategoryAbo(ATL.CategoryAbo* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbq* PassThroughCategoryAbq(ATL.CategoryAbq* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbs* PassThroughCategoryAbs(ATL.CategoryAbs* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbu* PassThroughCategoryAbu(ATL.CategoryAbu* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAbw* PassThroughCategoryAbw(ATL.CategoryAbw* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAby* PassThroughCategoryAby(ATL.CategoryAby* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAca* PassThroughCategoryAca(ATL.CategoryAca* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcc* PassThroughCategoryAcc(ATL.CategoryAcc* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAce* PassThroughCategoryAce(ATL.CategoryAce* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcg* PassThroughCategoryAcg(ATL.CategoryAcg* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAci* PassThroughCategoryAci(ATL.CategoryAci* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAck* PassThroughCategoryAck(ATL.CategoryAck* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcm* PassThroughCategoryAcm(ATL.CategoryAcm* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAco* PassThroughCategoryAco(ATL.CategoryAco* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcr* PassThroughCategoryAcr(ATL.CategoryAcr* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAct* PassThroughCategoryAct(ATL.CategoryAct* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcv* PassThroughCategoryAcv(ATL.CategoryAcv* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcx* PassThroughCategoryAcx(ATL.CategoryAcx* self, char* pszCategoryName)
    {
        return self;
    }

    internal static unsafe ATL.CategoryAcz* PassThroughCategoryAcz(ATL.CategoryAcz* self, char* pszCategoryName)
    {
        return self;
    }

    /// <summary>
    /// Stores the pInfo address in the holder's first field and returns the holder.
    /// </summary>
    internal static unsafe veeampcl.impl.CCylenoClusterVolumesInfoHolder* SetClusterVolumesInfo(veeampcl.impl.CCylenoClusterVolumesInfoHolder* self, MidlInterfaceStub* pInfo)
    {
        *(long*)self = (long)pInfo;
        return self;
    }

    /// <summary>
    /// Computes the element address as the base pointer plus _Pos * 16. For example, _Pos 3 gives
    /// base + 48. No bounds check is made against the container's length.
    /// </summary>
    internal static unsafe boost.YarrowBlock* GetCxrElementAt(NativeLayouts.ContainerCxr* self, ulong _Pos)
    {
        return (boost.YarrowBlock*)((long)(_Pos * 16) + *(long*)self);
    }

    internal static unsafe void ReleaseCxrRange(NativeLayouts.ContainerCxr* self, boost.YarrowBlock* ignored, boost.YarrowBlock* ignoredLast)
    {
        return;
    }

    /// <summary>
    /// Returns the largest ulong divided by 16, which matches the allocation bound below so that a
    /// maximal count times 16 still fits in 64 bits.
    /// </summary>
    internal static unsafe ulong GetCxrMaxSize(NativeLayouts.ContainerCxr* self)
    {
        return 1152921504606846975L;
    }

    /// <summary>
    /// Follows the same allocate-or-null logic as AllocateProxyBuffer, with 16-byte elements. self
    /// is not read.
    /// </summary>
    internal static unsafe boost.YarrowBlock* AllocateCxsBuffer(NativeLayouts.AllocatorCxu* self, ulong _Count)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (1152921504606846975 < _Count)
            {
                aywy();
                return null;
            }
            memory = (@new(_Count * 16));
            if (memory == null)
            {
                aywy();
                return null;
            }
        }
        return (boost.YarrowBlock*)memory;
    }

    internal static unsafe ulong GetCxuMaxSize(NativeLayouts.AllocatorCxu* self)
    {
        return 1152921504606846975L;
    }

    /// <summary>
    /// Has the same body as AllocateCxsBuffer. A count of 0 returns null without calling aywy, and
    /// anything above the bound calls aywy and returns null.
    /// </summary>
    internal static unsafe boost.YarrowBlock* AllocateCxsBufferFromCxx(NativeLayouts.AllocatorCxx* self, ulong _Count)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (1152921504606846975 < _Count)
            {
                aywy();
                return null;
            }
            memory = (@new(_Count * 16));
            if (memory == null)
            {
                aywy();
                return null;
            }
        }
        return (boost.YarrowBlock*)memory;
    }

    internal static unsafe ulong GetCxxMaxSize(NativeLayouts.AllocatorCxx* _Al)
    {
        return 1152921504606846975L;
    }

    /// <summary>
    /// Reports the same limit as the other max-size accessors, independent of the allocator passed
    /// in.
    /// </summary>
    internal static unsafe ulong GetCxxAllocatorMaxSize(NativeLayouts.AllocatorCxx* self)
    {
        return 1152921504606846975L;
    }

    internal static unsafe boost.YarrowBlock* PassThroughCxsPointer(boost.YarrowBlock* _Val)
    {
        return _Val;
    }

    internal static unsafe boost.YarrowBlock* PassThroughCxsArg(boost.YarrowBlock* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates 16-byte elements; the typeHint argument only selects the result type.
    /// </summary>
    internal static unsafe boost.YarrowBlock* AllocateCxsArray(ulong _Count, boost.YarrowBlock* typeHint)
    {
        void* memory = null;
        if (_Count != 0)
        {
            if (1152921504606846975 < _Count)
            {
                aywy();
                return null;
            }
            memory = (@new(_Count * 16));
            if (memory == null)
            {
                aywy();
                return null;
            }
        }
        return (boost.YarrowBlock*)memory;
    }

    /// <summary>
    /// Forwards to ayds with a default nonscalar tag and 0L. CopyCxsRangeChecked issues the
    /// identical call.
    /// </summary>
    internal static unsafe boost.YarrowBlock* CopyCxsRange(boost.YarrowBlock* _First, boost.YarrowBlock* _Last, boost.YarrowBlock* _Dest, NativeLayouts.AllocatorCxu* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return ayds(_First, _Last, _Dest, _Al, 0L, tag);
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerCxs(boost.detail.sp_any_pointer* self, boost.YarrowBlock* ignored)
    {
        return self;
    }

    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerVolumeInfo(boost.detail.sp_any_pointer* self, veeampcl.impl.CClusterVolumeInformation* ignored)
    {
        return self;
    }

    internal static unsafe boost.YarrowBlock* PassThroughCxsSource(boost.YarrowBlock* _Src)
    {
        return _Src;
    }

    internal static unsafe boost.YarrowBlock* CopyCxsRangeChecked(boost.YarrowBlock* _First, boost.YarrowBlock* _Last, boost.YarrowBlock* _Dest, NativeLayouts.AllocatorCxu* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return ayds(_First, _Last, _Dest, _Al, 0L, tag);
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest.
    /// </summary>
    internal static unsafe boost.YarrowBlock** StoreCxsPointer(boost.YarrowBlock** _Dest, boost.YarrowBlock* _Src)
    {
        *(long*)_Dest = (long)_Src;
        return _Dest;
    }

    internal static unsafe void* NullTypeInfoLookupD(boost.detail.RawBlock24M* self, type_info* ignored)
    {
        return null;
    }

    internal static unsafe void* NullLookupD(boost.detail.RawBlock24M* self)
    {
        return null;
    }

    /// <summary>
    /// Ignores null. Otherwise it calls afhz with true and 0L on the object's container view before
    /// freeing the object with delete.
    /// </summary>
    internal static unsafe void DisposeClusterVolumeInformation(veeampcl.impl.CClusterVolumeInformation* x)
    {
        if (x != null)
        {
            afhz((NativeLayouts.ContainerHk*)((long)x), true, 0L);
            delete((void*)((long)x));
        }
    }

    internal static unsafe boost.YarrowBlock* NullCxsPointer(boost.YarrowBlock* ignored)
    {
        return null;
    }

    /// <summary>
    /// Always calls afhz(true, 0L), frees the object only when bit 0 of flags is set, and returns
    /// the original address.
    /// </summary>
    internal static unsafe void* DeleteClusterVolumeInformationScalar(veeampcl.impl.CClusterVolumeInformation* self, uint flags)
    {
        afhz((NativeLayouts.ContainerHk*)((long)self), true, 0L);
        if ((flags & 1) != 0)
        {
            delete((void*)((long)self));
        }
        return ((void*)((long)self));
    }

    /// <summary>
    /// Performs only the afhz cleanup and leaves the storage allocated.
    /// </summary>
    internal static unsafe void ReleaseClusterVolumeInformation(veeampcl.impl.CClusterVolumeInformation* self)
    {
        afhz((NativeLayouts.ContainerHk*)((long)self), true, 0L);
    }

    /// <summary>
    /// False only when the field holds 4294967295; any other value, including 0 and 1, gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllMainReasonValid()
    {
        return __native_dllmain_reason != 4294967295;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllProcessAttach()
    {
        return __native_dllmain_reason == 1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllProcessDetach()
    {
        return __native_dllmain_reason == 0;
    }

    /// <summary>
    /// True for every value other than 1 and 0, which includes 4294967295. For any field value,
    /// exactly one of IsDllProcessAttach, IsDllProcessDetach and this method is true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDllReasonOtherOrUnset()
    {
        return (__native_dllmain_reason == 4294967295) || ((__native_dllmain_reason != 1) && (__native_dllmain_reason != 0));
    }

    /// <summary>
    /// Never returns. It always throws with the fixed message, carrying both exceptions it was
    /// given.
    /// </summary>
    internal static void ThrowModuleLoadHandlerException(System.Exception innerException, System.Exception nestedException)
    {
        throw new j.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>
    /// Both ThrowModuleLoadException overloads always throw. The second one also attaches
    /// innerException.
    /// </summary>
    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new j.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, System.Exception innerException)
    {
        throw new j.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the _ModuleUninitializer instance held by j.ModuleUninitializer.
    /// </summary>
    internal static void RegisterUninitializer(System.EventHandler handler)
    {
        j.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Does not read cookie and always returns 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        System.GC.KeepAlive(2147483647);
        return 0;
    }

    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsStartupPending()
    {
        // True when ayeh() holds and aegt is false, or when ayei() holds, aegw is false and
        // __native_startup_state is 0. ayei is called only if the first clause is false.
        return (((ayeh() && !aegt) || (ayei() && ((!aegw) && (((int)__native_startup_state) == 0)))) != false);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool GetStartupFlag()
    {
        return aegv;
    }

    /// <summary>
    /// The Reset methods return their fields to their starting values: the counter and phase to 0,
    /// the gate to false, and the progress states to Uninitialized.
    /// </summary>
    internal static void ResetStartupCounter()
    {
        aegr = 0;
    }

    internal static void ResetStartupPhase()
    {
        aegp = 0;
    }

    internal static void ResetStartupGate()
    {
        aegg = false;
    }

    internal static void ResetProgressE()
    {
        aege = j.Progress.State.Uninitialized;
    }

    internal static void ResetProgressM()
    {
        aegm = j.Progress.State.Uninitialized;
    }

    internal static void ResetProgressU()
    {
        aegu = j.Progress.State.Uninitialized;
    }

    internal static void ResetProgressJ()
    {
        aegj = j.Progress.State.Uninitialized;
    }

    /// <summary>
    /// Reports the default-appdomain failure message through ayfk first and only then calls ayel.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void FailLoadDefaultAppDomain(j.LanguageSupport* self)
    {
        ayfk((ModuleContext*)((long)self), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ayel();
    }

    /// <summary>
    /// Reports the unload-registration failure message through ayfk, then registers ayfd as an
    /// uninitializer handler.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FailLoadUnloadRegistration(j.LanguageSupport* self)
    {
        ayfk((ModuleContext*)((long)self), "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializer(new System.EventHandler(ayfd));
    }

    /// <summary>
    /// Calls _app_exit_callback with no arguments.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }
}
