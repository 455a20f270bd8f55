/*
 * Helpers for native memory that sits behind thread-context, thread-state, map, tree, list and
 * int-sequence objects. Allocation helpers check an element count against a fixed ceiling before
 * calling @new, so the byte count cannot wrap. On failure they call atzf and return null. Most
 * other members treat a struct as one pointer-sized slot: they store, copy, compare or swap that
 * pointer, or add a fixed offset to it, and never touch the object it points to. Destroy helpers
 * run a type's destructor and then, depending on a flag bit or a null check, free the memory with
 * delete. Time helpers hand their arguments straight to the C runtime's 64-bit time functions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
  internal static unsafe Native.NativeBlock56Slot01* AllocateMapNodes(Native.NodeAllocator* this_arg, ulong n)
  {
    void* nodes = null;
    if (n != 0UL)
    {
      // 329406144173384850 is the largest n whose product with 56 still fits in a ulong:
      // 329406144173384850 × 56 = 18446744073709551600, just under 2^64 − 1. One more would wrap,
      // and @new would get a small size for a huge count.
      if (n > 329406144173384850UL || (nodes = @new(n * 56UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlock56Slot01*)nodes;
  }
  internal static unsafe Native.NativeBlock56Slot01* AllocateMapNodesForAlloc(Native.NodeAllocatorAlt* this_arg, ulong n)
  {
    void* nodes = null;
    if (n != 0UL)
    {
      if (n > 329406144173384850UL || (nodes = @new(n * 56UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlock56Slot01*)nodes;
  }
  /// <summary>
  /// Writes the address held in _This_arg into the holder's first 8 bytes, not the id value it
  /// points at. The holder therefore refers to the caller's id and is valid only while that id
  /// lives.
  /// </summary>
  internal static unsafe Native.Block8* InitThreadIdHolder(Native.Block8* this_ret, boost.thread.id* _This_arg)
  {
    *(nint*)this_ret = (nint)_This_arg;
    return this_ret;
  }
  /// <summary>
  /// Exchanges the pointers stored in the two slots. The contexts they point to are neither moved
  /// nor copied. If both arguments are the same slot, the value ends up unchanged.
  /// </summary>
  internal static unsafe void SwapThreadContexts(synch.CThreadContext** _Left, synch.CThreadContext** _Right)
  {
    synch.CThreadContext *copied = *_Left;
    *_Left = *_Right;
    *_Right = copied;
  }
  internal static unsafe void SwapThreadIds(boost.thread.id** _Left, boost.thread.id** _Right)
  {
    boost.thread.id *copied = *_Left;
    *_Left = *_Right;
    *_Right = copied;
  }
  /// <summary>
  /// Reinterprets the start of the 24-byte record as a thread id. No bytes are copied, so writes
  /// through the result change the record.
  /// </summary>
  internal static unsafe boost.thread.id* CastToThreadId(Native.Record24Bytes01* _Val) => (boost.thread.id*)_Val;
  internal static unsafe Native.NativeBlock56Slot01** IdentityNodePointer(Native.NativeBlock56Slot01** _Val) => _Val;
  internal static unsafe void DeallocateNodePointer(Native.NodeAllocator* _Al, Native.NativeBlock56Slot01** _Ptr) { }
  internal static unsafe Native.Record24Bytes01* IdentityPairPointer(Native.Record24Bytes01* _Val) => _Val;
  /// <summary>
  /// Copies the pointer-sized value at _Val into the slot at _Ptr. A null _Ptr makes the call
  /// return without writing anything.
  /// </summary>
  internal static unsafe void ConstructNodeSlot(Native.NodeAllocator* _Al, Native.NativeBlock56Slot01** _Ptr, Native.NativeBlock56Slot01** _Val)
  {
    Native.NativeBlock56Slot01 **p_1 = _Ptr;
    var flag = false;
    // flag is set to true on both normal exits, the null-slot return and the completed store. The
    // finally block therefore reaches delete only if the store throws.
    try
    {
      if (_Ptr == null)
      {
        flag = true;
        return;
      }
      *(nint*)_Ptr = *(nint*)_Val;
      flag = true;
    }
    finally
    {
      if (!flag)
        delete((void*)p_1, (void*)_Ptr);
    }
  }
  internal static unsafe Native.NativeBlock56Slot01* AllocateNodeBlock(ulong n, Native.NativeBlock56Slot01* _Constructed_node)
  {
    void* nodes = null;
    if (n != 0UL)
    {
      if (n > 329406144173384850UL || (nodes = @new(n * 56UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlock56Slot01*)nodes;
  }
  /// <summary>
  /// Like InitThreadIdHolder, this stores the id's address rather than its contents. The caller
  /// must keep the id alive for as long as the holder is used.
  /// </summary>
  internal static unsafe Native.Block8* InitThreadIdFromArg(Native.Block8* this_ret, boost.thread.id* _This_arg)
  {
    *(nint*)this_ret = (nint)_This_arg;
    return this_ret;
  }
  /// <summary>
  /// Writes 1 into the first byte of the block. ClearBoolFlag writes 0 into the same byte, so the
  /// two set and clear one flag.
  /// </summary>
  internal static unsafe void SetFlagTrue(boost.detail.NativeBlock72B* @this) => *(sbyte*)@this = (sbyte)1;
  internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerBdg(boost.detail.sp_any_pointer* _this, boost.OpaqueBlock19* A_1) => _this;
  internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerWithContext(boost.detail.sp_any_pointer* _this, synch.CThreadContext* A_1) => _this;
  internal static unsafe void ReleaseSpAnyPointers(boost.ThreadSpecificHolder* ppx, boost.ThreadSpecificPtr.delete_data* p)
  {
  }
  internal static unsafe boost.thread.id* IdentityThreadId(boost.thread.id* _Arg) => _Arg;
  internal static unsafe Native.Block8* IdentityNodeHandle(Native.Block8* _Arg) => _Arg;
  internal static unsafe synch.CThreadContext** IdentityThreadContextRef(synch.CThreadContext** _Arg) => _Arg;
  internal static unsafe boost.thread.id** IdentityThreadIdRef(boost.thread.id** _Arg) => _Arg;
  internal static unsafe void DeallocateNodeSlot(Native.NodeAllocatorAlt* _Al, Native.NativeBlock56Slot01** _Ptr) { }
  internal static unsafe Native.NativeBlock56Slot01** IdentityNodeRef(Native.NativeBlock56Slot01** _Arg) => _Arg;
  internal static unsafe void ConstructNodeSlotAlt(
    Native.NodeAllocatorAlt* _Al,
    Native.NativeBlock56Slot01** _Ptr,
    Native.NativeBlock56Slot01** _Val)
  {
    Native.NativeBlock56Slot01 **p_1 = _Ptr;
    var flag = false;
    try
    {
      if (_Ptr == null)
      {
        flag = true;
        return;
      }
      *(nint*)_Ptr = *(nint*)_Val;
      flag = true;
    }
    finally
    {
      if (!flag)
        delete((void*)p_1, (void*)_Ptr);
    }
  }
  /// <summary>
  /// Stores the id pointer in the first 8 bytes of the holder and returns the holder, which lets
  /// the call be chained.
  /// </summary>
  internal static unsafe Native.NativeBlock8F* StoreThreadIdInHolder(Native.NativeBlock8F* this_ret, boost.thread.id* _Arg)
  {
    *(nint*)this_ret = (nint)_Arg;
    return this_ret;
  }
  /// <summary>
  /// Passes the node straight to delete. The list argument is not read or changed here, so any
  /// links that lead to the node are left as they are.
  /// </summary>
  internal static unsafe void DeleteNodeFromList(
    Native.NativeBlock16Slot25* list,
    Native.NativeBlock56Slot01* _Pnode)
  {
    delete((void*)_Pnode);
  }
  /// <summary>
  /// Writes zero into the first pointer slot directly. ZeroPointerAndReset below reaches the same
  /// slot through ResetPointer instead.
  /// </summary>
  internal static unsafe Native.NativeBlock8Slot02* ZeroPointerField(Native.NativeBlock8Slot02* target)
  {
    *(nint*)target = 0L;
    return target;
  }
  /// <summary>
  /// Reinterprets the target as the 8-byte block type that ResetPointer takes, so both block types
  /// share one reset routine.
  /// </summary>
  internal static unsafe Native.NativeBlock8Slot02* ZeroPointerAndReset(Native.NativeBlock8Slot02* target)
  {
    ResetPointer((Native.NativeBlock8B*)target);
    return target;
  }
  /// <summary>
  /// Zeroes the first 8 bytes and returns the same block.
  /// </summary>
  internal static unsafe Native.NativeBlock8B* ClearPointerTarget(Native.NativeBlock8B* @this)
  {
    *(nint*)@this = 0L;
    return @this;
  }
  internal static unsafe void ReleaseSpPointerPair(boost.OpaqueBlock19* ppx, synch.CThreadContext* p)
  {
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToBgm(
    boost.detail.sp_any_pointer* _this,
    boost.OpaqueBlock07* A_1)
  {
    return _this;
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToThreadId(
    boost.detail.sp_any_pointer* _this,
    boost.thread.id* A_1)
  {
    return _this;
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToNe(boost.detail.sp_any_pointer* _this, boost.ThreadSpecificHolder* A_1) => _this;
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToDeleteData(
    boost.detail.sp_any_pointer* _this,
    boost.ThreadSpecificPtr.delete_data* A_1)
  {
    return _this;
  }
  /// <summary>
  /// Casts the allocator to NodeAllocatorAlt so that both allocator kinds share one
  /// ConstructPiecewise routine. The other arguments are passed through unchanged.
  /// </summary>
  internal static unsafe void ForwardConstructPiecewise(
    Native.NodeAllocator* _Al,
    Native.Record24Bytes01* _Ptr,
    Native.piecewise_construct_t* _Piecewise,
    Native.Block8* _Boost_arg,
    Native.PairBase* _Favor)
  {
    ConstructPiecewise((Native.NodeAllocatorAlt*)_Al, _Ptr, _Piecewise, _Boost_arg, _Favor);
  }
  internal static unsafe Native.Record24Bytes01* IdentityPointerArg(Native.Record24Bytes01* _Arg) => _Arg;
  internal static unsafe void DeallocateNodePointerAlt(Native.NodeAllocatorAlt* _Al, Native.NativeBlock56Slot01** _Ptr) { }
  internal static unsafe void ConstructNodeSlotBhb(
    Native.NodeAllocatorAlt* _Al,
    Native.NativeBlock56Slot01** _Ptr,
    Native.NativeBlock56Slot01** _Val)
  {
    Native.NativeBlock56Slot01 **p_1 = _Ptr;
    var flag = false;
    try
    {
      if (_Ptr == null)
      {
        flag = true;
        return;
      }
      *(nint*)_Ptr = *(nint*)_Val;
      flag = true;
    }
    finally
    {
      if (!flag)
        delete((void*)p_1, (void*)_Ptr);
    }
  }
  /// <summary>
  /// Returns the same ceiling that the 56-byte allocation helpers check, so a count accepted here
  /// also passes their overflow test.
  /// </summary>
  internal static unsafe ulong MaxAllocationSizeBgo(Native.NativeBlob16H* allocator) => 329406144173384850;
  internal static unsafe Native.NativeBlock8Slot06* ZeroAndInitBgt(Native.NativeBlock8Slot06* target)
  {
    ResetPointer((Native.NativeBlock8B*)target);
    return target;
  }
  internal static unsafe void NoOpThreadContext(synch.CThreadContext* context) { }
  /// <summary>
  /// Returns null for every type_info passed in, so no type requested here yields a pointer.
  /// </summary>
  internal static unsafe void* GetNullTypeInfoBhj(boost.detail.NativeBlock24F* this_1, type_info* pt) => null;
  internal static unsafe void* GetNullPointerBhj(boost.detail.NativeBlock24F* this_1) => null;
  internal static unsafe void* GetNullTypeInfoBhl(boost.detail.NativeBlock24A* this_1, type_info* pt) => null;
  internal static unsafe void* GetNullPointerBhl(boost.detail.NativeBlock24A* this_1) => null;
  /// <summary>
  /// Matches the 56-byte node ceiling in AllocateMapNodes, which lets callers compare a planned
  /// count before they allocate.
  /// </summary>
  internal static unsafe ulong MaxAllocationSizeStd(Native.NodeAllocator* allocator) => 329406144173384850;
  /// <summary>
  /// Clears the first byte of the block to 0 and returns the block.
  /// </summary>
  internal static unsafe boost.detail.NativeBlock72B* ClearBoolFlag(boost.detail.NativeBlock72B* flag)
  {
    *(sbyte*)flag = (sbyte)0;
    return flag;
  }
  /// <summary>
  /// Both destroy entry points lead to DestroyFlagCore. The variant with a context pointer only
  /// adds a parameter and does not pass it on.
  /// </summary>
  internal static unsafe void DestroyFlag(boost.detail.NativeBlock72B* flag) => DestroyFlagCore(flag);
  internal static unsafe void DestroyFlagWithContext(boost.detail.NativeBlock72B* this_1, synch.CThreadContext* _2) => DestroyFlagCore(this_1);
  internal static unsafe ulong MaxAllocationSizeBhb(Native.NodeAllocatorAlt* allocator) => 329406144173384850;
  /// <summary>
  /// Runs DestroyThreadContext first, then frees the memory only if bit 0 of flags is set. With
  /// flags = 1 the object is destroyed and deleted; with flags = 0 or 2 it is only destroyed. The
  /// returned pointer is the original address even after it has been freed.
  /// </summary>
  internal static unsafe void* DestroyThreadContextFlags(synch.CThreadContext* this_1, uint flags)
  {
    DestroyThreadContext(this_1);
    if (((ulong)flags & 1UL) != 0UL)
      delete((void*)this_1);
    return (void*)this_1;
  }
  internal static unsafe ulong MaxAllocationSizeBhbSecond(Native.NodeAllocatorAlt* allocator) => 329406144173384850;
  /// <summary>
  /// A null context returns at once. Otherwise the destructor runs before delete, so the object is
  /// never freed while it still holds resources.
  /// </summary>
  internal static unsafe void DeleteThreadContextIfNotNull(synch.CThreadContext* X)
  {
    if (X == null)
      return;
    DestroyThreadContext(X);
    delete((void*)X);
  }
  /// <summary>
  /// Frees the id's memory without running any destructor step first.
  /// </summary>
  internal static unsafe void DeleteThreadId(boost.thread.id* X) => delete((void*)X);
  internal static unsafe void ForwardConstructPiecewiseBhb(
    Native.NodeAllocatorAlt* _Al,
    Native.Record24Bytes01* _Ptr,
    Native.piecewise_construct_t* _Piecewise,
    Native.Block8* _Boost_arg,
    Native.PairBase* _Favor)
  {
    // Passes all arguments straight to ConstructPiecewise with the alternate allocator type; no
    // cast is needed here.
    ConstructPiecewise(_Al, _Ptr, _Piecewise, _Boost_arg, _Favor);
  }
  /// <summary>
  /// Returns the node it was given without reading _Value.
  /// </summary>
  internal static unsafe Native.NativeBlock56Slot01* ReturnNodeArg(Native.NativeBlob16H* allocator, Native.NativeBlock56Slot01* _Node, Native.Record24Bytes01* _Value) => _Node;
  internal static unsafe Native.NativeBlock8Slot06* IdentityBgt(Native.NativeBlock8Slot06* _Arg) => _Arg;
  internal static unsafe Native.NativeBlock8Slot06* IdentityBgtAlt(Native.NativeBlock8Slot06* _Arg) => _Arg;
  /// <summary>
  /// Copies the pointer stored in _Right into this_2. After the call both holders refer to the same
  /// object, and nothing here changes which of them owns it.
  /// </summary>
  internal static unsafe Native.Block8* AssignFromHolder(Native.Block8* this_2, Native.Block8* _Right)
  {
    *(nint*)this_2 = *(nint*)_Right;
    return this_2;
  }
  /// <summary>
  /// Reinterprets the 8-byte block in place as a pair base. No data is moved.
  /// </summary>
  internal static unsafe Native.PairBase* CastToMz(Native.Block8* this_2) => (Native.PairBase*)this_2;
  internal static unsafe Native.Block8* IdentityTupleRef(Native.Block8* this_2) => this_2;
  /// <summary>
  /// Reads the pointer stored in the tuple's first slot and returns it as a thread id pointer.
  /// </summary>
  internal static unsafe boost.thread.id* GetTupleFirst(Native.Block8* _Tuple) => (boost.thread.id*)*(nint*)_Tuple;
  /// <summary>
  /// Compares the first 32 bits of each id as unsigned values. For example, a stored −1 reads as
  /// 4294967295 and so sorts after 1.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ThreadIdLessThan(boost.thread.id* x, boost.thread.id* y) => (uint)*(int*)x < (uint)*(int*)y;
  /// <summary>
  /// Reads the pointer held in the holder's first slot. The holder keeps its pointer.
  /// </summary>
  internal static unsafe monitoring.CThreadState* GetThreadStateFromHolder(
    boost.ThreadStateHolder* holder)
  {
    return (monitoring.CThreadState*)*(nint*)holder;
  }
  /// <summary>
  /// Reads the collection pointer from the holder's first slot, in the same way as
  /// GetThreadStateFromHolder.
  /// </summary>
  internal static unsafe monitoring.CThreadStatesCollection* GetThreadStatesCollection(
    boost.ThreadStatesHolder* holder)
  {
    return (monitoring.CThreadStatesCollection*)*(nint*)holder;
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToBhp(
    boost.detail.sp_any_pointer* _this,
    boost.ThreadStateHolder* A_1)
  {
    return _this;
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToThreadState(
    boost.detail.sp_any_pointer* _this,
    monitoring.CThreadState* A_1)
  {
    return _this;
  }
  /// <summary>
  /// Returns null whatever type_info is passed, as the other GetNullTypeInfo helpers do.
  /// </summary>
  internal static unsafe void* GetNullTypeInfoBhq(boost.detail.NativeBlock24Q* this_1, type_info* pt) => null;
  internal static unsafe void* GetNullPointerBhq(boost.detail.NativeBlock24Q* this_1) => null;
  /// <summary>
  /// Does nothing when X is null. Otherwise the state is destroyed and then freed, in that order.
  /// </summary>
  internal static unsafe void DeleteThreadState(monitoring.CThreadState* X)
  {
    if (X == null)
      return;
    DestroyThreadState(X);
    delete((void*)X);
  }
  /// <summary>
  /// Always destroys the state, and frees it only when bit 0 of flags is set. The same pointer
  /// value is returned either way.
  /// </summary>
  internal static unsafe void* DestroyThreadStateFlags(monitoring.CThreadState* this_1, uint flags)
  {
    DestroyThreadState(this_1);
    if (((ulong)flags & 1UL) != 0UL)
      delete((void*)this_1);
    return (void*)this_1;
  }
  /// <summary>
  /// Reads the stop-event collection pointer from the holder's first slot.
  /// </summary>
  internal static unsafe synch.CStopEvtCollection* GetStopEventCollection(boost.StopEventHolder* holder) => (synch.CStopEvtCollection*)*(nint*)holder;
  /// <summary>
  /// Treats the start of options_t as a GmValue and passes it with the new key to CopyIfDifferent.
  /// GetRegistryKeyFromOptions reads the same leading field.
  /// </summary>
  internal static unsafe void SetOptionsRegistryKey(options_t* this_2, Native.GmValue* registryKey) => CopyIfDifferent((Native.GmValue*)this_2, registryKey);
  internal static unsafe Native.GmValue* GetRegistryKeyFromOptions(options_t* this_2) => (Native.GmValue*)this_2;
  /// <summary>
  /// Parsing is left to ParseInt32, and this method returns its result as is.
  /// </summary>
  internal static unsafe int ReadOptionInt(Native.PathString* optionValue) => ParseInt32(optionValue);
  internal static int MaxInt32() => int.MaxValue;
  /// <summary>
  /// The three getters below each read the first pointer slot of a holder and cast it to the
  /// wrapped Windows or zip type.
  /// </summary>
  internal static unsafe win.win_file_t* GetWinFile(boost.ZeroCheck* holder) => (win.win_file_t*)*(nint*)holder;
  internal static unsafe win.win_reg_key_t* GetWinRegKey(boost.BinHolder* holder) => (win.win_reg_key_t*)*(nint*)holder;
  internal static unsafe win.win_reg_key_t* GetWinRegKeySecond(boost.BinHolder* holder) => (win.win_reg_key_t*)*(nint*)holder;
  /// <summary>
  /// True when the holder's pointer slot is non-zero. It reads the same slot as GetWinRegKey, so a
  /// true result means that getter returns a non-null pointer.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasRegKeyHandle(boost.BinHolder* holder) => *(nint*)holder != 0L;
  internal static unsafe util.zip_writer_t* GetZipWriter(boost.ZipWriterHolder* holder) => (util.zip_writer_t*)*(nint*)holder;
  /// <summary>
  /// Exchanges the file pointers in the two slots. The files themselves are left untouched.
  /// </summary>
  internal static unsafe void SwapWinFileHandles(win.win_file_t** _Left, win.win_file_t** _Right)
  {
    win.win_file_t *copied = *_Left;
    *_Left = *_Right;
    *_Right = copied;
  }
  internal static unsafe win.win_file_t** IdentityWinFileRef(win.win_file_t** _Arg) => _Arg;
  internal static unsafe void CloseZipFile(void* zip_file) { }
  /// <summary>
  /// All three numeric overflow types are reinterpreted as bad_cast and passed to ThrowBadCast, so
  /// they share one throwing path.
  /// </summary>
  internal static unsafe void ThrowNegativeOverflow(boost.numeric.negative_overflow* ptr) => ThrowBadCast((Native.bad_cast*)ptr);
  internal static unsafe void ThrowPositiveOverflow(boost.numeric.positive_overflow* ptr) => ThrowBadCast((Native.bad_cast*)ptr);
  internal static unsafe void ThrowBadNumericCast(boost.numeric.bad_numeric_cast* ptr) => ThrowBadCast((Native.bad_cast*)ptr);
  /// <summary>
  /// Negates CDateTimeEqual, so its result always mirrors that comparison.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CDateTimeNotEqual(util.CDateTime* left, util.CDateTime* right) => !CDateTimeEqual(left, right);
  /// <summary>
  /// Negates CDateTimeBefore, so equal times return true here.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool CDateTimeNotBefore(util.CDateTime* left, util.CDateTime* right) => !CDateTimeBefore(left, right);
  /// <summary>
  /// Empties the sequence through TidySequence.
  /// </summary>
  internal static unsafe void ClearSequence(Native.IntSequence* sequence) => TidySequence(sequence);
  internal static unsafe Native.IntAllocator* IdentityBcf(Native.IntAllocator* this_ret) => this_ret;
  internal static unsafe void ClearRange(Native.IntSequence* this_2, int* _First, int* _Last) {}
  internal static unsafe Native.IntAllocatorRef* IdentityBciFromBcg(Native.NativeBlock24T* source, Native.IntAllocatorRef* target) => target;
  /// <summary>
  /// Only the pointer reaches delete, so _Count plays no part in how much memory is freed.
  /// </summary>
  internal static unsafe void DeallocateIntBuffer(Native.IntAllocatorRef* allocator, int* _Ptr, ulong _Count) => delete((void*)_Ptr);
  /// <summary>
  /// Returns (2^64 − 1) / 4 rounded down, the largest count of 4-byte ints whose byte size fits in
  /// a ulong. The int allocators check against the same value.
  /// </summary>
  internal static unsafe ulong MaxIntCount(Native.IntSequence* sequence)
  {
    return 4611686018427387903;
  }
  internal static unsafe void DeallocateIntBufferBcf(Native.IntAllocator* @this, int* _Ptr, ulong _Count) => delete((void*)_Ptr);
  internal static unsafe Native.IntAllocatorRef* IdentityBciIterator(Native.IntAllocatorRef* this_ret) => this_ret;
  internal static unsafe int* AllocateIntBuffer(Native.IntAllocatorRef* allocator, ulong n)
  {
    void* buffer = null;
    if (n != 0UL)
    {
      // 4611686018427387903 × 4 = 18446744073709551612, which still fits in 64 bits. One more
      // element would wrap the multiplication.
      if (n > 4611686018427387903UL || (buffer = @new(n * 4UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (int*)buffer;
  }
  /// <summary>
  /// Follows the same zero, limit and failure rules as AllocateIntBuffer, for the other allocator
  /// type.
  /// </summary>
  internal static unsafe int* AllocateIntBufferBcf(Native.IntAllocator* allocator, ulong n)
  {
    void* buffer = null;
    if (n != 0UL)
    {
      if (n > 4611686018427387903UL || (buffer = @new(n * 4UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (int*)buffer;
  }
  internal static unsafe ulong MaxIntCountBci(Native.IntAllocatorRef* allocator) => 4611686018427387903;
  internal static unsafe ulong MaxIntCountBcf(Native.IntAllocator* allocator) => 4611686018427387903;
  internal static unsafe ulong MaxIntCountBcfAlt(Native.IntAllocator* allocator) => 4611686018427387903;
  internal static int IdentityInt(int value) => value;
  /// <summary>
  /// True when the first pointer slot is non-zero. IsNullPointer tests the same slot the opposite
  /// way, so exactly one of the two holds.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HasPointerValue(boost.OpaqueBlock24* p, void* _2) => *(nint*)p != 0;
  internal static long IdentityLong(long value) => value;
  /// <summary>
  /// Passes the 8 bytes at ptr to WriteBytes and returns the stream so calls can be chained.
  /// </summary>
  internal static unsafe io.BinaryOutput* ReadUlongInto(io.BinaryOutput* stream, ulong* ptr)
  {
    WriteBytes(stream, (void*)ptr, 8UL);
    return stream;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNullPointer(boost.OpaqueBlock24* p, void* _2) => *(nint*)p == 0;
  /// <summary>
  /// Swaps which tm structure each slot points to. The structures' fields are not copied.
  /// </summary>
  internal static unsafe void SwapTmPointers(tm** _Left, tm** _Right)
  {
    tm *copied = *_Left;
    *_Left = *_Right;
    *_Right = copied;
  }
  internal static unsafe void ClearIntRange(int* x, int* y, Native.IntAllocatorRef* allocator) {}
  /// <summary>
  /// Uses the same 4-byte element size, ceiling and failure handling as AllocateIntBuffer.
  /// </summary>
  internal static unsafe int* AllocateIntBufferFromCount(ulong n, int* _Constructed_node)
  {
    void* buffer = null;
    if (n != 0UL)
    {
      if (n > 4611686018427387903UL || (buffer = @new(n * 4UL)) == null)
      {
        atzf();
        return null;
      }
    }
    return (int*)buffer;
  }
  /// <summary>
  /// Reinterprets the separator as an IntSequence, so the object must begin with that sequence's
  /// layout, and empties it with TidySequence.
  /// </summary>
  internal static unsafe void ClearSequenceOffset(boost.offset_separator* @this)
  {
    TidySequence((Native.IntSequence*) @this);
  }
  /// <summary>
  /// Copies the sequence's first pointer field into the iterator slot.
  /// </summary>
  internal static unsafe Native.NativeBlock8J* CopyBcdToBiq(Native.IntSequence* this_2, Native.NativeBlock8J* target)
  {
    *(nint*)target = *(nint*)this_2;
    return target;
  }
  internal static unsafe Native.IntAllocatorRef* IdentityBciPair(Native.IntAllocatorRef* @this, Native.IntAllocatorRef* other) => other;
  internal static unsafe Native.IntAllocatorRef* ReturnIteratorFromBcf(Native.IntAllocatorRef* ret, Native.IntAllocator* _3) => ret;
  internal static unsafe Native.IntAllocator* IdentityBcfPair(Native.IntAllocator* ret, Native.IntAllocator* other) => ret;
  /// <summary>
  /// Stores only the raw element pointer. The container pointer is not recorded.
  /// </summary>
  internal static unsafe Native.NativeBlock8J* InitIteratorWithContainer(Native.NativeBlock8J* ret, int* _Parg, Native._Container_base0* _Pvector)
  {
    *(nint*)ret = (nint)_Parg;
    return ret;
  }
  internal static unsafe Native.IntAllocator* IdentityBcfSecond(Native.IntAllocator* ret, Native.IntAllocator* other) => other;
  [SpecialName]
  internal static unsafe Native.IntAllocator* SpecialBcfAssign(Native.IntAllocator* ret, Native.IntAllocator* other) => ret;
  internal static unsafe tm** IdentityTmRef(tm** _Arg)
  {
    return _Arg;
  }
  /// <summary>
  /// Returns a default scalar-pointer tag. Only its type matters, because it selects the tagged
  /// overload of the range helpers.
  /// </summary>
  internal static unsafe Native._Scalar_ptr_iterator_tag MakeScalarIteratorTag(int* first, int* last) => default (Native._Scalar_ptr_iterator_tag);
  internal static unsafe void ClearIntRangeWithTag(
    int* x,
    int* y,
    Native.IntAllocatorRef* allocator,
    Native._Scalar_ptr_iterator_tag tag)
  {
  }
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToBdy(boost.detail.sp_any_pointer* _this, boost.OpaqueBlock24* A_1) => _this;
  internal static unsafe boost.detail.sp_any_pointer* BindAnyPointerToTm(boost.detail.sp_any_pointer* _this, tm* A_1) => _this;
  internal static unsafe void* GetNullTypeInfoBle(boost.detail.NativeBlock24I* this_1, type_info* pt) => null;
  internal static unsafe void* GetNullPointerBle(boost.detail.NativeBlock24I* this_1) => null;
  internal static unsafe void DeleteTm(tm* X) => delete((void*)X);
  internal static unsafe int* IdentityIntPtr(int* ret)
  {
    return ret;
  }
  /// <summary>
  /// Stores _Src into the slot at this_ret and returns the slot.
  /// </summary>
  internal static unsafe int** AssignIntPointer(int** this_ret, int* _Src)
  {
    *(nint*)this_ret = (nint)_Src;
    return this_ret;
  }
  /// <summary>
  /// Reads the int pointer held in the iterator's first slot.
  /// </summary>
  internal static unsafe int* GetIntPointerFromBiq(Native.NativeBlock8J* iterator) => (int*)*(nint*)iterator;
  internal static unsafe Native._Scalar_ptr_iterator_tag MakeScalarIteratorTagAlt(int* first, int* last) => default (Native._Scalar_ptr_iterator_tag);
  /// <summary>
  /// Reinterprets the sentry as its base part and lets DestroySentryBase tear it down.
  /// </summary>
  internal static unsafe void DestroySentry(Native.OutputStream.sentry* @this) => DestroySentryBase((Native.OutputStream._Sentry_base*)@this);
  /// <summary>
  /// Forwards to _difftime64 and returns the difference in seconds between two 64-bit times.
  /// </summary>
  internal static double DiffTime64(long _Time1, long _Time2) => _difftime64(_Time1, _Time2);
  /// <summary>
  /// Returns the current time from _time64 and also stores it through _Time when that pointer is
  /// not null.
  /// </summary>
  internal static unsafe long GetTime642(long* _Time) => _time64(_Time);
  /// <summary>
  /// Converts a UTC broken-down time to a 64-bit time with _mkgmtime64.
  /// </summary>
  internal static unsafe long MakeGmTime64(tm* _Tm) => _mkgmtime64(_Tm);
  /// <summary>
  /// The three wrappers below return the CRT's error code: 0 on success, non-zero on failure.
  /// </summary>
  internal static unsafe int FormatCTime64(sbyte* _Buffer, ulong _SizeInBytes, long* _Time) => _ctime64_s(_Buffer, _SizeInBytes, _Time);
  internal static unsafe int LocalTime64Safe(tm* _Tm, long* _Time) => _localtime64_s(_Tm, _Time);
  internal static unsafe int GmTime64Safe(tm* _Tm, long* _Time) => _gmtime64_s(_Tm, _Time);
  /// <summary>
  /// Registers OnProcessExit through _atexit_m, so it runs during process shutdown.
  /// </summary>
  internal static unsafe void RegisterExitCallback2() => _atexit_m((delegate*<void>)&OnProcessExit);
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNullBmk(boost.HandleHolderK* this_1) => *(nint*)this_1 == 0L;
  /// <summary>
  /// Copies the pointer held in the map header into the node handle.
  /// </summary>
  internal static unsafe Native.NodeHandle* CopyMapHandle(Native.HeaderAllocator* this_1, Native.NodeHandle* this_ret)
  {
    *(nint*)this_ret = *(nint*)this_1;
    return this_ret;
  }
  internal static unsafe Native.NativeBlock8Slot09* CopyTreeHandle(Native.NativeBlob16K* this_1, Native.NativeBlock8Slot09* this_ret)
  {
    *(nint*)this_ret = *(nint*)this_1;
    return this_ret;
  }
  internal static unsafe Native.NativeBlock8Slot05* CopyTreeHandleBly(Native.NativeBlob16K* this_1, Native.NativeBlock8Slot05* this_ret)
  {
    *(nint*)this_ret = *(nint*)this_1;
    return this_ret;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsNullBmd(boost.BoostHandleD* handle) => *(nint*)handle == 0L;
  internal static unsafe security.IFilesAccessPermissions* GetFilesAccessPermissions(boost.BoostHandleC* @this) => (security.IFilesAccessPermissions*)*(nint*)@this;
  /// <summary>
  /// Forwards to InsertMapEntry with the fixed false argument and EmptyHint. The result is written
  /// into ret, which is then returned.
  /// </summary>
  internal static unsafe Native.Record16Bytes14* EmplaceMapEntry(Native.Block16* this_1, Native.Record16Bytes14* ret, Native.PathString* _Val)
  {
    InsertMapEntry((Native.NativeBlob16L*)this_1, ret, false, _Val, EmptyHint);
    return ret;
  }
  internal static unsafe Native.NativeBlock8Slot01* CopyBmrToBma(Native.NativeBlob16L* this_1, Native.NativeBlock8Slot01* ret)
  {
    *(nint*)ret = *(nint*)this_1;
    return ret;
  }
  /// <summary>
  /// Adds 32 bytes to the stored node pointer to reach the value part of the node. For example, a
  /// node at byte 1000 yields 1032.
  /// </summary>
  internal static unsafe Native.Record24Bytes03* GetBmsOffset(Native.NativeBlock8Slot09* node) => (Native.Record24Bytes03*)(*(nint*)node + 32L);
  /// <summary>
  /// Compares the two handles by node address, so handles to different nodes with equal values
  /// still compare unequal.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EqualBly(Native.NativeBlock8Slot05* this_1, Native.NativeBlock8Slot05* _Right) => *(nint*)this_1 == *(nint*)_Right;
  internal static unsafe io.area.IAreaDevFactory* GetAreaDevFactory(boost.AreaDevFactoryHolder* @this) => (io.area.IAreaDevFactory*)*(nint*)@this;
  internal static unsafe Native.ValueBlock* GetBmtOffset(Native.NodeHandle* node) => (Native.ValueBlock*)(*(nint*)node + 32L);
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EqualBlx(Native.NodeHandle* this_1, Native.NodeHandle* _Right) => *(nint*)this_1 == *(nint*)_Right;
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool NotEqualBma(Native.NativeBlock8Slot01* this_1, Native.NativeBlock8Slot01* _Right) => *(nint*)this_1 != *(nint*)_Right;
  /// <summary>
  /// Each Delete helper below frees the pointer stored in the block's first slot. The block itself
  /// is not freed, and its slot keeps the old pointer.
  /// </summary>
  internal static unsafe void DeleteBmu(Native.NativeBlock16Slot68* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBmv(Native.NativeBlock16Slot56* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBmw(Native.NativeBlock16Slot65* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBmx(Native.NativeBlock16Slot71* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBmy(Native.NativeBlock16Slot44* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBmz(Native.NativeBlock16Slot33* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBna(Native.NativeBlock16Slot41* this_1) => delete(*(void**)this_1);
  internal static unsafe void DeleteBnb(Native.NativeBlock16Slot22* this_1) => delete(*(void**)this_1);
  internal static unsafe Native.NodeRecordD* IdentityBnd(Native.NodeRecordD* record) => record;
  internal static unsafe void DeleteBne(Native.NativeBlock16Slot19* this_1) => delete(*(void**)this_1);
  internal static unsafe Native.ItemAllocatorB* CopyMapHandleBng(Native.HeaderAllocator* this_1, Native.ItemAllocatorB* this_ret)
  {
    *(nint*)this_ret = *(nint*)this_1;
    return this_ret;
  }
  /// <summary>
  /// Stores the node that FindHeaderLowerBound finds for the key into the handle.
  /// </summary>
  internal static unsafe Native.ItemAllocatorB* InitMapEntryFromKey(Native.HeaderAllocator* this_1, Native.ItemAllocatorB* this_ret, Native.PathString* _Keyval)
  {
    var ret = FindHeaderLowerBound(this_1, _Keyval);
    *(nint*)this_ret = (nint)ret;
    return this_ret;
  }
  internal static unsafe Native.NodeHandle* InitMapEntryFromKeyBlx(Native.HeaderAllocator* this_1, Native.NodeHandle* this_ret, Native.PathString* _Keyval)
  {
    var ret = FindHeaderLowerBoundAlt(this_1, _Keyval);
    *(nint*)this_ret = (nint)ret;
    return this_ret;
  }
  internal static unsafe Native.AllocatorTag* ReturnAufBmv(Native.NativeBlock16Slot56* this_1, Native.AllocatorTag* this_ret) => this_ret;
  internal static unsafe Native.NodeRecordF* IdentityBnf(Native.NodeRecordF* this_ret) => this_ret;
  internal static unsafe void DeleteBni(Native.NativeBlock16Slot08* this_1) => delete(*(void**)this_1);
  /// <summary>
  /// Stores the result of FindTreeLowerBound for the unsigned key into the handle.
  /// </summary>
  internal static unsafe Native.NativeBlock8Slot09* InitTreeEntryFromKey(Native.NativeBlob16K* this_1, Native.NativeBlock8Slot09* this_ret, uint* _Keyval)
  {
    var ret = FindTreeLowerBound(this_1, _Keyval);
    *(nint*)this_ret = (nint)ret;
    return this_ret;
  }
  internal static unsafe Native.NativeBlock8Slot05* InitTreeEntryFromKeyBly(Native.NativeBlob16K* this_1, Native.NativeBlock8Slot05* this_ret, uint* _Keyval)
  {
    var ret = FindTreeLowerBoundAlt(this_1, _Keyval);
    *(nint*)this_ret = (nint)ret;
    return this_ret;
  }
  /// <summary>
  /// Returns the tree's stored pointer itself. GetTreeSizeLink and GetTreeHeadLink add 8 and 16
  /// bytes to that same pointer.
  /// </summary>
  internal static unsafe Native.NativeBlock56** GetTreeRootLink(Native.NativeBlob16K* this_1) => (Native.NativeBlock56**)*(nint*)this_1;
  internal static unsafe Native.NativeBlock56** GetTreeHeadLink(Native.NativeBlob16K* this_1) => (Native.NativeBlock56**)(*(nint*)this_1 + 16L);
  internal static unsafe Native.NativeBlock56** GetTreeSizeLink(Native.NativeBlob16K* this_1) => (Native.NativeBlock56**)(*(nint*)this_1 + 8L);
  /// <summary>
  /// Compares the keys as unsigned 32-bit values, so 4294967295 sorts after 0.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool UIntLessThan(Native.UIntComparer* comparer, uint* _Left, uint* _Right) => (uint)*(int*)_Left < (uint)*(int*)_Right;
  internal static unsafe Native.UIntComparer* ReturnBnjFromBmw(Native.NativeBlock16Slot65* source, Native.UIntComparer* comparer) => comparer;
  internal static unsafe Native.NodeRecordK* IdentityBnk(Native.NodeRecordK* record) => record;
  internal static unsafe void DeleteBnm(Native.NativeBlock16Slot16* this_1) => delete(*(void**)this_1);
  /// <summary>
  /// Inserts through InsertMapEntry with the same fixed arguments as EmplaceMapEntry, but on the
  /// map type directly without a cast.
  /// </summary>
  internal static unsafe Native.Record16Bytes14* EmplaceMapEntryAlt(Native.NativeBlob16L* this_1, Native.Record16Bytes14* this_ret, Native.PathString* _Keyval)
  {
    InsertMapEntry(this_1, this_ret, false, _Keyval, EmptyHint);
    return this_ret;
  }
  /// <summary>
  /// Writes FindMapLowerBound's node for the key into the handle.
  /// </summary>
  internal static unsafe Native.NativeBlock8Slot01* InitMapEntryFromKeyBma(Native.NativeBlob16L* this_1, Native.NativeBlock8Slot01* this_ret, Native.PathString* _Keyval)
  {
    var ret = FindMapLowerBound(this_1, _Keyval);
    *(nint*)this_ret = (nint)ret;
    return this_ret;
  }
  internal static unsafe Native.AllocatorTag* ReturnAufBmx(Native.NativeBlock16Slot71* this_1, Native.AllocatorTag* this_ret) => this_ret;
  internal static unsafe void DeleteBno(Native.NativeBlob16N* this_1) => delete(*(void**)this_1);
  /// <summary>
  /// The InitNodeHandle helpers record only the node pointer. The list argument is not stored.
  /// </summary>
  internal static unsafe Native.NativeBlock8Slot09* InitNodeHandleBmp(Native.NativeBlock8Slot09* this_ret, Native.NativeBlock56* _Pnode, Native.NativeBlock16E* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.Record24Bytes03* GetBmsOffsetBmp(Native.NativeBlock8Slot09* node) => (Native.Record24Bytes03*)(*(nint*)node + 32L);
  internal static unsafe Native.NativeBlock8Slot05* InitNodeHandleBly(Native.NativeBlock8Slot05* this_ret, Native.NativeBlock56* _Pnode, Native.NativeBlock16E* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.Record24Bytes03* GetBmsOffsetBly(Native.NativeBlock8Slot05* this_ret) => (Native.Record24Bytes03*)(*(nint*)this_ret + 32L);
  internal static unsafe Native.NativeBlock56* GetNodePointerBnq(Native.NativeBlock8E* handle) => (Native.NativeBlock56*)*(nint*)handle;
  internal static unsafe Native.NodeHandle* InitNodeHandleBlx(
    Native.NodeHandle* this_ret,
    Native.HeaderNode* _Pnode,
    Native.HeaderList* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  /// <summary>
  /// Adds the same 32-byte offset to the stored node pointer as GetBmtOffset.
  /// </summary>
  internal static unsafe Native.ValueBlock* GetBmtOffsetBlx(Native.NodeHandle* this_ret) => (Native.ValueBlock*)(*(nint*)this_ret + 32L);
  internal static unsafe Native.HeaderNode* GetNodePointerBns(Native.ItemRef* itemRef) => (Native.HeaderNode*)*(nint*)itemRef;
  internal static unsafe Native.NativeBlock8Slot01* InitNodeHandleBma(Native.NativeBlock8Slot01* this_ret, Native.NativeBlock64Slot01* _Pnode, Native.NativeBlock16A* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool EqualBma(Native.NativeBlock8Slot01* this_1, Native.NativeBlock8Slot01* _Right) => *(nint*)this_1 == *(nint*)_Right;
  internal static unsafe Native.NativeBlock64Slot01* GetNodePointerBnu(Native.NativeBlock8A* handle) => (Native.NativeBlock64Slot01*)*(nint*)handle;
  internal static unsafe Native.ValueBlock* GetBmtOffsetBng(Native.ItemAllocatorB* item) => (Native.ValueBlock*)(*(nint*)item + 32L);
  internal static unsafe Native.ValueBlock* IdentityBmt(Native.ValueBlock* _Val) => _Val;
  /// <summary>
  /// Copies the list head's first pointer into the builder's slot.
  /// </summary>
  internal static unsafe Native.NodeIteratorBuilder* CopyBmmToBnw(Native.ListHeadAccess* this_1, Native.NodeIteratorBuilder* this_ret)
  {
    *(nint*)this_ret = *(nint*)this_1;
    return this_ret;
  }
  internal static unsafe void DeleteBnx(Native.NativeBlock16Slot19* this_1, Native.ListNode* _Pnode) => delete((void*)_Pnode);
  /// <summary>
  /// Reinterprets the value block as a path string in place.
  /// </summary>
  internal static unsafe Native.PathString* CastToJp(Native.HeaderAllocator* allocator, Native.ValueBlock* _Val) => (Native.PathString*)_Val;
  internal static unsafe void DeleteBnh(Native.NativeBlock16Slot08* this_1, Native.HeaderNode* _Pnode) => delete((void*)_Pnode);
  internal static unsafe uint* CastToUint(Native.NativeBlob16K* tree, Native.Record24Bytes03* _Val) => (uint*)_Val;
  internal static unsafe void DeleteBnl(Native.NativeBlock16Slot16* this_1, Native.NativeBlock56* _Pnode) => delete((void*)_Pnode);
  internal static unsafe Native.ListFactory* ReturnBnyFromBnm(Native.NativeBlock16Slot16* this_1, Native.ListFactory* this_ret)
  {
    return this_ret;
  }
  /// <summary>
  /// Passes only the node pointer to delete, so _Count plays no part.
  /// </summary>
  internal static unsafe void DeallocateBnl(Native.ListFactory* @this, Native.NativeBlock56* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }
  /// <summary>
  /// Treats the node's leading bytes as an array of node pointers.
  /// </summary>
  internal static unsafe Native.NativeBlock56** CastBnlToLinks(Native.NativeBlock56* _Pnode) => (Native.NativeBlock56**) _Pnode;
  internal static unsafe Native.PathString* IdentityJpBmr(Native.NativeBlob16L* map, Native.PathString* _Val) => _Val;
  internal static unsafe void DeleteBnn(Native.NativeBlob16N* this_1, Native.NativeBlock64Slot01* _Pnode) => delete((void*)_Pnode);
  internal static unsafe Native.NativeBlock8E* InitNodeHandleBnq(Native.NativeBlock8E* this_ret, Native.NativeBlock56* _Pnode, Native.NativeBlock16E* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.ItemRef* InitNodeHandleBns(
    Native.ItemRef* this_ret,
    Native.HeaderNode* _Pnode,
    Native.HeaderList* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.NativeBlock8A* InitNodeHandleBnu(Native.NativeBlock8A* this_ret, Native.NativeBlock64Slot01* _Pnode, Native.NativeBlock16A* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.ItemAllocatorB* InitNodeHandleBng(Native.ItemAllocatorB* this_ret, Native.HeaderNode* _Pnode, Native.HeaderList* _Plist)
  {
    *(nint*)this_ret = (nint)_Pnode;
    return this_ret;
  }
  internal static unsafe Native.ValueBlock* GetBmtOffsetBngAlt(Native.ItemAllocatorB* this_2) => (Native.ValueBlock*)(*(nint*)this_2 + 32L);
  internal static unsafe Native.Record24Bytes03* IdentityBms(Native.Record24Bytes03* _Val) => _Val;
  internal static unsafe Native.ValueBlock* IdentityBmtAlt(Native.ValueBlock* _Val) => _Val;
  /// <summary>
  /// Reads the list head's stored pointer as the start of a node-pointer array.
  /// </summary>
  internal static unsafe Native.ListNode** GetNodeArrayBmm(Native.ListHeadAccess* head) => (Native.ListNode**)*(nint*)head;
  internal static unsafe Native.NodeFactory* ReturnBobFromBne(Native.NativeBlock16Slot19* this_1, Native.NodeFactory* this_ret)
  {
    return this_ret;
  }
  internal static unsafe void DeallocateBnxBob(Native.NodeFactory* @this, Native.ListNode* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }
  internal static unsafe Native.ListNode** CastBnxToLinks(Native.ListNode* _Pnode) => (Native.ListNode**) _Pnode;
  /// <summary>
  /// Returns the header's stored pointer. The Offset variant returns the slot 8 bytes past it.
  /// </summary>
  internal static unsafe Native.HeaderNode** GetLinkArrayBmn(Native.HeaderAllocator* allocator) => (Native.HeaderNode**)*(nint*)allocator;
  internal static unsafe Native.HeaderNode** GetLinkArrayBmnOffset(Native.HeaderAllocator* allocator) => (Native.HeaderNode**)(*(nint*)allocator + 8L);
  internal static unsafe Native.HeaderFactory* ReturnBodFromBni(Native.NativeBlock16Slot08* this_1, Native.HeaderFactory* this_ret)
  {
    return this_ret;
  }
  internal static unsafe void DeallocateBnhBod(Native.HeaderFactory* @this, Native.HeaderNode* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }
  internal static unsafe Native.HeaderNode** CastBnhToLinks(Native.HeaderNode* _Pnode) => (Native.HeaderNode**) _Pnode;
  internal static unsafe Native.ListFactory* IdentityBnyAlt(Native.ListFactory* factory) => factory;
  internal static unsafe void DeallocateBnlBoe(Native.ListAllocator* @this, Native.NativeBlock56* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }
  /// <summary>
  /// Reads the map's stored pointer and returns it as the start of an array of 64-byte node
  /// pointers.
  /// </summary>
  internal static unsafe Native.NativeBlock64Slot01** GetNodeArrayBmr(Native.NativeBlob16L* map) => (Native.NativeBlock64Slot01**)*(nint*)map;
}
