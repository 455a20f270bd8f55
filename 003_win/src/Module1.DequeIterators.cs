/*
 * Helpers over raw native memory that read or write the first field of a block through pointer
 * casts. A 32-bit file attribute word can be set, masked, tested bit by bit and converted to and
 * from 64-bit Windows attribute values; only eight bit positions cross in either direction. The
 * allocation helpers check the element count against a per-size limit before multiplying. On a
 * null result or an over-limit count they call atzf and return null, and a count of zero returns
 * null without that call. The iterator helpers move the pointer held at offset zero by one or two
 * bytes per step. The sorting helpers rank and swap GmValue entries through ComparePaths and
 * ExchangeValues, and many other members are empty or return an argument or null unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Runtime;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Neither ppx nor p is read or written; the assignments only move values between local
    /// sp_any_pointer variables, so nothing outside the method changes.
    /// </summary>
    internal unsafe static void ClearSharedPointers(global::boost.OpaqueBlock25* ppx, global::win.CWinFileReadRequest.CWorker* p) {
        boost.detail.sp_any_pointer thirdTarget;
        boost.detail.sp_any_pointer thirdSource;
        boost.detail.sp_any_pointer secondTarget;
        boost.detail.sp_any_pointer secondSource;
        boost.detail.sp_any_pointer firstTarget;
        boost.detail.sp_any_pointer firstSource;
        firstTarget = firstSource;
        secondTarget = secondSource;
        thirdTarget = thirdSource;
    }

    /// <summary>
    /// The body is empty, so the request's memory and members are not released by this call.
    /// </summary>
    internal unsafe static void DisposeReadRequest(global::win.CWinFileReadRequest* request) {
    }

    /// <summary>
    /// The body is empty; the worker is left exactly as it was.
    /// </summary>
    internal unsafe static void DisposeWorker(global::win.CWinFileReadRequest.CWorker* worker) {
    }

    /// <summary>
    /// Only the first byte is zeroed and the rest of the block is left as it was; self is returned
    /// so the call can be chained.
    /// </summary>
    internal unsafe static global::boost.detail.NativeBlock48* ClearFirstByteCdc(global::boost.detail.NativeBlock48* self) {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// Same as ClearFirstByteCdc but for the larger block type: the first byte becomes zero and
    /// self is returned.
    /// </summary>
    internal unsafe static global::boost.detail.NativeBlock136B* ClearFirstByteCdd(global::boost.detail.NativeBlock136B* self) {
        *(sbyte*)self = 0;
        return self;
    }

    /// <summary>
    /// All the work is done by ResetBufferCore on the same block.
    /// </summary>
    internal unsafe static void ResetBuffer(global::boost.detail.NativeBlock136B* self) {
        global::Module1.ResetBufferCore(self);
    }

    /// <summary>
    /// The worker argument is not passed on, so this behaves exactly like ResetBuffer on self.
    /// </summary>
    internal unsafe static void ResetBufferForWorker(global::boost.detail.NativeBlock136B* self, global::win.CWinFileReadRequest.CWorker* worker) {
        global::Module1.ResetBufferCore(self);
    }

    internal unsafe static global::util.CPosixXattrs* AsPosixXattrs(global::util.Block32B* self) {
        // The pointer is reinterpreted and not copied, so writes through the returned CPosixXattrs
        // pointer change the same memory as self.
        return (util.CPosixXattrs*)(void*)self;
    }

    /// <summary>
    /// Zeroing the 32-bit attribute word leaves every flag clear, so each Is* predicate below then
    /// returns false.
    /// </summary>
    internal unsafe static global::util.CFileAttributes* ClearFileAttributes(global::util.CFileAttributes* self) {
        *(int*)self = 0;
        return self;
    }

    internal unsafe static global::util.CFileAttributes* InitFileAttributes(global::util.CFileAttributes* self, uint attributes) {
        *(int*)self = (int)(attributes);
        return self;
    }

    /// <summary>
    /// Same store as InitFileAttributes, but with no return value for chaining.
    /// </summary>
    internal unsafe static void AssignFileAttributes(global::util.CFileAttributes* self, uint attributes) {
        *(int*)self = (int)(attributes);
    }

    internal unsafe static uint GetFileAttributesValue(global::util.CFileAttributes* self) {
        // The signed word is cast back to unsigned, so a round trip keeps every bit: storing
        // 0x80000000 gives int -2147483648, and this returns 2147483648 again.
        return (uint)(*(int*)self);
    }

    /// <summary>
    /// Bits are ORed in and never cleared: a word of 0x1 after adding 0x20 becomes 0x21.
    /// </summary>
    internal unsafe static void AddFileAttributes(global::util.CFileAttributes* self, uint attributes) {
        *(int*)self = *(int*)self | (int)(attributes);
    }

    /// <summary>
    /// Only bits set in both the word and the argument survive: 0x21 masked with 0x20 gives 0x20,
    /// and passing ~1u clears just bit 0.
    /// </summary>
    internal unsafe static void MaskFileAttributes(global::util.CFileAttributes* self, uint attributes) {
        *(int*)self = *(int*)self & (int)(attributes);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsReadOnly(global::util.CFileAttributes* self) {
        // Bit 0 (value 1); a word of 0x21 gives true.
        return ((byte)((*(int*)self) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsHidden(global::util.CFileAttributes* self) {
        // Bit 1 (value 2): 0x22 shifted right once is 0x11, and 0x11 & 1 is 1, so the result is
        // true.
        return ((byte)(((uint)(*(int*)self) >> 1) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSystem(global::util.CFileAttributes* self) {
        // Bit 2 (value 4) is tested after shifting the word right by two.
        return ((byte)(((uint)(*(int*)self) >> 2) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsArchive(global::util.CFileAttributes* self) {
        // Bit 5 (value 32); a word of 0x21 gives true here and also in IsReadOnly.
        return ((byte)(((uint)(*(int*)self) >> 5) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNormal(global::util.CFileAttributes* self) {
        // Bit 7 (value 128) is tested; it is set and read like any other bit, with no check
        // against the other flags.
        return ((byte)(((uint)(*(int*)self) >> 7) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsTemporary(global::util.CFileAttributes* self) {
        // Bit 8 (value 256) is tested after an unsigned shift right by eight.
        return ((byte)(((uint)(*(int*)self) >> 8) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotContentIndexed(global::util.CFileAttributes* self) {
        // Bit 13 (value 8192) is the not-content-indexed flag.
        return ((byte)(((uint)(*(int*)self) >> 13) & 1)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsOffline(global::util.CFileAttributes* self) {
        // Bit 12 (value 4096) is the offline flag.
        return ((byte)(((uint)(*(int*)self) >> 12) & 1)) != 0;
    }

    /// <summary>
    /// Copies exactly eight bits (1, 2, 4, 32, 128, 256, 4096, 8192) to the same positions in a
    /// 64-bit result and drops every other bit. For example, a word of 0x31 keeps 1 and 32 but
    /// loses 16, giving 0x21 (33).
    /// </summary>
    internal unsafe static ulong ToWindowsAttributes(global::util.CFileAttributes* self) {
        ulong result = 0UL;
        ulong localResult;
        uint attrs = (uint)(*(int*)self);
        // Because result starts at zero, this if/else amounts to result = attrs & 1; the ORs below
        // then add the remaining seven bits.
        if ((attrs & 1) == 0)
        {
            localResult = result;
        }
        else
        {
            localResult = 1;
        }
        result = localResult;
        if ((attrs & 2) != 0) {
            result = result | 2;
        }
        if ((attrs & 4) != 0) {
            result = result | 4;
        }
        if ((attrs & 32) != 0) {
            result = result | 32;
        }
        if ((attrs & 128) != 0) {
            result = result | 128;
        }
        if ((attrs & 256) != 0) {
            result = result | 256;
        }
        // These two bits match the positions tested by IsOffline and IsNotContentIndexed, so those
        // flags survive the conversion.
        if ((attrs & 4096) != 0) {
            result = result | 4096;
        }
        if ((attrs & 8192) != 0) {
            result = result | 8192;
        }
        return result;
    }

    /// <summary>
    /// Same effect as ClearFileAttributes, but with no pointer returned.
    /// </summary>
    internal unsafe static void ResetFileAttributes(global::util.CFileAttributes* self) {
        *(int*)self = 0;
    }

    /// <summary>
    /// The word is zeroed before ReadFileAttributes fills it from the stream, so the value starts
    /// from zero whatever was in the memory before; self is returned for chaining.
    /// </summary>
    internal unsafe static global::util.CFileAttributes* LoadFileAttributes(global::util.CFileAttributes* self, global::io.binary_stream_tt* binaryStream) {
        *(int*)self = 0;
        global::Module1.ReadFileAttributes(self, binaryStream);
        return self;
    }

    /// <summary>
    /// Mirror of ToWindowsAttributes: only the same eight bits are taken from the 64-bit input.
    /// 0x2012 (8192 + 16 + 2) becomes 0x2002, so a round trip through both methods yields input
    /// &amp; 0x31A7 (12711).
    /// </summary>
    internal unsafe static global::util.CFileAttributes* FromWindowsAttributes(global::util.CFileAttributes* self, ulong windowsAttrs) {
        *(int*)self = 0;
        *(int*)self = (((windowsAttrs & 1) == 0) ? *(int*)self : 1);
        if ((windowsAttrs & 2) != 0) {
            *(int*)self = *(int*)self | 2;
        }
        if ((windowsAttrs & 4) != 0) {
            *(int*)self = *(int*)self | 4;
        }
        if ((windowsAttrs & 32) != 0) {
            *(int*)self = *(int*)self | 32;
        }
        if ((windowsAttrs & 128) != 0) {
            *(int*)self = *(int*)self | 128;
        }
        if ((windowsAttrs & 256) != 0) {
            *(int*)self = *(int*)self | 256;
        }
        if ((windowsAttrs & 4096) != 0) {
            *(int*)self = *(int*)self | 4096;
        }
        if ((windowsAttrs & 8192) != 0) {
            *(int*)self = *(int*)self | 8192;
        }
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRegularFile(global::Native.PathString* path) {
        // True only when GetFileType reports t_File; any other type, including t_Symlink and
        // t_Directory, gives false.
        return ((byte)((global::Module1.GetFileType(path) == util.EFileType.FileTypeValue.t_File) ? 1 : 0)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDirectory(global::Native.PathString* path) {
        // Each predicate makes its own GetFileType call, so testing several types on one path
        // queries it several times.
        return ((byte)((global::Module1.GetFileType(path) == util.EFileType.FileTypeValue.t_Directory) ? 1 : 0)) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSymlink(global::Native.PathString* path) {
        // True only for t_Symlink, as reported by GetFileType for this path.
        return ((byte)((global::Module1.GetFileType(path) == util.EFileType.FileTypeValue.t_Symlink) ? 1 : 0)) != 0;
    }

    internal unsafe static void CopyPath(global::Native.PathString* from, global::Native.PathString* to) {
        // The argument order is kept: from is passed first and to second.
        global::Module1.CopyFile(from, to);
    }

    internal unsafe static void CreateDirectory(global::Native.PathString* path) {
        // Uses parents = false and passes the mode as the decimal UInt16 literal 755.
        global::Module1.CreateDirectory(path, false, (global::System.UInt16)755);
    }

    internal unsafe static void CreateDirectory(global::Native.PathString* path, [MarshalAs(UnmanagedType.U1)] bool parents) {
        // The same as the one-argument overload, except the caller chooses whether parents is set.
        global::Module1.CreateDirectory(path, parents, (global::System.UInt16)755);
    }

    internal unsafe static global::Native.PathString* AsPath(global::boost.DataHeader* self) {
        // The DataHeader pointer is reinterpreted as a PathString pointer; no data is read or
        // copied.
        return (Native.PathString*)(void*)self;
    }

    /// <summary>
    /// The body is empty, so no state is reset by this call.
    /// </summary>
    internal static void ResetState() {
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughPointer(global::boost.detail.sp_any_pointer* self, global::boost.PointerTarget* target) {
        // self is returned unchanged and target is not stored anywhere.
        return self;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughSemaphore(global::boost.detail.sp_any_pointer* self, global::synch.CUnnamedSemaphore* semaphore) {
        // Same as PassThroughPointer: the semaphore is not read or stored.
        return self;
    }

    internal unsafe static void* NullPointerForType(global::boost.detail.CountedImpl* self, type_info* type) {
        // Always returns null whatever type is asked for, so callers must handle a null result.
        return null;
    }

    internal unsafe static void* NullPointer(global::boost.detail.CountedImpl* self) {
        // Always returns null; self is not read.
        return null;
    }

    internal unsafe static void ResetThreadTrace(global::monitoring.CThreadTrace* self) {
    }

    internal unsafe static uint GetThreadTraceValue(global::monitoring.CThreadTrace* self) {
        // The first 32 bits of the trace block are read and returned as unsigned.
        return (uint)(*(int*)self);
    }

    internal unsafe static void EnsureDirectoryAccess(global::Native.GmValue* dir, [MarshalAs(UnmanagedType.U1)] bool allAccess) {
        // A directory is made only when PathExists reports false; an existing path, whatever its
        // type, is left as it is.
        if (!global::Module1.PathExists(dir)) {
            global::Module1.MakeDirectory(dir);
        }
    }

    internal unsafe static void SwapChars(char* _Left, char* _Right) {
        // The swap goes through ushort so the whole 16-bit unit moves; tmp keeps the left value
        // until the right one has been copied over it.
        char tmp = (char)(*(ushort*)_Left);
        *(ushort*)_Left = *(ushort*)_Right;
        *_Right = tmp;
    }

    internal unsafe static char* DereferenceCharPointer(global::boost.OpaqueBlock06* r) {
        // Reads the char pointer stored at the start of the block; no bounds or null check is
        // made.
        return *(char**)r;
    }

    internal unsafe static sbyte* DereferenceSBytePointer(global::boost.OpaqueBlock01* r) {
        // Reads the sbyte pointer stored at the start of the block.
        return *(sbyte**)r;
    }

    internal unsafe static global::Native.NarrowCharIterator* IncrementPointer(global::Native.NarrowCharIterator* self) {
        *(sbyte**)self = *(sbyte**)(self) + 1;
        return self;
    }

    internal unsafe static global::Native.WideCharIterator* AdvancePointerByTwo(global::Native.WideCharIterator* self) {
        *(sbyte**)self = *(sbyte**)(self) + 2;
        return self;
    }

    internal unsafe static char* DereferenceCharRange(global::boost.iterator_range_detail.IteratorRangeSlot17* self) {
        // Returns the begin pointer held at the start of the range slot.
        return *(char**)self;
    }

    internal unsafe static sbyte* DereferenceSByteRange(global::boost.iterator_range_detail.IteratorRangeSlot02* self) {
        return *(sbyte**)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreCharsEqual(global::boost.algorithm.is_equal* self, char* Arg1, char* Arg2) {
        // Compares raw 16-bit code units, so 'A' and 'a' are unequal; self is not consulted.
        return ((byte)(((*(ushort*)Arg1) == (*(ushort*)Arg2)) ? 1 : 0)) != 0;
    }

    internal unsafe static global::boost.OpaqueBlock06* AsCharIterator(global::boost.algorithm.detail.WideEqualTo* self, global::boost.OpaqueBlock05* range) {
        // Returns the functor's own address reinterpreted as an iterator block; range is not read.
        return (boost.OpaqueBlock06*)(void*)self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreSBytesEqual(global::boost.algorithm.is_equal* self, sbyte* Arg1, sbyte* Arg2) {
        // Compares the two signed bytes directly, with no case folding.
        return ((byte)(((*Arg1) == (*Arg2)) ? 1 : 0)) != 0;
    }

    internal unsafe static global::boost.OpaqueBlock01* AsSByteIterator(global::boost.algorithm.detail.NarrowEqualTo* self, global::boost.OpaqueBlock04* range) {
        // Like AsCharIterator: self is reinterpreted and range is not read.
        return (boost.OpaqueBlock01*)(void*)self;
    }

    internal unsafe static char* PassThroughChar(char* _Arg) {
        return _Arg;
    }

    internal unsafe static char* GetCharPointer(global::boost.OpaqueBlock06* c) {
        return *(char**)c;
    }

    internal unsafe static sbyte* GetSBytePointer(global::boost.OpaqueBlock01* c) {
        return *(sbyte**)c;
    }

    /// <summary>
    /// The four iterator disposal methods here have empty bodies and free nothing.
    /// </summary>
    internal unsafe static void DisposeWideDequeIterator(global::Native.WideDequeIterator* self) {
    }

    internal unsafe static void DisposeNarrowDequeIterator(global::Native.NarrowDequeIterator* self) {
    }

    internal unsafe static void DisposeWideDequeConstIterator(global::Native.WideDequeConstIterator* self) {
    }

    internal unsafe static void DisposeNarrowDequeConstIterator(global::Native.NarrowDequeConstIterator* self) {
    }

    internal unsafe static void FreeContainerBase(global::Native.LongBlockH* self) {
        // The block is treated as a _Container_base12 and handed to auek; nothing else is done
        // here.
        global::Module1.auek((global::Native._Container_base12*)self);
    }

    internal unsafe static void FreeContainerBaseAlt(global::Native.LongBlockG* self) {
        // Same call as FreeContainerBase, for the other block type.
        global::Module1.auek((global::Native._Container_base12*)self);
    }

    internal unsafe static void DisposeRangeImplNode(global::boost.range_detail.RangeImplNode*** node) {
    }

    internal unsafe static void DisposeRangeImplNodeB(global::boost.range_detail.RangeImplNodeB*** node) {
    }

    internal unsafe static void ReleaseBuffer(global::Native.LongBlockB* self) {
        // auej runs on the container base before the buffer is deleted, so it still sees the
        // buffer pointer that is about to be freed.
        global::Module1.auej((global::Native._Container_base12*)self);
        // After deletion the stored pointer is set to null so the block no longer refers to freed
        // memory.
        global::Module1.delete(*(void**)self);
        *(void**)self = null;
    }

    internal unsafe static global::Native.Allocator* PassThroughStdJc(global::Native.LongBlockB* self, global::Native.Allocator* allocator) {
        // Returns the allocator argument as it is; nothing is copied.
        return allocator;
    }

    internal unsafe static void FreeCharArray(global::Native.CharArrayAllocator* self, char** _Ptr, ulong _Count) {
        // _Count is not needed because delete takes only the pointer.
        global::Module1.delete(_Ptr);
    }

    internal unsafe static void ReleaseBufferB(global::Native.LongBlockA* self) {
        // Same sequence as ReleaseBuffer: auej, then delete of the stored pointer, then nulling
        // it.
        global::Module1.auej((global::Native._Container_base12*)self);
        global::Module1.delete(*(void**)self);
        *(void**)self = null;
    }

    internal unsafe static global::Native.IteratorTarget* PassThroughJu(global::Native.LongBlockA* self, global::Native.IteratorTarget* target) {
        return target;
    }

    internal unsafe static void FreeSByteArray(global::Native.SByteArrayAllocator* self, sbyte** _Ptr, ulong _Count) {
        global::Module1.delete(_Ptr);
    }

    internal unsafe static void FreeCharArrayB(global::Native.CharArrayAllocatorB* self, char** _Ptr, ulong count) {
        global::Module1.delete(_Ptr);
    }

    internal unsafe static void AssignFromDequeA(global::Native.WideDequeConstIterator* self, global::Native.LongBlockH* _Pdeque) {
        // Only the first pointer-sized field is copied, and only when _Pdeque is non-null; with a
        // null deque, self keeps its old value.
        if (_Pdeque != null) {
            *(sbyte**)self = *(sbyte**)_Pdeque;
        }
    }

    internal unsafe static void FreeSByteArrayB(global::Native.SByteArrayAllocatorB* self, sbyte** _Ptr, ulong count) {
        global::Module1.delete(_Ptr);
    }

    internal unsafe static void AssignFromDequeB(global::Native.NarrowDequeConstIterator* self, global::Native.LongBlockG* _Pdeque) {
        // Same rule as AssignFromDequeA for the narrow iterator: a null deque leaves self
        // unchanged.
        if (_Pdeque != null) {
            *(sbyte**)self = *(sbyte**)_Pdeque;
        }
    }

    internal unsafe static global::Native.ProxyAllocator* PassThroughCgn(global::Native.ProxyAllocator* self) {
        return self;
    }

    /// <summary>
    /// Entries are 16 bytes each. The limit 1152921504606846975 is 2^60 - 1, so _Count * 16 is at
    /// most 2^64 - 16 and cannot wrap; for example, 3 proxies request 48 bytes.
    /// </summary>
    internal unsafe static global::Native._Container_proxy* AllocateProxies(global::Native.ProxyAllocator* self, ulong _Count) {
        void* memory = null;
        // A count of zero skips allocation and returns null without calling atzf.
        if (_Count != 0) {
            if (_Count <= 1152921504606846975) {
                memory = global::Module1.@new(_Count * 16);
            }
            // A null result here means either the count was over the limit or new returned null;
            // both cases call atzf and then return null.
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native._Container_proxy*)memory;
    }

    internal unsafe static void FreeProxies(global::Native.ProxyAllocator* self, global::Native._Container_proxy* _Ptr, ulong _Count) {
        global::Module1.delete(_Ptr);
    }

    internal unsafe static global::Native.ProxyAllocatorB* PassThroughCgo(global::Native.ProxyAllocatorB* self) {
        return self;
    }

    internal unsafe static void FreeProxiesB(global::Native.ProxyAllocatorB* self, global::Native._Container_proxy* _Ptr, ulong count) {
        global::Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same bound, size and failure handling as AllocateProxies.
    /// </summary>
    internal unsafe static global::Native._Container_proxy* AllocateProxiesB(global::Native.ProxyAllocatorB* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 1152921504606846975) {
                memory = global::Module1.@new(_Count * 16);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native._Container_proxy*)memory;
    }

    /// <summary>
    /// The wide iterators are converted to WideRangeIterator values, and ExtractWideRange writes
    /// its result into self, which is then returned.
    /// </summary>
    internal unsafe static global::Native.WideCharIterator* CopyRangeWide(global::Native.WideCharIterator* self, global::Native.GmValue* Input, global::Native.WideCharIterator From, global::Native.WideCharIterator To) {
        global::Native.WideRangeIterator From2;
        global::Native.WideRangeIterator To2 = To;
        From2 = From;
        global::Module1.ExtractWideRange(Input, self, From2, To2);
        return self;
    }

    /// <summary>
    /// Narrow counterpart of CopyRangeWide, using NarrowRangeIterator and ExtractNarrowRange.
    /// </summary>
    internal unsafe static global::Native.NarrowCharIterator* CopyRangeNarrow(global::Native.NarrowCharIterator* self, global::Native.PathString* Input, global::Native.NarrowCharIterator From, global::Native.NarrowCharIterator To) {
        global::Native.NarrowRangeIterator From2;
        global::Native.NarrowRangeIterator To2 = To;
        From2 = From;
        global::Module1.ExtractNarrowRange(Input, self, From2, To2);
        return self;
    }

    internal unsafe static global::Native.CharArrayAllocator* PassThroughCgj(global::Native.CharArrayAllocator* self, global::Native.Allocator* _Right) {
        return self;
    }

    internal unsafe static global::Native.SByteArrayAllocator* PassThroughCgk(global::Native.SByteArrayAllocator* self, global::Native.IteratorTarget* _Right) {
        return self;
    }

    internal unsafe static void ResetCharPointer(global::Native.Allocator* self, char* _Ptr) {
    }

    internal unsafe static void ResetProxyPointer(global::Native.ProxyAllocator* self, global::Native._Container_proxy* _Ptr) {
    }

    internal unsafe static void ResetSBytePointer(global::Native.IteratorTarget* self, sbyte* _Ptr) {
    }

    /// <summary>
    /// Same as AllocateProxies; hint is not used to place the memory.
    /// </summary>
    internal unsafe static global::Native._Container_proxy* AllocateProxiesC(ulong _Count, global::Native._Container_proxy* hint) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 1152921504606846975) {
                memory = global::Module1.@new(_Count * 16);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native._Container_proxy*)memory;
    }

    internal unsafe static global::Native.CharArrayAllocatorB* PassThroughCgl(global::Native.CharArrayAllocatorB* self, global::Native.CharAllocatorAlt* other) {
        return self;
    }

    internal unsafe static global::Native.SByteArrayAllocatorB* PassThroughCgm(global::Native.SByteArrayAllocatorB* self, global::Native.SByteAllocatorAlt* other) {
        return self;
    }

    internal unsafe static void ResetCharAllocator(global::Native.CharAllocatorAlt* _Al, char* _Ptr) {
    }

    internal unsafe static global::Native._Container_proxy* PassThroughProxy(global::Native._Container_proxy* _Arg) {
        return _Arg;
    }

    internal unsafe static void ResetProxyAllocator(global::Native.ProxyAllocatorB* _Al, global::Native._Container_proxy* _Ptr) {
    }

    internal unsafe static void ResetSByteAllocator(global::Native.SByteAllocatorAlt* _Al, sbyte* _Ptr) {
    }

    internal unsafe static char* GetCharIteratorFromNode(global::Native.WideDequeIterator* self) {
        // The mutable iterator is reinterpreted as a const iterator, so both types must share the
        // same layout for GetWideDequeElement to read it correctly.
        return global::Module1.GetWideDequeElement((global::Native.WideDequeConstIterator*)self);
    }

    /// <summary>
    /// The body is empty, so no check is made between the two iterators.
    /// </summary>
    internal unsafe static void ValidateWideIterators(global::Native.WideDequeConstIterator* self, global::Native.WideDequeConstIterator* other) {
    }

    internal unsafe static sbyte* GetSByteIteratorFromNode(global::Native.NarrowDequeIterator* self) {
        return global::Module1.GetNarrowDequeElement((global::Native.NarrowDequeConstIterator*)self);
    }

    internal unsafe static void ValidateNarrowIterators(global::Native.NarrowDequeConstIterator* self, global::Native.NarrowDequeConstIterator* other) {
    }

    internal unsafe static ulong MaxSizeCgb(global::Native.WideSizeLimit* self) {
        // Returns 2^63 - 1, the largest signed 64-bit value, as the size limit.
        return 9223372036854775807UL;
    }

    /// <summary>
    /// Allocates _Count pointer slots of 8 bytes each. The limit 2305843009213693951 is 2^61 - 1,
    /// so the product cannot wrap; for example, 5 slots request 40 bytes.
    /// </summary>
    internal unsafe static char** AllocateCharArray(global::Native.CharArrayAllocator* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (char**)memory;
    }

    internal unsafe static ulong MaxSizeCgd(global::Native.NarrowSizeLimit* self) {
        // Unlike MaxSizeCgb, this limit is the full unsigned range.
        return ulong.MaxValue;
    }

    /// <summary>
    /// Same 8-byte slot size, 2^61 - 1 bound and failure handling as AllocateCharArray.
    /// </summary>
    internal unsafe static sbyte** AllocateSByteArray(global::Native.SByteArrayAllocator* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte**)memory;
    }

    /// <summary>
    /// Same as AllocateCharArray; zero gives null without calling atzf.
    /// </summary>
    internal unsafe static char** AllocateCharArrayB(global::Native.CharArrayAllocatorB* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (char**)memory;
    }

    /// <summary>
    /// Same as AllocateSByteArray.
    /// </summary>
    internal unsafe static sbyte** AllocateSByteArrayB(global::Native.SByteArrayAllocatorB* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte**)memory;
    }

    internal unsafe static void DestroyCharAlt(global::Native.CharAllocatorAlt* self, char* _Ptr) {
    }

    internal unsafe static void DestroyProxy(global::Native.ProxyAllocatorB* self, global::Native._Container_proxy* _Ptr) {
    }

    /// <summary>
    /// The body is empty; the elements in the range are not destroyed.
    /// </summary>
    internal unsafe static void DestroyCharRange(char** _First, char** _Last, global::Native.CharArrayAllocator* _Al) {
    }

    internal unsafe static void DestroySByteRange(sbyte** _First, sbyte** _Last, global::Native.SByteArrayAllocator* _Al) {
    }

    /// <summary>
    /// Same as AllocateCharArray; hint is not used to place the memory.
    /// </summary>
    internal unsafe static char** AllocateCharPointers(ulong _Count, char** hint) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (char**)memory;
    }

    /// <summary>
    /// Same as AllocateCharPointers, for sbyte pointer slots.
    /// </summary>
    internal unsafe static sbyte** AllocateSBytePointers(ulong _Count, sbyte** hint) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 2305843009213693951) {
                memory = global::Module1.@new(_Count * 8);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (sbyte**)memory;
    }

    internal unsafe static global::Native.GmValue* CompareRange(global::Native.GmValue* self, ulong _Off, ulong _N0, global::Native.GmValue* _Right) {
        // Forwards to the six-argument overload with a right-hand offset of 0 and a count of
        // ulong.MaxValue.
        return global::Module1.CompareRange(self, _Off, _N0, _Right, 0UL, ulong.MaxValue);
    }

    internal unsafe static global::Native.random_access_iterator_tag* PassThroughRandomAccessTag(global::Native.random_access_iterator_tag* self, global::Native.WideDequeIterator* iterator) {
        return self;
    }

    internal unsafe static void RotateRangeWide(global::Native.LongBlockF _First, global::Native.LongBlockF _Mid, global::Native.LongBlockF _Last, global::Native.random_access_iterator_tag tag) {
        // The tag is not passed on; RotateWideCore receives the three iterators and two nulls.
        global::Module1.RotateWideCore(_First, _Mid, _Last, null, null);
    }

    internal unsafe static global::Native.random_access_iterator_tag* PassThroughRandomAccessTagB(global::Native.random_access_iterator_tag* self, global::Native.NarrowDequeIterator* iterator) {
        return self;
    }

    internal unsafe static void RotateRangeNarrow(global::Native.LongBlockE _First, global::Native.LongBlockE _Mid, global::Native.LongBlockE _Last, global::Native.random_access_iterator_tag tag) {
        // Narrow counterpart of RotateRangeWide, forwarding to RotateNarrowCore.
        global::Module1.RotateNarrowCore(_First, _Mid, _Last, null, null);
    }

    internal unsafe static char** PassThroughCharPointers(char** _Src) {
        return _Src;
    }

    internal unsafe static char*** AssignCharPointer(char*** _Dest, char** _Src) {
        *_Dest = _Src;
        return _Dest;
    }

    internal unsafe static char** NullCharPointers(char** pointers) {
        return null;
    }

    internal unsafe static global::Native._Scalar_ptr_iterator_tag GetCharPointerCategory(char** first, char** second) {
        // Only the returned type carries meaning here; neither pointer is read.
        Native._Scalar_ptr_iterator_tag tag;
        return tag;
    }

    internal unsafe static void DestroyCharRange(char** _First, char** _Last, global::Native.CharArrayAllocator* _Al, global::Native._Scalar_ptr_iterator_tag tag) {
    }

    internal unsafe static sbyte** PassThroughSBytePointers(sbyte** _Src) {
        return _Src;
    }

    internal unsafe static sbyte*** AssignSBytePointer(sbyte*** _Dest, sbyte** _Src) {
        *_Dest = _Src;
        return _Dest;
    }

    internal unsafe static sbyte** NullSBytePointers(sbyte** pointers) {
        return null;
    }

    internal unsafe static global::Native._Scalar_ptr_iterator_tag GetSBytePointerCategory(sbyte** first, sbyte** second) {
        Native._Scalar_ptr_iterator_tag tag;
        return tag;
    }

    internal unsafe static void DestroySByteRange(sbyte** _First, sbyte** _Last, global::Native.SByteArrayAllocator* _Al, global::Native._Scalar_ptr_iterator_tag tag) {
    }

    internal unsafe static global::Native.WideCharIterator* AssignCharRange(global::Native.WideCharIterator* self, char* _Right) {
        *(char**)self = _Right;
        return self;
    }

    internal unsafe static char* GetCharRangeValue(global::Native.WideCharIterator* self) {
        return *(char**)self;
    }

    /// <summary>
    /// These four helpers return null regardless of the iterator they are given.
    /// </summary>
    internal unsafe static long* NullWideBlock(global::Native.LongBlockF iterator) {
        return null;
    }

    internal unsafe static char* NullWideChar(global::Native.LongBlockF iterator) {
        return null;
    }

    internal unsafe static long* NullNarrowBlock(global::Native.LongBlockE iterator) {
        return null;
    }

    internal unsafe static sbyte* NullNarrowChar(global::Native.LongBlockE iterator) {
        return null;
    }

    internal unsafe static char* DereferenceWideIterator(global::Native.LongBlockF* self) {
        // The LongBlockF iterator is reinterpreted as a LongBlockD before being dereferenced by
        // DereferenceWideConst.
        return global::Module1.DereferenceWideConst((global::Native.LongBlockD*)self);
    }

    internal unsafe static sbyte* DereferenceNarrowIterator(global::Native.LongBlockE* self) {
        // The LongBlockE iterator is reinterpreted as a LongBlockC before being dereferenced by
        // DereferenceNarrowConst.
        return global::Module1.DereferenceNarrowConst((global::Native.LongBlockC*)self);
    }

    internal unsafe static global::Native.WideRangeIterator* OffsetPointerWide(global::Native.WideRangeIterator* self, long _Off) {
        *(sbyte**)self = *(sbyte**)(self) + _Off * 2;
        return self;
    }

    internal unsafe static global::Native.WideCharIterator* OffsetPointerNarrow(global::Native.WideCharIterator* self, long _Off) {
        *(sbyte**)self = *(sbyte**)(self) + _Off * 2;
        return self;
    }

    internal unsafe static void DisposeIteratorBase(global::Native._Iterator_base12* self) {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValidSByte(sbyte* value) {
        // Returns true for any input, including null.
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsValidChar(char* value) {
        return true;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughPointerB(global::boost.detail.sp_any_pointer* self, global::boost.OpaqueBlock27* target) {
        return self;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughVolumePointer(global::boost.detail.sp_any_pointer* self, global::win.local_volume.VolumeDetails* volume) {
        return self;
    }

    internal unsafe static void* NullPointerForTypeB(global::boost.detail.NativeBlock24J* self, type_info* type) {
        return null;
    }

    internal unsafe static void* NullPointerB(global::boost.detail.NativeBlock24J* self) {
        return null;
    }

    internal unsafe static void DisposeVolumeInfo(global::win.local_volume.VolumeDetails* x) {
        // A null pointer is ignored; otherwise the contents are destroyed first and the memory is
        // freed second.
        if (x != null) {
            global::Module1.DestroyVolumeInfo(x);
            global::Module1.delete(x);
        }
    }

    internal unsafe static void* ReleaseVolumeInfo(global::win.local_volume.VolumeDetails* self, uint flags) {
        // The contents are always destroyed, but the memory is freed only when bit 0 of flags is
        // set; self is returned in both cases, so after a freeing call it must not be
        // dereferenced.
        global::Module1.DestroyVolumeInfo(self);
        if ((flags & 1) != 0) {
            global::Module1.delete(self);
        }
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSameVolume(global::Native.GmValue* path, global::Native.GmValue* bootVolume) {
        // This returns the negated result of WideStringNotEqual, so true means the two strings
        // are equal.
        return !global::Module1.WideStringNotEqual(path, bootVolume);
    }

    internal unsafe static global::Native.GmValue* GetPathValue(global::Native.GmPointerHolder* self) {
        // Reads the GmValue pointer held at the start of the holder.
        return *(global::Native.GmValue**)self;
    }

    internal unsafe static void ReleaseNode(global::Native.LongBlockAB* self) {
        // Frees the pointer stored at the start of the block; unlike ReleaseBuffer, the stored
        // pointer is not then set to null.
        global::Module1.delete(*(void**)self);
    }

    internal unsafe static global::Native.NativeBlob8J* CopyNodeHandle(global::Native.Record16Bytes03* self, global::Native.NativeBlob8J* target) {
        *(long*)target = *(long*)self;
        return target;
    }

    internal unsafe static global::Native.ListNodeHolder* PassThroughNodeHolder(global::Native.ListNodeHolder* self) {
        return self;
    }

    internal unsafe static void ReleaseListNodes(global::Native.LongBlockO* self) {
        global::Module1.delete(*(void**)self);
    }

    internal unsafe static void FreeListNode(global::Native.LongBlockO* self, global::Native.NativeBlob32C* _Pnode) {
        global::Module1.delete(_Pnode);
    }

    internal unsafe static global::Native.NativeBlob8J* AssignNodeHandle(global::Native.NativeBlob8J* self, global::Native.NativeBlob32C* _Pnode, global::Native.NativeBlob16C* _Plist) {
        *(global::Native.NativeBlob32C**)self = _Pnode;
        return self;
    }

    internal unsafe static global::Native.NativeBlob32C* AllocateListNode(global::Native.LongBlockO* self) {
        // BuildListNode is called with null for both of its last two arguments.
        return global::Module1.BuildListNode(self, null, null);
    }

    internal unsafe static global::Native.NodeAllocator* GetNodeAllocator(global::Native.LongBlockO* self, global::Native.NodeAllocator* allocator) {
        return allocator;
    }

    internal unsafe static void FreeNodes(global::Native.NodeAllocator* self, global::Native.NativeBlob32C* _Ptr, ulong _Count) {
        global::Module1.delete(_Ptr);
    }

    internal unsafe static global::Native.NodeAllocator* PassThroughNodeAllocator(global::Native.NodeAllocator* self) {
        return self;
    }

    internal unsafe static void FreeNodesB(global::Native.NodeAllocatorB* self, global::Native.NativeBlob32C* _Ptr, ulong count) {
        global::Module1.delete(_Ptr);
    }

    /// <summary>
    /// Nodes are 32 bytes each. The limit 576460752303423487 is 2^59 - 1, so the product cannot
    /// wrap; for example, 2 nodes request 64 bytes.
    /// </summary>
    internal unsafe static global::Native.NativeBlob32C* AllocateNodes(global::Native.NodeAllocator* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 576460752303423487) {
                memory = global::Module1.@new(_Count * 32);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native.NativeBlob32C*)memory;
    }

    internal unsafe static global::Native.NodeAllocatorB* PassThroughNodeAllocatorB(global::Native.NodeAllocatorB* self) {
        return self;
    }

    /// <summary>
    /// Same as AllocateNodes.
    /// </summary>
    internal unsafe static global::Native.NativeBlob32C* AllocateNodesB(global::Native.NodeAllocatorB* self, ulong _Count) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 576460752303423487) {
                memory = global::Module1.@new(_Count * 32);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native.NativeBlob32C*)memory;
    }

    internal unsafe static global::boost.OpaqueBlock27* PassThroughOpaque(global::boost.OpaqueBlock27* _Arg) {
        return _Arg;
    }

    internal unsafe static global::Native.NativeBlob32C** PassThroughNodes(global::Native.NativeBlob32C** _Val) {
        return _Val;
    }

    internal unsafe static void ResetNodePointer(global::Native.NodeAllocator* self, global::Native.NativeBlob32C** _Ptr) {
    }

    /// <summary>
    /// Writes *source into the slot _Ptr. flag records that the body finished, so the finally block
    /// runs its delete only when the copy throws.
    /// </summary>
    internal unsafe static void AssignNodePointer(global::Native.NodeAllocator* self, global::Native.NativeBlob32C** _Ptr, global::Native.NativeBlob32C** source) {
        global::Native.NativeBlob32C** _Ptr2 = _Ptr;
        bool flag = false;
        try {
            // A null slot sets the flag first, so the finally block does nothing and no copy is
            // made.
            if (_Ptr == null) {
                flag = true;
                return;
            }
            *_Ptr = *source;
            flag = true;
        }
        finally {
            // This runs only when an exception left the try block before flag was set; delete then
            // receives the slot pointer twice.
            if (!flag) {
                global::Module1.delete((void*)_Ptr2, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Same as AllocateNodes; hint is not used to place the memory.
    /// </summary>
    internal unsafe static global::Native.NativeBlob32C* AllocateNodesC(ulong _Count, global::Native.NativeBlob32C* hint) {
        void* memory = null;
        if (_Count != 0) {
            if (_Count <= 576460752303423487) {
                memory = global::Module1.@new(_Count * 32);
            }
            if (memory == null) {
                global::Module1.atzf();
                return null;
            }
        }
        return (global::Native.NativeBlob32C*)memory;
    }

    internal unsafe static global::Native.NativeBlob32C* GetNodeValue(global::Native.NativeBlob8C* self) {
        return *(global::Native.NativeBlob32C**)self;
    }

    internal unsafe static ulong MaxSizeBvm(global::Native.Record16Bytes03* self) {
        // These size limits equal the 2^59 - 1 bound checked by the node allocators.
        return 576460752303423487UL;
    }

    internal unsafe static ulong MaxSizeChm(global::Native.NodeAllocator* self) {
        return 576460752303423487UL;
    }

    internal unsafe static ulong MaxSizeChn(global::Native.NodeAllocatorB* _Al) {
        return 576460752303423487UL;
    }

    internal unsafe static ulong MaxSizeChnB(global::Native.NodeAllocatorB* self) {
        return 576460752303423487UL;
    }

    internal unsafe static void ResetNodePointerB(global::Native.NodeAllocatorB* _Al, global::Native.NativeBlob32C** _Ptr) {
    }

    internal unsafe static global::Native.NativeBlob32C** PassThroughNodesB(global::Native.NativeBlob32C** _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Same logic as AssignNodePointer for NodeAllocatorB.
    /// </summary>
    internal unsafe static void AssignNodePointerB(global::Native.NodeAllocatorB* _Al, global::Native.NativeBlob32C** _Ptr, global::Native.NativeBlob32C** source) {
        global::Native.NativeBlob32C** _Ptr2 = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
                return;
            }
            *_Ptr = *source;
            flag = true;
        }
        finally {
            if (!flag) {
                global::Module1.delete((void*)_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal unsafe static long DistanceInBlocks(global::Native.GmIterator* self, global::Native.GmHolder* _Right) {
        // Subtraction binds tighter than >>, so the byte difference is divided by 32 with an
        // arithmetic shift. A gap of 96 bytes gives 3, 40 gives 1, and -40 gives -2, because the
        // shift rounds toward negative infinity.
        return *(long*)self - *(long*)_Right >> 5;
    }

    internal unsafe static long DistanceInBlocksB(global::Native.GmHolder* self, global::Native.GmHolder* _Right) {
        // Same formula as DistanceInBlocks, with both operands taken as holders.
        return *(long*)self - *(long*)_Right >> 5;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughPointerC(global::boost.detail.sp_any_pointer* self, global::boost.OpaqueBlock16* target) {
        return self;
    }

    internal unsafe static global::boost.detail.sp_any_pointer* PassThroughPointerD(global::boost.detail.sp_any_pointer* self, global::Native.Record16Bytes03* target) {
        return self;
    }

    internal unsafe static global::boost.OpaqueBlock27* PassThroughOpaqueB(global::boost.OpaqueBlock27* _Val) {
        return _Val;
    }

    internal unsafe static void ResetNodePointerC(global::Native.NodeAllocatorB* self, global::Native.NativeBlob32C** _Ptr) {
    }

    /// <summary>
    /// Same logic as AssignNodePointer.
    /// </summary>
    internal unsafe static void AssignNodePointerC(global::Native.NodeAllocatorB* self, global::Native.NativeBlob32C** _Ptr, global::Native.NativeBlob32C** source) {
        global::Native.NativeBlob32C** _Ptr2 = _Ptr;
        bool flag = false;
        try {
            if (_Ptr == null) {
                flag = true;
                return;
            }
            *_Ptr = *source;
            flag = true;
        }
        finally {
            if (!flag) {
                global::Module1.delete((void*)_Ptr2, (void*)_Ptr);
            }
        }
    }

    internal unsafe static global::Native.GmValue* GetPathPointer(global::Native.GmIterator* self) {
        // Reads the GmValue pointer stored at the start of the iterator.
        return *(global::Native.GmValue**)self;
    }

    internal unsafe static void* NullPointerForTypeC(global::boost.detail.NativeBlock24D* self, type_info* type) {
        return null;
    }

    internal unsafe static void* NullPointerC(global::boost.detail.NativeBlock24D* self) {
        return null;
    }

    internal unsafe static void SortRange(global::Native.GmValue* _First, global::Native.GmValue* _Last, global::Native.PathSorter _Pred) {
        // SortRangeImpl does the sorting, with null as its last argument.
        global::Module1.SortRangeImpl(_First, _Last, _Pred, null);
    }

    internal unsafe static void ResetRecord(global::Native.Record16Bytes03* self) {
        global::Module1.ClearRecord(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThan(global::Native.PathSorter* self, global::Native.GmValue* _Left, global::Native.GmValue* _Right) {
        // self is not consulted; the order comes entirely from ComparePaths, and true means _Left
        // sorts before _Right.
        return global::Module1.ComparePaths(_Left, _Right);
    }

    internal unsafe static void SwapValues(global::Native.GmValue* _Left, global::Native.GmValue* _Right) {
        // The swap itself is done by ExchangeValues.
        global::Module1.ExchangeValues(_Left, _Right);
    }

    internal unsafe static long* NullGmPointer(global::Native.GmValue* value) {
        return null;
    }

    /// <summary>
    /// Orders three values with ComparePaths. Starting from 3, 1, 2, the first swap gives 1, 3, 2;
    /// since 2 is less than 3, the second swap gives 1, 2, 3; the last check finds 2 not less than
    /// 1, so nothing more moves.
    /// </summary>
    internal unsafe static void SortThree(global::Native.GmValue* _First, global::Native.GmValue* _Mid, global::Native.GmValue* _Last, global::Native.PathSorter _Pred) {
        if (global::Module1.ComparePaths(_Mid, _First)) {
            global::Module1.ExchangeValues(_Mid, _First);
        }
        if (global::Module1.ComparePaths(_Last, _Mid)) {
            global::Module1.ExchangeValues(_Last, _Mid);
            // This second check on _Mid and _First is needed because the swap above can move a
            // smaller value into _Mid.
            if (global::Module1.ComparePaths(_Mid, _First)) {
                global::Module1.ExchangeValues(_Mid, _First);
            }
        }
    }

    internal unsafe static void SwapValuesB(global::Native.GmValue* _Left, global::Native.GmValue* _Right) {
        global::Module1.ExchangeValues(_Left, _Right);
    }

    internal unsafe static global::Native.GmValue** PassThroughGmPointers(global::Native.GmValue** _Arg) {
        return _Arg;
    }

    internal unsafe static global::Native.GmValue* PassThroughGm(global::Native.GmValue* _Arg) {
        return _Arg;
    }

    internal unsafe static void SortRangeB(global::Native.GmValue* _First, global::Native.GmValue* _Last, global::Native.PathSorter _Pred) {
        // Same shape as SortRange, but SortRangeBImpl does the work.
        global::Module1.SortRangeBImpl(_First, _Last, _Pred, null);
    }
}
