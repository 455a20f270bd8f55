internal partial class Module1
{
    internal static unsafe char* AllocateChars(Native.Allocator* al, ulong _Count)
    {
        void* result = null;
        // With a zero count, both the limit test and the allocation are skipped, so result keeps
        // its initial null.
        if (_Count != 0L)
        {
            // The cap is half of ulong.MaxValue, so the byte size _Count * 2 cannot wrap. At the
            // cap, 9223372036854775807 * 2 = 18446744073709551614, which still fits in a ulong.
            if (9223372036854775807uL < _Count)
            {
                atzf();
                return null;
            }

            // Each char takes two bytes, so a request for 10 chars asks @new for 20 bytes.
            result = @new(_Count * 2);
            if (result == null)
            {
                atzf();
                return null;
            }
        }

        return (char*)result;
    }

    /// <summary>
    /// Copies the 8-byte pointer held at _Val into the slot at _Ptr. A null _Ptr is accepted,
    /// nothing is written and the call still counts as success. The allocator argument is not read.
    /// </summary>
    internal static unsafe void AssignPointerSafe(Native.CharAllocatorAlt* al, char** _Ptr, char** _Val)
    {
        char** ptr = _Ptr;
        // success turns true only after the write completes, so the finally block calls
        // delete(ptr, _Ptr) only when the copy throws.
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Ptr = *(long*)_Val;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Same copy-into-slot steps as AssignPointerSafe, with the allocator passed as _Al and
    /// likewise not read.
    /// </summary>
    internal static unsafe void AssignPointerChecked(Native.CharAllocatorAlt* _Al, char** _Ptr, char** _Val)
    {
        char** ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Ptr = *(long*)_Val;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe char** PassThroughCharPointer(char** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same copy-into-slot steps again, taking a Native.Allocator. A null slot counts as success
    /// and receives nothing.
    /// </summary>
    internal static unsafe void AssignPointerGuarded(Native.Allocator* al, char** _Ptr, char** _Val)
    {
        char** ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Ptr = *(long*)_Val;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Exchanges the two node pointers through a temporary. Afterwards *_Left holds what *_Right
    /// held, and the reverse.
    /// </summary>
    internal static unsafe void SwapNodes(cnt.NativeString** _Left, cnt.NativeString** _Right)
    {
        cnt.NativeString* value = *_Left;
        *_Left = *_Right;
        *_Right = value;
    }

    internal static unsafe cnt.NativeString** PassThroughNodePointer(cnt.NativeString** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Views the container's memory as a StringBuffer and passes it with initialSize to actp. It
    /// then returns the same pointer so calls can be chained.
    /// </summary>
    internal static unsafe cnt.TreeContainer* InitializeContainer(cnt.TreeContainer* al, ulong initialSize)
    {
        actp((Native.StringBuffer*)(void*)al, initialSize);
        return al;
    }

    /// <summary>
    /// Reads the first 8 bytes of the handle as the container pointer it stores. The handle itself
    /// is left unchanged.
    /// </summary>
    internal static unsafe cnt.TreeContainer* GetContainerHandle(boost.NodeHandle* ptr)
    {
        return *(cnt.TreeContainer**)ptr;
    }

    /// <summary>
    /// Same first-field read as GetContainerHandle, applied to a key handle.
    /// </summary>
    internal static unsafe crypto.CKey* GetCipherKey(boost.KeyHandle* ptr)
    {
        return *(crypto.CKey**)ptr;
    }

    internal static unsafe void ResetBuffer(Native.StringBuffer* buffer)
    {
        // Clears the buffer through actw. DeleteContainer and ClearContainer call the same routine
        // on a container cast to a StringBuffer.
        actw(buffer);
    }

    /// <summary>
    /// The data pointer sits in the buffer's first field. GetBufferOffset adds its position to this
    /// same field.
    /// </summary>
    internal static unsafe sbyte* GetBufferData(Native.StringBuffer* buffer)
    {
        return *(sbyte**)buffer;
    }

    /// <summary>
    /// Copies only the first 8 bytes, the data pointer, into copy and returns copy. The buffer is
    /// not modified.
    /// </summary>
    internal static unsafe Native.BufferCopy* CopyBufferTo(Native.StringBuffer* buffer, Native.BufferCopy* copy)
    {
        *(long*)copy = *(long*)buffer;
        return copy;
    }

    internal static unsafe Native.IteratorTarget* ReturnIteratorTarget(Native.NativeBlock24R* al, Native.IteratorTarget* target)
    {
        return target;
    }

    internal static unsafe ulong GetMaxBufferSize(Native.StringBuffer* buffer)
    {
        // Returns ulong.MaxValue whatever buffer is passed, so it never limits a caller by the
        // buffer's contents.
        return ulong.MaxValue;
    }

    internal static unsafe void ClearRange(Native.StringBuffer* buffer, sbyte* _First, sbyte* _Last)
    {
    }

    internal static unsafe void DestroyRange(sbyte* _First, sbyte* _Last, Native.IteratorTarget* _Al)
    {
    }

    internal static unsafe void DestroyRange(sbyte* _First, sbyte* _Last, Native.IteratorTarget* _Al, Native._Scalar_ptr_iterator_tag tag)
    {
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromKey(boost.detail.sp_any_pointer* target, boost.KeyHandle* source)
    {
        return target;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromCipherKey(boost.detail.sp_any_pointer* target, crypto.CKey* source)
    {
        return target;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromHandle(boost.detail.sp_any_pointer* target, boost.NodeHandle* source)
    {
        return target;
    }

    internal static unsafe boost.detail.sp_any_pointer* AssignFromContainer(boost.detail.sp_any_pointer* target, cnt.TreeContainer* source)
    {
        return target;
    }

    internal static unsafe void* GetTargetNull(boost.detail.DeleterBase* deleter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetPointerNull(boost.detail.DeleterBase* deleter)
    {
        return null;
    }

    internal static unsafe void* GetTypeNull(boost.detail.DeleterState* deleter, type_info* type)
    {
        return null;
    }

    internal static unsafe void* GetStateNull(boost.detail.DeleterState* deleter)
    {
        return null;
    }

    /// <summary>
    /// Runs afol on the key and then frees its storage. A null key skips both steps, so passing
    /// null does nothing.
    /// </summary>
    internal static unsafe void DeleteCipherKey(crypto.CKey* x)
    {
        if (x != null)
        {
            afol(x);
            delete(x);
        }
    }

    /// <summary>
    /// Clears the container with actw through its StringBuffer view and then frees it. A null
    /// pointer is skipped.
    /// </summary>
    internal static unsafe void DeleteContainer(cnt.TreeContainer* x)
    {
        if (x != null)
        {
            actw((Native.StringBuffer*)x);
            delete(x);
        }
    }

    /// <summary>
    /// Always runs afol, then uses bit 0 of flags to decide whether the memory is freed too. flags
    /// 1 or 3 free it; flags 0 or 2 leave it allocated. The pointer is returned in both cases, so
    /// after a free the caller must not dereference it.
    /// </summary>
    internal static unsafe void* DestroyCipherKeyFlagged(crypto.CKey* key, uint flags)
    {
        afol(key);
        if ((flags & 1u) != 0)
        {
            delete(key);
        }

        return key;
    }

    /// <summary>
    /// Same flagged pattern for containers: actw runs first, and delete follows only when bit 0 of
    /// flags is set.
    /// </summary>
    internal static unsafe void* DestroyContainerFlagged(cnt.TreeContainer* container, uint flags)
    {
        actw((Native.StringBuffer*)container);
        if ((flags & 1u) != 0)
        {
            delete(container);
        }

        return container;
    }

    /// <summary>
    /// Runs actw alone and leaves the container's memory allocated, unlike DeleteContainer.
    /// </summary>
    internal static unsafe void ClearContainer(cnt.TreeContainer* container)
    {
        actw((Native.StringBuffer*)container);
    }

    /// <summary>
    /// Runs acwb on the context viewed as a Block24A, then frees it only when bit 0 of flags is
    /// set. It returns the context pointer either way.
    /// </summary>
    internal static unsafe void* DestroyKeySetContext(PriviLix.SCliUserSingleKeySetCtx* context, uint flags)
    {
        acwb((Native.Block24A*)context);
        if ((flags & 1u) != 0)
        {
            delete(context);
        }

        return context;
    }

    /// <summary>
    /// Same acwb call as DestroyKeySetContext but never frees the memory.
    /// </summary>
    internal static unsafe void ClearKeySetContext(PriviLix.SCliUserSingleKeySetCtx* context)
    {
        acwb((Native.Block24A*)context);
    }

    internal static unsafe void ClearContextBase(Native.Block24A* vector)
    {
        acwb(vector);
    }

    /// <summary>
    /// Stores the vector's first field, the address of its first element, into the iterator.
    /// </summary>
    internal static unsafe Native.ContextIterator* CopyContextIterator(Native.Block24A* vector, Native.ContextIterator* iterator)
    {
        *(long*)iterator = *(long*)vector;
        return iterator;
    }

    /// <summary>
    /// Reads the vector's first field as a pointer to the first SUserCipherContext.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext* GetCipherContext(Native.Block24A* vector)
    {
        return *(PriviLix.SUserCipherContext**)vector;
    }

    internal static unsafe PriviLix.SUserCipherContext* GetCipherContextPointer(Native.NativeBlock8G* iterator)
    {
        return *(PriviLix.SUserCipherContext**)iterator;
    }

    /// <summary>
    /// Moves the stored address forward by 32 bytes, which is the element size AllocateContexts
    /// uses. Each call therefore steps to the next SUserCipherContext: from 0x1000 it moves to
    /// 0x1020.
    /// </summary>
    internal static unsafe Native.NativeBlock8G* AdvanceCipherContext(Native.NativeBlock8G* iterator)
    {
        *(long*)iterator = *(long*)iterator + 32;
        return iterator;
    }

    /// <summary>
    /// Compares the two stored addresses, not the contexts they point to. Two iterators over equal
    /// but separate contexts therefore count as different.
    /// </summary>
    internal static unsafe bool CipherContextNotEqual(Native.NativeBlock8G* iterator, Native.NativeBlock8G* _Right)
    {
        return *(long*)iterator != *(long*)_Right ? true : false;
    }

    internal static unsafe void ReleaseCipherContexts(Native.Block24A* vector, PriviLix.SUserCipherContext* first, PriviLix.SUserCipherContext* _ReAllocPosition)
    {
    }

    internal static unsafe Native.ContextAllocator* GetAllocatorReference(Native.ContextAllocator* al)
    {
        return al;
    }

    internal static unsafe Native.ContextAllocatorBase* GetRebindAllocator(Native.NativeBlock24A* al, Native.ContextAllocatorBase* target)
    {
        return target;
    }

    internal static unsafe PriviLix.SUserCipherContext* GetCipherContextValue(Native.NativeBlock8G* iterator)
    {
        return *(PriviLix.SUserCipherContext**)iterator;
    }

    /// <summary>
    /// Address comparison that returns the inverse of CipherContextNotEqual.
    /// </summary>
    internal static unsafe bool CipherContextIsEqual(Native.NativeBlock8G* iterator, Native.NativeBlock8G* _Right)
    {
        return *(long*)iterator == *(long*)_Right ? true : false;
    }

    /// <summary>
    /// Stores _Parg as the iterator's position. _Pvector is not kept anywhere.
    /// </summary>
    internal static unsafe Native.ContextIterator* InitializeIterator(Native.ContextIterator* iterator, PriviLix.SUserCipherContext* _Parg, Native._Container_base0* _Pvector)
    {
        *(long*)iterator = (nint)_Parg;
        return iterator;
    }

    internal static unsafe PriviLix.SUserCipherContext* GetIteratorTarget(Native.ContextIterator* iterator)
    {
        return *(PriviLix.SUserCipherContext**)iterator;
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContext(PriviLix.SUserCipherContext* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// This value is ulong.MaxValue / 32 rounded down, the largest element count whose byte size at
    /// 32 bytes per element still fits in a ulong.
    /// </summary>
    internal static unsafe ulong GetMaxCipherContextCount(Native.Block24A* al)
    {
        return 576460752303423487uL;
    }

    internal static unsafe Native.ContextAllocatorBase* GetAllocatorSelf(Native.ContextAllocatorBase* al)
    {
        return al;
    }

    /// <summary>
    /// Frees the whole block with delete. _Count is not used, so the number passed does not change
    /// what is released.
    /// </summary>
    internal static unsafe void DeallocateContexts(Native.ContextAllocatorBase* al, PriviLix.SUserCipherContext* _Ptr, ulong _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Same position store as InitializeIterator, but into a NativeBlock8G that
    /// AdvanceCipherContext and the equality helpers then read.
    /// </summary>
    internal static unsafe Native.NativeBlock8G* InitializeContextIterator(Native.NativeBlock8G* iterator, PriviLix.SUserCipherContext* _Parg, Native._Container_base0* _Pvector)
    {
        *(long*)iterator = (nint)_Parg;
        return iterator;
    }

    internal static unsafe void NoOpContextAssign(Native.NativeBlock8G* iterator, Native.NativeBlock8G* source)
    {
    }

    internal static unsafe void DeallocateContextArray(Native.ContextAllocator* al, PriviLix.SUserCipherContext* _Ptr, ulong count)
    {
        delete(_Ptr);
    }

    internal static unsafe PriviLix.SUserCipherContext* AllocateContexts(Native.ContextAllocatorBase* al, ulong _Count)
    {
        void* result = null;
        if (_Count != 0L)
        {
            // 576460752303423487 * 32 = 18446744073709551584, which is below ulong.MaxValue. Any
            // count that passes this test therefore yields a byte size that does not wrap.
            if (576460752303423487uL < _Count)
            {
                atzf();
                return null;
            }

            // A request for 4 contexts asks @new for 128 bytes.
            result = @new(_Count * 32);
            if (result == null)
            {
                // atzf runs both for an oversized count and for a null result from @new, and the
                // method returns null in both cases.
                atzf();
                return null;
            }
        }

        return (PriviLix.SUserCipherContext*)result;
    }

    internal static unsafe ulong GetMaxAllocationCount(Native.ContextAllocatorBase* al)
    {
        return 576460752303423487uL;
    }

    /// <summary>
    /// Same limit, size calculation and failure handling as AllocateContexts, for the
    /// ContextAllocator type.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext* AllocateContextArray(Native.ContextAllocator* al, ulong _Count)
    {
        void* result = null;
        if (_Count != 0L)
        {
            if (576460752303423487uL < _Count)
            {
                atzf();
                return null;
            }

            result = @new(_Count * 32);
            if (result == null)
            {
                atzf();
                return null;
            }
        }

        return (PriviLix.SUserCipherContext*)result;
    }

    internal static unsafe ulong GetMaxContextCount(Native.ContextAllocator* _Al)
    {
        return 576460752303423487uL;
    }

    internal static unsafe ulong GetMaxArrayCount(Native.ContextAllocator* al)
    {
        return 576460752303423487uL;
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContextPointer(PriviLix.SUserCipherContext* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Builds a context at _Ptr from _Val using acvl. A null _Ptr skips construction and counts as
    /// success.
    /// </summary>
    internal static unsafe void ConstructContextGuarded(Native.ContextAllocatorBase* al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                // If acvl throws, success stays false, so the finally block calls delete(ptr,
                // _Ptr) before the exception propagates.
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Same guarded construction as ConstructContextGuarded. The allocator is not read.
    /// </summary>
    internal static unsafe void ConstructContextChecked(Native.ContextAllocatorBase* al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Swaps two interface pointers through a temporary, leaving the objects themselves untouched.
    /// </summary>
    internal static unsafe void SwapCipherContexts(crypto.ICipherContext** _Left, crypto.ICipherContext** _Right)
    {
        crypto.ICipherContext* value = *_Left;
        *_Left = *_Right;
        *_Right = value;
    }

    /// <summary>
    /// Same size check and allocation as AllocateContexts. hint is not read, so it has no effect on
    /// where the block comes from.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext* AllocateContextBlock(ulong _Count, PriviLix.SUserCipherContext* hint)
    {
        void* result = null;
        if (_Count != 0L)
        {
            if (576460752303423487uL < _Count)
            {
                atzf();
                return null;
            }

            result = @new(_Count * 32);
            if (result == null)
            {
                atzf();
                return null;
            }
        }

        return (PriviLix.SUserCipherContext*)result;
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContextArgument(PriviLix.SUserCipherContext* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Guarded acvl construction identical to ConstructContextGuarded, taking a ContextAllocator.
    /// </summary>
    internal static unsafe void ConstructContextArray(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContextSource(PriviLix.SUserCipherContext* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same guarded construction again. A throw from acvl leads to delete(ptr, _Ptr) in the finally
    /// block.
    /// </summary>
    internal static unsafe void ConstructContextRange(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe crypto.ICipherContext** PassThroughCipherContextPointer(crypto.ICipherContext** _Arg)
    {
        return _Arg;
    }

    internal static unsafe Native._Nonscalar_ptr_iterator_tag CreateIteratorTag(PriviLix.SUserCipherContext* first, PriviLix.SUserCipherContext* last)
    {
        Native._Nonscalar_ptr_iterator_tag result = default(Native._Nonscalar_ptr_iterator_tag);
        return result;
    }

    /// <summary>
    /// Forwards the range [_First, _Last), the destination and the allocator to acyf, together with
    /// a null argument and a default nonscalar tag, and returns whatever acyf returns.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext* CopyContextRange(PriviLix.SUserCipherContext* _First, PriviLix.SUserCipherContext* _Last, PriviLix.SUserCipherContext* _Dest, Native.ContextAllocatorBase* _Al)
    {
        Native._Nonscalar_ptr_iterator_tag _Ptr_cat = default(Native._Nonscalar_ptr_iterator_tag);
        return acyf(_First, _Last, _Dest, _Al, null, _Ptr_cat);
    }

    /// <summary>
    /// Another copy of the guarded acvl construction, with a null _Ptr treated as success.
    /// </summary>
    internal static unsafe void ConstructContextValue(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe void ConstructContextFromSource(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Runs acvk on one element. Its memory is not freed here; DeallocateContexts handles that.
    /// </summary>
    internal static unsafe void DestroyContextElement(Native.ContextAllocatorBase* _Al, PriviLix.SUserCipherContext* _Ptr)
    {
        acvk(_Ptr);
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContextSourceAlt(PriviLix.SUserCipherContext* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Passes exactly the same arguments to acyf as CopyContextRange does, so the two methods
    /// behave the same.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext* MoveContextRange(PriviLix.SUserCipherContext* _First, PriviLix.SUserCipherContext* _Last, PriviLix.SUserCipherContext* _Dest, Native.ContextAllocatorBase* _Al)
    {
        Native._Nonscalar_ptr_iterator_tag _Ptr_cat = default(Native._Nonscalar_ptr_iterator_tag);
        return acyf(_First, _Last, _Dest, _Al, null, _Ptr_cat);
    }

    /// <summary>
    /// Writes _Src into the slot and returns the slot so calls can be chained.
    /// </summary>
    internal static unsafe PriviLix.SUserCipherContext** AssignContextPointer(PriviLix.SUserCipherContext** _Dest, PriviLix.SUserCipherContext* _Src)
    {
        *_Dest = _Src;
        return _Dest;
    }

    internal static unsafe sbyte* GetCharPointer(Native.CharPointerSource* source)
    {
        return *(sbyte**)source;
    }

    internal static unsafe void DestroyContextArrayElement(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr)
    {
        acvk(_Ptr);
    }

    internal static unsafe PriviLix.SUserCipherContext* GetNullContext(PriviLix.SUserCipherContext* context)
    {
        return null;
    }

    internal static unsafe void DestroyContextElements(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr)
    {
        acvk(_Ptr);
    }

    internal static unsafe void ConstructContextSafe(Native.ContextAllocatorBase* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Runs acvk on the context, then frees it only when bit 0 of flags is set. It returns the
    /// pointer either way.
    /// </summary>
    internal static unsafe void* DestroyContextFlagged(PriviLix.SUserCipherContext* context, uint flags)
    {
        acvk(context);
        if ((flags & 1u) != 0)
        {
            delete(context);
        }

        return context;
    }

    internal static unsafe PriviLix.SUserCipherContext* PassThroughContextTarget(PriviLix.SUserCipherContext* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructContextSafeArray(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe void ConstructContextGuardedArray(Native.ContextAllocator* _Al, PriviLix.SUserCipherContext* _Ptr, PriviLix.SUserCipherContext* _Val)
    {
        PriviLix.SUserCipherContext* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                acvl(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns whatever aczh gives for the container and elemId. Nothing is checked here.
    /// </summary>
    internal static unsafe sbyte* GetContainerElement(cnt.TreeContainer* container, ulong elemId)
    {
        return aczh(container, elemId);
    }

    internal static unsafe sbyte* GetNodeElement(cnt.NativeString* node, ulong elemId)
    {
        return acnv(node, elemId);
    }

    /// <summary>
    /// Calls aczj with the builder, true and a zero size.
    /// </summary>
    internal static unsafe void ResetStringBuilder(Native.StringBuilderBase* ps)
    {
        aczj(ps, true, 0uL);
    }

    internal static unsafe void ResetStringBuilderHandle(Native.StringBuilderHandle* al)
    {
        // Calls aczm with the handle, true and a zero size, mirroring ResetStringBuilder.
        aczm(al, true, 0uL);
    }

    internal static unsafe crypto.AllocatorRebind* PassThroughAllocator(crypto.AllocatorRebind* ptr)
    {
        return ptr;
    }

    /// <summary>
    /// Adds _Pos bytes to the data pointer with no range test, so the caller must keep _Pos inside
    /// the buffer. With data at 0x1000 and _Pos 5, the result is 0x1005.
    /// </summary>
    internal static unsafe sbyte* GetBufferOffset(Native.StringBuffer* buffer, ulong _Pos)
    {
        return (sbyte*)(*(long*)buffer + (long)_Pos);
    }

    internal static unsafe Native.ByteStringRef* CopyStringRef(Native.NativeBlob32E* source, Native.ByteStringRef* target)
    {
        return target;
    }

    internal static unsafe Native.WideStringAllocator* CopyWideStringRef(Native.NativeBlob32G* al, Native.WideStringAllocator* target)
    {
        return target;
    }

    /// <summary>
    /// Overwrites _Count * 2 bytes with zeros through SecureZeroMemory before freeing, so the
    /// released memory no longer holds the characters. For 8 chars, 16 bytes are cleared.
    /// </summary>
    internal static unsafe void DeallocateWideBuffer(Native.WideStringAllocator* _Al, char* _Ptr, ulong _Count)
    {
        SecureZeroMemory(_Ptr, _Count * 2);
        delete(_Ptr);
    }

    internal static unsafe ulong GetMaxStringSize(Native.StringBuilderBase* ps)
    {
        // Returns a fixed value one below ulong.MaxValue whatever builder is passed.
        return 18446744073709551614uL;
    }

    /// <summary>
    /// Same zero-then-free sequence as DeallocateWideBuffer, with count given in chars.
    /// </summary>
    internal static unsafe void DeallocateWideChars(crypto.AllocatorRebind* _Al, char* p, ulong count)
    {
        SecureZeroMemory(p, count * 2);
        delete(p);
    }

    internal static unsafe Native.WideStringAllocator* PassThroughWideString(Native.WideStringAllocator* al)
    {
        return al;
    }

    internal static unsafe ulong GetMaxStringLength(Native.StringBuilderHandle* al)
    {
        return 9223372036854775806uL;
    }

    /// <summary>
    /// Same limit and two-bytes-per-char sizing as AllocateChars. Zero returns null and failure
    /// calls atzf.
    /// </summary>
    internal static unsafe char* AllocateWideChars(Native.WideStringAllocator* al, ulong _Count)
    {
        void* result = null;
        if (_Count != 0L)
        {
            if (9223372036854775807uL < _Count)
            {
                atzf();
                return null;
            }

            result = @new(_Count * 2);
            if (result == null)
            {
                atzf();
                return null;
            }
        }

        return (char*)result;
    }

    internal static unsafe ulong GetMaxWideLength(Native.WideStringAllocator* al)
    {
        // Matches the limit that AllocateWideChars checks, so any count within it passes that
        // test.
        return 9223372036854775807uL;
    }

    internal static unsafe ulong GetMaxAllocatorSize(crypto.AllocatorRebind* _Al)
    {
        return 9223372036854775807uL;
    }

    /// <summary>
    /// Returns true exactly when adaw gives 0 for the two arguments, and false for any other
    /// result.
    /// </summary>
    internal static unsafe bool WideStringNotEqual(Native.GmValue* _Left, char* _Right)
    {
        return (adaw(_Left, _Right) == 0u) ? true : false;
    }

    internal static unsafe void NoOpStringAssign(Native.ByteStringRef* allocator, sbyte** _Ptr)
    {
    }

    internal static unsafe void NoOpWideAssign(Native.WideStringAllocator* allocator, char** _Ptr)
    {
    }

    /// <summary>
    /// Copies the pointer held at _Oldptr into the _Newptr slot. A null slot counts as success; a
    /// throw during the copy leads to delete(ptr, _Newptr).
    /// </summary>
    internal static unsafe void AssignStringGuarded(Native.ByteStringRef* _Copied, sbyte** _Newptr, sbyte** _Oldptr)
    {
        sbyte** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    /// <summary>
    /// Same guarded slot copy as AssignStringGuarded, for wide-char pointers.
    /// </summary>
    internal static unsafe void AssignWideStringGuarded(Native.WideStringAllocator* _Copied, char** _Newptr, char** _Oldptr)
    {
        char** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    internal static unsafe ulong GetMaxAllocCount(int tag, crypto.AllocatorRebind* _Al)
    {
        return 9223372036854775807uL;
    }

    internal static unsafe void NoOpByteStringDeallocate(crypto.ByteAllocator* _Al, sbyte** _Ptr)
    {
    }

    internal static unsafe void NoOpWideStringDeallocate(crypto.AllocatorRebind* _Al, char** _Ptr)
    {
    }

    /// <summary>
    /// Same guarded slot copy as the methods above. The allocator argument is not read.
    /// </summary>
    internal static unsafe void AssignAllocatedString(crypto.ByteAllocator* _Copied, sbyte** _Newptr, sbyte** _Oldptr)
    {
        sbyte** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    internal static unsafe void AssignAllocatedWideString(crypto.AllocatorRebind* _Copied, char** _Newptr, char** _Oldptr)
    {
        char** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    internal static unsafe void NoOpSizedStringDeallocate(int tag, crypto.ByteAllocator* _Al, sbyte** _Ptr)
    {
    }

    internal static unsafe void NoOpSizedWideDeallocate(int tag, crypto.AllocatorRebind* _Al, char** _Ptr)
    {
    }

    /// <summary>
    /// Guarded slot copy in which tag and the allocator are both ignored.
    /// </summary>
    internal static unsafe void AssignSizedString(int tag, crypto.ByteAllocator* _Copied, sbyte** _Newptr, sbyte** _Oldptr)
    {
        sbyte** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    /// <summary>
    /// Wide-char form of AssignSizedString. tag is not read.
    /// </summary>
    internal static unsafe void AssignSizedWideString(int tag, crypto.AllocatorRebind* _Copied, char** _Newptr, char** _Oldptr)
    {
        char** ptr = _Newptr;
        bool success = false;
        try
        {
            if (_Newptr == null)
            {
                success = true;
            }
            else
            {
                *(long*)_Newptr = *(long*)_Oldptr;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete(ptr, _Newptr);
            }
        }
    }

    internal static unsafe Native.GmValue* PassThroughWideStringView(Native.GmValue* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds an HRESULT from a Win32 code. Zero, and values whose top bit is set, pass through
    /// unchanged. Other values keep their low 16 bits and gain 0x80070000. For example, 5 becomes
    /// 0x80070005, 0 stays 0, and 0x80004005 is returned as is.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint result;
        // The cast to int makes codes with the top bit set negative, so they take this branch
        // together with zero.
        if ((int)x <= 0)
        {
            result = x;
        }
        else
        {
            uint num = (x & 0xFFFFu) | 0x80070000u;
            result = num;
        }

        return (int)result;
    }

    /// <summary>
    /// Raises the exception through RaiseException with no argument array and an argument count of
    /// zero.
    /// </summary>
    internal static unsafe void RaiseWin32Exception(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }

    /// <summary>
    /// Stores hr in the exception's first int field and returns the same exception.
    /// </summary>
    internal static unsafe ATL.CAtlException* SetAtlExceptionHResult(ATL.CAtlException* exception, int hr)
    {
        *(int*)exception = hr;
        return exception;
    }

    internal static unsafe void InitializeSection(ATL.CComCriticalSection* section)
    {
    }

    /// <summary>
    /// Returns 0 when atzk reports success with a nonzero result. When atzk returns 0, it reads
    /// GetLastError and converts it by the HRESULT_FROM_WIN32 rule.
    /// </summary>
    internal static unsafe int TryInitializeSection(ATL.CComCriticalSection* section)
    {
        int result = 0;
        if (atzk((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0)
        {
            uint lastError = GetLastError();
            // A last error of 8 becomes 0x80070008. A value already negative as an int is kept
            // unchanged.
            uint num = ((int)lastError <= 0) ? lastError : (((lastError & 0xFFFFu) | 0x80070000u));
            result = (int)num;
        }

        return result;
    }

    /// <summary>
    /// Deletes the critical section and always reports 0, so callers cannot detect a failure here.
    /// </summary>
    internal static unsafe int ReleaseSection(ATL.CComCriticalSection* section)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
        return 0;
    }

    /// <summary>
    /// Duplicates the BSTR with SysAllocStringByteLen, sized by SysStringByteLen. Copying by byte
    /// length keeps embedded zero chars. A null BSTR returns null with no allocation. Otherwise the
    /// caller owns the returned copy.
    /// </summary>
    internal static unsafe char* CopyBstr(ATL.CComBSTR* bstr)
    {
        ulong num = (ulong)(*(long*)bstr);
        if (num == 0L)
        {
            return null;
        }

        return SysAllocStringByteLen(*(sbyte**)bstr, SysStringByteLen(*(char**)bstr));
    }

    internal static unsafe bool IsBstrEmpty(ATL.CComBSTR* bstr)
    {
        // Tests only whether the BSTR pointer is null. A non-null string of zero length counts as
        // not empty.
        return *(long*)bstr == 0L;
    }

    /// <summary>
    /// Copies pSrc into the variant with VariantCopy and returns its HRESULT unchanged.
    /// </summary>
    internal static unsafe int CopyVariant(ATL.CComVariant* variant, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)variant, pSrc);
    }

    /// <summary>
    /// Transfers ownership by clearing source before handle is written. Passing the same object as
    /// both reads the value, nulls it, then stores it back, so the object keeps its handle.
    /// </summary>
    internal static unsafe ATL.CHandle* AssignHandleMove(ATL.CHandle* handle, ATL.CHandle* source)
    {
        void* value = *(void**)source;
        *(void**)source = null;
        *(void**)handle = value;
        return handle;
    }

    /// <summary>
    /// Overwrites the stored value without closing the handle it held before.
    /// </summary>
    internal static unsafe void SetHandle(ATL.CHandle* handle, void* h)
    {
        *(long*)handle = (long)h;
    }

    /// <summary>
    /// Returns the current value and zeroes the field, so the handle object no longer refers to it
    /// and the caller takes over responsibility for it.
    /// </summary>
    internal static unsafe void* DetachHandle(ATL.CHandle* handle)
    {
        nint result = (nint)(*(long*)handle);
        *(long*)handle = 0L;
        return (void*)result;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* PassThroughFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* releaser)
    {
        return releaser;
    }

    /// <summary>
    /// Registers adec through _atexit_m so it runs during process exit.
    /// </summary>
    internal static unsafe void RegisterExitCallback()
    {
        _atexit_m(&adec);
    }

    /// <summary>
    /// Copies _Rhs into target through __ExceptionPtrCopy and returns target.
    /// </summary>
    internal static unsafe Native.exception_ptr* AssignExceptionPtr(Native.exception_ptr* target, Native.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(target, _Rhs);
        return target;
    }

    /// <summary>
    /// Passes straight through to _hypot.
    /// </summary>
    internal static double hypot(double x, double y)
    {
        return _hypot(x, y);
    }

    internal static unsafe bool CharEquals(sbyte* _Left, sbyte* _Right)
    {
        // Compares one byte from each pointer, not whole strings.
        return *_Left == *_Right ? true : false;
    }

    /// <summary>
    /// Keeps only the low 8 bits of the int. For example, 300 becomes 44 and 255 becomes -1.
    /// </summary>
    internal static unsafe sbyte ToChar(int* meta)
    {
        return (sbyte)(*meta);
    }

    /// <summary>
    /// Going through byte turns negative chars positive: -1 becomes 255 and 65 stays 65. Results
    /// therefore lie in 0–255 and never equal the -1 from GetEofValue.
    /// </summary>
    internal static unsafe int ToInt(sbyte* ch)
    {
        return (byte)(*ch);
    }

    internal static unsafe bool IntEquals(int* _Left, int* _Right)
    {
        // Compares the two ints by value.
        return (*_Left == *_Right) ? true : false;
    }

    /// <summary>
    /// Maps the end-of-file value -1 to 0 and leaves every other value unchanged. For example, -1
    /// gives 0 and 65 gives 65.
    /// </summary>
    internal static unsafe int NormalizeEofValue(int* meta)
    {
        int result = *meta;
        int result2;
        if (result == -1)
        {
            result2 = 0;
        }
        else
        {
            result2 = result;
        }

        return result2;
    }

    internal static int GetEofValue()
    {
        return -1;
    }

    /// <summary>
    /// Copies the parent's first field into the iterator. A null parent leaves the iterator as it
    /// was.
    /// </summary>
    internal static unsafe void BindIteratorToContainer(Native._Iterator_base12* iterator, Native._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)iterator = *(long*)_Parent;
        }
    }

    internal static unsafe Native.mk* AssignSelf(Native.mk* target, Native.mk* source)
    {
        return target;
    }

    /// <summary>
    /// Passes the error to aubb through its exception base. Each Destroy…Error method below makes
    /// the same single call.
    /// </summary>
    internal static unsafe void DestroyLogicError(Native.logic_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyDomainError(Native.domain_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyInvalidArgument(Native.invalid_argument* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyLengthError(Native.length_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyOutOfRange(Native.out_of_range* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyRuntimeError(Native.runtime_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyOverflowError(Native.overflow_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyUnderflowError(Native.underflow_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyRangeError(Native.range_error* error)
    {
        aubb((Native.exception*)error);
    }

    /// <summary>
    /// Stores v as an 8-byte value in the holder's first field.
    /// </summary>
    internal static unsafe boost.ml* InitializeFromPointer(boost.ml* holder, sbyte* v)
    {
        *(long*)holder = (long)v;
        return holder;
    }

    internal static unsafe boost.mm* InitializeFromSbytePointer(boost.mm* holder, sbyte* v)
    {
        *(long*)holder = (long)v;
        return holder;
    }

    /// <summary>
    /// Stores v as a 4-byte int in the holder's first field.
    /// </summary>
    internal static unsafe boost.mn* InitializeFromInt(boost.mn* holder, int v)
    {
        *(int*)holder = v;
        return holder;
    }

    internal static unsafe void NoOpVoidAssign(void* target, void* source)
    {
    }

    internal static unsafe void NoOpException(Native.exception* exception)
    {
    }

    /// <summary>
    /// Compares by identity. Two distinct category objects never compare equal, even if their
    /// contents match.
    /// </summary>
    internal static unsafe bool CategoryEquals(Native.error_category* left, Native.error_category* right)
    {
        return ((void*)left == (void*)right) ? true : false;
    }

    /// <summary>
    /// Returns the first int field of the error code.
    /// </summary>
    internal static unsafe int GetErrorCodeValue(Native.error_code* code)
    {
        return *(int*)code;
    }

    /// <summary>
    /// Returns the first int field, as GetErrorCodeValue does.
    /// </summary>
    internal static unsafe int GetErrorConditionValue(Native.error_condition* condition)
    {
        return *(int*)condition;
    }

    internal static unsafe void DestroySystemErrorBase(Native._System_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroySystemError(Native.system_error* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyIosFailure(Native.ios_base.failure* failure)
    {
        aubb((Native.exception*)failure);
    }

    /// <summary>
    /// Calls atzr with fixed arguments 2048 and 3584 and returns the same ios_base.
    /// </summary>
    internal static unsafe Native.ios_base* SetIosBaseFlags(Native.ios_base* _Iosbase)
    {
        atzr(_Iosbase, 2048, 3584);
        return _Iosbase;
    }

    internal static unsafe Native._Ignore* PassThroughIgnore(Native._Ignore* ignore)
    {
        return ignore;
    }

    internal static unsafe Native.PairBase* AssignIteratorValue(Native.PairBase* target, Native.PairBase* source)
    {
        return target;
    }

    /// <summary>
    /// Identity comparison of the two categories, as in CategoryEquals.
    /// </summary>
    internal static unsafe bool BoostCategoryEquals(boost.system.error_category* left, boost.system.error_category* rhs)
    {
        return ((void*)left == (void*)rhs) ? true : false;
    }

    /// <summary>
    /// Stores auav's result in eae. feb below is filled the same way, and epj comes from auaw.
    /// </summary>
    internal static unsafe void InitializeEaeGlobal()
    {
        eae = auav();
    }

    internal static unsafe void InitializeFebGlobal()
    {
        feb = auav();
    }

    internal static unsafe void InitializeEpjGlobal()
    {
        epj = auaw();
    }

    /// <summary>
    /// Returns the first int field of the boost error code.
    /// </summary>
    internal static unsafe int GetBoostErrorCodeValue(boost.system.error_code* code)
    {
        return *(int*)code;
    }

    internal static void NoOpStartup()
    {
    }

    /// <summary>
    /// Calls CreateEventA with null security attributes. type is passed as the manual-reset flag,
    /// state as the initial-state flag, and mutex_name as the event name. It returns the handle the
    /// API gives back.
    /// </summary>
    internal static unsafe void* CreateNamedEvent(sbyte* mutex_name, boost.detail.win32.event_type type, boost.detail.win32.initial_event_state state)
    {
        return CreateEventA(null, (int)type, (int)state, mutex_name);
    }

    /// <summary>
    /// Single aubb call through the exception base, like the other Destroy methods.
    /// </summary>
    internal static unsafe void DestroyBadWeakPtr(boost.bad_weak_ptr* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyBadWeekday(boost.gregorian.bad_weekday* error)
    {
        aubb((Native.exception*)error);
    }

    internal static unsafe void DestroyBadDayOfYear(boost.gregorian.bad_day_of_year* error)
    {
        aubb((Native.exception*)error);
    }

    /// <summary>
    /// Last of the aubb forwarders. Its memory is not freed here.
    /// </summary>
    internal static unsafe void DestroyBadDayOfMonth(boost.gregorian.bad_day_of_month* error)
    {
        aubb((Native.exception*)error);
    }
}
