/*
 * Holds the module's static state and the flat helper functions that other code calls with raw
 * pointers, many of which read or write fields at fixed byte offsets sized for 4-byte pointers.
 * Load and unload bookkeeping shares the counter jl: LoadLanguageSupport raises it, and
 * ReleaseOnFailure or OnAppDomainUnload lower it and call bfm when it reaches zero. A GCHandle
 * slot in the LanguageSupport object carries the failure text that is reported if loading throws.
 * Other groups pair GCHandles with native records, walk and free tree nodes, fill and move vector
 * ranges, swap byte order, copy and compare UTF-16 strings, allocate size-prefixed handles,
 * position Win32 files and score text for TextUniquer. Several helpers branch on the byte-order
 * value 18761, which IsBigEndian treats as the only little-endian value.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using std;
using QUARK;
using QUARK.COM;
using QUARK.QXPMETADATA;

internal partial class Module1 {
    /// <summary>
    /// OnAppDomainUnload sets this to 1 with Interlocked.Exchange, so only the first unload event
    /// after ClearExitCallbackGate runs the app exit callback; any later event finds 1 and does
    /// nothing.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitCallbackGate;

    /// <summary>
    /// In the shown code this field, like shutdownState, exitProgressState and loadProgressState,
    /// is only written by its Clear method, which sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State startupState;

    /// <summary>
    /// Only ClearShutdownPending writes this flag here, and it always sets it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool shutdownPending;

    [FixedAddressValueType]
    internal static b.Progress.State shutdownState;

    /// <summary>
    /// Works as the on switch for OnAppDomainUnload: while it is 0 the handler returns at once, and
    /// ClearExitHooksActive puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitHooksActive;

    [FixedAddressValueType]
    internal static b.Progress.State exitProgressState;

    [FixedAddressValueType]
    internal static b.Progress.State loadProgressState;

    /// <summary>
    /// Capacity of the app-domain exit list in entries; _initatexit_app_domain sets it to 32 to
    /// match its 128-byte block, 32 entries of 4 bytes each.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list, stored as the value _encode_pointer returned rather than
    /// as a raw address; __onexitend_app_domain starts out equal to it, which marks the list as
    /// empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Its first 4 bytes hold a GCHandle value; GetGcHandleTarget reads a record of this shape and
    /// returns null when that value is 0.
    /// </summary>
    [FixedAddressValueType]
    internal static ModuleRecord moduleRecord;

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportFatalError(string p0, Exception p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportMessage(string p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportUnhandled();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportNestedException(Exception p0, Exception p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterUnloadHandler(EventHandler p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain store the list start only in encoded form, so any
    /// code that reads those fields must pass them through _decode_pointer before using them as
    /// addresses.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// ThisCall imports receive the object they act on as their first pointer, the way a C++ member
    /// function receives this.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* StringAppendAscii(u* p0, sbyte* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* StringAppendString(u* p0, u* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void StringClear(u* p0);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringGetBuffer(u* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateMemory(uint p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    /// <summary>
    /// AddRefCounted and the other AddRef helpers below wrap their count update in
    /// EnterCriticalSection and LeaveCriticalSection on a section stored inside the counted object.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeExceptionBlock(void* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _invalid_parameter_noinfo();

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* CopyExceptionFrom(exception* p0, exception* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* InitExceptionFromMessage(exception* p0, sbyte** p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe exception* InitExceptionEmpty(exception* p0);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyException(exception* p0);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetExceptionMessage(exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateStringBuffer(uint p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitEncryptor(QUARK.ENCRYPT.Encryptor* p0, QUARK.ENCRYPT.Encryptor.Key* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe QUARK.CHAINFILEENCRYPT.ChainFileEncrypt* InitChainFileEncrypt(QUARK.CHAINFILEENCRYPT.ChainFileEncrypt* p0, QUARK.ENCRYPT.Encryptor* p1, IIOMedia* p2, byte p3, int p4, int p5, byte p6, ushort p7);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ResetEncryptor(QUARK.ENCRYPT.Encryptor* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe QUARK.ENCRYPT.Encryptor* CloneEncryptor(QUARK.ENCRYPT.Encryptor* p0);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetEndOfFile(void* p0);

    /// <summary>
    /// SetFilePointer returns the new low 32 bits of the position, or uint.MaxValue on failure; the
    /// helpers below pass null for the high part, so only 32-bit offsets are used, and the last
    /// argument picks the start point (0 begin, 1 current, 2 end).
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SetFilePointer(void* p0, int p1, int* p2, uint p3);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetFileSize(void* p0, uint* p1);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateFileW(ushort* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* StringAssignAscii(u* p0, sbyte* p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CopyWideString(ushort* p0, uint p1, ushort* p2);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void OutputDebugStringA(sbyte* p0);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetTimeFormatA(uint p0, uint p1, _SYSTEMTIME* p2, sbyte* p3, sbyte* p4, int p5);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateFormatA(uint p0, uint p1, _SYSTEMTIME* p2, sbyte* p3, sbyte* p4, int p5);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateDirectoryW(ushort* p0, _SECURITY_ATTRIBUTES* p1);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SHGetFolderPathW(HWND__* p0, int p1, void* p2, uint p3, ushort* p4);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscat_s(ushort* p0, uint p1, ushort* p2);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetDateFormatW(uint p0, uint p1, _SYSTEMTIME* p2, ushort* p3, ushort* p4, int p5);

    [DllImport("", CallingConvention=CallingConvention.StdCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetLocalTime(_SYSTEMTIME* p0);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hn* StringConstructFill(u* p0, hn* p1, hn p2, hn p3);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hn* StringConstructCopy(u* p0, hn* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe hn* StringAssignCopy(u* p0, hn* p1);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint StringFindChar(u* p0, sbyte p1, uint p2);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* StringCStr(u* p0);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int toupper(int p0);

    [DllImport("", CallingConvention=CallingConvention.ThisCall, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe u* StringAppendChar(u* p0, sbyte p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* realloc(void* p0, uint p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeMemory(void* p0);

    /// <summary>
    /// calloc and malloc back AllocateZeroedHandle and AllocateHandle, which check only the main
    /// block for null.
    /// </summary>
    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* calloc(uint p0, uint p1);

    [DllImport("", CallingConvention=CallingConvention.Cdecl, EntryPoint="", SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* malloc(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe short CloseComponent(ComponentInstanceRecord* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DisposeHandle(sbyte** p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetHandleSize(sbyte** p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsExportDoExport(ComponentInstanceRecord* p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsExportSetCompressionQuality(ComponentInstanceRecord* p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsExportSetOutputHandle(ComponentInstanceRecord* p0, sbyte** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GraphicsExportSetInputPicture(ComponentInstanceRecord* p0, Picture** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe short OpenADefaultComponent(uint p0, uint p1, ComponentInstanceRecord** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte** NewHandle(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void TerminateQTML();

    /// <summary>
    /// Pairs with TerminateQTML, which TerminateQuickTimeIfActive calls only when its flag byte is
    /// set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern short InitializeQTML(int p0);

    /// <summary>
    /// Returns false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason still
    /// equals uint.MaxValue; every other combination returns true. For example, dllmain reason 1
    /// with vcclrit at MaxValue gives false, reason 2 gives true, and a dllmain reason of MaxValue
    /// gives true before vcclrit is checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeRuntimeStopped()
    {
        int num;
        // A dllmain reason equal to uint.MaxValue makes num 0, and the method returns true
        // straight away.
        if (Module1.__native_dllmain_reason == 4294967295u)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        if ((byte)num == 0)
        {
            return true;
        }
        int num1;
        if (Module1.__native_vcclrit_reason == 4294967295u)
        {
            num1 = 0;
        }
        else
        {
            num1 = 1;
        }
        if ((byte)num1 != 0)
        {
            return true;
        }
        int num2;
        // Reason 1 or 0 yields num2 = 0 and so false; any other reason yields true.
        if ((Module1.__native_dllmain_reason == 1u ? (byte)1 : (byte)0) == 0 && (Module1.__native_dllmain_reason == 0u ? (byte)1 : (byte)0) == 0)
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        return (byte)num2 != 0;
    }

    /// <summary>
    /// Ignores cookie and always returns 0; GC.KeepAlive only keeps a freshly boxed int alive until
    /// this call, so in practice the method returns 0.
    /// </summary>
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        GC.KeepAlive(0x7fffffff);
        return 0;
    }

    /// <summary>
    /// True when bes() returns true and ji is false, or when bet() returns true, jk is false and
    /// __native_startup_state is 0; any other combination gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunExitCallbacks()
    {
        int num;
        if ((Module1.bes() && !Module1.ji ? true : Module1.bet() && !Module1.jk && (Module1.__native_startup_state == 0)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// These seven setters only reset one field each and touch neither the exit lists nor the
    /// handle slot; clearing exitCallbackGate re-arms OnAppDomainUnload for one more run.
    /// </summary>
    internal static void ClearExitHooksActive()
    {
        Module1.exitHooksActive = 0;
    }

    internal static void ClearExitCallbackGate()
    {
        Module1.exitCallbackGate = 0;
    }

    internal static void ClearShutdownPending()
    {
        Module1.shutdownPending = false;
    }

    internal static void ClearExitProgressState()
    {
        Module1.exitProgressState = 0;
    }

    internal static void ClearShutdownState()
    {
        Module1.shutdownState = 0;
    }

    internal static void ClearLoadProgressState()
    {
        Module1.loadProgressState = 0;
    }

    internal static void ClearStartupState()
    {
        Module1.startupState = 0;
    }

    /// <summary>
    /// The message goes into c's handle slot before bev runs, so code that later reads the slot
    /// through GetHandleMessage reports this text if bev throws.
    /// </summary>
    internal unsafe static void ReportDefaultAppDomainLoadFailure(LanguageSupport* c)
    {
        Module1.SetHandleMessage((GcHandleHolder*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.bev();
    }

    /// <summary>
    /// The message is set first and OnAppDomainUnload is registered second; LoadLanguageSupport's
    /// catch reports whatever text was last stored in the slot of the same c, so the order decides
    /// which message a failure shows.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(LanguageSupport* c)
    {
        Module1.SetHandleMessage((GcHandleHolder*)c, "The C++ module failed to load during registration for the unload events.\n");
        Module1.RegisterUnloadHandler(new EventHandler(Module1.OnAppDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and then clears ji. _cexit runs only when jo is set; after it,
    /// __native_startup_state goes back to 0 and jo is cleared, so a second call skips _cexit. jk
    /// is cleared either way, cookie is unused and the result is always 0.
    /// </summary>
    internal unsafe static int RunExitCallbackAndCleanup(void* cookie)
    {
        Module1._exit_callback();
        Module1.ji = false;
        if (Module1.jo)
        {
            Module1._cexit();
            Module1.__native_startup_state = 0;
            Module1.jo = false;
        }
        Module1.jk = false;
        return 0;
    }

    /// <summary>
    /// Runs the app exit callback at most once each time the gate is armed, and calls bfm only when
    /// this call brought jl to zero.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnAppDomainUnload(object source, EventArgs arguments)
    {
        // Both tests are needed: exitHooksActive must be nonzero, and the exchange returns 0 only
        // to the first caller after the gate was cleared, so repeated or concurrent unload events
        // cannot run the callback twice.
        if ((Module1.exitHooksActive != 0 && Interlocked.Exchange(ref Module1.exitCallbackGate, 1) == 0))
        {
            // jl is decremented before the callback so that num records whether this call took the
            // count to zero; bfm then runs only after the callback has finished.
            bool num = Interlocked.Decrement(ref Module1.jl) == 0;
            Module1.RunAppExitCallback();
            if (num)
            {
                Module1.bfm();
            }
        }
    }

    /// <summary>
    /// Undoes the increment that LoadLanguageSupport made to jl when loading fails, using the same
    /// rule as OnAppDomainUnload: bfm runs when the count reaches zero. An exception raised by this
    /// cleanup goes to ReportNestedException together with the original failure, so neither is lost
    /// and nothing escapes from here.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void ReleaseOnFailure(LanguageSupport* c, Exception innerException)
    {
        try
        {
            bool num = (Interlocked.Decrement(ref Module1.jl) == 0 ? (byte)1 : (byte)0) != 0;
            Module1.RunAppExitCallback();
            if (num)
            {
                Module1.bfm();
            }

        }
        catch (Exception exception)
        {
            Exception exception1 = exception;
            Module1.ReportNestedException(innerException, exception1);
        }
    }

    /// <summary>
    /// Stores the generic load-failure message, increments jl and then calls bfj. Any exception is
    /// reported through ReportFatalError with the text currently held in the handle slot, which
    /// later SetHandleMessage calls, such as the one in RegisterUnloadEvents, may have replaced.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void LoadLanguageSupport(LanguageSupport* c)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Module1.SetHandleMessage((GcHandleHolder*)c, "The C++ module failed to load.\n");
            // The increment sits in the finally block of an empty try inside a constrained region
            // because the runtime does not break into finally blocks with an asynchronous thread
            // abort; flag therefore becomes true only together with the increment, and the catch
            // relies on flag to know whether jl must be undone.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref Module1.jl);
                flag = true;
            }

            Module1.bfj(c);

        }
        catch (Exception exception)
        {
            Exception exception1 = exception;
            if (flag)
            {
                // The rollback happens before the fatal report, so jl is already balanced when the
                // failure is reported.
                Module1.ReleaseOnFailure(c, exception1);
            }
            Module1.ReportFatalError(Module1.GetHandleMessage((GcHandleHolder*)c), exception1);
        }
    }

    /// <summary>
    /// Both wrappers treat LanguageSupport as a GcHandleHolder whose first 4 bytes hold the handle
    /// value.
    /// </summary>
    internal unsafe static LanguageSupport* AllocateHandleSlot(LanguageSupport* c)
    {
        Module1.AllocateGcHandle((GcHandleHolder*)c);
        return c;
    }

    internal unsafe static void FreeHandleSlot(LanguageSupport* c)
    {
        Module1.FreeGcHandle((GcHandleHolder*)c);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value as a 32-bit int in the
    /// first 4 bytes of c; SetHandleMessage fills the target later, and FreeGcHandle must be called
    /// exactly once to release the handle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static GcHandleHolder* AllocateGcHandle(GcHandleHolder* c)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)c = (int)handle.ToPointer();
        return c;
    }

    /// <summary>
    /// Frees the handle and writes 0 into the slot. The slot must hold a live handle when this is
    /// called, because converting a 0 value back to a GCHandle throws.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeGcHandle(GcHandleHolder* c)
    {
        ((GCHandle)new IntPtr(*(int*)c)).Free();
        *(int*)c = 0;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place, so no new handle is allocated and the
    /// slot simply stops referring to the previous string.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static GcHandleHolder* SetHandleMessage(GcHandleHolder* c, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)c);
        handle.Target = t;
        return c;
    }

    /// <summary>
    /// Casts the target to string, so the slot must hold a string or null; a null target returns
    /// null.
    /// </summary>
    internal unsafe static string GetHandleMessage(GcHandleHolder* c)
    {
        return (string)((GCHandle)new IntPtr(*(int*)c)).Target;
    }

    /// <summary>
    /// Hands the address of bga to _atexit_m_appdomain so that it is placed on the app-domain exit
    /// list.
    /// </summary>
    internal unsafe static void RegisterAtExitCallback()
    {
        Module1._atexit_m_appdomain((delegate*<void>)(&Module1.bga));
    }

    /// <summary>
    /// Calls bfx only when bfy reports false and then asks bfy again, so the result shows whether
    /// bfx actually succeeded rather than assuming it did.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureExitListInitialized()
    {
        if (!Module1.bfy())
        {
            Module1.bfx();
        }
        return Module1.bfy();
    }

    /// <summary>
    /// Builds the exit list as a 128-byte unmanaged block from AllocHGlobal. The block is stored
    /// encoded in jv, jw (the end) is set equal to jv so the list starts empty, and ju records 32
    /// entries of 4 bytes. Returns 1 on success, or 0 when EnsureExitListInitialized fails, in
    /// which case nothing is allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int num = 0;
        // flag is always true here, so this is a plain test of the result being true.
        if (Module1.EnsureExitListInitialized() == flag)
        {
            // AllocHGlobal throws OutOfMemoryException rather than returning zero, which is why no
            // null check follows.
            IntPtr num1 = Marshal.AllocHGlobal(128);
            Module1.jv = (delegate*<void>*)Module1._encode_pointer(num1.ToPointer());
            Module1.jw = Module1.jv;
            Module1.ju = 32u;
            num = 1;

        }
        return num;
    }

    /// <summary>
    /// Uses the same layout as _initatexit_m but fills the app-domain list fields, and it returns 1
    /// even when EnsureExitListInitialized fails and no block is allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        if (Module1.EnsureExitListInitialized() == true)
        {
            IntPtr num = Marshal.AllocHGlobal(128);
            Module1.__onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(num.ToPointer());
            Module1.__onexitend_app_domain = Module1.__onexitbegin_app_domain;
            Module1.__exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Returns the GCHandle itself boxed as a ValueType, not its target; a 0 in the first 4 bytes
    /// gives null.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetGcHandleTarget(ModuleRecord* c)
    {
        uint num = (uint)(*(int*)c);
        if (num != 0u)
        {
            return (ValueType)GCHandle.FromIntPtr(new IntPtr((int)num));

        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer value is treated as a metadata method token of this module: it is truncated to
    /// int, resolved to a method handle, and the runtime entry point of that method is returned as
    /// a function pointer.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr num = Module1.GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
        return (delegate*<void*>)num.ToPointer();
    }

    /// <summary>
    /// This GetGuid getter and the ones below return copies of static _GUID fields by value, so
    /// callers cannot change the stored GUIDs through the result.
    /// </summary>
    internal static _GUID GetGuidUu()
    {
        return Module1.uu;
    }

    internal static _GUID GetGuidUp()
    {
        return Module1.up;
    }

    /// <summary>
    /// Every GetContentsTypeCode overload returns 3 whatever the pointer type or the data it points
    /// to; the argument types only decide which overload is picked.
    /// </summary>
    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, sbyte* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, byte* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, short* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, ushort* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, int* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, uint* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, long* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, ulong* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, float* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, double* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, _GUID* h)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, byte** h, int* l)
    {
        return 3;
    }

    internal unsafe static int GetContentsTypeCode(BaseDictionaryContents* c, ushort** h, int* l)
    {
        return 3;
    }

    internal static _GUID GetGuidUi()
    {
        return Module1.ui;
    }

    internal static _GUID GetGuidUh()
    {
        return Module1.uh;
    }

    internal static _GUID GetGuidUg()
    {
        return Module1.ug;
    }

    internal static _GUID GetGuidUf()
    {
        return Module1.uf;
    }

    internal static _GUID GetGuidUe()
    {
        return Module1.ue;
    }

    internal static _GUID GetGuidUd()
    {
        return Module1.ud;
    }

    internal static _GUID GetGuidUc()
    {
        return Module1.uc;
    }

    internal static _GUID GetGuidUb()
    {
        return Module1.ub;
    }

    internal static _GUID GetGuidUa()
    {
        return Module1.ua;
    }

    internal static _GUID GetGuidTz()
    {
        return Module1.tz;
    }

    internal static _GUID GetGuidTo()
    {
        return Module1.to;
    }

    internal static _GUID GetGuidTn()
    {
        return Module1.tn;
    }

    internal static _GUID GetGuidTk()
    {
        return Module1.tk;
    }

    internal static _GUID GetGuidTj()
    {
        return Module1.tj;
    }

    /// <summary>
    /// Reads the pointer held at byte 4 of the wrapper; GetExtractInfo, GetMetaDataReader and the
    /// other small getters below rely on the same one-pointer-at-offset-4 layout.
    /// </summary>
    internal unsafe static IQXPDictionary* GetDictionaryFromCom(bn* c)
    {
        return (IQXPDictionary*)*(int*)((byte*)c + 4);
    }

    /// <summary>
    /// The cs node helpers share this layout: left link at byte 0, parent at 4, right at 8, stored
    /// value at 12, a color byte at 20 and a nil flag byte at 21.
    /// </summary>
    internal unsafe static cs._Node** GetNodeLeftLink(cs._Node* _Pnode)
    {
        return (cs._Node**)_Pnode;
    }

    internal unsafe static cs._Node** GetNodeParentLink(cs._Node* _Pnode)
    {
        return (cs._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static cs._Node** GetNodeRightLink(cs._Node* _Pnode)
    {
        return (cs._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Builds an iterator whose first word is the owning container and whose second word is the
    /// header node that the container holds at offset 4; IteratorEquals checks exactly these two
    /// words.
    /// </summary>
    internal unsafe static aw.iterator* MakeIterator(aw* c, aw.iterator* _Result)
    {
        *(int*)((byte*)_Result + 4) = *(int*)((byte*)c + 4);
        *(int*)_Result = (int)c;
        return _Result;
    }

    /// <summary>
    /// The node size and the allocator argument are ignored; the node is released with delete.
    /// </summary>
    internal unsafe static void DeallocateNode(ct* c, cs._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    internal unsafe static sbyte* GetNodeIsNilFlag(cs._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    /// <summary>
    /// The offset is applied to the header node the container stores at offset 4, not to the
    /// container itself: +8 from the header here, and +4 in GetTailLink.
    /// </summary>
    internal unsafe static cs._Node** GetHeadLink(aw* c)
    {
        return (cs._Node**)(*(int*)((byte*)c + 4) + 8);
    }

    internal unsafe static cs._Node** GetTailLink(aw* c)
    {
        return (cs._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    /// <summary>
    /// Both iterators must carry the same nonzero container word, otherwise
    /// _invalid_parameter_noinfo is called before the comparison; equality is then decided by the
    /// node word at offset 4 alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IteratorEquals(aw.const_iterator* c, aw.const_iterator* _Right)
    {
        int num = *(int*)c;
        if (num == 0 || num != *(int*)_Right)
        {
            Module1._invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0) != 0;
    }

    internal unsafe static sbyte* GetNodeColorFlag(cs._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    /// <summary>
    /// Frees every node of a subtree, stopping at nodes whose nil flag at byte 21 is set. For each
    /// real node the right subtree is erased recursively, the walk moves to the left child, and the
    /// node is deleted, so recursion follows right links while left links are handled by the loop.
    /// A root with only a left chain of three nodes loops three times, and each recursive call
    /// returns at once on a nil right link.
    /// </summary>
    internal unsafe static void EraseSubtree(aw* c, cs._Node* _Rootnode)
    {
        cs._Node* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                Module1.EraseSubtree(c, (cs._Node*)*(int*)((byte*)node + 8));
                // The left link must be read before delete, because the node's memory is released
                // by that call.
                node = (cs._Node*)*(int*)node;
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// bmm advances the iterator in place, and the same pointer is returned.
    /// </summary>
    internal unsafe static aw.iterator* IteratorPreIncrement(aw.iterator* c)
    {
        Module1.bmm((aw.const_iterator*)c);
        return c;
    }

    internal unsafe static cs._Node* GetIteratorNode(aw.const_iterator* c)
    {
        return (cs._Node*)*(int*)((byte*)c + 4);
    }

    /// <summary>
    /// Always clears the out pointer and returns E_NOINTERFACE (0x80004002), so this method never
    /// hands out an interface whatever GUID is asked for.
    /// </summary>
    internal unsafe static int QueryInterfaceNotSupported(ba* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    /// <summary>
    /// Increments the reference count under the critical section stored 28 bytes before c, with the
    /// count itself 32 bytes before c. The count is read again while the lock is still held, so the
    /// returned value is the one this call produced and not one changed later by another thread.
    /// For a count of 2, the call stores 3 and returns 3.
    /// </summary>
    internal unsafe static uint AddRefCounted(ba* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c - 28);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c - 32) = *(int*)((byte*)c - 32) + 1;
        int count = *(int*)((byte*)c - 32);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedB(bb* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    /// <summary>
    /// Follows the same locking rule as AddRefCounted, but here the count sits at offset 4 and the
    /// critical section at offset 8, after c; AddRefD through AddRefK and AddRefA use this layout
    /// as well.
    /// </summary>
    internal unsafe static uint AddRefB(bb* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedD(bd* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefD(bd* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedE(be* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefE(be* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedG(bg* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    /// <summary>
    /// Uses the negative layout of AddRefCounted: count at c - 32 and lock at c - 28.
    /// </summary>
    internal unsafe static uint AddRefG(bg* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c - 28);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c - 32) = *(int*)((byte*)c - 32) + 1;
        int count = *(int*)((byte*)c - 32);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedH(bh* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefH(bh* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedI(bi* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefI(bi* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedJ(bj* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefJ(bj* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static int QueryInterfaceNotSupportedK(bk* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefK(bk* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    internal unsafe static IQXPExtractInfo* GetExtractInfo(et* c)
    {
        return (IQXPExtractInfo*)*(int*)((byte*)c + 4);
    }

    internal unsafe static IQXPMetaDataReader* GetMetaDataReader(eu* c)
    {
        return (IQXPMetaDataReader*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataPreview60* GetDataPreview60(ez* c)
    {
        return (QXPDataPreview60*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataStringArray* GetStringArray(fa* c)
    {
        return (QXPDataStringArray*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataStringArray* GetStringArrayAlt(fa* c)
    {
        return (QXPDataStringArray*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataMutatorString* GetMutatorString(fb* c)
    {
        return (QXPDataMutatorString*)*(int*)((byte*)c + 4);
    }

    /// <summary>
    /// Strict less-than on unsigned values; equal values give false, which is the ordering a sorted
    /// tree needs to spot duplicate keys.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareUnsignedLess(ay* c, uint* _Left, uint* _Right)
    {
        return (*_Left < *_Right ? (byte)1 : (byte)0) != 0;
    }

    /// <summary>
    /// fd nodes keep their value at byte 12, like cs nodes.
    /// </summary>
    internal unsafe static uint* GetNodeValuePointer(fd._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 12);
    }

    /// <summary>
    /// Same two-word iterator form as MakeIterator: container first, header node from offset 4
    /// second.
    /// </summary>
    internal unsafe static ex.iterator* MakeExIterator(ex* c, ex.iterator* _Result)
    {
        *(int*)((byte*)_Result + 4) = *(int*)((byte*)c + 4);
        *(int*)_Result = (int)c;
        return _Result;
    }

    /// <summary>
    /// Applies the same container check and node comparison as IteratorEquals to ex iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ExIteratorEquals(ex.const_iterator* c, ex.const_iterator* _Right)
    {
        int num = *(int*)c;
        if (num == 0 || num != *(int*)_Right)
        {
            Module1._invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0) != 0;
    }

    internal unsafe static fd._Node* GetExIteratorNode(ex.const_iterator* c)
    {
        return (fd._Node*)*(int*)((byte*)c + 4);
    }

    internal unsafe static sbyte* GetExNodeIsNil(fd._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal unsafe static fd._Node** GetExNodeRight(fd._Node* _Pnode)
    {
        return (fd._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static fd._Node** GetExHeadLink(ex* c)
    {
        return (fd._Node**)(*(int*)((byte*)c + 4) + 8);
    }

    internal unsafe static uint* GetExValuePointer(fe* _Val)
    {
        return (uint*)_Val;
    }

    /// <summary>
    /// bqr moves the iterator forward in place; ExIteratorPreDecrement uses bqq to move it back.
    /// </summary>
    internal unsafe static ex.iterator* ExIteratorPostIncrement(ex.iterator* c)
    {
        Module1.bqr((ex.const_iterator*)c);
        return c;
    }

    internal unsafe static ex.iterator* ExIteratorPreDecrement(ex.iterator* c)
    {
        Module1.bqq((ex.const_iterator*)c);
        return c;
    }

    internal unsafe static sbyte* GetExNodeColor(fd._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal unsafe static fd._Node** GetExNodeLeft(fd._Node* _Pnode)
    {
        return (fd._Node**)_Pnode;
    }

    internal unsafe static fd._Node** GetExNodeParent(fd._Node* _Pnode)
    {
        return (fd._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static fd._Node** GetExTailLink(ex* c)
    {
        return (fd._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    internal unsafe static void DeallocateExNode(fg* c, fd._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Takes two pointers and has an empty body, so nothing is freed through this overload.
    /// </summary>
    internal unsafe static void delete(void* c, void* h)
    {
    }

    /// <summary>
    /// Only the low byte counts: 7 becomes 117, 255 becomes 254 because the byte addition wraps
    /// (255 + 255 = 510, whose low byte is 254), and any other byte is returned unchanged. A
    /// holdingValue of 0x1FF gives 254, and 0x107 gives 117.
    /// </summary>
    internal unsafe static byte DecodeCompressedByte(CompressedReader* c, uint holdingValue)
    {
        byte num = (byte)(holdingValue & 255);
        int value = num;
        if (value == 7)
        {
            num = 117;
        }
        else if (value == 255)
        {
            num = (byte)(num + 255u);
        }
        return num;
    }

    /// <summary>
    /// Releases the buffer at offset 4 if there is one, then zeroes the three words at 4, 8 and 12,
    /// so the vector reads as empty even when it held no buffer.
    /// </summary>
    internal unsafe static void ClearVectorStorage(fp* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        if (num != 0)
        {
            Module1.delete((void*)num);
        }
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        *(int*)((byte*)c + 12) = 0;
    }

    internal unsafe static void ClearByteVectorStorage(fq* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        if (num != 0)
        {
            Module1.delete((void*)num);
        }
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        *(int*)((byte*)c + 12) = 0;
    }

    internal unsafe static QXPDataPreview70* GetDataPreview70(fo* c)
    {
        return (QXPDataPreview70*)*(int*)((byte*)c + 4);
    }

    /// <summary>
    /// Counts the 4-byte elements between the pointers at offsets 4 and 8, not bytes, and a null
    /// start gives 0. With a start of 0x1000 and 0x1010 at offset 8, the result is 16 &gt;&gt; 2 =
    /// 4.
    /// </summary>
    internal unsafe static uint GetVectorCapacity(fp* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        int num2;
        if (num == 0)
        {
            num2 = 0;
        }
        else
        {
            num2 = (*(int*)((byte*)c + 8) - (int)num) >> 2;
        }
        return (uint)num2;
    }

    /// <summary>
    /// Writes the single value *_Val into _Count slots and returns one past the last slot written;
    /// with _Count 0 nothing is written and _Ptr is returned.
    /// </summary>
    internal unsafe static uint* CopyUintRange(fp* c, uint* _Ptr, uint _Count, uint* _Val)
    {
        uint num = _Count;
        uint* numPointer = _Ptr;
        if (0 < _Count)
        {
            do
            {
                *numPointer = *_Val;
                num = num - 1;
                numPointer = numPointer + 1;
            }
            while (num > 0u);
        }
        return _Ptr + _Count;
    }

    /// <summary>
    /// Byte count between offsets 4 and 8; there is no shift because each element is a single byte.
    /// </summary>
    internal unsafe static uint GetByteVectorSize(fq* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        int num1;
        if (num == 0)
        {
            num1 = 0;
        }
        else
        {
            num1 = *(int*)((byte*)c + 8) - (int)num;
        }
        return (uint)num1;
    }

    internal unsafe static byte* CopyByteRange(fq* c, byte* _Ptr, uint _Count, byte* _Val)
    {
        uint num = _Count;
        byte* numPointer = _Ptr;
        if (0u < _Count)
        {
            do
            {
                *numPointer = *_Val;
                num = num - 1;
                numPointer++;
            }
            while (num > 0u);
        }
        return _Ptr + _Count;
    }

    internal unsafe static void DeallocateUintBuffer(EmptyValueA* c, uint* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    internal unsafe static void DeallocateByteBuffer(EmptyValueB* c, byte* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Frees the block at offset 0 only when it is nonzero and the ownership byte at 4 is set; a
    /// scope that does not own the block leaves it alone.
    /// </summary>
    internal unsafe static void ReleaseScopeHandle(QUARK.Scope.fn* c)
    {
        uint num = (uint)(*(int*)c);
        if (num != 0 && *((byte*)c + 4) != 0)
        {
            Module1.FreeExceptionBlock((void*)num);
        }
    }

    /// <summary>
    /// Moves the elements in [_First, _Last) to _Ptr with memmove_s, passing the byte count as both
    /// the destination size and the length, so overlapping ranges are copied correctly; returns
    /// _Ptr plus the element count. For 5 elements, 20 bytes move and the result is _Ptr + 5.
    /// </summary>
    internal unsafe static uint* MoveUintRangeForward(fp* c, uint* _First, uint* _Last, uint* _Ptr)
    {
        int num;
        uint num1 = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        num = (int)num1 * 4;
        uint* numPointer = (uint*)((byte*)_Ptr + num);
        if (num1 > 0u)
        {
            Module1.memmove_s(_Ptr, (uint)num, _First, (uint)num);
        }
        return numPointer;
    }

    /// <summary>
    /// Here _Dest is the end of the target range: the elements land just before it, and the start
    /// of that range is returned. Moving 3 elements with _Dest at slot 10 fills slots 7 to 9 and
    /// returns slot 7.
    /// </summary>
    internal unsafe static uint* MoveUintRangeBackward(uint* _First, uint* _Last, uint* _Dest)
    {
        int num;
        int num1 = (int)(((byte*)_Last - (byte*)_First) >> 2);
        num = num1 * 4;
        uint* numPointer = (uint*)((byte*)_Dest - num);
        if (num1 > 0)
        {
            Module1.memmove_s(numPointer, (uint)num, _First, (uint)num);
        }
        return numPointer;
    }

    /// <summary>
    /// Byte version of MoveUintRangeForward; the element count and the byte count are the same
    /// number.
    /// </summary>
    internal unsafe static byte* MoveByteRangeForward(fq* c, byte* _First, byte* _Last, byte* _Ptr)
    {
        uint num = (uint)(int)(_Last - _First);
        byte* numPointer = _Ptr + (int)num;
        if (num > 0u)
        {
            Module1.memmove_s(_Ptr, num, _First, num);
        }
        return numPointer;
    }

    internal unsafe static byte* MoveByteRangeBackward(byte* _First, byte* _Last, byte* _Dest)
    {
        int num = (int)(_Last - _First);
        byte* numPointer = _Dest - num;
        if (num > 0)
        {
            Module1.memmove_s(numPointer, (uint)num, _First, (uint)num);
        }
        return numPointer;
    }

    /// <summary>
    /// Reverses all four bytes: each 16-bit half has its two bytes swapped and the halves trade
    /// places, so 0x11223344 becomes 0x44332211.
    /// </summary>
    internal unsafe static void SwapWordBytes(uint* l)
    {
        uint num = *l;
        ushort num1 = (ushort)(num >> 16);
        ushort num2 = (ushort)num;
        *l = (uint)((ushort)(num2 << 8 | num2 >> 8) << 16 | (ushort)(num1 << 8 | num1 >> 8));
    }

    /// <summary>
    /// Maps a document version value to a code: 67 gives 1, 68 or 69 give 0, and anything else
    /// gives -1. The unsigned subtraction covers 68 and 69 in one test, because values below 68
    /// wrap around to large numbers.
    /// </summary>
    internal static int GetDocumentVersionCode(short docVersion)
    {
        int num = -1;
        int num1 = docVersion;
        if (num1 == 67)
        {
            num = 1;
        }
        else if ((uint)(num1 - 68) <= 1u)
        {
            num = 0;
        }
        return num;
    }

    /// <summary>
    /// The short at offset 20 picks the code page: 18761, the value IsBigEndian treats as
    /// little-endian, gives 1252 (Windows Latin-1), and any other value gives 28591 (ISO-8859-1).
    /// AppendEncodedBytes later passes this number to Encoding.GetEncoding.
    /// </summary>
    internal unsafe static Encoding GetReaderEncoding(BaseFormatReader* c)
    {
        int num;
        if (*(short*)((byte*)c + 20) != 18761)
        {
            num = 28591;
        }
        else
        {
            num = 1252;
        }
        return (Encoding)num;
    }

    internal unsafe static QXPDataString* GetDataString(fz* c)
    {
        return (QXPDataString*)*(int*)((byte*)c + 4);
    }

    internal unsafe static float GetFloatAt32(gg* c)
    {
        return *(float*)((byte*)c + 32);
    }

    internal unsafe static gg* GetGgPointer(gb* c)
    {
        return (gg*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataMutatorString* GetMutatorStringA(fb* c)
    {
        return (QXPDataMutatorString*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataMutatorString* GetMutatorStringB(fb* c)
    {
        return (QXPDataMutatorString*)*(int*)((byte*)c + 4);
    }

    internal unsafe static DataDictionary* GetDataDictionary(gd* c)
    {
        return (DataDictionary*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataDictionary* GetDictionaryA(ge* c)
    {
        return (QXPDataDictionary*)*(int*)((byte*)c + 4);
    }

    internal unsafe static QXPDataDictionary* GetDictionaryB(ge* c)
    {
        return (QXPDataDictionary*)*(int*)((byte*)c + 4);
    }

    /// <summary>
    /// This method, ReleaseEiHandle, ReleaseGwHandle and ReleaseGvHandle all free the handle held
    /// in the first 4 bytes and then zero the slot, so the slot must hold a live handle.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void ReleaseGcHandleSlot(gh* c)
    {
        ((GCHandle)new IntPtr(*(int*)c)).Free();
        *(int*)c = 0;
    }

    internal unsafe static gj._Node** GetGjNodeLeft(gj._Node* _Pnode)
    {
        return (gj._Node**)_Pnode;
    }

    internal unsafe static gj._Node** GetGjNodeRight(gj._Node* _Pnode)
    {
        return (gj._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The gj header node is read from offset 4 of fy, and the link sits at +4 of that header.
    /// </summary>
    internal unsafe static gj._Node** GetGjHeadLink(fy* c)
    {
        return (gj._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    internal unsafe static void EraseExSubtree(ex* c, fd._Node* _Rootnode)
    {
        fd._Node* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                Module1.EraseExSubtree(c, (fd._Node*)*(int*)((byte*)node + 8));
                node = (fd._Node*)*(int*)node;
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// gj nodes are packed tighter than cs nodes, with the color byte at 16 and the nil flag at 17;
    /// this is why EraseGjSubtree tests byte 17.
    /// </summary>
    internal unsafe static sbyte* GetGjNodeColor(gj._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 16);
    }

    internal unsafe static gj._Node** GetGjNodeParent(gj._Node* _Pnode)
    {
        return (gj._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static void DeallocateGjNode(gk* c, gj._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same walk as EraseSubtree (recurse right, loop left, delete), but byte 17 serves as the nil
    /// flag.
    /// </summary>
    internal unsafe static void EraseGjSubtree(fy* c, gj._Node* _Rootnode)
    {
        gj._Node* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 17) == 0)
        {
            do
            {
                Module1.EraseGjSubtree(c, (gj._Node*)*(int*)((byte*)node + 8));
                node = (gj._Node*)*(int*)node;
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 17) == 0);
        }
    }

    internal unsafe static int QueryInterfaceNotSupportedA(ga* c, _GUID* interfaceID, IUnknown** interfaceObject)
    {
        *(int*)interfaceObject = 0;
        return -2147467262;
    }

    internal unsafe static uint AddRefA(ga* c)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((byte*)c + 8);
        Module1.EnterCriticalSection(section);
        *(int*)((byte*)c + 4) = *(int*)((byte*)c + 4) + 1;
        int count = *(int*)((byte*)c + 4);
        Module1.LeaveCriticalSection(section);
        return (uint)count;
    }

    /// <summary>
    /// Runs only when byteOrder is not 18761 and the 16-bit field at offset 12 of info equals 32.
    /// The pixel data starts at the handle's block plus the offset stored at info + 8 and spans
    /// info[4] * info[0] 32-bit words. In each word, byte 0 and byte 2 are swapped while bytes 1
    /// and 3 stay, so 0xAABBCCDD becomes 0xAADDCCBB.
    /// </summary>
    internal unsafe static void SwapImagePixels32(sbyte** handle, QUARK.QXPMETADATA.XG.XImageInfo* info, short byteOrder)
    {
        if (byteOrder != 18761 && *(ushort*)((byte*)info + 12) == 32)
        {
            uint* numPointer = (uint*)(*(int*)((byte*)info + 8) + *(int*)handle);
            uint* end = (uint*)((byte*)numPointer + *(int*)((byte*)info + 4) * *(int*)info * 4);
            while (numPointer < end)
            {
                // Rotating by 16 bits lines byte 2 up with byte 0. XOR with the original and the
                // 0x00FF00FF mask keep the difference only in bytes 0 and 2, and the final XOR
                // applies that difference, so bytes 1 and 3 end up unchanged.
                uint num = *numPointer;
                *numPointer = ((num >> 16 | num << 16) ^ num) & 16711935u ^ num;
                numPointer = numPointer + 1;
            }
        }
    }

    /// <summary>
    /// The size is the word stored at offset 36 of the binary object.
    /// </summary>
    internal unsafe static uint GetBinarySize(QXPDataBinary* c)
    {
        return (uint)(*(int*)((byte*)c + 36));
    }

    [DebuggerStepThrough]
    internal unsafe static void ReleaseEiHandle(ei* c)
    {
        ((GCHandle)new IntPtr(*(int*)c)).Free();
        *(int*)c = 0;
    }

    internal unsafe static uint* GetNodeValueUint(cs._Node* _Pnode)
    {
        return (uint*)((byte*)_Pnode + 12);
    }

    internal unsafe static uint* GetGqValuePointer(gq* _Val)
    {
        return (uint*)_Val;
    }

    internal unsafe static aw.iterator* IteratorPostIncrement(aw.iterator* c)
    {
        Module1.byf((aw.const_iterator*)c);
        return c;
    }

    /// <summary>
    /// Copies a string into a caller buffer whose capacity in UTF-16 units is passed in *length,
    /// and sets *length to the number of units used including the terminator, which is the smaller
    /// of the string length + 1 and the capacity. With a null buffer it only reports that size.
    /// Copying stops one unit short of *length and the last unit is always set to 0, so long
    /// strings are cut off.
    /// </summary>
    internal unsafe static void CopyStringToBuffer(string @string, ushort* buffer, uint* length)
    {
        uint num;
        uint available = *length;
        // For example, "abc" with capacity 10 sets *length to 4 and writes a, b, c, 0; with
        // capacity 2 it sets 2 and writes a, 0; with capacity 0 it writes nothing.
        if ((uint)(@string.Length + 1) < available)
        {
            num = (uint)(@string.Length + 1);
        }
        else
        {
            num = available;
        }
        *length = num;
        if (buffer != null && num > 0u)
        {
            CharEnumerator charEnumerator = @string.GetEnumerator();
            int num1 = 0;
            // When *length is 1 the loop is skipped and only the terminator is written, the same
            // result as for an empty string.
            if (0u < *length - 1)
            {
                while (charEnumerator.MoveNext())
                {
                    buffer[num1] = charEnumerator.Current;
                    num1 = num1 + 1;
                    if ((uint)num1 >= *length - 1)
                    {
                        break;
                    }
                }

            }
            buffer[*length - 1] = 0;
        }
    }

    /// <summary>
    /// The string lives behind a GCHandle whose value is stored at offset 32, and that handle's
    /// target must be a string.
    /// </summary>
    internal unsafe static uint GetStringLength(QXPDataString* c)
    {
        return (uint)((string)((GCHandle)new IntPtr(*(int*)((byte*)c + 32))).Target).Length;
    }

    internal unsafe static void CopyDataStringToBuffer(QXPDataString* c, ushort* buffer, uint* length)
    {
        Module1.CopyStringToBuffer((string)((GCHandle)new IntPtr(*(int*)((byte*)c + 32))).Target, buffer, length);
    }

    /// <summary>
    /// Decodes length bytes using the code page number held in encoding and appends the text to the
    /// StringBuilder behind the handle at offset 32; a null buffer or a zero length leaves the
    /// builder unchanged.
    /// </summary>
    internal unsafe static void AppendEncodedBytes(QXPDataMutatorString* c, byte* buffer, uint length, Encoding encoding)
    {
        if (buffer != null && length > 0u)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)c + 32));
            ((System.Text.StringBuilder)handle.Target).Append(new string((sbyte*)buffer, 0, (int)length, System.Text.Encoding.GetEncoding((int)encoding)));
        }
    }

    internal unsafe static uint GetBuilderLength(QXPDataMutatorString* c)
    {
        return (uint)((System.Text.StringBuilder)((GCHandle)new IntPtr(*(int*)((byte*)c + 32))).Target).Length;
    }

    /// <summary>
    /// Turns the builder into a string first, then applies CopyStringToBuffer's sizing and cut-off
    /// rules.
    /// </summary>
    internal unsafe static void CopyBuilderToBuffer(QXPDataMutatorString* c, ushort* buffer, uint* length)
    {
        Module1.CopyStringToBuffer(((System.Text.StringBuilder)((GCHandle)new IntPtr(*(int*)((byte*)c + 32))).Target).ToString(), buffer, length);
    }

    /// <summary>
    /// The vector sits at offset 32 of the array object, so its start pointer is at 36 and its end
    /// at 40; the count is their difference divided by 4.
    /// </summary>
    internal unsafe static uint GetStringArrayCount(QXPDataStringArray* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 32 + 4));
        int num1;
        if (num == 0)
        {
            num1 = 0;
        }
        else
        {
            num1 = (*(int*)((byte*)c + 32 + 8) - (int)num) >> 2;
        }
        return (uint)num1;
    }

    [DebuggerStepThrough]
    internal unsafe static void ReleaseGwHandle(gw* c)
    {
        ((GCHandle)new IntPtr(*(int*)c)).Free();
        *(int*)c = 0;
    }

    /// <summary>
    /// Frees only the pointer array and zeroes its three words; the IQXPDataString objects the
    /// array pointed to are not touched.
    /// </summary>
    internal unsafe static void ClearStringVector(gx* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        if (num != 0)
        {
            Module1.delete((void*)num);
        }
        *(int*)((byte*)c + 4) = 0;
        *(int*)((byte*)c + 8) = 0;
        *(int*)((byte*)c + 12) = 0;
    }

    internal unsafe static uint GetStringVectorCapacity(gx* c)
    {
        uint num = (uint)(*(int*)((byte*)c + 4));
        int num1;
        if (num == 0)
        {
            num1 = 0;
        }
        else
        {
            num1 = (*(int*)((byte*)c + 8) - (int)num) >> 2;
        }
        return (uint)num1;
    }

    [DebuggerStepThrough]
    internal unsafe static void ReleaseGvHandle(gv* c)
    {
        ((GCHandle)new IntPtr(*(int*)c)).Free();
        *(int*)c = 0;
    }

    /// <summary>
    /// Fills _Count slots with the single pointer *_Val and returns one past the last slot; it
    /// copies pointer values only and changes no reference counts.
    /// </summary>
    internal unsafe static IQXPDataString** CopyDataStringPointers(gx* c, IQXPDataString** _Ptr, uint _Count, IQXPDataString** _Val)
    {
        uint num = _Count;
        IQXPDataString** qXPDataStringPointer = _Ptr;
        if (0 < _Count)
        {
            do
            {
                *qXPDataStringPointer = *_Val;
                num = num - 1;
                qXPDataStringPointer = qXPDataStringPointer + 1;
            }
            while (num > 0u);
        }
        return _Ptr + _Count;
    }

    internal unsafe static void DeallocateDataStringPointers(EmptyValueC* c, IQXPDataString** _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same memmove_s rules as MoveUintRangeForward, applied to an array of interface pointers.
    /// </summary>
    internal unsafe static IQXPDataString** MoveDataStringForward(gx* c, IQXPDataString** _First, IQXPDataString** _Last, IQXPDataString** _Ptr)
    {
        int intPtr;
        uint num = (uint)(int)(((byte*)_Last - (byte*)_First) >> 2);
        intPtr = (int)num * 4;
        IQXPDataString** qXPDataStringPointer = (IQXPDataString**)((byte*)_Ptr + intPtr);
        if (num > 0u)
        {
            Module1.memmove_s(_Ptr, (uint)intPtr, _First, (uint)intPtr);
        }
        return qXPDataStringPointer;
    }

    internal unsafe static IQXPDataString** MoveDataStringBackward(IQXPDataString** _First, IQXPDataString** _Last, IQXPDataString** _Dest)
    {
        int num;
        int num1 = (int)(((byte*)_Last - (byte*)_First) >> 2);
        num = num1 * 4;
        IQXPDataString** qXPDataStringPointer = (IQXPDataString**)((byte*)_Dest - num);
        if (num1 > 0)
        {
            Module1.memmove_s(qXPDataStringPointer, (uint)num, _First, (uint)num);
        }
        return qXPDataStringPointer;
    }

    /// <summary>
    /// Sets the file length: the file pointer of the handle at offset 8 moves to mediaSize bytes
    /// from the start, and SetEndOfFile then cuts or extends the file at that point. Returns 0 on
    /// success and -36 when either step fails; if SetFilePointer fails, SetEndOfFile is not
    /// attempted.
    /// </summary>
    internal unsafe static short SeekFileMedia(IOFileMedia* c, int mediaSize)
    {
        short num = -36;
        if (Module1.SetFilePointer((void*)*(int*)((byte*)c + 8), mediaSize, null, 0u) != 4294967295u)
        {
            int num1;
            if (Module1.SetEndOfFile((void*)*(int*)((byte*)c + 8)) == 0)
            {
                num1 = -36;
            }
            else
            {
                num1 = 0;
            }
            num = (short)num1;
        }
        return num;
    }

    /// <summary>
    /// Maps positionMode onto the Win32 start point: 2 means from the end, 3 means from the current
    /// position, and any other value, including 1, means from the start of the file. Returns -40
    /// when SetFilePointer fails and 0 otherwise. Mode 3 with offset -4 moves the pointer back four
    /// bytes from where it is.
    /// </summary>
    internal unsafe static short SetFileMediaPosition(IOFileMedia* c, short positionMode, int offset)
    {
        uint num = 0;
        int num1 = positionMode;
        if (num1 == 2)
        {
            num = 2;
        }
        else if (num1 == 3)
        {
            num = 1;
        }
        int num2;
        if (Module1.SetFilePointer((void*)*(int*)((byte*)c + 8), offset, null, num) == 4294967295u)
        {
            num2 = -40;
        }
        else
        {
            num2 = 0;
        }
        return (short)num2;
    }

    /// <summary>
    /// A zero move from the current position reports the position without changing it. *dataPos is
    /// written even on failure, receiving -1, and the result is then -52.
    /// </summary>
    internal unsafe static short GetFileMediaPosition(IOFileMedia* c, int* dataPos)
    {
        uint num = Module1.SetFilePointer((void*)*(int*)((byte*)c + 8), 0, null, 1u);
        *dataPos = (int)num;
        int num1;
        if (num != 4294967295u)
        {
            num1 = 0;
        }
        else
        {
            num1 = -52;
        }
        return (short)num1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasFileHandle(IOFileMedia* c)
    {
        int num;
        if (*(int*)((byte*)c + 8) == 0)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Creates the error log lazily: the first call allocates 4 bytes and runs caj on them, and aiy
    /// is then set to 1 so later calls return aiz directly. If the allocation fails, aiz stays null
    /// and, because aiy is still set, every later call returns null without trying again.
    /// </summary>
    internal unsafe static Log.ErrorLog* GetErrorLogInstance()
    {
        if (Module1.aiy == 0)
        {
            if (Module1.aiz == null)
            {
                Log.ErrorLog* errorLogPointer = (Log.ErrorLog*)Module1.AllocateMemory(4u);
                bool flag = false;
                Log.ErrorLog* errorLogPointer1;
                // flag becomes true only after caj returns, so if caj throws, the finally block
                // frees the raw allocation and the exception propagates; aiz and aiy are left
                // untouched, so a later call tries again.
                try
                {
                    if (errorLogPointer != null)
                    {
                        errorLogPointer1 = Module1.caj(errorLogPointer);
                        flag = true;
                    }
                    else
                    {
                        errorLogPointer1 = null;
                        flag = true;
                    }
                }
                finally
                {
                    if (!flag)
                    {
                        Module1.delete(errorLogPointer);
                    }
                }
                Module1.aiz = errorLogPointer1;
            }
            Module1.aiy = 1;
            return Module1.aiz;
        }
        return Module1.aiz;
    }

    /// <summary>
    /// The error log keeps its file handle at offset 0; the trace log keeps it at offset 4, as
    /// CloseTraceLog shows.
    /// </summary>
    internal unsafe static void CloseErrorLog(Log.ErrorLog* c)
    {
        Module1.CloseHandle((void*)*(int*)c);
    }

    /// <summary>
    /// Same lazy pattern as GetErrorLogInstance, using aiw as the flag, aix as the instance, an
    /// 8-byte block and can as the constructor.
    /// </summary>
    internal unsafe static Log.TraceLog* GetTraceLogInstance()
    {
        if (Module1.aiw == 0)
        {
            if (Module1.aix == null)
            {
                Log.TraceLog* traceLogPointer = (Log.TraceLog*)Module1.AllocateMemory(8u);
                bool flag = false;
                Log.TraceLog* traceLogPointer1;
                try
                {
                    if (traceLogPointer != null)
                    {
                        traceLogPointer1 = Module1.can(traceLogPointer);
                        flag = true;
                    }
                    else
                    {
                        traceLogPointer1 = null;
                        flag = true;
                    }
                }
                finally
                {
                    if (!flag)
                    {
                        Module1.delete(traceLogPointer);
                    }
                }
                Module1.aix = traceLogPointer1;
            }
            Module1.aiw = 1;
            return Module1.aix;
        }
        return Module1.aix;
    }

    internal unsafe static void CloseTraceLog(Log.TraceLog* c)
    {
        Module1.CloseHandle((void*)*(int*)((byte*)c + 4));
    }

    /// <summary>
    /// Widens a null-terminated 8-bit string to UTF-16 by zero-extending each byte, so bytes 128 to
    /// 255 become U+0080 to U+00FF with no code page applied. A null input returns null, and an
    /// empty string returns a one-unit buffer holding 0.
    /// </summary>
    internal unsafe static ushort* ConvertAsciiToWide(sbyte* orig)
    {
        if (orig == null)
        {
            return null;
        }
        sbyte* numPointer = orig;
        if (*orig != 0)
        {
            do
            {
                numPointer = numPointer + 1;
            }
            while (*numPointer != 0);
        }
        int intPtr = (int)(numPointer - orig);
        uint num = (uint)(intPtr + 1);
        // The byte size is (length + 1) * 2; when length + 1 exceeds int.MaxValue the doubling
        // would overflow, so uint.MaxValue is requested instead. For "abc" this is 4 units, or 8
        // bytes.
        uint num1 = (num <= 2147483647u ? num * 2 : 4294967295u);
        ushort* num2 = (ushort*)Module1.AllocateStringBuffer(num1);
        int num3 = 0;
        if (0 < intPtr)
        {
            do
            {
                // The cast through byte matters: without it an sbyte of -1 would widen to 0xFFFF
                // instead of 0x00FF.
                num2[num3] = (ushort)(byte)orig[num3];
                num3 = num3 + 1;
            }
            while (num3 < intPtr);
        }
        num2[intPtr] = 0;
        return num2;
    }

    /// <summary>
    /// Counts the UTF-16 units before the terminator; a null pointer gives 0.
    /// </summary>
    internal unsafe static int GetWideStringLength(ushort* str)
    {
        if (str == null)
        {
            return 0;
        }
        ushort* numPointer = str;
        if (*str != 0)
        {
            do
            {
                numPointer = numPointer + 1;
            }
            while (*numPointer != 0);
        }
        return (int)(numPointer - str);
    }

    /// <summary>
    /// Copies a null-terminated UTF-16 string into a new AllocateStringBuffer block of (length + 1)
    /// * 2 bytes, with the same overflow cap as ConvertAsciiToWide; a null input gives null.
    /// </summary>
    internal unsafe static ushort* DuplicateWideString(ushort* orig)
    {
        if (orig == null)
        {
            return null;
        }
        ushort* numPointer = orig;
        if (*orig != 0)
        {
            do
            {
                numPointer = numPointer + 1;
            }
            while (*numPointer != 0);
        }
        int num = (int)(numPointer - orig);
        uint num1 = (uint)(num + 1);
        uint num2 = (num1 <= 2147483647u ? num1 * 2 : 4294967295u);
        ushort* num3 = (ushort*)Module1.AllocateStringBuffer(num2);
        if (0 < num)
        {
            ushort* numPointer1 = num3;
            ushort* source = orig;
            uint num5 = (uint)num;
            do
            {
                *numPointer1 = *source;
                numPointer1 = numPointer1 + 1;
                source = source + 1;
                num5 = num5 - 1;
            }
            while (num5 != 0);
        }
        num3[num] = 0;
        return num3;
    }

    /// <summary>
    /// Returns the difference between the first pair of units that differ, or 0 when the strings
    /// match through the terminator. Either pointer being null, or both being the same pointer,
    /// gives 0. "ab" against "ac" returns 'b' - 'c' = -1, and "ab" against "a" returns 'b' - 0 =
    /// 98.
    /// </summary>
    internal unsafe static int CompareWideStrings(ushort* s1, ushort* s2)
    {
        if (s1 != null && s2 != null)
        {
            if (s1 == s2)
            {
                return 0;
            }
            ushort num = *s1;
            s1 = s1 + 1;
            ushort num1 = *s2;
            s2 = s2 + 1;
            if (num == num1)
            {
                while (num != 0)
                {
                    num = *s1;
                    s1 = s1 + 1;
                    num1 = *s2;
                    s2 = s2 + 1;
                    if (num != num1)
                    {
                        break;
                    }
                }

            }
            return num - num1;
        }
        return 0;
    }

    /// <summary>
    /// Works like CompareWideStrings but looks at no more than n units, and n of 0 or less gives 0.
    /// With n = 2, "abX" and "abY" compare equal; with n = 3 the result is 'X' - 'Y' = -1.
    /// </summary>
    internal unsafe static int CompareWideStringsN(ushort* s1, ushort* s2, int n)
    {
        if (s1 != null && s2 != null)
        {
            if (s1 == s2)
            {
                return 0;
            }
            if (n > 0)
            {
                int num;
                ushort num1 = *s1;
                num = num1 - *s2;
                if (num == 0)
                {
                    while (num1 != 0)
                    {
                        n = n - 1;
                        if (n == 0)
                        {
                            break;
                        }
                        s1 = s1 + 1;
                        s2 = s2 + 1;
                        num1 = *s1;
                        num = num1 - *s2;
                        if (num != 0)
                        {
                            break;
                        }
                    }

                }
                return num;
            }

            return 0;
        }
        return 0;
    }

    /// <summary>
    /// Copies src up to and including its terminator and returns the original dest; if either
    /// pointer is null it returns null and writes nothing. dest must have room for the whole
    /// string.
    /// </summary>
    internal unsafe static ushort* CopyWideString(ushort* dest, ushort* src)
    {
        if (dest != null && src != null)
        {
            ushort num;
            ushort* numPointer = dest;
            do
            {
                num = *src;
                *dest = num;
                dest = dest + 1;
                src = src + 1;
            }
            while (num != 0);
            return numPointer;
        }
        return null;
    }

    /// <summary>
    /// Copies at most n units and stops after the terminator if it comes first. When n runs out
    /// first, no terminator is written and the remaining slots are not padded; n of 0 or less
    /// copies nothing. Neither pointer is checked for null.
    /// </summary>
    internal unsafe static ushort* CopyWideStringN(ushort* dst, ushort* src, int n)
    {
        ushort* numPointer = dst;
        if (n > 0)
        {
            do
            {
                ushort num = *src;
                *dst = num;
                ushort num1 = num;
                dst = dst + 1;
                src = src + 1;
                if (num1 == 0)
                {
                    break;
                }
                n = n - 1;
            }
            while (n > 0);
        }
        return numPointer;
    }

    /// <summary>
    /// Finds the terminator of dst and copies src there, including src's terminator; returns the
    /// original dst, or null when either pointer is null.
    /// </summary>
    internal unsafe static ushort* AppendWideString(ushort* dst, ushort* src)
    {
        if (dst != null && src != null)
        {
            ushort num;
            ushort* numPointer = dst;
            if (*dst != 0)
            {
                do
                {
                    dst = dst + 1;
                }
                while (*dst != 0);
            }
            do
            {
                num = *src;
                *dst = num;
                dst = dst + 1;
                src = src + 1;
            }
            while (num != 0);
            return numPointer;
        }
        return null;
    }

    /// <summary>
    /// Appends at most n units of src after the text already in dst and always finishes with a
    /// terminator: when n runs out, the next slot gets 0. For dst "ab", src "xyz" and n = 2, the
    /// result is "abxy". With n of 0 or less nothing changes and dst is returned; a null pointer
    /// gives null.
    /// </summary>
    internal unsafe static ushort* AppendWideStringN(ushort* dst, ushort* src, int n)
    {
        if (dst != null && src != null)
        {
            if (n > 0)
            {
                ushort num;
                ushort* numPointer = dst;
                if (*dst != 0)
                {
                    do
                    {
                        dst = dst + 1;
                    }
                    while (*dst != 0);
                }
                num = *src;
                *dst = num;
                if (num != 0)
                {
                    while (true)
                    {
                        dst = dst + 1;
                        n = n - 1;
                        if (n == 0)
                        {
                            *dst = 0;
                            break;
                        }
                        src = src + 1;
                        num = *src;
                        *dst = num;
                        if (num == 0)
                        {
                            break;
                        }
                    }
                }
                return numPointer;

            }
            return dst;

        }
        return null;
    }

    /// <summary>
    /// Builds a two-level handle. One block of size + 4 bytes keeps size in its first 4 bytes, and
    /// a separate 4-byte cell, stored into *h, points to the data just after that size word, or
    /// holds null when size is 0 or less. Returns 0 on success and -108 when the main allocation
    /// fails, leaving *h untouched. For size 10 the block is 14 bytes with 10 in its first word,
    /// and the cell points to block + 4.
    /// </summary>
    internal unsafe static short AllocateHandle(sbyte*** h, int size)
    {
        short num = -108;
        sbyte* numPointer = (sbyte*)Module1.malloc((uint)(size + 4));
        if (numPointer != null)
        {
            num = 0;
            *(int*)numPointer = size;
            void* num1 = Module1.malloc(4u);
            *(int*)h = (int)num1;
            sbyte* numPointer1 = (size > 0 ? numPointer + 4 : null);
            *(int*)num1 = (int)numPointer1;
        }
        return num;
    }

    /// <summary>
    /// Same layout as AllocateHandle, but the block is zero-filled by calloc.
    /// </summary>
    internal unsafe static short AllocateZeroedHandle(sbyte*** h, int size)
    {
        short num = -108;
        sbyte* numPointer = (sbyte*)Module1.calloc((uint)(size + 4), 1u);
        if (numPointer != null)
        {
            num = 0;
            *(int*)numPointer = size;
            void* num1 = Module1.malloc(4u);
            *(int*)h = (int)num1;
            sbyte* numPointer1 = (size > 0 ? numPointer + 4 : null);
            *(int*)num1 = (int)numPointer1;
        }
        return num;
    }

    /// <summary>
    /// Both stubs ignore h and return 0, so nothing is freed or measured.
    /// </summary>
    internal unsafe static short DisposeHandleStub(sbyte*** h)
    {
        return 0;
    }

    internal unsafe static short GetHandleSizeStub(sbyte*** h)
    {
        return 0;
    }

    /// <summary>
    /// True for any unit above 31, which includes space, DEL and every non-ASCII unit; only the
    /// control range 0 to 31 is rejected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPrintableChar(ushort ch)
    {
        return (ushort)(ch > 31 ? (byte)1 : (byte)0) != 0;
    }

    /// <summary>
    /// Only LF (10) and CR (13) count as line breaks.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLineBreakChar(ushort ch)
    {
        int num;
        if (ch == 10 || ch == 13)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// True for LF, CR, tab, space, comma, '?', '!' and ';'; other punctuation, such as '.' or ':',
    /// is not a delimiter here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDelimiterChar(ushort ch)
    {
        int num;
        int num1 = 0;
        if (ch == 10 || ch == 13)
        {
            num1 = 1;
        }
        if ((byte)num1 == 0 && ch != 9 && ch != 32 && ch != 44 && ch != 63 && ch != 33 && ch != 59)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Accepts ! " # % &amp; ) * + , . : ; = &gt; ? @ ] ^ _ } and ~; the opening brackets ( [ {,
    /// and '&lt;', '$', '-', '/' and the apostrophe are not in the list.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPunctuationChar(ushort ch)
    {
        int num;
        switch ((int)ch)
        {
            case 33:
            case 34:
            case 35:
            case 37:
            case 38:
            case 41:
            case 42:
            case 43:
            case 44:
            case 46:
            case 58:
            case 59:
            case 61:
            case 62:
            case 63:
            case 64:
            case 93:
            case 94:
            case 95:
            case 125:
            case 126:
                {
                    num = 1;
                    break;
                }
            default:
                {
                    num = 0;
                    break;
                }
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Only the ASCII letters A, E, I, O and U in either case count; 'y' and accented letters
    /// return false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVowelChar(ushort ch)
    {
        int num;
        switch ((int)ch)
        {
            case 65:
            case 69:
            case 73:
            case 79:
            case 85:
            case 97:
            case 101:
            case 105:
            case 111:
            case 117:
                {
                    num = 1;
                    break;
                }
            default:
                {
                    num = 0;
                    break;
                }
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Hands the reset to cbr by reinterpreting the uniquer as an hp pointer.
    /// </summary>
    internal unsafe static void ResetTextUniquer(TextUniquer* c)
    {
        Module1.cbr((hp*)c);
    }

    /// <summary>
    /// Appends ch to a UTF-16 array at offset 48 while the count at offset 44 is below the capacity
    /// at offset 40; once the array is full, characters are ignored completely. It also keeps the
    /// heuristic state: byte 305 records that a vowel was seen, the word at 312 counts consecutive
    /// non-vowels, and the score at 308 grows when ch repeats or neighbors the previous character
    /// stored at 306.
    /// </summary>
    internal unsafe static void AddTextUniquerChar(TextUniquer* c, ushort ch)
    {
        uint num = (uint)(*(int*)((byte*)c + 44));
        if (num < (uint)(*(int*)((byte*)c + 40)))
        {
            *(ushort*)((byte*)c + 48 + num * 2) = ch;
            if (Module1.IsVowelChar(ch))
            {
                *((byte*)c + 305) = 1;
                *(int*)((byte*)c + 312) = 0;
            }
            else
            {
                *(int*)((byte*)c + 312) = *(int*)((byte*)c + 312) + 1;
                // Seven or more non-vowels in a row set the score to exactly 5 rather than adding
                // to it, so a higher score can drop back to 5.
                if ((uint)(*(int*)((byte*)c + 312)) > 6u)
                {
                    *(int*)((byte*)c + 308) = 5;
                }
            }
            ushort num1 = *(ushort*)((byte*)c + 306);
            if (num1 == ch)
            {
                *(int*)((byte*)c + 308) = *(int*)((byte*)c + 308) + 1;
            }
            // A code one above or below the previous character, such as 'b' after 'a', adds 1; it
            // excludes the repeat test above, so each character adds at most 1 through these two
            // tests.
            if (num1 == ch + 1 || num1 == ch - 1)
            {
                *(int*)((byte*)c + 308) = *(int*)((byte*)c + 308) + 1;
            }
            *(ushort*)((byte*)c + 306) = ch;
            *(int*)((byte*)c + 44) = *(int*)((byte*)c + 44) + 1;
        }
    }

    /// <summary>
    /// True only when no vowel was seen, the score is above 4, and the first stored character is
    /// punctuation according to IsPunctuationChar. Assuming a reset leaves the fields at zero,
    /// "!!!!!!" has no vowels and five repeats, giving a score of 5 and a leading '!', so the
    /// result is true; "aaaaaa" is false because of the vowel flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ShouldFlagUniqueText(TextUniquer* c)
    {
        int num;
        if (*((byte*)c + 305) == 0 && (uint)(*(int*)((byte*)c + 308)) > 4u && Module1.IsPunctuationChar(*(ushort*)((byte*)c + 48)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// The handle lives at offset 4 of hq, after the first word; hr uses the same layout in
    /// ReleaseHrHandle.
    /// </summary>
    internal unsafe static void ReleaseHqHandle(hq* c)
    {
        GcHandleHolder* holder = (GcHandleHolder*)((byte*)c + 4);
        ((GCHandle)new IntPtr(*(int*)holder)).Free();
        *(int*)holder = 0;
    }

    internal unsafe static void ReleaseHrHandle(hr* c)
    {
        GcHandleHolder* holder = (GcHandleHolder*)((byte*)c + 4);
        ((GCHandle)new IntPtr(*(int*)holder)).Free();
        *(int*)holder = 0;
    }

    internal unsafe static ht._Node** GetHtNodeLeft(ht._Node* _Pnode)
    {
        return (ht._Node**)_Pnode;
    }

    internal unsafe static ht._Node** GetHtNodeRight(ht._Node* _Pnode)
    {
        return (ht._Node**)((byte*)_Pnode + 8);
    }

    internal unsafe static ht._Node** GetHoHeadLink(ho* c)
    {
        return (ht._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareIntLess(az* c, int* _Left, int* _Right)
    {
        return (byte)(*_Left < *_Right ? 1 : 0) != 0;
    }

    internal unsafe static sbyte* GetHtNodeIsNil(ht._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal unsafe static ht._Node** GetHtNodeParent(ht._Node* _Pnode)
    {
        return (ht._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static void DeallocateHtNode(hu* c, ht._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same walk as EraseSubtree, but each node also holds a GCHandle at byte 16 (the value at 12
    /// plus 4), which is freed before the node is deleted so that its managed target is released as
    /// well.
    /// </summary>
    internal unsafe static void EraseHtSubtree(ho* c, ht._Node* _Rootnode)
    {
        ht._Node* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                Module1.EraseHtSubtree(c, (ht._Node*)*(int*)((byte*)node + 8));
                node = (ht._Node*)*(int*)node;
                GcHandleHolder* holder = (GcHandleHolder*)((byte*)_Rootnode + 12 + 4);
                ((GCHandle)new IntPtr(*(int*)holder)).Free();
                *(int*)holder = 0;
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// Frees only the node's GCHandle and zeroes it; the node memory itself is left for the caller.
    /// </summary>
    internal unsafe static void ReleaseHtNodeHandle(hu* c, ht._Node* _Ptr)
    {
        GcHandleHolder* holder = (GcHandleHolder*)((byte*)_Ptr + 12 + 4);
        ((GCHandle)new IntPtr(*(int*)holder)).Free();
        *(int*)holder = 0;
    }

    /// <summary>
    /// Copies the first word, then gives c a new GCHandle to the same target as _Right's handle.
    /// The two objects therefore own separate handles, each must be freed on its own, and freeing
    /// one leaves the other valid.
    /// </summary>
    internal unsafe static hr* CopyHrFromHq(hr* c, hq* _Right)
    {
        *(int*)c = *(int*)_Right;

        int* hrPointer = (int*)((byte*)c + 4);
        GCHandle source = (GCHandle)new IntPtr(*(int*)((byte*)_Right + 4));
        *hrPointer = (int)((IntPtr)GCHandle.Alloc(source.Target)).ToPointer();

        return c;
    }

    /// <summary>
    /// TerminateQTML is called only when the flag byte at the start of the object is nonzero.
    /// </summary>
    internal unsafe static void TerminateQuickTimeIfActive(QUICKTIMEUTIL.QuickTimeUtil* c)
    {
        if (*(byte*)c != 0)
        {
            Module1.TerminateQTML();
        }
    }

    /// <summary>
    /// This and the other Identity methods return c unchanged and ignore h.
    /// </summary>
    internal unsafe static QUARK.FILE_SYS.IFile* IdentityFile(QUARK.FILE_SYS.IFile* c, QUARK.FILE_SYS.IFile* h)
    {
        return c;
    }

    internal unsafe static QUARK.FILE_SYS.IDirContents* IdentityDirContents(QUARK.FILE_SYS.IDirContents* c, QUARK.FILE_SYS.IDirContents* h)
    {
        return c;
    }

    internal unsafe static QUARK.FILE_SYS.IDir* IdentityDir(QUARK.FILE_SYS.IDir* c, QUARK.FILE_SYS.IDir* h)
    {
        return c;
    }

    internal unsafe static QUARK.FILE_SYS.IVolume* IdentityVolume(QUARK.FILE_SYS.IVolume* c, QUARK.FILE_SYS.IVolume* h)
    {
        return c;
    }

    internal unsafe static QUARK.FILE_SYS.ISystemDirContainer* IdentitySystemDirContainer(QUARK.FILE_SYS.ISystemDirContainer* c, QUARK.FILE_SYS.ISystemDirContainer* h)
    {
        return c;
    }

    /// <summary>
    /// For any byte order other than 18761 the string is treated as length-prefixed, so its text
    /// starts one byte later (a null pointer stays null); for 18761 it is a null-terminated string
    /// and is returned as is.
    /// </summary>
    internal unsafe static byte* AdvanceStringByOrder(byte* @string, short byteOrder)
    {
        if (byteOrder != 18761)
        {
            byte* numPointer = (@string != null ? @string + 1 : null);
            return numPointer;
        }
        return @string;
    }

    /// <summary>
    /// Mirrors AdvanceStringByOrder: a length-prefixed string reports its prefix byte, from 0 to
    /// 255, so "\x03abc" gives 3, while for 18761 the bytes before the first zero are counted.
    /// </summary>
    internal unsafe static int GetStringLengthByOrder(byte* @string, short byteOrder)
    {
        if (byteOrder != 18761)
        {
            int num = (@string != null ? *@string : 0);
            return num;
        }
        byte* numPointer = @string;
        if ((sbyte)(*@string) != 0)
        {
            do
            {
                numPointer = numPointer + 1;
            }
            while ((sbyte)(*numPointer) != 0);
        }
        return (int)(numPointer - @string);
    }

    /// <summary>
    /// 18761 is the only value reported as little-endian; every other value, including 0, counts as
    /// big-endian.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBigEndian(short byteOrder)
    {
        int num;
        if (byteOrder != 18761)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool num1 = num != 0;
        return num1;
    }

    /// <summary>
    /// Divides val by 2.8346456693, adds ±0.5 and truncates to an int, which rounds halves away
    /// from zero, then multiplies by 1/65536 (1.52587890625E-05) and divides by 25.4. For val =
    /// 185771, the division gives about 65535.9, adding 0.5 and truncating gives 65536, times
    /// 1/65536 is 1.0, and 1.0 / 25.4 is about 0.03937.
    /// </summary>
    internal static float ConvertFixedToPoints(int val)
    {
        double num;
        if (val < 0)
        {
            num = -0.5;
        }
        else
        {
            num = 0.5;
        }
        return (float)((float)((double)((int)((double)((double)val / 2.8346456693 + num))) * 1.52587890625E-05) / 25.4);
    }

    /// <summary>
    /// Reverses the four bytes only when the flag byte at offset 2 of the swapper is 0, so
    /// 0x11223344 becomes 0x44332211; otherwise data is left untouched.
    /// </summary>
    internal unsafe static void SwapInt32(ByteSwapper* c, int* data)
    {
        if (*((byte*)c + 2) == 0)
        {
            uint num = (uint)(*data);
            ushort num1 = (ushort)(num >> 16);
            ushort num2 = (ushort)num;
            *data = (ushort)(num2 << 8 | num2 >> 8) << 16 | (ushort)(num1 << 8 | num1 >> 8);
        }
    }

    internal unsafe static void SwapUInt32(ByteSwapper* c, uint* data)
    {
        if (*((byte*)c + 2) == 0)
        {
            uint num = *data;
            ushort num1 = (ushort)(num >> 16);
            ushort num2 = (ushort)num;
            *data = (uint)((ushort)(num2 << 8 | num2 >> 8) << 16 | (ushort)(num1 << 8 | num1 >> 8));
        }
    }

    /// <summary>
    /// Reverses all eight bytes when the flag at offset 2 is 0. The low 32 bits are reversed and
    /// written first; that value is then shifted into the high half and combined with the reversed
    /// high 32 bits, so the write order matters because the second step reads *data back.
    /// 0x1122334455667788 becomes 0x8877665544332211.
    /// </summary>
    internal unsafe static void SwapInt64(ByteSwapper* c, long* data)
    {
        if (*((byte*)c + 2) == 0)
        {
            long num = *data;
            uint num1 = (uint)(num >> 32);
            uint num2 = (uint)num;
            ushort num3 = (ushort)num2;
            ushort num4 = (ushort)(num2 >> 16);
            *(ulong*)data = (uint)(((ushort)(num3 << 8) << 8 | num3 & 0xFF00) << 8 | (ushort)(num4 << 8) | num4 >> 8);
            ushort num5 = (ushort)num1;
            ushort num6 = (ushort)(num1 >> 16);
            *data = (uint)(((ushort)(num5 << 8) << 8 | num5 & 0xFF00) << 8 | (ushort)(num6 << 8) | num6 >> 8) | *data << 32;
        }
    }

    /// <summary>
    /// Unsigned twin of SwapInt64, using the same two-step write through *data.
    /// </summary>
    internal unsafe static void SwapUInt64(ByteSwapper* c, ulong* data)
    {
        if (*((byte*)c + 2) == 0)
        {
            ulong num = *data;
            uint num1 = (uint)(num >> 32);
            uint num2 = (uint)num;
            ushort num3 = (ushort)num2;
            ushort num4 = (ushort)(num2 >> 16);
            *data = (uint)(((ushort)(num3 << 8) << 8 | num3 & 0xFF00) << 8 | (ushort)(num4 << 8) | num4 >> 8);
            ushort num5 = (ushort)num1;
            ushort num6 = (ushort)(num1 >> 16);
            *data = (uint)(((ushort)(num5 << 8) << 8 | num5 & 0xFF00) << 8 | (ushort)(num6 << 8) | num6 >> 8) | *data << 32;
        }
    }

    /// <summary>
    /// Always returns 0, whatever the stream's state.
    /// </summary>
    internal unsafe static uint GetStreamZero(FileChainStream* c)
    {
        return 0;
    }

    internal unsafe static IStream* GetStreamSelf(FileChainStream* c)
    {
        return (IStream*)c;
    }

    internal unsafe static IStream* GetStreamSelfAlt(FileChainStream* c)
    {
        return (IStream*)c;
    }

    /// <summary>
    /// The size is the word stored at offset 112 of the stream object.
    /// </summary>
    internal unsafe static uint GetStreamSize(FileChainStream* c)
    {
        return (uint)(*(int*)((byte*)c + 112));
    }

    /// <summary>
    /// These overloads ignore h: its type only selects which method runs, and each method moves c
    /// back by its own fixed amount, from 0 up to 104 bytes in steps of 4. c must point that far
    /// into the object for the result to be the start of the IStream.
    /// </summary>
    internal unsafe static IStream* GetStreamForSByte(FileChainStream* c, sbyte* h)
    {
        return (IStream*)c;
    }

    internal unsafe static IStream* GetStreamForByte(FileChainStream* c, byte* h)
    {
        return (IStream*)((byte*)c - 4);
    }

    internal unsafe static IStream* GetStreamForUShort(FileChainStream* c, ushort* h)
    {
        return (IStream*)c;
    }

    internal unsafe static IStream* GetStreamForLong(FileChainStream* c, long* h)
    {
        return (IStream*)((byte*)c - 8);
    }

    internal unsafe static IStream* GetStreamForULong(FileChainStream* c, ulong* h)
    {
        return (IStream*)((byte*)c - 12);
    }

    internal unsafe static IStream* GetStreamForInt(FileChainStream* c, int* h)
    {
        return (IStream*)((byte*)c - 16);
    }

    internal unsafe static IStream* GetStreamForUInt(FileChainStream* c, uint* h)
    {
        return (IStream*)((byte*)c - 20);
    }

    internal unsafe static IStream* GetStreamForShort(FileChainStream* c, short* h)
    {
        return (IStream*)((byte*)c - 24);
    }

    internal unsafe static IStream* GetStreamForUShortAlt(FileChainStream* c, ushort* h)
    {
        return (IStream*)((byte*)c - 28);
    }

    internal unsafe static IStream* GetStreamForSByteAlt(FileChainStream* c, sbyte* h)
    {
        return (IStream*)((byte*)c - 32);
    }

    internal unsafe static IStream* GetStreamForByteAlt(FileChainStream* c, byte* h)
    {
        return (IStream*)((byte*)c - 36);
    }

    internal unsafe static IStream* GetStreamForHandle(FileChainStream* c, sbyte*** h)
    {
        return (IStream*)((byte*)c - 40);
    }

    internal unsafe static IStream* GetStreamForCbRecord(FileChainStream* c, cb* h)
    {
        return (IStream*)((byte*)c - 44);
    }

    internal unsafe static IStream* GetStreamForColorRecords(FileChainStream* c, colordbrec*** h)
    {
        return (IStream*)((byte*)c - 48);
    }

    internal unsafe static IStream* GetStreamForColorRecordsPointer(FileChainStream* c, colordbrec*** h)
    {
        return (IStream*)((byte*)c - 48);
    }

    internal unsafe static IStream* GetStreamForHandJRecords(FileChainStream* c, handjrec*** h)
    {
        return (IStream*)((byte*)c - 52);
    }

    internal unsafe static IStream* GetStreamForHandJRecordsPointer(FileChainStream* c, handjrec*** h)
    {
        return (IStream*)((byte*)c - 52);
    }

    internal unsafe static IStream* GetStreamForLandFRecords(FileChainStream* c, landfrec*** h)
    {
        return (IStream*)((byte*)c - 56);
    }

    internal unsafe static IStream* GetStreamForLandFRecordsPointer(FileChainStream* c, landfrec*** h)
    {
        return (IStream*)((byte*)c - 56);
    }

    internal unsafe static IStream* GetStreamForListRecords(FileChainStream* c, listsrec*** h)
    {
        return (IStream*)((byte*)c - 60);
    }

    internal unsafe static IStream* GetStreamForListRecordsPointer(FileChainStream* c, listsrec*** h)
    {
        return (IStream*)((byte*)c - 60);
    }

    internal unsafe static IStream* GetStreamForSlugRecords(FileChainStream* c, slugrec*** h)
    {
        return (IStream*)((byte*)c - 64);
    }

    internal unsafe static IStream* GetStreamForViewManager(FileChainStream* c, BaseOEViewMgr* h)
    {
        return (IStream*)((byte*)c - 68);
    }

    internal unsafe static IStream* GetStreamForViewManagerPointer(FileChainStream* c, BaseOEViewMgr* h)
    {
        return (IStream*)((byte*)c - 68);
    }

    internal unsafe static IStream* GetStreamForView(FileChainStream* c, OEView* h)
    {
        return (IStream*)((byte*)c - 72);
    }

    internal unsafe static IStream* GetStreamForViewPointer(FileChainStream* c, OEView* h)
    {
        return (IStream*)((byte*)c - 72);
    }

    internal unsafe static IStream* GetStreamForContentManager(FileChainStream* c, OEContentMgr* h)
    {
        return (IStream*)((byte*)c - 76);
    }

    internal unsafe static IStream* GetStreamForContentManagerPointer(FileChainStream* c, OEContentMgr* h)
    {
        return (IStream*)((byte*)c - 76);
    }

    internal unsafe static IStream* GetStreamForContent(FileChainStream* c, OEContent* h)
    {
        return (IStream*)((byte*)c - 80);
    }

    internal unsafe static IStream* GetStreamForContentPointer(FileChainStream* c, OEContent* h)
    {
        return (IStream*)((byte*)c - 80);
    }

    internal unsafe static IStream* GetStreamForPictureViewManager(FileChainStream* c, PictureViewMgr* h)
    {
        return (IStream*)((byte*)c - 84);
    }

    internal unsafe static IStream* GetStreamForPictureViewManagerPointer(FileChainStream* c, PictureViewMgr* h)
    {
        return (IStream*)((byte*)c - 84);
    }

    internal unsafe static IStream* GetStreamForParagraphStyles(FileChainStream* c, parastylerec*** h)
    {
        return (IStream*)((byte*)c - 88);
    }

    internal unsafe static IStream* GetStreamForParagraphStylesPointer(FileChainStream* c, parastylerec*** h)
    {
        return (IStream*)((byte*)c - 88);
    }

    internal unsafe static IStream* GetStreamForTextStyles(FileChainStream* c, txtstylerec*** h)
    {
        return (IStream*)((byte*)c - 92);
    }

    internal unsafe static IStream* GetStreamForTextStylesPointer(FileChainStream* c, txtstylerec*** h)
    {
        return (IStream*)((byte*)c - 92);
    }

    internal unsafe static IStream* GetStreamForTabSpecs(FileChainStream* c, tabspec*** h)
    {
        return (IStream*)((byte*)c - 96);
    }

    internal unsafe static IStream* GetStreamForTabSpecsPointer(FileChainStream* c, tabspec*** h)
    {
        return (IStream*)((byte*)c - 96);
    }

    internal unsafe static IStream* GetStreamForAttribSpecs(FileChainStream* c, XTAttribSpecList* h)
    {
        return (IStream*)((byte*)c - 100);
    }

    internal unsafe static IStream* GetStreamForAttribSpecsPointer(FileChainStream* c, XTAttribSpecList* h)
    {
        return (IStream*)((byte*)c - 100);
    }

    internal unsafe static IStream* GetStreamForVersion(FileChainStream* c, NumVersion*** h)
    {
        return (IStream*)((byte*)c - 104);
    }

    internal unsafe static IStream* GetStreamForVersionPointer(FileChainStream* c, NumVersion*** h)
    {
        return (IStream*)((byte*)c - 104);
    }

    /// <summary>
    /// These pass h on to cgi, cgh or cgj, with true for the pointer-to-pointer forms and false for
    /// the buffer forms; the byte-pointer form moves c back 4 bytes first.
    /// </summary>
    internal unsafe static IStream* GetStreamForSBytePointer(FileChainStream* c, sbyte** h)
    {
        return Module1.cgi(c, h, true);
    }

    internal unsafe static IStream* GetStreamForBytePointer(FileChainStream* c, byte** h)
    {
        return Module1.cgh((FileChainStream*)((byte*)c - 4), h, true);
    }

    internal unsafe static IStream* GetStreamForUShortPointer(FileChainStream* c, ushort** h)
    {
        return Module1.cgj(c, h, true);
    }

    internal unsafe static IStream* GetStreamForByteBuffer(FileChainStream* c, IStream.bl* h)
    {
        return Module1.cgh(c, (byte**)h, false);
    }

    internal unsafe static IStream* GetStreamForSByteBuffer(FileChainStream* c, IStream.bm* h)
    {
        return Module1.cgi(c, (sbyte**)h, false);
    }

    /// <summary>
    /// Same two-word iterator form as MakeIterator, applied to ax containers.
    /// </summary>
    internal unsafe static ax.iterator* MakeAxIterator(ax* c, ax.iterator* _Result)
    {
        *(int*)((byte*)_Result + 4) = *(int*)((byte*)c + 4);
        *(int*)_Result = (int)c;
        return _Result;
    }

    internal unsafe static sbyte* GetCuNodeColor(cu._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 20);
    }

    internal unsafe static sbyte* GetCuNodeIsNil(cu._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 21);
    }

    internal unsafe static int* GetCuNodeValue(cu._Node* _Pnode)
    {
        return (int*)((byte*)_Pnode + 12);
    }

    internal unsafe static cu._Node** GetCuNodeLeft(cu._Node* _Pnode)
    {
        return (cu._Node**)_Pnode;
    }

    internal unsafe static cu._Node** GetCuNodeParent(cu._Node* _Pnode)
    {
        return (cu._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static cu._Node** GetCuNodeRight(cu._Node* _Pnode)
    {
        return (cu._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// Same recurse-right, loop-left walk as EraseSubtree, applied to cu nodes with the nil flag at
    /// byte 21.
    /// </summary>
    internal unsafe static void EraseCuSubtree(ax* c, cu._Node* _Rootnode)
    {
        cu._Node* node = _Rootnode;
        if (*((sbyte*)_Rootnode + 21) == 0)
        {
            do
            {
                Module1.EraseCuSubtree(c, (cu._Node*)*(int*)((byte*)node + 8));
                node = (cu._Node*)*(int*)node;
                Module1.delete(_Rootnode);
                _Rootnode = node;
            }
            while (*((sbyte*)node + 21) == 0);
        }
    }

    /// <summary>
    /// For ax the offsets are the opposite of those used for aw: this link is header + 8 and
    /// GetAxHeadLink is header + 4.
    /// </summary>
    internal unsafe static cu._Node** GetAxTailLink(ax* c)
    {
        return (cu._Node**)(*(int*)((byte*)c + 4) + 8);
    }

    internal unsafe static cu._Node** GetAxHeadLink(ax* c)
    {
        return (cu._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    internal unsafe static void DeallocateCuNode(cv* c, cu._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same container-word check and node comparison as IteratorEquals.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AxConstIteratorEquals(ax.const_iterator* c, ax.const_iterator* _Right)
    {
        int num = *(int*)c;
        if (num == 0 || num != *(int*)_Right)
        {
            Module1._invalid_parameter_noinfo();
        }
        return (byte)(*(int*)((byte*)c + 4) == *(int*)((byte*)_Right + 4) ? 1 : 0) != 0;
    }

    internal unsafe static cu._Node* GetAxIteratorNode(ax.const_iterator* c)
    {
        return (cu._Node*)*(int*)((byte*)c + 4);
    }

    internal unsafe static ax.iterator* AxIteratorPostIncrement(ax.iterator* c)
    {
        Module1.clv((ax.const_iterator*)c);
        return c;
    }

    internal unsafe static int* GetHzValuePointer(hz* _Val)
    {
        return (int*)_Val;
    }

    internal unsafe static ax.iterator* AxIteratorPreDecrement(ax.iterator* c)
    {
        Module1.cmd((ax.const_iterator*)c);
        return c;
    }

    /// <summary>
    /// Each Read*Var method copies the value stored at offset 32 into *val and returns 0; val is
    /// not checked for null.
    /// </summary>
    internal unsafe static int ReadInt8Var(Int8Var* c, sbyte* val)
    {
        *val = *(sbyte*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadUInt8Var(UInt8Var* c, byte* val)
    {
        *val = *((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadInt16Var(Int16Var* c, short* val)
    {
        *val = *(short*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadUInt16Var(UInt16Var* c, ushort* val)
    {
        *val = *(ushort*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadInt32Var(Int32Var* c, int* val)
    {
        *val = *(int*)((byte*)c + 32);
        return 0;
    }

    /// <summary>
    /// The value is copied as a raw 32-bit word, with no conversion between signed and unsigned.
    /// </summary>
    internal unsafe static int ReadUInt32Var(UInt32Var* c, uint* val)
    {
        *(int*)val = *(int*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadInt64Var(Int64Var* c, long* val)
    {
        *val = *(long*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadUInt64Var(UInt64Var* c, ulong* val)
    {
        *(long*)val = *(long*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadFloatVar(FloatVar* c, float* val)
    {
        *val = *(float*)((byte*)c + 32);
        return 0;
    }

    internal unsafe static int ReadDoubleVar(DoubleVar* c, double* val)
    {
        *val = *(double*)((byte*)c + 32);
        return 0;
    }

    /// <summary>
    /// Returns 4 and writes nothing when buffer is null. Otherwise it hands out the pointer stored
    /// at 32 and the size at 36 without copying, so the caller sees the object's own memory; size
    /// itself is not checked.
    /// </summary>
    internal unsafe static int ReadCharBufferVar(CharBufferVar* c, byte** buffer, int* size)
    {
        int num = 0;
        if (buffer == null)
        {
            num = 4;
        }
        else
        {
            *(int*)buffer = *(int*)((byte*)c + 32);
            *size = *(int*)((byte*)c + 36);
        }
        return num;
    }

    internal unsafe static int ReadUniCharBufferVar(UniCharBufferVar* c, ushort** buffer, int* len)
    {
        int num = 0;
        if (buffer == null)
        {
            num = 4;
        }
        else
        {
            *(int*)buffer = *(int*)((byte*)c + 32);
            *len = *(int*)((byte*)c + 36);
        }
        return num;
    }

    /// <summary>
    /// Starts out true. Bit 1024 of keys makes the result depend on projectSlugID being nonzero,
    /// and bit 2048 then replaces that result with layoutSlugID &gt; 0 &amp;&amp; layoutIndex &lt;=
    /// 2000, so with both bits set only the layout test counts. keys 3072 with projectSlugID 0,
    /// layoutSlugID 5 and layoutIndex 10 gives true, while layoutIndex 2001 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ShouldExtractField(QXPExtractInfo* c, int keys, uint projectSlugID, uint layoutSlugID, uint layoutIndex)
    {
        bool num = true;
        if ((keys & 1024) != 0)
        {
            num = (byte)(projectSlugID != 0 ? 1 : 0) != 0;
        }
        if ((keys & 2048) != 0)
        {
            num = (byte)(layoutSlugID > 0u && layoutIndex <= 2000u ? 1 : 0) != 0;
        }
        return num;
    }

    /// <summary>
    /// ij nodes keep left at byte 0, parent at 4, right at 8, and their value starts at byte 24.
    /// </summary>
    internal unsafe static ij._Node** GetIjNodeLeft(ij._Node* _Pnode)
    {
        return (ij._Node**)_Pnode;
    }

    internal unsafe static ij._Node** GetIjNodeRight(ij._Node* _Pnode)
    {
        return (ij._Node**)((byte*)_Pnode + 8);
    }

    /// <summary>
    /// The ij header node is read from offset 4 of ib, and the link sits at +4 of that header.
    /// </summary>
    internal unsafe static ij._Node** GetIbHeadLink(ib* c)
    {
        return (ij._Node**)(*(int*)((byte*)c + 4) + 4);
    }

    internal unsafe static DataDictionary* GetDataDictionaryAlt(gd* c)
    {
        return (DataDictionary*)*(int*)((byte*)c + 4);
    }

    internal unsafe static sbyte* GetIjNodeValue(ij._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 24);
    }

    internal unsafe static ij._Node** GetIjNodeParent(ij._Node* _Pnode)
    {
        return (ij._Node**)((byte*)_Pnode + 4);
    }

    internal unsafe static void DeallocateIjNode(ik* c, ij._Node* _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }
}
