internal partial class Module1
{
    /// <summary>
    /// Every release path in this class ends here. The import uses Cdecl, and SetLastError keeps
    /// the native last-error value readable after the call. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", CallingConvention=global::System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError=true)]
    [global::System.Security.SuppressUnmanagedCodeSecurity()]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    internal unsafe static extern void delete(void* p0);
    /// <summary>
    /// The reference holder keeps the raw target address in its first 8-byte field. This read
    /// returns that address as is, so an empty holder yields null rather than failing.
    /// </summary>
    internal unsafe static global::cnt.NativeString* NativeStringRefGet(global::boost.NativeStringRef* a) {
        return (global::cnt.NativeString*)*((long*)a);
    }

    /// <summary>
    /// Like the other ...RefGet helpers, this reinterprets the holder's first 8 bytes as the target
    /// pointer. It performs no empty check, so callers who need one use KeySetIdRefIsEmpty first.
    /// </summary>
    internal unsafe static global::crypto.CKeySetId* KeySetIdRefGet(global::boost.gg* a) {
        return (global::crypto.CKeySetId*)*((long*)a);
    }

    /// <summary>
    /// Returns the raw address stored in the holder's first field. It is identical to
    /// RepairRecRefArrow below; both exist so that the get and member-access call shapes resolve to
    /// the same read.
    /// </summary>
    internal unsafe static global::crypto.CRestoreKeyRepairRec* RepairRecRefGet(global::boost.gf* a) {
        return (global::crypto.CRestoreKeyRepairRec*)*((long*)a);
    }

    internal unsafe static global::crypto.CRestoreKeyRepairRec* RepairRecRefArrow(global::boost.gf* a) {
        return (global::crypto.CRestoreKeyRepairRec*)*((long*)a);
    }

    /// <summary>
    /// Hands the storage to acey with the requested initial size, then returns the same pointer so
    /// that a construction can be chained. The storage must already be allocated by the caller,
    /// because nothing is allocated here.
    /// </summary>
    internal unsafe static global::cnt.NativeString* ConstructNativeString(global::cnt.NativeString* a, ulong initialSize) {
        global::Module1.acey((global::Native.ha*)a, initialSize);
        return a;
    }
    /// <summary>
    /// Passes a straight to acff, which is also the first step of CheckedDelete and DestroyAndFree
    /// for NativeString. This call leaves the memory of a itself in place.
    /// </summary>
    internal unsafe static void DisposeBuffer(global::Native.ha* a) {
        global::Module1.acff(a);
    }
    /// <summary>
    /// Reads the first 8-byte field of a as a byte pointer. BufferPointer and BufferBegin read the
    /// same field, so all three see the same start address.
    /// </summary>
    internal unsafe static sbyte* BufferData(global::Native.ha* a) {
        return (sbyte*)*((long*)a);
    }

    internal unsafe static global::crypto.ByteAllocator* SelectAllocator(global::crypto.ByteAllocator* a) {
        return a;
    }

    /// <summary>
    /// Copies a's first 8-byte field into the iterator slot b and returns b. The iterator and the
    /// source therefore start at the same address, and later moves of the source do not update b.
    /// </summary>
    internal unsafe static global::Native.BufferCopy* BufferBegin(global::Native.ha* a, global::Native.BufferCopy* b) {
        (*((long*)b)) = (*((long*)a));
        return b;
    }

