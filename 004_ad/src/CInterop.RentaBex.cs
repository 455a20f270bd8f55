internal partial class Module1
{
    /// <summary>
    /// Forwards the range [_First, _Last) to acyf with a reinterpreted as its last argument and
    /// returns what acyf returns.
    /// </summary>
    internal static unsafe sbyte* ForwardCopySBytes(std.ControlBlock* a, sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        return acyf(_First, _Last, _Dest, (std.hz*) a);
    }
    /// <summary>
    /// Swaps only the two stored node addresses. The nodes they point to are left untouched.
    /// </summary>
    internal static unsafe void SwapNodePointers(cnt.ho** _Left, cnt.ho** _Right)
    {
        cnt.ho* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe cnt.ho** PassThroughNodePointer(cnt.ho** _Arg)
    {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerAwc(boost.detail.sp_any_pointer* a, boost.awc* A_0)
    {
        return a;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerWriter(boost.detail.sp_any_pointer* a, cnt.CBufWriter* A_0)
    {
        return a;
    }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughTrivialIteratorTag(std._Really_trivial_ptr_iterator_tag* a, sbyte** A_0, sbyte** A_1)
    {
        return a;
    }
    internal static unsafe void* NullPointerAwd(boost.detail.awd* a)
    {
        return ((void*) 0);
    }
    internal static unsafe void* NullPointerAwdCast(boost.detail.awd* a, type_info* A_0)
    {
        return ((void*) 0);
    }
    /// <summary>
    /// Compares the node addresses held in the two references, not the values in the nodes. Two
    /// distinct nodes with equal contents still compare unequal.
    /// </summary>
    internal static unsafe bool NodeRefsNotEqual(std.awk* a, std.awk* _Right)
    {
        return (*(long*) a != *(long*) _Right) ?
            true :
            false;
    }
    /// <summary>
    /// The result is the address 16 bytes past the node start held in a. The stored pointer must be
    /// non-null for the result to mean anything.
    /// </summary>
    internal static unsafe std.HandleNative* NodeHeaderOfPointer(std.awp* a)
    {
        return (std.HandleNative*) (*(long*) a + 16);
    }
    internal static unsafe bool NodeRefsNotEqualQ(std.awq* a, std.awq* _Right)
    {
        return (*(long*) a != *(long*) _Right) ?
            true :
            false;
    }
    /// <summary>
    /// Uses the same 16-byte offset as NodeHeaderOfPointer, with the result typed as a string.
    /// </summary>
    internal static unsafe std.jz* ListHeaderOfPointer(std.awq* a)
    {
        return (std.jz*) (*(long*) a + 16);
    }
    /// <summary>
    /// Copies the single 64-bit node address from a into b and returns b, so calls can be chained.
    /// </summary>
    internal static unsafe std.awp* CopyIteratorToNodePointer(std.awo* a, std.awp* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    /// <summary>
    /// True only when the stored 64-bit pointer is zero. HandleIsNotNull is its exact negation.
    /// </summary>
    internal static unsafe bool HandleIsNull(boost.awm* a)
    {
        return (*(long*) a == 0) ?
            true :
            false;
    }
    internal static unsafe bool HandleIsNotNull(boost.awm* a)
    {
        return (*(long*) a == 0) ?
            false :
            true;
    }
    /// <summary>
    /// Returns the stored pointer without any null check. Callers should test HandleIsNotNull
    /// first.
    /// </summary>
    internal static unsafe win.win_reg_key_t* HandleRegKeyValue(boost.awm* a)
    {
        return (win.win_reg_key_t*) *(long*) a;
    }
    internal static unsafe win.win_reg_key_t* HandleRegKeyValueAlt(boost.awm* a)
    {
        return (win.win_reg_key_t*) *(long*) a;
    }
    internal static unsafe std.awq* CopyRefToNodeRef(std.awn* a, std.awq* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe std.awi* CopyVectorToIterator(std.ami* a, std.awi* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe void ReleaseListNode(std.awr* a)
    {
        FreeListNodeStorage((std.awx*) a);
    }
    internal static unsafe void ReleaseTreeNode(std.aws* a)
    {
        FreeTreeNodeStorage((std.axa*) a);
    }
    internal static unsafe std.awi* SetIteratorToNode(std.awi* a, std.HandleNative* _Parg, std._Container_base0* _Pvector)
    {
        *(long*) a = (long) _Parg;
        return a;
    }
    internal static unsafe bool NodeRefsEqual(std.awk* a, std.awk* _Right)
    {
        return (*(long*) a == *(long*) _Right) ?
            true :
            false;
    }
    internal static unsafe std.HandleNative* NodeHeaderOfRef(std.awk* a)
    {
        return (std.HandleNative*) (*(long*) a + 16);
    }
    internal static unsafe std.awp* InitNodePointerFromList(std.awp* a, std.awt* _Pnode, std.awu* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.aww* PassThroughAllocRef(std.aww* a, std.aww* _Al)
    {
        return a;
    }
    internal static unsafe std.awt** CastToNodeHandle(std.awx* a)
    {
        return (std.awt**) a;
    }
    internal static unsafe std.awu* CastToListHandle(std.awx* a)
    {
        return (std.awu*) a;
    }
    internal static unsafe std.aww* CastToAllocHandle(std.awx* a)
    {
        return (std.aww*) a;
    }
    /// <summary>
    /// Frees the node whose address is stored in a. The 48-byte size passed to delete must match
    /// the size the node was allocated with.
    /// </summary>
    internal static unsafe void FreeListNodeStorage(std.awx* a)
    {
        delete((void*) *(long*) a, 48uL);
    }
    internal static unsafe bool NodeRefsEqualAlt(std.awq* a, std.awq* _Right)
    {
        return (*(long*) a == *(long*) _Right) ?
            true :
            false;
    }
    internal static unsafe std.awq* InitTreeNodePointer(std.awq* a, std.awy* _Pnode, std.awz* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.awy** CastToTreeNodeHandle(std.axa* a)
    {
        return (std.awy**) a;
    }
    internal static unsafe std.awz* CastToTreeListHandle(std.axa* a)
    {
        return (std.awz*) a;
    }
    internal static unsafe std.axb* CastToTreeAllocHandle(std.axa* a)
    {
        return (std.axb*) a;
    }
    internal static unsafe void FreeTreeNodeStorage(std.axa* a)
    {
        delete((void*) *(long*) a, 48uL);
    }
    internal static unsafe void ClearIteratorStorage(std.awo* a)
    {
        adci(a);
    }
    internal static unsafe std.axc* CopyIteratorToHandle(std.awo* a, std.axc* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe std.awk* CopyIteratorToRef(std.awo* a, std.awk* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe void ClearRefStorage(std.awn* a)
    {
        adcj(a);
    }
    internal static unsafe std.axd* CopyRefToHandle(std.awn* a, std.axd* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe std.awu* CastToListIterHandle(std.axe* a)
    {
        return (std.awu*) a;
    }
    internal static unsafe std.aww* CastToAllocIterHandle(std.axe* a)
    {
        return (std.aww*) a;
    }
    internal static unsafe std.axc* InitHandleFromNode(std.axc* a, std.awt* _Pnode, std.awu* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.awk* InitRefFromNode(std.awk* a, std.awt* _Pnode, std.awu* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.awt** CastToNodeHandleAlt(std.awx* a)
    {
        return (std.awt**) a;
    }
    internal static unsafe std.awu* CastToListHandleAlt(std.awx* a)
    {
        return (std.awu*) a;
    }
    /// <summary>
    /// Frees _Pnode directly as a single 48-byte node. The container argument is not read.
    /// </summary>
    internal static unsafe void FreeNodeAtPointer(std.awx* a, std.awt* _Pnode)
    {
        delete((void*) _Pnode, 48uL);
    }
    internal static unsafe std.awz* CastToTreeListIter(std.axf* a)
    {
        return (std.awz*) a;
    }
    internal static unsafe std.axb* CastToTreeNodeIter(std.axf* a)
    {
        return (std.axb*) a;
    }
    internal static unsafe std.awl* InitLinkFromTreeNode(std.awl* a, std.awy* _Pnode, std.awz* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.axd* InitHandleFromTreeNode(std.axd* a, std.awy* _Pnode, std.awz* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.awy** CastToTreeNodeHandleAlt(std.axa* a)
    {
        return (std.awy**) a;
    }
    internal static unsafe void NoOpTreeSwap(std.axa* a, std.axa* _Right)
    {
    }
    internal static unsafe void FreeTreeNodeAtPointer(std.axa* a, std.awy* _Pnode)
    {
        delete((void*) _Pnode, 48uL);
    }
    internal static unsafe std.awu* CastToListIterHandleAlt(std.axe* a)
    {
        return (std.awu*) a;
    }
    internal static unsafe std.awj* InitIterFromNode(std.awj* a, std.awt* _Pnode, std.awu* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.aww* CastToAllocHandleAlt(std.awx* a)
    {
        return (std.aww*) a;
    }
    internal static unsafe std.awt* BeginListNode(std.awx* a)
    {
        return adcq(a, 0, 0);
    }
    internal static unsafe std.awz* CastToTreeListHandleAlt(std.axa* a)
    {
        return (std.awz*) a;
    }
    internal static unsafe std.awy* BeginTreeNode(std.axa* a)
    {
        return adcr(a, 0, 0);
    }
    internal static unsafe std.aww* CastToAllocIterHandleAlt(std.axe* a)
    {
        return (std.aww*) a;
    }
    internal static unsafe std.awz* CastToTreeListIterAlt(std.axf* a)
    {
        return (std.awz*) a;
    }
    internal static unsafe std.awt* AllocateListNodes(std.aww* a, ulong _Count)
    {
        ulong num = _Count * 48uL;
        void* result;
        // 384307168202282325 is the largest count whose 48-byte size fits in 64 bits. Above it the
        // product would wrap to a small number, so the size is forced to all ones to make the
        // request fail instead of under-allocating.
        if (_Count > 384307168202282325uL)
        {
            num = 18446744073709551615uL;
        }
        // Requests of 4096 bytes or more take the ykt path and smaller ones take @new. Blocks must
        // be released through a path that matches how they were obtained.
        if (num >= 4096uL)
        {
            result = ykt(num);
        }
        else if (num != 0uL)
        {
            result = @new(num);
        }
        else
        {
            // A zero count allocates nothing and yields null. Callers must not dereference the
            // result in that case.
            result = ((void*) 0);
        }
        return (std.awt*) result;
    }
    /// <summary>
    /// Same sizing and overflow guard as AllocateListNodes, also with 48-byte elements.
    /// </summary>
    internal static unsafe std.awy* AllocateTreeNodes(std.axb* a, ulong _Count)
    {
        ulong num = _Count * 48uL;
        void* result;
        if (_Count > 384307168202282325uL)
        {
            num = 18446744073709551615uL;
        }
        if (num >= 4096uL)
        {
            result = ykt(num);
        }
        else if (num != 0uL)
        {
            result = @new(num);
        }
        else
        {
            result = ((void*) 0);
        }
        return (std.awy*) result;
    }
    internal static unsafe std.awu* PassThroughListPointer(std.awu* _Val)
    {
        return _Val;
    }
    internal static unsafe std.awz* PassThroughTreeListPointer(std.awz* _Val)
    {
        return _Val;
    }
    internal static unsafe std.axb* PassThroughTreeAlloc(std.axb* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.awn* PassThroughRef(std.awn* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.anj* PassThroughPointerAnj(std.anj* _Val)
    {
        return _Val;
    }
    internal static unsafe std.awu* PassThroughListPointerAlt(std.awu* _Val)
    {
        return _Val;
    }
    internal static unsafe void SwapRegKeyHandles(win.win_reg_key_t** _Left, win.win_reg_key_t** _Right)
    {
        win.win_reg_key_t* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe void SwapTreeNodePointers(std.awy** _Left, std.awy** _Right)
    {
        std.awy* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe void FreeListNodeFromAlloc(std.aww* _Al, std.awt* _Ptr)
    {
        delete((void*) _Ptr, 48uL);
    }
    internal static unsafe void FreeTreeNodeFromAlloc(std.axb* _Al, std.awy* _Ptr)
    {
        delete((void*) _Ptr, 48uL);
    }
    internal static unsafe std.awt** PassThroughListNodeHandle(std.awt** _Val)
    {
        return _Val;
    }
    internal static unsafe void ConstructListNodeHandle(std.aww* unnamed000, std.awt** _Ptr, std.awt** a)
    {
        *_Ptr = *a;
    }
    internal static unsafe std.awy** PassThroughTreeNodeHandle(std.awy** _Val)
    {
        return _Val;
    }
    internal static unsafe void ConstructTreeNodeHandle(std.axb* unnamed000, std.awy** _Ptr, std.awy** a)
    {
        *_Ptr = *a;
    }
    /// <summary>
    /// Despite the name, this returns a byte size of _Count * 48, not a count. Example: 3 gives
    /// 144. Counts above 384307168202282325 saturate to all ones instead of wrapping.
    /// </summary>
    internal static ulong MaxListNodeCount(ulong _Count)
    {
        ulong result = _Count * 48uL;
        if (_Count <= 384307168202282325uL)
        {
            return result;
        }
        return 18446744073709551615uL;
    }
    internal static unsafe std.awj* CopyRefToIterator(std.awk* a, std.awj* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe std.aww* PassThroughAllocator(std.aww* a)
    {
        return a;
    }
    internal static unsafe std.axb* PassThroughTreeAllocator(std.axb* a)
    {
        return a;
    }
    /// <summary>
    /// This constant is the same overflow bound used by the 48-byte allocators, so a size check
    /// against it can never wrap.
    /// </summary>
    internal static unsafe ulong MaxIteratorCount(std.awo* a)
    {
        return 384307168202282325uL;
    }
    internal static unsafe ulong MaxRefCount(std.awn* a)
    {
        return 384307168202282325uL;
    }
    internal static unsafe ulong MaxListAllocatorSize(std.aww* A_0)
    {
        return 384307168202282325uL;
    }
    internal static unsafe ulong MaxTreeAllocatorSize(std.axb* A_0)
    {
        return 384307168202282325uL;
    }
    internal static unsafe std.axb* CastToTreeAllocHandleAlt(std.axa* a)
    {
        return (std.axb*) a;
    }
    internal static unsafe std.axb* CastToTreeAllocIter(std.axf* a)
    {
        return (std.axb*) a;
    }
    internal static unsafe void SwapTreeNodeRefs(std.awy** _Left, std.awy** _Right)
    {
        std.awy* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe std.aww* PassThroughAllocatorArg(std.aww* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.awj* CopyRefToIteratorAlt(std.awj* a, std.awk* _It)
    {
        *(long*) a = *(long*) _It;
        return a;
    }
    internal static unsafe std.axb* PassThroughTreeAllocatorArg(std.axb* _Arg)
    {
        return _Arg;
    }
    internal static unsafe win.win_reg_key_t** PassThroughRegKeyHandle(win.win_reg_key_t** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void NoOpDestroyListNode(std.aww* unnamed000, std.awt** _Ptr)
    {
    }
    internal static unsafe void NoOpDestroyTreeNode(std.axb* unnamed000, std.awy** _Ptr)
    {
    }
    internal static unsafe std.awt** PassThroughListNodeArg(std.awt** _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.awy** PassThroughTreeNodeArg(std.awy** _Arg)
    {
        return _Arg;
    }
    internal static unsafe bool IteratorsNotEqual(std.awj* a, std.awj* _Right)
    {
        return (*(long*) a != *(long*) _Right) ?
            true :
            false;
    }
    internal static unsafe std.HandleNative* IteratorHeaderOf(std.awj* a)
    {
        return (std.HandleNative*) (*(long*) a + 16);
    }
    internal static unsafe bool IteratorsEqual(std.awj* a, std.awj* _Right)
    {
        return (*(long*) a == *(long*) _Right) ?
            true :
            false;
    }
    internal static unsafe std.awy** PassThroughTreeNodeRef(std.awy** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies *a into the storage at _Ptr through apyb. The allocator argument is not used.
    /// </summary>
    internal static unsafe void CopyConstructNode(std.aww* unnamed000, std.HandleNative* _Ptr, std.HandleNative* a)
    {
        apyb(_Ptr, a);
    }
    internal static unsafe void NoOpRangeInit(std.awk* _First, std.awk* _Last)
    {
    }
    internal static unsafe void CopyConstructValue(std.axb* unnamed000, std.jz* _Ptr, std.jz* a)
    {
        apyq(_Ptr, a);
    }
    internal static unsafe std.HandleNative* DereferenceIterator(std.awi* _It)
    {
        return (std.HandleNative*) *(long*) _It;
    }
    internal static unsafe void NoOpFillRange(std.awk* A_0, std.awk* A_1, std.ComparatorTag A_2)
    {
    }
    internal static unsafe std.HandleNative* IteratorTarget(std.awi* a)
    {
        return (std.HandleNative*) *(long*) a;
    }
    internal static unsafe void NoOpClearRange(std.awi* _First, std.awi* _Last)
    {
    }
    internal static unsafe void NoOpFillIterRange(std.awi* A_0, std.awi* A_1, std.ComparatorTag A_2)
    {
    }
    internal static unsafe std.HandleNative* PassThroughNodeValue(std.HandleNative* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std._Container_base0* NullContainerBase(std._Iterator_base0* a)
    {
        return null;
    }
    /// <summary>
    /// The debug flag is stored before InitLogFile runs, so IsDebugLogEnabled already reports the
    /// new value during log-file setup.
    /// </summary>
    internal static unsafe void LogInit(std.jz* logPath, bool bDebugLogEnabled, bool bSkipSecureMessages, bool bAutoCleanup)
    {
        g_bDebugLogEnabled = bDebugLogEnabled;
        InitLogFile(logPath, bSkipSecureMessages, bAutoCleanup);
    }
    internal static bool IsDebugLogEnabled()
    {
        return g_bDebugLogEnabled;
    }
    internal static unsafe boost.axk* AdvanceIteratorHandle(boost.iterators.detail.axl* a)
    {
        adip((boost.axk*) a);
        return (boost.axk*) a;
    }
    internal static unsafe std.jz* PassThroughString(std.jz* x)
    {
        return x;
    }
    internal static unsafe boost.axk* CastToIteratorHandle(boost.iterators.detail.axl* a)
    {
        return (boost.axk*) a;
    }
    internal static unsafe boost.axk* CastToIteratorHandleAlt(boost.iterators.detail.axl* a)
    {
        return (boost.axk*) a;
    }
    internal static unsafe void NoOpIteratorFacade(boost.axi* a)
    {
    }
    /// <summary>
    /// Inverts adjc, the same equality test used by IteratorsEqualWithTag, so the two always agree.
    /// </summary>
    internal static unsafe bool IteratorsNotEqualFacade(boost.iterators.axt* lhs, boost.iterators.axt* rhs)
    {
        return adjc((boost.axk*) lhs, (boost.axk*) rhs) ?
            false :
            true;
    }
    /// <summary>
    /// The arguments reach aawt in the opposite order from how they arrive: string first, raw
    /// pointer second.
    /// </summary>
    internal static unsafe bool StringEqualsPointer(sbyte* _Left, std.jz* _Right)
    {
        return aawt(_Right, _Left);
    }
    internal static unsafe void AdvanceIteratorFacade(boost.axk* f)
    {
        adip(f);
    }
    internal static unsafe std.jz* PassThroughStringAlt(std.jz* v)
    {
        return v;
    }
    internal static unsafe std.jz* ReadSharedValue(boost.detail.axu* a)
    {
        return (std.jz*) *(long*) a;
    }
    internal static unsafe boost.detail.axu* StoreSharedValue(boost.detail.axu* a, std.jz* v)
    {
        *(long*) a = (long) v;
        return a;
    }
    internal static unsafe std.jz* PassThroughStringWithIndex(std.jz* v, int unnamed001)
    {
        return v;
    }
    /// <summary>
    /// The char is passed to ispunct as a signed value. Bytes above 0x7F arrive as negative
    /// numbers.
    /// </summary>
    internal static bool IsPunctuationChar(sbyte c)
    {
        return (ispunct(c) == 0) ?
            false :
            true;
    }
    internal static bool IsWhitespaceChar(sbyte c)
    {
        return (isspace(c) == 0) ?
            false :
            true;
    }
    internal static bool IsPunctuationCharAlt(sbyte c)
    {
        return (ispunct(c) == 0) ?
            false :
            true;
    }
    internal static bool IsWhitespaceCharAlt(sbyte c)
    {
        return (isspace(c) == 0) ?
            false :
            true;
    }
    internal static unsafe bool IteratorsEqualWithTag(boost.axk* f1, boost.axk* f2, boost.mpl.MplVectorSequence unnamed002)
    {
        return adjc(f1, f2);
    }
    internal static unsafe void NoOpStringTrace(std.jz* A_0)
    {
    }
    internal static unsafe void NoOpStringTraceFormat(std.jz* A_0, sbyte* A_1)
    {
    }
    internal static unsafe void AppendRangeToString(std.cg b, std.cg e, std.jz* t)
    {
        adjf(t, b, e);
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughDebugStringLog(boost.detail.sp_any_pointer* a, logging.receiver.COutputDebugStringLog* A_0)
    {
        return a;
    }
    internal static unsafe void* NullPointerAya(boost.detail.aya* a)
    {
        return ((void*) 0);
    }
    internal static unsafe void* NullPointerAyaCast(boost.detail.aya* a, type_info* A_0)
    {
        return ((void*) 0);
    }
    internal static unsafe void LogSectionMessage(logging.log_section_t* a, std.jz* msg)
    {
        // The section's level is read from the pointer stored at the start of a, passed through
        // acmy, and then handed to adjs with the message.
        logging.format.log_level_t* level = abii(*(long*) a);
        adjs(a, acmy(level), msg);
    }
    internal static unsafe void LogSectionMessageDefault(logging.log_section_t* a, std.jz* msg)
    {
        // Passes level 0 instead of the section's own level.
        adjs(a, 0, msg);
    }
    internal static unsafe void LogSectionMessageLevel(logging.log_section_t* a, std.jz* msg)
    {
        logging.format.log_level_t* level = abii(*(long*) a);
        adju(a, acmy(level), msg);
    }
    internal static unsafe void LogSectionFlush(logging.log_section_t* a, std.jz* msg)
    {
        acmy(abii(*(long*) a));
    }
    internal static unsafe void LogSectionTabbedMessage(logging.log_section_t* a, int i_tabs_shift, std.jz* msg)
    {
    }
    internal static unsafe logging.format.log_level_t* GetSectionLogLevel(logging.log_section_t* a)
    {
        return abii(*(long*) a);
    }
    internal static unsafe bool IsSectionEnabled(logging.log_section_t* a)
    {
        return abit(*(long*) a);
    }
    internal static unsafe void SwapLogHandles(logging.log_t** _Left, logging.log_t** _Right)
    {
        logging.log_t* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe logging.log_t** PassThroughLogHandle(logging.log_t** _Arg)
    {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerApl(boost.detail.sp_any_pointer* a, boost.apl* A_0)
    {
        return a;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerLineFormat(boost.detail.sp_any_pointer* a, logging.format.line_format_t* A_0)
    {
        return a;
    }
    internal static unsafe void* NullPointerAyc(boost.detail.ayc* a)
    {
        return ((void*) 0);
    }
    internal static unsafe void* NullPointerAycCast(boost.detail.ayc* a, type_info* A_0)
    {
        return ((void*) 0);
    }
    /// <summary>
    /// A null pointer is ignored. Otherwise acqh runs before the 32-byte block is released, because
    /// the block must still be valid while acqh uses it.
    /// </summary>
    internal static unsafe void DeleteLineFormat(logging.format.line_format_t* x)
    {
        if (x != null)
        {
            acqh(x);
            delete((void*) x, 32uL);
        }
    }
    /// <summary>
    /// Bit 0 of the flag decides whether the 32-byte block is freed after acqh runs. The pointer is
    /// returned either way, and it must not be used once it has been freed.
    /// </summary>
    internal static unsafe void* ReleaseLineFormat(logging.format.line_format_t* a, uint unnamed001)
    {
        acqh(a);
        if ((unnamed001 & 1u) != 0u)
        {
            delete((void*) a, 32uL);
        }
        return (void*) a;
    }
    /// <summary>
    /// RtlSecureZeroMemory writes are not dropped by the optimizer, unlike a plain memset on memory
    /// that is about to be freed. This makes it suitable for wiping sensitive buffers.
    /// </summary>
    internal static unsafe void SecureZeroMemory(void* pMem, ulong length)
    {
        RtlSecureZeroMemory(pMem, length);
    }
    /// <summary>
    /// Only negative HRESULTs, those with the severity bit set, count as failure. Zero and positive
    /// success codes return normally.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }
    internal static unsafe _variant_t* CopyVariant(_variant_t* a, _variant_t* varSrc)
    {
        // The destination is initialized first because VariantCopy clears the destination before
        // copying. Clearing uninitialized memory would act on garbage.
        VariantInit((tagVARIANT*) a);
        int num = VariantCopy((tagVARIANT*) a, (tagVARIANT*) varSrc);
        // A failing copy is raised through _com_issue_error rather than returned, so callers only
        // ever receive a successful copy.
        if (num < 0)
        {
            _com_issue_error(num);
        }
        return a;
    }
    /// <summary>
    /// The addition wraps in unchecked int arithmetic, which maps HRESULTs 0x80040200 through
    /// 0x8004FFFF onto codes 0 through 65023. Example: 0x80040205 gives 5. Every other value,
    /// including success codes, gives 0.
    /// </summary>
    internal static ushort HresultToSmallCode(int hr)
    {
        return ((uint) (hr + 2147220992) <= 65023u) ?
            (ushort) (hr + 2147220992) :
            (ushort) 0;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointerStatusExc(boost.detail.sp_any_pointer* a, exc.CNtStatusExc* A_0)
    {
        return a;
    }
    internal static unsafe void* NullPointerAyd(boost.detail.ayd* a)
    {
        return ((void*) 0);
    }
    internal static unsafe void* NullPointerAydCast(boost.detail.ayd* a, type_info* A_0)
    {
        return ((void*) 0);
    }
    /// <summary>
    /// This calls the ANSI variant, so lpBuffer holds single-byte text.
    /// </summary>
    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, sbyte* lpBuffer, uint nSize, sbyte** Arguments)
    {
        return FormatMessageA(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }
    /// <summary>
    /// Characters are 2 bytes wide. Example: position 3 lies 6 bytes past the buffer start stored
    /// in a. No bounds check is made.
    /// </summary>
    internal static unsafe char* CharAtPosition(std.CharHolder* a, ulong _Pos)
    {
        return (char*) ((long) (_Pos * 2uL) + *(long*) a);
    }
    internal static unsafe std.Sessions.SessionToken* InitStringIterator(std.Sessions.SessionToken* a, std.CharHolder* _This)
    {
        *(long*) a = (long) _This;
        return a;
    }
    internal static unsafe void NoOpStringRange(std.CharHolder* a, char* A_0, char* A_1)
    {
    }
    internal static unsafe void CopyCharRange(std.CharHolder* a, char* _First, char* _Last, char* _Dest)
    {
        admx(_First, _Last, _Dest, (std.ib*) a);
    }
    internal static unsafe void CopyCharRangeTagged(std.CharHolder* a, char* _First, char* _Last, char* _Dest, std.cc unnamed003)
    {
        admx(_First, _Last, _Dest, (std.ib*) a);
    }
    internal static unsafe char* PassThroughCharPointer(char* _Src, long unnamed001)
    {
        return _Src;
    }
    internal static unsafe std._Really_trivial_ptr_iterator_tag* PassThroughCharIteratorTag(std._Really_trivial_ptr_iterator_tag* a, char** A_0, char** A_1)
    {
        return a;
    }
    internal static unsafe void SetCharIterator(char** _It, char* _UIt)
    {
        *_It = _UIt;
    }
    /// <summary>
    /// The byte distance is halved to count 2-byte characters. Example: pointers 10 bytes apart
    /// give 5. The arithmetic shift keeps the result negative when _Last precedes _First.
    /// </summary>
    internal static unsafe long CharRangeDistance(char** _First, char** _Last, std.random_access_iterator_tag unnamed002)
    {
        return (*(long*) _Last - *(long*) _First) >> 1;
    }
    internal static unsafe long CharRangeDistanceAlt(char** _First, char** _Last)
    {
        return (*(long*) _Last - *(long*) _First) >> 1;
    }
    internal static unsafe char* PassThroughCharAlt(char* _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe void NoOpZipFile(void* zip_file)
    {
    }
    internal static unsafe std.HandleNative* PathAsNode(boost.filesystem.path* a)
    {
        return (std.HandleNative*) a;
    }
    /// <summary>
    /// fail_if_exists makes the copy fail instead of overwriting an existing destination. The null
    /// error-code argument makes failures throw rather than being reported through a code.
    /// </summary>
    internal static unsafe void CopyFile(boost.filesystem.path* from, boost.filesystem.path* to)
    {
        amtd(from, to, boost.filesystem.detail.copy_option.fail_if_exists, 0);
    }
    /// <summary>
    /// Passes a null error-code argument, as the other path helpers here do, so errors surface as
    /// exceptions rather than as a false return.
    /// </summary>
    internal static unsafe bool PathExists(boost.filesystem.path* p)
    {
        return amtc(p, 0);
    }
    internal static unsafe bool PathIsDirectory(boost.filesystem.path* p)
    {
        return amtb(p, 0);
    }
    /// <summary>
    /// A null error-code argument again means failures throw.
    /// </summary>
    internal static unsafe void RenamePath(boost.filesystem.path* old_p, boost.filesystem.path* new_p)
    {
        amta(old_p, new_p, 0);
    }
    internal static unsafe boost.filesystem.space_info GetSpaceInfo(boost.filesystem.path* p)
    {
        return amsz(p, 0);
    }
    /// <summary>
    /// Advances the stored address by one 32-byte element, matching the stride used by
    /// VectorElementAt32.
    /// </summary>
    internal static unsafe std.awi* AdvanceIteratorBy32(std.awi* a)
    {
        *(long*) a += 32;
        return a;
    }
    internal static unsafe std.HandleNative* IteratorTargetAlt(std.awi* a)
    {
        return (std.HandleNative*) *(long*) a;
    }
    internal static unsafe CCommonLibCtx* GetCommonLibContext(boost.ayu* a)
    {
        return (CCommonLibCtx*) *(long*) a;
    }
    internal static unsafe util.FileInfo* GetFileInfo(boost.ayx* a)
    {
        return (util.FileInfo*) *(long*) a;
    }
    internal static unsafe util.FileInfo* GetFileInfoAlt(boost.ayx* a)
    {
        return (util.FileInfo*) *(long*) a;
    }
    internal static unsafe win.win_file_t* GetFileHandle(boost.ayv* a)
    {
        return (win.win_file_t*) *(long*) a;
    }
    /// <summary>
    /// Elements are 32 bytes wide. Example: position 2 lies 64 bytes past the first element. The
    /// position is not range-checked.
    /// </summary>
    internal static unsafe std.HandleNative* VectorElementAt32(std.ami* a, ulong _Pos)
    {
        return (std.HandleNative*) ((long) (_Pos * 32uL) + *(long*) a);
    }
    /// <summary>
    /// The insertion is done by adrt, which writes the resulting iterator into b. The same b is
    /// then returned.
    /// </summary>
    internal static unsafe std.awi* InsertVectorElement(std.ami* a, std.awi* b, std.ams _Where, std.HandleNative* _Val)
    {
        adrt(a, b, _Where, _Val);
        return b;
    }
    internal static unsafe std.amu* InsertStringElement(std.amh* a, std.amu* b, std.amt _Where, std.jz* _Val)
    {
        adru(a, b, _Where, _Val);
        return b;
    }
    internal static unsafe void ReleaseTreeStorage(std.ayz* a)
    {
        FreeTreeStorage32((std.aza*) a);
    }
    internal static unsafe std.azb* CastToTreeHandle(std.aza* a)
    {
        return (std.azb*) a;
    }
    /// <summary>
    /// Frees the block whose address is stored in a, passing the 32-byte node size, which differs
    /// from the 48-byte list and tree nodes.
    /// </summary>
    internal static unsafe void FreeTreeStorage32(std.aza* a)
    {
        delete((void*) *(long*) a, 32uL);
    }
    internal static unsafe void ReleaseMapStorage(std.ayw* a)
    {
        adrc(a);
    }
    internal static unsafe std.azc* CopyMapToHandle(std.ayw* a, std.azc* b)
    {
        *(long*) b = *(long*) a;
        return b;
    }
    internal static unsafe std.azb* CastToMapHandle(std.azd* a)
    {
        return (std.azb*) a;
    }
    internal static unsafe std.azc* InitMapHandleFromNode(std.azc* a, std.aze* _Pnode, std.azf* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.aze** CastToMapNodeHandle(std.aza* a)
    {
        return (std.aze**) a;
    }
    internal static unsafe void NoOpMapSwap(std.aza* a, std.aza* _Right)
    {
    }
    internal static unsafe void FreeMapNodeAtPointer(std.aza* a, std.aze* _Pnode)
    {
        delete((void*) _Pnode, 32uL);
    }
    internal static unsafe void NoOpIeSwap(std.ie* a, std.ie* _Right)
    {
    }
    internal static unsafe std.ayo* InitMapIteratorFromNode(std.ayo* a, std.aze* _Pnode, std.azf* _Plist)
    {
        *(long*) a = (long) _Pnode;
        return a;
    }
    internal static unsafe std.azf* CastToMapListHandle(std.aza* a)
    {
        return (std.azf*) a;
    }
    internal static unsafe std.aze* BeginMapNode(std.aza* a)
    {
        return adrj(a, 0, 0);
    }
    internal static unsafe std.azf* CastToMapListHandleAlt(std.azd* a)
    {
        return (std.azf*) a;
    }
    /// <summary>
    /// Same scheme as AllocateListNodes but with 32-byte elements. 576460752303423487 is the
    /// largest count whose byte size fits in 64 bits. Example: 200 elements give 6400 bytes, which
    /// goes through ykt.
    /// </summary>
    internal static unsafe std.aze* AllocateMapNodes(std.azb* a, ulong _Count)
    {
        ulong num = _Count * 32uL;
        void* result;
        if (_Count > 576460752303423487uL)
        {
            num = 18446744073709551615uL;
        }
        if (num >= 4096uL)
        {
            result = ykt(num);
        }
        else if (num != 0uL)
        {
            result = @new(num);
        }
        else
        {
            result = ((void*) 0);
        }
        return (std.aze*) result;
    }
    internal static uint HashOfValue(ulong val)
    {
        return adsq(val);
    }
    internal static unsafe std.azb* PassThroughMapAllocator(std.azb* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ayw* PassThroughMapStorage(std.ayw* _Arg)
    {
        return _Arg;
    }
    internal static unsafe std.ControlBlock* PassThroughHyArg(std.ControlBlock* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void SwapMapNodePointers(std.aze** _Left, std.aze** _Right)
    {
        std.aze* saved = *_Left;
        *_Left = *_Right;
        *_Right = saved;
    }
    internal static unsafe void FreeMapNodeFromAlloc(std.azb* _Al, std.aze* _Ptr)
    {
        delete((void*) _Ptr, 32uL);
    }
    internal static unsafe boost.ayx* PassThroughFileInfo(boost.ayx* _Val)
    {
        return _Val;
    }
    internal static unsafe std.aze** PassThroughMapNodeHandle(std.aze** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Only the node address is copied into _Ptr. The matching destroy step has nothing to release.
    /// </summary>
    internal static unsafe void ConstructMapNodeHandle(std.azb* unnamed000, std.aze** _Ptr, std.aze** a)
    {
        *_Ptr = *a;
    }
    internal static unsafe std.azb* PassThroughMapAllocatorAlt(std.azb* a)
    {
        return a;
    }
    internal static unsafe std.awi* InitIteratorFromNode(std.ani* a, std.awi* b, std.HandleNative* _Ptr)
    {
        *(long*) b = (long) _Ptr;
        return b;
    }
    internal static unsafe std.amu* InitStringIteratorFromPointer(std.anl* a, std.amu* b, std.jz* _Ptr)
    {
        *(long*) b = (long) _Ptr;
        return b;
    }
    /// <summary>
    /// This is the same 32-byte overflow bound used in AllocateMapNodes.
    /// </summary>
    internal static unsafe ulong MaxMapCount(std.ayw* a)
    {
        return 576460752303423487uL;
    }
}
