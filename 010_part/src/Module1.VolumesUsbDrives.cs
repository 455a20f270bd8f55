internal partial class Module1
{
    /// <summary>
    /// Builds an iterator over the string held in text, starting at the position GetStringFirst
    /// reports. It writes into the caller-supplied iterator storage and returns that same pointer,
    /// so the caller owns the memory.
    /// </summary>
    internal static unsafe std.ListIterator* CreateListIterator(std.Block24K* text, std.ListIterator* iterator)
    {
        InitListIterator(iterator, (std.NativeStringBlock*)*(long*)GetStringFirst((std.StringContainer*)text), (std._Container_base0*)ForwardContainerCore(GetStringProxy((std.StringContainer*)text)));
        std.ListIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Builds a vector-style iterator from the string's data pointer and the const proxy. The
    /// result is written into the caller's iterator storage, and the same pointer comes back for
    /// chaining.
    /// </summary>
    internal static unsafe std.VectorIterator* CreateVectorIterator(std.Block24K* text, std.VectorIterator* iterator)
    {
        InitVectorIterator(iterator, (std.NativeStringBlock*)*(long*)GetStringData((std.StringContainer*)text), (std._Container_base0*)ForwardContainerCoreRef(GetStringProxyConst((std.StringContainer*)text)));
        std.VectorIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Differs from CreateListIterator only in its start position: it reads the pointer from
    /// GetStringLast instead of GetStringFirst. The same container proxy is adopted.
    /// </summary>
    internal static unsafe std.ListIterator* CreateListCursor(std.Block24K* text, std.ListIterator* iterator)
    {
        InitListIterator(iterator, (std.NativeStringBlock*)*(long*)GetStringLast((std.StringContainer*)text), (std._Container_base0*)ForwardContainerCore(GetStringProxy((std.StringContainer*)text)));
        std.ListIterator* result = iterator;
        return result;
    }

    internal static unsafe std.ElementAllocator* GetContainerBase(std.ContainerRoot* self)
    {
        std.ElementAllocator* result = CastToContainerBase((std.ContainerBase*)self);
        return result;
    }

    /// <summary>
    /// Does nothing with the extent range. Callers can invoke it over any range, including an empty
    /// one, without effect.
    /// </summary>
    internal static unsafe void DestroyExtentRangeNoOp(std.NodeList* self, _DISK_EXTENT* first, _DISK_EXTENT* last)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasListElements(std.NodeList* self)
    {
        int flag;
        if (*(long*)GetListFirstValue((std.NodeListBase*)self) != *(long*)GetListLastValue((std.NodeListBase*)self))
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Does nothing with the range. Calling it on an empty or null range has no effect.
    /// </summary>
    internal static unsafe void DestroyElementRangeNoOp(std.Block24I* self, Element* first, Element* last)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasVectorElements(std.Block24I* self)
    {
        int flag;
        if (*(long*)GetEndOfStoragePointer((std.ContainerRoot*)self) != *(long*)GetLastPointer((std.ContainerRoot*)self))
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Does nothing with the volume range, whatever bounds it is given.
    /// </summary>
    internal static unsafe void DestroyVolumeRangeNoOp(std.VolumeVector* self, diskmgmt.CVolume* first, diskmgmt.CVolume* last)
    {
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasVolumes(std.VolumeVector* self)
    {
        int flag;
        if (*(long*)GetVolumeEndOfStorage((std.VolumeVectorBase*)self) != *(long*)GetVolumeLast((std.VolumeVectorBase*)self))
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(std.VectorIterator* self, std.VectorIterator* _Right)
    {
        CheckIteratorsCompatible(self, _Right);
        int flag;
        if (*(long*)self == *(long*)_Right)
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position in its first eight bytes, then records the owning
    /// container through AdoptContainer. Every iterator comparison in this file reads that same
    /// first field.
    /// </summary>
    internal static unsafe std.VectorIterator* InitVectorIterator(std.VectorIterator* self, std.NativeStringBlock* _Parg, std._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        AdoptContainer((std._Iterator_base0*)self, (void*)_Pvector);
        return self;
    }

    /// <summary>
    /// List iterators share the vector iterator's layout here, so initialization is delegated and
    /// the same position and container fields are set.
    /// </summary>
    internal static unsafe std.ListIterator* InitListIterator(std.ListIterator* self, std.NativeStringBlock* _Parg, std._Container_base0* _Pvector)
    {
        InitVectorIterator((std.VectorIterator*)self, _Parg, _Pvector);
        return self;
    }

    internal static unsafe std.ElementAllocator* CastToContainerBase(std.ContainerBase* self)
    {
        std.ElementAllocator* result = (std.ElementAllocator*)self;
        return result;
    }

    internal static unsafe std.ElementContainerData* GetBaseIterator(std.ContainerRoot* self)
    {
        std.ElementContainerData* result = CastToIteratorBase((std.ContainerBase*)self);
        return result;
    }

    internal static unsafe void CheckIteratorsCompatible(std.VectorIterator* self, std.VectorIterator* _Right)
    {
    }

    internal static unsafe std.ElementContainerData* CastToIteratorBase(std.ContainerBase* self)
    {
        std.ElementContainerData* result = (std.ElementContainerData*)self;
        return result;
    }

    internal static unsafe std.ElementContainerData* GetRawBase(std.ContainerRoot* self)
    {
        std.ElementContainerData* result = CastRawBase((std.ContainerBase*)self);
        return result;
    }

    internal static unsafe std.ElementContainerData* CastRawBase(std.ContainerBase* self)
    {
        std.ElementContainerData* result = (std.ElementContainerData*)self;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreTextsEqual(std.NativeStringBlock* Input, std.NativeStringBlock* Test)
    {
        bool result;
        boost.algorithm.is_equal comparer;
        result = EqualsWithPredicate(Input, Test, comparer);
        return result;
    }

    /// <summary>
    /// Returns the pointer unchanged. The other Forward* helpers in this file follow the same
    /// pass-through pattern for their own types.
    /// </summary>
    internal static unsafe _DISK_EXTENT* ForwardExtentPointer(_DISK_EXTENT* _Arg)
    {
        _DISK_EXTENT* result = _Arg;
        return result;
    }

    internal static unsafe _DISK_EXTENT* ForwardExtentPtr(_DISK_EXTENT* _Ptr)
    {
        _DISK_EXTENT* result = _Ptr;
        return result;
    }

    internal static unsafe Element* ForwardElementPointer(Element* _Arg)
    {
        Element* result = _Arg;
        return result;
    }

    internal static unsafe Element* ForwardElementRef(Element* _Arg)
    {
        Element* result = _Arg;
        return result;
    }

    internal static unsafe Element* ForwardElementPtr(Element* _Ptr)
    {
        Element* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Calls the two-argument new with size 24 to get the slot at _Ptr, then copy-constructs from
    /// source into it. _Ptr must point to at least 24 bytes of storage that hold no live element,
    /// or the old value is overwritten without being destroyed.
    /// </summary>
    internal static unsafe void ConstructElementInPlace(std.ElementAllocator* allocator, Element* _Ptr, Element* source)
    {
        CopyConstructElement((Element*)@new(24ul, (void*)_Ptr), ForwardElementRef(source));
    }

    internal static unsafe diskmgmt.CVolume* ForwardVolumePointer(diskmgmt.CVolume* _Arg)
    {
        diskmgmt.CVolume* result = _Arg;
        return result;
    }

    internal static unsafe diskmgmt.CVolume* ForwardVolumeRef(diskmgmt.CVolume* _Arg)
    {
        diskmgmt.CVolume* result = _Arg;
        return result;
    }

    /// <summary>
    /// Does the same as ConstructElementInPlace but for 496-byte volume objects, copying from
    /// source. ConstructVolumeInPlaceAlt is the variant that moves instead of copying.
    /// </summary>
    internal static unsafe void ConstructVolumeInPlace(std.VolumeAllocator* allocator, diskmgmt.CVolume* _Ptr, diskmgmt.CVolume* source)
    {
        CopyConstructVolume((diskmgmt.CVolume*)@new(496ul, (void*)_Ptr), ForwardVolumeRef(source));
    }

    internal static unsafe std.ContainerCore* ForwardContainerCore(std.ContainerCore* _Val)
    {
        std.ContainerCore* result = _Val;
        return result;
    }

    internal static unsafe std.ContainerCore* ForwardContainerCoreRef(std.ContainerCore* _Val)
    {
        std.ContainerCore* result = _Val;
        return result;
    }

    /// <summary>
    /// Reinterprets the container's base as a pointer to its first Element pointer. The begin
    /// pointer is therefore the container's leading field.
    /// </summary>
    internal static unsafe Element** GetBaseIteratorPointer(std.ContainerRoot* self)
    {
        Element** result = (Element**)GetBaseIterator(self);
        return result;
    }

    /// <summary>
    /// Copy-constructs the extents in [_First, _Last) into uninitialized storage at _Dest, using
    /// the list's extent allocator. It returns whatever UninitializedCopyExtents reports, which
    /// callers use as the end of the new range.
    /// </summary>
    internal static unsafe _DISK_EXTENT* CopyExtentRange(std.NodeList* self, _DISK_EXTENT* _First, _DISK_EXTENT* _Last, _DISK_EXTENT* _Dest)
    {
        _DISK_EXTENT* result = UninitializedCopyExtents(_First, _Last, _Dest, GetExtentAllocator((std.NodeListBase*)self));
        return result;
    }

    internal static unsafe std.NodeList* ClearExtentList(std.NodeList* self)
    {
        // Resets the list to the empty state through ResetLinkedList and returns the same pointer
        // so the call can be chained.
        ResetLinkedList((std.NodeListBase*)self);
        return self;
    }

    internal static unsafe ulong ComputeGrowCapacity(std.Block24I* self, ulong _Newsize)
    {
        ulong result;
        // GetElementCountAlt measures from begin to end-of-storage, so this value is capacity, not
        // the element count.
        ulong oldCapacity = GetElementCountAlt(self);
        // Guards against overflow. If adding half again would pass the maximum size, no geometric
        // growth is attempted and exactly _Newsize is returned.
        if (oldCapacity > GetVectorMaxSize(self) - oldCapacity / 2ul)
            result = _Newsize;
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
                result = _Newsize;
            else
                result = geometric;
        }

        return result;
    }

    /// <summary>
    /// Destroys every element in [_First, _Last) through the container's allocator. The storage
    /// itself stays allocated.
    /// </summary>
    internal static unsafe void DestroyElementRange(std.Block24I* self, Element* _First, Element* _Last)
    {
        DestroyElements(_First, _Last, GetContainerBase((std.ContainerRoot*)self));
    }

    /// <summary>
    /// Copy-constructs [_First, _Last) into raw storage at _Dest and returns the end of the copied
    /// range.
    /// </summary>
    internal static unsafe Element* CopyElementRange(std.Block24I* self, Element* _First, Element* _Last, Element* _Dest)
    {
        Element* result = UninitializedCopyElements(_First, _Last, _Dest, GetContainerBase((std.ContainerRoot*)self));
        return result;
    }

    internal static unsafe ulong GetElementCount(std.Block24I* self)
    {
        // The byte distance from begin to last, divided by the 24-byte element size, gives the
        // element count. For example, pointers 72 bytes apart give 3. Pointers at the same address
        // give 0.
        ulong result = (ulong)((*(long*)GetLastPointer((std.ContainerRoot*)self) - *(long*)GetBeginPointerRef((std.ContainerRoot*)self)) / 24L);
        return result;
    }

    internal static unsafe Element* AllocateElements(std.ElementAllocator* self, ulong _Count)
    {
        // ComputeElementBytes turns _Count into a byte size before the raw allocation. The
        // returned memory holds no constructed elements yet.
        Element* result = (Element*)AllocateBytes(ComputeElementBytes(_Count));
        return result;
    }

    internal static unsafe void DeallocateElements(std.ElementAllocator* self, Element* _Ptr, ulong _Count)
    {
        // The byte size here is _Count times 24. It must match the count used in AllocateElements
        // for the same block.
        DeallocateBytes((void*)_Ptr, _Count * 24ul);
    }

    internal static unsafe ulong ComputeGrowCapacityVolumes(std.VolumeVector* self, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = GetVolumeCapacity(self);
        if (oldCapacity > GetVolumeMaxSize(self) - oldCapacity / 2ul)
            result = _Newsize;
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
                result = _Newsize;
            else
                result = geometric;
        }

        return result;
    }

    /// <summary>
    /// Copy-constructs the volumes in [_First, _Last) at _Dest through the volume allocator and
    /// returns the end of the new range.
    /// </summary>
    internal static unsafe diskmgmt.CVolume* CopyVolumeRange(std.VolumeVector* self, diskmgmt.CVolume* _First, diskmgmt.CVolume* _Last, diskmgmt.CVolume* _Dest)
    {
        diskmgmt.CVolume* result = UninitializedCopyVolumes(_First, _Last, _Dest, GetVolumeAllocatorRef((std.VolumeVectorBase*)self));
        return result;
    }

    internal static unsafe ulong GetVolumeCount(std.VolumeVector* self)
    {
        // The byte span from the first volume to the last, divided by 496, gives the count. For
        // example, a span of 992 bytes means 2 volumes.
        ulong result = (ulong)((*(long*)GetVolumeLast((std.VolumeVectorBase*)self) - *(long*)GetVolumeFirst((std.VolumeVectorBase*)self)) / 496L);
        return result;
    }

    internal static unsafe diskmgmt.CVolume* AllocateVolumes(std.VolumeAllocator* self, ulong _Count)
    {
        // ComputeMaxVolumeBytes clamps oversized requests to ulong.MaxValue instead of letting the
        // product wrap, so a huge _Count reaches AllocateBytes as an impossible size, not a small
        // one.
        diskmgmt.CVolume* result = (diskmgmt.CVolume*)AllocateBytes(ComputeMaxVolumeBytes(_Count));
        return result;
    }

    internal static unsafe ulong GetMaxElementCount(std.ElementAllocator* allocator)
    {
        // The fixed limit is ulong.MaxValue divided by 24, rounded down. Any count up to this
        // value times 24 fits in a ulong. The allocator argument is not read.
        ulong result = 768614336404564650ul;
        return result;
    }

    internal static unsafe Element** GetBeginPointerRef(std.ContainerRoot* self)
    {
        Element** result = (Element**)GetRawBase(self);
        return result;
    }

    internal static unsafe std.ElementAllocator* CastToBase(std.ContainerRoot* self)
    {
        std.ElementAllocator* result = CastToBaseNode((std.ContainerBase*)self);
        return result;
    }

    internal static unsafe void FreeContainerStorage(std.ContainerRoot* self)
    {
        // Hands the container base to OrphanAllIterators. No memory is freed by this call itself.
        OrphanAllIterators((std._Container_base0*)GetBaseIterator(self));
    }

    internal static unsafe ulong GetMaxVolumeCount(std.VolumeAllocator* allocator)
    {
        // The fixed limit is ulong.MaxValue divided by 496, rounded down. This is the same
        // threshold ComputeMaxVolumeBytes checks before it multiplies.
        ulong result = 37191016277640225ul;
        return result;
    }

    internal static unsafe std.VolumeAllocator* GetVolumeAllocator(std.VolumeVectorBase* self)
    {
        std.VolumeAllocator* result = CastToVolumeAllocator((std.VolumeAllocatorBase*)self);
        return result;
    }

    internal static unsafe std.NodeListBase* ResetLinkedList(std.NodeListBase* self)
    {
        std._Zero_then_variadic_args_t tag;
        InitEmptyNodeList((std.EmptyNodeList*)self, tag);
        return self;
    }

    /// <summary>
    /// Works like CopyExtentRange, but the end pointer is discarded. The tag parameter only selects
    /// this overload.
    /// </summary>
    internal static unsafe void CopyExtentRangeVoid(std.NodeList* self, _DISK_EXTENT* _First, _DISK_EXTENT* _Last, _DISK_EXTENT* _Dest, std.TrivialTag tag)
    {
        UninitializedCopyExtents(_First, _Last, _Dest, GetExtentAllocator((std.NodeListBase*)self));
    }

    internal static unsafe void MoveListContents(std.NodeList* self, std.NodeList* _Right, std.TrivialTag tag)
    {
        SwapListHeads((std.NodeListBase*)self, (std.NodeListBase*)_Right);
        *(long*)GetListFirstRef((std.NodeListBase*)self) = *(long*)GetListFirstRef((std.NodeListBase*)_Right);
        *(long*)GetListLastRef((std.NodeListBase*)self) = *(long*)GetListLastRef((std.NodeListBase*)_Right);
        *(long*)GetListEndRef((std.NodeListBase*)self) = *(long*)GetListEndRef((std.NodeListBase*)_Right);
        *(long*)GetListFirstRef((std.NodeListBase*)_Right) = 0L;
        *(long*)GetListLastRef((std.NodeListBase*)_Right) = 0L;
        *(long*)GetListEndRef((std.NodeListBase*)_Right) = 0L;
    }

    /// <summary>
    /// Relocates [_First, _Last) into raw storage at _Dest through MoveElementsUninitialized. The
    /// source elements still need destroying afterwards.
    /// </summary>
    internal static unsafe void CopyElementRangeVoid(std.Block24I* self, Element* _First, Element* _Last, Element* _Dest, std.NativeCopyTag tag)
    {
        MoveElementsUninitialized(_First, _Last, _Dest, GetContainerBase((std.ContainerRoot*)self));
    }

    internal static unsafe ulong GetElementCountAlt(std.Block24I* self)
    {
        // The span from begin to end-of-storage, divided by 24, gives capacity in elements. For
        // example, 240 bytes of storage means 10 elements.
        ulong result = (ulong)((*(long*)GetEndOfStoragePointer((std.ContainerRoot*)self) - *(long*)GetBeginPointerRef((std.ContainerRoot*)self)) / 24L);
        return result;
    }

    /// <summary>
    /// Relocates volumes into raw storage at _Dest through the volume allocator. No end pointer is
    /// returned.
    /// </summary>
    internal static unsafe void CopyVolumeRangeVoid(std.VolumeVector* self, diskmgmt.CVolume* _First, diskmgmt.CVolume* _Last, diskmgmt.CVolume* _Dest, std.NativeCopyTag tag)
    {
        MoveVolumesUninitialized(_First, _Last, _Dest, GetVolumeAllocatorRef((std.VolumeVectorBase*)self));
    }

    internal static unsafe std.ElementAllocator* CastToBaseNode(std.ContainerBase* self)
    {
        std.ElementAllocator* result = (std.ElementAllocator*)self;
        return result;
    }

    internal static unsafe std.VolumeAllocator* CastToVolumeAllocator(std.VolumeAllocatorBase* self)
    {
        std.VolumeAllocator* result = (std.VolumeAllocator*)self;
        return result;
    }

    internal static unsafe void SwapListHeads(std.NodeListBase* self, std.NodeListBase* _Right)
    {
        // Only the container proxies of the two lists are exchanged here. MoveListContents moves
        // the data pointers itself.
        SwapContainerProxies((std._Container_base0*)GetListContainerBase(self), (std._Container_base0*)GetListContainerBase(_Right));
    }

    internal static unsafe std.IterBase* ForwardIterBase(std.IterBase* _Arg)
    {
        std.IterBase* result = _Arg;
        return result;
    }

    internal static unsafe std.NodeList* ForwardNodeList(std.NodeList* _Arg)
    {
        std.NodeList* result = _Arg;
        return result;
    }

    /// <summary>
    /// Counts the elements between two iterators by forwarding to the random-access counting
    /// helper.
    /// </summary>
    internal static unsafe long GetElementDistance(Element** _First, Element** _Last)
    {
        long result;
        std.random_access_iterator_tag tag;
        result = CountElementsBetween(_First, _Last, tag);
        return result;
    }

    internal static unsafe long GetVolumeDistance(diskmgmt.CVolume** _First, diskmgmt.CVolume** _Last)
    {
        long result;
        std.random_access_iterator_tag tag;
        result = CountVolumesBetween(_First, _Last, tag);
        return result;
    }

    /// <summary>
    /// Converts a volume count to bytes at 496 each. For example, a count of 3 gives 1488. Counts
    /// above the per-volume maximum give ulong.MaxValue, so the product never silently wraps into a
    /// small allocation.
    /// </summary>
    internal static ulong ComputeMaxVolumeBytes(ulong _Count)
    {
        ulong bytes, result;
        ulong maxCount = 37191016277640225ul;
        bytes = _Count * 496ul;
        if (37191016277640225ul < _Count)
            bytes = ulong.MaxValue;

        result = bytes;
        return result;
    }

    /// <summary>
    /// ReturnIterBase only returns its argument. The real work is InitNodeBase, which sets up the
    /// empty node state.
    /// </summary>
    internal static unsafe std.EmptyNodeList* InitEmptyNodeList(std.EmptyNodeList* self, std._Zero_then_variadic_args_t tag)
    {
        ReturnIterBase((std.IterBase*)self);
        InitNodeBase((std.NodeBaseTag*)self);
        return self;
    }

    internal static unsafe std.IterBase* ReturnIterBase(std.IterBase* self)
    {
        return self;
    }

    /// <summary>
    /// Builds the range over the whole of r. GetZeroOffset always yields 0, and the range is then
    /// set through AssignConstRange.
    /// </summary>
    internal static unsafe boost.TextRange* AssignRangeFromText(boost.TextRange* self, std.NativeStringBlock* r)
    {
        AssignRangeWithOffset(self, r, GetZeroOffset(r));
        boost.TextRange* result = self;
        return result;
    }

    /// <summary>
    /// Fills self from the range's end position through GetRangeEnd.
    /// </summary>
    internal static unsafe std.NativeIteratorPointer* AssignFromRange(std.NativeIteratorPointer* self, boost.TextRange* r)
    {
        AssignFromRangeDetail(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    /// <summary>
    /// The counterpart of AssignFromRange: it fills self from the range's begin position through
    /// GetRangeBegin.
    /// </summary>
    internal static unsafe std.NativeIteratorPointer* AssignFromRangeAlt(std.NativeIteratorPointer* self, boost.TextRange* r)
    {
        AssignFromRangeDetailAlt(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe std._Really_trivial_ptr_iterator_tag* ForwardTagPointer(std._Really_trivial_ptr_iterator_tag* self, _DISK_EXTENT** first, _DISK_EXTENT** last)
    {
        std._Really_trivial_ptr_iterator_tag* result = self;
        return result;
    }

    /// <summary>
    /// Extents are copied as raw memory through CopyExtentMemory. The allocator and tag arguments
    /// only select this overload and are not read.
    /// </summary>
    internal static unsafe _DISK_EXTENT* MoveExtentsTrivial(_DISK_EXTENT* _First, _DISK_EXTENT* _Last, _DISK_EXTENT* _Dest, std.IterBase* allocator, std._Really_trivial_ptr_iterator_tag iteratorTag, std.TrivialTag tag)
    {
        _DISK_EXTENT* result = CopyExtentMemory(_First, _Last, _Dest);
        return result;
    }

    internal static unsafe Element* ForwardElementPtrAlt(Element* _Ptr)
    {
        Element* result = _Ptr;
        return result;
    }

    /// <summary>
    /// The signed byte difference divided by 24 gives the count. If _Last lies before _First, the
    /// result is negative.
    /// </summary>
    internal static unsafe long CountElementsBetween(Element** _First, Element** _Last, std.random_access_iterator_tag tag)
    {
        long result = (*(long*)_Last - *(long*)_First) / 24L;
        return result;
    }

    internal static unsafe Element* OffsetElementPointer(Element* _Src, long offset)
    {
        Element* result = _Src;
        return result;
    }

    /// <summary>
    /// Overwrites the iterator's stored address with _UIt. Nothing is constructed or destroyed.
    /// </summary>
    internal static unsafe void AssignElementPointer(Element** _It, Element* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    internal static unsafe diskmgmt.CVolume* ForwardVolumePtr(diskmgmt.CVolume* _Ptr)
    {
        diskmgmt.CVolume* result = _Ptr;
        return result;
    }

    internal static unsafe long CountVolumesBetween(diskmgmt.CVolume** _First, diskmgmt.CVolume** _Last, std.random_access_iterator_tag tag)
    {
        // Works like CountElementsBetween with a 496-byte stride. For example, a byte gap of 1488
        // gives 3.
        long result = (*(long*)_Last - *(long*)_First) / 496L;
        return result;
    }

    internal static unsafe diskmgmt.CVolume* OffsetVolumePointer(diskmgmt.CVolume* _Src, long offset)
    {
        diskmgmt.CVolume* result = _Src;
        return result;
    }

    internal static unsafe void AssignVolumePointer(diskmgmt.CVolume** _It, diskmgmt.CVolume* _UIt)
    {
        *(long*)_It = (long)_UIt;
    }

    /// <summary>
    /// Always returns 0, whatever text holds, including null.
    /// </summary>
    internal static unsafe int GetZeroOffset(std.NativeStringBlock* text)
    {
        int result = 0;
        return result;
    }

    internal static unsafe boost.TextRange* AssignRangeWithOffset(boost.TextRange* self, std.NativeStringBlock* r, int offset)
    {
        AssignConstRange(self, r);
        boost.TextRange* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignFromRangeDetail(std.NativeIteratorPointer* self, boost.TextRange* range)
    {
        GetRangeEnd((boost.iterator_range_detail.TextRangeDetailBase*)range, self);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignFromRangeDetailAlt(std.NativeIteratorPointer* self, boost.TextRange* range)
    {
        GetRangeBegin((boost.iterator_range_detail.TextRangeDetailBase*)range, self);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreCharsEqual(boost.algorithm.is_equal* comparer, ushort* Arg1, ushort* Arg2)
    {
        int flag;
        if (*Arg1 == *Arg2)
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Passes flags 0, so the element is destroyed but its 24 bytes are not released. The caller
    /// still owns that memory.
    /// </summary>
    internal static unsafe void DeallocateElement(std.ElementAllocator* allocator, Element* _Ptr)
    {
        DeleteElementStorage(_Ptr, 0u);
    }

    internal static unsafe void* DeleteElementStorage(Element* element, uint flags)
    {
        DestroyElement(element);
        if ((flags & 1u) != 0u)
            delete((void*)element, 24ul);

        void* result = (void*)element;
        return result;
    }

    internal static unsafe boost.TextRange* AssignConstRange(boost.TextRange* self, std.NativeStringBlock* r)
    {
        boost.TextRange* result;
        boost.iterator_range_detail.const_range_tag tag;
        InitConstRange(self, r, tag);
        result = self;
        return result;
    }

    internal static unsafe Element* ForwardElementRefAlt(Element* _Arg)
    {
        Element* result = _Arg;
        return result;
    }

    /// <summary>
    /// Differs from ConstructElementInPlace only in going through ForwardElementRefAlt. The element
    /// is still copy-constructed from source.
    /// </summary>
    internal static unsafe void ConstructElementInPlaceAlt(std.ElementAllocator* allocator, Element* _Ptr, Element* source)
    {
        CopyConstructElement((Element*)@new(24ul, (void*)_Ptr), ForwardElementRefAlt(source));
    }

    internal static unsafe diskmgmt.CVolume* ForwardVolumeRefAlt(diskmgmt.CVolume* _Arg)
    {
        diskmgmt.CVolume* result = _Arg;
        return result;
    }

    /// <summary>
    /// Move-constructs a 496-byte volume at _Ptr from source. After the call, source holds whatever
    /// state MoveConstructVolume leaves in it.
    /// </summary>
    internal static unsafe void ConstructVolumeInPlaceAlt(std.VolumeAllocator* allocator, diskmgmt.CVolume* _Ptr, diskmgmt.CVolume* source)
    {
        MoveConstructVolume((diskmgmt.CVolume*)@new(496ul, (void*)_Ptr), ForwardVolumeRefAlt(source));
    }

    /// <summary>
    /// Copies no state from _Al and returns self unchanged.
    /// </summary>
    internal static unsafe std.AllocatorRef* CopyAllocator(std.AllocatorRef* self, std.AllocatorRef* _Al)
    {
        std.AllocatorRef* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignFromTextRange(std.NativeIteratorPointer* self, std.NativeStringBlock* r)
    {
        AssignTextRangeValue(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignFromTextRangeAlt(std.NativeIteratorPointer* self, std.NativeStringBlock* r)
    {
        AssignTextRangeValueAlt(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    /// <summary>
    /// Builds the range from the first and last iterator values through the detail base initializer
    /// and returns self.
    /// </summary>
    internal static unsafe boost.iterator_range_detail.TextRangeBuilder* InitTextRange(boost.iterator_range_detail.TextRangeBuilder* self, std.NativeIteratorPointer first, std.NativeIteratorPointer last)
    {
        InitTextRangeDetail((boost.iterator_range_detail.TextRangeDetail*)self, first, last);
        return self;
    }

    internal static unsafe std.NativeIteratorPointer* AssignTextRangeValue(std.NativeIteratorPointer* self, std.NativeStringBlock* r)
    {
        AssignTextFromDv(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignTextRangeValueAlt(std.NativeIteratorPointer* self, std.NativeStringBlock* r)
    {
        AssignTextFromDvAlt(self, r);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe boost.iterator_range_detail.TextRangeDetail* InitTextRangeDetail(boost.iterator_range_detail.TextRangeDetail* self, std.NativeIteratorPointer first, std.NativeIteratorPointer last)
    {
        InitRangeBase((boost.iterator_range_detail.TextRangeDetailBase*)self, first, last);
        return self;
    }

    /// <summary>
    /// Fills self from text through CopyToIterator. The Alt variant uses CopyEndToIterator instead.
    /// </summary>
    internal static unsafe std.NativeIteratorPointer* AssignTextFromDv(std.NativeIteratorPointer* self, std.NativeStringBlock* text)
    {
        CopyToIterator(text, self);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    internal static unsafe std.NativeIteratorPointer* AssignTextFromDvAlt(std.NativeIteratorPointer* self, std.NativeStringBlock* text)
    {
        CopyEndToIterator(text, self);
        std.NativeIteratorPointer* result = self;
        return result;
    }

    /// <summary>
    /// Obtains a new node holding a copy of *_Val through BuyUintNode. The tag arguments only
    /// select this overload.
    /// </summary>
    internal static unsafe std.UintNode* CreateUintNode(std.UintList* self, uint* _Val, std.UintList._Copy_tag copyTag, std.TrivialTag tag)
    {
        std.UintNode* result = BuyUintNode((std.UintListBase*)self, _Val);
        return result;
    }

    internal static unsafe uint* ForwardUintPointer(uint* _Arg)
    {
        uint* result = _Arg;
        return result;
    }

    /// <summary>
    /// Writes the 4-byte value from source into the slot at _Ptr. The slot must be at least 4
    /// bytes.
    /// </summary>
    internal static unsafe void ConstructUintInPlace(std.AllocatorRef* allocator, uint* _Ptr, uint* source)
    {
        *(int*)@new(4ul, (void*)_Ptr) = *(int*)ForwardUintPointer(source);
    }

    internal static unsafe int SafeMemoryMove(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
    {
        int result;
        if (_SourceSize == 0ul)
            result = 0;
        else
        {
            int destinationFlag;
            if (_Destination != null)
                destinationFlag = 1;
            else
                destinationFlag = 0;

            int sizeCheck, sourceCheck;
            int destinationCheck = destinationFlag;
            if (destinationCheck == 0)
            {
                *_errno() = 22;
                _invalid_parameter_noinfo();
                result = 22;
            }
            else
            {
                int sourceFlag;
                if (_Source != null)
                    sourceFlag = 1;
                else
                    sourceFlag = 0;

                sourceCheck = sourceFlag;
                if (sourceCheck == 0)
                {
                    *_errno() = 22;
                    _invalid_parameter_noinfo();
                    result = 22;
                }
                else
                {
                    int sizeFlag;
                    if (_DestinationSize >= _SourceSize)
                        sizeFlag = 1;
                    else
                        sizeFlag = 0;

                    sizeCheck = sizeFlag;
                    if (sizeCheck == 0)
                    {
                        *_errno() = 34;
                        _invalid_parameter_noinfo();
                        result = 34;
                    }
                    else
                    {
                        // Every check has passed at this point. memmove handles overlapping source
                        // and destination correctly.
                        memmove(_Destination, _Source, _SourceSize);
                        result = 0;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// The iterator's leading 32-bit field is its position counter, and advancing adds one to it.
    /// Nothing is range-checked here.
    /// </summary>
    internal static unsafe void IncrementDeviceIterator(devsetup.CClassDevicesIterator* iterator)
    {
        *(int*)iterator = *(int*)iterator + 1;
    }

    internal static unsafe void* DeleteDeviceInfoList(devsetup.CDevInfoList* list, uint flags)
    {
        DestroyDeviceInfoList(list);
        if ((flags & 1u) != 0u)
            delete((void*)list, 8ul);

        void* result = (void*)list;
        return result;
    }

    internal static unsafe diskmgmt.CVdsVolumeMF3* AssignVolumeMF3(diskmgmt.CVdsVolumeMF3* self, ATL.ComPointer* ptrVolumeMF3)
    {
        // self is treated as the COM pointer wrapper itself, so the assignment goes through
        // CopyComPointer.
        CopyComPointer((ATL.ComPointer*)self, ptrVolumeMF3);
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ATL.ComPointer* CopyComPointer(ATL.ComPointer* self, ATL.ComPointer* lp)
    {
        // Passes the raw interface pointer stored in lp's first field to AssignComPointerBase,
        // which performs the assignment on self.
        AssignComPointerBase((ATL.ComPointerBase*)self, *(long*)lp);
        return self;
    }

    internal static unsafe void AddUsbDriveInfo(meta.CUsbDriveInfoCollection* collection, meta.CUsbDriveInfo* usbDriveInfo)
    {
        // The collection is reinterpreted as the underlying USB drive list, and the info is
        // appended at the back.
        PushBackUsbDriveInfo((std.UsbDriveList*)collection, usbDriveInfo);
    }

    internal static unsafe std.UsbDriveListHandle* BeginUsbDriveIterator(std.UsbDriveList* list, std.UsbDriveListHandle* iterator)
    {
        // Starts the iterator at the node GetHeadNodeRef reports and passes a null container, so
        // no container is recorded for this iterator.
        InitListIteratorNode(iterator, (std.ListNode*)*(long*)GetHeadNodeRef((std.NodeAllocatorBase*)list), null);
        std.UsbDriveListHandle* result = iterator;
        return result;
    }

    internal static unsafe std.UsbDriveListHandle* InitListIteratorNode(std.UsbDriveListHandle* self, std.ListNode* _Pnode, std.NodeListAllocator* _Plist)
    {
        InitListIteratorBase((std.UsbDriveNodeBase*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.UsbDriveNodeBase* InitListIteratorBase(std.UsbDriveNodeBase* self, std.ListNode* _Pnode, std.NodeListAllocator* _Plist)
    {
        *(long*)self = (long)_Pnode;
        AdoptContainer((std._Iterator_base0*)self, (void*)_Plist);
        return self;
    }

    /// <summary>
    /// Always returns null, and neither argument is read. The foreach helpers below follow the same
    /// pattern.
    /// </summary>
    internal static unsafe boost.ForeachNullPointer* CreateForeachNullCursor(std.UsbDriveList* list, int flag)
    {
        boost.ForeachNullPointer* result = null;
        return result;
    }

    internal static unsafe boost.@foreach.ForeachArgCursor* CreateForeachCursorFromArg(std.UsbDriveList** list, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.ForeachArgCursor* result = null;
        return result;
    }

    internal static unsafe boost.mpl.MplCursor* CreateForeachMplCursor(boost.@foreach.ForeachArgCursor* cursor)
    {
        boost.mpl.MplCursor* result = null;
        return result;
    }

    internal static unsafe boost.@foreach.ForeachArgCursorAlt* CreateForeachCursorFromArgAlt(std.UsbDriveList** list, boost_foreach_argument_dependent_lookup_hack hack)
    {
        boost.@foreach.ForeachArgCursorAlt* result = null;
        return result;
    }

    internal static unsafe boost.mpl.MplPair* CreateForeachMplPair(boost.mpl.MplCursor* cursor, boost.@foreach.ForeachArgCursorAlt* cursorAlt)
    {
        boost.mpl.MplPair* result = null;
        return result;
    }

    internal static unsafe boost.mpl.MplCompare* CreateForeachMplCompare(boost.ForeachNullPointer* cursor, boost.mpl.MplPair* pair)
    {
        boost.mpl.MplCompare* result = null;
        return result;
    }

    internal static unsafe boost.mpl.MplBegin* CreateForeachMplBegin(std.UsbDriveList* list)
    {
        boost.mpl.MplBegin* result = null;
        return result;
    }

    internal static unsafe boost.foreach_detail_.ForeachDetailType* CreateForeachDetailBegin(std.UsbDriveList* list, boost.mpl.MplBegin* begin)
    {
        boost.foreach_detail_.ForeachDetailType* result = null;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ForeachCursorsEqual(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.auto_any_base* end, boost.foreach_detail_.ForeachDetailType* tag)
    {
        bool result = AreListIteratorsEqual(CastToListIterator(cur), CastToListIterator(end));
        return result;
    }

    internal static unsafe void AdvanceForeachCursor(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachDetailType* tag)
    {
        IncrementUsbDriveIterator(CastToListIterator(cur));
    }

    /// <summary>
    /// Returns the drive info that sits 16 bytes into the current node.
    /// </summary>
    internal static unsafe meta.CUsbDriveInfo* GetForeachCurrentItem(boost.foreach_detail_.auto_any_base* cur, boost.foreach_detail_.ForeachDetailType* tag)
    {
        meta.CUsbDriveInfo* result = GetUsbDriveInfoFromNode(CastToListIterator(cur));
        return result;
    }

    internal static unsafe boost.foreach_detail_.ForeachCursor* InitForeachCursor(boost.foreach_detail_.ForeachCursor* self, std.UsbDriveList** t)
    {
        *(long*)self = *(long*)t;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreListIteratorsEqual(std.UsbDriveIterator* self, std.UsbDriveIterator* _Right)
    {
        int flag;
        if (*(long*)self == *(long*)_Right)
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    internal static unsafe meta.CUsbDriveInfo* GetUsbDriveInfoFromNode(std.UsbDriveIterator* self)
    {
        // The payload starts 16 bytes past the node address, so the node must be valid and not
        // null. For example, a node at address 0x1000 gives info at 0x1010.
        meta.CUsbDriveInfo* result = (meta.CUsbDriveInfo*)(*(long*)self + 16L);
        return result;
    }

    internal static unsafe ulong GetMaxUsbDriveCount(std.UsbDriveList* self)
    {
        ulong result = GetMaxNodeCount(CastToNodeAllocator((std.NodeAllocatorBase*)self));
        return result;
    }

    /// <summary>
    /// Returns a fixed count, and the allocator argument is not read.
    /// </summary>
    internal static unsafe ulong GetMaxNodeCount(std.NodeAllocator* allocator)
    {
        ulong result = 59124179723428050ul;
        return result;
    }

    internal static unsafe std.NodeAllocator* CastToNodeAllocator(std.NodeAllocatorBase* self)
    {
        std.NodeAllocator* result = CastToNodeAllocatorBase((std.NodeAllocatorCore*)self);
        return result;
    }

    internal static unsafe std.NodeAllocator* CastToNodeAllocatorBase(std.NodeAllocatorCore* self)
    {
        std.NodeAllocator* result = (std.NodeAllocator*)self;
        return result;
    }

    internal static unsafe std.UsbDriveList** CastForeachItemPointer(boost.foreach_detail_.auto_any_base* item)
    {
        std.UsbDriveList** result = (std.UsbDriveList**)item;
        return result;
    }

    /// <summary>
    /// Sets self through InitListEndFromNode on list.
    /// </summary>
    internal static unsafe std.UsbDriveIterator* AssignListNode(std.UsbDriveIterator* self, std.UsbDriveList* r)
    {
        AssignListIteratorReverse(self, r);
        std.UsbDriveIterator* result = self;
        return result;
    }

    /// <summary>
    /// Sets self through InitListFromNode, which reads the list's leading pointer as the starting
    /// node.
    /// </summary>
    internal static unsafe std.UsbDriveIterator* AssignListNodeAlt(std.UsbDriveIterator* self, std.UsbDriveList* r)
    {
        AssignListIteratorReverseAlt(self, r);
        std.UsbDriveIterator* result = self;
        return result;
    }

    internal static unsafe std.UsbDriveIterator* CastToListIterator(boost.foreach_detail_.auto_any_base* item)
    {
        std.UsbDriveIterator* result = (std.UsbDriveIterator*)item;
        return result;
    }

    internal static unsafe meta.CUsbDriveInfo* ForwardUsbDriveInfo(meta.CUsbDriveInfo* _Arg)
    {
        meta.CUsbDriveInfo* result = _Arg;
        return result;
    }

    /// <summary>
    /// The wrapper holds only the list pointer in its first eight bytes. SetWrapperValue writes
    /// that same field.
    /// </summary>
    internal static unsafe std.UsbDriveList* GetWrapperValue(boost.detail.ValueWrapper* self)
    {
        std.UsbDriveList* result = (std.UsbDriveList*)*(long*)self;
        return result;
    }

    internal static unsafe boost.detail.ValueWrapper* SetWrapperValue(boost.detail.ValueWrapper* self, std.UsbDriveList* v)
    {
        *(long*)self = (long)v;
        return self;
    }

    internal static unsafe std.UsbDriveList* ForwardNodeValue(std.UsbDriveList* v, int dummy)
    {
        std.UsbDriveList* result = v;
        return result;
    }

    internal static unsafe std.UsbDriveIterator* AssignListIteratorReverse(std.UsbDriveIterator* self, std.UsbDriveList* list)
    {
        InitListEndFromNode(list, self);
        std.UsbDriveIterator* result = self;
        return result;
    }

    internal static unsafe std.UsbDriveIterator* AssignListIteratorReverseAlt(std.UsbDriveIterator* self, std.UsbDriveList* list)
    {
        InitListFromNode(list, self);
        std.UsbDriveIterator* result = self;
        return result;
    }

    /// <summary>
    /// Copy-constructs a 296-byte drive info object from source into the slot at _Ptr.
    /// </summary>
    internal static unsafe void ConstructUsbDriveInfoInPlace(std.NodeAllocator* allocator, meta.CUsbDriveInfo* _Ptr, meta.CUsbDriveInfo* source)
    {
        CopyConstructUsbDriveInfo((meta.CUsbDriveInfo*)@new(296ul, (void*)_Ptr), ForwardUsbDriveInfo(source));
    }

    internal static unsafe std.UsbDriveIterator* InitListFromNode(std.UsbDriveList* list, std.UsbDriveIterator* iterator)
    {
        // Takes the node from the list's leading field through GetNodeHeadPointer and uses the
        // list itself, cast to an allocator, as the owning container.
        InitListNodeFromParts(iterator, (std.ListNode*)*(long*)GetNodeHeadPointer((std.NodeAllocatorBase*)list), ForwardListAllocator(GetListAllocator((std.NodeAllocatorBase*)list)));
        std.UsbDriveIterator* result = iterator;
        return result;
    }

    internal static unsafe std.UsbDriveIterator* InitListNodeFromParts(std.UsbDriveIterator* self, std.ListNode* _Pnode, std.NodeListAllocator* _Plist)
    {
        InitListIteratorBase((std.UsbDriveNodeBase*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe std.ListNode** GetNodeHeadPointer(std.NodeAllocatorBase* self)
    {
        // Treats the list object's first pointer-sized field as the head node pointer.
        std.ListNode** result = (std.ListNode**)GetListAllocator(self);
        return result;
    }

    internal static unsafe std.NodeListAllocator* GetListAllocator(std.NodeAllocatorBase* self)
    {
        std.NodeListAllocator* result = CastToListAllocator((std.NodeAllocatorCore*)self);
        return result;
    }

    internal static unsafe std.NodeListAllocator* CastToListAllocator(std.NodeAllocatorCore* self)
    {
        std.NodeListAllocator* result = (std.NodeListAllocator*)self;
        return result;
    }

    internal static unsafe std.NodeListAllocator* ForwardListAllocator(std.NodeListAllocator* _Val)
    {
        std.NodeListAllocator* result = _Val;
        return result;
    }

    /// <summary>
    /// Stores the handle in the shared static g_hModuleHandle. UtilGetModuleHandle returns whatever
    /// was last stored, so this must run first for the getter to return a real handle.
    /// </summary>
    internal static unsafe void UtilSetModuleHandle(HINSTANCE__* hModule)
    {
        g_hModuleHandle = hModule;
    }

    internal static unsafe HINSTANCE__* UtilGetModuleHandle()
    {
        HINSTANCE__* result = g_hModuleHandle;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool FileIsRelativePath(std.NativeStringBlock* filePath)
    {
        int flag;
        if (PathIsRelativeW(GetStringCharPointer(filePath)) != 0)
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReleaseDirFindHandle(k.__l2.FindDirHandle* self, std.NativeStringBlock* findDir)
    {
        AssignString(*(long*)self, findDir);
        bool result = true;
        return result;
    }

    /// <summary>
    /// Stores the address of text so that ReleaseDirFindHandle can write into it later. text must
    /// outlive this handle.
    /// </summary>
    internal static unsafe k.__l2.FindDirHandle* AssignDirFindHandle(k.__l2.FindDirHandle* self, std.Block24K* text)
    {
        *(long*)self = (long)text;
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReleaseFileFindHandle(k.__l2.FindFileHandleWrapper* self, std.NativeStringBlock* findFile)
    {
        AssignString(*(long*)self, findFile);
        bool result = true;
        return result;
    }

    internal static unsafe k.__l2.FindFileHandleWrapper* AssignFileFindHandle(k.__l2.FindFileHandleWrapper* self, std.Block24K* text)
    {
        *(long*)self = (long)text;
        return self;
    }

    internal static unsafe void ReleaseFindFileWrapper(std.FindFileWrapper* self)
    {
        DisposeFindFileIterator((std.FindFileIterator*)self);
    }

    /// <summary>
    /// Takes hSearchFile as the stored handle without closing any handle held before.
    /// </summary>
    internal static unsafe CFindFileHandle* SetFindFileHandle(CFindFileHandle* self, void* hSearchFile)
    {
        *(long*)self = (long)hSearchFile;
        return self;
    }

    internal static unsafe void CloseFindFileIfValid(CFindFileHandle* self)
    {
        if (-1L != *(long*)self)
            CloseFindFileHandle(self);
    }

    internal static unsafe void CloseFindFileHandle(CFindFileHandle* self)
    {
        // The handle is set back to -1 after FindClose, so closing twice calls FindClose only
        // once.
        if (-1L != *(long*)self)
        {
            FindClose(*(long*)self);
            *(long*)self = -1L;
        }
    }

    internal static unsafe void* GetFindFileHandle(CFindFileHandle* self)
    {
        void* result = (void*)*(long*)self;
        return result;
    }

    internal static unsafe void DisposeFindFileIterator(std.FindFileIterator* self)
    {
        DestroyFindFileIterator(self);
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAtEndPointer(std.FindFileIterator* self)
    {
        int flag;
        if ((nint)GetFindFilePointer(self) == (nint)GetRawFindPointer(self))
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullFindPointer(std.FindFileIterator* self)
    {
        // True when GetFindFilePointer returns null.
        int flag;
        if (GetFindFilePointer(self) == null)
            flag = 1;
        else
            flag = 0;

        bool result = flag != 0;
        return result;
    }

    internal static unsafe void* GetRawFindPointer(std.FindFileIterator* self)
    {
        void* result = (void*)self;
        return result;
    }

    internal static unsafe std.FindFileIterator* ResetFindFileIterator(std.FindFileIterator* self)
    {
        // Resets the stored find pointer to 0. IsNullFindPointer then reports true.
        ResetFindFilePointer(self, 0L);
        return self;
    }

    internal static unsafe k.__l2.FindDirHandle* ForwardFindDirRef(k.__l2.FindDirHandle* _Arg)
    {
        k.__l2.FindDirHandle* result = _Arg;
        return result;
    }

    internal static unsafe void SetFindFileValue(std.FindFileIterator* self, k.__l2.FindDirHandle* _Val)
    {
        if (!HasFindDirValue(_Val))
        {}
        else
        {
            std.NativeCopyTag tag;
            ConstructFindFileValue(self, GetFindDirValue(_Val), tag);
        }
    }
}
