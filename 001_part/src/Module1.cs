/*
 * Gives a C++ module with an MFC and ATL user interface, a COM connector and a DropNet client its
 * native bindings, helper routines and per-domain start-up and shutdown. The extern declarations
 * bind Win32, C runtime, MFC and ATL functions. The helpers reproduce small native members by
 * reading fields at fixed byte offsets, and those offsets assume 4-byte pointers. Native
 * structures reach managed objects through GCHandle slots, the Root types.
 * LanguageSupportInitialize counts each domain at start-up, and DomainUnload or Cleanup uncounts
 * it. Exit callbacks sit in encoded, growable lists guarded by a reference-counted Monitor lock.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// The first DomainUnload in a domain sets this to 1 through Interlocked.Exchange, so later
	/// unload events see 1 and skip the teardown. ResetUninitialized puts it back to 0.
	/// FixedAddressValueType keeps each of these statics at one stable address, so native code can
	/// hold pointers to them.
	/// </summary>
	[FixedAddressValueType]
	internal static int Uninitialized;
	/// <summary>
	/// Progress of native initialization for this module. ResetInitializedNative returns it to
	/// Uninitialized.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedNative;
	[FixedAddressValueType]
	internal static bool IsDefaultDomain;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedPerProcess;
	/// <summary>
	/// DomainUnload does no teardown while this is 0. ResetInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int Initialized;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedPerAppDomain;
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State InitializedVtables;
	/// <summary>
	/// Capacity of the per-domain exit list, counted in 4-byte entries. _initatexit_app_domain
	/// starts it at 32 to match the 128-byte block it allocates, and _atexit_helper raises it as
	/// the list grows.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// Start of the per-domain exit list, stored after EncodePointer. Every reader must pass it
	/// through DecodePointer before using it as an address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;
	/// <summary>
	/// One past the last registered per-domain entry, encoded like the start pointer. It equals the
	/// start pointer while the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;
	/// <summary>
	/// IntPtr form of the GCHandle whose target is the Monitor object behind EnterLock and
	/// ExitLock. Null means no lock has been set up. SetLockObject nulls it before a new target is
	/// stored.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* LockHandle;
	/// <summary>
	/// Reference count for the lock object. AddLockReference creates the object when none exists
	/// and counts up. RemoveLockReference frees the handle when the count returns to 0. Updates are
	/// plain reads and writes, not interlocked ones.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockCount;

	/// <summary>
	/// DecodePointer and EncodePointer work as a pair. The exit-list pointers are written only in
	/// encoded form and decoded before every use in _atexit_helper, so a raw pointer stored there
	/// would decode to a different address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", EntryPoint="_encoded_null", CallingConvention=CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* _encoded_null();

	[DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// Imports marked ThisCall pass their first argument, self, as the native object pointer, so it
	/// must address a live object of that type. SetLastError=true makes the marshaller save the
	/// thread's last error after each call.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal static extern unsafe char CStringGetAt(ATL.CSimpleStringT* self, int index);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringGetString(ATL.CSimpleStringT* self);

	/// <summary>
	/// StringRemoveExtension passes the current length here, edits the returned characters in
	/// place, and then calls CStringReleaseBuffer with -1.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringGetBuffer(ATL.CSimpleStringT* self, int minBufferLength);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringGetLength(ATL.CSimpleStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringToPointer(ATL.CSimpleStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CStringIsEmpty(ATL.CSimpleStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CStringReleaseBuffer(ATL.CSimpleStringT* self, int newLength);

	/// <summary>
	/// Several overloads share this name and differ only in argument types. C# picks one from the
	/// pointer types given, so changing a cast on an argument changes which native routine runs.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringConstruct(ATL.CStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringConstruct(ATL.CStringT* self, ATL.CStringT* source);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CSimpleString* CStringAsSimpleString(ATL.CStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringConstruct(ATL.CStringT* self, char* source);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CStringDestruct(ATL.CStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAssign(ATL.CStringT* self, ATL.CStringT* source);

	/// <summary>
	/// The char* overload takes 16-bit units and the sbyte* overload below takes 8-bit units.
	/// Passing text of the wrong width through a cast would be read in the wrong width.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAssign(ATL.CStringT* self, char* source);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAssign(ATL.CStringT* self, sbyte* source);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAppend(ATL.CStringT* self, ATL.CSimpleStringT* source);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAppend(ATL.CStringT* self, sbyte character);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringFind(ATL.CStringT* self, char* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringTokenize(ATL.CStringT* self, ATL.CStringT* result, char* tokens, int* start);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringFindChar(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char character, int start);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringCompareNoCase(ATL.CStringT* self, char* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringTrim(ATL.CStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringMid(ATL.CStringT* self, ATL.CStringT* result, int first);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringMid(ATL.CStringT* self, ATL.CStringT* result, int first, int count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringLeft(ATL.CStringT* self, ATL.CStringT* result, int count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringLoadString(ATL.CStringT* self, HINSTANCE__* instance, uint id);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CSimpleStringT* SimpleStringConstruct(ATL.CSimpleStringT* self, ATL.IAtlStringMgr* manager);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringDestruct(ATL.CSimpleStringT* self);

	/// <summary>
	/// Unlike the other string imports, this one uses Cdecl, so destination is an ordinary first
	/// argument rather than a this pointer.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringConcatenate(ATL.CSimpleStringT* destination, char* first, int firstLength, char* second, int secondLength);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringConstruct(ATL.CStringT* self, ATL.IAtlStringMgr* manager);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringConstruct(ATL.CStringT* self, sbyte* source, ATL.IAtlStringMgr* manager);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.IAtlStringMgr* CStringGetManager(ATL.CStringT* self);

	/// <summary>
	/// The @ prefix lets the C# keyword new serve as a method name. Blocks released through delete,
	/// as in FreeObject and the node deallocators, belong to this allocator's family.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint size);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LocalFree(void* hMem);

	/// <summary>
	/// WindowGetText and WindowGetDlgItemText add one to this length to make room for the
	/// terminator.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowTextLengthW(HWND__* hWnd);

	/// <summary>
	/// SerializeFilters compares the count returned here with the bytes it requested and treats any
	/// shortfall as an archive error.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ArchiveRead(CArchive* self, void* buffer, uint count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ArchiveWrite(CArchive* self, void* buffer, uint count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ArchiveReadCount(CArchive* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ArchiveWriteCount(CArchive* self, uint count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowInvalidArgException();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe tagMSG* AfxGetCurrentMessage();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint WndGetStyle(CWnd* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndModifyStyle(CWnd* self, uint remove, uint add, uint flags);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWnd* WndGetParent(CWnd* self);

	/// <summary>
	/// Maps a window handle to its CWnd wrapper. FileNameEditOnLButtonDown compares the result with
	/// this control to test focus, and the list notifications use it to reach the parent's wrapper.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWnd* WndFromHandle(HWND__* hWnd);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndSubclassWindow(CWnd* self, HWND__* hWnd);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* WndUnsubclassWindow(CWnd* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void WndSetWindowText(CWnd* self, char* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void WndGetWindowText(CWnd* self, ATL.CStringT* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndShowWindow(CWnd* self, int command);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWnd* WndSetFocus(CWnd* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndPreTranslateMessage(CWnd* self, tagMSG* message);

	/// <summary>
	/// Gives the message being processed its default handling. The handlers below call it for the
	/// cases they do not take themselves.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndDefault(CWnd* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void WndDestruct(CWnd* self);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

	[DllImport("GDI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetTextExtentPoint32W(HDC__* hdc, char* lpString, int c, tagSIZE* psizl);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MapDialogRect(HWND__* hDlg, tagRECT* lpRect);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CharNextW(char* lpsz);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint RegisterWindowMessageW(char* lpString);

	/// <summary>
	/// ComBstrDestruct hands its stored pointer here, which is null when the wrapper was built
	/// empty or with size 0.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SysFreeString(char* bstrString);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CGdiObject* GdiObjectFromHandle(void* handle);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LockResource(void* hResData);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetFocus();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int sc);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetParent(HWND__* hWnd);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int memcpy_s(void* dest, uint destSize, void* src, uint count);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HICON__* LoadCursorW(HINSTANCE__* hInstance, char* lpCursorName);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* pointer);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CPlex* PlexCreate(CPlex** head, uint max, uint elementSize);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PlexFreeDataChain(CPlex* self);

	/// <summary>
	/// AtlThrowLastWin32, AtlHresultFromLastError, ConversionBufferInit and CriticalSectionInit
	/// read the last error right after the failing call.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetLastError(uint dwErrCode);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int DeactivateActCtx(uint dwFlags, uint ulCookie);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GlobalUnlock(void* hMem);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DeleteArray(void* pointer);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetWindowContextHelpId(HWND__* hWnd, uint dwContextHelpId);

	/// <summary>
	/// AtlConvAllocMemory grows heap conversion buffers with this, asking for nLength elements of 2
	/// bytes each.
	/// </summary>
	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _recalloc(void* memblock, uint num, uint size);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CFont* DcSelectFont(CDC* self, CFont* font);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ComboGetLbText(CComboBox* self, int index, ATL.CStringT* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ComboDestruct(CComboBox* self);

	/// <summary>
	/// ComBstrConstruct calls this with a null source, so it gets storage for the given length
	/// without copying text.
	/// </summary>
	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* SysAllocStringLen(char* strIn, uint ui);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowTextW(HWND__* hWnd, char* lpString, int nMaxCount);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* LoadLibraryW(char* lpLibFileName);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GlobalAlloc(uint uFlags, uint dwBytes);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void VariantInit(tagVARIANT* pvarg);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ActivateActCtx(void* hActCtx, uint* lpCookie);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetDlgItem(HWND__* hDlg, int nIDDlgItem);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetWindowLongW(HWND__* hWnd, int nIndex, int dwNewLong);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EndDialog(HWND__* hDlg, int nResult);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SendDlgItemMessageW(HWND__* hDlg, int nIDDlgItem, uint Msg, uint wParam, int lParam);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetWindowPos(HWND__* hWnd, HWND__* hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ListSetItem(CListCtrl* self, int item, int subItem, uint mask, char* text, int image, uint state, uint stateMask, int param);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ListSetItemState(CListCtrl* self, int item, uint state, uint stateMask);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* ListGetItemText(CListCtrl* self, ATL.CStringT* result, int item, int subItem);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ListGetItemData(CListCtrl* self, int item);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ListInsertItem(CListCtrl* self, uint mask, int item, char* text, uint state, uint stateMask, int image, int param);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ListDestruct(CListCtrl* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AfxThrowArchiveException(int cause, char* fileName);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* lpModuleName);

	[DllImport("GDI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetObjectW(void* h, int c, void* pv);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* __RTDynamicCast(void* inptr, int vfDelta, void* srcType, void* targetType, int isReference);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CStringList* StringListConstruct(CStringList* self, int blockSize);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe __POSITION* StringListAddTail(CStringList* self, ATL.CStringT* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StringListRemoveAll(CStringList* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StringListDestruct(CStringList* self);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HBITMAP__* LoadBitmapW(HINSTANCE__* hInstance, char* lpBitmapName);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint wcsnlen(char* str, uint numberOfElements);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GlobalLock(void* hMem);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* CreateWindowExW(uint dwExStyle, char* lpClassName, char* lpWindowName, uint dwStyle, int X, int Y, int nWidth, int nHeight, HWND__* hWndParent, HMENU__* hMenu, HINSTANCE__* hInstance, void* lpParam);

	[DllImport("ole32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CreateStreamOnHGlobal(void* hGlobal, int fDeleteOnRelease, IStream** ppstm);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

	[DllImport("SHLWAPI.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* PathFindExtensionW(char* pszPath);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* calloc(uint num, uint size);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* memblock);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedDecrement(int* Addend);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void EditDestruct(CEdit* self);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetSystemMetrics(int nIndex);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedIncrement(int* Addend);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* LoadResource(HINSTANCE__* hModule, HRSRC__* hResInfo);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HRSRC__* FindResourceW(HINSTANCE__* hModule, char* lpName, char* lpType);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetDlgItemTextW(HWND__* hDlg, int nIDDlgItem, char* lpString);

	/// <summary>
	/// Most control helpers below talk to their window through this, using the handle read from
	/// offset 32 of the CWnd wrapper.
	/// </summary>
	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EnableWindow(HWND__* hWnd, int bEnable);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CImageList* ImageListConstruct(CImageList* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ImageListCreate(CImageList* self, int width, int height, uint flags, int initial, int grow);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CImageList* ImageListFromHandle(_IMAGELIST* handle);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ImageListDestruct(CImageList* self);

	[DllImport("SHLWAPI.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PathRemoveExtensionW(char* pszPath);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int lstrlenA(sbyte* lpString);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetWindowTextW(HWND__* hWnd, char* lpString);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlLoadTypeLib(HINSTANCE__* hInstTypeLib, char* lpszIndex, char** pbstrPath, ITypeLib** ppTypeLib);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AtlAxWinInit();

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlAxGetHost(HWND__* h, IUnknown** pp);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlAxCreateControlLicEx(char* lpszName, HWND__* hWnd, IStream* pStream, IUnknown** ppUnkContainer, IUnknown** ppUnkControl, _GUID* iidSink, IUnknown* punkSink, char* bstrLic);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlGetPerUserRegistration(bool* pbEnabled);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlRegisterClassCategoriesHelper(_GUID* clsid, ATL._ATL_CATMAP_ENTRY* pCatMap, int bRegister);

	/// <summary>
	/// No DllImport names a library for this method, so the runtime binds it within this module's
	/// own image. The thunk destructors below pass it the pointer stored at thunk offset 12.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void FreeThunkProc(void* proc);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int wcsncpy_s(char* strDest, uint numberOfElements, char* strSource, uint count);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* GetWindow(HWND__* hWnd, uint uCmd);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SysStringLen(char* pbstr);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CWindowDC* WindowDcConstruct(CWindowDC* self, CWnd* window);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void WindowDcDestruct(CWindowDC* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CRuntimeClass* WndGetRuntimeClass();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WndCreateControl(CWnd* self, _GUID* clsid, char* windowName, uint style, tagRECT* rect, CWnd* parent, uint id, CFile* persist, int storage, char* licenseKey);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StringMemberDestruct(ATL.CSimpleStringT* self);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DeleteFileW(char* lpFileName);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxDetectRethrow(void* exceptionPointers);

	[DllImport("RPCRT4.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UuidToStringW(_GUID* Uuid, ushort** StringUuid);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

	[DllImport("ole32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CoCreateGuid(_GUID* pguid);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void __CxxUnregisterExceptionObject(void* storage, int rethrow);

	[DllImport("RPCRT4.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RpcStringFreeW(ushort** String);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxExceptionFilter(void* exceptionPointers, void* type, int flags, void* handler);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

	[DllImport("MSVCP100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowLengthError(sbyte* message);

	[DllImport("MSVCP100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ThrowOutOfRange(sbyte* message);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionConstruct(std.exception* self, std.exception* source);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.exception* ExceptionConstruct(std.exception* self, sbyte** message);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExceptionDestruct(std.exception* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringGetBuffer(ATL.CSimpleStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringGetBufferSetLength(ATL.CSimpleStringT* self, int length);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringRemoveChar(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char character);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringMakeLower(ATL.CStringT* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringRight(ATL.CStringT* self, ATL.CStringT* result, int count);

	[DllImport("SHLWAPI.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PathStripPathW(char* pszPath);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowRect(HWND__* hWnd, tagRECT* lpRect);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CombineNativePath(char* first, char* second, char* third);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DialogDoModal(CDialog* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DialogDestruct(CDialog* self);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FlushInstructionCache(void* hProcess, void* lpBaseAddress, uint dwSize);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InflateRect(tagRECT* lprc, int dx, int dy);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void StringListAddTail(CStringList* self, CStringList* other);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe LangInfo* FindLangInfo(char* language);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetCurrentProcess();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetNativeInstance();

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AtlWinModuleAddCreateWndData(ATL._ATL_WIN_MODULE70* pWinModule, ATL._AtlCreateWndData* pData, void* pObject);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* AtlWinModuleExtractCreateWndData(ATL._ATL_WIN_MODULE70* pWinModule);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetThreadLocale();

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int SetThreadLocale(uint Locale);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsnicmp(char* string1, char* string2, uint count);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlComModuleGetClassObject(ATL._ATL_COM_MODULE70* pComModule, _GUID* rclsid, _GUID* riid, void** ppv);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AtlSetPerUserRegistration([MarshalAs(UnmanagedType.U1)] bool bEnable);

	/// <summary>
	/// MenuItemListTidy calls this before it destroys the elements and deletes the block.
	/// </summary>
	[DllImport("MSVCP100.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ContainerOrphanAll(std._Container_base0* self);

	/// <summary>
	/// The connector methods hand strings out through this, as new BSTRs. Each call makes a
	/// separate allocation for the caller to free.
	/// </summary>
	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* CStringAllocSysString(ATL.CStringT* self);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void SetNativeOption([MarshalAs(UnmanagedType.U1)] bool enabled);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAppend(ATL.CStringT* self, char* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringAppend(ATL.CStringT* self, sbyte* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CStringCompare(ATL.CStringT* self, char* text);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ATL.CStringT* CStringMakeUpper(ATL.CStringT* self);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DestroyWindow(HWND__* hWnd);

	[DllImport("ADVAPI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegSetValueExW(HKEY__* hKey, char* lpValueName, uint Reserved, uint dwType, byte* lpData, uint cbData);

	[DllImport("ADVAPI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCloseKey(HKEY__* hKey);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HICON__* SetCursor(HICON__* hCursor);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayGetUBound(tagSAFEARRAY* psa, uint nDim, int* plUbound);

	[DllImport("ADVAPI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* hKey, char* lpSubKey, uint ulOptions, uint samDesired, HKEY__** phkResult);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* self, AFX_MODULE_STATE* state);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MaintainStateDestruct(AFX_MAINTAIN_STATE2* self);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayLock(tagSAFEARRAY* psa);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InterlockedExchange(int* Target, int Value);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ExceptionDelete(CException* self);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayRedim(tagSAFEARRAY* psa, tagSAFEARRAYBOUND* psaboundNew);

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetWindowLongW(HWND__* hWnd, int nIndex);

	/// <summary>
	/// CriticalSectionInit calls this with a spin count of 0 and turns a zero result into an
	/// HRESULT.
	/// </summary>
	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* lpCriticalSection, uint dwSpinCount);

	[DllImport("ADVAPI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryValueExW(HKEY__* hKey, char* lpValueName, uint* lpReserved, uint* lpType, byte* lpData, uint* lpcbData);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe tagSAFEARRAY* SafeArrayCreate(ushort vt, uint cDims, tagSAFEARRAYBOUND* rgsabound);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayUnlock(tagSAFEARRAY* psa);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayDestroy(tagSAFEARRAY* psa);

	[DllImport("ADVAPI32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCreateKeyExW(HKEY__* hKey, char* lpSubKey, uint Reserved, char* lpClass, uint dwOptions, uint samDesired, _SECURITY_ATTRIBUTES* lpSecurityAttributes, HKEY__** phkResult, uint* lpdwDisposition);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wsplitpath_s(char* path, char* drive, uint driveNumberOfElements, char* dir, uint dirNumberOfElements, char* fname, uint nameNumberOfElements, char* ext, uint extNumberOfElements);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetModuleHandleExW(uint dwFlags, char* lpModuleName, HINSTANCE__** phModule);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlInternalQueryInterface(void* pThis, ATL._ATL_INTMAP_ENTRY* pEntries, _GUID* iid, void** ppvObject);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlUpdateRegistryFromResourceD(HINSTANCE__* hInst, char* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries, IRegistrar* pReg);

	[DllImport("atl100.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int AtlCreateRegistrar(IRegistrar** ppReg);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SafeArrayGetLBound(tagSAFEARRAY* psa, uint nDim, int* plLbound);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsicmp(char* string1, char* string2);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* SysAllocString(char* psz);

	[DllImport("MSVCP100.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ContainerSwapAll(std._Container_base0* self, std._Container_base0* other);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void WndMoveWindow(CWnd* self, int x, int y, int width, int height, int repaint);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* wcstok_s(char* str, char* delimiters, char** context);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CRuntimeClass* DialogGetRuntimeClass();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe CDialog* DialogConstruct(CDialog* self, uint templateId, CWnd* parent);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DialogCreate(CDialog* self, char* templateName, CWnd* parent);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DialogEndDialog(CDialog* self, int result);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AfxEnableControlContainer(COccManager* pOccManager);

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void OutputDebugStringW(char* lpOutputString);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe COleControlSite* ControlSiteConstruct(COleControlSite* self, COleControlContainer* container);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ControlSiteInvokeHelper(COleControlSite* self, int dispId, ushort flags, ushort returnType, void* returnValue, byte* paramInfo, sbyte* argList);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ControlSiteDestruct(COleControlSite* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_INTERFACEMAP* ControlSiteGetInterfaceMap();

	[DllImport("USER32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int IsWindowVisible(HWND__* hWnd);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* dest, void* src, uint count);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_EVENTSINKMAP* GetEventSinkMap();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CmdTargetQueryInterface(CCmdTarget* self, void* iid, void** ppvObj);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CmdTargetAddRef(CCmdTarget* self);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint CmdTargetRelease(CCmdTarget* self);

	[DllImport("OLEAUT32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int VariantClear(tagVARIANT* pvarg);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe char* wcschr(char* str, [MarshalAs(UnmanagedType.U2)] char c);

	/// <summary>
	/// PostDllMainConstruct calls this with reason 1 and PostDllMainDestruct with reason 0, both
	/// only when the module reports being a DLL.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InternalDllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved);

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int AfxIsModuleDll();

	[DllImport("mfc100u.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

	/// <summary>
	/// PostRawDllMainInit and PostRawDllMainConstruct call this with reason 1 and a null instance.
	/// PostRawDllMainExit makes the reason-0 call.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RawDllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int rterrnum);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("KERNEL32.dll", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint dwMilliseconds);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* pExPtrs);

	[DllImport("MSVCR100.dll", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// This two-argument overload has an empty body, so nothing passed to it is released. Only the
	/// one-argument delete import frees memory.
	/// </summary>
	internal static unsafe void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Compares the two GUIDs as 16 raw bytes. It returns 0 at the first differing byte and 1 when
	/// all 16 match. Neither pointer is checked for null.
	/// </summary>
	internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		byte* left = (byte*)rguid1;
		byte* right = (byte*)rguid2;
		for (int index = 0; index < 16; index++)
		{
			if (left[index] != right[index])
			{
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Raises a native exception for an HRESULT. The value -2147024882, which AtlThrowOutOfMemory
	/// passes, goes to AfxThrowMemoryException. Any other value goes to AfxThrowOleException.
	/// </summary>
	internal static void AtlThrow(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Turns the thread's last error into an HRESULT and raises it through AtlThrow. A value that
	/// is zero or negative as an int passes through unchanged. A positive code keeps its low 16
	/// bits and is ORed with 2147942400 (0x80070000). Example: error 5 becomes 0x80070005, which
	/// AtlThrow receives as -2147024891.
	/// </summary>
	internal static void AtlThrowLastWin32()
	{
		uint error = GetLastError();
		uint hr;
		if ((int)error <= 0)
		{
			hr = error;
		}
		else
		{
			hr = error & 65535u | 2147942400u;
		}
		AtlThrow((int)hr);
	}

	/// <summary>
	/// Uses the same mapping as AtlThrowLastWin32 but returns the HRESULT instead of throwing. A
	/// last error of 0 yields 0, and error 2 yields -2147024894.
	/// </summary>
	internal static int AtlHresultFromLastError()
	{
		uint error = GetLastError();
		uint hr;
		if ((int)error <= 0)
		{
			hr = error;
		}
		else
		{
			hr = error & 65535u | 2147942400u;
		}
		return (int)hr;
	}

	/// <summary>
	/// Starts the wrapper empty by storing a null string pointer in its only word.
	/// </summary>
	internal static unsafe ATL.CComBSTR* ComBstrConstruct(ATL.CComBSTR* self)
	{
		*(char**)self = null;
		return self;
	}

	/// <summary>
	/// Allocates an uninitialized BSTR of nSize characters. A negative size raises -2147024809, and
	/// 0 stores null without allocating. A null allocation result is stored before -2147024882 is
	/// raised, so the wrapper still holds null if that exception is caught.
	/// </summary>
	internal static unsafe ATL.CComBSTR* ComBstrConstruct(ATL.CComBSTR* self, int nSize)
	{
		if (nSize < 0)
		{
			AtlThrow(-2147024809);
		}
		if (nSize == 0)
		{
			*(char**)self = null;
		}
		else
		{
			char* text = SysAllocStringLen(null, (uint)nSize);
			*(char**)self = text;
			if (text == null)
			{
				AtlThrow(-2147024882);
			}
		}
		return self;
	}

	internal static unsafe char* ComBstrGetString(ATL.CComBSTR* self)
	{
		return *(char**)self;
	}

	/// <summary>
	/// Frees the held BSTR. The stored pointer is not cleared, so the wrapper must not be freed
	/// twice.
	/// </summary>
	internal static unsafe void ComBstrDestruct(ATL.CComBSTR* self)
	{
		SysFreeString(*(char**)self);
	}

	/// <summary>
	/// Zeroes the four 32-bit fields at offsets 0, 4, 8 and 12, so a new rectangle has all
	/// coordinates 0.
	/// </summary>
	internal static unsafe CRect* RectConstruct(CRect* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(int*)((nint)self + 12) = 0;
		return self;
	}

	internal static unsafe void FreeObject(void* pointer)
	{
		delete(pointer);
	}

	/// <summary>
	/// Registers ExitHandler through _atexit_m, so it runs when the module's exit list is
	/// processed.
	/// </summary>
	internal static unsafe void RegisterExitHandler()
	{
		_atexit_m(&ExitHandler);
	}

	/// <summary>
	/// Returns how many characters precede the file-name part of a path, or 0 for null. It walks
	/// with CharNextW, and after each backslash, slash or colon it moves the candidate start to the
	/// next character, so the last separator wins. Example: for C:\dir\a.txt the start moves to 2
	/// after the colon, then to 3, then to 7, and 7 is returned. A name with no separator returns
	/// 0.
	/// </summary>
	internal static unsafe uint GetFileNameOffset(char* lpszPathName)
	{
		if (lpszPathName == null)
		{
			return 0u;
		}
		char* fileName = lpszPathName;
		char* current = lpszPathName;
		while (*current != '\0')
		{
			char* next = CharNextW(current);
			char character = *current;
			if (character == '\\' || character == '/' || character == ':')
			{
				fileName = next;
			}
			current = next;
		}
		return (uint)(fileName - lpszPathName);
	}

	/// <summary>
	/// Returns the module handle cached at offset 4, filling it on first use from the module name
	/// string at offset 12. A module already loaded comes from GetModuleHandleW and leaves the byte
	/// at offset 8 alone. Otherwise LoadLibraryW loads it, and the byte records 1 only when that
	/// load succeeded. A failed load leaves the cache null, so the next call tries again.
	/// </summary>
	internal static unsafe HINSTANCE__* DllIsolationGetModuleHandle(CDllIsolationWrapperBase* self)
	{
		if (*(HINSTANCE__**)((nint)self + 4) == null)
		{
			ATL.CSimpleStringT* moduleName = (ATL.CSimpleStringT*)((nint)self + 12);
			HINSTANCE__* module = GetModuleHandleW(CStringToPointer(moduleName));
			*(HINSTANCE__**)((nint)self + 4) = module;
			if (module == null)
			{
				module = LoadLibraryW(CStringToPointer(moduleName));
				*(HINSTANCE__**)((nint)self + 4) = module;
				*(sbyte*)((nint)self + 8) = (sbyte)(module != null ? 1 : 0);
			}
		}
		return *(HINSTANCE__**)((nint)self + 4);
	}

	/// <summary>
	/// Has an empty body, so windows routed here exchange no data.
	/// </summary>
	internal static unsafe void WndDoDataExchange(CWnd* self, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// A CWnd wrapper keeps its window handle at offset 32, the slot every wrapper method below
	/// reads.
	/// </summary>
	internal static unsafe void WndDisable(CWnd* self)
	{
		EnableWindow(*(HWND__**)((nint)self + 32), 0);
	}

	internal static unsafe void WndEnable(CWnd* self)
	{
		EnableWindow(*(HWND__**)((nint)self + 32), 1);
	}

	/// <summary>
	/// Sends message 334 with the requested index as wParam and returns the control's reply
	/// unchanged.
	/// </summary>
	internal static unsafe int ComboSetCurSel(CComboBox* self, int nSelect)
	{
		return SendMessageW(*(HWND__**)((nint)self + 32), 334u, (uint)nSelect, 0);
	}

	/// <summary>
	/// Walks a dialog template header to the first control item. A second word of 65535 marks the
	/// extended layout, whose variable part starts at byte 26 and whose style sits at byte 12. The
	/// plain layout starts at byte 18 with the style at byte 0.
	/// </summary>
	internal static unsafe DLGITEMTEMPLATE* DialogTemplateFirstItem(DLGTEMPLATE* pTemplate)
	{
		ushort* cursor;
		uint style;
		bool isDialogEx = *(ushort*)((nint)pTemplate + 2) == 65535;
		if (isDialogEx)
		{
			cursor = (ushort*)((nint)pTemplate + 26);
			style = *(uint*)((nint)pTemplate + 12);
		}
		else
		{
			cursor = (ushort*)((nint)pTemplate + 18);
			style = *(uint*)pTemplate;
		}
		ushort character;
		// Menu field. A 65535 word means an ordinal follows, so the marker and the ordinal take 4
		// bytes together. Otherwise the field is a zero-terminated UTF-16 string, skipped up to
		// and including its terminator.
		if (*cursor == 65535)
		{
			cursor = (ushort*)((nint)cursor + 4);
		}
		else
		{
			do
			{
				character = *cursor;
				cursor = (ushort*)((nint)cursor + 2);
			}
			while (character != 0);
		}
		// Window class field, encoded the same way as the menu field.
		if (*cursor == 65535)
		{
			cursor = (ushort*)((nint)cursor + 4);
		}
		else
		{
			do
			{
				character = *cursor;
				cursor = (ushort*)((nint)cursor + 2);
			}
			while (character != 0);
		}
		// The title is always a string, so it is skipped through its zero unit with no ordinal
		// check.
		do
		{
			character = *cursor;
			cursor = (ushort*)((nint)cursor + 2);
		}
		while (character != 0);
		// Style bit 64 adds font data. The extended form has 6 bytes of numbers before the face
		// name and the plain form has 2, and the face name string is then skipped.
		if ((style & 64u) != 0u)
		{
			if (isDialogEx)
			{
				cursor = (ushort*)((nint)cursor + 6);
			}
			else
			{
				cursor = (ushort*)((nint)cursor + 2);
			}
			do
			{
				character = *cursor;
				cursor = (ushort*)((nint)cursor + 2);
			}
			while (character != 0);
		}
		// Items start on a 4-byte boundary, so the address is rounded up. Adding 3 and clearing
		// the low two bits turns 0x1006 into 0x1008 and leaves 0x1008 as it is.
		return (DLGITEMTEMPLATE*)((nint)cursor + 3 & -4);
	}

	/// <summary>
	/// Steps from one control item to the next. The class field starts at byte 24 in the extended
	/// layout and at byte 18 in the plain one. Class and title are then skipped as in
	/// DialogTemplateFirstItem, with a 65535 marker meaning a 4-byte ordinal.
	/// </summary>
	internal static unsafe DLGITEMTEMPLATE* DialogTemplateNextItem(DLGITEMTEMPLATE* pItem, int bDialogEx)
	{
		ushort* cursor;
		if (bDialogEx != 0)
		{
			cursor = (ushort*)((nint)pItem + 24);
		}
		else
		{
			cursor = (ushort*)((nint)pItem + 18);
		}
		ushort character;
		if (*cursor == 65535)
		{
			cursor = (ushort*)((nint)cursor + 4);
		}
		else
		{
			do
			{
				character = *cursor;
				cursor = (ushort*)((nint)cursor + 2);
			}
			while (character != 0);
		}
		if (*cursor == 65535)
		{
			cursor = (ushort*)((nint)cursor + 4);
		}
		else
		{
			do
			{
				character = *cursor;
				cursor = (ushort*)((nint)cursor + 2);
			}
			while (character != 0);
		}
		// The word after the title gives the size of extra creation data. In the plain layout a
		// nonzero count includes the count word itself, so 2 is taken off: a count of 6 skips 4
		// more bytes. The result is rounded up to 4 bytes, as for the first item.
		ushort extraLength = *cursor;
		cursor = (ushort*)((nint)cursor + 2);
		if (extraLength != 0 && bDialogEx == 0)
		{
			extraLength = (ushort)(extraLength - 2u);
		}
		return (DLGITEMTEMPLATE*)((nint)cursor + extraLength + 3 & -4);
	}

	/// <summary>
	/// Scans initialization records, each laid out as a 16-bit control ID, a 16-bit message, a
	/// 32-bit length and then length data bytes. For the first record whose ID equals dwID, it
	/// stores the address of the message field in *pData and returns length + 6, the bytes from
	/// that field to the record's end. A matching record with message 888 returns 0 and leaves
	/// *pData untouched.
	/// </summary>
	internal static unsafe uint FindInitData(uint dwID, byte* pInitData, byte** pData)
	{
		while (pInitData != null)
		{
			ushort controlId = *(ushort*)pInitData;
			pInitData = pInitData + 2;
			byte* message = pInitData;
			ushort messageId = *(ushort*)pInitData;
			pInitData = pInitData + 2;
			uint length = *(uint*)pInitData;
			if (controlId == dwID)
			{
				if (messageId == 888)
				{
					return 0u;
				}
				*pData = message;
				return length + 6u;
			}
			// No match. The pointer sits on the 4-byte length field, so the next record starts 8 +
			// length bytes after this one's start; a length of 10 puts it at byte 18.
			pInitData = (byte*)((int)length + (nint)pInitData + 4);
		}
		// Returned when pInitData is null.
		return 0u;
	}

	internal static unsafe HWND__* WindowGetHandle(ATL.CWindow* self)
	{
		return *(HWND__**)self;
	}

	/// <summary>
	/// Copies the window's text into strText and returns the character count. The buffer needs the
	/// text length plus one for the terminator. A sum that overflows to a negative number raises
	/// -2147024809.
	/// </summary>
	internal static unsafe int WindowGetText(ATL.CWindow* self, ATL.CSimpleString* strText)
	{
		int length = GetWindowTextLengthW(*(HWND__**)self);
		int bufferLength = length + 1;
		if (bufferLength < 0)
		{
			AtlThrow(-2147024809);
		}
		// The string's header sits 16 bytes before its character pointer. ORing (1 minus field 12)
		// with (field 8 minus bufferLength) is negative when either part is. The buffer is
		// therefore prepared when field 12 exceeds 1 or field 8 is too small. Example: field 12 =
		// 1 and field 8 = 50 with bufferLength 20 gives 0 | 30, so nothing is prepared.
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)strText - 16);
		if ((1 - *(int*)((nint)data + 12) | *(int*)((nint)data + 8) - bufferLength) < 0)
		{
			SimpleStringPrepareWrite(strText, bufferLength);
		}
		char* buffer = *(char**)strText;
		// GetWindowTextW writes at most bufferLength units including the terminator, and its
		// returned count becomes the string's length.
		length = GetWindowTextW(*(HWND__**)self, buffer, bufferLength);
		SimpleStringReleaseBufferSetLength(strText, length);
		return length;
	}

	/// <summary>
	/// Works like WindowGetText for the child with ID nID. When no such child exists the string is
	/// emptied and 0 is returned.
	/// </summary>
	internal static unsafe uint WindowGetDlgItemText(ATL.CWindow* self, int nID, ATL.CSimpleString* strText)
	{
		HWND__* item = GetDlgItem(*(HWND__**)self, nID);
		if (item != null)
		{
			int bufferLength = GetWindowTextLengthW(item) + 1;
			if (bufferLength < 0)
			{
				AtlThrow(-2147024809);
			}
			ATL.CStringData* data = (ATL.CStringData*)(*(int*)strText - 16);
			if ((1 - *(int*)((nint)data + 12) | *(int*)((nint)data + 8) - bufferLength) < 0)
			{
				SimpleStringPrepareWrite(strText, bufferLength);
			}
			char* buffer = *(char**)strText;
			int length = GetWindowTextW(item, buffer, bufferLength);
			SimpleStringReleaseBufferSetLength(strText, length);
			return (uint)length;
		}
		SimpleStringEmpty(strText);
		return 0u;
	}

	internal static unsafe int WindowMessageBox(ATL.CWindow* self, char* lpszText, char* lpszCaption, uint nType)
	{
		return MessageBoxW(*(HWND__**)self, lpszText, lpszCaption, nType);
	}

	/// <summary>
	/// Installs an image list with message 4099 and returns the wrapper for the handle the control
	/// sends back. A null pImageList sends a null handle; otherwise the handle is read from offset
	/// 4 of the image list object.
	/// </summary>
	internal static unsafe CImageList* ListSetImageList(CListCtrl* self, CImageList* pImageList, int nImageList)
	{
		_IMAGELIST* handle;
		if (pImageList == null)
		{
			handle = null;
		}
		else
		{
			handle = *(_IMAGELIST**)((nint)pImageList + 4);
		}
		return ImageListFromHandle((_IMAGELIST*)SendMessageW(*(HWND__**)((nint)self + 32), 4099u, (uint)nImageList, (int)handle));
	}

	/// <summary>
	/// Sends 4108 with wParam -1 and lParam 2 and adds one to the reply. A reply of -1 becomes a
	/// null position, and index n becomes position n + 1.
	/// </summary>
	internal static unsafe __POSITION* ListGetFirstSelectedPosition(CListCtrl* self)
	{
		return (__POSITION*)(SendMessageW(*(HWND__**)((nint)self + 32), 4108u, uint.MaxValue, 2) + 1);
	}

	/// <summary>
	/// The cast treats the start of the object as the string itself, so destroying the path
	/// destroys that string.
	/// </summary>
	internal static unsafe void StringDestruct(ATL.CPath* self)
	{
		CStringDestruct((ATL.CStringT*)self);
	}

	internal static unsafe void FileNameEditSetText(FileNameEdit* self, ATL.CStringT* text)
	{
		WndSetWindowText((CWnd*)self, CStringGetString((ATL.CSimpleStringT*)text));
	}

	/// <summary>
	/// Swallows the message when the value at offset 4 is 256, the value at offset 8 is 13, the
	/// style lacks bit 2048 and FileNameEditOnReturn returns true. The &amp;&amp; chain stops at
	/// the first false test, so FileNameEditOnReturn runs only when the earlier tests pass. Every
	/// other message goes to the base handler.
	/// </summary>
	internal static unsafe int FileNameEditPreTranslateMessage(FileNameEdit* self, tagMSG* pMsg)
	{
		if (*(int*)((nint)pMsg + 4) == 256 && *(int*)((nint)pMsg + 8) == 13 && (WndGetStyle((CWnd*)self) & 2048u) != 2048u && FileNameEditOnReturn(self))
		{
			return 1;
		}
		return WndPreTranslateMessage((CWnd*)self, pMsg);
	}

	/// <summary>
	/// When focus lies elsewhere, a click only moves focus to this control and sends messages 177
	/// (wParam 0, lParam -1) and 183, and the base handler is not called. When this control already
	/// has focus, WndDefault gives the normal click handling.
	/// </summary>
	internal static unsafe void FileNameEditOnLButtonDown(FileNameEdit* self, uint nFlags, CPoint point)
	{
		if ((nint)WndFromHandle(GetFocus()) != (nint)self)
		{
			WndSetFocus((CWnd*)self);
			SendMessageW(*(HWND__**)((nint)self + 32), 177u, 0u, -1);
			SendMessageW(*(HWND__**)((nint)self + 32), 183u, 0u, 0);
		}
		else
		{
			WndDefault((CWnd*)self);
		}
	}

	/// <summary>
	/// Converts a wildcard pattern into an anchored regular expression: * becomes .*, ? becomes a
	/// dot, and other text is escaped with Regex.Escape. Example: a*.t?t splits into a, *, .t, ?, t
	/// and yields ^a.*\.t.t$. An empty pattern gives ^$, and a null pattern throws at IndexOfAny.
	/// </summary>
	internal static string WildcardToRegex(string pattern)
	{
		System.Collections.Generic.List<string> parts = new System.Collections.Generic.List<string>();
		char[] wildcards = new char[] { '*', '?' };
		// start marks the first character not yet placed in parts. Each wildcard first flushes the
		// literal run before it and then adds itself as a one-character part.
		int start = 0;
		int index = pattern.IndexOfAny(wildcards, 0);
		while (index != -1)
		{
			if (index > start)
			{
				parts.Add(pattern.Substring(start, index - start));
			}
			parts.Add(pattern.Substring(index, 1));
			start = index + 1;
			index = pattern.IndexOfAny(wildcards, start);
		}
		// Adds the literal text after the last wildcard, or the whole pattern when it has none.
		if (start < pattern.Length)
		{
			parts.Add(pattern.Substring(start));
		}
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append("^");
		foreach (string part in parts)
		{
			if (part == "*")
			{
				builder.Append(".*");
			}
			else if (part == "?")
			{
				builder.Append('.');
			}
			else
			{
				builder.Append(System.Text.RegularExpressions.Regex.Escape(part));
			}
		}
		builder.Append("$");
		return builder.ToString();
	}

	internal static unsafe AFX_MSGMAP* FileNameEditGetMessageMap(FileNameEdit* self)
	{
		return FileNameEditGetThisMessageMap();
	}

	/// <summary>
	/// Returns the index of the first item that message 4108 finds with flag 2, or -1 when none is
	/// found. After turning the position back into an index, it sends 4108 again from that index
	/// and discards the reply.
	/// </summary>
	internal static unsafe int ListCtrlExGetSelectedIndex(ListCtrlEx* self)
	{
		__POSITION* position = (__POSITION*)(SendMessageW(*(HWND__**)((nint)self + 32), 4108u, uint.MaxValue, 2) + 1);
		if (position != null)
		{
			uint index = (uint)((nint)position - 1);
			SendMessageW(*(HWND__**)((nint)self + 32), 4108u, index, 2);
			return (int)index;
		}
		return -1;
	}

	/// <summary>
	/// On a double click, finds the item the same way and, when there is one, sends
	/// ListCtrlExItemChosenMessage to the parent with the index as wParam. The parent comes from
	/// this control's handle, and its wrapper's handle at offset 32 is the target. *pResult is set
	/// to 0 on every path.
	/// </summary>
	internal static unsafe void ListCtrlExOnDoubleClick(ListCtrlEx* self, tagNMHDR* header, int* pResult)
	{
		__POSITION* position = (__POSITION*)(SendMessageW(*(HWND__**)((nint)self + 32), 4108u, uint.MaxValue, 2) + 1);
		if (position != null)
		{
			uint index = (uint)((nint)position - 1);
			SendMessageW(*(HWND__**)((nint)self + 32), 4108u, index, 2);
			if (index != uint.MaxValue)
			{
				SendMessageW(*(HWND__**)((nint)WndFromHandle(GetParent(*(HWND__**)((nint)self + 32))) + 32), ListCtrlExItemChosenMessage, index, 0);
			}
		}
		*pResult = 0;
	}

	/// <summary>
	/// Takes the default dialog code and adds bit 4 when the message now being processed carries 13
	/// at offset 8.
	/// </summary>
	internal static unsafe uint ListCtrlExOnGetDlgCode(ListCtrlEx* self)
	{
		uint code = (uint)WndDefault((CWnd*)self);
		if (*(int*)((nint)AfxGetCurrentMessage() + 8) == 13)
		{
			code = code | 4u;
		}
		return code;
	}

	/// <summary>
	/// Key 13 finds the first item and notifies the parent exactly as a double click does. Every
	/// other key goes to WndDefault, so key 13 never reaches default handling.
	/// </summary>
	internal static unsafe void ListCtrlExOnKeyDown(ListCtrlEx* self, uint nChar, uint nRepCnt, uint nFlags)
	{
		if (nChar == 13u)
		{
			__POSITION* position = (__POSITION*)(SendMessageW(*(HWND__**)((nint)self + 32), 4108u, uint.MaxValue, 2) + 1);
			if (position != null)
			{
				uint index = (uint)((nint)position - 1);
				SendMessageW(*(HWND__**)((nint)self + 32), 4108u, index, 2);
				if (index != uint.MaxValue)
				{
					SendMessageW(*(HWND__**)((nint)WndFromHandle(GetParent(*(HWND__**)((nint)self + 32))) + 32), ListCtrlExItemChosenMessage, index, 0);
				}
			}
		}
		else
		{
			WndDefault((CWnd*)self);
		}
	}

	internal static unsafe AFX_MSGMAP* ListCtrlExGetMessageMap(ListCtrlEx* self)
	{
		return ListCtrlExGetThisMessageMap();
	}

	/// <summary>
	/// The window procedure thunk starts at offset 8 of the object. A nonzero pointer at offset 12
	/// of that thunk goes to FreeThunkProc, and a null one is skipped.
	/// </summary>
	internal static unsafe void WindowImplDestruct(ATL.CWindowImplRoot* self)
	{
		ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((nint)self + 8);
		void* proc = *(void**)((nint)thunk + 12);
		if (proc != null)
		{
			FreeThunkProc(proc);
		}
	}

	internal static unsafe void ListCtrlExDestruct(ListCtrlEx* self)
	{
		ListDestruct((CListCtrl*)self);
	}

	internal static unsafe void FileNameEditDestruct(FileNameEdit* self)
	{
		EditDestruct((CEdit*)self);
	}

	/// <summary>
	/// Uses the same layout and steps as WindowImplDestruct, applied to a dialog implementation.
	/// </summary>
	internal static unsafe void DialogImplDestruct(ATL.CDialogImplBaseT* self)
	{
		ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((nint)self + 8);
		void* proc = *(void**)((nint)thunk + 12);
		if (proc != null)
		{
			FreeThunkProc(proc);
		}
	}

	internal static unsafe void DialogImplOnFinalMessage(ATL.CDialogImplBaseT* self, HWND__* hWnd)
	{
	}

	/// <summary>
	/// Removes the extension in place. The buffer is fetched at the current length and edited by
	/// PathRemoveExtensionW. It is then released with -1, so the length is recounted from the new
	/// terminator.
	/// </summary>
	internal static unsafe void StringRemoveExtension(ATL.CPath* self)
	{
		PathRemoveExtensionW(CStringGetBuffer((ATL.CSimpleStringT*)self, CStringGetLength((ATL.CSimpleStringT*)self)));
		CStringReleaseBuffer((ATL.CSimpleStringT*)self, -1);
	}

	/// <summary>
	/// Creates a GCHandle with no target and stores its IntPtr in the root's first word, giving
	/// native memory a way to refer to a managed MetaData object. MetaDataRootDestruct must free
	/// the handle later.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe MetaDataRoot* MetaDataRootConstruct(MetaDataRoot* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handle.ToPointer();
		return self;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void MetaDataRootDestruct(MetaDataRoot* self)
	{
		// Rebuilds the handle from a 32-bit read of the slot, which matches the 4-byte pointers of
		// this layout.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		// After Free the slot is zeroed, so it no longer names the released handle.
		handle.Free();
		*(int*)self = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe MetaDataRoot* MetaDataRootAssign(MetaDataRoot* self, DropNet.Models.MetaData value)
	{
		// Replaces only the handle's target. The handle and the slot stay the same, so every
		// native holder of this root sees the new object.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = value;
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe DropNet.Models.MetaData MetaDataRootGet(MetaDataRoot* self)
	{
		// Returns the current target as MetaData, which is null until something has been assigned.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		return (DropNet.Models.MetaData)handle.Target;
	}

	/// <summary>
	/// Uses the same GCHandle scheme as the MetaData root, here holding a string. LanguageSupport
	/// keeps its current stage error message in one of these.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe StringRoot* StringRootConstruct(StringRoot* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handle.ToPointer();
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void StringRootDestruct(StringRoot* self)
	{
		// Frees the handle and zeroes the slot, as MetaDataRootDestruct does.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)self = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe StringRoot* StringRootAssign(StringRoot* self, string value)
	{
		// Swaps the target string, leaving the handle in place.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = value;
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe string StringRootGet(StringRoot* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		return (string)handle.Target;
	}

	/// <summary>
	/// Passes the pointer at offset 12 of the thunk to FreeThunkProc when it is not null.
	/// </summary>
	internal static unsafe void ThunkDestruct(ATL.CWndProcThunk* self)
	{
		void* proc = *(void**)((nint)self + 12);
		if (proc != null)
		{
			FreeThunkProc(proc);
		}
	}

	/// <summary>
	/// Makes the string's buffer writable and large enough for nLength characters. The request is
	/// first raised to the current length, the header field at offset 4, so existing characters are
	/// kept.
	/// </summary>
	internal static unsafe void SimpleStringPrepareWrite(ATL.CSimpleString* self, int nLength)
	{
		ATL.CStringData* data = (ATL.CStringData*)(*(int*)self - 16);
		int currentLength = *(int*)((nint)data + 4);
		if (currentLength > nLength)
		{
			nLength = currentLength;
		}
		// When header field 12 exceeds 1, the buffer goes to SimpleStringFork with the target size
		// instead of being reallocated in place.
		if (*(int*)((nint)data + 12) > 1)
		{
			SimpleStringFork(self, nLength);
		}
		else
		{
			// Growth is geometric. Up to 1073741824 the new size is 1.5 times the allocated
			// length, above it 1048576 is added, and the result is never below the request.
			// Example: allocated 100 and request 120 gives 150; allocated 100 and request 400
			// gives 400.
			int allocatedLength = *(int*)((nint)data + 8);
			if (allocatedLength < nLength)
			{
				int newLength = allocatedLength;
				if (newLength > 1073741824)
				{
					newLength = newLength + 1048576;
				}
				else
				{
					newLength = newLength / 2 + newLength;
				}
				if (newLength < nLength)
				{
					newLength = nLength;
				}
				SimpleStringReallocate(self, newLength);
			}
		}
	}

	/// <summary>
	/// Frees the converted text only when it is not the inline buffer at offset 4, which lives
	/// inside the object itself.
	/// </summary>
	internal static unsafe void ConversionBufferDestruct(ATL.CA2WEX* self)
	{
		char* buffer = *(char**)self;
		if ((nint)buffer != (nint)self + 4)
		{
			free(buffer);
		}
	}

	/// <summary>
	/// Converts an 8-bit string in code page nCodePage to UTF-16. It uses the 128-character inline
	/// buffer at offset 4 when the text fits and heap memory otherwise. A null source leaves a null
	/// buffer. The length passed includes the terminator, so the output is zero-terminated.
	/// </summary>
	internal static unsafe void ConversionBufferInit(ATL.CA2WEX* self, sbyte* psz, uint nCodePage)
	{
		if (psz == null)
		{
			*(char**)self = null;
			return;
		}
		int length = lstrlenA(psz) + 1;
		AtlConvAllocMemory((char**)self, length, (char*)((nint)self + 4), 128);
		// MultiByteToWideChar returns 0 on failure. When the last error is 122, the code asks for
		// the needed size with a null output and size 0, resizes, and converts once more. Any
		// other error, or a second failure, is raised through AtlThrowLastWin32.
		if (0 == MultiByteToWideChar(nCodePage, 0u, psz, length, *(char**)self, length))
		{
			if (GetLastError() == 122u)
			{
				int required = MultiByteToWideChar(nCodePage, 0u, psz, length, null, 0);
				AtlConvAllocMemory((char**)self, required, (char*)((nint)self + 4), 128);
				if (0 != MultiByteToWideChar(nCodePage, 0u, psz, length, *(char**)self, required))
				{
					return;
				}
			}
			AtlThrowLastWin32();
		}
	}

	/// <summary>
	/// Raises the code that AtlThrow routes to AfxThrowMemoryException.
	/// </summary>
	internal static void AtlThrowOutOfMemory()
	{
		AtlThrow(-2147024882);
	}

	/// <summary>
	/// Points *ppBuff at room for nLength characters: the fixed buffer when nLength is at most
	/// nFixedBufferLength, heap memory otherwise. A null ppBuff or pszFixedBuffer, or a negative
	/// length, raises -2147024809.
	/// </summary>
	internal static unsafe void AtlConvAllocMemory(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
	{
		if (ppBuff == null)
		{
			AtlThrow(-2147024809);
		}
		if (nLength < 0)
		{
			AtlThrow(-2147024809);
		}
		if (pszFixedBuffer == null)
		{
			AtlThrow(-2147024809);
		}
		char* current = *ppBuff;
		// A heap buffer is grown with _recalloc while still too large for the fixed buffer;
		// otherwise it is freed and the fixed buffer is used again. With a fixed size of 128, a
		// heap buffer asked for 100 goes back to the fixed one. A fixed buffer asked for 200
		// becomes a zeroed 400-byte heap block.
		if (current != pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				char* reallocated = (char*)_recalloc(current, (uint)nLength, 2u);
				if (reallocated == null)
				{
					AtlThrow(-2147024882);
				}
				*ppBuff = reallocated;
			}
			else
			{
				free(current);
				*ppBuff = pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*ppBuff = (char*)calloc((uint)nLength, 2u);
		}
		else
		{
			*ppBuff = pszFixedBuffer;
		}
		// Covers the calloc branch above, whose null result is caught only here and raised as the
		// out-of-memory code.
		if (*ppBuff == null)
		{
			AtlThrow(-2147024882);
		}
	}

	/// <summary>
	/// Writes or reads nCount 8-byte Filter records as raw bytes. Bit 1 of the archive flags at
	/// offset 24 picks the direction: clear writes, set reads. A nonzero count with null elements
	/// raises an invalid-argument exception, and a count of 0 does nothing.
	/// </summary>
	internal static unsafe void SerializeFilters(CArchive* ar, Filter* pElements, int nCount)
	{
		if (nCount != 0 && pElements == null)
		{
			AfxThrowInvalidArgException();
		}
		uint remaining = (uint)nCount;
		Filter* element = pElements;
		uint chunk;
		if ((*(int*)((nint)ar + 24) & 1) == 0)
		{
			while (remaining > 0u)
			{
				// Records move in chunks of at most 268435455, so chunk * 8, at most 2147483640,
				// fits the 32-bit byte count. For example, 300000000 records go as 268435455 and
				// then 31564545.
				if (remaining < 268435455u)
				{
					chunk = remaining;
				}
				else
				{
					chunk = 268435455u;
				}
				ArchiveWrite(ar, element, chunk * 8u);
				remaining = remaining - chunk;
				element = (Filter*)((int)(chunk * 8u) + (nint)element);
			}
		}
		else
		{
			while (remaining > 0u)
			{
				if (remaining < 268435455u)
				{
					chunk = remaining;
				}
				else
				{
					chunk = 268435455u;
				}
				uint size = chunk * 8u;
				// A read that returns fewer bytes than requested raises an archive exception with
				// cause 3 and a null file name. Records already read stay in the array.
				if (ArchiveRead(ar, element, size) != size)
				{
					AfxThrowArchiveException(3, null);
					return;
				}
				remaining = remaining - chunk;
				element = (Filter*)((int)(chunk * 8u) + (nint)element);
			}
		}
	}

	internal static unsafe void WebBrowserDestruct(CWebBrowser2* self)
	{
		WndDestruct((CWnd*)self);
	}

	internal static unsafe CRuntimeClass* WebBrowserGetBaseClass()
	{
		return WndGetRuntimeClass();
	}

	/// <summary>
	/// Before the string at offset 16 is destroyed, a non-empty value is used as a file path and
	/// that file is deleted from disk. DeleteFileW's result is not checked.
	/// </summary>
	internal static unsafe void DocumentDestruct(Document* self)
	{
		ATL.CSimpleStringT* localFile = (ATL.CSimpleStringT*)((nint)self + 16);
		if (!CStringIsEmpty(localFile))
		{
			DeleteFileW(CStringGetString(localFile));
		}
		StringMemberDestruct(localFile);
	}

	/// <summary>
	/// The head node's pointer sits at offset 4 of the tree, and the root is kept in the head's
	/// parent slot at offset 4. This returns the address of that slot.
	/// </summary>
	internal static unsafe std.DocumentMapTreeNodes._Node** DocumentTreeRootPointer(std.DocumentMapTree* self)
	{
		return (std.DocumentMapTreeNodes._Node**)(*(int*)((nint)self + 4) + 4);
	}

	/// <summary>
	/// Document map nodes hold the left child at 0, the parent at 4, the right child at 8 and the
	/// stored pair at 12. The color byte is at 48 and the nil flag at 49.
	/// </summary>
	internal static unsafe sbyte* DocumentNodeColor(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 48);
	}

	internal static unsafe sbyte* DocumentNodeIsNil(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 49);
	}

	internal static unsafe std.DocumentMapTreeNodes._Node** DocumentNodeLeft(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (std.DocumentMapTreeNodes._Node**)_Pnode;
	}

	internal static unsafe std.DocumentMapTreeNodes._Node** DocumentNodeParent(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (std.DocumentMapTreeNodes._Node**)((nint)_Pnode + 4);
	}

	internal static unsafe std.DocumentMapTreeNodes._Node** DocumentNodeRight(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (std.DocumentMapTreeNodes._Node**)((nint)_Pnode + 8);
	}

	internal static unsafe std.DocumentMapPair* DocumentNodeValue(std.DocumentMapTreeNodes._Node* _Pnode)
	{
		return (std.DocumentMapPair*)((nint)_Pnode + 12);
	}

	internal static unsafe void DocumentNodeDeallocate(std.DocumentMapNodeAllocator* self, std.DocumentMapTreeNodes._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		sbyte temporary = *_Left;
		*_Left = *_Right;
		*_Right = temporary;
	}

	internal static unsafe std.DocumentMapPair* DocumentValueIdentity(std.DocumentMapPair* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Creates the DropNet client on first use from the two strings at offsets 8 and 12, converted
	/// to managed strings. It keeps the client in the GCHandle root at offset 4, and later calls
	/// return that same instance.
	/// </summary>
	internal static unsafe DropNet.DropNetClient DropboxGetClient(CDropbox* self)
	{
		ClientRoot* clientHandle = (ClientRoot*)((nint)self + 4);
		if (ClientRootGet(clientHandle) == null)
		{
			ClientRootAssign(clientHandle, new DropNet.DropNetClient(new string(CStringGetString((ATL.CSimpleStringT*)((nint)self + 8))), new string(CStringGetString((ATL.CSimpleStringT*)((nint)self + 12)))));
		}
		return ClientRootGet(clientHandle);
	}

	/// <summary>
	/// Resolves assemblies by the simple name before the first comma of the requested name, loading
	/// name.dll from the folder of this assembly when that file exists. Example: a request for Foo,
	/// Culture=neutral looks for Foo.dll. Otherwise it returns this assembly when the request
	/// matches its own full name, and null for anything else.
	/// </summary>
	internal static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
	{
		string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
		int commaIndex = args.Name.IndexOf(',');
		string assemblyName = commaIndex < 0 ? args.Name : args.Name.Substring(0, commaIndex);
		string assemblyPath = Path.Combine(directory, assemblyName + ".dll");
		if (File.Exists(assemblyPath))
		{
			return Assembly.LoadFrom(assemblyPath);
		}
		Assembly result;
		if (Assembly.GetExecutingAssembly().FullName == args.Name)
		{
			result = Assembly.GetExecutingAssembly();
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Shifts a base resource ID by the module-wide ResourceOffset; with an offset of 100, ID 5
	/// becomes 105.
	/// </summary>
	internal static unsafe uint DropboxGetResourceId(CDropbox* self, uint baseResID)
	{
		return ResourceOffset + baseResID;
	}

	/// <summary>
	/// Fetches metadata for path through the shared client. A DropboxException with status
	/// Unauthorized also clears the client's UserLogin. Any DropboxException yields null, and other
	/// exception types reach the caller.
	/// </summary>
	internal static unsafe DropNet.Models.MetaData DropboxGetMetaData(CDropbox* self, string path)
	{
		try
		{
			return DropboxGetClient(self).GetMetaData(path);
		}
		catch (DropNet.Exceptions.DropboxException exception)
		{
			if (exception.StatusCode == System.Net.HttpStatusCode.Unauthorized)
			{
				DropboxGetClient(self).UserLogin = null;
			}
			return null;
		}
	}

	/// <summary>
	/// Uses the same GCHandle root scheme, here holding the DropNet client that DropboxGetClient
	/// creates lazily.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe ClientRoot* ClientRootConstruct(ClientRoot* self)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(void**)self = handle.ToPointer();
		return self;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void ClientRootDestruct(ClientRoot* self)
	{
		// Frees the handle and zeroes the slot, so the client becomes unreachable from this root.
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)self = 0;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ClientRoot* ClientRootAssign(ClientRoot* self, DropNet.DropNetClient value)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = value;
		return self;
	}

	[SecuritySafeCritical]
	internal static unsafe DropNet.DropNetClient ClientRootGet(ClientRoot* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		return (DropNet.DropNetClient)handle.Target;
	}

	/// <summary>
	/// Reads the target in the same way as MetaDataRootGet.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe DropNet.Models.MetaData MetaDataRootGetTarget(MetaDataRoot* self)
	{
		IntPtr pointer = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)pointer;
		return (DropNet.Models.MetaData)handle.Target;
	}

	/// <summary>
	/// Counts items from the begin and end pointers. The byte distance is shifted right by 5
	/// because each MenuItem takes 32 bytes, so begin 0x1000 and end 0x1060 give 3.
	/// </summary>
	internal static unsafe int MenuItemListCount(MenuItemList* self)
	{
		return *(int*)((nint)self + 4) - *(int*)self >> 5;
	}

	/// <summary>
	/// For an index from 0 up to but not including the count, copies the item's fields into the out
	/// pointers and returns true. Any other index returns false and writes nothing. Text and
	/// tooltip come back as new BSTRs for the caller to free. The item holds its ID at 0, strings
	/// at 4 and 8, a short at 12, the callback type at 16, icon values at 20 and 24, and a short at
	/// 28.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MenuItemListGetItem(MenuItemList* self, int index, int* menuItemId, char** text, char** tooltip, short* isPartOfToolbar, DMSConnector.CallbackType* cbType, uint* hIconBig, uint* hIconSmall, short* enabledWithoutDoc)
	{
		if (index >= 0 && index < *(int*)((nint)self + 4) - *(int*)self >> 5)
		{
			MenuItem* item = MenuItemAt((std.MenuItemVector*)self, (uint)index);
			*menuItemId = *(int*)item;
			*text = CStringAllocSysString((ATL.CStringT*)((nint)item + 4));
			*tooltip = CStringAllocSysString((ATL.CStringT*)((nint)item + 8));
			*isPartOfToolbar = *(short*)((nint)item + 12);
			*cbType = *(DMSConnector.CallbackType*)((nint)item + 16);
			*hIconBig = *(uint*)((nint)item + 20);
			*hIconSmall = *(uint*)((nint)item + 24);
			*enabledWithoutDoc = *(short*)((nint)item + 28);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Appends a copy of *_Val and then moves the end pointer (offset 4) on by 32 bytes. If _Val
	/// points into the vector's own storage, its index is taken before MenuItemVectorReserve runs,
	/// because growing can move the storage. The source is then recomputed from the new begin
	/// pointer. Growth is requested when end equals the capacity end at offset 8.
	/// </summary>
	internal static unsafe void MenuItemVectorPushBack(std.MenuItemVector* self, MenuItem* _Val)
	{
		MenuItem* last = *(MenuItem**)((nint)self + 4);
		MenuItem* destination;
		if (_Val < last && *(MenuItem**)self <= _Val)
		{
			nint index = (nint)_Val - (nint)(*(MenuItem**)self) >> 5;
			if (last == *(MenuItem**)((nint)self + 8))
			{
				MenuItemVectorReserve(self, 1u);
			}
			MenuItem* source = (MenuItem*)(index * 32 + (nint)(*(MenuItem**)self));
			destination = *(MenuItem**)((nint)self + 4);
			if (destination != null)
			{
				ConstructMenuItem(destination, source);
			}
		}
		else
		{
			if (last == *(MenuItem**)((nint)self + 8))
			{
				MenuItemVectorReserve(self, 1u);
			}
			destination = *(MenuItem**)((nint)self + 4);
			if (destination != null)
			{
				ConstructMenuItem(destination, _Val);
			}
		}
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 32;
	}

	internal static unsafe void MenuItemDeallocate(std.MenuItemAllocator* self, MenuItem* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	internal static unsafe void MenuItemConstructAt(std.MenuItemAllocator* _Alval, MenuItem* _Pdest, MenuItem* _Src)
	{
		if (_Pdest != null)
		{
			ConstructMenuItem(_Pdest, _Src);
		}
	}

	/// <summary>
	/// Forwards to MenuItemUninitializedMove with the allocator stored at offset 12.
	/// </summary>
	internal static unsafe MenuItem* MenuItemVectorUninitializedMove(std.MenuItemVector* self, MenuItem* _First, MenuItem* _Last, MenuItem* _Ptr)
	{
		std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
		return MenuItemUninitializedMove(_First, _Last, _Ptr, (std.MenuItemAllocator*)((nint)self + 12), 0, tag);
	}

	/// <summary>
	/// Assigns the items in the range from _First up to _Last over existing items at _Dest, field
	/// by field. The two strings go through CStringAssign, so each destination keeps its own string
	/// objects. It returns the end of the written range, or _Dest for an empty range.
	/// </summary>
	internal static unsafe MenuItem* MenuItemCopy(MenuItem* _First, MenuItem* _Last, MenuItem* _Dest, std._Nonscalar_ptr_iterator_tag tag)
	{
		if ((nint)_First != (nint)_Last)
		{
			// source runs 8 bytes ahead of the item being read. Each read is offset from it, and
			// the loop ends when source - 8 reaches _Last.
			MenuItem* source = (MenuItem*)((nint)_First + 8);
			do
			{
				*(int*)_Dest = *(int*)((nint)source - 8);
				CStringAssign((ATL.CStringT*)((nint)_Dest + 4), (ATL.CStringT*)((nint)source - 4));
				CStringAssign((ATL.CStringT*)((nint)_Dest + 8), (ATL.CStringT*)source);
				*(short*)((nint)_Dest + 12) = *(short*)((nint)source + 4);
				*(int*)((nint)_Dest + 16) = *(int*)((nint)source + 8);
				*(int*)((nint)_Dest + 20) = *(int*)((nint)source + 12);
				*(int*)((nint)_Dest + 24) = *(int*)((nint)source + 16);
				*(short*)((nint)_Dest + 28) = *(short*)((nint)source + 20);
				_Dest = (MenuItem*)((nint)_Dest + 32);
				source = (MenuItem*)((nint)source + 32);
			}
			while ((nint)source - 8 != (nint)_Last);
		}
		return _Dest;
	}

	/// <summary>
	/// Closes the key if one is open and sets the handle to null. The field at offset 4 is zeroed
	/// in every case, so a second call only zeroes it again. RegCloseKey's result is ignored.
	/// </summary>
	internal static unsafe void RegKeyClose(ATL.CRegKey* self)
	{
		HKEY__* key = *(HKEY__**)self;
		if (key != null)
		{
			RegCloseKey(key);
			*(HKEY__**)self = null;
		}
		*(int*)((nint)self + 4) = 0;
	}

	internal static unsafe ATL._ATL_CATMAP_ENTRY* GetCategoryMap()
	{
		return null;
	}

	/// <summary>
	/// Registers or unregisters, as bRegister says, from registry script resource 21 of the ATL
	/// module, with 0 as the last argument.
	/// </summary>
	internal static unsafe int UpdateRegistry(int bRegister)
	{
		return ModuleUpdateRegistryFromResource(AtlModule, 21, bRegister, 0);
	}

	internal static unsafe void ModuleWindowDestruct(ATL.CWindowImpl* self)
	{
		ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((nint)self + 8);
		void* proc = *(void**)((nint)thunk + 12);
		if (proc != null)
		{
			FreeThunkProc(proc);
		}
	}

	internal static unsafe void LangOffsetDestruct(LangOffsetStruct* self)
	{
		CStringDestruct((ATL.CStringT*)self);
	}

	/// <summary>
	/// When the vector has storage, calls ContainerOrphanAll, destroys every item from begin to end
	/// with the allocator at offset 12, and deletes the block. It then zeroes begin, end and
	/// capacity end, so the count reads 0.
	/// </summary>
	internal static unsafe void MenuItemListTidy(MenuItemList* self)
	{
		if (*(int*)self != 0)
		{
			ContainerOrphanAll((std._Container_base0*)self);
			MenuItemDestroyRange(*(MenuItem**)self, *(MenuItem**)((nint)self + 4), (std.MenuItemAllocator*)((nint)self + 12));
			delete(*(void**)self);
		}
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
	}

	internal static unsafe void DocumentMapDestruct(DocumentMap* self)
	{
		DocumentTreeDestruct((std.DocumentMapTree*)self);
	}

	internal static unsafe void GeneralRegDestruct(GeneralReg* self)
	{
		CStringDestruct((ATL.CStringT*)self);
	}

	/// <summary>
	/// Only clears the byte at offset 16 and returns 0.
	/// </summary>
	internal static unsafe int ConnectorTerminate(CConnector* self)
	{
		*(sbyte*)((nint)self + 16) = 0;
		return 0;
	}

	/// <summary>
	/// Returns the string at offset 8 as a new BSTR and reports 0 on every call.
	/// </summary>
	internal static unsafe int ConnectorGetName(CConnector* self, char** ConnectorName)
	{
		*ConnectorName = CStringAllocSysString((ATL.CStringT*)((nint)self + 8));
		return 0;
	}

	/// <summary>
	/// Reports the item count of the menu list at offset 20, and returns the same string at offset
	/// 8 as the title.
	/// </summary>
	internal static unsafe int ConnectorGetMenuInfo(CConnector* self, int* num, char** title)
	{
		*num = MenuItemListCount((MenuItemList*)((nint)self + 20));
		*title = CStringAllocSysString((ATL.CStringT*)((nint)self + 8));
		return 0;
	}

	/// <summary>
	/// Turns MenuItemListGetItem's result into an HRESULT: 0 for a valid index, -2147467259 when
	/// num is out of range.
	/// </summary>
	internal static unsafe int ConnectorGetMenuItem(CConnector* self, int num, int* menuItemId, char** text, char** tooltip, short* isPartOfToolbar, DMSConnector.CallbackType* cbType, uint* hIconBig, uint* hIconSmall, short* enabledWithoutDoc)
	{
		int hr;
		if (!MenuItemListGetItem((MenuItemList*)((nint)self + 20), num, menuItemId, text, tooltip, isPartOfToolbar, cbType, hIconBig, hIconSmall, enabledWithoutDoc))
		{
			hr = -2147467259;
		}
		else
		{
			hr = 0;
		}
		return hr;
	}

	/// <summary>
	/// Writes -1 to *enabled and returns 0, without reading menuItemId or docId.
	/// </summary>
	internal static unsafe int ConnectorIsMenuItemEnabled(CConnector* self, int menuItemId, char* docId, short* enabled)
	{
		*enabled = -1;
		return 0;
	}

	/// <summary>
	/// Finds the page object through window long index -21 of hWnd. A window with nothing stored
	/// there passes. A page whose PropPageValidate returns false fails with -2147467259, but
	/// PropPageValidate as written returns true.
	/// </summary>
	internal static unsafe int ConnectorValidatePropertyPage(CConnector* self, uint hWnd)
	{
		CPropPageDlg* page = (CPropPageDlg*)GetWindowLongW((HWND__*)hWnd, -21);
		if (page != null && !PropPageValidate(page))
		{
			return -2147467259;
		}
		return 0;
	}

	/// <summary>
	/// Same lookup as validation, but asks PropPageSave, which also returns true as written.
	/// </summary>
	internal static unsafe int ConnectorSavePropertyPage(CConnector* self, uint hWnd)
	{
		CPropPageDlg* page = (CPropPageDlg*)GetWindowLongW((HWND__*)hWnd, -21);
		if (page != null && !PropPageSave(page))
		{
			return -2147467259;
		}
		return 0;
	}

	/// <summary>
	/// Same lookup, then PropPageCancel, whose body is empty. The result is 0 on every call.
	/// </summary>
	internal static unsafe int ConnectorCancelPropertyPage(CConnector* self, uint hWnd)
	{
		CPropPageDlg* page = (CPropPageDlg*)GetWindowLongW((HWND__*)hWnd, -21);
		if (page != null)
		{
			PropPageCancel(page);
		}
		return 0;
	}

	/// <summary>
	/// Looks up docId in the document map at offset 72, and an unknown ID gives -2147024809.
	/// Otherwise the string at offset 12 of the document goes out as a new BSTR.
	/// </summary>
	internal static unsafe int ConnectorGetDocumentTitle(CConnector* self, char* docId, char** title)
	{
		Document* document = FindDocument((DocumentMap*)((nint)self + 72), docId);
		if (document == null)
		{
			return -2147024809;
		}
		*title = CStringAllocSysString((ATL.CStringT*)((nint)document + 12));
		return 0;
	}

	/// <summary>
	/// Same lookup, but returns the string at document offset 4.
	/// </summary>
	internal static unsafe int ConnectorGetLocalFile(CConnector* self, char* docId, char** localFile)
	{
		Document* document = FindDocument((DocumentMap*)((nint)self + 72), docId);
		if (document == null)
		{
			return -2147024809;
		}
		*localFile = CStringAllocSysString((ATL.CStringT*)((nint)document + 4));
		return 0;
	}

	/// <summary>
	/// Same lookup; the open mode is the document's first field.
	/// </summary>
	internal static unsafe int ConnectorGetOpenMode(CConnector* self, char* docId, DMSConnector.OpenMode* mode)
	{
		Document* document = FindDocument((DocumentMap*)((nint)self + 72), docId);
		if (document == null)
		{
			return -2147024809;
		}
		*mode = *(DMSConnector.OpenMode*)document;
		return 0;
	}

	/// <summary>
	/// Same lookup; sets the byte at document offset 28 to 1. Nothing in this file sets it back.
	/// </summary>
	internal static unsafe int ConnectorSetDocumentModified(CConnector* self, char* docId)
	{
		Document* document = FindDocument((DocumentMap*)((nint)self + 72), docId);
		if (document == null)
		{
			return -2147024809;
		}
		*(sbyte*)((nint)document + 28) = 1;
		return 0;
	}

	/// <summary>
	/// Does nothing and returns -2147467263 for any item and document.
	/// </summary>
	internal static unsafe int ConnectorOnMenuItem(CConnector* self, int menuItemId, char* docId)
	{
		return -2147467263;
	}

	/// <summary>
	/// Returns -2147467263 without reading localFile or writing *docId.
	/// </summary>
	internal static unsafe int ConnectorGetDocumentId(CConnector* self, char* localFile, char** docId)
	{
		return -2147467263;
	}

	/// <summary>
	/// The byte at offset 24 of the section records a finished initialization. It is cleared before
	/// DeleteCriticalSection, so a second call finds 0 and deletes nothing.
	/// </summary>
	internal static unsafe void CriticalSectionTerm(ATL.CComObjectRootEx* self)
	{
		ATL.CComAutoDeleteCriticalSection* section = (ATL.CComAutoDeleteCriticalSection*)((nint)self + 4);
		byte* initialized = (byte*)((nint)section + 24);
		if (*initialized != 0)
		{
			*initialized = 0;
			DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section);
		}
	}

	/// <summary>
	/// Unlocks and then destroys the owned array. The pointer is cleared only when both calls
	/// return a non-negative result; otherwise it is kept.
	/// </summary>
	internal static unsafe void SafeArrayDestroyOwned(ATL.CComSafeArray* self)
	{
		tagSAFEARRAY* array = *(tagSAFEARRAY**)self;
		if (array != null && SafeArrayUnlock(array) >= 0 && SafeArrayDestroy(*(tagSAFEARRAY**)self) >= 0)
		{
			*(tagSAFEARRAY**)self = null;
		}
	}

	internal static unsafe char* GetObjectDescription()
	{
		return null;
	}

	/// <summary>
	/// A null pv creates the object through CreateComObjectInstance. With a non-null pv, a null ppv
	/// returns -2147467261. A valid ppv is set to null and -2147221232 is returned, so no object is
	/// made whenever pv is set.
	/// </summary>
	internal static unsafe int CreateInstance(void* pv, _GUID* riid, void** ppv)
	{
		int hr;
		if (pv == null)
		{
			hr = CreateComObjectInstance(null, riid, ppv);
		}
		else if (ppv == null)
		{
			hr = -2147467261;
		}
		else
		{
			*ppv = null;
			hr = -2147221232;
		}
		return hr;
	}

	/// <summary>
	/// Initializes the section with spin count 0. On failure the last error is mapped as in
	/// AtlHresultFromLastError, and a negative result returns at once without setting the flag.
	/// Otherwise the flag at offset 24 is set, and CriticalSectionTerm checks that flag before
	/// deleting.
	/// </summary>
	internal static unsafe int CriticalSectionInit(ATL.CComObjectRootEx* self)
	{
		ATL.CComSafeDeleteCriticalSection* section = (ATL.CComSafeDeleteCriticalSection*)((nint)self + 4);
		int hr = 0;
		if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)section, 0u) == 0)
		{
			uint error = GetLastError();
			if ((int)error <= 0)
			{
				hr = (int)error;
			}
			else
			{
				hr = (int)error & 65535 | -2147024896;
			}
			if (hr < 0)
			{
				return hr;
			}
		}
		*(sbyte*)((nint)section + 24) = 1;
		return hr;
	}

	internal static unsafe void DocumentTreeFreeHead(std.DocumentMapTreeStorage* self)
	{
		delete(*(void**)((nint)self + 4));
	}

	/// <summary>
	/// Adds one to the count at offset 4 with a plain add, not an interlocked one, and returns the
	/// new value; a count of 1 becomes 2.
	/// </summary>
	internal static unsafe uint AddRef(ATL.CComObject* self)
	{
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
		return (uint)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Calls SetPageFlags with 22, marks the message handled and returns 1 for any message routed
	/// here.
	/// </summary>
	internal static unsafe int PropPageOnMessage(CPropPageDlg* self, uint uMsg, uint wParam, int lParam, int* bHandled)
	{
		SetPageFlags((ATL.CDialogImplBaseT*)self, 22);
		*bHandled = 1;
		return 1;
	}

	/// <summary>
	/// Returns true, so ConnectorValidatePropertyPage succeeds for every page it finds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PropPageValidate(CPropPageDlg* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool PropPageSave(CPropPageDlg* self)
	{
		return true;
	}

	internal static unsafe void PropPageCancel(CPropPageDlg* self)
	{
	}

	internal static unsafe void ComVariantClear(ATL.CComVariant* self)
	{
		VariantClear((tagVARIANT*)self);
	}

	/// <summary>
	/// Ignores the creation data and returns WndDefault's result.
	/// </summary>
	internal static unsafe int WndOnCreate(CWnd* self, tagCREATESTRUCTW* lpCreateStruct)
	{
		return WndDefault(self);
	}

	/// <summary>
	/// Passes the template ID as a pointer value, the integer-resource form. The cast to ushort
	/// keeps only the low 16 bits, so 70000 becomes 4464.
	/// </summary>
	internal static unsafe int DialogCreate(CDialog* self, uint nIDTemplate, CWnd* pParentWnd)
	{
		return DialogCreate(self, (char*)(ushort)nIDTemplate, pParentWnd);
	}

	/// <summary>
	/// Compares _Count UTF-16 units by numeric value. It returns -1 or 1 at the first difference
	/// and 0 if all match. Zero units do not stop the scan. Example: abc against abd with a count
	/// of 3 gives -1.
	/// </summary>
	internal static unsafe int CharTraitsCompare(char* _First1, char* _First2, uint _Count)
	{
		for (; _Count > 0u; _Count--)
		{
			if (*_First1 != *_First2)
			{
				return *_First1 < *_First2 ? -1 : 1;
			}
			_First1++;
			_First2++;
		}
		return 0;
	}

	/// <summary>
	/// Forwards every dispatch ID to the base helper except -516 and -518, which are dropped
	/// without writing pvRet.
	/// </summary>
	internal static unsafe void HtmlSiteInvokeHelper(CHtmlControlSite* self, int dwDispID, ushort wFlags, ushort vtRet, void* pvRet, byte* pbParamInfo, sbyte* argList)
	{
		if (dwDispID != -516 && dwDispID != -518)
		{
			ControlSiteInvokeHelper((COleControlSite*)self, dwDispID, wFlags, vtRet, pvRet, pbParamInfo, argList);
		}
	}

	/// <summary>
	/// The handlers from here to FilterDataObject return fixed codes. GetExternal, ShowContextMenu,
	/// ShowUI, TranslateAccelerator, GetOptionKeyPath, GetDropTarget and TranslateUrl return 1, the
	/// others return 0, and FilterDataObject returns -2147467263. None of them writes its out
	/// parameters.
	/// </summary>
	internal static unsafe int DocHostGetExternal(CHtmlControlSite.XDocHostUIHandler* self, IDispatch** dispatch)
	{
		return 1;
	}

	internal static unsafe int DocHostShowContextMenu(CHtmlControlSite.XDocHostUIHandler* self, uint id, tagPOINT* point, IUnknown* commandTarget, IDispatch* dispatch)
	{
		return 1;
	}

	internal static unsafe int DocHostShowUI(CHtmlControlSite.XDocHostUIHandler* self, uint id, IOleInPlaceActiveObject* activeObject, IOleCommandTarget* commandTarget, IOleInPlaceFrame* frame, IOleInPlaceUIWindow* document)
	{
		return 1;
	}

	internal static unsafe int DocHostHideUI(CHtmlControlSite.XDocHostUIHandler* self)
	{
		return 0;
	}

	internal static unsafe int DocHostUpdateUI(CHtmlControlSite.XDocHostUIHandler* self)
	{
		return 0;
	}

	internal static unsafe int DocHostEnableModeless(CHtmlControlSite.XDocHostUIHandler* self, int enable)
	{
		return 0;
	}

	internal static unsafe int DocHostOnDocWindowActivate(CHtmlControlSite.XDocHostUIHandler* self, int activate)
	{
		return 0;
	}

	internal static unsafe int DocHostOnFrameWindowActivate(CHtmlControlSite.XDocHostUIHandler* self, int activate)
	{
		return 0;
	}

	internal static unsafe int DocHostResizeBorder(CHtmlControlSite.XDocHostUIHandler* self, tagRECT* border, IOleInPlaceUIWindow* window, int frameWindow)
	{
		return 0;
	}

	internal static unsafe int DocHostTranslateAccelerator(CHtmlControlSite.XDocHostUIHandler* self, tagMSG* message, _GUID* group, uint commandId)
	{
		return 1;
	}

	internal static unsafe int DocHostGetOptionKeyPath(CHtmlControlSite.XDocHostUIHandler* self, char** key, uint reserved)
	{
		return 1;
	}

	internal static unsafe int DocHostGetDropTarget(CHtmlControlSite.XDocHostUIHandler* self, IDropTarget* dropTarget, IDropTarget** result)
	{
		return 1;
	}

	internal static unsafe int DocHostTranslateUrl(CHtmlControlSite.XDocHostUIHandler* self, uint translate, char* url, char** result)
	{
		return 1;
	}

	internal static unsafe int DocHostFilterDataObject(CHtmlControlSite.XDocHostUIHandler* self, IDataObject* dataObject, IDataObject** result)
	{
		return -2147467263;
	}

	/// <summary>
	/// The nested interface object lies 236 bytes into its owning command target, so subtracting
	/// 236 reaches the owner. Its reference count and interface lookup serve all of its interfaces.
	/// </summary>
	internal static unsafe uint DocHostUIHandlerAddRef(CHtmlControlSite.XDocHostUIHandler* self)
	{
		return CmdTargetAddRef((CCmdTarget*)((nint)self - 236));
	}

	internal static unsafe uint DocHostUIHandlerRelease(CHtmlControlSite.XDocHostUIHandler* self)
	{
		return CmdTargetRelease((CCmdTarget*)((nint)self - 236));
	}

	internal static unsafe int DocHostUIHandlerQueryInterface(CHtmlControlSite.XDocHostUIHandler* self, _GUID* iid, void** ppvObj)
	{
		return (int)CmdTargetQueryInterface((CCmdTarget*)((nint)self - 236), iid, ppvObj);
	}

	/// <summary>
	/// Same as the handler above, but this nested interface sits 240 bytes into the owner.
	/// </summary>
	internal static unsafe uint DocHostShowUIAddRef(CHtmlControlSite.XDocHostShowUI* self)
	{
		return CmdTargetAddRef((CCmdTarget*)((nint)self - 240));
	}

	internal static unsafe uint DocHostShowUIRelease(CHtmlControlSite.XDocHostShowUI* self)
	{
		return CmdTargetRelease((CCmdTarget*)((nint)self - 240));
	}

	internal static unsafe int DocHostShowUIQueryInterface(CHtmlControlSite.XDocHostShowUI* self, _GUID* iid, void** ppvObj)
	{
		return (int)CmdTargetQueryInterface((CCmdTarget*)((nint)self - 240), iid, ppvObj);
	}

	/// <summary>
	/// Returns 0 without writing *plResult or showing anything. ShowHelp below also returns 0.
	/// </summary>
	internal static unsafe int DocHostShowMessage(CHtmlControlSite.XDocHostShowUI* self, HWND__* hwnd, char* lpstrText, char* lpstrCaption, uint dwType, char* lpstrHelpFile, uint dwHelpContext, int* plResult)
	{
		return 0;
	}

	internal static unsafe int DocHostShowHelp(CHtmlControlSite.XDocHostShowUI* self, HWND__* hwnd, char* pszHelpFile, uint uCommand, uint dwData, tagPOINT ptMouse, IDispatch* pDispatchObjectHit)
	{
		return 0;
	}

	internal static unsafe CRuntimeClass* DialogGetBaseClass()
	{
		return DialogGetRuntimeClass();
	}

	internal static unsafe AFX_MSGMAP* WebLoginDialogGetMessageMap(WebLoginDialog* self)
	{
		return WebLoginDialogGetThisMessageMap();
	}

	internal static unsafe void WebLoginDialogDoDataExchange(WebLoginDialog* self, CDataExchange* pDX)
	{
	}

	internal static unsafe void MapDestruct(std.StringMap* self)
	{
		MapTreeDestruct((std.StringMapTree*)self);
	}

	internal static unsafe void PairDestruct(std.StringPair* self)
	{
		PairBaseDestruct((std.StringPairBase*)self);
	}

	internal static unsafe void WebLoginDialogOnNavigateComplete(WebLoginDialog* self, IDispatch* pDisp, tagVARIANT* URL)
	{
	}

	/// <summary>
	/// Resets a wide string to empty. A capacity of 8 or more at offset 20 means the text is on the
	/// heap, so the pointer at offset 0 is deleted. Below 8, up to 7 units live inline at offset 0.
	/// Afterwards the capacity is 7, the length at offset 16 is 0, and the first unit is 0.
	/// </summary>
	internal static unsafe void WStringTidy(std.wstring* self)
	{
		if (8u <= *(uint*)((nint)self + 20))
		{
			delete(*(void**)self);
		}
		*(int*)((nint)self + 20) = 7;
		*(int*)((nint)self + 16) = 0;
		*(short*)self = 0;
	}

	/// <summary>
	/// Moves _Right into self and leaves _Right empty; assigning a string to itself does nothing.
	/// Self's own heap text is deleted first. Inline text is copied as length * 2 + 2 bytes,
	/// terminator included, so a length of 3 copies 8 bytes. Heap text is taken by pointer and the
	/// source's pointer word is zeroed, so only self deletes it.
	/// </summary>
	internal static unsafe std.wstring* WStringMoveAssign(std.wstring* self, std.wstring* _Right)
	{
		if ((nint)self != (nint)_Right)
		{
			if (8u <= *(uint*)((nint)self + 20))
			{
				delete(*(void**)self);
			}
			*(int*)((nint)self + 20) = 7;
			*(int*)((nint)self + 16) = 0;
			*(short*)self = 0;
			if (*(uint*)((nint)_Right + 20) < 8u)
			{
				memmove(self, _Right, (uint)(*(int*)((nint)_Right + 16) * 2 + 2));
			}
			else
			{
				*(int*)self = *(int*)_Right;
				*(int*)_Right = 0;
			}
			*(int*)((nint)self + 16) = *(int*)((nint)_Right + 16);
			*(int*)((nint)self + 20) = *(int*)((nint)_Right + 20);
			*(int*)((nint)_Right + 20) = 7;
			*(int*)((nint)_Right + 16) = 0;
			*(short*)_Right = 0;
		}
		return self;
	}

	internal static unsafe void MapFreeHead(std.StringMapTreeStorage* self)
	{
		delete(*(void**)((nint)self + 4));
	}

	/// <summary>
	/// True when _Left sorts before _Right under WStringCompare. The right text comes from the heap
	/// pointer when its capacity is 8 or more, and from the inline buffer otherwise.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WStringLess(std.WStringLess* self, std.wstring* _Left, std.wstring* _Right)
	{
		char* rightText;
		uint rightLength = *(uint*)((nint)_Right + 16);
		if (8u <= *(uint*)((nint)_Right + 20))
		{
			rightText = *(char**)_Right;
		}
		else
		{
			rightText = (char*)_Right;
		}
		return WStringCompare(_Left, 0u, *(uint*)((nint)_Left + 16), rightText, rightLength) < 0;
	}

	/// <summary>
	/// True when _Ptr points into the string's current characters: at or after the first unit and
	/// before text + length * 2 bytes. A null pointer, or one at the terminator, gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool WStringInside(std.wstring* self, char* _Ptr)
	{
		if (_Ptr != null)
		{
			char* text;
			uint capacity = *(uint*)((nint)self + 20);
			if (8u <= capacity)
			{
				text = *(char**)self;
			}
			else
			{
				text = (char*)self;
			}
			if ((nuint)_Ptr >= (nuint)text)
			{
				if ((nuint)(*(int*)((nint)self + 16) * 2 + (nint)text) > (nuint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// String map nodes use the same left, parent, right and value offsets as the document map, but
	/// hold a larger pair, so the color byte is at 68 and the nil flag at 69.
	/// </summary>
	internal static unsafe std.StringMapPair* MapNodeValue(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (std.StringMapPair*)((nint)_Pnode + 12);
	}

	internal static unsafe void MapNodeDeallocate(std.StringMapNodeAllocator* self, std.StringMapTreeNodes._Node* _Ptr, uint count)
	{
		delete(_Ptr);
	}

	/// <summary>
	/// The head pointer sits at offset 4 of the tree, and the root is the head's parent slot, as in
	/// DocumentTreeRootPointer.
	/// </summary>
	internal static unsafe std.StringMapTreeNodes._Node** MapRootPointer(std.StringMapTree* self)
	{
		return (std.StringMapTreeNodes._Node**)(*(int*)((nint)self + 4) + 4);
	}

	internal static unsafe sbyte* MapNodeColor(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 68);
	}

	internal static unsafe sbyte* MapNodeIsNil(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 69);
	}

	internal static unsafe std.StringMapTreeNodes._Node** MapNodeLeft(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (std.StringMapTreeNodes._Node**)_Pnode;
	}

	internal static unsafe std.StringMapTreeNodes._Node** MapNodeParent(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (std.StringMapTreeNodes._Node**)((nint)_Pnode + 4);
	}

	internal static unsafe std.StringMapTreeNodes._Node** MapNodeRight(std.StringMapTreeNodes._Node* _Pnode)
	{
		return (std.StringMapTreeNodes._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// Destroys a subtree without rebalancing. It recurses into each right child and loops down the
	/// left chain, destroying the pair at offset 12 and deleting each node. A node whose nil flag
	/// at offset 69 is set ends the walk, so the head is never freed here.
	/// </summary>
	internal static unsafe void MapEraseSubtree(std.StringMapTree* self, std.StringMapTreeNodes._Node* _Rootnode)
	{
		std.StringMapTreeNodes._Node* node = _Rootnode;
		while (*(sbyte*)((nint)node + 69) == 0)
		{
			MapEraseSubtree(self, *(std.StringMapTreeNodes._Node**)((nint)node + 8));
			std.StringMapTreeNodes._Node* next = *(std.StringMapTreeNodes._Node**)node;
			MapPairBaseDestruct((std.StringMapPairBase*)((nint)node + 12));
			delete(node);
			node = next;
		}
	}

	internal static unsafe std.StringMapPair* MapValueIdentity(std.StringMapPair* _Val)
	{
		return _Val;
	}

	internal static unsafe void MapValueDestroy(std.StringMapPairAllocator* _Alval, std.StringMapPair* _Pdest)
	{
		MapPairBaseDestruct((std.StringMapPairBase*)_Pdest);
	}

	internal static unsafe void MapValueConstructAt(std.StringMapPairAllocator* _Alval, std.StringMapPair* _Pdest, std.StringPair* _Src)
	{
		if (_Pdest != null)
		{
			MapPairConstruct(_Pdest, _Src);
		}
	}

	/// <summary>
	/// Stores whether MFC reports this module as a DLL at offset 0 and the instance handle at
	/// offset 4. Only for a DLL does it call InternalDllMain with reason 1. PostDllMainDestruct
	/// reads the same flag before making the reason-0 call, so the two calls stay paired.
	/// </summary>
	internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* self)
	{
		*(int*)self = 0;
		*(int*)self = AfxIsModuleDll();
		HINSTANCE__* instance = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((nint)self + 4) = instance;
		if (*(int*)self != 0)
		{
			InternalDllMain(instance, 1u, null);
		}
		return self;
	}

	internal static unsafe void PostDllMainDestruct(PostDllMain* self)
	{
		if (*(int*)self != 0)
		{
			InternalDllMain(*(HINSTANCE__**)((nint)self + 4), 0u, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with reason 1 and a null instance but, unlike PostRawDllMainInit, registers
	/// no exit call.
	/// </summary>
	internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* self)
	{
		RawDllMain(null, 1u, null);
		return self;
	}

	/// <summary>
	/// Calls RawDllMain with reason 1, then registers PostRawDllMainExit so the reason-0 call runs
	/// when the exit list is processed.
	/// </summary>
	internal static unsafe void PostRawDllMainInit()
	{
		RawDllMain(null, 1u, null);
		_atexit_m(&PostRawDllMainExit);
	}

	internal static unsafe void PostRawDllMainExit()
	{
		RawDllMain(null, 0u, null);
	}

	/// <summary>
	/// uint.MaxValue marks a reason that has not been recorded. The result is true when no DllMain
	/// reason is recorded or when the other reason is recorded. Otherwise it is false only for
	/// DllMain reasons 1 and 0. Example: DllMain reason 1 with the other reason unset gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeDllMainSafe()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Uses a fixed message and carries both the first exception and the one that followed it.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds handler to the module uninitializer's list; InitializeUninitializer registers
	/// DomainUnload this way.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Builds a managed Guid from a native GUID: a 32-bit field at 0, 16-bit fields at 4 and 6, and
	/// single bytes at 8 through 15.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid FromGUID(_GUID* guid)
	{
		return new Guid(*(uint*)guid, *(ushort*)((nint)guid + 4), *(ushort*)((nint)guid + 6), *(byte*)((nint)guid + 8), *(byte*)((nint)guid + 9), *(byte*)((nint)guid + 10), *(byte*)((nint)guid + 11), *(byte*)((nint)guid + 12), *(byte*)((nint)guid + 13), *(byte*)((nint)guid + 14), *(byte*)((nint)guid + 15));
	}

	/// <summary>
	/// Does no work beyond a GC.KeepAlive call on a constant, and returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int DefaultDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when the default domain has per-process data not yet initialized. It is also true when
	/// the domain has native data not yet initialized while the native startup state is still
	/// uninitialized. &amp;&amp; binds tighter than ||, so each pair is tested on its own.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldInitializeNative()
	{
		return DefaultDomainHasPerProcess() && !DefaultDomainInitializedPerProcess || DefaultDomainHasNative() && !DefaultDomainInitializedNative && __native_startup_state == __enative_startup_state.__uninitialized;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetNativeInitFlag()
	{
		return DefaultDomainEntered;
	}

	/// <summary>
	/// Each reset method returns one start-up flag to its starting value with a plain write and no
	/// locking.
	/// </summary>
	internal static void ResetInitialized()
	{
		Initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		Uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		IsDefaultDomain = false;
	}

	internal static void ResetInitializedPerAppDomain()
	{
		InitializedPerAppDomain = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetInitializedPerProcess()
	{
		InitializedPerProcess = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetInitializedVtables()
	{
		InitializedVtables = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	internal static void ResetInitializedNative()
	{
		InitializedNative = CrtImplementationDetails.Progress.State.Uninitialized;
	}

	/// <summary>
	/// Stores the stage message first, so a failure in DefaultDomainInitialize reports this text
	/// through LanguageSupportInitialize's handlers.
	/// </summary>
	[SecurityCritical]
	internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
	{
		StringRootAssign((StringRoot*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		DefaultDomainInitialize();
	}

	/// <summary>
	/// Follows the same pattern: the stage message is set, then DomainUnload is registered with the
	/// module uninitializer.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* self)
	{
		StringRootAssign((StringRoot*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void AppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the native exit callbacks and clears the per-process flag. Only when native start-up
	/// ran from the class constructor does it also call _cexit and reset the startup state. It then
	/// clears the native flag and returns 0.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int NativeExitCallback(void* cookie)
	{
		_exit_callback();
		DefaultDomainInitializedPerProcess = false;
		if (InitializedNativeFromCCTOR)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			InitializedNativeFromCCTOR = false;
		}
		DefaultDomainInitializedNative = false;
		return 0;
	}

	/// <summary>
	/// Tears down at most once per domain. Initialized must be nonzero, and the exchange on
	/// Uninitialized lets only the caller that sees 0 go on. The domain count drops before the exit
	/// callbacks run. The domain that brings it to 0 also uninitializes the default domain, after
	/// its own callbacks.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
		{
			bool lastDomain = Interlocked.Decrement(ref InitializedDomainCount) == 0;
			AppExitCallback();
			if (lastDomain)
			{
				DefaultDomainUninitialize();
			}
		}
	}

	/// <summary>
	/// Undoes the domain count taken during a failed initialization, with the same steps as
	/// DomainUnload but without the once-only guard. A failure here becomes a nested module-load
	/// exception carrying both the first and the new exception. A throw that is not an Exception
	/// carries null.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool lastDomain = Interlocked.Decrement(ref InitializedDomainCount) == 0;
			AppExitCallback();
			if (lastDomain)
			{
				DefaultDomainUninitialize();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Its only state is a string root for the current stage message, created with no target.
	/// </summary>
	[SecurityCritical]
	internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* self)
	{
		StringRootConstruct((StringRoot*)self);
		return self;
	}

	[SecurityCritical]
	internal static unsafe void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* self)
	{
		StringRootDestruct((StringRoot*)self);
	}

	/// <summary>
	/// Counts this domain and then runs LanguageSupportInitializeCore. The increment and counted =
	/// true sit in the finally block of an empty try inside a constrained region, so they run
	/// together even if a thread abort arrives. On any failure, Cleanup undoes the count only if it
	/// was taken. A ModuleLoadException then carries the stage message current at that moment.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static unsafe void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Sets the default message. Stage methods such as InitializeDefaultAppDomain replace
			// it with their own text before their work.
			StringRootAssign((StringRoot*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref InitializedDomainCount);
				counted = true;
			}
			LanguageSupportInitializeCore(self);
		}
		catch (Exception exception)
		{
			if (counted)
			{
				Cleanup(self, exception);
			}
			ThrowModuleLoadException(StringRootGet((StringRoot*)self), exception);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(StringRootGet((StringRoot*)self), null);
		}
	}

	/// <summary>
	/// Returns the lock's GCHandle boxed as a ValueType, or null when LockHandle is unset.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetLockHandle()
	{
		if (LockHandle != null)
		{
			IntPtr handle = new IntPtr(LockHandle);
			return GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	/// <summary>
	/// LockHandle is cleared first, so SetLockHandleTarget starts from no handle.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void SetLockObject(object value)
	{
		LockHandle = null;
		SetLockHandleTarget(value);
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// On the first reference, creates a new lock object and resets the count to 0. Each call then
	/// adds one, so two calls leave LockCount at 2.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			SetLockObject(new object());
			LockCount = 0;
		}
		LockCount = LockCount + 1;
	}

	/// <summary>
	/// Each call undoes one AddLockReference, and the call that reaches 0 frees the handle through
	/// FreeLockHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		LockCount = LockCount - 1;
		if (LockCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Calls Monitor.Enter on the current lock object, which must already exist; TryEnterLock
	/// checks that first.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Enters only when a lock object exists and reports whether it did, so callers can skip locked
	/// work when no lock has been set up.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool entered = false;
		if (IsLockInitialized())
		{
			EnterLock();
			entered = true;
		}
		return entered;
	}

	/// <summary>
	/// Exits only when a lock object exists and reports whether it did. _atexit_helper calls it in
	/// a finally block after a successful TryEnterLock.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool exited = false;
		if (IsLockInitialized())
		{
			ExitLock();
			exited = true;
		}
		return exited;
	}

	/// <summary>
	/// Adds a reference, creating the lock when needed, and reports whether a lock object now
	/// exists.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		RemoveLockReference();
	}

	/// <summary>
	/// Appends func to an exit list described by its capacity and its encoded begin and end
	/// pointers. It returns 0 on success, or -1 for a null func, a missing lock or failed growth.
	/// The work runs under the module lock. Pointers are decoded on entry and re-encoded only after
	/// func is stored.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					int usedBytes = (int)((nint)end - (nint)begin);
					// Entries are 4 bytes, so the used bytes shifted right by 2 give the entry
					// count. Capacity - 1 below that count means the list is full: with capacity
					// 32 and 128 bytes used, 31 < 32 and the list grows.
					if (*__pexit_list_size - 1u < (uint)usedBytes >> 2)
					{
						try
						{
							// Normal growth adds min(current bytes, 2048) bytes and min(capacity,
							// 512) entries. 128 bytes become 256 and a capacity of 32 becomes 64;
							// at 4096 bytes and 1024 entries, 2048 bytes and 512 entries are
							// added. The end pointer is rebuilt from its byte offset because
							// ReAllocHGlobal can move the block.
							uint currentBytes = *__pexit_list_size * 4u;
							uint increment;
							if (currentBytes < 2048u)
							{
								increment = currentBytes;
							}
							else
							{
								increment = 2048u;
							}
							IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + increment)));
							end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
							begin = (delegate*<void>*)grown.ToPointer();
							uint size = *__pexit_list_size;
							uint added;
							if (512u < size)
							{
								added = 512u;
							}
							else
							{
								added = size;
							}
							*__pexit_list_size = size + added;
						}
						catch (OutOfMemoryException)
						{
							// If the larger block cannot be had, room for just two more entries (8
							// bytes) is tried. A second OutOfMemoryException reaches the outer
							// catch, and the call returns -1.
							IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4u + 8u)));
							end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
							begin = (delegate*<void>*)grown.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 2u;
						}
					}
					*end = func;
					// The pointers are written back in encoded form only after the new entry is
					// stored. registered records success for the check made after the lock is
					// released.
					end = (delegate*<void>*)((nint)end + 4);
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				TryExitLock();
			}
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets up the lock, allocates a 128-byte list for 32 entries, and stores begin and end encoded
	/// and equal, returning 1. It returns 0 when the lock could not be set up.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			IntPtr list = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)EncodePointer(list.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same set-up for the per-domain list but returns 1 whether or not the lock was set
	/// up. The list fields change only when it was.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			IntPtr list = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the incoming pointer value as a metadata method token of this module, resolves it
	/// through the module handle, and returns the method's native entry point as a function
	/// pointer.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		ModuleHandle module = GetThisModuleHandle();
		RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)(void*)methodToken);
		IntPtr pointer = method.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
