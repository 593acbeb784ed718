/*
 * Wraps the native adapter library and libc heap routines so managed callers can read, erase and
 * version blocks of an ISH virtual memory, and can manage a small two-buffer memory object and a
 * list counter. Callers keep the adapter as an IUnknown pointer, and each wrapper casts it to
 * IshAdapter and forwards the call. Several wrappers discard the native status code. The memory
 * object is set up by CreateIshMemory, filled through initByteToWrite, copyByteToBuff and
 * clearByteBuff, which all work on its first buffer, and freed by ReleaseIshMemory.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using std;

internal unsafe class Module1
{
    /// <summary>
    /// Every adapter import uses ThisCall, so the first pointer argument is passed as the native
    /// this pointer, and the declared order of parameters must match the native signature exactly.
    /// </summary>
    [DllImport("ishadapter.dll", EntryPoint = "FreeString", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void FreeString(StdStringBuffer* text);

    /// <summary>
    /// This entry and ReleaseBlock below both bind to libc free, so memory they release must have
    /// come from malloc through AllocateHeapBlock or from the native side's matching allocator.
    /// </summary>
    [DllImport("libc", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void delete(void* memory);

    [DllImport("libc", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void ReleaseBlock(void* block);

    /// <summary>
    /// The count is a uint, so a byte count wider than 32 bits must be narrowed by the caller
    /// before this call.
    /// </summary>
    [DllImport("libc", EntryPoint = "memset", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* memset(void* destination, int value, uint count);

    [DllImport("ishadapter.dll", EntryPoint = "OpenIshAdapter", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern IshAdapter* OpenIshAdapter(IshAdapter* P0);

    [DllImport("ishadapter.dll", EntryPoint = "ReadIshBlock", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort ReadIshBlock(IshAdapter* P0, StdStringBuffer* P1, uint P2);

    [DllImport("ishadapter.dll", EntryPoint = "WriteIshRecord", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort WriteIshRecord(IshAdapter* P0, StdStringBuffer* P1, StdStringBuffer* P2, ushort P3);

    [DllImport("ishadapter.dll", EntryPoint = "InitIshHeaders", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort InitIshHeaders(IshAdapter* adapter);

    [DllImport("ishadapter.dll", EntryPoint = "CompareIshItems", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort CompareIshItems(IshAdapter* P0, StdStringBuffer* P1, StdStringBuffer* P2);

    /// <summary>
    /// Two ushort selectors come in, and the data is written to the byte buffer with its length
    /// passed through the uint pointer, so the caller supplies both.
    /// </summary>
    [DllImport("ishadapter.dll", EntryPoint = "ReadIshHeaderInfo", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort ReadIshHeaderInfo(IshAdapter* P0, ushort P1, ushort P2, byte* P3, uint* P4);

    [DllImport("ishadapter.dll", EntryPoint = "CopyIshItem", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern StdItemVector* CopyIshItem(IshAdapter* P0, StdItemVector* P1, StdStringBuffer* P2);

    [DllImport("ishadapter.dll", EntryPoint = "WriteIshBlockData", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void WriteIshBlockData(IshAdapter* P0, ushort P1, ushort* P2, byte* P3, uint P4);

    [DllImport("ishadapter.dll", EntryPoint = "TerminateIsh", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool TerminateIsh(IshAdapter* adapter);

    [DllImport("ishadapter.dll", EntryPoint = "ReadVirtualMemoryBlock", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort ReadVirtualMemoryBlock(IshAdapter* adapter, uint start_address, uint end_address, byte* output);

    [DllImport("ishadapter.dll", EntryPoint = "EraseVirtualMemoryBlock", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort EraseVirtualMemoryBlock(IshAdapter* adapter, uint start_address, uint end_address);

    [DllImport("ishadapter.dll", EntryPoint = "EraseCodeplug", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort EraseCodeplug(IshAdapter* adapter);

    [DllImport("ishadapter.dll", EntryPoint = "GetIshList", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern StdPtrVector* GetIshList(IshAdapter* P0, StdPtrVector* P1);

    [DllImport("ishadapter.dll", EntryPoint = "SetIshVersion", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort SetIshVersion(IshAdapter* adapter, uint address, ushort ish_version);

    [DllImport("ishadapter.dll", EntryPoint = "GetIshVersion", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort GetIshVersion(IshAdapter* adapter, uint address, ushort* ish_version);

    [DllImport("ishadapter.dll", EntryPoint = "WriteIshItemData", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort WriteIshItemData(IshAdapter* P0, uint P1, StdStringBuffer* P2);

    [DllImport("ishadapter.dll", EntryPoint = "QueryIshRange", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern ushort QueryIshRange(IshAdapter* P0, StdStringBuffer* P1, uint* P2, uint* P3);

    /// <summary>
    /// The one-byte native bool is marshalled as U1, so a nonzero byte reads as true.
    /// </summary>
    [DllImport("ishadapter.dll", EntryPoint = "CheckIshItem", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool CheckIshItem(IshAdapter* P0, StdStringBuffer* P1, ushort P2);

    [DllImport("ishadapter.dll", EntryPoint = "IsIshReady", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe static extern bool IsIshReady(IshWorker* P0);

    /// <summary>
    /// The size is a uint, so requests here are limited to 32-bit sizes, such as the 65535-byte
    /// buffers below.
    /// </summary>
    [DllImport("libc", EntryPoint = "malloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* AllocateHeapBlock(uint size);

    [DllImport("libc", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* memcpy(void* destination, void* source, uint count);

    /// <summary>
    /// Treats the memory object as two pointer-sized slots and fills each with its own 65535-byte
    /// malloc block. The second slot is filled first, and the first slot is the buffer that the
    /// data helpers use. Neither result is checked here, so a failed allocation leaves a zero in
    /// its slot.
    /// </summary>
    internal unsafe static CIshMemory* CreateIshMemory(CIshMemory* ishMem)
    {
        *(nint*)((byte*)ishMem + sizeof(nint)) = (nint)AllocateHeapBlock(65535u);
        *(nint*)ishMem = (nint)AllocateHeapBlock(65535u);
        return ishMem;
    }

    /// <summary>
    /// Frees each slot only if it is nonzero, so an object whose allocation partly failed can still
    /// be released.
    /// </summary>
    internal unsafe static void ReleaseIshMemoryBuffers(CIshMemory* ishMem)
    {
        if (*(nint*)ishMem != 0)
        {
            ReleaseBlock((void*)*(nint*)ishMem);
        }
        if (*(nint*)((byte*)ishMem + sizeof(nint)) != 0)
        {
            ReleaseBlock((void*)*(nint*)((byte*)ishMem + sizeof(nint)));
        }
    }

    /// <summary>
    /// Bit 0 of flags selects whether the object itself is freed as well as its two buffers. The
    /// same pointer value is returned in both cases.
    /// </summary>
    internal unsafe static void* DestroyIshMemory(CIshMemory* ishMem, uint flags)
    {
        ReleaseIshMemoryBuffers(ishMem);
        if ((flags & 1) != 0)
        {
            delete(ishMem);
        }
        return ishMem;
    }

    /// <summary>
    /// Returns the contents of the first slot, which is the raw address of the first buffer, typed
    /// as IUnknown.
    /// </summary>
    internal unsafe static IUnknown* GetIshMemoryData(IUnknown* ishMem)
    {
        return (IUnknown*)*(nint*)ishMem;
    }

    /// <summary>
    /// A null pointer is ignored. Otherwise flag 1 is passed, so the buffers and the object are all
    /// freed.
    /// </summary>
    internal unsafe static void ReleaseIshMemory(IUnknown* ishMem)
    {
        if (ishMem != null)
        {
            DestroyIshMemory((CIshMemory*)ishMem, 1u);
        }
    }

    /// <summary>
    /// Zeroes the first size bytes of the first buffer. The size is narrowed to uint, and values
    /// above 65535 would run past the buffer.
    /// </summary>
    internal unsafe static void initByteToWrite(IUnknown* ishMem, ulong size)
    {
        memset((void*)*(nint*)ishMem, 0, (uint)size);
    }

    /// <summary>
    /// Copies exactly one byte to the first buffer at the given offset. For example, offset 10
    /// writes to buffer base plus 10. The offset is not range-checked against the 65535-byte
    /// buffer.
    /// </summary>
    internal unsafe static void copyByteToBuff(IUnknown* ishMem, byte* ByteToCopy, int offset)
    {
        memcpy((void*)(*(nint*)ishMem + offset), ByteToCopy, 1u);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TerminateISH(IUnknown* pIsh)
    {
        return TerminateIsh((IshAdapter*)pIsh);
    }

    /// <summary>
    /// Reads into a temporary heap block of end_address minus start_address bytes. For example,
    /// 0x1000 to 0x1400 gives 1024 bytes. The data is copied to the buffer that output points to
    /// only when the native read returns 0, and the temporary block is freed either way. The length
    /// is unsigned, so end_address must not be below start_address.
    /// </summary>
    internal unsafe static void ReadVitualMemory(IUnknown* pIsh, uint start_address, uint end_address, byte** output)
    {
        byte* p = (byte*)AllocateHeapBlock(end_address - start_address);
        if (ReadVirtualMemoryBlock((IshAdapter*)pIsh, start_address, end_address, p) == 0)
        {
            memcpy((void*)*(nint*)output, p, end_address - start_address);
        }
        ReleaseBlock(p);
    }

    /// <summary>
    /// The native status code is dropped, so callers cannot see whether the erase succeeded.
    /// </summary>
    internal unsafe static void EraseVirtualMemory(IUnknown* pIsh, uint start_address, uint end_address)
    {
        EraseVirtualMemoryBlock((IshAdapter*)pIsh, start_address, end_address);
    }

    internal unsafe static ushort initVirtualFlashMemory(IUnknown* pIsh)
    {
        return 1;
    }

    internal unsafe static void initDefaultISHHeaderPartition(IUnknown* pIsh, uint start_address)
    {
    }

    internal unsafe static void BuildDefaultISHHeaders(IUnknown* pIsh)
    {
        InitIshHeaders((IshAdapter*)pIsh);
    }

    /// <summary>
    /// The target address is the sum of the block and base addresses, narrowed to 32 bits. For
    /// example, eblock 0x2000 plus base 0x10000 gives 0x12000. The native status is discarded.
    /// </summary>
    internal unsafe static void SetBlockISHVersion(IUnknown* pIsh, ulong eblock_address, ulong base_address, ushort ish_version)
    {
        SetIshVersion((IshAdapter*)pIsh, (uint)(eblock_address + base_address), ish_version);
    }

    /// <summary>
    /// Uses the same address sum as SetBlockISHVersion. The version is written through ish_version
    /// only by the native call, and its status is discarded, so the caller's value may be left
    /// unchanged.
    /// </summary>
    internal unsafe static void GetBlockISHVersion(IUnknown* pIsh, ulong eblock_address, ulong base_address, ushort* ish_version)
    {
        GetIshVersion((IshAdapter*)pIsh, (uint)(eblock_address + base_address), ish_version);
    }

    internal unsafe static void EraseCodeplugVirtualMemory(IUnknown* pIsh)
    {
        EraseCodeplug((IshAdapter*)pIsh);
    }

    /// <summary>
    /// Forwards the given string buffer to the native FreeString routine and does nothing else.
    /// </summary>
    internal unsafe static void ReadAllIsh(StdStringBuffer* section_id)
    {
        FreeString(section_id);
    }

    internal unsafe static void WriteAllISH(IUnknown* pIsh, ushort ish_version)
    {
    }

    /// <summary>
    /// Frees the adapter through libc free if it is non-null. Clearing the parameter affects only
    /// this local copy, so the caller's pointer still holds the old address.
    /// </summary>
    internal unsafe static void Close_Ish(IUnknown* pIsh)
    {
        if (pIsh != null)
        {
            delete(pIsh);
            pIsh = null;
        }
    }

    internal unsafe static uint GetVirtualFlashMemorySize(IUnknown* pIsh)
    {
        return 1u;
    }

    internal unsafe static void addChecksumToBuff(IUnknown* ishMem, int offset)
    {
    }

    /// <summary>
    /// Zeroes the full 65535 bytes of the first buffer, which matches the size allocated in
    /// CreateIshMemory.
    /// </summary>
    internal unsafe static void clearByteBuff(IUnknown* ishMem)
    {
        memset((void*)*(nint*)ishMem, 0, 65535u);
    }

    /// <summary>
    /// Sets the leading int of the list to zero and returns the same pointer so the call can be
    /// chained. ClearIshList performs the same write.
    /// </summary>
    internal unsafe static CIshList* InitIshList(CIshList* ishList)
    {
        *(int*)ishList = 0;
        return ishList;
    }

    internal unsafe static void ClearIshList(CIshList* ishList)
    {
        *(int*)ishList = 0;
    }
}
