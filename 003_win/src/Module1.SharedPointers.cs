/*
 * Static helpers on Module1 that mostly treat native handle and wrapper structs as one 64-bit word
 * at offset zero. Getters read that word back as a typed pointer, swaps exchange it between two
 * slots, and assignments overwrite it. Destroy and Release pairs tear an object down by calling a
 * type-specific routine and then delete. Many overloads only return an argument, or null, and are
 * told apart solely by their parameter types. The rest forward to other Module1 routines with
 * fixed or reordered arguments, for copying, logging, key sizing, thread setup and heap release;
 * the only shared state touched is the static fields set by the Init methods and the debug-log
 * flag.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Compares the first 64-bit word of each operand and returns true when they differ. The inner
    /// conditional yields 1 for equal words and the outer == 0 inverts it: for words 5 and 5 it
    /// gives 1, and 1 == 0 is false. The MarshalAs U1 attribute makes the result cross to native
    /// callers as a one-byte bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ValuesEqual(Native.bh* self, Native.bh* _Right) {
        return ((*(long*)self == *(long*)_Right ? (byte)1 : (byte)0) == 0) ;
    }
    /// <summary>
    /// Adds 2 to the stored 64-bit value in place, as a raw integer with no scaling by element
    /// size, and returns the same pointer so calls can chain. A stored 100 becomes 102.
    /// </summary>
    internal static unsafe Native.bh* AdvanceByTwo(Native.bh* self) {
        *(long*)self = *(long*)self + 2L;
        return self;
    }
    /// <summary>
    /// Forwards to acsm with start position 0 and ulong.MaxValue as the count, and returns whatever
    /// acsm returns.
    /// </summary>
    internal static unsafe Native.GmValue* CopyAll(Native.GmValue* self, Native.GmValue* _Right) {
        return Module1.acsm(self, _Right, 0ul, 18446744073709551615ul);
    }
    /// <summary>
    /// The same acsm call as CopyAll, but skipped when both pointers hold the same address, so
    /// copying an object onto itself does nothing. It returns self in both cases rather than acsm's
    /// result.
    /// </summary>
    internal static unsafe Native.GmValue* CopyIfDifferent(Native.GmValue* self, Native.GmValue* _Right) {
        if ((IntPtr)self != (IntPtr)_Right) {
            Module1.acsm(self, _Right, 0ul, 18446744073709551615ul);
        }
        return self;
    }
    /// <summary>
    /// Passes the stream base and two fixed integer constants to atzr, then returns the same
    /// pointer so the call can be chained.
    /// </summary>
    internal static unsafe Native.ios_base* SetBufferSizes(Native.ios_base* _Iosbase) {
        Module1.atzr(_Iosbase, 8192, 12288);
        return _Iosbase;
    }
    /// <summary>
    /// Ignores the first argument and returns the second unchanged, so callers can treat it as a
    /// pick-the-second-argument step.
    /// </summary>
    internal static unsafe Native.ho* ReturnSecond(Native.PathString* first, Native.ho* second) {
        return second;
    }
    /// <summary>
    /// Exchanges the two stored pointer values through a temporary. Only the addresses move; the
    /// objects they point to are not touched. The later Swap methods all follow this same
    /// three-step pattern.
    /// </summary>
    internal static unsafe void SwapPointers(cnt.TreeContainer** _Left, cnt.TreeContainer** _Right) {
        cnt.TreeContainer* temp = (cnt.TreeContainer*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    /// <summary>
    /// Returns its argument unchanged. The other Identity overloads in this class do the same and
    /// differ only in parameter type.
    /// </summary>
    internal static unsafe cnt.TreeContainer** Identity(cnt.TreeContainer** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// The second argument only selects this overload and is never read; self comes back unchanged.
    /// Every PassThroughAny overload below behaves the same way.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.jx* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.CRepairRecBlob* unused) {
        return self;
    }
    /// <summary>
    /// Returns null whatever self and the type_info are. The overload without a type_info, and each
    /// later GetNullPointer pair, also always return null.
    /// </summary>
    internal static unsafe void* GetNullPointer(boost.detail.azt* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.azt* self) {
        return null;
    }
    /// <summary>
    /// Does nothing for null. Otherwise it runs ahlz on the object and then deletes its storage, so
    /// ahlz must not free the memory itself.
    /// </summary>
    internal static unsafe void DestroyRepairRecBlob(crypto.CRepairRecBlob* x) {
        if (x != null) {
            Module1.ahlz(x);
            delete((void*)x);
        }
    }
    /// <summary>
    /// Runs ahlz unconditionally, then deletes the storage only when bit 0 of flags is set. For
    /// example, flags 1 deletes the memory and flags 0 or 2 keeps it. The original pointer is
    /// returned either way. Unlike DestroyRepairRecBlob there is no null check. The other Release
    /// methods use the same flag rule.
    /// </summary>
    internal static unsafe void* ReleaseRepairRecBlob(crypto.CRepairRecBlob* self, uint flags) {
        Module1.ahlz(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Reads the first 64-bit word of self and reinterprets it as an io_dev_t pointer. No null
    /// check is made, so an empty holder yields null.
    /// </summary>
    internal static unsafe io.io_dev_t* GetIoDevice(boost.AsnBlock* self) {
        return (io.io_dev_t*)*(long*)self;
    }
    /// <summary>
    /// Hands ahox to _atexit_m so that it is called during shutdown; repeated calls would register
    /// it again.
    /// </summary>
    internal static unsafe void RegisterExitHandler() {
        Module1._atexit_m(Module1.ahox);
    }
    /// <summary>
    /// Stores the result of auav in the static field ljw. InitSecondValue calls the same routine
    /// and stores into lkk.
    /// </summary>
    internal static unsafe void InitFirstValue() {
        Module1.ljw = Module1.auav();
    }
    internal static unsafe void InitSecondValue() {
        Module1.lkk = Module1.auav();
    }
    /// <summary>
    /// Unlike the two methods before it, this calls auaw and stores the result into lka.
    /// </summary>
    internal static unsafe void InitThirdValue() {
        Module1.lka = Module1.auaw();
    }
    /// <summary>
    /// Forwards all three arguments to ahpu with a leading false. WrapExceptionAndAbort below makes
    /// the same call with true, and that flag is the only difference between the two.
    /// </summary>
    internal static unsafe void WrapException(Native.PathString* new_err_msg, Native.exception* src_exc, exc.error_info_bag_t* error_info) {
        Module1.ahpu(false, new_err_msg, src_exc, error_info);
    }
    internal static unsafe void WrapExceptionAndAbort(Native.PathString* new_err_msg, Native.exception* src_exc, exc.error_info_bag_t* error_info) {
        Module1.ahpu(true, new_err_msg, src_exc, error_info);
    }
    /// <summary>
    /// Computes an element address from the base pointer held in the vector's first word plus _Pos
    /// times 32 bytes. For example, _Pos 3 gives base + 96. There is no bounds check, so a position
    /// past the end yields an address beyond the storage.
    /// </summary>
    internal static unsafe Native.PathString* ComputeElementAddress(Native.avr* vector, ulong _Pos) {
        return (Native.PathString*)((long)(_Pos * 32) + *(long*)vector);
    }
    /// <summary>
    /// Both GetLogFile variants read the same first word, so they return identical results for the
    /// same holder.
    /// </summary>
    internal static unsafe logging.receiver.log_file_t* GetLogFile(boost.bap* self) {
        return (logging.receiver.log_file_t*)*(long*)self;
    }
    internal static unsafe logging.receiver.log_file_t* GetLogFile2(boost.bap* self) {
        return (logging.receiver.log_file_t*)*(long*)self;
    }
    internal static unsafe logging.format.line_format_t* GetLineFormat(boost.bar* self) {
        return (logging.format.line_format_t*)*(long*)self;
    }
    internal static unsafe logging.format.line_format_t* GetLineFormat2(boost.bar* self) {
        return (logging.format.line_format_t*)*(long*)self;
    }
    /// <summary>
    /// Swaps the stored log filter pointers. The objects themselves stay where they are.
    /// </summary>
    internal static unsafe void SwapLogFilters(logging.log_filter_t** _Left, logging.log_filter_t** _Right) {
        logging.log_filter_t* temp = (logging.log_filter_t*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe void SwapLogFiles(logging.receiver.log_file_t** _Left, logging.receiver.log_file_t** _Right) {
        logging.receiver.log_file_t* temp = (logging.receiver.log_file_t*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe logging.log_filter_t** Identity(logging.log_filter_t** _Arg) {
        return _Arg;
    }
    internal static unsafe logging.receiver.log_file_t** Identity(logging.receiver.log_file_t** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.aqy* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, logging.log_t* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bas* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bas* self) {
        return null;
    }
    /// <summary>
    /// Same teardown pattern as DestroyRepairRecBlob: null is ignored, otherwise ahqf runs and then
    /// the storage is deleted.
    /// </summary>
    internal static unsafe void DestroyLog(logging.log_t* x) {
        if (x != null) {
            Module1.ahqf(x);
            delete((void*)x);
        }
    }
    /// <summary>
    /// Always runs ahqf. It deletes the storage only when bit 0 of flags is set and returns the
    /// original pointer.
    /// </summary>
    internal static unsafe void* ReleaseLog(logging.log_t* self, uint flags) {
        Module1.ahqf(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Reinterprets the output buffer as a StringBuffer at the same address and passes it to actw,
    /// so the buffer must begin with a StringBuffer layout.
    /// </summary>
    internal static unsafe void ReleaseOutputBuffer(io.buffered_io_dev_t.COutpBuf* self) {
        Module1.actw((Native.StringBuffer*)self);
    }
    /// <summary>
    /// Reinterprets the bits without a range check. In an unchecked context, values above
    /// long.MaxValue wrap to negative numbers; for example, ulong.MaxValue becomes -1.
    /// </summary>
    internal static long ToLong(ulong value) {
        return (long)value;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.aso* unused) {
        return self;
    }
    /// <summary>
    /// GetWinProvider and GetWinProvider2, like the AlgInfo and CryptoKey getter pairs below, read
    /// the holder's first word. Each pair returns the same pointer for the same holder.
    /// </summary>
    internal static unsafe crypto.win.CProvider* GetWinProvider(boost.bbb* self) {
        return (crypto.win.CProvider*)*(long*)self;
    }
    internal static unsafe crypto.win.CProvider* GetWinProvider2(boost.bbb* self) {
        return (crypto.win.CProvider*)*(long*)self;
    }
    internal static unsafe crypto.CAlgInfo* GetAlgInfo(boost.bba* self) {
        return (crypto.CAlgInfo*)*(long*)self;
    }
    internal static unsafe crypto.CAlgInfo* GetAlgInfo2(boost.bba* self) {
        return (crypto.CAlgInfo*)*(long*)self;
    }
    internal static unsafe crypto.win.CCryptoKey* GetCryptoKey(boost.bbc* self) {
        return (crypto.win.CCryptoKey*)*(long*)self;
    }
    internal static unsafe crypto.win.CCryptoKey* GetCryptoKey2(boost.bbc* self) {
        return (crypto.win.CCryptoKey*)*(long*)self;
    }
    /// <summary>
    /// Returns true exactly when the first 64-bit word is non-zero, so an empty reference reads as
    /// false. The int and byte steps only turn the comparison into a bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(boost.GiRef* self) {
        int result;
        if (*(long*)self == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    /// <summary>
    /// Reads the node handle's first word as a TreeContainer pointer, with no null check.
    /// </summary>
    internal static unsafe cnt.TreeContainer* GetKeyBlob(boost.NodeHandle* self) {
        return (cnt.TreeContainer*)*(long*)self;
    }
    internal static unsafe crypto.win.IKeyBlobAdapter* GetKeyBlobAdapter(boost.bbd* self) {
        return (crypto.win.IKeyBlobAdapter*)*(long*)self;
    }
    internal static unsafe crypto.CAesKeyIVBlob* GetAesKeyIvBlob(boost.ath* self) {
        return (crypto.CAesKeyIVBlob*)*(long*)self;
    }
    internal static unsafe crypto.CAesKeyIVBlob* GetAesKeyIvBlob2(boost.ath* self) {
        return (crypto.CAesKeyIVBlob*)*(long*)self;
    }
    /// <summary>
    /// Exchanges two provider pointers. The SwapAlgInfos and SwapCryptoKeys methods that follow do
    /// the same for their own types.
    /// </summary>
    internal static unsafe void SwapProviders(crypto.win.CProvider** _Left, crypto.win.CProvider** _Right) {
        crypto.win.CProvider* temp = (crypto.win.CProvider*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe void SwapAlgInfos(crypto.CAlgInfo** _Left, crypto.CAlgInfo** _Right) {
        crypto.CAlgInfo* temp = (crypto.CAlgInfo*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe void SwapCryptoKeys(crypto.win.CCryptoKey** _Left, crypto.win.CCryptoKey** _Right) {
        crypto.win.CCryptoKey* temp = (crypto.win.CCryptoKey*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe crypto.win.CProvider** Identity(crypto.win.CProvider** _Arg) {
        return _Arg;
    }
    internal static unsafe crypto.CAlgInfo** Identity(crypto.CAlgInfo** _Arg) {
        return _Arg;
    }
    internal static unsafe crypto.win.CCryptoKey** Identity(crypto.win.CCryptoKey** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.win.CCryptoApiExc* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bbc* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.win.CCryptoKey* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bbd* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.win.CPlainTextBlobAdapter* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.ath* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.CAesKeyIVBlob* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bba* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.CAlgInfo* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbf* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbf* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbg* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbg* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbh* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbh* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbi* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbi* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbj* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbj* self) {
        return null;
    }
    /// <summary>
    /// Ignores null. Otherwise it runs aiyk and deletes the storage. DestroyAesKeyIvBlob follows
    /// the same pattern with aihw.
    /// </summary>
    internal static unsafe void DestroyCryptoKey(crypto.win.CCryptoKey* x) {
        if (x != null) {
            Module1.aiyk(x);
            delete((void*)x);
        }
    }
    internal static unsafe void DestroyAesKeyIvBlob(crypto.CAesKeyIVBlob* x) {
        if (x != null) {
            Module1.aihw(x);
            delete((void*)x);
        }
    }
    /// <summary>
    /// Same teardown shape as the other Destroy methods, using NoOpAlgInfo as the per-object step
    /// before delete.
    /// </summary>
    internal static unsafe void DestroyAlgInfo(crypto.CAlgInfo* x) {
        if (x != null) {
            Module1.NoOpAlgInfo(x);
            delete((void*)x);
        }
    }
    /// <summary>
    /// Always runs aiyk, then deletes only when bit 0 of flags is set. The two Release methods that
    /// follow apply the same rule with their own routines.
    /// </summary>
    internal static unsafe void* ReleaseCryptoKey(crypto.win.CCryptoKey* self, uint flags) {
        Module1.aiyk(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    internal static unsafe void* ReleaseAesKeyIvBlob(crypto.CAesKeyIVBlob* self, uint flags) {
        Module1.aihw(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    internal static unsafe void* ReleaseAlgInfo(crypto.CAlgInfo* self, uint flags) {
        Module1.NoOpAlgInfo(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Rounds requiredSize up to a whole number of blocks and always adds one extra block. For
    /// block size 16, requiredSize 20 gives (1 + 1) * 16 = 32, and requiredSize 32 gives (2 + 1) *
    /// 16 = 48. Integer division means a block size of 0 would raise DivideByZeroException.
    /// </summary>
    internal static unsafe ulong ComputePrivateKeySize(crypto.win.CRsaPrivateKeyContext* self, int requiredSize) {
        // The block size comes from passing the first word at the address returned by ahzw to
        // aiyp, and the result is truncated to int.
        int blockSize = (int)Module1.aiyp(*(long*)Module1.ahzw(self));
        return (ulong)((requiredSize / blockSize + 1) * blockSize);
    }
    /// <summary>
    /// Reinterprets the string as Native.ha and hands the iterator range to aiag, then returns self
    /// for chaining.
    /// </summary>
    internal static unsafe cnt.NativeString* AssignRange(cnt.NativeString* self, Native.CharPointerSource firstIt, Native.CharPointerSource lastIt) {
        Module1.aiag((Native.ha*)self, firstIt, lastIt);
        return self;
    }
    internal static unsafe crypto.win.CHash* GetHashHandle(boost.bbr* self) {
        return (crypto.win.CHash*)*(long*)self;
    }
    /// <summary>
    /// Adds _Off to the stored address as a raw value and returns the same iterator. A negative
    /// offset moves it backwards.
    /// </summary>
    internal static unsafe Native.CharPointerSource* AdvanceIterator(Native.CharPointerSource* iterator, long _Off) {
        *(long*)iterator = *(long*)iterator + _Off;
        return iterator;
    }
    internal static unsafe void SwapKeySetIds(crypto.CKeySetId** _Left, crypto.CKeySetId** _Right) {
        crypto.CKeySetId* temp = (crypto.CKeySetId*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    /// <summary>
    /// A forward_iterator_tag is created but overwritten at once, so the value passed to aiak is
    /// the one converted from a random_access_iterator_tag. aiak receives the range unchanged.
    /// </summary>
    internal static unsafe void CopyRangeDispatch(Native.ha* self, Native.CharPointerSource _First, Native.CharPointerSource _Last) {
        Native.forward_iterator_tag tag = new Native.forward_iterator_tag();
        Native.random_access_iterator_tag randomAccessTag = new Native.random_access_iterator_tag();
        tag = randomAccessTag;
        Module1.aiak(self, _First, _Last, tag);
    }
    internal static unsafe crypto.CKeySetId** Identity(crypto.CKeySetId** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bbq* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.win.bbs* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bbr* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, crypto.win.CHash* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbt* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbt* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbu* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bbu* self) {
        return null;
    }
    internal static unsafe void DestroyHash(crypto.win.CHash* x) {
        if (x != null) {
            Module1.ajej(x);
            delete((void*)x);
        }
    }
    internal static unsafe void* ReleaseHash(crypto.win.CHash* self, uint flags) {
        Module1.ajej(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Ignores both pointers and returns a default-constructed tag. Only its type matters to
    /// callers that choose an overload by it.
    /// </summary>
    internal static unsafe Native._Scalar_ptr_iterator_tag CreateScalarIteratorTag(sbyte* first, sbyte* last) {
        Native._Scalar_ptr_iterator_tag tag = new Native._Scalar_ptr_iterator_tag();
        return tag;
    }
    /// <summary>
    /// Copies the byte at _Val into _Ptr only when _Ptr is non-null. The allocator argument is
    /// never read. The other StoreByte overloads behave identically apart from their unused leading
    /// parameters.
    /// </summary>
    internal static unsafe void StoreByte(Native.ByteStringRef* allocator, sbyte* _Ptr, sbyte* _Val) {
        if ((Native.ho*)_Ptr != null) {
            *_Ptr = *_Val;
        }
    }
    internal static unsafe sbyte* Identity(sbyte* _Arg) {
        return _Arg;
    }
    internal static unsafe void StoreByte(crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* _Val) {
        if ((Native.ho*)_Ptr != null) {
            *_Ptr = *_Val;
        }
    }
    internal static unsafe void StoreByte(int unused, crypto.ByteAllocator* _Al, sbyte* _Ptr, sbyte* _Val) {
        if ((Native.ho*)_Ptr != null) {
            *_Ptr = *_Val;
        }
    }
    internal static unsafe void StoreByte(Native.ho* allocator, sbyte* _Ptr, sbyte* _Val) {
        if (_Ptr != null) {
            *_Ptr = *_Val;
        }
    }
    /// <summary>
    /// Uses the same rounding as ComputePrivateKeySize, taking the block size through aicn instead
    /// of ahzw. For block size 128 and requiredSize 100, the result is (0 + 1) * 128 = 128.
    /// </summary>
    internal static unsafe ulong ComputePublicKeySize(crypto.win.CRsaPublicKeyContext* self, int requiredSize) {
        int blockSize = (int)Module1.aiyp(*(long*)Module1.aicn(self));
        return (ulong)((requiredSize / blockSize + 1) * blockSize);
    }
    /// <summary>
    /// Returns the static debug-log flag as it currently stands, marshaled as a one-byte bool.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsDebugLogEnabled() {
        return Module1.g_bDebugLogEnabled;
    }
    /// <summary>
    /// Copies in the direction opposite to most assignments: self's first word is written into
    /// target, and target is returned. The other AssignFrom overloads taking a separate target
    /// behave the same way.
    /// </summary>
    internal static unsafe Native.SmallBlockI* AssignFrom(Native.awm* self, Native.SmallBlockI* target) {
        *(long*)target = *(long*)self;
        return target;
    }
    /// <summary>
    /// Like the ValuesEqual for Native.bh, this returns true when the two first words differ and
    /// false when they match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ValuesEqual(Native.avm* self, Native.avm* _Right) {
        return ((*(long*)self == *(long*)_Right ? (byte)1 : (byte)0) == 0);
    }
    /// <summary>
    /// Runs aifj on the cursor viewed as bcc and returns that same address. The cast assumes bce
    /// starts with a bcc layout.
    /// </summary>
    internal static unsafe boost.bcc* ResetCursor(boost.iterators.detail.bce* self) {
        Module1.aifj((boost.bcc*)self);
        return (boost.bcc*)self;
    }
    internal static unsafe Native.axo* AssignFrom(Native.awm* self, Native.axo* target) {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe boost.bcc* AsCursor(boost.iterators.detail.bce* self) {
        return (boost.bcc*)self;
    }
    internal static unsafe boost.bcc* AsCursor2(boost.iterators.detail.bce* self) {
        return (boost.bcc*)self;
    }
    internal static unsafe Native.PathString* Identity(Native.PathString* x) {
        return x;
    }
    internal static unsafe void NoOp(boost.bca* self) {
    }
    /// <summary>
    /// Returns the negation of aify. When aify reports a match this gives false, and any other
    /// result gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualCursor(boost.iterators.bcn* lhs, boost.iterators.bcn* rhs) {
        return ((Module1.aify((boost.bcc*)lhs, (boost.bcc*)rhs) ? (byte)0 : (byte)1) != 0);
    }
    /// <summary>
    /// Passes the arguments to ahkq in reverse order, path string first, and returns true only when
    /// ahkq returns 0.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool MatchesString(sbyte* _Left, Native.PathString* _Right) {
        return ((Module1.ahkq(_Right, _Left) == 0 ? (byte)1 : (byte)0) != 0);
    }
    internal static unsafe void ResetCursor(boost.bcc* f) {
        Module1.aifj(f);
    }
    internal static unsafe Native.PathString* Identity2(Native.PathString* v) {
        return v;
    }
    internal static unsafe Native.PathString* Identity(Native.PathString* v, int unused) {
        return v;
    }
    /// <summary>
    /// Stores the address v into self's first word, replacing any previous value, and returns self.
    /// </summary>
    internal static unsafe boost.detail.bcp* AssignPointer(boost.detail.bcp* self, Native.PathString* v) {
        *(long*)self = (long)v;
        return self;
    }
    internal static unsafe Native.PathString* GetPointer(boost.detail.bcp* self) {
        return (Native.PathString*)*(long*)self;
    }
    /// <summary>
    /// Wraps the C runtime isspace, turning any non-zero result into true. IsWhitespace2 below is
    /// identical.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsWhitespace(sbyte c) {
        int result;
        if (Module1.isspace((int)c) == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    /// <summary>
    /// Wraps the C runtime ispunct in the same way. IsPunctuation2 below is identical.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPunctuation(sbyte c) {
        int result;
        if (Module1.ispunct((int)c) == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsWhitespace2(sbyte c) {
        int result;
        if (Module1.isspace((int)c) == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsPunctuation2(sbyte c) {
        int result;
        if (Module1.ispunct((int)c) == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    /// <summary>
    /// The third argument is never read and only selects this overload. The result is aify's answer
    /// unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool EqualsByFlag(boost.bcc* f1, boost.bcc* f2, boost.mpl.bw unused) {
        return Module1.aify(f1, f2);
    }
    internal static unsafe void NoOp(Native.PathString* unused) {
    }
    internal static unsafe void NoOp(Native.PathString* unused, sbyte* unused2) {
    }
    /// <summary>
    /// Calls acpc with the target string first and the range after it, reversing the parameter
    /// order used here.
    /// </summary>
    internal static unsafe void AppendRange(Native.be b, Native.be e, Native.PathString* t) {
        Module1.acpc(t, b, e);
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bap* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, logging.receiver.COutputDebugStringLog* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bct* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bct* self) {
        return null;
    }
    /// <summary>
    /// Looks up the level through ahqg on self's first word and converts it with aiuk. It then
    /// passes that result and msg to aigs.
    /// </summary>
    internal static unsafe void LogMessage(logging.log_section_t* self, Native.PathString* msg) {
        logging.format.log_level_t* level = Module1.ahqg(*(long*)self);
        Module1.aigs(self, Module1.aiuk(level), msg);
    }
    /// <summary>
    /// Calls aigs like LogMessage but passes a fixed 0 instead of looking up the level.
    /// </summary>
    internal static unsafe void LogMessage2(logging.log_section_t* self, Native.PathString* msg) {
        Module1.aigs(self, 0, msg);
    }
    /// <summary>
    /// Resolves the level like LogMessage, but hands it to aigu instead of aigs.
    /// </summary>
    internal static unsafe void LogMessage3(logging.log_section_t* self, Native.PathString* msg) {
        logging.format.log_level_t* level = Module1.ahqg(*(long*)self);
        Module1.aigu(self, Module1.aiuk(level), msg);
    }
    internal static unsafe void LogMessageWithLevel(logging.log_section_t* self, Native.PathString* msg) {
        Module1.aiuk(Module1.ahqg(*(long*)self));
    }
    internal static unsafe void LogMessageWithTabs(logging.log_section_t* self, int i_tabs_shift, Native.PathString* msg) {
    }
    /// <summary>
    /// Returns ahqg's level pointer for self's first word. This is the same lookup the LogMessage
    /// methods use.
    /// </summary>
    internal static unsafe logging.format.log_level_t* GetLogLevel(logging.log_section_t* self) {
        return Module1.ahqg(*(long*)self);
    }
    /// <summary>
    /// Asks ahqr about self's first word and returns its answer unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLogEnabled(logging.log_section_t* self) {
        return Module1.ahqr(*(long*)self);
    }
    internal static unsafe void SwapLogs(logging.log_t** _Left, logging.log_t** _Right) {
        logging.log_t* temp = (logging.log_t*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe logging.log_t** Identity(logging.log_t** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bar* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, logging.format.line_format_t* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bcv* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bcv* self) {
        return null;
    }
    /// <summary>
    /// Ignores null. Otherwise it runs DeleteLineFormat and then deletes the storage.
    /// ReleaseLineFormat below makes the delete depend on bit 0 of flags.
    /// </summary>
    internal static unsafe void DestroyLineFormat(logging.format.line_format_t* x) {
        if (x != null) {
            Module1.DeleteLineFormat(x);
            delete((void*)x);
        }
    }
    internal static unsafe void* ReleaseLineFormat(logging.format.line_format_t* self, uint flags) {
        Module1.DeleteLineFormat(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Reinterprets the error bag's address as Native.atm without any conversion.
    /// </summary>
    internal static unsafe Native.atm* AsErrorBag(exc.error_info_bag_t* self) {
        return (Native.atm*)self;
    }
    internal static unsafe Native.atj* AssignFrom(Native.atn* self, Native.atj* target) {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe exc.exc_base_t* GetExceptionBase(boost.jk* self) {
        return (exc.exc_base_t*)*(long*)self;
    }
    /// <summary>
    /// Returns the address 32 bytes past the pointer held in self's first word. For example, a
    /// stored 0x1000 gives 0x1020. The result is not checked for null.
    /// </summary>
    internal static unsafe Native.auo* GetNodeSlot(Native.atj* self) {
        return (Native.auo*)(*(long*)self + 32L);
    }
    internal static unsafe Native.aug* ReturnSecond(Native.aug* first, Native.aug* second) {
        return second;
    }
    internal static unsafe Native.bcw* Identity(Native.bcw* self) {
        return self;
    }
    internal static unsafe Native.atx* ReturnSecond(Native.atx* first, Native.atx* second) {
        return second;
    }
    internal static unsafe Native.auo* Identity(Native.auo* _Val) {
        return _Val;
    }
    internal static unsafe Native.auf* ReturnSecond(Native.atn* first, Native.auf* second) {
        return second;
    }
    /// <summary>
    /// Returns self and ignores the second argument. The other ReturnFirst overloads do the same,
    /// and the ReturnSecond overloads return their second argument instead.
    /// </summary>
    internal static unsafe Native.aug* ReturnFirst(Native.aug* self, Native.aun* _Right) {
        return self;
    }
    internal static unsafe Native.aun* ReturnFirst(Native.aun* self, Native.aun* _Al) {
        return self;
    }
    internal static unsafe Native.atx* ReturnFirst(Native.atx* self, Native.aum* _Right) {
        return self;
    }
    internal static unsafe Native.aum* ReturnFirst(Native.aum* self, Native.aum* _Al) {
        return self;
    }
    internal static unsafe Native.aun* ReturnSecond(Native.aun* first, Native.aun* second) {
        return second;
    }
    /// <summary>
    /// Calls afxd with 0 and a null atm and returns its result.
    /// </summary>
    internal static unsafe Native.aui* GetEndNode(Native.LongBlockQ* self) {
        return Module1.afxd(self, 0, (Native.atm*)null);
    }
    internal static unsafe Native.aum* ReturnSecond(Native.aum* first, Native.aum* second) {
        return second;
    }
    internal static unsafe Native.awr* ReturnFirst(Native.awr* self, Native.aun* unused) {
        return self;
    }
    /// <summary>
    /// Stores the given address into self's first word and returns self. AssignPointer2 and the bcz
    /// overload behave the same way.
    /// </summary>
    internal static unsafe Native.bcy* AssignPointer(Native.bcy* self, Native.PathString* value) {
        *(long*)self = (long)value;
        return self;
    }
    internal static unsafe Native.bcw* ReturnFirst(Native.bcw* self, Native.aum* unused) {
        return self;
    }
    internal static unsafe Native.auo* Identity2(Native.auo* _Val) {
        return _Val;
    }
    internal static unsafe Native.atl* AssignFrom(Native.ati* self, Native.atl* target) {
        *(long*)target = *(long*)self;
        return target;
    }
    internal static unsafe Native.bcy* AssignPointer2(Native.bcy* self, Native.PathString* _This_arg) {
        *(long*)self = (long)_This_arg;
        return self;
    }
    internal static unsafe Native.bcy* Identity(Native.bcy* _Arg) {
        return _Arg;
    }
    internal static unsafe Native.bidirectional_iterator_tag* ReturnFirst(Native.bidirectional_iterator_tag* self, Native.ati* unused) {
        return self;
    }
    internal static unsafe Native.bcz* AssignPointer(Native.bcz* self, Native.PathString* _Arg) {
        *(long*)self = (long)_Arg;
        return self;
    }
    /// <summary>
    /// This overload copies from _Right into self, the opposite direction to the AssignFrom
    /// overloads that take a target.
    /// </summary>
    internal static unsafe Native.bcy* AssignFrom(Native.bcy* self, Native.bcy* _Right) {
        *(long*)self = *(long*)_Right;
        return self;
    }
    /// <summary>
    /// Reinterprets the same address as a PairBase, so bcy must begin with that layout.
    /// </summary>
    internal static unsafe Native.PairBase* AsMapNode(Native.bcy* self) {
        return (Native.PairBase*)self;
    }
    internal static unsafe Native.bcy* Identity2(Native.bcy* _Arg) {
        return _Arg;
    }
    internal static unsafe Native.PathString* GetPointer(Native.bcy* _Tuple) {
        return (Native.PathString*)*(long*)_Tuple;
    }
    /// <summary>
    /// Returns GetCurrentThreadIdValue's result as it is.
    /// </summary>
    internal static int GetWorkerCount() {
        return Module1.GetCurrentThreadIdValue();
    }
    /// <summary>
    /// Hands the procedure pointer to ailb and returns nothing.
    /// </summary>
    internal static unsafe void RunThreadProc(synch.thread_t.thread_exec_proc_t* proc) {
        Module1.ailb(proc);
    }
    /// <summary>
    /// Forwards the name to SetThreadNameIfNeeded.
    /// </summary>
    internal static unsafe void SetThreadName(sbyte* threadName) {
        Module1.SetThreadNameIfNeeded(threadName);
    }
    internal static unsafe synch.CThreadContext* GetThreadContext(boost.OpaqueBlock19* self) {
        return (synch.CThreadContext*)*(long*)self;
    }
    internal static unsafe win.win_manual_reset_event_t* GetManualResetEvent(boost.bde* self) {
        return (win.win_manual_reset_event_t*)*(long*)self;
    }
    internal static unsafe int* GetIntPointer(boost.bdd* self) {
        return (int*)*(long*)self;
    }
    /// <summary>
    /// True when the held int pointer is non-zero. GetIntPointer returns that same word.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasValue(boost.bdd* self) {
        int result;
        if (*(long*)self == 0) {
            result = 0;
        }
        else {
            result = 1;
        }
        return ((byte)result != 0);
    }
    internal static unsafe boost.thread* GetThread(boost.bdf* self) {
        return (boost.thread*)*(long*)self;
    }
    internal static unsafe boost.thread* GetThread2(boost.bdf* self) {
        return (boost.thread*)*(long*)self;
    }
    /// <summary>
    /// Exchanges the two thread pointers without touching the thread objects.
    /// </summary>
    internal static unsafe void SwapThreads(boost.thread** _Left, boost.thread** _Right) {
        boost.thread* temp = (boost.thread*)*(long*)_Left;
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)temp;
    }
    internal static unsafe synch.thread_t.thread_exec_proc_t* Identity(synch.thread_t.thread_exec_proc_t* t) {
        return t;
    }
    internal static unsafe boost.thread** Identity(boost.thread** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bdd* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, int* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bde* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, win.win_manual_reset_event_t* unused) {
        return self;
    }
    internal static unsafe synch.thread_t.thread_exec_proc_t* Identity2(synch.thread_t.thread_exec_proc_t* t) {
        return t;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bdf* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.thread* unused) {
        return self;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdi* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdi* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdj* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdj* self) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdk* self, type_info* unused) {
        return null;
    }
    internal static unsafe void* GetNullPointer(boost.detail.bdk* self) {
        return null;
    }
    /// <summary>
    /// Deletes the storage directly, with no teardown step and no null check of its own.
    /// </summary>
    internal static unsafe void DeleteInt(int* x) {
        delete((void*)x);
    }
    /// <summary>
    /// Ignores null. Otherwise it runs DestroyEvent on the object viewed as win_event_t and then
    /// deletes it, so the manual-reset event must begin with a win_event_t layout.
    /// </summary>
    internal static unsafe void DestroyManualResetEvent(win.win_manual_reset_event_t* x) {
        if (x != null) {
            Module1.DestroyEvent((win.win_event_t*)x);
            delete((void*)x);
        }
    }
    internal static unsafe void DestroyThread(boost.thread* x) {
        if (x != null) {
            Module1.aucx(x);
            delete((void*)x);
        }
    }
    internal static unsafe void* ReleaseManualResetEvent(win.win_manual_reset_event_t* self, uint flags) {
        Module1.DestroyEvent((win.win_event_t*)self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Runs DestroyEvent on the object but never deletes its storage.
    /// </summary>
    internal static unsafe void ResetManualResetEvent(win.win_manual_reset_event_t* self) {
        Module1.DestroyEvent((win.win_event_t*)self);
    }
    /// <summary>
    /// Always runs aucx. It deletes the storage only when bit 0 of flags is set and returns the
    /// original pointer.
    /// </summary>
    internal static unsafe void* ReleaseThread(boost.thread* self, uint flags) {
        Module1.aucx(self);
        if ((flags & 1) != 0) {
            delete((void*)self);
        }
        return (void*)self;
    }
    /// <summary>
    /// Releases the block with HeapFree on the process heap with no flags, so the memory must have
    /// been allocated from that heap.
    /// </summary>
    internal static unsafe void FreeHeapMemory(void* heap_memory) {
        Module1.HeapFree(Module1.GetProcessHeap(), 0u, heap_memory);
    }
    /// <summary>
    /// Reads the handle from self's first word and calls ainz only when it is non-zero, so an empty
    /// holder is skipped. The stored word is not cleared afterwards.
    /// </summary>
    internal static unsafe void ReleaseAllocation(boost.tp* self) {
        ulong handle = (ulong)*(long*)self;
        if (handle != 0) {
            Module1.ainz(handle);
        }
    }
    /// <summary>
    /// Reads the writer's first word as a TreeContainer pointer, with no null check.
    /// </summary>
    internal static unsafe cnt.TreeContainer* GetBufferHandle(cnt.CBufWriter* self) {
        return (cnt.TreeContainer*)*(long*)self;
    }
    /// <summary>
    /// Copies other into self through actp, both viewed as StringBuffer, and returns self so
    /// assignments can chain.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe cnt.TreeContainer* CopyAssign(cnt.TreeContainer* self, cnt.TreeContainer* other) {
        Module1.actp((Native.StringBuffer*)self, (Native.StringBuffer*)other);
        return self;
    }
    /// <summary>
    /// Passes the container, viewed as a StringBuffer, to aipb.
    /// </summary>
    internal static unsafe void ClearBuffer(cnt.TreeContainer* self) {
        Module1.aipb((Native.StringBuffer*)self);
    }
    /// <summary>
    /// Reads the holder's first word as a CBufWriter pointer.
    /// </summary>
    internal static unsafe cnt.CBufWriter* GetBufWriter(boost.bdl* self) {
        return (cnt.CBufWriter*)*(long*)self;
    }
    /// <summary>
    /// Returns self unchanged. This overload and the next differ only in the type of their unused
    /// second argument.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, boost.bdl* unused) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAny(boost.detail.sp_any_pointer* self, cnt.CBufWriter* unused) {
        return self;
    }
}
