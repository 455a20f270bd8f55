/*
 * Manages native-layout containers for disk management data by editing raw pointers in place. The
 * containers are contiguous vectors of disk info (112-byte entries), volume info (184), disk
 * extents (24), path strings (32), partitions (144) and volumes (496), plus an ordered tree keyed
 * by uint. Each vector is described by three pointers: begin, end and end of storage. The assign
 * routines pick one of three paths: reallocate, overwrite and then copy a tail, or overwrite and
 * then trim. The tree helpers reinterpret the container address as header, comparator or allocator
 * views, and a small handle wrapper uses -1 to mean empty.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Empties the disk vector and allocates room for exactly _Newcapacity 112-byte entries. Begin
    /// (abeu), end (abet) and storage end (sjx) are nulled first, so a zero request returns false
    /// and leaves the vector empty. Otherwise begin and end both point at the new buffer, giving
    /// size 0, and storage end sits _Newcapacity * 112 bytes further on. For example, 3 entries put
    /// it at begin + 336. Any earlier buffer must be handed off before this call, because its
    /// pointers are overwritten.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveDiskCapacity(std.aco* disks, ulong _Newcapacity)
    {
        *abeu((std.acs*)disks) = null;
        *abet((std.acs*)disks) = null;
        *sjx((std.acs*)disks) = null;
        bool result;
        if (_Newcapacity == 0)
        {
            result = false;
        }
        else
        {
            // A request above the limit reported by tba goes to tav before any allocation is
            // attempted.
            if (_Newcapacity > tba(disks))
            {
                tav();
            }
            *abeu((std.acs*)disks) = tbb(sjz((std.acs*)disks), _Newcapacity);
            *abet((std.acs*)disks) = *abeu((std.acs*)disks);
            *sjx((std.acs*)disks) = (meta.CDiskInfo*)((byte*)*abeu((std.acs*)disks) + (long)_Newcapacity * 112L);
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Sets up an empty volume list in the caller's storage through ConstructVolumeNode with the
    /// given allocator, and returns the same pointer.
    /// </summary>
    internal static unsafe std.aen* CreateEmptyVolumeList(std.aen* list, std.aeo* _Al)
    {
        std._One_then_variadic_args_t args = default;
        ConstructVolumeNode((std.aey*)list, args, AllocatorRef(_Al));
        return list;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through tdx, passing the list's allocator from sqb, and
    /// returns whatever tdx returns.
    /// </summary>
    internal static unsafe meta.CVdsVolumeInfo* CopyVdsVolumes(std.ady* list, meta.CVdsVolumeInfo* _First, meta.CVdsVolumeInfo* _Last, meta.CVdsVolumeInfo* _Dest)
    {
        meta.CVdsVolumeInfo* _Found = tdx(_First, _Last, _Dest, sqb((std.aen*)list));
        return _Found;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.Block24A* VolumeListRef(std.Block24A* _Val)
    {
        std.Block24A* _Result = _Val;
        return _Result;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through tdy with the allocator from skd. AppendVolumes
    /// stores the returned pointer as the vector's end.
    /// </summary>
    internal static unsafe meta.CVolumeInfo* CopyVolumes(std.Block24A* volumes, meta.CVolumeInfo* _First, meta.CVolumeInfo* _Last, meta.CVolumeInfo* _Dest)
    {
        meta.CVolumeInfo* _Found = tdy(_First, _Last, _Dest, skd((std.act*)volumes));
        return _Found;
    }

    internal static unsafe std.aco* DiskListRef(std.aco* _Val)
    {
        std.aco* _Result = _Val;
        return _Result;
    }

    /// <summary>
    /// Initializes the disk list header through ConstructDiskNode with the given allocator, and
    /// returns the same list pointer.
    /// </summary>
    internal static unsafe std.acs* InitDiskList(std.acs* list, std.acx* _Al)
    {
        std._One_then_variadic_args_t args = default;
        ConstructDiskNode((std.ada*)list, args, VolumeSetRef(_Al));
        return list;
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest through tdz with the allocator from sjz. AppendDisks stores
    /// the result as the disk vector's end.
    /// </summary>
    internal static unsafe meta.CDiskInfo* CopyDisks(std.aco* disks, meta.CDiskInfo* _First, meta.CDiskInfo* _Last, meta.CDiskInfo* _Dest)
    {
        meta.CDiskInfo* _Found = tdz(_First, _Last, _Dest, sjz((std.acs*)disks));
        return _Found;
    }

    /// <summary>
    /// Forwards to the tagged overload, whose body is empty, so the call leaves both arguments as
    /// they were.
    /// </summary>
    internal static unsafe void SwapVolumeSets(std.acx* _Left, std.acx* _Right)
    {
        std.NativeCopyTag _Inplace = default;
        SwapVolumeSetsWithAllocator(_Left, _Right, _Inplace);
    }

    internal static unsafe void SwapNodeSets(std.acz* _Left, std.acz* _Right)
    {
        std.NativeCopyTag _Inplace = default;
        SwapNodeSetsWithAllocator(_Left, _Right, _Inplace);
    }

    internal static unsafe std.aeo* AllocatorRef(std.aeo* _Arg)
    {
        std.aeo* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// The allocator argument is only passed through; the node storage itself is prepared by szz.
    /// </summary>
    internal static unsafe std.aey* ConstructVolumeNode(std.aey* node, std._One_then_variadic_args_t tag, std.aeo* _Val1)
    {
        AllocatorRef(_Val1);
        szz((std.aez*)node);
        return node;
    }

    /// <summary>
    /// Replaces the volume vector's contents with the 184-byte entries in [_First, _Last). The tag
    /// parameter only selects this overload. Which path runs depends on how the source count
    /// compares with the current capacity and size.
    /// </summary>
    internal static unsafe void AppendVolumes(std.Block24A* volumes, meta.CVolumeInfo* _First, meta.CVolumeInfo* _Last, std.forward_iterator_tag tag)
    {
        // The count is the pointer distance between the two source positions, in whole entries,
        // passed through qoo.
        ulong _Count = qoo((ulong)CountVolumes(_First, _Last));
        ske((std.act*)volumes);
        ulong size = sim(volumes);
        ulong capacity = skh(volumes);
        // The source is larger than the current capacity, so the storage is replaced. The old
        // elements and buffer are released first, then a new buffer sized by tap is set up, then
        // the whole range is copied into it.
        if (_Count > capacity)
        {
            // If the count is above the limit from tas, tan is called before anything is touched.
            if (_Count > tas(volumes))
            {
                tan();
            }
            ulong _Newvec = tap(volumes, _Count);
            // The release steps run only when a buffer exists. The old capacity goes to ski, so it
            // must be read before vus replaces the pointers.
            if (*abew((std.act*)volumes) != null)
            {
                skg(volumes, *abew((std.act*)volumes), *abev((std.act*)volumes));
                ski(skd((std.act*)volumes), *abew((std.act*)volumes), capacity);
            }
            // vus sets up storage for _Newvec entries. The next step copies the source to its
            // begin, and the copy's return value becomes the end.
            vus(volumes, _Newvec);
            *abev((std.act*)volumes) = CopyVolumes(volumes, _First, _Last, *abew((std.act*)volumes));
        }
        else if (_Count > size)
        {
            // The count fits the capacity but exceeds the size. The first `size` source entries
            // overwrite the live ones through vvq, and the rest are copied after the old end. For
            // example, with size 5, capacity 8 and count 7, five entries are overwritten, two are
            // copied, and the end becomes begin + 1288 bytes.
            meta.CVolumeInfo* _UFirst = vvp(_First, (long)size);
            vvq(_First, _UFirst, *abew((std.act*)volumes));
            *abev((std.act*)volumes) = CopyVolumes(volumes, _UFirst, _Last, *abev((std.act*)volumes));
        }
        else
        {
            // The count is no more than the size. The whole source overwrites the front, skg
            // receives the surplus [_UDest, old end), and the end is pulled back. For example,
            // count 3 puts _UDest at begin + 552.
            meta.CVolumeInfo* _UDest = (meta.CVolumeInfo*)((byte*)*abew((std.act*)volumes) + (long)(_Count * 184));
            vvq(_First, _Last, *abew((std.act*)volumes));
            skg(volumes, _UDest, *abev((std.act*)volumes));
            *abev((std.act*)volumes) = _UDest;
        }
    }

    /// <summary>
    /// Same three-path replacement as AppendVolumes, here for 112-byte disk entries. The new buffer
    /// comes from ReserveDiskCapacity with a size chosen by tax.
    /// </summary>
    internal static unsafe void AppendDisks(std.aco* disks, meta.CDiskInfo* _First, meta.CDiskInfo* _Last, std.forward_iterator_tag tag)
    {
        ulong _Count = qoo((ulong)CountDisks(_First, _Last));
        ska((std.acs*)disks);
        ulong size = siq(disks);
        ulong capacity = skk(disks);
        if (_Count > capacity)
        {
            if (_Count > tba(disks))
            {
                tav();
            }
            ulong _Newvec = tax(disks, _Count);
            if (*abeu((std.acs*)disks) != null)
            {
                // This must run before ReserveDiskCapacity, which nulls all three pointers; the
                // old buffer and its capacity would otherwise be lost to skl.
                skj(disks, *abeu((std.acs*)disks), *abet((std.acs*)disks));
                skl(sjz((std.acs*)disks), *abeu((std.acs*)disks), capacity);
            }
            // ReserveDiskCapacity leaves begin equal to end at the start of the new buffer.
            // CopyDisks then fills it, and its return value becomes the end.
            ReserveDiskCapacity(disks, _Newvec);
            *abet((std.acs*)disks) = CopyDisks(disks, _First, _Last, *abeu((std.acs*)disks));
        }
        else if (_Count > size)
        {
            // For example, with size 2, capacity 6 and count 4, source entries 0–1 overwrite the
            // live ones, entries 2–3 are copied after the old end, and the end moves to begin +
            // 448 bytes.
            meta.CDiskInfo* _UFirst = vvt(_First, (long)size);
            vvu(_First, _UFirst, *abeu((std.acs*)disks));
            *abet((std.acs*)disks) = CopyDisks(disks, _UFirst, _Last, *abet((std.acs*)disks));
        }
        else
        {
            // For example, a count of 2 places _UDest at begin + 224. Entries from there to the
            // old end go to skj, and the end is set to _UDest.
            meta.CDiskInfo* _UDest = (meta.CDiskInfo*)((byte*)*abeu((std.acs*)disks) + (long)(_Count * 112));
            vvu(_First, _Last, *abeu((std.acs*)disks));
            skj(disks, _UDest, *abet((std.acs*)disks));
            *abet((std.acs*)disks) = _UDest;
        }
    }

    internal static unsafe std.acx* VolumeSetRef(std.acx* _Arg)
    {
        std.acx* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// The allocator argument is only passed through; sld prepares the node storage.
    /// </summary>
    internal static unsafe std.ada* ConstructDiskNode(std.ada* node, std._One_then_variadic_args_t tag, std.acx* _Val1)
    {
        VolumeSetRef(_Val1);
        sld((std.acw*)node);
        return node;
    }

    internal static unsafe void SwapVolumeSetsWithAllocator(std.acx* left, std.acx* right, std.NativeCopyTag tag)
    {
    }

    internal static unsafe void SwapNodeSetsWithAllocator(std.acz* left, std.acz* right, std.NativeCopyTag tag)
    {
    }

    internal static unsafe void SwapVolumeInfoPointers(meta.CVolumeInfo** left, meta.CVolumeInfo** right, std.NativeCopyTag tag)
    {
    }

    /// <summary>
    /// Returns the signed entry distance from vvv. AppendVolumes converts it to ulong, so _First
    /// must not lie after _Last.
    /// </summary>
    internal static unsafe long CountVolumes(meta.CVolumeInfo* _First, meta.CVolumeInfo* _Last)
    {
        std.random_access_iterator_tag tag = default;
        long result = vvv(_First, _Last, tag);
        return result;
    }

    internal static unsafe void SwapDiskInfoPointers(meta.CDiskInfo** left, meta.CDiskInfo** right, std.NativeCopyTag tag)
    {
    }

    /// <summary>
    /// Returns the signed distance in 112-byte entries from vvy. AppendDisks converts it to ulong,
    /// so the range must run forward.
    /// </summary>
    internal static unsafe long CountDisks(meta.CDiskInfo* _First, meta.CDiskInfo* _Last)
    {
        std.random_access_iterator_tag tag = default;
        long result = vvy(_First, _Last, tag);
        return result;
    }

    /// <summary>
    /// Moves the pointer that _Where refers to by _Off whole entries, through the random-access
    /// overload.
    /// </summary>
    internal static unsafe void AdvanceVolumePointer(meta.CVolumeInfo** _Where, long _Off)
    {
        std.random_access_iterator_tag tag = default;
        AdvanceVolumePointerByTag(_Where, _Off, tag);
    }

    internal static unsafe void AdvanceDiskPointer(meta.CDiskInfo** _Where, long _Off)
    {
        std.random_access_iterator_tag tag = default;
        AdvanceDiskPointerByTag(_Where, _Off, tag);
    }

    /// <summary>
    /// Copies other's string block into name through abds, and returns name so the call can be
    /// chained.
    /// </summary>
    internal static unsafe diskmgmt.CDosDeviceName* AssignDosDeviceName(diskmgmt.CDosDeviceName* name, diskmgmt.CDosDeviceName* other)
    {
        abds((std.NativeStringBlock*)name, (std.NativeStringBlock*)other);
        diskmgmt.CDosDeviceName* _Result = name;
        return _Result;
    }

    /// <summary>
    /// When both arguments are the same list, nothing is done. Otherwise ReleaseExtents runs with
    /// _Right's allocator view, then vwl receives the two pointers that sqi and sqh read from
    /// _Right.
    /// </summary>
    internal static unsafe std.NodeList* AssignExtentList(std.NodeList* list, std.NodeList* _Right)
    {
        if (list != ExtentListRef(_Right))
        {
            ReleaseExtents((std.NodeListBase*)list, abgk((std.NodeListBase*)_Right));
            vwl(list, *sqi((std.NodeListBase*)_Right), *sqh((std.NodeListBase*)_Right));
        }
        std.NodeList* _Result = list;
        return _Result;
    }

    /// <summary>
    /// Skips the copy when list and _Right are the same object. Otherwise ReleaseEntries runs, then
    /// vwn receives the pointers that qvx and qvw read from _Right.
    /// </summary>
    internal static unsafe std.Block24K* AssignPartitionList(std.Block24K* list, std.Block24K* _Right)
    {
        if (list != PartitionListRef(_Right))
        {
            ReleaseEntries((std.iz*)list, abbz((std.iz*)_Right));
            vwn(list, *qvx((std.iz*)_Right), *qvw((std.iz*)_Right));
        }
        std.Block24K* _Result = list;
        return _Result;
    }

    /// <summary>
    /// Hands this list's allocator (from ssh) and _Al to SwapExtentAllocators.
    /// </summary>
    internal static unsafe void ReleaseExtents(std.NodeListBase* list, std.IterBase* _Al)
    {
        SwapExtentAllocators(ssh(list), _Al);
    }

    internal static unsafe void ReleaseEntries(std.iz* list, std.ja* _Al)
    {
        SwapEntryAllocators(qvy(list), _Al);
    }

    /// <summary>
    /// The pointer is adjusted as a raw 64-bit address by _Off * 184 bytes, and a negative _Off
    /// moves it backward. For example, an _Off of 2 adds 368.
    /// </summary>
    internal static unsafe void AdvanceVolumePointerByTag(meta.CVolumeInfo** _Where, long _Off, std.random_access_iterator_tag tag)
    {
        *(long*)_Where = *(long*)_Where + _Off * 184L;
    }

    /// <summary>
    /// The stride is 112 bytes per disk entry, so an _Off of 3 adds 336 to the stored address.
    /// </summary>
    internal static unsafe void AdvanceDiskPointerByTag(meta.CDiskInfo** _Where, long _Off, std.random_access_iterator_tag tag)
    {
        *(long*)_Where = *(long*)_Where + _Off * 112L;
    }

    internal static unsafe std.NodeList* ExtentListRef(std.NodeList* _Val)
    {
        std.NodeList* _Result = _Val;
        return _Result;
    }

    internal static unsafe std.Block24K* PartitionListRef(std.Block24K* _Val)
    {
        std.Block24K* _Result = _Val;
        return _Result;
    }

    /// <summary>
    /// The two-argument form forwards to the three-argument overload, which is selected by the tag
    /// parameter.
    /// </summary>
    internal static unsafe void SwapExtentAllocators(std.IterBase* _Left, std.IterBase* _Right)
    {
        std.NativeCopyTag _Inplace = default;
        SwapExtentAllocators(_Left, _Right, _Inplace);
    }

    internal static unsafe void SwapEntryAllocators(std.ja* _Left, std.ja* _Right)
    {
        std.NativeCopyTag _Inplace = default;
        SwapEntryAllocators(_Left, _Right, _Inplace);
    }

    /// <summary>
    /// Replaces the extent vector's contents with the 24-byte _DISK_EXTENT entries in [_First,
    /// _Last). It uses the same three paths as AppendVolumes, with growth chosen by
    /// GrowExtentCapacity and copying through tds.
    /// </summary>
    internal static unsafe void AppendDiskExtents(std.NodeList* extents, _DISK_EXTENT* _First, _DISK_EXTENT* _Last, std.forward_iterator_tag tag)
    {
        ulong _Count = qoo((ulong)CountDiskExtents(_First, _Last));
        ssi((std.NodeListBase*)extents);
        ulong size = sot(extents);
        ulong capacity = ssk(extents);
        if (_Count > capacity)
        {
            if (_Count > tbz(extents))
            {
                tby();
            }
            // The size from GrowExtentCapacity can exceed _Count. For example, a capacity of 10
            // and a count of 12 give 15.
            ulong _Newvec = GrowExtentCapacity(extents, _Count);
            if (*abfw((std.NodeListBase*)extents) != null)
            {
                ssj(extents, *abfw((std.NodeListBase*)extents), *abfv((std.NodeListBase*)extents));
                ssl(ssh((std.NodeListBase*)extents), *abfw((std.NodeListBase*)extents), capacity);
            }
            tbu(extents, _Newvec);
            *abfv((std.NodeListBase*)extents) = tds(extents, _First, _Last, *abfw((std.NodeListBase*)extents));
        }
        else if (_Count > size)
        {
            _DISK_EXTENT* _UFirst = vwx(_First, (long)size);
            vwy(_First, _UFirst, *abfw((std.NodeListBase*)extents));
            *abfv((std.NodeListBase*)extents) = tds(extents, _UFirst, _Last, *abfv((std.NodeListBase*)extents));
        }
        else
        {
            // The surplus starts _Count * 24 bytes past begin. For example, 4 extents put _UDest
            // at begin + 96.
            _DISK_EXTENT* _UDest = (_DISK_EXTENT*)((byte*)*abfw((std.NodeListBase*)extents) + (long)(_Count * 24));
            vwy(_First, _Last, *abfw((std.NodeListBase*)extents));
            ssj(extents, _UDest, *abfv((std.NodeListBase*)extents));
            *abfv((std.NodeListBase*)extents) = _UDest;
        }
    }

    /// <summary>
    /// Same three-path replacement for 32-byte string blocks. Growth comes from rie, new storage
    /// from tbx and copying from tdw.
    /// </summary>
    internal static unsafe void AppendPathEntries(std.Block24K* entries, std.NativeStringBlock* _First, std.NativeStringBlock* _Last, std.forward_iterator_tag tag)
    {
        ulong _Count = qoo((ulong)CountPathEntries(_First, _Last));
        qzk((std.iz*)entries);
        ulong size = rii(entries);
        ulong capacity = qzm(entries);
        if (_Count > capacity)
        {
            if (_Count > rih(entries))
            {
                ric();
            }
            ulong _Newvec = rie(entries, _Count);
            if (*abby((std.iz*)entries) != null)
            {
                qzl(entries, *abby((std.iz*)entries), *abbx((std.iz*)entries));
                qzn(qvy((std.iz*)entries), *abby((std.iz*)entries), capacity);
            }
            tbx(entries, _Newvec);
            *abbx((std.iz*)entries) = tdw(entries, _First, _Last, *abby((std.iz*)entries));
        }
        else if (_Count > size)
        {
            std.NativeStringBlock* _UFirst = vxb(_First, (long)size);
            vxc(_First, _UFirst, *abby((std.iz*)entries));
            *abbx((std.iz*)entries) = tdw(entries, _UFirst, _Last, *abbx((std.iz*)entries));
        }
        else
        {
            // Entries are 32 bytes each, so a count of 3 places _UDest at begin + 96. The tail
            // from there is passed to qzl before the end is moved.
            std.NativeStringBlock* _UDest = (std.NativeStringBlock*)((byte*)*abby((std.iz*)entries) + (long)(_Count * 32));
            vxc(_First, _Last, *abby((std.iz*)entries));
            qzl(entries, _UDest, *abbx((std.iz*)entries));
            *abbx((std.iz*)entries) = _UDest;
        }
    }

    internal static unsafe void SwapExtentAllocators(std.IterBase* left, std.IterBase* right, std.NativeCopyTag tag)
    {
    }

    internal static unsafe void SwapEntryAllocators(std.ja* left, std.ja* right, std.NativeCopyTag tag)
    {
    }

    /// <summary>
    /// Picks a new extent capacity that grows by half again of the current capacity, unless that is
    /// too small or too large.
    /// </summary>
    internal static unsafe ulong GrowExtentCapacity(std.NodeList* list, ulong _Newsize)
    {
        ulong result;
        ulong capacity = ssk(list);
        // If capacity + capacity / 2 would pass the limit from tbz, exactly _Newsize is returned.
        // The check uses subtraction, so the sum is never formed and cannot wrap.
        if (capacity > tbz(list) - capacity / 2)
        {
            result = _Newsize;
        }
        else
        {
            // For example, capacity 10 gives 15, so a request for 12 gets 15 and a request for 20
            // gets 20. A capacity of 0 gives 0, so a first allocation is exactly _Newsize.
            ulong num = capacity + capacity / 2;
            if (num < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = num;
            }
        }
        return result;
    }

    internal static unsafe void SwapExtentPointers(_DISK_EXTENT** left, _DISK_EXTENT** right, std.NativeCopyTag tag)
    {
    }

    /// <summary>
    /// Returns the signed distance in 24-byte extents from vxd. AppendDiskExtents converts it to
    /// ulong, so the range must run forward.
    /// </summary>
    internal static unsafe long CountDiskExtents(_DISK_EXTENT* _First, _DISK_EXTENT* _Last)
    {
        std.random_access_iterator_tag tag = default;
        long result = vxd(_First, _Last, tag);
        return result;
    }

    internal static unsafe void SwapPathPointers(std.NativeStringBlock** left, std.NativeStringBlock** right, std.NativeCopyTag tag)
    {
    }

    internal static unsafe long CountPathEntries(std.NativeStringBlock* _First, std.NativeStringBlock* _Last)
    {
        std.random_access_iterator_tag tag = default;
        long result = vxg(_First, _Last, tag);
        return result;
    }

    internal static unsafe void AdvanceExtentPointer(_DISK_EXTENT** _Where, long _Off)
    {
        std.random_access_iterator_tag tag = default;
        AdvanceExtentPointerByTag(_Where, _Off, tag);
    }

    /// <summary>
    /// This overload is chosen by the trivially-copyable tag. It hands the whole range to tim and
    /// returns its result.
    /// </summary>
    internal static unsafe _DISK_EXTENT* CopyDiskExtents(_DISK_EXTENT* _First, _DISK_EXTENT* _Last, _DISK_EXTENT* _Dest, std._Trivially_copyable_ptr_iterator_tag tag)
    {
        _DISK_EXTENT* _Found = tim(_First, _Last, _Dest);
        return _Found;
    }

    internal static unsafe void AdvancePathPointer(std.NativeStringBlock** _Where, long _Off)
    {
        std.random_access_iterator_tag tag = default;
        AdvancePathPointerByTag(_Where, _Off, tag);
    }

    /// <summary>
    /// The stride is 24 bytes per extent, so an _Off of 4 adds 96.
    /// </summary>
    internal static unsafe void AdvanceExtentPointerByTag(_DISK_EXTENT** _Where, long _Off, std.random_access_iterator_tag tag)
    {
        *(long*)_Where = *(long*)_Where + _Off * 24L;
    }

    /// <summary>
    /// The stride is 32 bytes per string block, so an _Off of -1 steps back 32.
    /// </summary>
    internal static unsafe void AdvancePathPointerByTag(std.NativeStringBlock** _Where, long _Off, std.random_access_iterator_tag tag)
    {
        *(long*)_Where = *(long*)_Where + _Off * 32L;
    }

    /// <summary>
    /// Forwards to vza with a not-a-node tag, writing into the caller's result storage, and returns
    /// that storage.
    /// </summary>
    internal static unsafe std.ado* InsertPartitionNode(std.aec* tree, std.ado* result, std.ado _Where, uint* _Val)
    {
        std._Not_a_node_tag tag = default;
        vza(tree, result, _Where, _Val, tag);
        return result;
    }

    /// <summary>
    /// Reads the node pointer stored in the first field of the tree header and pairs it with the
    /// header in node through ssy.
    /// </summary>
    internal static unsafe std.ado* InitTreeNode(std.aec* tree, std.ado* node)
    {
        std.aeu* _Pnode = GetTreeHeader((std.aem*)tree);
        ssy(node, *(std.aev**)_Pnode, HeaderRef(_Pnode));
        std.ado* _Result = node;
        return _Result;
    }

    /// <summary>
    /// Passes _Right, reinterpreted as the asq view, to InsertTreeNode, which hands it to vyq.
    /// Returns map.
    /// </summary>
    internal static unsafe std.adx* AssignTreeMap(std.adx* map, std.adx* _Right)
    {
        InsertTreeNode((std.aec*)map, (std.asq*)MapRef(_Right));
        return map;
    }

    /// <summary>
    /// Addresses entry _Pos by adding _Pos * 144 bytes to the list's begin; for example, position 2
    /// is begin + 288. Nothing checks _Pos against the size, so callers must keep it below the
    /// size.
    /// </summary>
    internal static unsafe _PARTITION_INFORMATION_EX* GetPartitionInfoAt(std.aln* list, ulong _Pos)
    {
        _PARTITION_INFORMATION_EX* result = (_PARTITION_INFORMATION_EX*)((byte*)*uiq((std.alr*)list) + (long)(_Pos * 144));
        return result;
    }

    internal static unsafe void ClearPartitionList(std.aln* list)
    {
        DestroyPartitionList(list);
    }

    /// <summary>
    /// GetTreeBase and GetTreeNodeBase are plain casts, so the header view shares the tree's own
    /// address.
    /// </summary>
    internal static unsafe std.aeu* GetTreeHeader(std.aem* tree)
    {
        std.aeu* _Result = GetTreeNodeBase(GetTreeBase((std.afe*)tree));
        return _Result;
    }

    internal static unsafe std.asq* GetTreeHeaderBase(std.aem* tree)
    {
        std.asq* _Result = GetTreeBaseNode((std.afe*)tree);
        return _Result;
    }

    /// <summary>
    /// vzd locates the node for the key, and ssy pairs it with the tree header in result.
    /// </summary>
    internal static unsafe std.ado* FindTreeNodeByKey(std.aec* tree, std.ado* result, uint* _Keyval)
    {
        ssy(result, vzd(tree, _Keyval), HeaderRef(GetTreeHeader((std.aem*)tree)));
        std.ado* _Result = result;
        return _Result;
    }

    internal static unsafe std.aec* InsertTreeNode(std.aec* tree, std.asq* _Parg)
    {
        vyq((std.aem*)tree, _Parg);
        return tree;
    }

    /// <summary>
    /// Orders keys by plain unsigned comparison, ascending. The comparator argument does not take
    /// part in the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLessThan(std.asq* compare, uint* _Left, uint* _Right)
    {
        return *_Left < *_Right;
    }

    /// <summary>
    /// Releases the partition vector through ujo, uje and ujk, then nulls begin, end and storage
    /// end.
    /// </summary>
    internal static unsafe void DestroyPartitionList(std.aln* list)
    {
        ujo((std.alr*)list);
        // An empty list skips the release. Because the pointers are nulled afterwards, a second
        // call, or a call on a list emptied by MovePartitionList, frees nothing.
        if (*uiq((std.alr*)list) != null)
        {
            uje(list, *uiq((std.alr*)list), *ufo((std.alr*)list));
            ujk(ufp((std.alr*)list), *uiq((std.alr*)list), ujs(list));
            *uiq((std.alr*)list) = null;
            *ufo((std.alr*)list) = null;
            *abhz((std.alr*)list) = null;
        }
    }

    /// <summary>
    /// Each view cast returns the same address under another type. The tree header, comparator and
    /// allocator all start at the container's first byte.
    /// </summary>
    internal static unsafe std.aff* GetTreeBase(std.afe* tree)
    {
        std.aff* _Result = (std.aff*)tree;
        return _Result;
    }

    internal static unsafe std.asq* GetTreeBaseNode(std.afe* tree)
    {
        std.asq* _Result = (std.asq*)tree;
        return _Result;
    }

    internal static unsafe std.aeu* GetTreeNodeBase(std.aff* tree)
    {
        std.aeu* _Result = (std.aeu*)tree;
        return _Result;
    }

    internal static unsafe uint* GetKeyRef(std.aec* tree, uint* _Val)
    {
        uint* _Result = KeyPointerRef(_Val);
        return _Result;
    }

    /// <summary>
    /// Returns result unchanged; the GetTreeHeaderBase call only performs a cast.
    /// </summary>
    internal static unsafe std.asq* EraseTreeNode(std.aec* tree, std.asq* result)
    {
        GetTreeHeaderBase((std.aem*)tree);
        std.asq* _Result = result;
        return _Result;
    }

    internal static unsafe std.asq* GetTreeRoot(std.aem* tree)
    {
        std.asq* _Result = GetTreeRootNode((std.afe*)tree);
        return _Result;
    }

    /// <summary>
    /// Swaps the container bases reached through srk by calling rpd.
    /// </summary>
    internal static unsafe void SwapTreeContainers(std.aem* tree, std.aem* _Right)
    {
        rpd((std._Container_base0*)srk(tree), (std._Container_base0*)srk(_Right));
    }

    /// <summary>
    /// Stores the value from vyx(tree) into the first 8 bytes of the structure returned by srk.
    /// </summary>
    internal static unsafe void ResetTreeRoot(std.aem* tree)
    {
        *(long*)srk(tree) = (long)vyx(tree);
    }

    internal static unsafe uint* KeyPointerRef(uint* _Val)
    {
        uint* _Result = _Val;
        return _Result;
    }

    internal static unsafe std.asq* GetTreeRootNode(std.afe* tree)
    {
        std.asq* _Result = (std.asq*)tree;
        return _Result;
    }

    /// <summary>
    /// Asks qoe for a block whose size comes from rjt(_Count). DeallocateTreeNodes frees _Count *
    /// 32 bytes, so both calls must use the same count.
    /// </summary>
    internal static unsafe std.aev* AllocateTreeNodes(std.AllocatorRef* allocator, ulong _Count)
    {
        std.aev* _Result = (std.aev*)qoe(rjt(_Count));
        return _Result;
    }

    /// <summary>
    /// Each node is released as 32 bytes, so freeing 2 nodes passes 64 to qow.
    /// </summary>
    internal static unsafe void DeallocateTreeNodes(std.AllocatorRef* allocator, std.aev* _Ptr, ulong _Count)
    {
        qow((void*)_Ptr, _Count * 32uL);
    }

    internal static unsafe std.aeu* HeaderRef(std.aeu* _Val)
    {
        std.aeu* _Result = _Val;
        return _Result;
    }

    internal static unsafe std.adx* MapRef(std.adx* _Arg)
    {
        std.adx* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.AllocatorRef* NodeAllocatorRef(std.AllocatorRef* _Arg)
    {
        std.AllocatorRef* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.aec* TreeRef(std.aec* _Arg)
    {
        std.aec* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// The comparator argument is only passed through. InitTreeBase receives the tag read from args
    /// through riz.
    /// </summary>
    internal static unsafe std.afe* ConstructTreeNode(std.afe* node, std._One_then_variadic_args_t tag, std.asq* _Val1, std._Zero_then_variadic_args_t* args)
    {
        TreeNodeRef(_Val1);
        InitTreeBase((std.aff*)node, *riz(args));
        return node;
    }

    internal static unsafe void SwapTreeNodes(std.asq* _Left, std.asq* _Right)
    {
        vzr(_Left, _Right);
    }

    internal static unsafe void SwapNodePointers(std.aev** _Left, std.aev** _Right)
    {
        vzs(_Left, _Right);
    }

    /// <summary>
    /// Placement-constructs an 8-byte slot at _Ptr and copies the node pointer from value into it.
    /// </summary>
    internal static unsafe void ConstructNodePointer(std.AllocatorRef* allocator, std.aev** _Ptr, std.aev** value)
    {
        *(long*)@new(8uL, (void*)_Ptr) = *(long*)NodePointerRef(value);
    }

    internal static unsafe std.ado* InitTreeNodeLink(std.ado* node)
    {
        vzq((std.afk*)node);
        std.ado* _Result = node;
        return _Result;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of node through ClearNodeLink, leaving a null link.
    /// </summary>
    internal static unsafe std.ado* ResetTreeNode(std.ado* node)
    {
        ClearNodeLink((std.afk*)node);
        return node;
    }

    /// <summary>
    /// Compares two keys with the comparator view at the tree's own address, so the order is
    /// ascending uint.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLessThanForTree(std.aec* tree, uint* _Left, uint* _Right)
    {
        return KeyLessThan(GetTreeHeaderBase((std.aem*)tree), _Left, _Right);
    }

    internal static unsafe void NoopTreeInit(std.aec* tree, std._Not_a_node_tag tag)
    {
    }

    internal static unsafe std.afk* ClearNodeLink(std.afk* link)
    {
        *(long*)link = 0L;
        return link;
    }

    internal static unsafe uint* KeyPointer(uint* _Arg)
    {
        uint* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.AllocatorRef* TreeAllocatorRef(std.AllocatorRef* _Arg)
    {
        std.AllocatorRef* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.afe* ConstructTreeNodeWithAllocator(std.afe* node, std._One_then_variadic_args_t tag, std.asq* _Val1, std._One_then_variadic_args_t* args, std.AllocatorRef* _Al)
    {
        TreeNodeRef(_Val1);
        InitTreeBaseWithAllocator((std.aff*)node, *ArgRef(args), TreeAllocatorRef(_Al));
        return node;
    }

    internal static unsafe std.asq* TreeNodeRef(std.asq* _Arg)
    {
        std.asq* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// The allocator view has nothing to set up; wac prepares the tree header.
    /// </summary>
    internal static unsafe std.aff* InitTreeBase(std.aff* tree, std._Zero_then_variadic_args_t tag)
    {
        NodeAllocatorPassThrough((std.AllocatorRef*)tree);
        wac((std.aeu*)tree);
        return tree;
    }

    internal static unsafe ulong* CountRef(ulong* _Arg)
    {
        ulong* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.aev** NodePointerRef(std.aev** _Arg)
    {
        std.aev** _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.AllocatorRef* NodeAllocatorPassThrough(std.AllocatorRef* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Reports the node limit from the tree's allocator view.
    /// </summary>
    internal static unsafe ulong GetMaxTreeSize(std.aec* tree)
    {
        ulong result = MaxNodeCount(GetTreeAllocator((std.aem*)tree));
        return result;
    }

    /// <summary>
    /// The constant equals ulong.MaxValue / 32, which is 2^59 - 1. Multiplying any count up to it
    /// by the 32-byte node size therefore stays within 64 bits.
    /// </summary>
    internal static unsafe ulong MaxNodeCount(std.AllocatorRef* allocator)
    {
        ulong result = 576460752303423487uL;
        return result;
    }

    internal static unsafe std.AllocatorRef* GetTreeAllocator(std.aem* tree)
    {
        std.AllocatorRef* _Result = GetTreeAllocatorBase(GetTreeBase((std.afe*)tree));
        return _Result;
    }

    internal static unsafe std.AllocatorRef* GetTreeAllocatorBase(std.aff* tree)
    {
        std.AllocatorRef* _Result = (std.AllocatorRef*)tree;
        return _Result;
    }

    internal static unsafe std.asq* TreeNodeRefPlain(std.asq* _Arg)
    {
        std.asq* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.aev** NodePointerRefPlain(std.aev** _Arg)
    {
        std.aev** _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// wan builds a node holding the key that _Val points to.
    /// </summary>
    internal static unsafe std.aev* CreateTreeNodeForKey(std.aec* tree, std._Not_a_node_tag tag, uint* _Val)
    {
        std.aev* _Result = wan((std.aem*)tree, KeyPointer(_Val));
        return _Result;
    }

    internal static unsafe std._One_then_variadic_args_t* ArgRef(std._One_then_variadic_args_t* _Arg)
    {
        std._One_then_variadic_args_t* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.aff* InitTreeBaseWithAllocator(std.aff* tree, std._One_then_variadic_args_t tag, std.AllocatorRef* _Val1)
    {
        TreeAllocatorRef(_Val1);
        wac((std.aeu*)tree);
        return tree;
    }

    internal static unsafe std.ado* NodeLinkRef(std.ado* _Arg)
    {
        std.ado* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.ado* NodeLinkRefPlain(std.ado* _Arg)
    {
        std.ado* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// Hands _Pnode to syi along with the allocator obtained from sta.
    /// </summary>
    internal static unsafe void FreeTreeNode(std.aem* tree, std.aev* _Pnode)
    {
        syi(sta(tree), _Pnode);
    }

    /// <summary>
    /// Placement-constructs a 4-byte slot at _Ptr and copies the uint key from value into it.
    /// </summary>
    internal static unsafe void ConstructKeyNode(std.AllocatorRef* allocator, uint* _Ptr, uint* value)
    {
        *(int*)@new(4uL, (void*)_Ptr) = *(int*)KeyPointer(value);
    }

    /// <summary>
    /// The disk number is read as the first 4 bytes of a CDiskInfo entry.
    /// </summary>
    internal static unsafe int GetDiskNumber(meta.CDiskInfo* disk)
    {
        int result = *(int*)disk;
        return result;
    }

    /// <summary>
    /// Scans the disks in order and returns the first entry whose number matches, or null if none
    /// does or the vector is empty. diskNumber is cast to int, so comparison is by bit pattern; for
    /// example, 0xFFFFFFFF matches a stored -1.
    /// </summary>
    internal static unsafe meta.CDiskInfo* FindDiskByNumber(std.aco* disks, uint diskNumber)
    {
        for (ulong index = 0; index < siq(disks); index++)
        {
            meta.CDiskInfo* disk = abep(disks, index);
            if (GetDiskNumber(disk) == (int)diskNumber)
            {
                return disk;
            }
        }
        return null;
    }

    /// <summary>
    /// Initializes an empty partition list through InitPartitionBase, then InitPartitionContainer,
    /// then wbo.
    /// </summary>
    internal static unsafe std.aln* InitPartitionList(std.aln* list)
    {
        InitPartitionBase((std.alr*)list);
        return list;
    }

    internal static unsafe std.alr* InitPartitionBase(std.alr* partitionBase)
    {
        std._Zero_then_variadic_args_t tag = default;
        InitPartitionContainer((std.alv*)partitionBase, tag);
        return partitionBase;
    }

    /// <summary>
    /// Transfers _Right's buffer to list. After swapping the container bases, list takes _Right's
    /// begin, end and storage end. _Right is nulled, so its later DestroyPartitionList frees
    /// nothing. Any buffer list held before is overwritten and not released here.
    /// </summary>
    internal static unsafe void MovePartitionList(std.aln* list, std.aln* _Right, std.bh tag)
    {
        SwapPartitionBases((std.alr*)list, (std.alr*)_Right);
        *uiq((std.alr*)list) = *uiq((std.alr*)_Right);
        *ufo((std.alr*)list) = *ufo((std.alr*)_Right);
        *abhz((std.alr*)list) = *abhz((std.alr*)_Right);
        *uiq((std.alr*)_Right) = null;
        *ufo((std.alr*)_Right) = null;
        *abhz((std.alr*)_Right) = null;
    }

    internal static unsafe void SwapPartitionBases(std.alr* partitionBase, std.alr* _Right)
    {
        rpd((std._Container_base0*)ugg(partitionBase), (std._Container_base0*)ugg(_Right));
    }

    internal static unsafe std.als* PartitionAllocatorRef(std.als* _Arg)
    {
        std.als* _Result = _Arg;
        return _Result;
    }

    /// <summary>
    /// The allocator is only passed through; wbo does the container setup in
    /// InitPartitionContainerWithAllocator.
    /// </summary>
    internal static unsafe std.alr* InitPartitionBaseWithAllocator(std.alr* partitionBase, std.als* _Al)
    {
        std._One_then_variadic_args_t tag = default;
        InitPartitionContainerWithAllocator((std.alv*)partitionBase, tag, PartitionAllocatorPassThrough(_Al));
        return partitionBase;
    }

    internal static unsafe std.aln* PartitionListPassThrough(std.aln* _Arg)
    {
        std.aln* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.alv* InitPartitionContainer(std.alv* container, std._Zero_then_variadic_args_t tag)
    {
        InitPartitionAllocator((std.als*)container);
        wbo((std.alw*)container);
        return container;
    }

    internal static unsafe std.als* InitPartitionAllocator(std.als* allocator)
    {
        return allocator;
    }

    internal static unsafe std.als* PartitionAllocatorPassThrough(std.als* _Arg)
    {
        std.als* _Result = _Arg;
        return _Result;
    }

    internal static unsafe std.alv* InitPartitionContainerWithAllocator(std.alv* container, std._One_then_variadic_args_t tag, std.als* _Val1)
    {
        PartitionAllocatorPassThrough(_Val1);
        wbo((std.alw*)container);
        return container;
    }

    /// <summary>
    /// Builds the name's string block from path through qnf, and returns name.
    /// </summary>
    internal static unsafe diskmgmt.CDosDeviceName* InitDosDeviceName(diskmgmt.CDosDeviceName* name, std.NativeStringBlock* path)
    {
        qnf((std.NativeStringBlock*)name, path);
        return name;
    }

    /// <summary>
    /// Releases the name's string block through qoz.
    /// </summary>
    internal static unsafe void DestroyDosDeviceName(diskmgmt.CDosDeviceName* name)
    {
        qoz((std.NativeStringBlock*)name);
    }

    /// <summary>
    /// Returns the key pointer stored at the start of holder.
    /// </summary>
    internal static unsafe win_reg_key_t* GetWinRegKey(boost.asv* holder)
    {
        win_reg_key_t* result = *(win_reg_key_t**)holder;
        return result;
    }

    /// <summary>
    /// The setup info begins with a string block, which qoz releases; DiskSetupInfoBase exposes
    /// that same block.
    /// </summary>
    internal static unsafe void DestroyDiskSetupInfo(meta.CDiskSetupInfo* info)
    {
        qoz((std.NativeStringBlock*)info);
    }

    internal static unsafe std.NativeStringBlock* DiskSetupInfoBase(meta.CDiskSetupInfo* info)
    {
        std.NativeStringBlock* _Result = (std.NativeStringBlock*)info;
        return _Result;
    }

    /// <summary>
    /// Stores -1 as the empty marker, which is the Win32 INVALID_HANDLE_VALUE.
    /// </summary>
    internal static unsafe CHandlerWrap* InitHandleWrap(CHandlerWrap* wrap)
    {
        *(long*)wrap = -1L;
        return wrap;
    }

    /// <summary>
    /// Closes the handle only when one is held, then stores -1 again, so repeated calls do nothing.
    /// </summary>
    internal static unsafe void CloseHandleWrap(CHandlerWrap* wrap)
    {
        if (*(long*)wrap != -1L)
        {
            CloseHandle(*(void**)wrap);
            *(long*)wrap = -1L;
        }
    }

    /// <summary>
    /// Returns wdo(volume) minus wdq(volume); for example, 1000 and 200 give 800. Both are ulong,
    /// so the first must not be below the second.
    /// </summary>
    internal static unsafe ulong GetVolumeSize(diskmgmt.CVolume* volume)
    {
        ulong result = wdo(volume) - wdq(volume);
        return result;
    }

    internal static unsafe void SetBufferCapacity(ate* buffer, uint newSize)
    {
        uew((std.Block24M*)buffer, newSize);
    }

    /// <summary>
    /// The size from srv is cut to 32 bits, so only sizes up to uint.MaxValue come back intact.
    /// </summary>
    internal static unsafe uint GetBufferSize(ate* buffer)
    {
        uint result = (uint)srv((std.Block24M*)buffer);
        return result;
    }

    internal static unsafe void ClearBuffer(ate* buffer)
    {
        stf((std.Block24M*)buffer);
    }

    /// <summary>
    /// The node field holds a pointer to a 32-byte tree node, and the uint key occupies its last 4
    /// bytes, starting at offset 28.
    /// </summary>
    internal static unsafe uint* GetTreeNodeValue(std.ado* node)
    {
        uint* result = (uint*)(*(long*)node + 28L);
        return result;
    }

    /// <summary>
    /// Works like InitTreeNode, but takes the node pointer from ssz(header) instead of from the
    /// header's first field.
    /// </summary>
    internal static unsafe std.ado* InitTreeNodeFromMap(std.aec* tree, std.ado* node)
    {
        std.aeu* _Pnode = GetTreeHeader((std.aem*)tree);
        ssy(node, *(std.aev**)ssz(_Pnode), HeaderRef(_Pnode));
        std.ado* _Result = node;
        return _Result;
    }

    internal static unsafe void AddDiskExtent(std.NodeList* extents, _DISK_EXTENT* _Val)
    {
        AddExtentInternal(extents, _Val);
    }

    /// <summary>
    /// When HasListElements returns true, the extent is built in place at the end pointer.
    /// Otherwise wgb receives the end position and the extent.
    /// </summary>
    internal static unsafe void AddExtentInternal(std.NodeList* extents, _DISK_EXTENT* extent)
    {
        if (HasListElements(extents))
        {
            EmplaceExtent(extents, ForwardExtentPointer(extent));
        }
        else
        {
            wgb(extents, *abfv((std.NodeListBase*)extents), ForwardExtentPointer(extent));
        }
    }

    /// <summary>
    /// The extent is constructed at the current end, DestroyExtentRangeNoOp is called with the
    /// empty range (end, end), and the end advances by one 24-byte extent.
    /// </summary>
    internal static unsafe void EmplaceExtent(std.NodeList* extents, _DISK_EXTENT* extent)
    {
        wga(ssh((std.NodeListBase*)extents), ForwardExtentPtr(*abfv((std.NodeListBase*)extents)), ForwardExtentPointer(extent));
        DestroyExtentRangeNoOp(extents, *abfv((std.NodeListBase*)extents), *abfv((std.NodeListBase*)extents));
        _DISK_EXTENT** last = abfv((std.NodeListBase*)extents);
        *(long*)last = *(long*)last + 24L;
    }

    internal static unsafe void AddEntry(std.Block24I* entries, Element* _Val)
    {
        AddEntryInternal(entries, ForwardElementPointer(_Val));
    }

    /// <summary>
    /// When HasVectorElements returns true, the entry is built in place at the end. Otherwise wgg
    /// receives the end position from wer.
    /// </summary>
    internal static unsafe void AddEntryInternal(std.Block24I* entries, Element* entry)
    {
        if (HasVectorElements(entries))
        {
            EmplaceEntry(entries, ForwardElementRef(entry));
        }
        else
        {
            wgg(entries, *wer((std.ContainerRoot*)entries), ForwardElementRef(entry));
        }
    }

    /// <summary>
    /// The entry is constructed at the current end, and the end pointer then advances by 24 bytes,
    /// one Element.
    /// </summary>
    internal static unsafe void EmplaceEntry(std.Block24I* entries, Element* entry)
    {
        ConstructElementInPlace(GetContainerBase((std.ContainerRoot*)entries), ForwardElementPtr(*wer((std.ContainerRoot*)entries)), ForwardElementRef(entry));
        DestroyElementRangeNoOp(entries, *wer((std.ContainerRoot*)entries), *wer((std.ContainerRoot*)entries));
        Element** last = wer((std.ContainerRoot*)entries);
        *(long*)last = *(long*)last + 24L;
    }

    internal static unsafe void AddVolume(std.VolumeVector* volumes, diskmgmt.CVolume* _Val)
    {
        AddVolumeInternal(volumes, ForwardVolumePointer(_Val));
    }

    /// <summary>
    /// When HasVolumes returns true, the volume is built in place at the end. Otherwise wgk
    /// receives the end position from spn.
    /// </summary>
    internal static unsafe void AddVolumeInternal(std.VolumeVector* volumes, diskmgmt.CVolume* volume)
    {
        if (HasVolumes(volumes))
        {
            EmplaceVolume(volumes, ForwardVolumeRef(volume));
        }
        else
        {
            wgk(volumes, *spn((std.VolumeVectorBase*)volumes), ForwardVolumeRef(volume));
        }
    }

    /// <summary>
    /// The volume is constructed at the end position from tfc, and the end advances by 496 bytes,
    /// one CVolume.
    /// </summary>
    internal static unsafe void EmplaceVolume(std.VolumeVector* volumes, diskmgmt.CVolume* volume)
    {
        ConstructVolumeInPlace(sre((std.VolumeVectorBase*)volumes), tfc(*spn((std.VolumeVectorBase*)volumes)), ForwardVolumeRef(volume));
        DestroyVolumeRangeNoOp(volumes, *spn((std.VolumeVectorBase*)volumes), *spn((std.VolumeVectorBase*)volumes));
        diskmgmt.CVolume** last = spn((std.VolumeVectorBase*)volumes);
        *(long*)last = *(long*)last + 496L;
    }

    /// <summary>
    /// Returns the negation of AreIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqual(std.VectorIterator* iterator, std.VectorIterator* _Right)
    {
        return !AreIteratorsEqual(iterator, _Right);
    }

    /// <summary>
    /// Steps the iterator forward by one 32-byte string block and returns the same iterator.
    /// </summary>
    internal static unsafe std.VectorIterator* AdvanceIterator(std.VectorIterator* iterator)
    {
        *(long*)iterator = *(long*)iterator + 32L;
        std.VectorIterator* _Result = iterator;
        return _Result;
    }

    /// <summary>
    /// Returns the string block pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe std.NativeStringBlock* GetIteratorBase(std.VectorIterator* iterator)
    {
        std.NativeStringBlock* _Result = *(std.NativeStringBlock**)iterator;
        return _Result;
    }
}
