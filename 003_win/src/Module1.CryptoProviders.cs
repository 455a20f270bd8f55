/*
 * Pointer-level helpers that reinterpret a struct's first machine word as a pointer, handle or
 * enum, then read it, overwrite it or hand it back, alongside stubs that return fixed constants,
 * null or their own argument. The CryptoAPI helpers keep a provider or key handle in the first 8
 * bytes of their struct. They release it through CryptReleaseContext or CryptDestroyKey and then
 * zero the slot, so a later teardown on the same object sees 0 and skips the release. The
 * allocation helpers take an element count and return null for zero; when @new yields nothing they
 * call atzf and return null, and the matching deallocation helpers pass the pointer to @delete and
 * ignore the count. The filesystem helpers forward to routines with a trailing null argument.
 * Several iterator helpers step raw element pointers in 32-byte strides.
 */
using System.Linq;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Ignores the requested type_info and returns null, so a type query through this bdm object
    /// never yields an address.
    /// </summary>
    internal static unsafe void* NullTypeInfoForBdm(boost.detail.bdm* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBdm(boost.detail.bdm* self) {
        return null;
    }
    /// <summary>
    /// Reads the first pointer-sized field of the baq object as a log_filter_t pointer and returns
    /// it as stored, null included.
    /// </summary>
    internal static unsafe logging.log_filter_t* ReadLogFilterPointer(boost.baq* self) {
        return *(logging.log_filter_t**)self;
    }
    /// <summary>
    /// Ignores the exception argument and returns self unchanged, so the caller can keep chaining
    /// on the same sp_any_pointer.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughAnyPointer(boost.detail.sp_any_pointer* self, exc.win_sys_exc_t* arg) {
        return self;
    }
    internal static unsafe void* NullTypeInfoForBdo(boost.detail.bdo* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBdo(boost.detail.bdo* self) {
        return null;
    }
    /// <summary>
    /// Returns whatever auaw returns; nothing is cached here, so each call goes through auaw again.
    /// </summary>
    internal static unsafe boost.system.error_category* GetSystemErrorCategory2() {
        return auaw();
    }
    /// <summary>
    /// Accepts characters that isalnum reports as alphanumeric plus '+' and '/': 'A', '7' and '+'
    /// give true, while '=', space and line breaks give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAlnumOrPlusSlash(byte c) {
        return (isalnum(c) != 0) || (c == '+') || (c == '/');
    }
    /// <summary>
    /// True only for carriage return 0x0D and line feed 0x0A; space, tab and every other byte give
    /// false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLineBreakChar(byte c) {
        return ((c == 0x0d) || (c == 0x0a));
    }
    /// <summary>
    /// Takes a character range and does nothing with it; neither pointer is read.
    /// </summary>
    internal static unsafe void NoOpKcRangeInit(Native.StringBuffer* self, sbyte* first, sbyte* last) {
    }
    internal static unsafe void NoOpHaRangeInit(Native.ha* self, sbyte* first, sbyte* last) {
    }
    /// <summary>
    /// Stores the container pointer in the iterator's first pointer-sized slot and returns the
    /// iterator for chaining. The container is not copied and not owned.
    /// </summary>
    internal static unsafe Native.ap* SetIteratorContainerJp(Native.ap* self, Native.PathString* _Cont) {
        *(Native.PathString**)self = _Cont;
        return self;
    }
    internal static unsafe Native.bdp* SetIteratorContainerKc(Native.bdp* self, Native.StringBuffer* _Cont) {
        *(Native.StringBuffer**)self = _Cont;
        return self;
    }
    internal static unsafe Native.bdq* SetIteratorContainerKb(Native.bdq* self, cnt.TreeContainer* _Cont) {
        *(cnt.TreeContainer**)self = _Cont;
        return self;
    }
    internal static unsafe Native.bdr* SetIteratorContainerGy(Native.bdr* self, cnt.NativeString* _Cont) {
        *(cnt.NativeString**)self = _Cont;
        return self;
    }
    internal static unsafe void ConstructCharWithRollback(Native.IteratorTarget* self, sbyte* _Ptr, sbyte* value) {
        sbyte* original = _Ptr;
        bool done = false;
        try {
            if (_Ptr == null) {
                done = true;
                return ;
            }
            *_Ptr = *value;
            done = true;
            return ;
        }
        finally {
            if (!done) {
                // original and _Ptr hold the same address here, because _Ptr is never reassigned
                // after entry.
                @delete(original, _Ptr);
            }
        }
    }
    /// <summary>
    /// Same single-character copy as the rollback variant without the cleanup path; a null target
    /// is skipped silently.
    /// </summary>
    internal static unsafe void AssignCharIfNotNull(Native.IteratorTarget* self, sbyte* _Ptr, sbyte* value) {
        if (_Ptr != null) {
            *_Ptr = *value;
        }
    }
    /// <summary>
    /// Overwrites the first slot with the container pointer and returns self. The previous value is
    /// discarded without any release.
    /// </summary>
    internal static unsafe Native.bdp* ResetIteratorContainerKc(Native.bdp* self, Native.StringBuffer* _Cont) {
        *(Native.StringBuffer**)self = _Cont;
        return self;
    }
    internal static unsafe Native.bdq* ResetIteratorContainerKb(Native.bdq* self, cnt.TreeContainer* _Cont) {
        *(cnt.TreeContainer**)self = _Cont;
        return self;
    }
    internal static unsafe Native.bdr* ResetIteratorContainerGy(Native.bdr* self, cnt.NativeString* _Cont) {
        *(cnt.NativeString**)self = _Cont;
        return self;
    }
    internal static unsafe void ConstructHoCharWithRollback(Native.ho* _Al, sbyte* _Ptr, sbyte* value) {
        sbyte* original = _Ptr;
        bool done = false;
        try {
            if (_Ptr == null) {
                done = true;
                return ;
            }
            *_Ptr = *value;
            done = true;
            return ;
        }
        finally {
            if (!done) {
                @delete(original, _Ptr);
            }
        }
    }
    /// <summary>
    /// Copies *value into *_Ptr only when _Ptr is non-null; the allocator argument is unused.
    /// </summary>
    internal static unsafe void AssignHoCharIfNotNull(Native.ho* _Al, sbyte* _Ptr, sbyte* value) {
        if (_Ptr != null) {
            *_Ptr = *value;
        }
    }
    /// <summary>
    /// Identity: returns the pointer it was given, with no copy and no null check.
    /// </summary>
    internal static unsafe Native.StringBuffer* ReturnKcPointer(Native.StringBuffer* _Val) {
        return _Val;
    }
    internal static unsafe cnt.TreeContainer* ReturnKbPointer(cnt.TreeContainer* _Val) {
        return _Val;
    }
    internal static unsafe cnt.NativeString* ReturnGyPointer(cnt.NativeString* _Val) {
        return _Val;
    }
    /// <summary>
    /// Only the result's type carries meaning: both arguments are ignored and a default-initialised
    /// tag is returned.
    /// </summary>
    internal static unsafe Native._Nonscalar_ptr_iterator_tag MakeNonscalarTagAp(sbyte** first, Native.ap* iterator) {
        Native._Nonscalar_ptr_iterator_tag _Scalar = default(Native._Nonscalar_ptr_iterator_tag);
        return _Scalar;
    }
    internal static unsafe Native._Nonscalar_ptr_iterator_tag MakeNonscalarTagBdp(sbyte** first, Native.bdp* iterator) {
        Native._Nonscalar_ptr_iterator_tag _Scalar = default(Native._Nonscalar_ptr_iterator_tag);
        return _Scalar;
    }
    internal static unsafe Native._Nonscalar_ptr_iterator_tag MakeNonscalarTagBdq(sbyte** first, Native.bdq* iterator) {
        Native._Nonscalar_ptr_iterator_tag _Scalar = default(Native._Nonscalar_ptr_iterator_tag);
        return _Scalar;
    }
    internal static unsafe Native._Nonscalar_ptr_iterator_tag MakeNonscalarTagBdr(sbyte** first, Native.bdr* iterator) {
        Native._Nonscalar_ptr_iterator_tag _Scalar = default(Native._Nonscalar_ptr_iterator_tag);
        return _Scalar;
    }
    /// <summary>
    /// Reads the first 8 bytes of the bdp object as a long and passes it to aisb with the character
    /// pointer, then returns self. InitBdqFromChar makes the same call, while InitBdrFromChar uses
    /// aisd.
    /// </summary>
    internal static unsafe Native.bdp* InitBdpFromChar(Native.bdp* self, sbyte* _Val) {
        aisb(*(long*)self, _Val);
        return self;
    }
    internal static unsafe Native.bdp* ReturnBdpSelf(Native.bdp* self) {
        return self;
    }
    internal static unsafe Native.bdp* ReturnBdpThis(Native.bdp* self) {
        return self;
    }
    internal static unsafe Native.bdq* InitBdqFromChar(Native.bdq* self, sbyte* _Val) {
        aisb(*(long*)self, _Val);
        return self;
    }
    internal static unsafe Native.bdq* ReturnBdqSelf(Native.bdq* self) {
        return self;
    }
    internal static unsafe Native.bdq* ReturnBdqThis(Native.bdq* self) {
        return self;
    }
    internal static unsafe Native.bdr* InitBdrFromChar(Native.bdr* self, sbyte* _Val) {
        aisd(*(long*)self, _Val);
        return self;
    }
    internal static unsafe Native.bdr* ReturnBdrSelf(Native.bdr* self) {
        return self;
    }
    internal static unsafe Native.bdr* ReturnBdrThis(Native.bdr* self) {
        return self;
    }
    internal static unsafe Native.ap* ReturnApSelf(Native.ap* self) {
        return self;
    }
    /// <summary>
    /// Unlike the bdp, bdq and bdr variants, the character itself is dereferenced and passed by
    /// value to ahln, so _Val must be non-null.
    /// </summary>
    internal static unsafe Native.ap* InitApFromChar(Native.ap* self, sbyte* _Val) {
        ahln(*(long*)self, *_Val);
        return self;
    }
    internal static unsafe Native.ap* ReturnApThis(Native.ap* self) {
        return self;
    }
    /// <summary>
    /// Same store as SetIteratorContainerJp: the PathString pointer goes into the first slot and
    /// self is returned.
    /// </summary>
    internal static unsafe Native.ap* SetApContainerJp(Native.ap* self, Native.PathString* _Cont) {
        *(Native.PathString**)self = _Cont;
        return self;
    }
    internal static unsafe logging.format.log_level_t* ReturnLogLevelPointer(logging.format.log_level_t* self) {
        return self;
    }
    internal static unsafe void NoOpLogLevel(logging.format.log_level_t* self) {
    }
    /// <summary>
    /// Always returns null whatever the log level holds.
    /// </summary>
    internal static unsafe int* NullIntPointerLogLevel(logging.format.log_level_t* self) {
        return null;
    }
    /// <summary>
    /// Reads the policy's first 8 bytes as an unsigned value and returns it unchanged.
    /// </summary>
    internal static unsafe ulong GetLogSizePolicyValue(logging.receiver.CLogSizePolicy* self) {
        return *(ulong*)self;
    }
    internal static unsafe logging.receiver.factory_t* ReturnFactoryPointer(logging.receiver.factory_t* self) {
        return self;
    }
    internal static unsafe void NoOpFactory(logging.receiver.factory_t* self) {
    }
    /// <summary>
    /// Always 0, independent of the file object.
    /// </summary>
    internal static unsafe ulong ZeroStdoutLogFileSize(logging.receiver.stdout_log_file_t* self) {
        return 0;
    }
    /// <summary>
    /// Only the path reaches ajir; self is not used, so nothing in this factory object is read or
    /// written here.
    /// </summary>
    internal static unsafe void ApplyLogPathToFactory(logging.receiver.factory_t* self, Native.PathString* given_log_path) {
        ajir(given_log_path);
    }
    /// <summary>
    /// Copies only the first pointer-sized field from self into result and returns result. Any
    /// further bytes of result keep their previous contents.
    /// </summary>
    internal static unsafe Native.avm* CopyAwmToAvm(Native.awm* self, Native.avm* result) {
        *(void**)result = *(void**)self;
        return result;
    }
    /// <summary>
    /// Returns self unchanged; the stdout log file argument is ignored.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughStdoutLogFile(boost.detail.sp_any_pointer* self, logging.receiver.stdout_log_file_t* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBduArg(boost.detail.sp_any_pointer* self, boost.bdu* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughZipWriter(boost.detail.sp_any_pointer* self, util.zip_writer_t* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughWinLogFile(boost.detail.sp_any_pointer* self, win.win_log_file_t* arg) {
        return self;
    }
    /// <summary>
    /// Returns null for every type_info query, like the other NullTypeInfoFor helpers.
    /// </summary>
    internal static unsafe void* NullTypeInfoForBdv(boost.detail.bdv* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBdv(boost.detail.bdv* self) {
        return null;
    }
    internal static unsafe void* NullTypeInfoForBdw(boost.detail.bdw* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBdw(boost.detail.bdw* self) {
        return null;
    }
    internal static unsafe void* NullTypeInfoForBdx(boost.detail.bdx* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBdx(boost.detail.bdx* self) {
        return null;
    }
    internal static unsafe void DeleteZipWriter(util.zip_writer_t* x) {
        if (x != null) {
            akoj(x);
            @delete(x);
        }
    }
    /// <summary>
    /// akoj always runs, and the memory is freed only when bit 0 of flags is set: flags 1 or 3 free
    /// it, 0 or 2 keep it. self is returned either way, so after a free the caller holds an address
    /// it must not dereference.
    /// </summary>
    internal static unsafe void* ReleaseZipWriter(util.zip_writer_t* self, uint flags) {
        akoj(self);
        if ((flags & 1) != 0) {
            @delete(self);
        }
        return self;
    }
    /// <summary>
    /// Reinterprets the line format as a PathString and passes true and 0 to acqa. ReleaseBexHandle
    /// uses the same call.
    /// </summary>
    internal static unsafe void DeleteLineFormat(logging.format.line_format_t* self) {
        acqa((Native.PathString*)self, true, 0);
    }
    /// <summary>
    /// Returns true when the first pointer field is non-null and false when it is null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullBaqPointer(boost.baq* self) {
        return (*(void**)self != null);
    }
    /// <summary>
    /// Reads the first field of the 24-byte block as a tm pointer; the block itself is not
    /// inspected further.
    /// </summary>
    internal static unsafe tm* ReadTmPointer(boost.OpaqueBlock24* self) {
        return *(tm**)self;
    }
    /// <summary>
    /// True when the block's first pointer field is null; the first argument is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullBdyPointer(void* unused, boost.OpaqueBlock24* p) {
        return (*(void**)p == null);
    }
    internal static unsafe tm* ReadBdyTmPointer(boost.OpaqueBlock24* self) {
        return *(tm**)self;
    }
    /// <summary>
    /// Forwards to the C runtime _time64, which returns the current time in seconds since the Unix
    /// epoch and also writes it to *_Time when that pointer is non-null.
    /// </summary>
    internal static unsafe long GetTime64(long* _Time) {
        return _time64(_Time);
    }
    internal static unsafe io.CCoutMultiplexor* ReadCoutMultiplexor(boost.BoostHandleA* self) {
        return *(io.CCoutMultiplexor**)self;
    }
    internal static unsafe CCommonLibCtx* ReadCommonLibCtx(boost.BoostHandleE* self) {
        return *(CCommonLibCtx**)self;
    }
    /// <summary>
    /// Passes the constant 1 as the second argument to aiyv. WriteCryptKeyBuffer and
    /// GetCryptKeyFlagValue pass the same 1 to aiyw and aiyu.
    /// </summary>
    internal static unsafe void CopyCryptKeyBuffer(crypto.win.CCryptoKey* self, byte* lpBuffer) {
        aiyv(self, 1, lpBuffer);
    }
    internal static unsafe void WriteCryptKeyBuffer(crypto.win.CCryptoKey* self, byte* lpBuffer) {
        aiyw(self, 1, lpBuffer);
    }
    internal static unsafe uint GetCryptKeyFlagValue(crypto.win.CCryptoKey* self) {
        return aiyu(self, 1);
    }
    /// <summary>
    /// The key handle sits in the first 8 bytes of CCryptoKey, and 0 marks an empty key. On an
    /// already destroyed key the call only rewrites the zero.
    /// </summary>
    internal static unsafe void DestroyCryptKey(crypto.win.CCryptoKey* self) {
        ulong hKey = *(ulong*)self;
        if (hKey != 0) {
            CryptDestroyKey(hKey);
        }
        // make sure CryptDestroyKey is not called twice
        *(ulong*)self = 0;
    }
    /// <summary>
    /// Stores the algorithm enum as the object's first field and returns self. GetAlgInfo reads it
    /// back from the same offset.
    /// </summary>
    internal static unsafe crypto.CAlgInfo* SetAlgInfo(crypto.CAlgInfo* self, crypto.ECryptAlgs alg) {
        *(crypto.ECryptAlgs*)self = alg;
        return self;
    }
    internal static unsafe void NoOpAlgInfo(crypto.CAlgInfo* self) {
    }
    internal static unsafe crypto.ECryptAlgs GetAlgInfo(crypto.CAlgInfo* self) {
        return *(crypto.ECryptAlgs*)self;
    }
    /// <summary>
    /// 16 for AES_CBC and -1 for any other algorithm; GetAlgBlockSizeB computes the same result.
    /// </summary>
    internal static unsafe int GetAlgBlockSizeA(crypto.CAlgInfo* self) {
        return ((*(crypto.ECryptAlgs*)self == crypto.ECryptAlgs.AES_CBC) ? 16 : (-1));
    }
    internal static unsafe int GetAlgBlockSizeB(crypto.CAlgInfo* self) {
        return ((*(crypto.ECryptAlgs*)self == crypto.ECryptAlgs.AES_CBC) ? 16 : (-1));
    }
    /// <summary>
    /// Same selection as the block-size getters, but 32 is returned for AES_CBC.
    /// </summary>
    internal static unsafe int GetAlgBlockSize32(crypto.CAlgInfo* self) {
        return ((*(crypto.ECryptAlgs*)self == crypto.ECryptAlgs.AES_CBC) ? 32 : (-1));
    }
    /// <summary>
    /// For AES_CBC the block is 16. With padding a whole extra block is always added, so 20 gives
    /// 32 and 32 gives 48. Without padding the size is rounded down, so 20 gives 16 and 32 stays
    /// 32.
    /// </summary>
    internal static unsafe int PadToBlockSize(crypto.CAlgInfo* self, int requiredSize, [MarshalAs(UnmanagedType.U1)] bool padding) {
        int block = ((*(crypto.ECryptAlgs*)self == crypto.ECryptAlgs.AES_CBC) ? 16 : (-1));
        return padding ? (requiredSize / block + 1) * block : (requiredSize / block * block);
    }
    /// <summary>
    /// Zeroes the handle slot without calling CryptReleaseContext, which suits fresh storage. On a
    /// live provider the old handle would no longer be reachable through this object.
    /// </summary>
    internal static unsafe crypto.win.CProvider* ClearCryptProvider(crypto.win.CProvider* self) {
        *(ulong*)self = 0;
        return self;
    }
    /// <summary>
    /// Releases the provider with flags 0 only when the slot holds a non-zero handle.
    /// ReleaseCryptProviderHandle has the same body.
    /// </summary>
    internal static unsafe void ReleaseCryptProvider(crypto.win.CProvider* self) {
        ulong hProv = *(ulong*)self;
        if (hProv != 0) {
            CryptReleaseContext(hProv, 0);
        }
        // make sure CryptReleaseContext is not called twice
        *(ulong*)self = 0;
    }
    internal static unsafe void ReleaseCryptProviderHandle(crypto.win.CProvider* self) {
        ulong hProv = *(ulong*)self;
        if (hProv != 0) {
            CryptReleaseContext(hProv, 0);
        }
        // make sure CryptReleaseContext is not called twice
        *(ulong*)self = 0;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBbb(boost.detail.sp_any_pointer* self, boost.bbb* arg) {
        return self;
    }
    /// <summary>
    /// Returns self unchanged; the provider argument is neither read nor released.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* PassThroughCryptProvider(boost.detail.sp_any_pointer* self, crypto.win.CProvider* arg) {
        return self;
    }
    internal static unsafe void* NullTypeInfoForBei(boost.detail.bei* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBei(boost.detail.bei* self) {
        return null;
    }
    internal static unsafe void DeleteCryptProvider(crypto.win.CProvider* x) {
        if (x != null) {
            {
                ulong hProv = *(ulong*)x;
                if (hProv != 0) {
                    CryptReleaseContext(hProv, 0);
                }
                // make sure CryptReleaseContext is not called twice
                *(ulong*)x = 0;
            }
            @delete(x);
        }
    }
    /// <summary>
    /// The handle is released in every case; bit 0 of flags then decides whether the memory is
    /// freed, as in ReleaseZipWriter. The returned self is dangling after a free.
    /// </summary>
    internal static unsafe void* ReleaseCryptProviderAndFree(crypto.win.CProvider* self, uint flags) {
        {
            ulong hProv = *(ulong*)self;
            if (hProv != 0) {
                CryptReleaseContext(hProv, 0);
            }
            // make sure CryptReleaseContext is not called twice
            *(ulong*)self = 0;
        }
        if ((flags & 1) != 0) {
            @delete(self);
        }
        return self;
    }
    /// <summary>
    /// Always reports 8, independent of the adapter's contents.
    /// </summary>
    internal static unsafe uint GetPlainBlobSize(crypto.win.CPlainTextBlobAdapter* self) {
        return 8;
    }
    /// <summary>
    /// Calls ajar on the adapter, treats the returned address as a pointer to a byte pointer, and
    /// returns the pointer stored there.
    /// </summary>
    internal static unsafe byte* GetPlainBlobData(crypto.win.CPlainTextBlobAdapter* self) {
        return *(byte**)ajar(self);
    }
    /// <summary>
    /// Reads the bej object's first field as a plain key blob pointer. ReadPlainKeyBlobPointer does
    /// the same.
    /// </summary>
    internal static unsafe crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob* ReadPlainKeyBlob(boost.bej* self) {
        return *(crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob**)self;
    }
    internal static unsafe crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob* ReadPlainKeyBlobPointer(boost.bej* self) {
        return *(crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob**)self;
    }
    /// <summary>
    /// Exchanges the two stored pointers through a temporary; neither blob is copied or freed.
    /// </summary>
    internal static unsafe void SwapPlainKeyBlob(crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob** _Left, crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob** _Right) {
        crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob* _Tmp = (*_Left);
        (*_Left) = (*_Right);
        (*_Right) = _Tmp;
    }
    internal static unsafe crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob** ReturnPlainKeyBlobPointerRef(crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob** _Arg) {
        return _Arg;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBej(boost.detail.sp_any_pointer* self, boost.bej* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughPlainKeyBlob(boost.detail.sp_any_pointer* self, crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob* arg) {
        return self;
    }
    internal static unsafe void* NullTypeInfoForBek(boost.detail.bek* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBek(boost.detail.bek* self) {
        return null;
    }
    internal static unsafe void DeletePlainKeyBlob(crypto.win.CPlainTextBlobAdapter.SPlainKeyBlob* x) {
        @delete(x);
    }
    internal static unsafe crypto.win.CWinModule* ReturnWinModule(crypto.win.CWinModule* self) {
        return self;
    }
    /// <summary>
    /// Reads the first field of the bbq object as an IHashInfo pointer. ReadHashInfoPointer repeats
    /// this.
    /// </summary>
    internal static unsafe crypto.win.IHashInfo* ReadHashInfo(boost.bbq* self) {
        return *(crypto.win.IHashInfo**)self;
    }
    /// <summary>
    /// Overwrites the stored char pointer and returns the same object; SetHkPointer is identical.
    /// </summary>
    internal static unsafe Native.CharPointerSource* SetHkIterator(Native.CharPointerSource* _Iter, sbyte* _Right) {
        *(sbyte**)_Iter = _Right;
        return _Iter;
    }
    internal static unsafe Native.CharPointerSource* SetHkPointer(Native.CharPointerSource* self, sbyte* _Right) {
        *(sbyte**)self = _Right;
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBel(boost.detail.sp_any_pointer* self, crypto.win.bel* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBem(boost.detail.sp_any_pointer* self, crypto.win.bem* arg) {
        return self;
    }
    /// <summary>
    /// Every sbyte lies between sbyte.MinValue and sbyte.MaxValue, so the check returns true for
    /// any pointed-to value. The first argument is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSByteInRange(sbyte* unused, sbyte* _Val) {
        return ((*_Val >= sbyte.MinValue) && (*_Val <= sbyte.MaxValue));
    }
    internal static unsafe void* NullTypeInfoForBen(boost.detail.ben* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBen(boost.detail.ben* self) {
        return null;
    }
    internal static unsafe void* NullTypeInfoForBeo(boost.detail.beo* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBeo(boost.detail.beo* self) {
        return null;
    }
    /// <summary>
    /// Delegates clearing to ajdh with the same pointer.
    /// </summary>
    internal static unsafe void ClearUzBuffer(Native.uz* self) {
        ajdh(self);
    }
    /// <summary>
    /// Adds _Pos bytes to the buffer start held in the first field, so position 4 is 4 bytes in.
    /// There is no bounds check: an index past the end yields an address outside the buffer.
    /// </summary>
    internal static unsafe byte* GetUzBufferAt(Native.uz* self, ulong _Pos) {
        return *(byte**)self + _Pos;
    }
    internal static unsafe Native.xp* ReturnXpSelf(Native.xp* self) {
        return self;
    }
    internal static unsafe void NoOpUzRange(Native.uz* self, byte* _First, byte* _Last) {
    }
    /// <summary>
    /// Returns result untouched; self is not read.
    /// </summary>
    internal static unsafe Native.xr* ReturnXrFromXq(Native.NativeBlock24Y* self, Native.xr* result) {
        return result;
    }
    internal static unsafe void DeallocXrBuffer(Native.xr* self, byte* _Ptr, ulong _Count) {
        @delete(_Ptr);
    }
    /// <summary>
    /// Reports ulong.MaxValue as the size ceiling.
    /// </summary>
    internal static unsafe ulong GetUzMaxSize(Native.uz* self) {
        return ulong.MaxValue;
    }
    internal static unsafe void DeallocXpBuffer(Native.xp* self, byte* _Ptr, ulong count) {
        @delete(_Ptr);
    }
    internal static unsafe Native.xr* ReturnXrSelf(Native.xr* self) {
        return self;
    }
    internal static unsafe byte* AllocXrBuffer(Native.xr* self, ulong _Count) {
        void* _Ptr = null;
        if (_Count != 0) {
            if (ulong.MaxValue >= _Count) {
                _Ptr = @new(_Count);
            }
            if (_Ptr == null) {
                atzf();
                return null;
            }
        }
        return ((byte*)_Ptr);
    }
    internal static unsafe byte* AllocXpBuffer(Native.xp* self, ulong _Count) {
        void* _Ptr = null;
        if (_Count != 0) {
            if (ulong.MaxValue >= _Count) {
                _Ptr = @new(_Count);
            }
            if (_Ptr == null) {
                atzf();
                return null;
            }
        }
        return ((byte*)_Ptr);
    }
    /// <summary>
    /// Same ulong.MaxValue ceiling as GetUzMaxSize; GetXpMaxSizeAlt and GetXpMaxSize match it.
    /// </summary>
    internal static unsafe ulong GetXrMaxSize(Native.xr* self) {
        return ulong.MaxValue;
    }
    internal static unsafe ulong GetXpMaxSizeAlt(Native.xp* _Al) {
        return ulong.MaxValue;
    }
    internal static unsafe ulong GetXpMaxSize(Native.xp* self) {
        return ulong.MaxValue;
    }
    internal static unsafe byte* ReturnBytePointer(byte* _Val) {
        return _Val;
    }
    internal static unsafe void NoOpByteRange(byte* _First, byte* _Last, Native.xr* _Al) {
    }
    /// <summary>
    /// Same allocation path as AllocXrBuffer without an allocator object; the hint argument is
    /// ignored.
    /// </summary>
    internal static unsafe byte* AllocByteBuffer(ulong _Count, byte* hint) {
        void* _Ptr = null;
        if (_Count != 0) {
            if (ulong.MaxValue >= _Count) {
                _Ptr = @new(_Count);
            }
            if (_Ptr == null) {
                atzf();
                return null;
            }
        }
        return ((byte*)_Ptr);
    }
    /// <summary>
    /// Returns a default scalar-pointer tag; both pointers are ignored.
    /// </summary>
    internal static unsafe Native._Scalar_ptr_iterator_tag MakeScalarPtrTag(byte* first, byte* last) {
        Native._Scalar_ptr_iterator_tag _Scalar = default(Native._Scalar_ptr_iterator_tag);
        return _Scalar;
    }
    internal static unsafe void NoOpByteRangeTagged(byte* _First, byte* _Last, Native.xr* _Al, Native._Scalar_ptr_iterator_tag tag) {
    }
    /// <summary>
    /// Always returns null regardless of the argument.
    /// </summary>
    internal static unsafe byte* ReturnNullBytePointer(byte* unused) {
        return null;
    }
    internal static unsafe crypto.win.IHashInfo* ReadHashInfoPointer(boost.bbq* self) {
        return *(crypto.win.IHashInfo**)self;
    }
    /// <summary>
    /// Swaps the two IHashInfo pointers through a temporary; neither object is touched.
    /// </summary>
    internal static unsafe void SwapHashInfoPointers(crypto.win.IHashInfo** _Left, crypto.win.IHashInfo** _Right) {
        crypto.win.IHashInfo* _Tmp = (*_Left);
        (*_Left) = (*_Right);
        (*_Right) = _Tmp;
    }
    internal static unsafe crypto.win.IHashInfo** ReturnHashInfoPointerRef(crypto.win.IHashInfo** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Each of bel, bbs and bem has a constant pair: the first getter returns 0x8003, 0x8004 or
    /// 0x800c, and the second returns 16, 20 or 32. Both values are independent of self.
    /// </summary>
    internal static unsafe uint GetBelFlagValue(crypto.win.bel* self) {
        return 0x8003;
    }
    internal static unsafe uint GetBelSizeValue(crypto.win.bel* self) {
        return 16;
    }
    internal static unsafe uint GetBbsFlagValue(crypto.win.bbs* self) {
        return 0x8004;
    }
    internal static unsafe uint GetBbsSizeValue(crypto.win.bbs* self) {
        return 20;
    }
    internal static unsafe uint GetBemFlagValue(crypto.win.bem* self) {
        return 0x800c;
    }
    internal static unsafe uint GetBemSizeValue(crypto.win.bem* self) {
        return 32;
    }
    /// <summary>
    /// Fixed constants 7 here and 6 below; neither depends on any state.
    /// </summary>
    internal static uint GetConstantSeven() {
        return 7;
    }
    internal static uint GetConstantSix() {
        return 6;
    }
    /// <summary>
    /// Reads the beq object's first field as an RsaBlobAdapter pointer.
    /// </summary>
    internal static unsafe crypto.win.CRsaBlobAdapter* ReadRsaBlobAdapter(boost.beq* self) {
        return *(crypto.win.CRsaBlobAdapter**)self;
    }
    internal static void NoOpVoid() {
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughBeq(boost.detail.sp_any_pointer* self, boost.beq* arg) {
        return self;
    }
    internal static unsafe boost.detail.sp_any_pointer* PassThroughRsaBlobAdapter(boost.detail.sp_any_pointer* self, crypto.win.CRsaBlobAdapter* arg) {
        return self;
    }
    internal static unsafe void* NullTypeInfoForBer(boost.detail.ber* self, type_info* typeInfo) {
        return null;
    }
    internal static unsafe void* NullPointerBer(boost.detail.ber* self) {
        return null;
    }
    /// <summary>
    /// Reinterprets the path at the same address as a GmValue; no conversion takes place.
    /// </summary>
    internal static unsafe Native.GmValue* CastPathToGm(boost.filesystem.path* self) {
        return (Native.GmValue*)self;
    }
    /// <summary>
    /// Hands the half-open range [from, from_end) and the destination to adnk together with the
    /// value returned by auax.
    /// </summary>
    internal static unsafe void ConvertPathRange(sbyte* from, sbyte* from_end, Native.GmValue* to) {
        adnk(from, from_end, to, auax());
    }
    internal static unsafe boost.filesystem.file_type GetFileTypeFromStatus(boost.filesystem.file_status* self) {
        return *(boost.filesystem.file_type*)self;
    }
    /// <summary>
    /// The option is fixed to fail_if_exists, so an existing target is not overwritten; the last
    /// argument passed to audn is null.
    /// </summary>
    internal static unsafe void CopyFileDefault(boost.filesystem.path* from, boost.filesystem.path* to) {
        audn(from, to, boost.filesystem.detail.copy_option.fail_if_exists, null);
    }
    /// <summary>
    /// Forwards to audm with a null trailing argument; IsRegularPathDefault does the same through
    /// audl.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ExistsPathDefault(boost.filesystem.path* p) {
        return audm(p, null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRegularPathDefault(boost.filesystem.path* p) {
        return audl(p, null);
    }
    /// <summary>
    /// Forwards both paths to audk with a null trailing argument.
    /// </summary>
    internal static unsafe void RenamePathDefault(boost.filesystem.path* old_p, boost.filesystem.path* new_p) {
        audk(old_p, new_p, null);
    }
    /// <summary>
    /// Returns by value the space_info that audj produces.
    /// </summary>
    internal static unsafe boost.filesystem.space_info GetSpaceInfo(boost.filesystem.path* p) {
        return audj(p, null);
    }
    /// <summary>
    /// Returns the entry's address reinterpreted as a path; no copy is made.
    /// </summary>
    internal static unsafe boost.filesystem.path* CastDirEntryToPath(boost.filesystem.directory_entry* self) {
        return (boost.filesystem.path*)self;
    }
    /// <summary>
    /// audh fills result from the entry, and the same result pointer is returned for chaining.
    /// </summary>
    internal static unsafe boost.filesystem.file_status* GetDirEntryStatus(boost.filesystem.directory_entry* self, boost.filesystem.file_status* result) {
        audh(self, result, null);
        return result;
    }
    /// <summary>
    /// Reinterprets the entry as a GmValue and calls acnm with true and 0, the same call
    /// ReleaseFileShortInfo makes.
    /// </summary>
    internal static unsafe void ReleaseDirEntry(boost.filesystem.directory_entry* self) {
        acnm((Native.GmValue*)self, true, 0);
    }
    /// <summary>
    /// Reads the iterator's first field as the current directory_entry pointer.
    /// </summary>
    internal static unsafe boost.filesystem.directory_entry* ReadDirIteratorEntry(boost.filesystem.directory_iterator* self) {
        return *(boost.filesystem.directory_entry**)self;
    }
    /// <summary>
    /// Steps the iterator through aude with a null trailing argument.
    /// </summary>
    internal static unsafe void AdvanceDirIterator(boost.filesystem.directory_iterator* self) {
        aude(self, null);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DirIteratorEquals(boost.filesystem.directory_iterator* self, boost.filesystem.directory_iterator* rhs) {
        return (*(void**)self == *(void**)rhs);
    }
    internal static unsafe void ReleaseFileShortInfo(util.file_short_info_t* self) {
        acnm((Native.GmValue*)self, true, 0);
    }
    internal static unsafe void ReleaseBexHandle(util.Block40* self) {
        acqa((Native.PathString*)self, true, 0);
    }
    /// <summary>
    /// Reinterprets the block as Block24F and passes it to ajmx. ReleasePosixXattrs and
    /// ReleaseStdBfb use the same ajmx call.
    /// </summary>
    internal static unsafe void ReleaseBeyHandle(util.Block32B* self) {
        ajmx((Native.Block24F*)self);
    }
    internal static unsafe void ReleasePosixXattrs(util.CPosixXattrs* self) {
        ajmx((Native.Block24F*)self);
    }
    /// <summary>
    /// Passes both objects as Block24F to ajlv and returns self for chaining.
    /// </summary>
    internal static unsafe util.CPosixXattrs* AssignPosixXattrs(util.CPosixXattrs* self, util.CPosixXattrs* other) {
        ajlv((Native.Block24F*)self, (Native.Block24F*)other);
        return self;
    }
    /// <summary>
    /// When ajjk rejects the path the result is false and fileInfo is left untouched. Only after
    /// ajjk succeeds does amjy fill fileInfo.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryLoadFileInfo(Native.PathString* path, util.CFileInfo* fileInfo) {
        if (!ajjk(path)) {
            return false;
        }
        amjy(fileInfo, path);
        return true;
    }
    /// <summary>
    /// Reads the vf object's first field as a directory_entry pointer; ReadDirEntryVf is identical.
    /// </summary>
    internal static unsafe boost.filesystem.directory_entry* ReadDirEntryFromVf(boost.iterators.detail.vf* self) {
        return *(boost.filesystem.directory_entry**)self;
    }
    internal static unsafe boost.filesystem.directory_entry* ReadDirEntryVf(boost.iterators.detail.vf* self) {
        return *(boost.filesystem.directory_entry**)self;
    }
    /// <summary>
    /// Advances the iterator at the start of vf through aude, then returns that same address as a
    /// directory_iterator.
    /// </summary>
    internal static unsafe boost.filesystem.directory_iterator* AdvanceDirIteratorVf(boost.iterators.detail.vf* self) {
        aude((boost.filesystem.directory_iterator*)self, null);
        return (boost.filesystem.directory_iterator*)self;
    }
    /// <summary>
    /// Reads the pk object's first field as the dir_itr_imp pointer.
    /// </summary>
    internal static unsafe boost.filesystem.detail.dir_itr_imp* ReadDirImplPointer(boost.pk* self) {
        return *(boost.filesystem.detail.dir_itr_imp**)self;
    }
    internal static unsafe void ReleaseStdBfb(Native.Block24F* self) {
        ajmx(self);
    }
    /// <summary>
    /// Returns the same address reinterpreted as a file-type value.
    /// </summary>
    internal static unsafe util.EFileType.FileTypeValue* CastBfcToFileType(util.Int8Block* self) {
        return (util.EFileType.FileTypeValue*)self;
    }
    /// <summary>
    /// Inserts one copy of _Val at _Where by passing count 1 to ajnc; result receives the position
    /// and is returned.
    /// </summary>
    internal static unsafe Native.avz* InsertIntoAvr(Native.avr* self, Native.avz* result, Native.awa _Where, Native.PathString* _Val) {
        ajnc(self, result, _Where, 1, _Val);
        return result;
    }
    /// <summary>
    /// Copies only the first pointer-sized field of avs into result.
    /// </summary>
    internal static unsafe Native.bfd* CopyStdBfd(Native.avs* self, Native.bfd* result) {
        *(void**)result = *(void**)self;
        return result;
    }
    /// <summary>
    /// Elements are 32 bytes wide, so position 3 lies 96 bytes past the start held in the first
    /// field. There is no bounds check.
    /// </summary>
    internal static unsafe Native.GmValue* GetAvsElementAt(Native.avs* self, ulong _Pos) {
        return (Native.GmValue*)(*(byte**)self + _Pos * 32);
    }
    /// <summary>
    /// Inserts a single _Val at _Where through ajne with count 1, mirroring InsertIntoAvr.
    /// </summary>
    internal static unsafe Native.bfd* InsertIntoAvsBfd(Native.avs* self, Native.bfd* result, Native.GmHolder _Where, Native.GmValue* _Val) {
        ajne(self, result, _Where, 1, _Val);
        return result;
    }
    internal static unsafe Native.GmValue* ReadBfdPointer(Native.bfd* self) {
        return *(Native.GmValue**)self;
    }
    /// <summary>
    /// Moves the stored pointer forward by one 32-byte element.
    /// </summary>
    internal static unsafe Native.bfd* IncrementBfd(Native.bfd* self) {
        *(byte**)self = *(byte**)self + 32;
        return self;
    }
    /// <summary>
    /// Arithmetic on a char pointer scales by 2 bytes, so position 5 is 10 bytes past the start.
    /// </summary>
    internal static unsafe char* GetAweCharAt(Native.StringContainer* self, ulong _Pos) {
        return *(char**)self + _Pos;
    }
    /// <summary>
    /// Frees the pointer held in the first field but does not clear the field, so the object still
    /// holds the freed address afterwards.
    /// </summary>
    internal static unsafe void DeleteBfePointer(Native.LongBlockAE* self) {
        @delete(*(void**)self);
    }
    internal static unsafe boost.filesystem.directory_iterator* CastVfToDirIterator(boost.iterators.detail.vf* self) {
        return (boost.filesystem.directory_iterator*)self;
    }
    internal static unsafe boost.filesystem.directory_iterator* CastVfToDirIteratorPtr(boost.iterators.detail.vf* self) {
        return (boost.filesystem.directory_iterator*)self;
    }
    internal static unsafe boost.filesystem.directory_entry* ReturnDirEntrySelf(boost.filesystem.directory_entry* x) {
        return x;
    }
    internal static unsafe void NoOpKdRange(Native.NativeBlock24R* self, Native.IteratorTarget* arg) {
    }
    internal static unsafe void NoOpBffCopy(Native.NativeBlock24AA* self, Native.bfg* arg) {
    }
    /// <summary>
    /// Returns result untouched; self is unused.
    /// </summary>
    internal static unsafe Native.bfg* ReturnBfgPointer(Native.NativeBlock24AA* self, Native.bfg* result) {
        return result;
    }
    /// <summary>
    /// Frees the buffer; _Count is ignored.
    /// </summary>
    internal static unsafe void DeallocPosixXattrBuffer(Native.bfg* self, util.SPosixXattr* _Ptr, ulong _Count) {
        @delete(_Ptr);
    }
    /// <summary>
    /// Copies only the first pointer-sized field into result.
    /// </summary>
    internal static unsafe Native.NativeBlob8N* CopyBewToBfj(Native.Record16Bytes07* self, Native.NativeBlob8N* result) {
        *(void**)result = *(void**)self;
        return result;
    }
    /// <summary>
    /// Stores only _Parg; the vector pointer is ignored.
    /// </summary>
    internal static unsafe Native.bfd* SetBfdFromGmContainer(Native.bfd* self, Native.GmValue* _Parg, Native._Container_base0* _Pvector) {
        *(Native.GmValue**)self = _Parg;
        return self;
    }
    internal static unsafe Native.NativeBlob8M* CopyBfaToBfl(Native.Record16Bytes06* self, Native.NativeBlob8M* result) {
        *(void**)result = *(void**)self;
        return result;
    }
    /// <summary>
    /// Delegates release of the container to ajnw.
    /// </summary>
    internal static unsafe void ReleaseBfaContainer(Native.Record16Bytes06* self) {
        ajnw(self);
    }
    internal static unsafe Native.bfm* ReturnBfmSelf(Native.bfm* self) {
        return self;
    }
    /// <summary>
    /// Frees the pointer held in the first field without clearing it.
    /// </summary>
    internal static unsafe void DeleteBfnPointer(Native.LongBlockX* self) {
        @delete(*(void**)self);
    }
    internal static unsafe Native.bfo* ReturnBfoFromBfn(Native.LongBlockX* self, Native.bfo* result) {
        return result;
    }
    /// <summary>
    /// 288230376151711743 is 2^58 - 1, the largest count whose product with 64 stays below 2^64.
    /// GetBfgMaxSize reports the same limit.
    /// </summary>
    internal static unsafe ulong GetMaxListSize(Native.Block24F* self) {
        return 288230376151711743;
    }
    /// <summary>
    /// Frees the buffer; count is ignored.
    /// </summary>
    internal static unsafe void DeallocBfpBuffer(Native.bfp* self, util.SPosixXattr* _Ptr, ulong count) {
        @delete(_Ptr);
    }
    internal static unsafe Native.bfg* ReturnBfgSelf(Native.bfg* self) {
        return self;
    }
    internal static unsafe util.SPosixXattr* AllocPosixXattrBuffer(Native.bfg* self, ulong _Count) {
        void* _Ptr = null;
        if (_Count != 0) {
            if (288230376151711743 >= _Count) {
                _Ptr = @new(_Count * 64);
            }
            if (_Ptr == null) {
                atzf();
                return null;
            }
        }
        return ((util.SPosixXattr*)_Ptr);
    }
    internal static unsafe void DeallocBfnNode(Native.LongBlockX* self, Native.NativeBlob320* _Pnode) {
        @delete(_Pnode);
    }
    internal static unsafe Native.bfo* ReturnBfoSelf(Native.bfo* self) {
        return self;
    }
    /// <summary>
    /// Stores only the node pointer; the list argument is ignored.
    /// </summary>
    internal static unsafe Native.NativeBlob8N* SetBfjNode(Native.NativeBlob8N* self, Native.NativeBlob64* _Pnode, Native.NativeBlob16G* _Plist) {
        *(Native.NativeBlob64**)self = _Pnode;
        return self;
    }
    internal static unsafe Native.NativeBlob8M* SetBflNode(Native.NativeBlob8M* self, Native.NativeBlob320* _Pnode, Native.NativeBlob16F* _Plist) {
        *(Native.NativeBlob320**)self = _Pnode;
        return self;
    }
    internal static unsafe Native.bfp* ReturnBfpSelf(Native.bfp* self) {
        return self;
    }
    /// <summary>
    /// Same 64-byte element arithmetic and limit as AllocPosixXattrBuffer, for the bfp allocator.
    /// </summary>
    internal static unsafe util.SPosixXattr* AllocBfpPosixBuffer(Native.bfp* self, ulong _Count) {
        void* _Ptr = null;
        if (_Count != 0) {
            if (288230376151711743 >= _Count) {
                _Ptr = @new(_Count * 64);
            }
            if (_Ptr == null) {
                atzf();
                return null;
            }
        }
        return ((util.SPosixXattr*)_Ptr);
    }
    internal static unsafe ulong GetBfgMaxSize(Native.bfg* self) {
        return 288230376151711743;
    }
    /// <summary>
    /// The offset counts 32-byte elements, so -2 moves back 64 bytes and 3 moves forward 96.
    /// AdvanceBfdByOffset applies the same scaling.
    /// </summary>
    internal static unsafe Native.avz* OffsetAvz(Native.avz* self, long _Off) {
        *(byte**)self = *(byte**)self + _Off * 32;
        return self;
    }
    internal static unsafe Native.bfd* AdvanceBfdByOffset(Native.bfd* self, long _Off) {
        *(byte**)self = *(byte**)self + _Off * 32;
        return self;
    }
    /// <summary>
    /// Calls ajot with 0L and 0 and returns the node pointer it produces.
    /// </summary>
    internal static unsafe Native.NativeBlob320* ReturnBfqFromBfn(Native.LongBlockX* self) {
        return ajot(self, 0L, 0);
    }
}
