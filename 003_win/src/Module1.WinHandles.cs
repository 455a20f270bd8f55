/*
 * Works directly on native memory through raw pointers. Most wrapper types keep their one piece of
 * state, a handle, node address or element address, in their first 8 bytes, and the helpers here
 * read or rewrite that slot. The Windows wrappers for registry keys, generic handles, service
 * handles and files treat 0 as empty. Generic handles also treat all-ones as empty. Each wrapper
 * goes Set or Reset, then Close or Replace, and then Release or AndFree, or else Detach hands the
 * raw handle to the caller. The allocation helpers check the element count before multiplying it
 * into a byte size, and the iterator helpers step through nodes or 16-byte elements by changing
 * the stored address.
 */
using System.Runtime.InteropServices;

partial class Module1
{
    /// <summary>
    /// Copies one 8-byte pointer value from source into the slot at _Ptr; self is not read. If _Ptr
    /// is null nothing is written, but the constructed flag is still set, so the finally block
    /// frees nothing.
    /// </summary>
    unsafe internal static void AssignPointerGuarded (Native.BufferHolder * self, Native.PointerHolder ** _Ptr, Native.PointerHolder ** source)
    {
        // Saved before the copy so the finally block can pass the original address to delete if
        // the copy does not complete.
        Native.PointerHolder ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            // Set only after the copy finishes, so the finally block reaches delete only when an
            // exception leaves the try body early.
            constructed = true;
        }
        finally
        {
            // Runs on both normal and exceptional exit, and the flag decides whether the
            // two-argument delete is called with the saved and current pointers.
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Returns a block of _Count 48-byte records as RecordHolder, or null; the second argument is
    /// ignored.
    /// </summary>
    unsafe internal static Native.RecordHolder * AllocateBrdBlock (ulong _Count, Native.RecordHolder * unused)
    {
        void * result = null;
        // A zero count skips allocation and atzf entirely and returns null, so null here does not
        // by itself mean failure.
        if (_Count != 0ul)
        {
            // The limit keeps _Count * 48 within ulong range: 384307168202282325 * 48 is
            // 18446744073709551600, just under ulong.MaxValue, so a larger count leaves result
            // null instead of wrapping to a small size.
            if (_Count <= 384307168202282325ul)
            {
                result = @new(_Count * 48ul);
            }
            // Reached with null either because the count was over the limit or because @new
            // returned null; both cases call atzf and return null.
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.RecordHolder *)result;
    }
    /// <summary>
    /// Same steps and limit as AllocateBrdBlock, with 48-byte elements, but the result is typed as
    /// PointerHolder.
    /// </summary>
    unsafe internal static Native.PointerHolder * AllocateBrfBlock (ulong _Count, Native.PointerHolder * unused)
    {
        void * result = null;
        if (_Count != 0ul)
        {
            if (_Count <= 384307168202282325ul)
            {
                result = @new(_Count * 48ul);
            }
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.PointerHolder *)result;
    }
    /// <summary>
    /// Writes 1 into the first byte only; ClearBrq writes 0 into the same byte, and the rest of the
    /// block is left as it was.
    /// </summary>
    unsafe internal static void MarkBrqTrue (boost.detail.NativeBlock128 * self)
    {
        *((sbyte *)self) = 1;
    }
    unsafe internal static void MarkBrrTrue (boost.detail.NativeBlock136A * self)
    {
        *((sbyte *)self) = 1;
    }
    /// <summary>
    /// Returns self unchanged. The second argument is only there to select this overload; the other
    /// ReturnAnyPointerFrom methods below work the same way.
    /// </summary>
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointer (boost.detail.sp_any_pointer * self, boost.OpaqueBlock20 * unused)
    {
        return self;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromPort (boost.detail.sp_any_pointer * self, synch.completion_port_t * unused)
    {
        return self;
    }
    unsafe internal static int * ReturnIntPointer (int * t)
    {
        return t;
    }
    unsafe internal static boost.OpaqueBlock20 * ReturnBqgPointer (boost.OpaqueBlock20 * t)
    {
        return t;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromBqi (boost.detail.sp_any_pointer * self, boost.OpaqueBlock13 * unused)
    {
        return self;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromProcessor (boost.detail.sp_any_pointer * self, io.request.baseimpl.basic_async_request_processor_t * unused)
    {
        return self;
    }
    unsafe internal static synch.completion_port_t ** ReturnPortPointerPointer (synch.completion_port_t ** _Arg)
    {
        return _Arg;
    }
    unsafe internal static void NoOpDeallocBrd (Native.AllocatorBrk * _Al, Native.RecordHolder ** _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrf (Native.AllocatorBrm * _Al, Native.PointerHolder ** _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrl (Native.AllocatorBrk * _Al, Native.NodeBrl * _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrn (Native.AllocatorBrm * _Al, Native.NodeBrn * _Ptr)
    {
    }
    unsafe internal static Native.RecordHolder ** ReturnBrdPointerPointer (Native.RecordHolder ** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same copy-then-flag steps as AssignPointerGuarded. The allocator argument _Al is never read,
    /// and the 8 bytes at source are copied as a raw long.
    /// </summary>
    unsafe internal static void AssignBrdPointerGuarded (Native.AllocatorBrk * _Al, Native.RecordHolder ** _Ptr, Native.RecordHolder ** source)
    {
        Native.RecordHolder ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static Native.PointerHolder ** ReturnBrfPointerPointer (Native.PointerHolder ** _Arg)
    {
        return _Arg;
    }
    unsafe internal static void AssignBrfPointerGuarded (Native.AllocatorBrm * _Al, Native.PointerHolder ** _Ptr, Native.PointerHolder ** source)
    {
        Native.PointerHolder ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Exchanges the two stored pointer values through a temporary. _Left is read before it is
    /// overwritten, so its old value ends up in _Right.
    /// </summary>
    unsafe internal static void SwapProcessorPointers (io.request.async_request_processor_t ** _Left, io.request.async_request_processor_t ** _Right)
    {
        io.request.async_request_processor_t * _Tmp = *_Left;
        *_Left = *_Right;
        *_Right = _Tmp;
    }
    unsafe internal static void ResetPortSharedPointer (boost.OpaqueBlock20 * ppx, synch.completion_port_t * p)
    {
        boost.detail.sp_any_pointer pt = default(boost.detail.sp_any_pointer);
        boost.detail.sp_any_pointer pu;
        pu = pt;
    }
    unsafe internal static void ResetProcessorSharedPointer (boost.OpaqueBlock13 * ppx, io.request.baseimpl.basic_async_request_processor_t * p)
    {
        boost.detail.sp_any_pointer pt = default(boost.detail.sp_any_pointer);
        boost.detail.sp_any_pointer pu;
        pu = pt;
    }
    internal static void DoNothing2 ()
    {
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromBez (boost.detail.sp_any_pointer * self, boost.ZeroCheck * unused)
    {
        return self;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromFile (boost.detail.sp_any_pointer * self, win.win_file_t * unused)
    {
        return self;
    }
    unsafe internal static void NoOpDeallocBrdChecked (Native.AllocatorBrk * self, Native.RecordHolder ** _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrfChecked (Native.AllocatorBrm * self, Native.PointerHolder ** _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrlChecked (Native.AllocatorBrk * self, Native.NodeBrl * _Ptr)
    {
    }
    unsafe internal static void NoOpDeallocBrnChecked (Native.AllocatorBrm * self, Native.NodeBrn * _Ptr)
    {
    }
    /// <summary>
    /// The name says no check, but the code tests _Ptr for null and uses the same guarded
    /// try/finally as AssignBrdPointerGuarded.
    /// </summary>
    unsafe internal static void AssignBrdPointerNoCheck (Native.AllocatorBrk * self, Native.RecordHolder ** _Ptr, Native.RecordHolder ** source)
    {
        Native.RecordHolder ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static void AssignBrfPointerNoCheck (Native.AllocatorBrm * self, Native.PointerHolder ** _Ptr, Native.PointerHolder ** source)
    {
        Native.PointerHolder ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static io.request.async_request_processor_t ** ReturnProcessorPointerPointer (io.request.async_request_processor_t ** _Arg)
    {
        return _Arg;
    }
    unsafe internal static void DisposePort (synch.completion_port_t * unused)
    {
    }
    unsafe internal static void DisposeProcessor (io.request.baseimpl.basic_async_request_processor_t * unused)
    {
    }
    /// <summary>
    /// Always returns null, whatever the type_info argument.
    /// </summary>
    unsafe internal static void * ReturnNullTypeInfo (boost.detail.BrwHolder * self, type_info * unused)
    {
        return null;
    }
    unsafe internal static void * ReturnNullPointer (boost.detail.BrwHolder * self)
    {
        return null;
    }
    /// <summary>
    /// Resets the first byte to 0 and returns self so the call can be chained; it is the
    /// counterpart of MarkBrqTrue.
    /// </summary>
    unsafe internal static boost.detail.NativeBlock128 * ClearBrq (boost.detail.NativeBlock128 * self)
    {
        *((sbyte *)self) = 0;
        return self;
    }
    unsafe internal static boost.detail.NativeBlock136A * ClearBrr (boost.detail.NativeBlock136A * self)
    {
        *((sbyte *)self) = 0;
        return self;
    }
    /// <summary>
    /// A null x is skipped entirely. DestroyFileHandle runs before delete, so the object is still
    /// valid memory while its handle is released.
    /// </summary>
    unsafe internal static void CloseFileHandleAndFree (win.win_file_t * x)
    {
        if (x != null)
        {
            DestroyFileHandle(x);
            delete((void *)x);
        }
    }
    /// <summary>
    /// Bit 0 of flags decides whether the object memory is freed after DestroyFileHandle. For
    /// example, flags 1 or 3 free it, and 0 or 2 only destroy the handle. The same address is
    /// returned in both cases.
    /// </summary>
    unsafe internal static void * ReleaseFileHandle (win.win_file_t * self, uint flags)
    {
        DestroyFileHandle(self);
        if ((flags & 1u) != 0u)
        {
            delete((void *)self);
        }
        return (void *)self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsFileInfoZero (util.CFileInfo * self)
    {
        // Reads the first 4 bytes of the file info as an int. IsFileInfoZero, IsFileInfoOne and
        // IsFileInfoTwo test that same field against 0, 1 and 2, so at most one of them is true.
        return *((int *)self) == 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsFileInfoOne (util.CFileInfo * self)
    {
        return *((int *)self) == 1;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsFileInfoTwo (util.CFileInfo * self)
    {
        return *((int *)self) == 2;
    }
    unsafe internal static void SetFileInfoPath (util.CFileInfo * self, Native.PathString * pathToFile)
    {
    }
    /// <summary>
    /// These casts reinterpret the block in place; nothing is copied, and the returned pointer
    /// aliases self.
    /// </summary>
    unsafe internal static util.CFileAttributes * ReturnFileAttributes (util.IntBlock8B * self)
    {
        return (util.CFileAttributes *)self;
    }
    unsafe internal static ulong * ReturnUlongPointer (util.Block16B * self)
    {
        return (ulong *)self;
    }
    unsafe internal static uint * ReturnUintPointer (util.IntBlock8 * self)
    {
        return (uint *)self;
    }
    unsafe internal static Native.PathString * ReturnPathPointer (util.Block40 * self)
    {
        return (Native.PathString *)self;
    }
    /// <summary>
    /// Reinterprets the bits: in an unchecked context, -1 becomes 4294967295.
    /// </summary>
    internal static uint ToUint (int value)
    {
        return (uint)value;
    }
    internal static uint FileTypeToUint (util.EFileType.FileTypeValue value)
    {
        return (uint)value;
    }
    /// <summary>
    /// True when the first 8 bytes of p are non-zero; the first argument is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsNonNullBdy (void * unused, boost.OpaqueBlock24 * p)
    {
        int result;
        if (*((long *)p) == 0L)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result != 0;
    }
    unsafe internal static long GetTime643 (long * _Time)
    {
        // Passes _Time straight to _time64 and returns its result.
        return _time64(_Time);
    }
    /// <summary>
    /// An iterator of this kind is one 8-byte slot holding a sbyte address. AssignStringIterator
    /// and SetStringIterator both store _Right there, and ReadStringIterator reads it back.
    /// </summary>
    unsafe internal static Native.BufferCopy * AssignStringIterator (Native.BufferCopy * _Iter, sbyte * _Right)
    {
        *((long *)_Iter) = (long)_Right;
        return _Iter;
    }
    unsafe internal static Native.BufferCopy * SetStringIterator (Native.BufferCopy * self, sbyte * _Right)
    {
        *((long *)self) = (long)_Right;
        return self;
    }
    unsafe internal static sbyte * ReadStringIterator (Native.BufferCopy * self)
    {
        return (sbyte *)*((long *)self);
    }
    /// <summary>
    /// Stores 0, the empty marker that CloseRegKey, CloseRegKeyIfOpen and ReleaseRegKey test before
    /// calling RegCloseKey.
    /// </summary>
    unsafe internal static win.win_reg_key_t * ResetRegKey (win.win_reg_key_t * self)
    {
        *((long *)self) = 0L;
        return self;
    }
    /// <summary>
    /// Stores hkey without looking at the slot, so any key already held is not closed here. Callers
    /// close it first, for example with CloseRegKey.
    /// </summary>
    unsafe internal static win.win_reg_key_t * SetRegKey (win.win_reg_key_t * self, HKEY__ * hkey)
    {
        *((long *)self) = (long)hkey;
        return self;
    }
    /// <summary>
    /// Skips an empty slot. After RegCloseKey the slot is set back to 0, so a second call does
    /// nothing instead of closing the same key twice. The RegCloseKey result is not checked.
    /// </summary>
    unsafe internal static void CloseRegKey (win.win_reg_key_t * self)
    {
        ulong hKey = (ulong)*((long *)self);
        if (hKey != 0ul)
        {
            RegCloseKey((HKEY__ *)hKey);
            *((long *)self) = 0L;
        }
    }
    /// <summary>
    /// Returns the raw key without giving up ownership; the wrapper still closes it later, so
    /// callers must not close it themselves.
    /// </summary>
    unsafe internal static HKEY__ * GetRegKeyHandle (win.win_reg_key_t * self)
    {
        return (HKEY__ *)*((long *)self);
    }
    /// <summary>
    /// Same steps as CloseRegKey: close only a non-zero key, then zero the slot.
    /// </summary>
    unsafe internal static void CloseRegKeyIfOpen (win.win_reg_key_t * self)
    {
        ulong hKey = (ulong)*((long *)self);
        if (0ul != hKey)
        {
            RegCloseKey((HKEY__ *)hKey);
            *((long *)self) = 0L;
        }
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool RegKeyHasValue (win.win_reg_key_t * self, Native.PathString * value_name)
    {
        // True when QueryRegValue returns any non-zero value, and false only for 0.
        int result;
        if (QueryRegValue(self, value_name) != 0u)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRegOpenSuccess (int lOpenRes)
    {
        // True only when lOpenRes is exactly 2 or 3. Every other value, including 0, gives false.
        if (3 != lOpenRes && 2 != lOpenRes)
        {
            return false;
        }
        return true;
    }
    unsafe internal static void ResizeContainer (cnt.Container * self, ulong newSize)
    {
        // Treats the container as a StringContainer and forwards newSize to ResizeString.
        ResizeString((Native.StringContainer *)self, newSize);
    }
    unsafe internal static Native.GmValue * ReturnGmPointer (Native.GmHolder * self)
    {
        // Reads the 8-byte slot back as a GmValue address.
        return (Native.GmValue *)*((long *)self);
    }
    unsafe internal static Native.SmallBlockD * CopyIteratorFromBsd (Native.Record16Bytes04 * self, Native.SmallBlockD * target)
    {
        *((long *)target) = *((long *)self);
        return target;
    }
    unsafe internal static int * ReturnIteratorValueAddress (Native.SmallBlockD * self)
    {
        // Adds 16 to the stored node address. For example, a node at address 1000 gives 1016.
        return (int *)(*((long *)self) + 16L);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IteratorNotEqual (Native.SmallBlockD * self, Native.SmallBlockD * _Right)
    {
        // Compares only the stored addresses, so two iterators are equal exactly when they hold
        // the same node.
        return *((long *)self) != *((long *)_Right);
    }
    unsafe internal static void FreeBsfNode (Native.LongBlockAC * self)
    {
        // Deletes the node whose address is in the slot but leaves that address in place; the slot
        // must not be read as a live node afterwards.
        delete((void *)*((long *)self));
    }
    unsafe internal static char * GetCharAt (Native.StringContainer * self, ulong _Pos)
    {
        // Each char is 2 bytes, so the offset is _Pos * 2 from the buffer address in the first
        // slot. For example, _Pos 3 gives buffer + 6. _Pos is not checked against any length.
        return (char *)((long)(_Pos * 2ul) + *((long *)self));
    }
    unsafe internal static void NoOpRangeAssign (Native.StringContainer * self, char * first, char * last)
    {
    }
    unsafe internal static Native.NativeBlob8K * CopyIteratorFromBsdToBsg (Native.Record16Bytes04 * self, Native.NativeBlob8K * target)
    {
        *((long *)target) = *((long *)self);
        return target;
    }
    unsafe internal static void ClearBsd (Native.Record16Bytes04 * self)
    {
        // Forwards to EraseBsdNodes, which does all the work.
        EraseBsdNodes(self);
    }
    unsafe internal static Native.BshHolder * ReturnBshPointer (Native.BshHolder * self)
    {
        return self;
    }
    unsafe internal static void FreeBsiNode (Native.LongBlockR * self)
    {
        delete((void *)*((long *)self));
    }
    unsafe internal static Native.NativeBlob24A ** ReturnBskPointerPointer (Native.NativeBlob24A * _Pnode)
    {
        // Reinterprets the node as a pointer to its own first 8-byte field, with no offset.
        return (Native.NativeBlob24A **)_Pnode;
    }
    unsafe internal static Native.SmallBlockD * SetIteratorNode (Native.SmallBlockD * self, Native.NativeBlob24A * _Pnode, Native.NativeBlob16D * _Plist)
    {
        *((long *)self) = (long)_Pnode;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IteratorEquals (Native.SmallBlockD * self, Native.SmallBlockD * _Right)
    {
        return *((long *)self) == *((long *)_Right);
    }
    unsafe internal static Native.GmValue * ReturnGmValue (Native.GmValue * _Val)
    {
        return _Val;
    }
    unsafe internal static void FreeBsiNodePointer (Native.LongBlockR * self, Native.NativeBlob24A * _Pnode)
    {
        // Deletes the node passed in; self is not read.
        delete((void *)_Pnode);
    }
    unsafe internal static Native.NativeBlob8D * SetBscNode (Native.NativeBlob8D * self, Native.NativeBlob24A * _Pnode, Native.NativeBlob16D * _Plist)
    {
        *((long *)self) = (long)_Pnode;
        return self;
    }
    unsafe internal static Native.NativeBlob8K * SetBsgNode (Native.NativeBlob8K * self, Native.NativeBlob24A * _Pnode, Native.NativeBlob16D * _Plist)
    {
        *((long *)self) = (long)_Pnode;
        return self;
    }
    unsafe internal static void FreeBsfNodePointer (Native.LongBlockAC * self, Native.NativeBlob24A * _Pnode)
    {
        delete((void *)_Pnode);
    }
    unsafe internal static Native.NativeBlob24A * CreateBsiHeadNode (Native.LongBlockR * self)
    {
        // Passes null for both extra arguments of CreateBsiNode.
        return CreateBsiNode(self, null, null);
    }
    unsafe internal static Native.VectorAllocator * ReturnBsmAlias (Native.LongBlockR * self, Native.VectorAllocator * target)
    {
        return target;
    }
    unsafe internal static void FreeBsmBlock (Native.VectorAllocator * self, Native.NativeBlob24A * _Ptr, ulong _Count)
    {
        // Frees the block without using _Count, so the same call serves any element count.
        delete((void *)_Ptr);
    }
    unsafe internal static Native.VectorAllocator * ReturnBsmSelf (Native.VectorAllocator * self)
    {
        return self;
    }
    unsafe internal static void FreeBsnBlock (Native.VectorAllocatorAlt * self, Native.NativeBlob24A * _Ptr, ulong unused)
    {
        delete((void *)_Ptr);
    }
    unsafe internal static Native.NativeBlob24A * AllocateBskFromBsm (Native.VectorAllocator * self, ulong _Count)
    {
        void * result = null;
        if (_Count != 0ul)
        {
            if (_Count <= 768614336404564650ul)
            {
                result = @new(_Count * 24ul);
            }
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.NativeBlob24A *)result;
    }
    unsafe internal static Native.VectorAllocatorAlt * ReturnBsnSelf (Native.VectorAllocatorAlt * self)
    {
        return self;
    }
    /// <summary>
    /// Same allocation steps and limit as AllocateBskFromBsm, reached through the
    /// VectorAllocatorAlt type.
    /// </summary>
    unsafe internal static Native.NativeBlob24A * AllocateBskFromBsn (Native.VectorAllocatorAlt * self, ulong _Count)
    {
        void * result = null;
        if (_Count != 0ul)
        {
            if (_Count <= 768614336404564650ul)
            {
                result = @new(_Count * 24ul);
            }
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.NativeBlob24A *)result;
    }
    unsafe internal static char * ReturnCharPointer (char * _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies one 2-byte char from source to _Ptr, using the same flag and finally pattern as the
    /// pointer versions. A null _Ptr writes nothing and frees nothing.
    /// </summary>
    unsafe internal static void AssignCharGuarded (Native.Allocator * self, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static void AssignCharGuardedAlt (Native.Allocator * self, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same 2-byte copy, but without try/finally, so nothing is ever freed here.
    /// </summary>
    unsafe internal static void AssignCharIfNotNull (Native.Allocator * self, char * _Ptr, char * source)
    {
        if (_Ptr != null)
        {
            *((ushort *)_Ptr) = *((ushort *)source);
        }
    }
    unsafe internal static int * ReturnIntPointerAlt (int * _Arg)
    {
        return _Arg;
    }
    unsafe internal static Native.NativeBlob24A ** ReturnBskPointerPointerAlt (Native.NativeBlob24A ** _Val)
    {
        return _Val;
    }
    unsafe internal static void NoOpBsmPointer (Native.VectorAllocator * self, Native.NativeBlob24A ** _Ptr)
    {
    }
    unsafe internal static int * ReturnIntPointerValue (int * _Val)
    {
        return _Val;
    }
    unsafe internal static void NoOpBsmIntPointer (Native.VectorAllocator * self, int * _Ptr)
    {
    }
    /// <summary>
    /// Copies an 8-byte node pointer with the guarded pattern; self is not read.
    /// </summary>
    unsafe internal static void AssignBskPointerGuarded (Native.VectorAllocator * self, Native.NativeBlob24A ** _Ptr, Native.NativeBlob24A ** source)
    {
        Native.NativeBlob24A ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Same 24-byte allocation and limit as AllocateBskFromBsm, but called without an allocator
    /// object.
    /// </summary>
    unsafe internal static Native.NativeBlob24A * AllocateBskBlock (ulong _Count, Native.NativeBlob24A * unused)
    {
        void * result = null;
        if (_Count != 0ul)
        {
            if (_Count <= 768614336404564650ul)
            {
                result = @new(_Count * 24ul);
            }
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (Native.NativeBlob24A *)result;
    }
    unsafe internal static Native.NativeBlob24A * ReturnBscNode (Native.NativeBlob8D * self)
    {
        // Reads the node address stored in the 8-byte slot.
        return (Native.NativeBlob24A *)*((long *)self);
    }
    unsafe internal static ulong MaxBsdSize (Native.Record16Bytes04 * self)
    {
        // Returns the same count limit that the 24-byte allocators check, so a size within this
        // maximum never overflows when multiplied by 24.
        return 768614336404564650ul;
    }
    unsafe internal static ulong MaxBsmSize (Native.VectorAllocator * self)
    {
        return 768614336404564650ul;
    }
    unsafe internal static ulong MaxBsnSize (Native.VectorAllocatorAlt * _Al)
    {
        return 768614336404564650ul;
    }
    unsafe internal static ulong MaxBsnSizeAlt (Native.VectorAllocatorAlt * self)
    {
        return 768614336404564650ul;
    }
    /// <summary>
    /// Guarded 2-byte copy like AssignCharGuarded, with the CharAllocatorAlt argument ignored.
    /// </summary>
    unsafe internal static void AssignJaGuarded (Native.CharAllocatorAlt * _Al, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static char * ReturnCharPointerAlt (char * _Arg)
    {
        return _Arg;
    }
    unsafe internal static void AssignJaGuardedAlt (Native.CharAllocatorAlt * _Al, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static char * ReturnCharPointerValue (char * _Arg)
    {
        return _Arg;
    }
    unsafe internal static void AssignJaIfNotNull (Native.CharAllocatorAlt * _Al, char * _Ptr, char * source)
    {
        if (_Ptr != null)
        {
            *((ushort *)_Ptr) = *((ushort *)source);
        }
    }
    unsafe internal static void NoOpBsnPointer (Native.VectorAllocatorAlt * _Al, Native.NativeBlob24A ** _Ptr)
    {
    }
    unsafe internal static void NoOpBsnIntPointer (Native.VectorAllocatorAlt * _Al, int * _Ptr)
    {
    }
    unsafe internal static Native.NativeBlob24A ** ReturnBskPointerPointerValue (Native.NativeBlob24A ** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Guarded 8-byte copy of a node pointer, reached through VectorAllocatorAlt.
    /// </summary>
    unsafe internal static void AssignBskPointerFromBsn (Native.VectorAllocatorAlt * _Al, Native.NativeBlob24A ** _Ptr, Native.NativeBlob24A ** source)
    {
        Native.NativeBlob24A ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Unguarded 2-byte copy; a null _Ptr is skipped.
    /// </summary>
    unsafe internal static void AssignJaIfNotNullAlt (Native.CharAllocatorAlt * self, char * _Ptr, char * _Val)
    {
        if (_Ptr != null)
        {
            *((ushort *)_Ptr) = *((ushort *)_Val);
        }
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromBin (boost.detail.sp_any_pointer * self, boost.BinHolder * unused)
    {
        return self;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromRegKey (boost.detail.sp_any_pointer * self, win.win_reg_key_t * unused)
    {
        return self;
    }
    unsafe internal static void AssignJaGuardedSecond (Native.CharAllocatorAlt * self, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static void AssignJaGuardedThird (Native.CharAllocatorAlt * self, char * _Ptr, char * source)
    {
        char * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((ushort *)_Ptr) = *((ushort *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Copies 4 bytes (one int) using the guarded pattern; self is not read.
    /// </summary>
    unsafe internal static void AssignIntGuarded (Native.VectorAllocator * self, int * _Ptr, int * source)
    {
        int * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    unsafe internal static void NoOpBsnPointerAlt (Native.VectorAllocatorAlt * self, Native.NativeBlob24A ** _Ptr)
    {
    }
    unsafe internal static void NoOpBsnIntPointerAlt (Native.VectorAllocatorAlt * self, int * _Ptr)
    {
    }
    unsafe internal static void AssignBskPointerGuardedAlt (Native.VectorAllocatorAlt * self, Native.NativeBlob24A ** _Ptr, Native.NativeBlob24A ** source)
    {
        Native.NativeBlob24A ** original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *((long *)_Ptr) = *((long *)source);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Always returns null.
    /// </summary>
    unsafe internal static void * ReturnNullBspTypeInfo (boost.detail.BspHolder * self, type_info * unused)
    {
        return null;
    }
    unsafe internal static void * ReturnNullBspPointer (boost.detail.BspHolder * self)
    {
        return null;
    }
    unsafe internal static void CloseRegKeyAndFree (win.win_reg_key_t * x)
    {
        // A null x is skipped. Otherwise a non-zero key is closed and zeroed before delete frees
        // the wrapper itself.
        if (x != null)
        {
            ulong hKey = (ulong)*((long *)x);
            if (hKey != 0ul)
            {
                RegCloseKey((HKEY__ *)hKey);
                *((long *)x) = 0L;
            }
            delete((void *)x);
        }
    }
    unsafe internal static void AssignIntGuardedAlt (Native.VectorAllocatorAlt * _Al, int * _Ptr, int * source)
    {
        int * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Closes a held key, then frees the wrapper only when bit 0 of flags is set. The same address
    /// is returned either way, so after a free it must not be dereferenced.
    /// </summary>
    unsafe internal static void * ReleaseRegKey (win.win_reg_key_t * self, uint flags)
    {
        ulong hKey = (ulong)*((long *)self);
        if (hKey != 0ul)
        {
            RegCloseKey((HKEY__ *)hKey);
            *((long *)self) = 0L;
        }
        if ((flags & 1u) != 0u)
        {
            delete((void *)self);
        }
        return (void *)self;
    }
    unsafe internal static void AssignIntGuardedSecond (Native.VectorAllocatorAlt * self, int * _Ptr, int * source)
    {
        int * original = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *_Ptr = *source;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void *)original, (void *)_Ptr);
            }
        }
    }
    /// <summary>
    /// Overwrites the slot without closing what it held; ReplaceHandle is the variant that closes
    /// first.
    /// </summary>
    unsafe internal static win.win_handle_t * SetHandle (win.win_handle_t * self, void * hHandle)
    {
        *((long *)self) = (long)hHandle;
        return self;
    }
    /// <summary>
    /// Stores 0, the empty value; all-ones is treated as empty too.
    /// </summary>
    unsafe internal static win.win_handle_t * ResetHandle (win.win_handle_t * self)
    {
        *((long *)self) = 0L;
        return self;
    }
    /// <summary>
    /// Handles three cases. For 0 nothing happens. For all-ones (ulong.MaxValue, -1 as a long) the
    /// slot is reset to 0 without calling CloseHandle. For any other value CloseHandle runs and the
    /// slot becomes 0.
    /// </summary>
    unsafe internal static void CloseHandleIfValid (win.win_handle_t * self)
    {
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            if (ulong.MaxValue == hResult)
            {
                *((long *)self) = 0L;
            }
            else
            {
                CloseHandle((void *)hResult);
                *((long *)self) = 0L;
            }
        }
    }
    /// <summary>
    /// Same three-way logic as CloseHandleIfValid.
    /// </summary>
    unsafe internal static void CloseHandleIfValidAlt (win.win_handle_t * self)
    {
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            if (ulong.MaxValue == hResult)
            {
                *((long *)self) = 0L;
            }
            else
            {
                CloseHandle((void *)hResult);
                *((long *)self) = 0L;
            }
        }
    }
    unsafe internal static void ReplaceHandle (win.win_handle_t * self, void * hHandle)
    {
        // Closes the handle already held by the same rules as CloseHandleIfValid, then stores
        // hHandle. If hHandle is the handle already held, it is closed first and then stored
        // again.
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            if (ulong.MaxValue == hResult)
            {
                *((long *)self) = 0L;
            }
            else
            {
                CloseHandle((void *)hResult);
                *((long *)self) = 0L;
            }
        }
        *((long *)self) = (long)hHandle;
    }
    /// <summary>
    /// Hands the raw handle to the caller and leaves -1 in the slot. IsHandleValid then reports
    /// false, and the close routines only reset it to 0 without calling CloseHandle.
    /// </summary>
    unsafe internal static void * DetachHandle (win.win_handle_t * self)
    {
        long hHandle = *((long *)self);
        *((long *)self) = -1L;
        return (void *)hHandle;
    }
    unsafe internal static void * ReturnHandleValue (win.win_handle_t * self)
    {
        // Returns the raw value without giving up ownership; the value may be 0 or -1.
        return (void *)*((long *)self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsHandleValid (win.win_handle_t * self)
    {
        // True only when the value is neither 0 nor all-ones. For example, 0 and -1 give false,
        // and 420 gives true.
        ulong hResult = (ulong)*((long *)self);
        if (0ul == hResult)
        {
            return false;
        }
        int result;
        if (ulong.MaxValue != hResult)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    unsafe internal static win.win_service_handle_t * SetServiceHandle (win.win_service_handle_t * self, SC_HANDLE__ * handle)
    {
        *((long *)self) = (long)handle;
        return self;
    }
    unsafe internal static win.win_service_handle_t * ResetServiceHandle (win.win_service_handle_t * self)
    {
        *((long *)self) = 0L;
        return self;
    }
    unsafe internal static void CloseServiceHandleIfValid (win.win_service_handle_t * self)
    {
        // Only 0 counts as empty here. Unlike win_handle_t, an all-ones value is passed to
        // CloseServiceHandle. The slot is zeroed after the close.
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            CloseServiceHandle((SC_HANDLE__ *)hResult);
            *((long *)self) = 0L;
        }
    }
    /// <summary>
    /// Same steps as CloseServiceHandleIfValid.
    /// </summary>
    unsafe internal static void CloseServiceHandleIfValidAlt (win.win_service_handle_t * self)
    {
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            CloseServiceHandle((SC_HANDLE__ *)hResult);
            *((long *)self) = 0L;
        }
    }
    unsafe internal static void ReplaceServiceHandle (win.win_service_handle_t * self, SC_HANDLE__ * handle)
    {
        // Closes a non-zero held handle before storing the new one; passing the same handle closes
        // it and then stores it again.
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            CloseServiceHandle((SC_HANDLE__ *)hResult);
            *((long *)self) = 0L;
        }
        *((long *)self) = (long)handle;
    }
    unsafe internal static SC_HANDLE__ * DetachServiceHandle (win.win_service_handle_t * self)
    {
        // Leaves 0 in the slot, unlike DetachHandle, which leaves -1; either way the wrapper no
        // longer closes the returned handle.
        long handle = *((long *)self);
        *((long *)self) = 0L;
        return (SC_HANDLE__ *)handle;
    }
    unsafe internal static SC_HANDLE__ * ReturnServiceHandleValue (win.win_service_handle_t * self)
    {
        return (SC_HANDLE__ *)*((long *)self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsServiceHandleValid (win.win_service_handle_t * self)
    {
        int result;
        // Any non-zero value counts as valid, including all-ones.
        if (0L != *((long *)self))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result != 0;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromBsq (boost.detail.sp_any_pointer * self, boost.BsqHolder * unused)
    {
        return self;
    }
    unsafe internal static boost.detail.sp_any_pointer * ReturnAnyPointerFromHandle (boost.detail.sp_any_pointer * self, win.win_handle_t * unused)
    {
        return self;
    }
    unsafe internal static void * ReturnNullBsrTypeInfo (boost.detail.BsrHolder * self, type_info * unused)
    {
        return null;
    }
    unsafe internal static void * ReturnNullBsrPointer (boost.detail.BsrHolder * self)
    {
        return null;
    }
    unsafe internal static void CloseHandleAndFree (win.win_handle_t * x)
    {
        // A null x is skipped. Otherwise the handle is closed or reset by the CloseHandleIfValid
        // rules, and then the wrapper is freed.
        if (x != null)
        {
            ulong hResult = (ulong)*((long *)x);
            if (0ul != hResult)
            {
                if (ulong.MaxValue == hResult)
                {
                    *((long *)x) = 0L;
                }
                else
                {
                    CloseHandle((void *)hResult);
                    *((long *)x) = 0L;
                }
            }
            delete((void *)x);
        }
    }
    unsafe internal static void * ReleaseHandle (win.win_handle_t * self, uint flags)
    {
        // Closes or resets the handle as in CloseHandleIfValid, then frees the wrapper only if bit
        // 0 of flags is set; the returned address is the same either way.
        ulong hResult = (ulong)*((long *)self);
        if (0ul != hResult)
        {
            if (ulong.MaxValue == hResult)
            {
                *((long *)self) = 0L;
            }
            else
            {
                CloseHandle((void *)hResult);
                *((long *)self) = 0L;
            }
        }
        if ((flags & 1u) != 0u)
        {
            delete((void *)self);
        }
        return (void *)self;
    }
    unsafe internal static void ClearBst (Native.VectorHolder * self)
    {
        // Forwards to ReleaseBstStorage.
        ReleaseBstStorage(self);
    }
    unsafe internal static Native.VectorIterator * CopyBstToBsu (Native.VectorHolder * self, Native.VectorIterator * target)
    {
        *((long *)target) = *((long *)self);
        return target;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool IsBezZero (boost.ZeroCheck * self)
    {
        // True when the first 8 bytes are all zero.
        return *((long *)self) == 0L;
    }
    unsafe internal static monitoring.CThreadTrace * ReturnThreadTracePointer (boost.VectorElement * self)
    {
        // Reads the first 8 bytes of the element as a CThreadTrace address.
        return (monitoring.CThreadTrace *)*((long *)self);
    }
    unsafe internal static boost.VectorElement * ReturnBssPointer (Native.VectorIterator * self)
    {
        return (boost.VectorElement *)*((long *)self);
    }
    unsafe internal static Native.VectorIterator * AdvanceBsu (Native.VectorIterator * self)
    {
        *((long *)self) = *((long *)self) + 16L;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool BsvNotEqual (Native.VectorIteratorAlt * self, Native.VectorIteratorAlt * _Right)
    {
        // Compares stored element addresses only.
        return *((long *)self) != *((long *)_Right);
    }
    unsafe internal static void NoOpBstRange (Native.VectorHolder * self, boost.VectorElement * first, boost.VectorElement * last)
    {
    }
    unsafe internal static Native.VectorBase * ReturnBswSelf (Native.VectorBase * self)
    {
        return self;
    }
    unsafe internal static Native.VectorAllocatorBss * ReturnBsySelf (Native.NativeBlock24O * self, Native.VectorAllocatorBss * target)
    {
        return target;
    }
    unsafe internal static Native.VectorIterator * SetBsuPointer (Native.VectorIterator * self, boost.VectorElement * _Parg, Native._Container_base0 * _Pvector)
    {
        *((long *)self) = (long)_Parg;
        return self;
    }
    unsafe internal static boost.VectorElement * ReturnBsvPointer (Native.VectorIteratorAlt * self)
    {
        return (boost.VectorElement *)*((long *)self);
    }
    unsafe internal static Native.VectorIteratorAlt * AdvanceBsv (Native.VectorIteratorAlt * self)
    {
        *((long *)self) = *((long *)self) + 16L;
        return self;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool BsvEquals (Native.VectorIteratorAlt * self, Native.VectorIteratorAlt * _Right)
    {
        return *((long *)self) == *((long *)_Right);
    }
    unsafe internal static ulong MaxBstSize (Native.VectorHolder * self)
    {
        // Equals 2^60 - 1, the largest count for which count * 16 stays within ulong range (2^64 -
        // 16). AllocateBssBlock uses the same limit.
        return 1152921504606846975ul;
    }
    unsafe internal static Native.VectorAllocatorBss * ReturnBsySelfAlt (Native.VectorAllocatorBss * self)
    {
        return self;
    }
    unsafe internal static void FreeBssBlock (Native.VectorAllocatorBss * self, boost.VectorElement * _Ptr, ulong _Count)
    {
        // Frees without using _Count.
        delete((void *)_Ptr);
    }
    unsafe internal static Native.VectorIterator * OffsetBsu (Native.VectorIterator * self, long _Off)
    {
        *((long *)self) = *((long *)self) + _Off * -16L;
        return self;
    }
    unsafe internal static Native.VectorIteratorAlt * SetBsvPointer (Native.VectorIteratorAlt * self, boost.VectorElement * _Parg, Native._Container_base0 * _Pvector)
    {
        *((long *)self) = (long)_Parg;
        return self;
    }
    unsafe internal static void NoOpBsvAssign (Native.VectorIteratorAlt * self, Native.VectorIteratorAlt * other)
    {
    }
    unsafe internal static void FreeBswBlock (Native.VectorBase * self, boost.VectorElement * _Ptr, ulong unused)
    {
        // Frees without using the count argument.
        delete((void *)_Ptr);
    }
    unsafe internal static boost.VectorElement * AllocateBssBlock (Native.VectorAllocatorBss * self, ulong _Count)
    {
        // Allocates _Count 16-byte elements. A zero count returns null without calling atzf, while
        // a count above 2^60 - 1 or a null from @new calls atzf and returns null.
        void * result = null;
        if (_Count != 0ul)
        {
            if (_Count <= 1152921504606846975ul)
            {
                result = @new(_Count * 16ul);
            }
            if (result == null)
            {
                atzf();
                return null;
            }
        }
        return (boost.VectorElement *)result;
    }
    unsafe internal static ulong MaxBsySize (Native.VectorAllocatorBss * self)
    {
        // Same limit as MaxBstSize and AllocateBssBlock.
        return 1152921504606846975ul;
    }
}
