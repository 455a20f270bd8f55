/*
 * Works on raw native memory for key-set collections, tree iterators, GUID arrays and node blocks,
 * and also encodes and compares version numbers. Most helpers treat the first 8 bytes of a
 * structure as a pointer, reading, writing or comparing it as a long, and many return an argument
 * so that calls can be chained. The array allocators check a count against a bound before
 * multiplying it by the element size, and they call atzf when no memory is obtained. The matching
 * free helpers release blocks with delete and ignore the count. GetWindowsVersionCode packs the
 * values from aolz, aoma, aomd and aomr into one int, and CompareVersions orders two version
 * triples.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Compares only the first 8 bytes of each handle as a 64-bit value, so two handles are equal
  /// when that leading word matches even if later bytes differ. MarshalAs U1 makes the bool cross
  /// to native code as a single byte.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool HandlesEqual(Native.Handle* self, Native.Handle* _Right) => *(long*)self == *(long*)_Right;

  /// <summary>
  /// Stores the key-set id's address, not the id it points to, in the first 8 bytes of the pair and
  /// returns the pair. SetNodeKeySetId does the same for a node key.
  /// </summary>
  internal static unsafe Native.KeySetPair* SetKeySetPair(Native.KeySetPair* self, crypto.CKeySetId* _This_arg)
  {
    *(long*)self = (long)_This_arg;
    return self;
  }

  /// <summary>
  /// The body is empty, so neither handle is read or changed.
  /// </summary>
  internal static unsafe void ClearHandle(Native.Handle* self, Native.Handle* other)
  {
  }

  internal static unsafe crypto.CKeySetCollection* CollectionIdentity(crypto.CKeySetCollection* v) => v;

  /// <summary>
  /// The auto_any_base storage is reinterpreted in place, so this cast and HandleCast assume its
  /// leading bytes already hold the collection pointer or handle. No copy is made.
  /// </summary>
  internal static unsafe crypto.CKeySetCollection** CollectionPtrCast(boost.foreach_detail_.auto_any_base* self) => (crypto.CKeySetCollection**) self;

  /// <summary>
  /// Passes the collection first and the handle second to CopyBxlFromKeySet, the reverse of this
  /// method's own parameter order, then returns the handle. BindCollectionAgain performs the same
  /// step.
  /// </summary>
  internal static unsafe Native.Handle* BindCollection(Native.Handle* self, crypto.CKeySetCollection* r)
  {
    CopyBxlFromKeySet(r, self);
    return self;
  }

  /// <summary>
  /// Same shape as BindCollection, but hands the pair to araq. UnbindCollectionAgain repeats this
  /// exact call.
  /// </summary>
  internal static unsafe Native.Handle* UnbindCollection(Native.Handle* self, crypto.CKeySetCollection* r)
  {
    araq(r, self);
    return self;
  }

  internal static unsafe Native.Handle* HandleCast(boost.foreach_detail_.auto_any_base* self) => (Native.Handle*) self;

  internal static unsafe boost.GiRef* GiIdentity(boost.GiRef* _Arg) => _Arg;

  internal static unsafe boost.GiRef* GiPassThrough(boost.GiRef* _Arg) => _Arg;

  internal static unsafe crypto.CKeySetId* KeySetIdIdentity(crypto.CKeySetId* _Arg) => _Arg;

  internal static unsafe Native.KeySetPair* KeySetPairIdentity(Native.KeySetPair* _Arg) => _Arg;

  /// <summary>
  /// Creates a default iterator tag and forwards the range, destination and allocator to aobh with
  /// a zero long. CopyGiRangeAlt is an identical forward, so the two are interchangeable.
  /// </summary>
  internal static unsafe boost.GiRef* CopyGiRange(boost.GiRef* _First, boost.GiRef* _Last, boost.GiRef* _Dest, Native.AllocRef* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aobh(_First, _Last, _Dest, _Al, 0L, tag);
  }

  internal static unsafe void ReleaseNodeArray(Native.AllocatorRef* _Al, Native.NodePtr** _Ptr)
  {
  }

  /// <summary>
  /// Builds a fresh tag each time; neither range pointer is read. AsnIteratorTag and
  /// GuidIteratorTag behave the same way.
  /// </summary>
  internal static unsafe Native._Nonscalar_ptr_iterator_tag IteratorTagOf(boost.GiRef* first, boost.GiRef* last) => new Native._Nonscalar_ptr_iterator_tag();

  /// <summary>
  /// Frees the node block through aoav with a zero flag; the allocator argument is not consulted.
  /// </summary>
  internal static unsafe void FreeNodeBlock(Native.AllocatorRef* _Al, Native.NodeRef2* _Ptr) => Module1.aoav(_Ptr, 0U);

  internal static unsafe Native.NodePtr** NodePtrIdentity(Native.NodePtr** _Arg) => _Arg;

  /// <summary>
  /// Copies the 8-byte value at value into the slot when _Ptr is not null. A null slot gets no
  /// write, but done still becomes true. The finally block calls the two-argument delete on the
  /// slot only when the copy did not finish, that is, when reading value or writing the slot threw.
  /// After a normal copy nothing is freed. ConstructNodePtrAlt and the ConstructByfPointer variants
  /// follow the same steps.
  /// </summary>
  internal static unsafe void ConstructNodePtr(Native.AllocatorRef* _Al, Native.NodePtr** _Ptr, Native.NodePtr** value)
  {
    Native.NodePtr** original = _Ptr;
    bool done = false;
    try
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) value;
      done = true;
    }
    finally
    {
      if (!done)
        Module1.delete((void*) original, (void*) _Ptr);
    }
  }

  internal static unsafe Native.NodeKey* SetNodeKeySetId(Native.NodeKey* self, crypto.CKeySetId* _Arg)
  {
    *(long*) self = (long) _Arg;
    return self;
  }

  /// <summary>
  /// Deletes the node itself; the block argument is not used.
  /// </summary>
  internal static unsafe void FreeNode(Native.NativeBlock16Slot28* self, Native.NodePtr* _Pnode) => Module1.delete((void*) _Pnode);

  /// <summary>
  /// Writing zero to the first word leaves the iterator holding a null node pointer. ResetIterator
  /// instead delegates to aoaf.
  /// </summary>
  internal static unsafe Native.IteratorCore* ZeroIterator(Native.IteratorCore* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe Native.IteratorCore* ResetIterator(Native.IteratorCore* self)
  {
    Module1.aoaf((Native.IteratorBase*) self);
    return self;
  }

  /// <summary>
  /// The count has no effect; the collection pointer comes back as given.
  /// </summary>
  internal static unsafe crypto.CKeySetCollection* CollectionWithCount(crypto.CKeySetCollection* v, int count) => v;

  /// <summary>
  /// Stores the collection pointer in the wrapper's first word. GetWrapperCollection reads that
  /// word back, so a get returns exactly what the last set stored.
  /// </summary>
  internal static unsafe boost.detail.CollectionWrapper* SetWrapperCollection(boost.detail.CollectionWrapper* self, crypto.CKeySetCollection* v)
  {
    *(long*) self = (long) v;
    return self;
  }

  internal static unsafe crypto.CKeySetCollection* GetWrapperCollection(boost.detail.CollectionWrapper* self) => (crypto.CKeySetCollection*) *(long*) self;

  internal static unsafe Native.IteratorBase* ZeroIteratorBase(Native.IteratorBase* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe Native.Handle* BindCollectionAgain(Native.Handle* self, crypto.CKeySetCollection* c)
  {
    Module1.CopyBxlFromKeySet(c, self);
    return self;
  }

  internal static unsafe Native.Handle* UnbindCollectionAgain(Native.Handle* self, crypto.CKeySetCollection* c)
  {
    Module1.araq(c, self);
    return self;
  }

  /// <summary>
  /// Reinterprets the allocator as the shared allocator type and forwards every argument to aobj,
  /// the same target ConstructPairAlt uses.
  /// </summary>
  internal static unsafe void ConstructPair(Native.AllocatorBwy* self, Native.NodeRef2* _Ptr, Native.piecewise_construct_t* tag, Native.KeySetPair* pair, Native.PairBase* rest) => Module1.aobj((Native.AllocatorRef*) self, _Ptr, tag, pair, rest);

  internal static unsafe Native.NodeRef2* NodeIdentity(Native.NodeRef2* _Arg) => _Arg;

  internal static unsafe boost.GiRef* GiSourceIdentity(boost.GiRef* _Src) => _Src;

  internal static unsafe boost.GiRef* CopyGiRangeAlt(boost.GiRef* _First, boost.GiRef* _Last, boost.GiRef* _Dest, Native.AllocRef* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aobh(_First, _Last, _Dest, _Al, 0L, tag);
  }

  internal static unsafe boost.GiRef** SetGiPointer(boost.GiRef** _Dest, boost.GiRef* _Src)
  {
    *(long*) _Dest = (long) _Src;
    return _Dest;
  }

  internal static unsafe void ReleaseNodeArrayAlt(Native.AllocatorRef* self, Native.NodePtr** _Ptr)
  {
  }

  internal static unsafe void FreeNodeBlockAlt(Native.AllocatorRef* self, Native.NodeRef2* _Ptr) => Module1.aoav(_Ptr, 0U);

  internal static unsafe void ConstructNodePtrAlt(Native.AllocatorRef* self, Native.NodePtr** _Ptr, Native.NodePtr** value)
  {
    Native.NodePtr** original = _Ptr;
    bool done = false;
    try
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) value;
      done = true;
    }
    finally
    {
      if (!done)
        Module1.delete((void*) original, (void*) _Ptr);
    }
  }

  /// <summary>
  /// 288230376151711743 is 2^58 − 1. This method, MaxSizeBwy, MaxSizeBxa and MaxSizeBxaAlt all
  /// return it without reading their argument.
  /// </summary>
  internal static unsafe ulong MaxSizeBwg(Native.SizeProvider* self) => 288230376151711743;

  internal static unsafe Native.BwhIterator* ResetBwh(Native.BwhIterator* self)
  {
    Module1.aoaf((Native.IteratorBase*) self);
    return self;
  }

  internal static unsafe ulong MaxSizeBwy(Native.AllocatorBwy* self) => 288230376151711743;

  internal static unsafe ulong MaxSizeBxa(Native.AllocatorRef* _Al) => 288230376151711743;

  internal static unsafe ulong MaxSizeBxaAlt(Native.AllocatorRef* self) => 288230376151711743;

  internal static unsafe void ConstructPairAlt(Native.AllocatorRef* _Al, Native.NodeRef2* _Ptr, Native.piecewise_construct_t* tag, Native.KeySetPair* pair, Native.PairBase* rest) => Module1.aobj(_Al, _Ptr, tag, pair, rest);

  /// <summary>
  /// Returns the node unchanged; neither the provider nor the third pointer is read.
  /// </summary>
  internal static unsafe Native.NodePtr* NodeReturn(Native.SizeProvider* self, Native.NodePtr* _Node, Native.NodeRef2* unused) => _Node;

  /// <summary>
  /// Yields null whatever argument is passed. NullAsn and NullGuid do the same.
  /// </summary>
  internal static unsafe boost.GiRef* NullGi(boost.GiRef* unused) => null;

  internal static unsafe Native.BwhIterator* BwhIdentity(Native.BwhIterator* _Arg) => _Arg;

  internal static unsafe Native.BwhIterator* BwhIdentityAlt(Native.BwhIterator* _Arg) => _Arg;

  /// <summary>
  /// Copies only the first word of _Right into self, which is the stored key-set id pointer.
  /// PairKeySetId reads that same word back out.
  /// </summary>
  internal static unsafe Native.KeySetPair* CopyKeySetPair(Native.KeySetPair* self, Native.KeySetPair* _Right)
  {
    *(long*) self = *(long*) _Right;
    return self;
  }

  internal static unsafe Native.PairBase* PairAsMz(Native.KeySetPair* self) => (Native.PairBase*) self;

  internal static unsafe Native.KeySetPair* PairIdentity(Native.KeySetPair* _Arg) => _Arg;

  internal static unsafe crypto.CKeySetId* PairKeySetId(Native.KeySetPair* _Tuple) => (crypto.CKeySetId*) *(long*) _Tuple;

  /// <summary>
  /// Copies the tree's first word into the iterator, so the new iterator starts at whatever node
  /// pointer the tree holds there. CopyBxsFromBxx does the same for the other iterator type.
  /// </summary>
  internal static unsafe Native.KeySetIterator* CopyBxyFromBxx(Native.KeySetTree* self, Native.KeySetIterator* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  internal static unsafe Native.KeySetIteratorAlt* CopyBxsFromBxx(Native.KeySetTree* self, Native.KeySetIteratorAlt* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// Reads the node address held in the iterator and adds 32 bytes, giving a pointer inside that
  /// node. For example, a node at 0x1000 yields 0x1020. BxyOffset and BxsOffset compute the same
  /// address.
  /// </summary>
  internal static unsafe Native.NodeOffset* BxyEndPointer(Native.KeySetIterator* self) => (Native.NodeOffset*) (*(long*) self + 32L);

  internal static unsafe Native.NodeOffset* BxsEndPointer(Native.KeySetIteratorAlt* self) => (Native.NodeOffset*) (*(long*) self + 32L);

  /// <summary>
  /// Two iterators are equal when their stored node pointers match. BxsNotEquals is the exact
  /// negation.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool BxsEquals(Native.KeySetIteratorAlt* self, Native.KeySetIteratorAlt* _Right) => *(long*) self == *(long*) _Right;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool BxsNotEquals(Native.KeySetIteratorAlt* self, Native.KeySetIteratorAlt* _Right) => *(long*) self != *(long*) _Right;

  /// <summary>
  /// Reads the handle's first word and treats it as the pool pointer.
  /// </summary>
  internal static unsafe io.io_dev_pool_t* DevicePoolOf(boost.BoostHandleD* self) => (io.io_dev_pool_t*) *(long*) self;

  internal static unsafe Native.ByfIterator* CopyBybFromBya(Native.ByaIterator* self, Native.ByfIterator* result)
  {
    *(long*) result = *(long*) self;
    return result;
  }

  /// <summary>
  /// Returns offset 28 from the node address stored in the iterator, so node 0x2000 gives 0x201C.
  /// The GUID there is used in place, not copied.
  /// </summary>
  internal static unsafe win.CGuid* CGuidAtOffset(Native.ByfIterator* self) => (win.CGuid*) (*(long*) self + 28L);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool BybNotEquals(Native.ByfIterator* self, Native.ByfIterator* _Right) => *(long*) self != *(long*) _Right;

  /// <summary>
  /// Deletes the pointer stored in the block's first word, not the block itself. DeleteByd and
  /// DeleteByg do the same for their block types.
  /// </summary>
  internal static unsafe void DeleteByc(Native.NativeBlock16Slot69* self) => Module1.delete(*(void**) self);

  internal static unsafe void DeleteByd(Native.NativeBlock16Slot45* self) => Module1.delete(*(void**) self);

  /// <summary>
  /// The lookup is delegated to axsy, and the pointer it returns becomes the iterator's node.
  /// BuildBxsFromKey differs only in calling aofc instead.
  /// </summary>
  internal static unsafe Native.KeySetIterator* BuildBxyFromKey(Native.KeySetTree* self, Native.KeySetIterator* result, win.CGuid* _Keyval)
  {
    *(long*) result = (long) Module1.axsy(self, _Keyval);
    return result;
  }

  internal static unsafe Native.KeySetIteratorAlt* BuildBxsFromKey(Native.KeySetTree* self, Native.KeySetIteratorAlt* result, win.CGuid* _Keyval)
  {
    *(long*) result = (long) Module1.aofc(self, _Keyval);
    return result;
  }

  /// <summary>
  /// This method, SecondByfPointer and ThirdByfPointer read the tree's first word as a base
  /// address. They return that address offset by 0, 16 or 8 bytes respectively, reinterpreted as a
  /// slot holding a node pointer.
  /// </summary>
  internal static unsafe Native.ByfNode** FirstByfPointer(Native.KeySetTree* self) => (Native.ByfNode**) *(long*) self;

  internal static unsafe Native.ByfNode** SecondByfPointer(Native.KeySetTree* self) => (Native.ByfNode**) (*(long*) self + 16L);

  internal static unsafe Native.ByfNode** ThirdByfPointer(Native.KeySetTree* self) => (Native.ByfNode**) (*(long*) self + 8L);

  /// <summary>
  /// Hands back the result pointer without touching it or the block. ReturnByh, ReturnByl and
  /// ReturnByp do likewise.
  /// </summary>
  internal static unsafe Native.BncRef* ReturnBnc(Native.NativeBlock16Slot69* self, Native.BncRef* result) => result;

  internal static unsafe Native.ByeRef* ByeIdentity(Native.ByeRef* self) => self;

  internal static unsafe void DeleteByg(Native.NativeBlock16Slot20* self) => Module1.delete(*(void**) self);

  internal static unsafe Native.ByhAllocator* ReturnByh(Native.NativeBlock16Slot20* self, Native.ByhAllocator* result) => result;

  /// <summary>
  /// Deletes the node block; _Count does not affect the call.
  /// </summary>
  internal static unsafe void DeallocByf(Native.ByhAllocator* self, Native.ByfNode* _Ptr, ulong _Count) => Module1.delete((void*) _Ptr);

  internal static unsafe Native.ByfNode** CastByfPointer(Native.ByfNode* _Pnode) => (Native.ByfNode**) _Pnode;

  /// <summary>
  /// Only the node is stored and the list pointer is ignored, so the iterator keeps no record of
  /// its container. SetBxsNode, SetByBNode, SetByjNode and SetByyNode work the same way.
  /// </summary>
  internal static unsafe Native.KeySetIterator* SetBxyNode(Native.KeySetIterator* self, Native.ByfNode* _Pnode, Native.NodeList* _Plist)
  {
    *(long*) self = (long) _Pnode;
    return self;
  }

  internal static unsafe Native.NodeOffset* BxyOffset(Native.KeySetIterator* self) => (Native.NodeOffset*) (*(long*) self + 32L);

  /// <summary>
  /// ResetBxy and ResetBxs go through aofj, while ResetBxsAlt and ResetBxyAlt go through aojb.
  /// These are different calls, so keep whichever one a call site already uses.
  /// </summary>
  internal static unsafe Native.KeySetIterator* ResetBxy(Native.KeySetIterator* self)
  {
    Module1.aofj((Native.ByjIterator*) self);
    return self;
  }

  internal static unsafe Native.KeySetIteratorAlt* SetBxsNode(Native.KeySetIteratorAlt* self, Native.ByfNode* _Pnode, Native.NodeList* _Plist)
  {
    *(long*) self = (long) _Pnode;
    return self;
  }

  internal static unsafe Native.NodeOffset* BxsOffset(Native.KeySetIteratorAlt* self) => (Native.NodeOffset*) (*(long*) self + 32L);

  internal static unsafe Native.KeySetIteratorAlt* ResetBxs(Native.KeySetIteratorAlt* self)
  {
    Module1.aofj((Native.ByjIterator*) self);
    return self;
  }

  internal static unsafe Native.ByfNode* ByjFirst(Native.ByjIterator* self) => (Native.ByfNode*) *(long*) self;

  /// <summary>
  /// The body is empty and neither range bound is read. NoopGuid behaves the same way.
  /// </summary>
  internal static unsafe void NoopAsn(Native.SizeTraitsBxu* self, boost.AsnBlock* first, boost.AsnBlock* last)
  {
  }

  internal static unsafe Native.AsnAllocator* ReturnByl(Native.NativeBlock24M* self, Native.AsnAllocator* result) => result;

  internal static unsafe void NoopGuid(Native.GuidAllocatorBxv* self, win.CGuid* first, win.CGuid* last)
  {
  }

  internal static unsafe Native.GuidAllocator* ReturnByp(Native.NativeBlock24AC* self, Native.GuidAllocator* result) => result;

  internal static unsafe Native.BytNode** ByaFirstPointer(Native.ByaIterator* self) => (Native.BytNode**) *(long*) self;

  internal static unsafe Native.ByfIterator* SetByBNode(Native.ByfIterator* self, Native.BytNode* _Pnode, Native.BytList* _Plist)
  {
    *(long*) self = (long) _Pnode;
    return self;
  }

  internal static unsafe Native.ByfIterator* ResetByb(Native.ByfIterator* self)
  {
    Module1.aoga((Native.ByyIterator*) self);
    return self;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool ByBEquals(Native.ByfIterator* self, Native.ByfIterator* _Right) => *(long*) self == *(long*) _Right;

  internal static unsafe Native.NodeOffset* NodeOffsetIdentity(Native.NodeOffset* _Val) => _Val;

  internal static unsafe Native.NodeOffset* NodeOffsetIdentityAlt(Native.NodeOffset* _Val) => _Val;

  /// <summary>
  /// The node offset pointer is reused directly as a GUID pointer, so the GUID is taken to start at
  /// that exact address. CGuidFromNodeOffsetAlt does the same without a tree argument.
  /// </summary>
  internal static unsafe win.CGuid* CGuidFromNodeOffset(Native.KeySetTree* self, Native.NodeOffset* _Val) => (win.CGuid*) _Val;

  internal static unsafe void FreeByfNode(Native.NativeBlock16Slot20* self, Native.ByfNode* _Pnode) => Module1.delete((void*) _Pnode);

  internal static unsafe Native.ByhAllocator* ByhIdentity(Native.ByhAllocator* self) => self;

  internal static unsafe void FreeByfBlock(Native.ByfAllocator* self, Native.ByfNode* _Ptr, ulong unused) => Module1.delete((void*) _Ptr);

  internal static unsafe Native.ByjIterator* SetByjNode(Native.ByjIterator* self, Native.ByfNode* _Pnode, Native.NodeList* _Plist)
  {
    *(long*) self = (long) _Pnode;
    return self;
  }

  /// <summary>
  /// 1152921504606846975 is 2^60 − 1, the bound checked by the 16-byte array allocators. Since 2^60
  /// × 16 equals 2^64, this is the largest count whose byte size still fits in a ulong.
  /// </summary>
  internal static unsafe ulong MaxSizeBxu(Native.SizeTraitsBxu* self) => 1152921504606846975;

  internal static unsafe Native.AsnAllocator* ByLIdentity(Native.AsnAllocator* self) => self;

  internal static unsafe ulong MaxSizeBxv(Native.GuidAllocatorBxv* self) => 1152921504606846975;

  internal static unsafe Native.GuidAllocator* BypIdentity(Native.GuidAllocator* self) => self;

  internal static unsafe Native.BytNode** CastBytPointer(Native.BytNode* _Pnode) => (Native.BytNode**) _Pnode;

  internal static unsafe Native.ByyIterator* SetByyNode(Native.ByyIterator* self, Native.BytNode* _Pnode, Native.BytList* _Plist)
  {
    *(long*) self = (long) _Pnode;
    return self;
  }

  internal static unsafe Native.ByfAllocator* ByxIdentity(Native.ByfAllocator* self) => self;

  internal static unsafe Native.AsnAllocatorAlt* ByzIdentity(Native.AsnAllocatorAlt* self) => self;

  internal static unsafe boost.AsnBlock* AllocAsnArray(Native.AsnAllocator* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (boost.AsnBlock*) p;
  }

  /// <summary>
  /// delete ignores _Count; the pointer alone identifies the block.
  /// </summary>
  internal static unsafe void FreeAsnArray(Native.AsnAllocator* self, boost.AsnBlock* _Ptr, ulong _Count) => Module1.delete((void*) _Ptr);

  internal static unsafe ulong MaxSizeByl(Native.AsnAllocator* self) => 1152921504606846975;

  internal static unsafe Native.GuidAllocatorAlt* BzaIdentity(Native.GuidAllocatorAlt* self) => self;

  /// <summary>
  /// Same steps and bound as AllocAsnArray, with 16-byte GUID elements. AllocAsnArrayByz,
  /// AllocGuidArrayBza and the two Alt allocators repeat this logic for their types.
  /// </summary>
  internal static unsafe win.CGuid* AllocGuidArray(Native.GuidAllocator* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (win.CGuid*) p;
  }

  internal static unsafe void FreeGuidArray(Native.GuidAllocator* self, win.CGuid* _Ptr, ulong _Count) => Module1.delete((void*) _Ptr);

  internal static unsafe ulong MaxSizeByp(Native.GuidAllocator* self) => 1152921504606846975;

  internal static unsafe void FreeAsnArrayByz(Native.AsnAllocatorAlt* self, boost.AsnBlock* _Ptr, ulong unused) => Module1.delete((void*) _Ptr);

  internal static unsafe boost.AsnBlock* AllocAsnArrayByz(Native.AsnAllocatorAlt* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (boost.AsnBlock*) p;
  }

  internal static unsafe ulong MaxSizeByz(Native.AsnAllocatorAlt* _Al) => 1152921504606846975;

  internal static unsafe void FreeGuidArrayBza(Native.GuidAllocatorAlt* self, win.CGuid* _Ptr, ulong unused) => Module1.delete((void*) _Ptr);

  internal static unsafe win.CGuid* AllocGuidArrayBza(Native.GuidAllocatorAlt* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (win.CGuid*) p;
  }

  internal static unsafe ulong MaxSizeBza(Native.GuidAllocatorAlt* _Al) => 1152921504606846975;

  internal static unsafe ulong MaxSizeByzAlt(Native.AsnAllocatorAlt* self) => 1152921504606846975;

  internal static unsafe ulong MaxSizeBzaAlt(Native.GuidAllocatorAlt* self) => 1152921504606846975;

  /// <summary>
  /// Uses 72-byte elements. 256204778801521550 equals (2^64 − 1) / 72 rounded down, so count × 72
  /// cannot wrap. A count of 2 requests 144 bytes, and a count of zero returns null without calling
  /// atzf. AllocByfArrayByx and AllocByfArrayAlt are identical.
  /// </summary>
  internal static unsafe Native.ByfNode* AllocByfArray(Native.ByhAllocator* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 256204778801521550UL)
        p = Module1.@new(_Count * 72UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (Native.ByfNode*) p;
  }

  internal static unsafe Native.ByfNode* AllocByfArrayByx(Native.ByfAllocator* self, ulong _Count)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 256204778801521550UL)
        p = Module1.@new(_Count * 72UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (Native.ByfNode*) p;
  }

  internal static unsafe Native.NodeOffset* NodeOffsetIdentityThird(Native.NodeOffset* _Val) => _Val;

  /// <summary>
  /// Passes the node offset to aoju and never uses the allocator. Unlike ReleaseNodeOffset called
  /// with bit 0 set, no delete follows.
  /// </summary>
  internal static unsafe void DeallocNodeOffset(Native.ByhAllocator* self, Native.NodeOffset* _Ptr) => Module1.aoju(_Ptr);

  internal static unsafe boost.AsnBlock* AsnIdentity(boost.AsnBlock* _Val) => _Val;

  internal static unsafe win.CGuid* CGuidIdentity(win.CGuid* _Val) => _Val;

  /// <summary>
  /// A three-step swap through a saved copy. Both slots must be valid, and swapping a slot with
  /// itself leaves it unchanged.
  /// </summary>
  internal static unsafe void SwapDevicePointers(io.io_dev_t** _Left, io.io_dev_t** _Right)
  {
    io.io_dev_t* saved = *_Left;
    *_Left = *_Right;
    *_Right = saved;
  }

  internal static unsafe Native.NodeOffset* NodeOffsetIdentityFourth(Native.NodeOffset* _Val) => _Val;

  internal static unsafe win.CGuid* CGuidFromNodeOffsetAlt(Native.NodeOffset* _Val) => (win.CGuid*) _Val;

  internal static unsafe Native.ByfNode** ByfPointerIdentity(Native.ByfNode** _Val) => _Val;

  internal static unsafe void NoopByfPointer(Native.ByhAllocator* self, Native.ByfNode** _Ptr)
  {
  }

  internal static unsafe boost.AsnBlock* AllocAsnArrayAlt(ulong _Count, boost.AsnBlock* unused)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (boost.AsnBlock*) p;
  }

  internal static unsafe win.CGuid* AllocGuidArrayAlt(ulong _Count, win.CGuid* unused)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 1152921504606846975UL)
        p = Module1.@new(_Count * 16UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (win.CGuid*) p;
  }

  internal static unsafe void ConstructByfPointer(Native.ByhAllocator* self, Native.ByfNode** _Ptr, Native.ByfNode** value)
  {
    Native.ByfNode** original = _Ptr;
    bool done = false;
    try
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) value;
      done = true;
    }
    finally
    {
      if (!done)
        Module1.delete((void*) original, (void*) _Ptr);
    }
  }

  internal static unsafe Native.ByfNode* AllocByfArrayAlt(ulong _Count, Native.ByfNode* unused)
  {
    void* p = null;
    if (_Count != 0UL)
    {
      if (_Count <= 256204778801521550UL)
        p = Module1.@new(_Count * 72UL);
      if (p == null)
      {
        Module1.atzf();
        return null;
      }
    }
    return (Native.ByfNode*) p;
  }

  internal static unsafe void DeallocNodeOffsetByx(Native.ByfAllocator* _Al, Native.NodeOffset* _Ptr) => Module1.aoju(_Ptr);

  internal static unsafe boost.AsnBlock* AsnIdentityAlt(boost.AsnBlock* _Arg) => _Arg;

  internal static unsafe boost.AsnBlock* AsnIdentityThird(boost.AsnBlock* _Arg) => _Arg;

  internal static unsafe win.CGuid* CGuidIdentityAlt(win.CGuid* _Arg) => _Arg;

  internal static unsafe io.io_dev_t** DevicePointerIdentity(io.io_dev_t** _Arg) => _Arg;

  internal static unsafe void NoopByfPointerAlt(Native.ByfAllocator* _Al, Native.ByfNode** _Ptr)
  {
  }

  /// <summary>
  /// Forwards AsnBlock ranges to aokf, while CopyGuidRange uses aokh. Both pass a zero long and a
  /// fresh tag, as CopyGiRange does with aobh.
  /// </summary>
  internal static unsafe boost.AsnBlock* CopyAsnRange(boost.AsnBlock* _First, boost.AsnBlock* _Last, boost.AsnBlock* _Dest, Native.AsnAllocator* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aokf(_First, _Last, _Dest, _Al, 0L, tag);
  }

  internal static unsafe win.CGuid* CopyGuidRange(win.CGuid* _First, win.CGuid* _Last, win.CGuid* _Dest, Native.GuidAllocator* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aokh(_First, _Last, _Dest, _Al, 0L, tag);
  }

  internal static unsafe Native._Nonscalar_ptr_iterator_tag AsnIteratorTag(boost.AsnBlock* first, boost.AsnBlock* last) => new Native._Nonscalar_ptr_iterator_tag();

  internal static unsafe Native._Nonscalar_ptr_iterator_tag GuidIteratorTag(win.CGuid* first, win.CGuid* last) => new Native._Nonscalar_ptr_iterator_tag();

  internal static unsafe Native.ByfNode** ByfPointerIdentityAlt(Native.ByfNode** _Arg) => _Arg;

  internal static unsafe void ConstructByfPointerByx(Native.ByfAllocator* _Al, Native.ByfNode** _Ptr, Native.ByfNode** value)
  {
    Native.ByfNode** original = _Ptr;
    bool done = false;
    try
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) value;
      done = true;
    }
    finally
    {
      if (!done)
        Module1.delete((void*) original, (void*) _Ptr);
    }
  }

  internal static unsafe void FreeByfNodeByd(Native.NativeBlock16Slot45* self, Native.ByfNode* _Pnode) => Module1.delete((void*) _Pnode);

  internal static unsafe Native.KeySetIteratorAlt* ZeroBxs(Native.KeySetIteratorAlt* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe Native.KeySetIteratorAlt* ResetBxsAlt(Native.KeySetIteratorAlt* self)
  {
    Module1.aojb((Native.ByjIterator*) self);
    return self;
  }

  internal static unsafe Native.ByjIterator* ZeroByj(Native.ByjIterator* self)
  {
    *(long*) self = 0L;
    return self;
  }

  internal static unsafe Native.NodeOffset* NodeOffsetIdentityFifth(Native.NodeOffset* _Arg) => _Arg;

  internal static unsafe void DeallocNodeOffsetAlt(Native.ByfAllocator* self, Native.NodeOffset* _Ptr) => Module1.aoju(_Ptr);

  internal static unsafe void NoopByfPointerByx(Native.ByfAllocator* self, Native.ByfNode** _Ptr)
  {
  }

  internal static unsafe boost.AsnBlock* AsnSource(boost.AsnBlock* _Src) => _Src;

  internal static unsafe boost.AsnBlock* CopyAsnRangeAlt(boost.AsnBlock* _First, boost.AsnBlock* _Last, boost.AsnBlock* _Dest, Native.AsnAllocator* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aokf(_First, _Last, _Dest, _Al, 0L, tag);
  }

  /// <summary>
  /// Stores the source pointer into the destination slot and returns the slot. SetGiPointer and
  /// SetGuidPointer do the same.
  /// </summary>
  internal static unsafe boost.AsnBlock** SetAsnPointer(boost.AsnBlock** _Dest, boost.AsnBlock* _Src)
  {
    *(long*) _Dest = (long) _Src;
    return _Dest;
  }

  internal static unsafe win.CGuid* CGuidSource(win.CGuid* _Src) => _Src;

  internal static unsafe win.CGuid* CopyGuidRangeAlt(win.CGuid* _First, win.CGuid* _Last, win.CGuid* _Dest, Native.GuidAllocator* _Al)
  {
    Native._Nonscalar_ptr_iterator_tag tag = new Native._Nonscalar_ptr_iterator_tag();
    return Module1.aokh(_First, _Last, _Dest, _Al, 0L, tag);
  }

  internal static unsafe win.CGuid** SetGuidPointer(win.CGuid** _Dest, win.CGuid* _Src)
  {
    *(long*) _Dest = (long) _Src;
    return _Dest;
  }

  /// <summary>
  /// NoopGuidRelease has an empty body, so releasing a GUID through this path changes nothing in
  /// memory. The Bza variants behave identically.
  /// </summary>
  internal static unsafe void ReleaseGuid(Native.GuidAllocator* self, win.CGuid* _Ptr) => Module1.NoopGuidRelease(_Ptr);

  internal static unsafe void ConstructByfPointerAlt(Native.ByfAllocator* self, Native.ByfNode** _Ptr, Native.ByfNode** value)
  {
    Native.ByfNode** original = _Ptr;
    bool done = false;
    try
    {
      if (_Ptr != null)
        *(long*) _Ptr = *(long*) value;
      done = true;
    }
    finally
    {
      if (!done)
        Module1.delete((void*) original, (void*) _Ptr);
    }
  }

  /// <summary>
  /// Runs aoju on the node first, then deletes the node only when bit 0 of flags is set: flags 1 or
  /// 3 free it, while 0 or 2 do not. The pointer is returned either way, so after a freeing call
  /// the result must not be dereferenced.
  /// </summary>
  internal static unsafe void* ReleaseNodeOffset(Native.NodeOffset* node, uint flags)
  {
    Module1.aoju(node);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) node);
    return (void*) node;
  }

  /// <summary>
  /// Uses the same 256204778801521550 bound as AllocByfArray, so the tree and the node allocators
  /// agree on the largest node count.
  /// </summary>
  internal static unsafe ulong MaxSizeBxx(Native.KeySetTree* self) => 256204778801521550;

  internal static unsafe Native.KeySetIterator* ResetBxyAlt(Native.KeySetIterator* self)
  {
    Module1.aojb((Native.ByjIterator*) self);
    return self;
  }

  /// <summary>
  /// MaxSizeByh, MaxSizeByx and MaxSizeByxAlt all return that node bound without reading their
  /// allocator.
  /// </summary>
  internal static unsafe ulong MaxSizeByh(Native.ByhAllocator* self) => 256204778801521550;

  internal static unsafe ulong MaxSizeByx(Native.ByfAllocator* _Al) => 256204778801521550;

  internal static unsafe ulong MaxSizeByxAlt(Native.ByfAllocator* self) => 256204778801521550;

  internal static unsafe Native.ByfNode* ReturnByf(Native.KeySetTree* self, Native.ByfNode* _Node, Native.NodeOffset* unused) => _Node;

  internal static unsafe boost.AsnBlock* NullAsn(boost.AsnBlock* unused) => null;

  internal static unsafe win.CGuid* NullGuid(win.CGuid* unused) => null;

  internal static unsafe void ReleaseGuidBza(Native.GuidAllocatorAlt* _Al, win.CGuid* _Ptr) => Module1.NoopGuidRelease(_Ptr);

  internal static unsafe Native.KeySetIterator* BxyIdentity(Native.KeySetIterator* _Arg) => _Arg;

  internal static unsafe Native.KeySetIterator* BxyIdentityAlt(Native.KeySetIterator* _Arg) => _Arg;

  internal static unsafe void ReleaseGuidBzaAlt(Native.GuidAllocatorAlt* self, win.CGuid* _Ptr) => Module1.NoopGuidRelease(_Ptr);

  /// <summary>
  /// Follows the same flag rule as ReleaseNodeOffset. Because NoopGuidRelease does nothing, bit 0
  /// of flags alone decides whether memory is freed.
  /// </summary>
  internal static unsafe void* ReleaseGuidWithFlag(win.CGuid* self, uint flags)
  {
    Module1.NoopGuidRelease(self);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) self);
    return (void*) self;
  }

  internal static unsafe boost.AsnBlock* AsnIdentityFourth(boost.AsnBlock* _Arg) => _Arg;

  internal static unsafe win.CGuid* CGuidIdentityFourth(win.CGuid* _Arg) => _Arg;

  internal static unsafe void NoopPermissions(security.CUnrestrictedFilesAccessPermissions* self, Native.GmValue* path)
  {
  }

  /// <summary>
  /// Passes self and srcStr to aolp and returns self, so the call can be chained.
  /// </summary>
  internal static unsafe win.CGuid* CopyGuidFromPath(win.CGuid* self, Native.GmValue* srcStr)
  {
    Module1.aolp(self, srcStr);
    return self;
  }

  internal static unsafe void NoopGuidRelease(win.CGuid* self)
  {
  }

  /// <summary>
  /// IsEqualGUID returns nonzero for equal GUIDs, so the four comparisons test != 0 for equality
  /// and == 0 for inequality. win.CGuid is reinterpreted as _GUID in place, which relies on the two
  /// sharing a 16-byte layout.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GuidEquals(win.CGuid* self, _GUID* comperand) => IsEqualGUID((_GUID*) self, comperand) != 0;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GuidEqualsByRef(win.CGuid* self, win.CGuid* comperand) => IsEqualGUID((_GUID*) self, (_GUID*) comperand) != 0;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GuidNotEquals(win.CGuid* self, win.CGuid* comperand) => IsEqualGUID((_GUID*) self, (_GUID*) comperand) == 0;

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GuidNotEqualsRaw(win.CGuid* self, _GUID* comperand) => IsEqualGUID((_GUID*) self, comperand) == 0;

  /// <summary>
  /// CoCreateGuid fills the 16 bytes at self. Its status code is not returned, so the method
  /// returns self either way.
  /// </summary>
  internal static unsafe win.CGuid* NewGuid(win.CGuid* self)
  {
    Module1.CoCreateGuid((_GUID*) self);
    return self;
  }

  /// <summary>
  /// Packs the major value into bits 16–23 and the minor value into bits 8–15. For major 6 and all
  /// later cases, bit 0 holds a server flag, which is 1 when aomr returns false. Each part is
  /// masked to one byte, so any value above 255 wraps: a minor of 300 is stored as 44. The results
  /// of aolz, aoma, aomd and aomr are used as major, minor, build number and workstation flag.
  /// </summary>
  internal static int GetWindowsVersionCode()
  {
    int majorVersion = Module1.aolz();
    int minorVersion = Module1.aoma();
    int buildNumber = Module1.aomd();
    bool isWorkstation = Module1.aomr();
    // For major 5 or lower there is no server flag and the low byte is 0. For example, major 5
    // with minor 1 gives (5 × 256 + 1) × 256 = 327936, which is 0x050100.
    if (majorVersion <= 5)
      return ((majorVersion & (int) byte.MaxValue) * 256 + (minorVersion & (int) byte.MaxValue)) * 256;
    if (majorVersion == 6)
    {
      // Major 6 with minor 4 becomes 655360 plus the server flag. Since 655360 is 10 × 65536, this
      // matches the code the build checks below produce for major byte 10 with minor byte 0.
      if (minorVersion == 4)
      {
        int previewServerFlag = !isWorkstation ? 1 : 0;
        return (previewServerFlag & (int) byte.MaxValue) + 655360;
      }
      // 1536 is 6 × 256, so this builds (6 << 16) | (minor << 8) | flag. A workstation with minor
      // 1 gives 1537 × 256 = 393472 (0x060100), and with aomr false the result is 393473.
      int serverFlag = !isWorkstation ? 1 : 0;
      return ((minorVersion & (int) byte.MaxValue) + 1536) * 256 + (serverFlag & (int) byte.MaxValue);
    }
    // Above major 6, the major and minor values are ignored and the build number picks the minor
    // byte. Each range adds 256 to 655360, from minor byte 0 up to 7, and the server flag adds 1.
    // For example, build 14393 with aomr true returns 655872 (0x0A0200). Each range also accepts
    // one exact build just past its upper end, so builds 14391 and 14392 match no range and fall
    // through.
    if (buildNumber >= 9841 && buildNumber <= 10166 || buildNumber == 10240)
      return !isWorkstation ? 655361 : 655360;
    if (buildNumber >= 10525 && buildNumber <= 10576 || buildNumber == 10586)
      return !isWorkstation ? 655617 : 655616;
    if (buildNumber >= 11082 && buildNumber <= 14390 || buildNumber == 14393)
      return !isWorkstation ? 655873 : 655872;
    if (buildNumber >= 14901 && buildNumber <= 15061 || buildNumber == 15063)
      return !isWorkstation ? 656129 : 656128;
    if (buildNumber >= 16170 && buildNumber <= 16296 || buildNumber == 16299)
      return !isWorkstation ? 656385 : 656384;
    if (buildNumber >= 16353 && buildNumber <= 17133 || buildNumber == 17134)
      return !isWorkstation ? 656641 : 656640;
    if (buildNumber >= 17604 && buildNumber <= 17760 || buildNumber == 17763)
      return !isWorkstation ? 656897 : 656896;
    // Any build of 18204 or higher gets minor byte 7, that is 655360 + 7 × 256 = 657152, plus the
    // server flag.
    if (buildNumber >= 18204)
      return !isWorkstation ? 657153 : 657152;
    // Builds that match no range, such as 10200 or anything below 9841, fall back to minor byte 0
    // plus the server flag, the same code the first range produces.
    int defaultServerFlag = !isWorkstation ? 1 : 0;
    return (defaultServerFlag & (int) byte.MaxValue) + 655360;
  }

  /// <summary>
  /// Compares the two triples field by field, major first, then minor, then build, and returns at
  /// the first difference. For example, (6,1,7601) against (6,2,9200) returns −1 at the minor step,
  /// and equal triples return 0. Only −1, 0 or 1 is ever returned, never a subtracted difference,
  /// so large inputs cannot overflow the result.
  /// </summary>
  internal static int CompareVersions(int lmajor, int lminor, int lbuild, int rmajor, int rminor, int rbuild)
  {
    if (lmajor < rmajor)
      return -1;
    if (lmajor > rmajor)
      return 1;
    if (lminor < rminor)
      return -1;
    if (lminor > rminor)
      return 1;
    if (lbuild < rbuild)
      return -1;
    return lbuild > rbuild ? 1 : 0;
  }
}