    /// <summary>
    /// The source block is ignored, and the caller-supplied slot b is returned as the allocator.
    /// Any state must therefore already be in b.
    /// </summary>
    internal unsafe static global::Native.ByteStringRef* GetAllocator(global::Native.NativeBlock24Q* a, global::Native.ByteStringRef* b) {
        return b;
    }
    internal unsafe static sbyte* BufferCopyPointer(global::Native.BufferCopy* a) {
        return (sbyte*)*((long*)a);
    }
    /// <summary>
    /// The largest ulong is returned as the element limit. This matches a 1-byte element: the
    /// Allocate below compares against the same value, so any size up to it passes.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.ha* a) {
        return 18446744073709551615UL;
    }
    /// <summary>
    /// The body is empty, so destroying a byte range costs nothing and frees nothing. Memory
    /// release happens separately through the deallocate paths.
    /// </summary>
    internal unsafe static void DestroyBufferRange(global::Native.ha* a, sbyte* _First, sbyte* _Last) {
    }

    internal unsafe static global::Native.ByteStringRef* SelectAllocator(global::Native.ByteStringRef* a) {
        return a;
    }

    internal unsafe static sbyte* Allocate(global::Native.ByteStringRef* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 18446744073709551615UL) {
                mem = global::Module1.@new(_Count);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte*)mem;
    }

    /// <summary>
    /// Runs SecureZeroMemory over _Count bytes at _Ptr and only then hands the pointer to delete,
    /// so the bytes are overwritten before the block is released. _Count must not exceed the
    /// block's real size, because that many bytes are passed. It must be the count used at
    /// allocation.
    /// </summary>
    internal unsafe static void SecureDeallocate(global::Native.ByteStringRef* a, sbyte* _Ptr, ulong _Count) {
        global::Module1.SecureZeroMemory((void*)_Ptr, _Count);
        global::Module1.delete((void*)_Ptr);
    }
    /// <summary>
    /// Stores _Parg as the iterator's position and returns a. The container argument is not read,
    /// so no container bookkeeping is tied to the iterator.
    /// </summary>
    internal unsafe static global::Native.BufferCopy* InitBufferCopy(global::Native.BufferCopy* a, sbyte* _Parg, global::Native._Container_base0* _Pvector) {
        (*((long*)a)) = (long)_Parg;
        return a;
    }
    internal unsafe static sbyte* CharPointerSourceValue(global::Native.CharPointerSource* a) {
        return (sbyte*)*((long*)a);
    }
    /// <summary>
    /// Uses the same zero-then-free order as the ByteStringRef overload, here for the ByteAllocator
    /// path. For example, a 32-byte key buffer gets 32 bytes passed to SecureZeroMemory before
    /// delete.
    /// </summary>
    internal unsafe static void SecureDeallocate(global::crypto.ByteAllocator* a, sbyte* p, ulong count) {
        global::Module1.SecureZeroMemory((void*)p, count);
        global::Module1.delete((void*)p);
    }
    internal unsafe static ulong MaxSize(global::Native.ByteStringRef* a) {
        return 18446744073709551615UL;
    }
    /// <summary>
    /// Writes the raw pointer into the first field of the source record. The container pointer is
    /// accepted only to match the call shape.
    /// </summary>
    internal unsafe static global::Native.CharPointerSource* InitCharPointerSource(global::Native.CharPointerSource* a, sbyte* _Parg, global::Native._Container_base0* _Pvector) {
        (*((long*)a)) = (long)_Parg;
        return a;
    }
    internal unsafe static ulong AllocatorMaxSize(global::crypto.ByteAllocator* _Al) {
        return 18446744073709551615UL;
    }
    /// <summary>
    /// Swaps through a temporary: _Left's value is saved, _Right is copied into _Left, and the
    /// saved value goes into _Right. Passing the same slot twice leaves it unchanged.
    /// </summary>
    internal unsafe static void SwapPointers(global::crypto.CRestoreKeyRepairRec** _Left, global::crypto.CRestoreKeyRepairRec** _Right) {
        global::crypto.CRestoreKeyRepairRec* _Tmp = (global::crypto.CRestoreKeyRepairRec*)(*((long*)_Left));
        (*((long*)_Left)) = (*((long*)_Right));
        (*((long*)_Right)) = (long)_Tmp;
    }
    /// <summary>
    /// This byte-range destroy takes no tag, and its body is empty. It behaves the same as the
    /// tagged overload below.
    /// </summary>
    internal unsafe static void DestroyByteRange(sbyte* _First, sbyte* _Last, global::Native.ByteStringRef* _Al) {
    }
    internal unsafe static ulong AllocatorMaxSize(int unused, global::crypto.ByteAllocator* _Al) {
        return 18446744073709551615UL;
    }
    internal unsafe static global::crypto.CRestoreKeyRepairRec** ForwardPointer(global::crypto.CRestoreKeyRepairRec** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// The argument is ignored, and null is always returned.
    /// </summary>
    internal unsafe static sbyte* NullBytePointer(sbyte* pointer) {
        return null;
    }
    /// <summary>
    /// Returns a default tag value. Only the tag's type matters: byte ranges get the scalar tag,
    /// while KeyHandle and gf ranges get the non-scalar tag, and that type selects the overload.
    /// </summary>
    internal unsafe static global::Native._Scalar_ptr_iterator_tag PtrIteratorTag(sbyte* first, sbyte* last) {
        global::Native._Scalar_ptr_iterator_tag tmpRet0 = default(global::Native._Scalar_ptr_iterator_tag);
        return tmpRet0;
    }
    internal unsafe static void DestroyByteRange(sbyte* _First, sbyte* _Last, global::Native.ByteStringRef* _Al, global::Native._Scalar_ptr_iterator_tag tag) {
    }

    /// <summary>
    /// These InitAnyPointer overloads return the wrapper a without writing to it or reading
    /// pointee. Callers get back the same address they passed in.
    /// </summary>
    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::boost.NativeStringRef* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::cnt.NativeString* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::boost.gf* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::crypto.CRestoreKeyRepairRec* pointee) {
        return a;
    }

    /// <summary>
    /// Writes a single zero byte at _Ptr, and a null _Ptr is skipped silently. The other ClearByte
    /// overloads below do exactly the same for their allocator types.
    /// </summary>
    internal unsafe static void ClearByte(global::Native.ByteStringRef* a, sbyte* _Ptr) {
        if (_Ptr != null) {
            (*((sbyte*)_Ptr)) = 0;
        }
    }
    /// <summary>
    /// Always returns null, whatever type is asked for. A caller looking up a deleter through hm
    /// gets nothing back, and the untyped variant below behaves the same.
    /// </summary>
    internal unsafe static void* GetDeleter(global::boost.detail.hm* a, global::type_info* type) {
        return null;
    }
    internal unsafe static void* GetUntypedDeleter(global::boost.detail.hm* a) {
        return null;
    }
    internal unsafe static void* GetDeleter(global::boost.detail.hn* a, global::type_info* type) {
        return null;
    }
    internal unsafe static void* GetUntypedDeleter(global::boost.detail.hn* a) {
        return null;
    }

    /// <summary>
    /// A null argument does nothing. Otherwise the object goes through acff and then its memory
    /// through delete, in that order, so acff still sees valid memory.
    /// </summary>
    internal unsafe static void CheckedDelete(global::cnt.NativeString* x) {
        if (x != null) {
            global::Module1.acff((global::Native.ha*)x);
            global::Module1.delete((void*)x);
        }
    }

    /// <summary>
    /// Has the same null check and teardown-then-free order as the NativeString overload, with aetc
    /// as the teardown step for the repair record.
    /// </summary>
    internal unsafe static void CheckedDelete(global::crypto.CRestoreKeyRepairRec* x) {
        if (x != null) {
            global::Module1.aetc(x);
            global::Module1.delete((void*)x);
        }
    }

    internal unsafe static void DestroyByte(global::Native.ByteStringRef* a, sbyte* _Ptr) {
    }

    internal unsafe static void ClearByte(global::crypto.ByteAllocator* _Al, sbyte* _Ptr) {
        if (_Ptr != null) {
            (*((sbyte*)_Ptr)) = 0;
        }
    }
    /// <summary>
    /// Always runs acff. Bit 0 of flags decides whether the memory is then freed: with flags 1 the
    /// object is torn down and released, with flags 0 it is only torn down and the caller keeps the
    /// memory. Both cases return a.
    /// </summary>
    internal unsafe static void* DestroyAndFree(global::cnt.NativeString* a, uint flags) {
        global::Module1.acff((global::Native.ha*)a);
        if ((flags & 1U) != 0U) {
            global::Module1.delete((void*)a);
        }
        return (void*)a;
    }
    /// <summary>
    /// Calls aetc unconditionally and frees the record only when flags has bit 0 set. The pointer
    /// returned is a in both cases, including after the free.
    /// </summary>
    internal unsafe static void* DestroyAndFree(global::crypto.CRestoreKeyRepairRec* a, uint flags) {
        global::Module1.aetc(a);
        if ((flags & 1U) != 0U) {
            global::Module1.delete((void*)a);
        }
        return (void*)a;
    }
    /// <summary>
    /// This is the teardown half of CheckedDelete. It calls acff but leaves the NativeString's own
    /// memory allocated for the caller to manage.
    /// </summary>
    internal unsafe static void DestroyNativeString(global::cnt.NativeString* a) {
        global::Module1.acff((global::Native.ha*)a);
    }

    internal unsafe static void DestroyByte(global::crypto.ByteAllocator* _Al, sbyte* _Ptr) {
    }

    /// <summary>
    /// The leading int only tells this overload apart from the two-argument one. The null check and
    /// single zero-byte store are identical.
    /// </summary>
    internal unsafe static void ClearByte(int unused, global::crypto.ByteAllocator* _Al, sbyte* _Ptr) {
        if (_Ptr != null) {
            (*((sbyte*)_Ptr)) = 0;
        }
    }

    internal unsafe static void ClearByte(global::Native.ho* a, sbyte* _Ptr) {
        if (_Ptr != null) {
            (*((sbyte*)_Ptr)) = 0;
        }
    }

    internal unsafe static void DestroyByte(int unused, global::crypto.ByteAllocator* _Al, sbyte* _Ptr) {
    }

    internal unsafe static void DestroyByte(global::Native.ho* a, sbyte* _Ptr) {
    }
    /// <summary>
    /// Allocates nothing: size is ignored and _Where is returned unchanged. The caller provides the
    /// storage, as the ConstructByte-style helpers expect.
    /// </summary>
    internal unsafe static void* @new(ulong size, void* _Where) {
        return _Where;
    }

    /// <summary>
    /// The body is empty, so the three wrappers are neither read nor linked.
    /// </summary>
    internal static void EnableSharedFromThis(global::boost.detail.sp_any_pointer first, global::boost.detail.sp_any_pointer second, global::boost.detail.sp_any_pointer third) {
    }

    internal unsafe static ulong MaxSize(global::Native.ho* a) {
        return 18446744073709551615UL;
    }
    /// <summary>
    /// The body is empty, so the iterator is not attached to container.
    /// </summary>
    internal unsafe static void AdoptIterator(global::Native._Iterator_base0* a, void* container) {
    }
    /// <summary>
    /// Only _Ptr is passed to delete, and count is not used. The block is released without being
    /// zeroed, unlike SecureDeallocate.
    /// </summary>
    internal unsafe static void Deallocate(global::Native.ho* a, sbyte* _Ptr, ulong count) {
        global::Module1.delete((void*)_Ptr);
    }
    internal unsafe static sbyte* Allocate(ulong _Count, sbyte* hint) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 18446744073709551615UL) {
                mem = global::Module1.@new(_Count);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte*)mem;
    }

    internal unsafe static sbyte* Allocate(global::Native.ho* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 18446744073709551615UL) {
                mem = global::Module1.@new(_Count);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte*)mem;
    }

    internal unsafe static global::Native.ho* SelectAllocator(global::Native.ho* a) {
        return a;
    }

    /// <summary>
    /// Exchanges the first 8-byte field of the two shared_count records, so the counters trade
    /// places. Because no count is incremented or decremented, the total ownership stays the same.
    /// </summary>
    internal unsafe static void SwapSharedCount(global::boost.detail.shared_count* a, global::boost.detail.shared_count* r) {
        global::boost.detail.sp_counted_base* tmp = (global::boost.detail.sp_counted_base*)(*((long*)r));
        (*((long*)r)) = (*((long*)a));
        (*((long*)a)) = (long)tmp;
    }

    /// <summary>
    /// Zeroes the counter field, which makes a later ReleaseSharedCount on this record do nothing.
    /// </summary>
    internal unsafe static global::boost.detail.shared_count* InitSharedCount(global::boost.detail.shared_count* a) {
        (*((long*)a)) = 0L;
        return a;
    }
    /// <summary>
    /// A zero counter field is skipped. Otherwise the counter pointer goes to acic. The field
    /// itself is not reset, so calling this a second time passes the same pointer to acic again.
    /// </summary>
    internal unsafe static void ReleaseSharedCount(global::boost.detail.shared_count* a) {
        ulong tmp = (ulong)(*((long*)a));
        if (tmp != 0UL) {
            global::Module1.acic(tmp);
        }
    }

    /// <summary>
    /// U1 marshalling returns the result as a single byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool KeySetIdRefIsEmpty(global::boost.gg* a) {
        // True exactly when the holder's stored pointer is zero. For example, a holder whose first
        // field is 0 reports empty, and any non-zero address reports non-empty.
        return ((((*((long*)a))) == 0L) ? 1U : 0U) != 0U;
    }

    /// <summary>
    /// Passes the vector storage to acjg. The storage itself has to exist already, because none is
    /// allocated here.
    /// </summary>
    internal unsafe static void ConstructKeyHandleVector(global::Native.hx* a) {
        global::Module1.acjg(a);
    }

    /// <summary>
    /// Reads the vector's first 8-byte field as the address of its first KeyHandle.
    /// KeyHandleVectorBegin copies the same value into an iterator.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* KeyHandleVectorData(global::Native.hx* a) {
        return (global::boost.KeyHandle*)*((long*)a);
    }

    internal unsafe static void ConstructRepairRecRefVector(global::Native.hy* a) {
        global::Module1.acjl(a);
    }

    /// <summary>
    /// Elements sit 16 bytes apart from the base address held in the first field. For example, _Pos
    /// 3 with base 0x1000 gives 0x1030. There is no check against the element count, so _Pos must
    /// be below the vector's size.
    /// </summary>
    internal unsafe static global::boost.gf* RepairRecRefAt(global::Native.hy* a, ulong _Pos) {
        return (global::boost.gf*)((long)_Pos * 16L + (*((long*)a)));
    }

    /// <summary>
    /// Reads the holder's first 8 bytes as the key set address. Nothing is checked, so an empty
    /// holder yields null, and KeySetRefArrow does the same read.
    /// </summary>
    internal unsafe static global::crypto.CKeySet* KeySetRefGet(global::boost.GiRef* a) {
        return (global::crypto.CKeySet*)*((long*)a);
    }

    internal unsafe static global::crypto.CKeySet* KeySetRefArrow(global::boost.GiRef* a) {
        return (global::crypto.CKeySet*)*((long*)a);
    }

    /// <summary>
    /// Returns the key address stored first in the handle. KeyHandleIsSet and KeyHandleIsEmpty test
    /// that same field.
    /// </summary>
    internal unsafe static global::crypto.CKey* KeyHandleGet(global::boost.KeyHandle* a) {
        return (global::crypto.CKey*)*((long*)a);
    }

    internal unsafe static global::crypto.ICipherContext* CipherContextRefGet(global::boost.gj* a) {
        return (global::crypto.ICipherContext*)*((long*)a);
    }

    /// <summary>
    /// Copies the vector's start address into the iterator slot b and returns b, in the same way as
    /// BufferBegin for bytes.
    /// </summary>
    internal unsafe static global::Native.hz* KeyHandleVectorBegin(global::Native.hx* a, global::Native.hz* b) {
        (*((long*)b)) = (*((long*)a));
        return b;
    }
    /// <summary>
    /// The body is empty, so no per-handle teardown happens when a range of handles is destroyed
    /// through this helper.
    /// </summary>
    internal unsafe static void DestroyKeyHandleRange(global::Native.hx* a, global::boost.KeyHandle* first, global::boost.KeyHandle* last) {
    }

    internal unsafe static global::Native.ia* SelectAllocator(global::Native.ia* a) {
        return a;
    }

    /// <summary>
    /// Ignores a and returns b, so the caller's slot serves as the allocator.
    /// </summary>
    internal unsafe static global::Native.ic* GetAllocator(global::Native.NativeBlock24I* a, global::Native.ic* b) {
        return b;
    }

    internal unsafe static global::Native.ih* SelectAllocator(global::Native.ih* a) {
        return a;
    }
    /// <summary>
    /// Dereferences the iterator's first field to get the current KeyHandle address.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* KeyHandleIteratorValue(global::Native.hz* a) {
        return (global::boost.KeyHandle*)*((long*)a);
    }
    /// <summary>
    /// The limit is 1152921504606846975, which is the largest ulong divided by 16 and rounded down.
    /// It matches the 16-byte KeyHandle size used by the KeyHandle allocators.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.hx* a) {
        return 1152921504606846975UL;
    }

    internal unsafe static global::Native.ic* SelectAllocator(global::Native.ic* a) {
        return a;
    }
    /// <summary>
    /// Passes only _Ptr to delete; the element count plays no part.
    /// </summary>
    internal unsafe static void Deallocate(global::Native.ic* a, global::boost.KeyHandle* _Ptr, ulong _Count) {
        global::Module1.delete((void*)_Ptr);
    }

    internal unsafe static global::Native.ik* GetAllocator(global::Native.NativeBlock24K* a, global::Native.ik* b) {
        return b;
    }
    internal unsafe static void Deallocate(global::Native.ik* a, global::boost.gf* _Ptr, ulong _Count) {
        global::Module1.delete((void*)_Ptr);
    }
    /// <summary>
    /// Stores _Parg as the iterator position and ignores the container argument, the same shape as
    /// InitBufferCopy.
    /// </summary>
    internal unsafe static global::Native.hz* InitKeyHandleIterator(global::Native.hz* a, global::boost.KeyHandle* _Parg, global::Native._Container_base0* _Pvector) {
        (*((long*)a)) = (long)_Parg;
        return a;
    }
    internal unsafe static global::boost.KeyHandle* KeyHandleConstIteratorValue(global::Native.ir* a) {
        return (global::boost.KeyHandle*)*((long*)a);
    }
    /// <summary>
    /// Frees the handle array with delete alone and ignores count.
    /// </summary>
    internal unsafe static void Deallocate(global::Native.ia* a, global::boost.KeyHandle* _Ptr, ulong count) {
        global::Module1.delete((void*)_Ptr);
    }

    internal unsafe static global::boost.KeyHandle* Allocate(global::Native.ic* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 1152921504606846975UL) {
                mem = global::Module1.@new(_Count * 16UL);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::boost.KeyHandle*)mem;
    }
    /// <summary>
    /// This limit matches the bound checked in the Allocate just above, so a count up to MaxSize
    /// never fails on overflow.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.ic* a) {
        return 1152921504606846975UL;
    }
    internal unsafe static void Deallocate(global::Native.ih* a, global::boost.gf* _Ptr, ulong count) {
        global::Module1.delete((void*)_Ptr);
    }

    internal unsafe static global::Native.ik* SelectAllocator(global::Native.ik* a) {
        return a;
    }
    /// <summary>
    /// Writes the start pointer into the const iterator's first field. The container pointer is not
    /// stored.
    /// </summary>
    internal unsafe static global::Native.ir* InitKeyHandleConstIterator(global::Native.ir* a, global::boost.KeyHandle* _Parg, global::Native._Container_base0* _Pvector) {
        (*((long*)a)) = (long)_Parg;
        return a;
    }

    /// <summary>
    /// Uses the same 16-byte sizing and overflow bound as the ic overload. A zero count returns
    /// null without calling atzf.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* Allocate(global::Native.ia* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 1152921504606846975UL) {
                mem = global::Module1.@new(_Count * 16UL);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::boost.KeyHandle*)mem;
    }
    /// <summary>
    /// Reports the same 16-byte-element limit as MaxSize for this type.
    /// </summary>
    internal unsafe static ulong AllocatorMaxSize(global::Native.ia* _Al) {
        return 1152921504606846975UL;
    }
    internal unsafe static ulong MaxSize(global::Native.ia* a) {
        return 1152921504606846975UL;
    }
    /// <summary>
    /// Returns the pointer unchanged. No data moves, and the KeyHandle still belongs to its current
    /// holder.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* MoveKeyHandle(global::boost.KeyHandle* _Val) {
        return _Val;
    }
    /// <summary>
    /// Performs the same three-step exchange as the other SwapPointers overloads, here for key set
    /// pointers.
    /// </summary>
    internal unsafe static void SwapPointers(global::crypto.CKeySet** _Left, global::crypto.CKeySet** _Right) {
        global::crypto.CKeySet* _Tmp = (global::crypto.CKeySet*)(*((long*)_Left));
        (*((long*)_Left)) = (*((long*)_Right));
        (*((long*)_Right)) = (long)_Tmp;
    }
    /// <summary>
    /// The hint is ignored. Sizing, the overflow bound and the null handling are the same as in the
    /// other KeyHandle Allocate overloads.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* Allocate(ulong _Count, global::boost.KeyHandle* hint) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 1152921504606846975UL) {
                mem = global::Module1.@new(_Count * 16UL);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::boost.KeyHandle*)mem;
    }
    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* ForwardKeyHandle(global::boost.KeyHandle* _Arg) {
        return _Arg;
    }
    internal unsafe static global::boost.KeyHandle* AddressOfKeyHandle(global::boost.KeyHandle* _Arg) {
        return _Arg;
    }
    internal unsafe static global::crypto.CKeySet** ForwardPointer(global::crypto.CKeySet** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Supplies the non-scalar tag for KeyHandle ranges, which picks the element-by-element
    /// overloads. Byte ranges take the scalar tag instead.
    /// </summary>
    internal unsafe static global::Native._Nonscalar_ptr_iterator_tag PtrIteratorTag(global::boost.KeyHandle* first, global::boost.KeyHandle* last) {
        global::Native._Nonscalar_ptr_iterator_tag tmpRet0 = default(global::Native._Nonscalar_ptr_iterator_tag);
        return tmpRet0;
    }

    /// <summary>
    /// Hands the range, the destination, the allocator, a null argument and a default non-scalar
    /// tag to acmn and returns its result. The move version and UninitializedCopyKeyHandles make
    /// the identical acmn call.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* UninitializedMoveKeyHandles(global::boost.KeyHandle* _First, global::boost.KeyHandle* _Last, global::boost.KeyHandle* _Dest, global::Native.ic* _Al) {
        global::Native._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag_1;
        global::Native._Nonscalar_ptr_iterator_tag _Ret_unused = default(global::Native._Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag_1 = _Ret_unused;
        return global::Module1.acmn(_First, _Last, _Dest, _Al, null, _Nonscalar_ptr_iterator_tag_1);
    }
    internal unsafe static global::Native._Nonscalar_ptr_iterator_tag PtrIteratorTag(global::boost.gf* first, global::boost.gf* last) {
        global::Native._Nonscalar_ptr_iterator_tag tmpRet0 = default(global::Native._Nonscalar_ptr_iterator_tag);
        return tmpRet0;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::boost.GiRef* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::crypto.CKeySet* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::boost.gg* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::crypto.CKeySetId* pointee) {
        return a;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* UncheckedKeyHandle(global::boost.KeyHandle* _Src) {
        return _Src;
    }

    /// <summary>
    /// The arguments are the same as in UninitializedMoveKeyHandles, so copying and moving handles
    /// share one acmn path and return the same end pointer.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* UninitializedCopyKeyHandles(global::boost.KeyHandle* _First, global::boost.KeyHandle* _Last, global::boost.KeyHandle* _Dest, global::Native.ic* _Al) {
        global::Native._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag_1;
        global::Native._Nonscalar_ptr_iterator_tag _Ret_unused = default(global::Native._Nonscalar_ptr_iterator_tag);
        _Nonscalar_ptr_iterator_tag_1 = _Ret_unused;
        return global::Module1.acmn(_First, _Last, _Dest, _Al, null, _Nonscalar_ptr_iterator_tag_1);
    }

    /// <summary>
    /// Writes _Src into the slot at _Dest and returns _Dest, so the stored value can be read back
    /// through the result.
    /// </summary>
    internal unsafe static global::boost.KeyHandle** StorePointer(global::boost.KeyHandle** _Dest, global::boost.KeyHandle* _Src) {
        (*((long*)_Dest)) = (long)_Src;
        return _Dest;
    }
    /// <summary>
    /// Returns null for any type, the same as the other GetDeleter overloads.
    /// </summary>
    internal unsafe static void* GetDeleter(global::boost.detail.iu* a, global::type_info* type) {
        return null;
    }
    internal unsafe static void* GetUntypedDeleter(global::boost.detail.iu* a) {
        return null;
    }
    internal unsafe static void* GetDeleter(global::boost.detail.iv* a, global::type_info* type) {
        return null;
    }
    internal unsafe static void* GetUntypedDeleter(global::boost.detail.iv* a) {
        return null;
    }

    /// <summary>
    /// A null pointer is skipped. Otherwise aewp runs on the key set before delete frees its
    /// memory, in the same order as DestroyAndFree.
    /// </summary>
    internal unsafe static void CheckedDelete(global::crypto.CKeySet* x) {
        if (x != null) {
            global::Module1.aewp(x);
            global::Module1.delete((void*)x);
        }
    }

    /// <summary>
    /// Calls DestroyKeySetId and then delete, both skipped when the pointer is null.
    /// </summary>
    internal unsafe static void CheckedDelete(global::crypto.CKeySetId* x) {
        if (x != null) {
            global::Module1.DestroyKeySetId(x);
            global::Module1.delete((void*)x);
        }
    }

    /// <summary>
    /// The argument is ignored, and null is always returned.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* NullKeyHandle(global::boost.KeyHandle* value) {
        return null;
    }

    /// <summary>
    /// Always calls aewp, and frees the memory only when bit 0 of flags is set. For example, flags
    /// 0 leaves the key set's memory for the caller, while flags 1 releases it. The pointer is
    /// returned either way.
    /// </summary>
    internal unsafe static void* DestroyAndFree(global::crypto.CKeySet* a, uint flags) {
        global::Module1.aewp(a);
        if ((flags & 1U) != 0U) {
            global::Module1.delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Tears down through DestroyKeySetId and releases the memory only for odd flags, following the
    /// same flag rule as the other DestroyAndFree overloads.
    /// </summary>
    internal unsafe static void* DestroyAndFree(global::crypto.CKeySetId* a, uint flags) {
        global::Module1.DestroyKeySetId(a);
        if ((flags & 1U) != 0U) {
            global::Module1.delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static global::boost.KeyHandle* UnfancyKeyHandle(global::boost.KeyHandle* _Arg) {
        return _Arg;
    }

    internal unsafe static void delete(void* pointer, void* place) {
    }

    internal unsafe static void DestroyPointer(global::Native.CharAllocatorAlt* a, char** _Ptr) {
    }

    internal unsafe static void AllocatorDestroyPointer(global::Native.CharAllocatorAlt* _Al, char** _Ptr) {
    }

    internal unsafe static void DestroyPointer(global::Native.Allocator* a, char** _Ptr) {
    }
    /// <summary>
    /// Both char Deallocate overloads pass only the pointer to delete and ignore the count.
    /// </summary>
    internal unsafe static void Deallocate(global::Native.CharAllocatorAlt* a, char* _Ptr, ulong count) {
        global::Module1.delete((void*)_Ptr);
    }
    internal unsafe static void Deallocate(global::Native.Allocator* a, char* _Ptr, ulong _Count) {
        global::Module1.delete((void*)_Ptr);
    }

    internal unsafe static global::Native.CharAllocatorAlt* SelectAllocator(global::Native.CharAllocatorAlt* a) {
        return a;
    }

    internal unsafe static global::Native.Allocator* SelectAllocator(global::Native.Allocator* a) {
        return a;
    }

    /// <summary>
    /// Returns the caller's slot b and never reads a.
    /// </summary>
    internal unsafe static global::Native.Allocator* GetAllocator(global::Native.NativeBlob32H* a, global::Native.Allocator* b) {
        return b;
    }

    /// <summary>
    /// Copies one 2-byte UTF-16 code unit through a ushort store.
    /// </summary>
    internal unsafe static void AssignChar(char* _Left, char* _Right) {
        (*((ushort*)_Left)) = (*((ushort*)_Right));
    }

    internal unsafe static char* MoveCharPointer(char* _Val) {
        return _Val;
    }

    /// <summary>
    /// Passes a to acnm with true and a zero count, which is its only teardown step.
    /// </summary>
    internal unsafe static void DestroyString(global::Native.GmValue* a) {
        global::Module1.acnm(a, true, 0UL);
    }

    /// <summary>
    /// Hands both strings to acnw and returns a, so an assignment can be chained.
    /// </summary>
    internal unsafe static global::cnt.NativeString* AssignNativeString(global::cnt.NativeString* a, global::cnt.NativeString* other) {
        global::Module1.acnw((global::Native.ha*)a, (global::Native.ha*)other);
        return a;
    }

    internal unsafe static global::cnt.NativeString* NativeStringRefDeref(global::boost.NativeStringRef* a) {
        return (global::cnt.NativeString*)*((long*)a);
    }

    internal unsafe static global::cnt.NativeString* NativeStringRefArrow(global::boost.NativeStringRef* a) {
        return (global::cnt.NativeString*)*((long*)a);
    }

    /// <summary>
    /// Tests the holder's raw pointer field against zero, and U1 marshalling returns the result as
    /// a single byte.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool NativeStringRefIsEmpty(global::boost.NativeStringRef* a) {
        return ((((*((long*)a))) == 0L) ? 1U : 0U) != 0U;
    }
    internal unsafe static global::crypto.IRsaPrivateContext* RsaPrivateContextRefGet(global::boost.gn* a) {
        return (global::crypto.IRsaPrivateContext*)*((long*)a);
    }

    /// <summary>
    /// Reports whether the handle's first field is non-zero. It is the exact opposite of
    /// KeyHandleIsEmpty for the same handle.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool KeyHandleIsSet(global::boost.KeyHandle* a) {
        return (((((*((long*)a))) != 0L)) ? 1U : 0U) != 0U;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool KeyHandleIsEmpty(global::boost.KeyHandle* a) {
        return ((((*((long*)a))) == 0L) ? 1U : 0U) != 0U;
    }

    /// <summary>
    /// Adds _Pos to the base address with no bounds check. For example, base 0x2000 and _Pos 4 give
    /// 0x2004, so callers must keep _Pos within the buffer.
    /// </summary>
    internal unsafe static sbyte* BufferAt(global::Native.ha* a, ulong _Pos) {
        return (sbyte*)((long)_Pos + (*((long*)a)));
    }

    internal unsafe static sbyte* BufferPointer(global::Native.ha* a) {
        return (sbyte*)(*((long*)a));
    }

    /// <summary>
    /// The body is empty, so neither the block nor the allocator is touched.
    /// </summary>
    internal unsafe static void ReleaseProxy(global::Native.NativeBlock24Q* a, global::Native.ByteStringRef* allocator) {
    }

    /// <summary>
    /// Copies the buffer's start address into the source slot b and returns it, the same read as
    /// the BufferCopy overload.
    /// </summary>
    internal unsafe static global::Native.CharPointerSource* BufferBegin(global::Native.ha* a, global::Native.CharPointerSource* b) {
        (*((long*)b)) = (*((long*)a));
        return b;
    }

    /// <summary>
    /// Always false, the inverse of AllocatorsEqual below. Any two allocators of this type count as
    /// interchangeable for freeing each other's blocks.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AllocatorsDiffer(global::Native.ByteStringRef* _Left, global::Native.ByteStringRef* _Right) {
        return 0U != 0U;
    }

    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AllocatorsEqual(global::Native.ByteStringRef* _Left, global::Native.ByteStringRef* _Right) {
        return 1U != 0U;
    }

    /// <summary>
    /// Ignores other and returns a unchanged, so assigning one allocator to another copies no
    /// state.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::crypto.ByteAllocator* AssignAllocator(global::crypto.ByteAllocator* a, global::crypto.ByteAllocator* other) {
        return a;
    }

    internal unsafe static sbyte** StorePointer(sbyte** _Dest, sbyte* _Src) {
        (*((long*)_Dest)) = (long)_Src;
        return _Dest;
    }

    /// <summary>
    /// Copies one byte from b into _Ptr when _Ptr is non-null. If that store throws, the finally
    /// block calls the two-argument delete, whose body is empty, so nothing is released and the
    /// exception keeps propagating.
    /// </summary>
    internal unsafe static void ConstructByte(global::Native.ByteStringRef* a, sbyte* _Ptr, sbyte* b) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    internal unsafe static sbyte* ForwardPointer(sbyte* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same single-byte construct as the ByteStringRef overload. The copy flag is set only after
    /// the store, so the finally block runs its cleanup call only on an exception.
    /// </summary>
    internal unsafe static void ConstructByte(global::crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* a) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)a));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// The leading int only picks this overload. The null check, the one-byte copy and the empty
    /// failure cleanup are unchanged.
    /// </summary>
    internal unsafe static void ConstructByte(int unused, global::crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* a) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)a));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Has the same construct-with-cleanup shape, taking its allocator parameter as a ho pointer.
    /// </summary>
    internal unsafe static void ConstructByte(global::Native.ho* a, sbyte* _Ptr, sbyte* b) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns a and does not read other.
    /// </summary>
    [global::System.Runtime.CompilerServices.SpecialName]
    internal unsafe static global::Native.ho* AssignAllocator(global::Native.ho* a, global::Native.ho* other) {
        return a;
    }

    internal unsafe static sbyte* UncheckedBytePointer(sbyte* _Src) {
        return _Src;
    }

    /// <summary>
    /// Always true, so any two allocators of this type are treated as equal.
    /// </summary>
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool AllocatorsEqual(global::Native.ho* left, global::Native.ho* right) {
        return 1U != 0U;
    }

    /// <summary>
    /// A zero count returns the destination without calling memmove. Otherwise _Count bytes are
    /// moved and memmove's result is returned. For example, a count of 0 leaves both buffers
    /// untouched.
    /// </summary>
    internal unsafe static sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, ulong _Count) {
        sbyte* tmpRet0;
        if (_Count == 0UL) {
            tmpRet0 = _First1;
        }
        else {
            tmpRet0 = (sbyte*)global::Module1.memmove((void*)_First1, (void*)_First2, _Count);
        }
        return tmpRet0;
    }
    internal unsafe static ulong AllocatorMaxSize(global::Native.ho* _Al) {
        return 18446744073709551615UL;
    }
    internal unsafe static ulong MaxSize(global::Native.IteratorTarget* a) {
        return 18446744073709551615UL;
    }
    /// <summary>
    /// The limit is one less than the largest ulong, one below the MaxSize reported for
    /// IteratorTarget.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.PathString* a) {
        return 18446744073709551614UL;
    }

    internal unsafe static sbyte* Allocate(global::Native.IteratorTarget* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 18446744073709551615UL) {
                mem = global::Module1.@new(_Count);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte*)mem;
    }

    /// <summary>
    /// Copies the 8-byte pointer value held at b into the slot at _Ptr, skipping a null slot. A
    /// failure leads only to the empty placement delete.
    /// </summary>
    internal unsafe static void ConstructPointer(global::Native.ho* a, sbyte** _Ptr, sbyte** b) {
        sbyte** _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((long*)_Ptr)) = (*((long*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Does exactly what ConstructPointer does for the ho type, with the allocator parameter named
    /// _Al.
    /// </summary>
    internal unsafe static void AllocatorConstructPointer(global::Native.ho* _Al, sbyte** _Ptr, sbyte** a) {
        sbyte** _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((long*)_Ptr)) = (*((long*)a));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }
    internal unsafe static sbyte** ForwardPointer(sbyte** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value from b to _Ptr in the same way as the ho overload, with the same
    /// empty cleanup on failure.
    /// </summary>
    internal unsafe static void ConstructPointer(global::Native.IteratorTarget* a, sbyte** _Ptr, sbyte** b) {
        sbyte** _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((long*)_Ptr)) = (*((long*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// The bodies here are empty, so destroying a stored pointer does not touch what it points to.
    /// </summary>
    internal unsafe static void DestroyPointer(global::Native.ho* a, sbyte** _Ptr) {
    }

    internal unsafe static void AllocatorDestroyPointer(global::Native.ho* _Al, sbyte** _Ptr) {
    }

    internal unsafe static void DestroyPointer(global::Native.IteratorTarget* a, sbyte** _Ptr) {
    }
    /// <summary>
    /// Frees with delete, ignoring _Count, and does not overwrite the bytes before releasing them.
    /// </summary>
    internal unsafe static void Deallocate(global::Native.IteratorTarget* a, sbyte* _Ptr, ulong _Count) {
        global::Module1.delete((void*)_Ptr);
    }

    internal unsafe static global::Native.IteratorTarget* SelectAllocator(global::Native.IteratorTarget* a) {
        return a;
    }

    /// <summary>
    /// Returns b and ignores a.
    /// </summary>
    internal unsafe static global::Native.IteratorTarget* GetAllocator(global::Native.NativeBlob32F* a, global::Native.IteratorTarget* b) {
        return b;
    }

    /// <summary>
    /// Copies a single byte from _Right to _Left.
    /// </summary>
    internal unsafe static void AssignChar(sbyte* _Left, sbyte* _Right) {
        (*((sbyte*)_Left)) = (*((sbyte*)_Right));
    }

    internal unsafe static sbyte* MoveBytePointer(sbyte* _Val) {
        return _Val;
    }

    /// <summary>
    /// Passes a to acqa with true and zero, which is the same call shape as the GmValue teardown.
    /// </summary>
    internal unsafe static void DestroyString(global::Native.PathString* a) {
        global::Module1.acqa(a, true, 0UL);
    }

    /// <summary>
    /// Exchanges the two context pointers through a temporary, without changing either object.
    /// </summary>
    internal unsafe static void SwapPointers(global::crypto.IRsaPrivateContext** _Left, global::crypto.IRsaPrivateContext** _Right) {
        global::crypto.IRsaPrivateContext* _Tmp = (global::crypto.IRsaPrivateContext*)(*((long*)_Left));
        (*((long*)_Left)) = (*((long*)_Right));
        (*((long*)_Right)) = (long)_Tmp;
    }

    internal unsafe static global::crypto.IRsaPrivateContext** ForwardPointer(global::crypto.IRsaPrivateContext** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Reads the public context address from the holder's first field.
    /// </summary>
    internal unsafe static global::crypto.IRsaPublicContext* RsaPublicContextRefGet(global::boost.gl* a) {
        return (global::crypto.IRsaPublicContext*)*((long*)a);
    }

    /// <summary>
    /// Hands the string and its new size to acqt.
    /// </summary>
    internal unsafe static void ResizeNativeString(global::cnt.NativeString* a, ulong newSize) {
        global::Module1.acqt((global::Native.ha*)a, newSize);
    }

    /// <summary>
    /// Performs the same three-step pointer exchange as for the private context.
    /// </summary>
    internal unsafe static void SwapPointers(global::crypto.IRsaPublicContext** _Left, global::crypto.IRsaPublicContext** _Right) {
        global::crypto.IRsaPublicContext* _Tmp = (global::crypto.IRsaPublicContext*)(*((long*)_Left));
        (*((long*)_Left)) = (*((long*)_Right));
        (*((long*)_Right)) = (long)_Tmp;
    }

    internal unsafe static global::crypto.IRsaPublicContext** ForwardPointer(global::crypto.IRsaPublicContext** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// A move of a single byte is a plain copy, so this matches ConstructByte, with the same null
    /// check and empty failure cleanup.
    /// </summary>
    internal unsafe static void MoveConstructByte(global::Native.ByteStringRef* a, sbyte* _Ptr, sbyte* b) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static sbyte* PassBytePointer(sbyte* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Moves one byte in the same way, for the ByteAllocator path.
    /// </summary>
    internal unsafe static void MoveConstructByte(global::crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* a) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)a));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// The extra int only selects the overload, and the one-byte copy is the same.
    /// </summary>
    internal unsafe static void MoveConstructByte(int unused, global::crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* a) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)a));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// A one-byte move with the ho allocator parameter, identical to its ConstructByte counterpart.
    /// </summary>
    internal unsafe static void MoveConstructByte(global::Native.ho* a, sbyte* _Ptr, sbyte* b) {
        sbyte* _Ptr__safeReturn = _Ptr;
        bool _Ptr__copySucceeded = false;
        try {
            if (_Ptr != null) {
                (*((sbyte*)_Ptr)) = (*((sbyte*)b));
            }
            _Ptr__copySucceeded = true;
        }
        finally {
            if (!_Ptr__copySucceeded) {
                global::Module1.delete((void*)_Ptr__safeReturn, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Returns the same field as KeySetIdRefGet, which gives the member-access form of the read.
    /// </summary>
    internal unsafe static global::crypto.CKeySetId* KeySetIdRefArrow(global::boost.gg* a) {
        return (global::crypto.CKeySetId*)*((long*)a);
    }

    /// <summary>
    /// Reads the holder's first 8 bytes as the blob address.
    /// </summary>
    internal unsafe static global::crypto.CRepairRecBlob* RepairRecBlobRefGet(global::boost.jx* a) {
        return (global::crypto.CRepairRecBlob*)*((long*)a);
    }

    /// <summary>
    /// Returns the sign-blob address stored at the start of the holder.
    /// </summary>
    internal unsafe static global::PriviLix.CSignBlob* SignBlobRefGet(global::boost.jy* a) {
        return (global::PriviLix.CSignBlob*)*((long*)a);
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::boost.jy* pointee) {
        return a;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* InitAnyPointer(global::boost.detail.sp_any_pointer* a, global::PriviLix.CSignBlob* pointee) {
        return a;
    }
    /// <summary>
    /// Returns null for any type, and the untyped form below does the same.
    /// </summary>
    internal unsafe static void* GetDeleter(global::boost.detail.jz* a, global::type_info* type) {
        return null;
    }
    internal unsafe static void* GetUntypedDeleter(global::boost.detail.jz* a) {
        return null;
    }

    /// <summary>
    /// A null pointer is skipped. Otherwise acsd runs before delete frees the memory.
    /// </summary>
    internal unsafe static void CheckedDelete(global::PriviLix.CSignBlob* x) {
        if (x != null) {
            global::Module1.acsd(x);
            global::Module1.delete((void*)x);
        }
    }

    /// <summary>
    /// Calls acsd every time and frees the blob's memory only when flags has bit 0 set. The pointer
    /// returned is a in either case.
    /// </summary>
    internal unsafe static void* DestroyAndFree(global::PriviLix.CSignBlob* a, uint flags) {
        global::Module1.acsd(a);
        if ((flags & 1U) != 0U) {
            global::Module1.delete((void*)a);
        }
        return (void*)a;
    }
    /// <summary>
    /// _N counts 2-byte chars, so _N &lt;&lt; 1 gives the byte count: 5 chars move 10 bytes. Unlike
    /// MoveChars, a zero count still goes to memmove.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N) {
        return (char*)global::Module1.memmove((void*)_S1, (void*)_S2, _N << 1);
    }

    /// <summary>
    /// A zero count returns the destination directly. Otherwise the char count is doubled into
    /// bytes before memmove, so 3 chars move 6 bytes.
    /// </summary>
    internal unsafe static char* MoveChars(char* _First1, char* _First2, ulong _Count) {
        char* tmpRet0;
        if (_Count == 0UL) {
            tmpRet0 = _First1;
        }
        else {
            tmpRet0 = (char*)global::Module1.memmove((void*)_First1, (void*)_First2, _Count << 1);
        }
        return tmpRet0;
    }
    /// <summary>
    /// The limit is half the ulong range, rounded down. Counts up to it can be doubled into a byte
    /// size without overflow.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.CharAllocatorAlt* a) {
        return 9223372036854775807UL;
    }

    internal unsafe static ulong AllocatorMaxSize(global::Native.CharAllocatorAlt* _Al) {
        return 9223372036854775807UL;
    }
    internal unsafe static ulong MaxSize(global::Native.Allocator* a) {
        return 9223372036854775807UL;
    }
    /// <summary>
    /// The limit is one less than the char allocator's limit above.
    /// </summary>
    internal unsafe static ulong MaxSize(global::Native.GmValue* a) {
        return 9223372036854775806UL;
    }

    internal unsafe static char* Allocate(ulong _Count, char* hint) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 9223372036854775807UL) {
                mem = global::Module1.@new(_Count << 1);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (char*)mem;
    }

    /// <summary>
    /// Uses the same doubling and bound as the hint overload. A zero count returns null without
    /// calling atzf.
    /// </summary>
    internal unsafe static char* Allocate(global::Native.CharAllocatorAlt* a, ulong _Count) {
        void* mem = null;
        if (_Count != 0UL) {
            if (_Count <= 9223372036854775807UL) {
                mem = global::Module1.@new(_Count << 1);
            }
            if (mem == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (char*)mem;
    }
}
