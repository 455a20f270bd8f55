/*
 * Builds event-ID sets on a perf.CPerfEventsFilter from options_t tests, and supplies small native
 * helpers for owned objects, vectors, linked-node containers, bit vectors, single file bytes and
 * stream flags. ApplyOptionEventSets and ApplyCombinedEventSet first pass the filter to arjz with
 * size 0, then hand numeric IDs to ariv or ariu, mostly through the Add...Group helpers, so the
 * resulting set depends on call order. The Dispose and Destroy helpers run a per-type call (asnb,
 * asnh, asnq or atnd) before delete: Dispose skips null, while Destroy deletes only when bit 0 of
 * its flags is set. Every allocation helper follows one pattern: a zero count gives null, a count
 * above ulong.MaxValue divided by the element size goes to atzf, and the matching max-size getters
 * return that same bound. Many members just return an argument, return null or have empty bodies.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
  /// <summary>
  /// This method and the next five return their first argument unchanged; the second argument of
  /// the shared-pointer variants is never read, and a null pointer passes through as null.
  /// </summary>
  internal static perf.CPerfLogWriter** PassThroughLogWriterPointer(perf.CPerfLogWriter** _Arg)
  {
    return _Arg;
  }

  internal static perf.CPerfBackgroundThread** PassThroughBackgroundThreadPointer(perf.CPerfBackgroundThread** _Arg)
  {
    return _Arg;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithCjm(boost.detail.sp_any_pointer* pointer, boost.cjm* target)
  {
    return pointer;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithLogWriter(boost.detail.sp_any_pointer* pointer, perf.CPerfLogWriter* target)
  {
    return pointer;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithCjn(boost.detail.sp_any_pointer* pointer, boost.cjn* target)
  {
    return pointer;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithBackgroundThread(boost.detail.sp_any_pointer* pointer, perf.CPerfBackgroundThread* target)
  {
    return pointer;
  }

  /// <summary>
  /// These four lookups on cjo and cjp holders return null without reading either argument, so any
  /// caller that tests their result gets the not-found case.
  /// </summary>
  internal static void* NullDynamicCastFromCjo(boost.detail.cjo* holder, type_info* type)
  {
    return null;
  }

  internal static void* NullPointerFromCjo(boost.detail.cjo* holder)
  {
    return null;
  }

  internal static void* NullDynamicCastFromCjp(boost.detail.cjp* holder, type_info* type)
  {
    return null;
  }

  internal static void* NullPointerFromCjp(boost.detail.cjp* holder)
  {
    return null;
  }

  /// <summary>
  /// A null writer is skipped entirely. Otherwise asnb receives the object before its memory goes
  /// to delete, and the order matters: running asnb after delete would hand it freed memory.
  /// </summary>
  internal static void DisposeLogWriter(perf.CPerfLogWriter* x)
  {
    if (x != null)
    {
      asnb(x);
      delete((void*)x);
    }
  }

  /// <summary>
  /// Same null test and order as DisposeLogWriter, with asnh as the per-type call.
  /// </summary>
  internal static void DisposeBackgroundThread(perf.CPerfBackgroundThread* x)
  {
    if (x != null)
    {
      asnh(x);
      delete((void*)x);
    }
  }

  /// <summary>
  /// asnb runs whatever the flags are, and there is no null test before it. Only bit 0 decides
  /// whether delete follows, so flags 1 or 3 free the memory while 0 or 2 leave it allocated. The
  /// same address is returned in both cases, and after a freeing call it no longer refers to live
  /// memory.
  /// </summary>
  internal static void* DestroyLogWriterWithFlags(perf.CPerfLogWriter* writer, uint flags)
  {
    asnb(writer);
    if ((flags & 1u) != 0u)
    {
      delete((void*)writer);
    }
    return (void*)writer;
  }

  /// <summary>
  /// Same bit-0 rule as DestroyLogWriterWithFlags, with asnh as the per-type call.
  /// </summary>
  internal static void* DestroyBackgroundThreadWithFlags(perf.CPerfBackgroundThread* thread, uint flags)
  {
    asnh(thread);
    if ((flags & 1u) != 0u)
    {
      delete((void*)thread);
    }
    return (void*)thread;
  }

  /// <summary>
  /// Both finalizers reinterpret their argument as Native.bcd and make the same akqv call, so a cjq
  /// container and an events filter reach akqv through one shared layout that starts at the pointer
  /// address.
  /// </summary>
  internal static void FinalizeCjqBase(cnt.cjq* container)
  {
    akqv((Native.bcd*)container);
  }

  internal static void FinalizeEventsFilterBase(perf.CPerfEventsFilter* filter)
  {
    akqv((Native.bcd*)filter);
  }

  /// <summary>
  /// The option tests are independent and run in a fixed sequence, so several can be true at once
  /// and the same ID can be passed more than once. For example, 4608 reaches ariu from the akhn,
  /// akho and akih blocks and again from the fallback. The ID values are used exactly as written.
  /// </summary>
  internal static void ApplyOptionEventSets(perf.CPerfEventsFilter* filter, options_t* options)
  {
    // arjz receives the filter with a size of 0 before any ID call, the same arjz call
    // ResizeCjqStorage makes with a caller's size.
    arjz((Native.bcd*)filter, 0ul);
    if (akhn(options))
    {
      // IDs 1 and 2 followed by AddPrimaryEventGroup repeat exactly the steps of
      // AddBasicEventGroup, written inline here and again in the akho block.
      AddExtendedEventGroup(filter);
      ariv(filter, 1);
      ariv(filter, 2);
      AddPrimaryEventGroup(filter);
      AddTracepointEventGroup(filter);
      AddCoreEventGroup(filter);
      ariu(filter, 4608);
    }
    if (akhp(options))
    {
      ariu(filter, 5632);
      ariu(filter, 6912);
    }
    if (akho(options))
    {
      AddSecondaryEventGroup(filter);
      AddExtendedEventGroup(filter);
      AddCoreEventGroup(filter);
      ariv(filter, 1);
      ariv(filter, 2);
      AddPrimaryEventGroup(filter);
      AddTracepointEventGroup(filter);
      AddRawEventGroup(filter);
      ariv(filter, 2049);
      ariv(filter, 2050);
      ariv(filter, 2305);
      ariu(filter, 2560);
      ariu(filter, 4608);
      ariu(filter, 5888);
    }
    if (akih(options))
    {
      ariv(filter, 2305);
      ariu(filter, 2560);
      AddCacheEventGroup(filter);
      ariu(filter, 4608);
    }
    if (akij(options))
    {
      ariu(filter, 5376);
      ariu(filter, 7424);
    }
    if (akik(options))
    {
      ariu(filter, 7680);
      ariu(filter, 7936);
    }
    if (akhq(options))
    {
      ariu(filter, 6144);
    }
    if (akhs(options))
    {
      AddExtensionEventGroup(filter);
    }
    // This fallback depends on the state left by every block above it, because arit is tested only
    // after all of them have run. When arit returns false, the filter receives 4608, the secondary
    // group and 2560. The akhr and akkp blocks come after the test, so their IDs cannot affect it,
    // and moving them above it would change when the fallback fires.
    if (!arit(filter))
    {
      ariu(filter, 4608);
      AddSecondaryEventGroup(filter);
      ariu(filter, 2560);
    }
    if (akhr(options))
    {
      ariu(filter, 6656);
    }
    if (akkp(options))
    {
      ariu(filter, 7168);
    }
  }

  /// <summary>
  /// Unlike ApplyOptionEventSets, it reads no options and makes no arit test. The extended,
  /// primary, tracepoint and cache groups and IDs 1 and 2 are each passed twice, and ariu receives
  /// 0 from both AddCacheEventGroup and AddCoreEventGroup.
  /// </summary>
  internal static void ApplyCombinedEventSet(perf.CPerfEventsFilter* filter)
  {
    arjz((Native.bcd*)filter, 0ul);
    AddCacheEventGroup(filter);
    AddExtendedEventGroup(filter);
    ariv(filter, 1);
    ariv(filter, 2);
    AddPrimaryEventGroup(filter);
    AddTracepointEventGroup(filter);
    AddRawEventGroup(filter);
    ariv(filter, 2049);
    ariv(filter, 2050);
    ariv(filter, 2305);
    ariu(filter, 2560);
    AddCoreEventGroup(filter);
    AddExtendedEventGroup(filter);
    ariv(filter, 1);
    ariv(filter, 2);
    AddPrimaryEventGroup(filter);
    AddTracepointEventGroup(filter);
    AddSecondaryEventGroup(filter);
    AddCacheEventGroup(filter);
    ariu(filter, 4608);
    ariu(filter, 5888);
    ariu(filter, 7680);
    ariu(filter, 7936);
  }

  /// <summary>
  /// Used by the akhn and akho blocks and twice by ApplyCombinedEventSet, so a change here changes
  /// each of those paths.
  /// </summary>
  internal static void AddExtendedEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 1281);
    ariv(filter, 1282);
    ariv(filter, 1283);
    ariv(filter, 1284);
  }

  /// <summary>
  /// Its three steps match the inline sequence that opens the akhn block and follows the core group
  /// in the akho block.
  /// </summary>
  internal static void AddBasicEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 1);
    ariv(filter, 2);
    AddPrimaryEventGroup(filter);
  }

  /// <summary>
  /// Sixteen IDs in two runs, 257 to 266 and 513 to 518, all passed to ariv. Every Apply path that
  /// passes 1 and 2 calls this group right after them.
  /// </summary>
  internal static void AddPrimaryEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 257);
    ariv(filter, 258);
    ariv(filter, 259);
    ariv(filter, 260);
    ariv(filter, 261);
    ariv(filter, 262);
    ariv(filter, 263);
    ariv(filter, 264);
    ariv(filter, 265);
    ariv(filter, 266);
    ariv(filter, 513);
    ariv(filter, 514);
    ariv(filter, 515);
    ariv(filter, 516);
    ariv(filter, 517);
    ariv(filter, 518);
  }

  /// <summary>
  /// The IDs are not in ascending order, since 1029 is passed third. Callers are the akho block,
  /// the fallback taken when arit returns false, and ApplyCombinedEventSet.
  /// </summary>
  internal static void AddSecondaryEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 1025);
    ariv(filter, 1026);
    ariv(filter, 1029);
    ariv(filter, 1027);
    ariv(filter, 1028);
  }

  /// <summary>
  /// Ten IDs, all passed to ariu rather than ariv. 0 is among them, as it is in AddCoreEventGroup,
  /// and 5120 is passed before 4864.
  /// </summary>
  internal static void AddCacheEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 2816);
    ariu(filter, 3072);
    ariu(filter, 3328);
    ariu(filter, 3584);
    ariu(filter, 3840);
    ariu(filter, 4096);
    ariu(filter, 0);
    ariu(filter, 4352);
    ariu(filter, 5120);
    ariu(filter, 4864);
  }

  /// <summary>
  /// These single and paired helpers repeat calls that the Apply methods also write inline, for
  /// example 5376 in the akij block and 7680 and 7936 in the akik block and ApplyCombinedEventSet.
  /// </summary>
  internal static void AddSingleEvent5376(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 5376);
  }

  internal static void AddPairedEventGroup7680(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 7680);
    ariu(filter, 7936);
  }

  /// <summary>
  /// Twelve consecutive IDs, 1536 to 1547. In every Apply path this group follows
  /// AddPrimaryEventGroup directly.
  /// </summary>
  internal static void AddTracepointEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 1536);
    ariv(filter, 1537);
    ariv(filter, 1538);
    ariv(filter, 1539);
    ariv(filter, 1540);
    ariv(filter, 1541);
    ariv(filter, 1542);
    ariv(filter, 1543);
    ariv(filter, 1544);
    ariv(filter, 1545);
    ariv(filter, 1546);
    ariv(filter, 1547);
  }

  /// <summary>
  /// Within this code, only the akho block and ApplyCombinedEventSet pass this group.
  /// </summary>
  internal static void AddRawEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 1793);
    ariv(filter, 1794);
    ariv(filter, 1795);
    ariv(filter, 1796);
  }

  /// <summary>
  /// Eight IDs, 6400 to 6407. Within this code they are reached only when akhs returns true.
  /// </summary>
  internal static void AddExtensionEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 6400);
    ariv(filter, 6401);
    ariv(filter, 6402);
    ariv(filter, 6403);
    ariv(filter, 6404);
    ariv(filter, 6405);
    ariv(filter, 6406);
    ariv(filter, 6407);
  }

  internal static void AddPairEvents2049(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 2049);
    ariv(filter, 2050);
  }

  internal static void AddSingleEvent2305(perf.CPerfEventsFilter* filter)
  {
    ariv(filter, 2305);
  }

  internal static void AddSingleEvent2560(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 2560);
  }

  internal static void AddSingleEvent4608(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 4608);
  }

  internal static void AddPairedEvents5632(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 5632);
    ariu(filter, 6912);
  }

  internal static void AddSingleEvent6144(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 6144);
  }

  internal static void AddSingleEvent6656(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 6656);
  }

  /// <summary>
  /// The only group here that mixes the two calls. 0 goes to ariu, then 3, 4 and 6 through 14 go to
  /// ariv; 5 is not passed.
  /// </summary>
  internal static void AddCoreEventGroup(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 0);
    ariv(filter, 3);
    ariv(filter, 4);
    ariv(filter, 6);
    ariv(filter, 7);
    ariv(filter, 8);
    ariv(filter, 9);
    ariv(filter, 10);
    ariv(filter, 11);
    ariv(filter, 12);
    ariv(filter, 13);
    ariv(filter, 14);
  }

  internal static void AddSingleEvent7168(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 7168);
  }

  internal static void AddSingleEvent7424(perf.CPerfEventsFilter* filter)
  {
    ariu(filter, 7424);
  }

  /// <summary>
  /// Forwards newSize to arjz on the container viewed as Native.bcd. Both Apply methods make the
  /// same call with 0.
  /// </summary>
  internal static void ResizeCjqStorage(cnt.cjq* container, ulong newSize)
  {
    arjz((Native.bcd*)container, newSize);
  }

  /// <summary>
  /// This lookup goes through arkc, and GetCjqElementSlot goes through axtk. SetCjqElementValue
  /// writes through the axtk result with no null test, so that pointer must be valid for the id
  /// given.
  /// </summary>
  internal static int* GetCjqElementPointer(cnt.cjq* container, ulong elemId)
  {
    return arkc(container, elemId);
  }

  internal static int* GetCjqElementSlot(cnt.cjq* container, ulong elemId)
  {
    return axtk(container, elemId);
  }

  internal static void SetCjqElementValue(cnt.cjq* container, ulong elemId, int value)
  {
    *axtk(container, elemId) = value;
  }

  /// <summary>
  /// Reads the bcd's first pointer-sized field as its int buffer. GetBcdBase has the same body.
  /// </summary>
  internal static int* GetBcdData(Native.bcd* vector)
  {
    return *(int**)vector;
  }

  internal static int* GetBcdBase(Native.bcd* vector)
  {
    return *(int**)vector;
  }

  /// <summary>
  /// Copies the vector's first 8 bytes, its buffer pointer, into the iterator. If the vector's
  /// buffer pointer later changes, this copy keeps the old address.
  /// </summary>
  internal static Native.cjr* CopyBcdIterator(Native.bcd* vector, Native.cjr* iterator)
  {
    *(long*)iterator = *(long*)vector;
    return iterator;
  }

  /// <summary>
  /// The arithmetic is in int units, so _Pos 3 gives the buffer address plus 12 bytes. No bounds
  /// test is made, so _Pos must be below the element count; GetBcdElementSlot is identical.
  /// </summary>
  internal static int* GetBcdElementAt(Native.bcd* vector, ulong _Pos)
  {
    return *(int**)vector + _Pos;
  }

  internal static int* GetBcdElementSlot(Native.bcd* vector, ulong _Pos)
  {
    return *(int**)vector + _Pos;
  }

  internal static int* GetIteratorCurrent(Native.cjr* iterator)
  {
    return *(int**)iterator;
  }

  internal static int* GetIteratorBase(Native.NativeBlock8J* iterator)
  {
    return *(int**)iterator;
  }

  /// <summary>
  /// Only _Parg is stored as the iterator's position; _Pvector is not read.
  /// </summary>
  internal static Native.cjr* InitIteratorFromPointer(Native.cjr* iterator, int* _Parg, Native._Container_base0* _Pvector)
  {
    *(int**)iterator = _Parg;
    return iterator;
  }

  /// <summary>
  /// Returns null whatever pointer is passed.
  /// </summary>
  internal static int* NullIntPointer(int* pointer)
  {
    return null;
  }

  /// <summary>
  /// fgetc returns a value from 0 to 255, or -1 (EOF) at end of file or on error. On -1, *_Byte is
  /// left untouched and false is returned. A byte read as 200 is stored as sbyte -56.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ReadByteFromFile(sbyte* _Byte, _iobuf* _File)
  {
    int value = fgetc(_File);
    if (value == -1)
    {
      return false;
    }
    *_Byte = (sbyte)value;
    return true;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool WriteByteToFile(sbyte _Byte, _iobuf* _File)
  {
    return fputc(_Byte, _File) != -1;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool UngetByteFromFile(sbyte* _Byte, _iobuf* _File)
  {
    return ungetc((byte)(*_Byte), _File) != -1;
  }

  /// <summary>
  /// Both holder readers dereference the holder's first field directly, so holder must not be null.
  /// </summary>
  internal static perf.CPerfEvent* GetEventFromHolder(boost.cjt* holder)
  {
    return *(perf.CPerfEvent**)holder;
  }

  internal static perf.CPerfEvent* GetHeldEvent(boost.cjt* holder)
  {
    return *(perf.CPerfEvent**)holder;
  }

  internal static perf.CPerfLogReader* GetHeldLogReader(boost.cjs* holder)
  {
    return *(perf.CPerfLogReader**)holder;
  }

  /// <summary>
  /// Exchanges the two stored pointers through a temporary. If both arguments are the same address,
  /// the value ends up unchanged.
  /// </summary>
  internal static void SwapLogReaders(perf.CPerfLogReader** _Left, perf.CPerfLogReader** _Right)
  {
    perf.CPerfLogReader* held = *_Left;
    *_Left = *_Right;
    *_Right = held;
  }

  internal static perf.CPerfLogReader** PassThroughLogReaderPointer(perf.CPerfLogReader** _Arg)
  {
    return _Arg;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithCjs(boost.detail.sp_any_pointer* pointer, boost.cjs* target)
  {
    return pointer;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithLogReader(boost.detail.sp_any_pointer* pointer, perf.CPerfLogReader* target)
  {
    return pointer;
  }

  internal static void* NullDynamicCastFromCju(boost.detail.cju* holder, type_info* type)
  {
    return null;
  }

  internal static void* NullPointerFromCju(boost.detail.cju* holder)
  {
    return null;
  }

  /// <summary>
  /// Same null test and order as DisposeLogWriter, with asnq as the per-type call.
  /// </summary>
  internal static void DisposeLogReader(perf.CPerfLogReader* x)
  {
    if (x != null)
    {
      asnq(x);
      delete((void*)x);
    }
  }

  /// <summary>
  /// Same bit-0 rule as DestroyLogWriterWithFlags: asnq always runs, and delete follows only when
  /// flags has bit 0 set.
  /// </summary>
  internal static void* DestroyLogReaderWithFlags(perf.CPerfLogReader* reader, uint flags)
  {
    asnq(reader);
    if ((flags & 1u) != 0u)
    {
      delete((void*)reader);
    }
    return (void*)reader;
  }

  /// <summary>
  /// 448 is 64 + 128 + 256, so the 128 passed here and the 64 in ApplyIosFlags64 both lie inside
  /// the mask given to atzr. The same ios_base pointer is returned.
  /// </summary>
  internal static Native.ios_base* ApplyIosFlags128(Native.ios_base* _Iosbase)
  {
    atzr(_Iosbase, 128, 448);
    return _Iosbase;
  }

  internal static Native.ios_base* ApplyIosFlags64(Native.ios_base* _Iosbase)
  {
    atzr(_Iosbase, 64, 448);
    return _Iosbase;
  }

  /// <summary>
  /// Copies the container's first pointer-sized field into the iterator; CopyIteratorToCka does the
  /// same for a different iterator type.
  /// </summary>
  internal static Native.SmallBlockG* CopyIteratorFromCjw(Native.Record16Bytes02* container, Native.SmallBlockG* iterator)
  {
    *(long*)iterator = *(long*)container;
    return iterator;
  }

  /// <summary>
  /// Reads the node pointer the iterator holds and adds 16 bytes, giving the address of a field at
  /// offset 16. AllocateNodeArray sizes these nodes at 32 bytes each, so the field lies in the
  /// second half of a node.
  /// </summary>
  internal static boost.OpaqueBlock21* GetIteratorSlotAddress(Native.SmallBlockG* iterator)
  {
    return (boost.OpaqueBlock21*)(*(byte**)iterator + 16);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IteratorNotEqual(Native.SmallBlockB* iterator, Native.SmallBlockB* _Right)
  {
    // Iterators compare only by the 8-byte node pointer they hold, so two iterators at the same
    // node are equal whichever container they came from. IteratorEquals is the exact negation.
    return *(long*)iterator != *(long*)_Right;
  }

  /// <summary>
  /// Reads the trigger_sink_t pointer stored at the slot address that GetIteratorSlotAddress
  /// computes.
  /// </summary>
  internal static synch.trigger_sink_t* GetTriggerSink(boost.OpaqueBlock21* slot)
  {
    return *(synch.trigger_sink_t**)slot;
  }

  /// <summary>
  /// Deletes the address held in the holder's first field. The holder keeps that address
  /// afterwards, so it must not be deleted through again.
  /// </summary>
  internal static void DeleteHeldNode(Native.LongBlockAA* holder)
  {
    delete(*(void**)holder);
  }

  internal static Native.NativeBlob8I* CopyIteratorToCka(Native.Record16Bytes02* container, Native.NativeBlob8I* iterator)
  {
    *(long*)iterator = *(long*)container;
    return iterator;
  }

  internal static void ClearCjwContainer(Native.Record16Bytes02* container)
  {
    aroh(container);
  }

  internal static Native.ckb* PassThroughCkbPointer(Native.ckb* pointer)
  {
    return pointer;
  }

  internal static void DeleteAllocatorBuffer(Native.LongBlockN* holder)
  {
    delete(*(void**)holder);
  }

  /// <summary>
  /// Reinterprets the node so that its first pointer-sized field can be read or written as a
  /// NativeBlob32B pointer.
  /// </summary>
  internal static Native.NativeBlob32B** CastNodeToNodePointer(Native.NativeBlob32B* _Pnode)
  {
    return (Native.NativeBlob32B**)_Pnode;
  }

  /// <summary>
  /// Only the node pointer is stored; _Plist is not read, and neither is it in the other
  /// Assign...Node helpers.
  /// </summary>
  internal static Native.SmallBlockG* AssignIteratorNode(Native.SmallBlockG* iterator, Native.NativeBlob32B* _Pnode, Native.NativeBlob16B* _Plist)
  {
    *(Native.NativeBlob32B**)iterator = _Pnode;
    return iterator;
  }

  internal static boost.OpaqueBlock21* GetIteratorSlotAddressCjy(Native.SmallBlockB* iterator)
  {
    return (boost.OpaqueBlock21*)(*(byte**)iterator + 16);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IteratorEquals(Native.SmallBlockB* iterator, Native.SmallBlockB* _Right)
  {
    return *(long*)iterator == *(long*)_Right;
  }

  /// <summary>
  /// holder is not read; the node goes straight to delete.
  /// </summary>
  internal static void DeallocateNode(Native.LongBlockN* holder, Native.NativeBlob32B* _Pnode)
  {
    delete((void*)_Pnode);
  }

  internal static Native.SmallBlockB* AssignIteratorNodeCjy(Native.SmallBlockB* iterator, Native.NativeBlob32B* _Pnode, Native.NativeBlob16B* _Plist)
  {
    *(Native.NativeBlob32B**)iterator = _Pnode;
    return iterator;
  }

  internal static Native.NativeBlob8I* AssignCkaNode(Native.NativeBlob8I* iterator, Native.NativeBlob32B* _Pnode, Native.NativeBlob16B* _Plist)
  {
    *(Native.NativeBlob32B**)iterator = _Pnode;
    return iterator;
  }

  /// <summary>
  /// arov is called with the holder and two null arguments, and its result is returned as is.
  /// </summary>
  internal static Native.NativeBlob32B* CreateHeadNode(Native.LongBlockN* holder)
  {
    return arov(holder, null, null);
  }

  internal static Native.ckf* PassThroughCkfAllocator(Native.LongBlockN* holder, Native.ckf* allocator)
  {
    return allocator;
  }

  internal static void DeallocateNodes(Native.ckf* allocator, Native.NativeBlob32B* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }

  internal static Native.NativeBlob8B* AssignCjvNode(Native.NativeBlob8B* holder, Native.NativeBlob32B* _Pnode, Native.NativeBlob16B* _Plist)
  {
    *(Native.NativeBlob32B**)holder = _Pnode;
    return holder;
  }

  internal static Native.ckf* PassThroughCkfReference(Native.ckf* allocator)
  {
    return allocator;
  }

  internal static void DeallocateNodeBlock(Native.ckg* allocator, Native.NativeBlob32B* _Ptr, ulong count)
  {
    delete((void*)_Ptr);
  }

  internal static Native.NativeBlob32B* AllocateNodeArray(Native.ckf* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (576460752303423487ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 32ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlob32B*)buffer;
  }

  internal static Native.ckg* PassThroughCkgAllocator(Native.ckg* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Same limit and failure path as AllocateNodeArray; the allocator argument is not read.
  /// </summary>
  internal static Native.NativeBlob32B* AllocateNodeArrayForCkg(Native.ckg* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (576460752303423487ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 32ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlob32B*)buffer;
  }

  internal static Native.NativeBlob32B** PassThroughNodePointer(Native.NativeBlob32B** _Val)
  {
    return _Val;
  }

  internal static void ResetNodePointer(Native.ckf* allocator, Native.NativeBlob32B** _Ptr)
  {
  }

  internal static boost.OpaqueBlock21* PassThroughSlotAddress(boost.OpaqueBlock21* _Val)
  {
    return _Val;
  }

  /// <summary>
  /// A null _Ptr stores nothing but still sets constructed. The finally block calls delete with
  /// target and _Ptr only when an exception leaves the try before constructed becomes true; on a
  /// normal exit nothing is released.
  /// </summary>
  internal static void CopyNodePointerWithRollback(Native.ckf* allocator, Native.NativeBlob32B** _Ptr, Native.NativeBlob32B** source)
  {
    Native.NativeBlob32B** target = _Ptr;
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
        delete((void*)target, (void*)_Ptr);
      }
    }
  }

  /// <summary>
  /// Same as AllocateNodeArray; hint is not read.
  /// </summary>
  internal static Native.NativeBlob32B* AllocateNodeArrayWithHint(ulong _Count, Native.NativeBlob32B* hint)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (576460752303423487ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 32ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (Native.NativeBlob32B*)buffer;
  }

  internal static Native.NativeBlob32B* GetCjvHeldNode(Native.NativeBlob8B* holder)
  {
    return *(Native.NativeBlob32B**)holder;
  }

  /// <summary>
  /// These getters return 2^59 − 1, the same bound AllocateNodeArray enforces, so a size that
  /// passes them also passes the allocation's count test.
  /// </summary>
  internal static ulong GetCjwMaxSize(Native.Record16Bytes02* container)
  {
    return 576460752303423487ul;
  }

  internal static ulong GetCkfMaxSize(Native.ckf* allocator)
  {
    return 576460752303423487ul;
  }

  internal static ulong GetCkgMaxSize(Native.ckg* _Al)
  {
    return 576460752303423487ul;
  }

  internal static ulong GetCkgMaxCount(Native.ckg* allocator)
  {
    return 576460752303423487ul;
  }

  internal static boost.OpaqueBlock21* PassThroughSlotPointer(boost.OpaqueBlock21* _Arg)
  {
    return _Arg;
  }

  internal static void ResetNodeSlot(Native.ckg* _Al, Native.NativeBlob32B** _Ptr)
  {
  }

  internal static Native.NativeBlob32B** PassThroughNodeSlot(Native.NativeBlob32B** _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// Same steps as CopyNodePointerWithRollback; _Al is not read.
  /// </summary>
  internal static void CopyNodeSlotWithRollback(Native.ckg* _Al, Native.NativeBlob32B** _Ptr, Native.NativeBlob32B** source)
  {
    Native.NativeBlob32B** target = _Ptr;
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
        delete((void*)target, (void*)_Ptr);
      }
    }
  }

  internal static void ReleaseNodeSlot(Native.ckg* allocator, Native.NativeBlob32B** _Ptr)
  {
  }

  /// <summary>
  /// Same steps as CopyNodePointerWithRollback; the allocator is not read.
  /// </summary>
  internal static void AssignNodeSlotWithRollback(Native.ckg* allocator, Native.NativeBlob32B** _Ptr, Native.NativeBlob32B** source)
  {
    Native.NativeBlob32B** target = _Ptr;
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
        delete((void*)target, (void*)_Ptr);
      }
    }
  }

  /// <summary>
  /// The scheduler is passed to arqo viewed as a Native.Block24C. FinalizeRequestProcessingBase
  /// makes the separate arqv call on that same layout.
  /// </summary>
  internal static void FinalizeRequestScheduler(io.request.baseimpl.request_processing_scheduler_t* scheduler)
  {
    arqo((Native.Block24C*)scheduler);
  }

  internal static void FinalizeRequestProcessingBase(Native.Block24C* threads)
  {
    arqv(threads);
  }

  /// <summary>
  /// Elements are 16 bytes, so _Pos 3 gives the buffer pointer plus 48 bytes. _Pos is not checked
  /// against any size.
  /// </summary>
  internal static boost.OpaqueBlock15* GetRequestThreadSlot(Native.Block24C* threads, ulong _Pos)
  {
    return (boost.OpaqueBlock15*)(*(byte**)threads + _Pos * 16ul);
  }

  /// <summary>
  /// Both handle getters read the thread pointer from the slot's first 8 bytes.
  /// </summary>
  internal static io.request.baseimpl.request_processing_thread_t* GetRequestThreadHandle(boost.OpaqueBlock15* holder)
  {
    return *(io.request.baseimpl.request_processing_thread_t**)holder;
  }

  internal static io.request.baseimpl.request_processing_thread_t* GetRequestThreadPointer(boost.OpaqueBlock15* holder)
  {
    return *(io.request.baseimpl.request_processing_thread_t**)holder;
  }

  internal static void ResetRequestThreadRange(Native.Block24C* threads, boost.OpaqueBlock15* first, boost.OpaqueBlock15* last)
  {
  }

  internal static Native.ckk* PassThroughRequestAllocator(Native.ckk* allocator)
  {
    return allocator;
  }

  internal static Native.ckm* PassThroughRequestAllocatorCkm(Native.NativeBlock24N* holder, Native.ckm* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// 1152921504606846975 is 2^60 − 1, the largest count whose size at 16 bytes per element fits in
  /// a ulong. The other request-thread max getters and allocators use the same bound.
  /// </summary>
  internal static ulong GetRequestThreadMaxCount(Native.Block24C* threads)
  {
    return 1152921504606846975ul;
  }

  internal static Native.ckm* PassThroughRequestAllocatorReference(Native.ckm* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// _Count is ignored; one delete releases the whole block, as in DeallocateRequestThreadsFromCkk.
  /// </summary>
  internal static void DeallocateRequestThreads(Native.ckm* allocator, boost.OpaqueBlock15* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }

  internal static void DeallocateRequestThreadsFromCkk(Native.ckk* allocator, boost.OpaqueBlock15* _Ptr, ulong count)
  {
    delete((void*)_Ptr);
  }

  internal static boost.OpaqueBlock15* AllocateRequestThreads(Native.ckm* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (1152921504606846975ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 16ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (boost.OpaqueBlock15*)buffer;
  }

  internal static ulong GetRequestThreadMaxCountCkm(Native.ckm* allocator)
  {
    return 1152921504606846975ul;
  }

  /// <summary>
  /// Same pattern as AllocateRequestThreads; the allocator argument is not read.
  /// </summary>
  internal static boost.OpaqueBlock15* AllocateRequestThreadsFromCkk(Native.ckk* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (1152921504606846975ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 16ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (boost.OpaqueBlock15*)buffer;
  }

  internal static ulong GetRequestThreadMaxCountCkk(Native.ckk* _Al)
  {
    return 1152921504606846975ul;
  }

  internal static ulong GetRequestThreadMaxSize(Native.ckk* allocator)
  {
    return 1152921504606846975ul;
  }

  internal static boost.OpaqueBlock15* PassThroughRequestThreadPointer(boost.OpaqueBlock15* _Val)
  {
    return _Val;
  }

  /// <summary>
  /// Same pattern as AllocateRequestThreads; hint is not read.
  /// </summary>
  internal static boost.OpaqueBlock15* AllocateRequestThreadsWithHint(ulong _Count, boost.OpaqueBlock15* hint)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (1152921504606846975ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 16ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (boost.OpaqueBlock15*)buffer;
  }

  internal static boost.OpaqueBlock15* PassThroughRequestThreadArg(boost.OpaqueBlock15* _Arg)
  {
    return _Arg;
  }

  internal static boost.OpaqueBlock15* PassThroughRequestThreadSlot(boost.OpaqueBlock15* _Arg)
  {
    return _Arg;
  }

  internal static Native._Nonscalar_ptr_iterator_tag GetNonscalarIteratorTag(boost.OpaqueBlock15* first, boost.OpaqueBlock15* last)
  {
    return default(Native._Nonscalar_ptr_iterator_tag);
  }

  /// <summary>
  /// Copy and move make the identical arsv call, with a null fifth argument and a default tag, so
  /// for these elements the two take the same path.
  /// </summary>
  internal static boost.OpaqueBlock15* CopyRequestThreadRange(boost.OpaqueBlock15* _First, boost.OpaqueBlock15* _Last, boost.OpaqueBlock15* _Dest, Native.ckm* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
    return arsv(_First, _Last, _Dest, _Al, null, tag);
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithRequestThread(boost.detail.sp_any_pointer* pointer, boost.OpaqueBlock15* target)
  {
    return pointer;
  }

  internal static boost.detail.sp_any_pointer* PassThroughSharedPointerWithRequestThreadHandle(boost.detail.sp_any_pointer* pointer, io.request.baseimpl.request_processing_thread_t* target)
  {
    return pointer;
  }

  internal static boost.OpaqueBlock15* PassThroughRequestThreadSource(boost.OpaqueBlock15* _Src)
  {
    return _Src;
  }

  internal static boost.OpaqueBlock15* MoveRequestThreadRange(boost.OpaqueBlock15* _First, boost.OpaqueBlock15* _Last, boost.OpaqueBlock15* _Dest, Native.ckm* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
    return arsv(_First, _Last, _Dest, _Al, null, tag);
  }

  internal static boost.OpaqueBlock15** AssignRequestThreadPointer(boost.OpaqueBlock15** _Dest, boost.OpaqueBlock15* _Src)
  {
    *_Dest = _Src;
    return _Dest;
  }

  internal static void* NullDynamicCastFromCkr(boost.detail.NativeBlock24C* holder, type_info* type)
  {
    return null;
  }

  internal static void* NullPointerFromCkr(boost.detail.NativeBlock24C* holder)
  {
    return null;
  }

  /// <summary>
  /// A null thread is skipped; otherwise atnd runs on the object before delete frees it.
  /// </summary>
  internal static void DisposeRequestThread(io.request.baseimpl.request_processing_thread_t* x)
  {
    if (x != null)
    {
      atnd(x);
      delete((void*)x);
    }
  }

  internal static boost.OpaqueBlock15* NullRequestThreadPointer(boost.OpaqueBlock15* pointer)
  {
    return null;
  }

  /// <summary>
  /// Same bit-0 rule as the other Destroy helpers, with atnd always called first.
  /// </summary>
  internal static void* DestroyRequestThreadWithFlags(io.request.baseimpl.request_processing_thread_t* thread, uint flags)
  {
    atnd(thread);
    if ((flags & 1u) != 0u)
    {
      delete((void*)thread);
    }
    return (void*)thread;
  }

  internal static boost.OpaqueBlock15* PassThroughRequestThreadRef(boost.OpaqueBlock15* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// arub receives a fixed count of 1 along with the single value pointer, and it writes into
  /// result, which is returned.
  /// </summary>
  internal static Native.NativeBlock16H* InsertBoolAtBitIterator(Native.Block32* vector, Native.NativeBlock16H* result, Native.NativeBlock16F _Where, bool* _Val)
  {
    arub(vector, result, _Where, 1ul, _Val);
    return result;
  }

  internal static void ReleaseBitVectorBase(Native.NativeBlock32* vector)
  {
    arum((Native.Block24E*)vector);
  }

  internal static Native.cky* PassThroughBitVectorIterator(Native.cky* iterator)
  {
    return iterator;
  }

  /// <summary>
  /// Reads the first pointer-sized field as the array of 32-bit words.
  /// </summary>
  internal static uint* GetBitVectorWords(Native.NativeBlock16I* vector)
  {
    return *(uint**)vector;
  }

  internal static void ResetBitVectorBase(Native.NativeBlock32* vector)
  {
  }

  internal static void ClearBitVectorHandle(Native.NativeBlock32* vector)
  {
  }

  /// <summary>
  /// Rounds a bit count up to whole 32-bit words. + binds tighter than &gt;&gt;, so 0 gives 0, 1
  /// gives 1, 32 gives 1 and 33 gives 2.
  /// </summary>
  internal static ulong GetBitVectorWordCount(ulong _Count)
  {
    return _Count + 31ul >> 5;
  }

  internal static void ReleaseBitVector(Native.Block24E* vector)
  {
    arum(vector);
  }

  /// <summary>
  /// arur receives the iterator viewed as NativeBlock16F together with _Off, and the same iterator
  /// pointer is returned.
  /// </summary>
  internal static Native.NativeBlock16H* OffsetBitIterator(Native.NativeBlock16H* iterator, long _Off)
  {
    arur((Native.NativeBlock16F*)iterator, _Off);
    return iterator;
  }

  /// <summary>
  /// Reports ulong.MaxValue for the bit vector, while GetUintVectorMaxSize caps the word storage
  /// behind it at 2^62 − 1 words.
  /// </summary>
  internal static ulong GetBitVectorMaxSize(Native.Block32* vector)
  {
    return ulong.MaxValue;
  }

  internal static void ResetBitVectorRange(Native.Block24E* vector, uint* _First, uint* _Last)
  {
  }

  internal static Native.clc* PassThroughUintAllocator(Native.NativeBlock24Z* holder, Native.clc* allocator)
  {
    return allocator;
  }

  internal static void DeallocateUintBlock(Native.clc* allocator, uint* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }

  /// <summary>
  /// 4611686018427387903 is 2^62 − 1, the largest count for which count × 4 fits in a ulong. The
  /// uint allocators test against the same value.
  /// </summary>
  internal static ulong GetUintVectorMaxSize(Native.Block24E* vector)
  {
    return 4611686018427387903ul;
  }

  internal static Native.clc* PassThroughUintAllocatorReference(Native.clc* allocator)
  {
    return allocator;
  }

  internal static uint* AllocateUintBlock(Native.clc* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (4611686018427387903ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 4ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (uint*)buffer;
  }

  internal static void DeallocateUintBuffer(Native.clf* allocator, uint* _Ptr, ulong count)
  {
    delete((void*)_Ptr);
  }

  internal static void ResetBitPosition(Native.NativeBlock16F* position, Native.NativeBlock16F* other)
  {
  }

  internal static ulong GetUintAllocatorMaxSize(Native.clc* allocator)
  {
    return 4611686018427387903ul;
  }

  internal static Native.clf* PassThroughUintBufferAllocator(Native.clf* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// Same pattern as AllocateUintBlock; the allocator is not read.
  /// </summary>
  internal static uint* AllocateUintBuffer(Native.clf* allocator, ulong _Count)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (4611686018427387903ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 4ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (uint*)buffer;
  }

  internal static ulong GetUintBufferMaxSize(Native.clf* _Al)
  {
    return 4611686018427387903ul;
  }

  internal static ulong GetUintBufferMaxCount(Native.clf* allocator)
  {
    return 4611686018427387903ul;
  }

  /// <summary>
  /// _Last is copied into a local before arwf receives _First, that copy and the value pointer.
  /// </summary>
  internal static void FillBitRange(Native.NativeBlock16H _First, Native.NativeBlock16H _Last, bool* _Val)
  {
    Native.NativeBlock16H last = _Last;
    arwf(_First, last, _Val);
  }

  internal static uint* PassThroughUintPointer(uint* _Val)
  {
    return _Val;
  }

  internal static uint* PassThroughUintSource(uint* _Val)
  {
    return _Val;
  }

  internal static void ResetUintRange(uint* _First, uint* _Last, Native.clc* _Al)
  {
  }

  /// <summary>
  /// Same pattern as AllocateUintBlock; hint is not read.
  /// </summary>
  internal static uint* AllocateUintArray(ulong _Count, uint* hint)
  {
    void* buffer = null;
    if (_Count != 0ul)
    {
      if (4611686018427387903ul < _Count)
      {
        atzf();
        return null;
      }
      buffer = @new(_Count * 4ul);
      if (buffer == null)
      {
        atzf();
        return null;
      }
    }
    return (uint*)buffer;
  }

  /// <summary>
  /// arwg writes its outcome into result, which is then returned to the caller.
  /// </summary>
  internal static Native.NativeBlock16H* CopyBitRangeWithTag(Native.NativeBlock16H* result, Native.NativeBlock16H _First, Native.NativeBlock16H _Last, Native.NativeBlock16H _Dest)
  {
    Native._Nonscalar_ptr_iterator_tag tag = default(Native._Nonscalar_ptr_iterator_tag);
    arwg(result, _First, _Last, _Dest, tag);
    return result;
  }

  internal static Native._Scalar_ptr_iterator_tag GetScalarUintIteratorTag(uint* first, uint* last)
  {
    return default(Native._Scalar_ptr_iterator_tag);
  }

  internal static void ResetUintRangeWithTag(uint* _First, uint* _Last, Native.clc* _Al, Native._Scalar_ptr_iterator_tag tag)
  {
  }

  internal static uint* NullUintPointer(uint* pointer)
  {
    return null;
  }

  internal static Native._Nonscalar_ptr_iterator_tag GetNonscalarBitIteratorTag(Native.NativeBlock16H* first, Native.NativeBlock16H* last)
  {
    return default(Native._Nonscalar_ptr_iterator_tag);
  }

  internal static uint* PassThroughUintSourcePointer(uint* _Src)
  {
    return _Src;
  }

  internal static uint** AssignUintPointer(uint** _Dest, uint* _Src)
  {
    *_Dest = _Src;
    return _Dest;
  }

  /// <summary>
  /// Like GetIteratorSlotAddress, this adds 16 bytes to the node pointer the iterator holds, here
  /// for the NativeBlob32A node type; GetClhSlotAddress does the same.
  /// </summary>
  internal static boost.OpaqueBlock11* GetClkSlotAddress(Native.SmallBlockF* iterator)
  {
    return (boost.OpaqueBlock11*)(*(byte**)iterator + 16);
  }

  /// <summary>
  /// Deletes the address in the holder's first field; the holder is not cleared afterwards.
  /// </summary>
  internal static void DeleteHeldClNode(Native.LongBlockZ* holder)
  {
    delete(*(void**)holder);
  }

  /// <summary>
  /// Copies the container's first 8 bytes into the iterator.
  /// </summary>
  internal static Native.NativeBlob8H* CopyClIteratorToClm(Native.Record16Bytes01* container, Native.NativeBlob8H* iterator)
  {
    *(long*)iterator = *(long*)container;
    return iterator;
  }

  internal static void ClearClContainer(Native.Record16Bytes01* container)
  {
    aryl(container);
  }

  internal static Native.clo* PassThroughCloAllocator(Native.clo* allocator)
  {
    return allocator;
  }

  internal static void DeleteClpHeldNode(Native.LongBlockK* holder)
  {
    delete(*(void**)holder);
  }

  /// <summary>
  /// Reinterprets the node so that its first pointer-sized field can be used as a NativeBlob32A
  /// pointer.
  /// </summary>
  internal static Native.NativeBlob32A** CastClNodeToPointer(Native.NativeBlob32A* _Pnode)
  {
    return (Native.NativeBlob32A**)_Pnode;
  }

  internal static Native.SmallBlockF* AssignClkNode(Native.SmallBlockF* iterator, Native.NativeBlob32A* _Pnode, Native.NativeBlob16A* _Plist)
  {
    *(Native.NativeBlob32A**)iterator = _Pnode;
    return iterator;
  }

  internal static boost.OpaqueBlock11* GetClhSlotAddress(Native.SmallBlockA* iterator)
  {
    return (boost.OpaqueBlock11*)(*(byte**)iterator + 16);
  }

  /// <summary>
  /// holder is not read; the node goes straight to delete.
  /// </summary>
  internal static void DeallocateClNode(Native.LongBlockK* holder, Native.NativeBlob32A* _Pnode)
  {
    delete((void*)_Pnode);
  }

  internal static Native.clr* PassThroughClrAllocator(Native.LongBlockK* holder, Native.clr* allocator)
  {
    return allocator;
  }

  /// <summary>
  /// _Count is ignored; one delete releases the block.
  /// </summary>
  internal static void DeallocateClNodes(Native.clr* allocator, Native.NativeBlob32A* _Ptr, ulong _Count)
  {
    delete((void*)_Ptr);
  }

  internal static Native.SmallBlockA* AssignClhNode(Native.SmallBlockA* iterator, Native.NativeBlob32A* _Pnode, Native.NativeBlob16A* _Plist)
  {
    *(Native.NativeBlob32A**)iterator = _Pnode;
    return iterator;
  }

  internal static Native.NativeBlob32A* GetClIteratorNode(Native.NativeBlob8A* iterator)
  {
    return *(Native.NativeBlob32A**)iterator;
  }

  internal static Native.NativeBlob8H* AssignClmNode(Native.NativeBlob8H* iterator, Native.NativeBlob32A* _Pnode, Native.NativeBlob16A* _Plist)
  {
    *(Native.NativeBlob32A**)iterator = _Pnode;
    return iterator;
  }

  /// <summary>
  /// arza receives the holder and two null arguments, the same shape as the arov call in
  /// CreateHeadNode.
  /// </summary>
  internal static Native.NativeBlob32A* CreateClHeadNode(Native.LongBlockK* holder)
  {
    return arza(holder, null, null);
  }

  internal static Native.clr* PassThroughClrAllocatorReference(Native.clr* allocator)
  {
    return allocator;
  }
}
