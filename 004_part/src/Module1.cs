/*
 * Bridges a native MFC dialog program to managed code: it declares the MFC, Win32 and C/C++
 * runtime entry points it calls, and implements in C# methods that read and write native objects
 * through 32-bit fields at fixed byte offsets, such as the window handle at offset 32. Control
 * handlers turn list, edit and dialog input into window messages, and document-link and Evernote
 * methods keep settings and look up note resources. Managed objects held by native structs sit
 * behind GCHandles stored in each struct's first field. The rest mirrors native string, list and
 * tree layouts and runs module startup and shutdown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Evernote;
using Evernote.EDAM;
using Evernote.EDAM.Type;
using EvernoteSharp;
using Microsoft.VisualC;

internal partial class Module1 {
    /// <summary>
    /// Set to 1 once by DomainUnload through Interlocked.Exchange, so when several unload events
    /// arrive only the first one runs teardown; ResetUninitialized puts it back to 0.
    /// </summary>
    [FixedAddressValueType()] internal static int Uninitialized;
    /// <summary>
    /// Progress state for the native startup phase; like the per-process, per-appdomain and vtable
    /// states below, it has a Reset method that sets it back to Unavailable.
    /// </summary>
    [FixedAddressValueType()] internal static CrtImplementationDetails.Progress.State InitializedNative;
    /// <summary>
    /// Cleared by ResetIsDefaultDomain; nothing else shown here sets it.
    /// </summary>
    [FixedAddressValueType()] internal static bool IsDefaultDomain;
    [FixedAddressValueType()] internal static CrtImplementationDetails.Progress.State InitializedPerProcess;
    /// <summary>
    /// DomainUnload does nothing while this is 0, so teardown only runs for a module that finished
    /// initializing; ResetInitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType()] internal static int Initialized;
    [FixedAddressValueType()] internal static CrtImplementationDetails.Progress.State InitializedPerAppDomain;
    [FixedAddressValueType()] internal static CrtImplementationDetails.Progress.State InitializedVtables;
    /// <summary>
    /// Capacity of the per-appdomain exit list, counted in 4-byte entries; _initatexit_app_domain
    /// sets it to 32 together with the two encoded pointers below.
    /// </summary>
    [FixedAddressValueType()] internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Begin and end of the per-appdomain exit list, both stored encoded by EncodePointer; equal
    /// values mean an empty list, and _atexit_helper decodes, appends and re-encodes them.
    /// </summary>
    [FixedAddressValueType()] internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType()] internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw value of the GCHandle that roots the startup lock object; null means no lock exists.
    /// GetLockHandle rebuilds a GCHandle from it, and SetLockObject clears it before installing a
    /// new target.
    /// </summary>
    [FixedAddressValueType()] internal static unsafe void* LockHandle;
    /// <summary>
    /// Number of lock references taken by InitializeLock and not yet returned by ReleaseLock; when
    /// RemoveLockReference brings it to 0 the lock handle is freed.
    /// </summary>
    [FixedAddressValueType()] internal static int LockCount;
    /// <summary>
    /// DecodePointer and EncodePointer work as a pair: every exit-list pointer is stored encoded
    /// and must be decoded before it is read or written, as _atexit_helper does, or it is not a
    /// usable address.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [SuppressUnmanagedCodeSecurity()]
    public extern unsafe static void* DecodePointer(void* Ptr);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    public extern unsafe static void* _encoded_null();
    [DllImport("KERNEL32.dll")]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [SuppressUnmanagedCodeSecurity()]
    [System.Security.SecurityCritical]
    public extern unsafe static void* EncodePointer(void* Ptr);
    /// <summary>
    /// The mfc100u.dll imports marked ThisCall take the native object as their first argument,
    /// named self, so the wrappers below pass the object pointer cast to whichever base class the
    /// member belongs to.
    /// </summary>
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U2)]
    internal extern unsafe static char CStringGetAt(ATL.CSimpleStringT* self, int index);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal extern unsafe static bool CStringIsEmpty(ATL.CSimpleStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringAppend(ATL.CStringT* self, ATL.CSimpleStringT* source);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringAppend(ATL.CStringT* self, sbyte character);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringFind(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char character, int start);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringCompareNoCase(ATL.CStringT* self, char* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringTrim(ATL.CStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringMid(ATL.CStringT* self, ATL.CStringT* result, int first);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringLeft(ATL.CStringT* self, ATL.CStringT* result, int count);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void SimpleStringConcatenate(ATL.CSimpleStringT* destination, char* first, int firstLength, char* second, int secondLength);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringConstruct(ATL.CStringT* self, ATL.IAtlStringMgr* manager);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringConstruct(ATL.CStringT* self, sbyte* source, ATL.IAtlStringMgr* manager);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.IAtlStringMgr* CStringGetManager(ATL.CStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int DialogCreate(CDialog* self, char* templateName, CWnd* parent);
    /// <summary>
    /// Pairs with CStringGetBuffer: once text has been written into the exposed buffer the string
    /// must be released before other CString calls, and StringAddExtension and
    /// StringRemoveExtension pass -1 so the length is recounted up to the terminator.
    /// </summary>
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void CStringReleaseBuffer(ATL.CSimpleStringT* self, int newLength);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int ListInsertItem(CListCtrl* self, uint mask, int item, char* text, uint state, uint stateMask, int image, int param);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int ListSetItem(CListCtrl* self, int item, int subItem, uint mask, char* text, int image, uint state, uint stateMask, int param);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int aok(CDialog* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint TreeGetItemData(CTreeCtrl* self, _TREEITEM* item);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringAssign(ATL.CStringT* self, sbyte* source);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void aon(CDialog* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint ListGetItemData(CListCtrl* self, int item);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static __POSITION* StringListAddTail(CStringList* self, char* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void StringListRemoveAll(CStringList* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int aos(CWnd* self, int p1);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void DialogEndDialog(CDialog* self, int result);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndMessageBox(CWnd* self, char* text, char* caption, uint type);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int TreeSetItem(CTreeCtrl* self, _TREEITEM* item, uint mask, char* text, int image, int selectedImage, uint state, uint stateMask, int param);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static _TREEITEM* TreeInsertItem(CTreeCtrl* self, uint mask, char* text, int image, int selectedImage, uint state, uint stateMask, int param, _TREEITEM* parent, _TREEITEM* insertAfter);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static __POSITION* StringListAddTail(CStringList* self, ATL.CStringT* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWnd* WndGetDlgItem(CWnd* self, int id);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int aox(CWnd* self, int p1);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndEnableWindow(CWnd* self, int enable);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndModifyStyle(CWnd* self, uint remove, uint add, uint flags);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int apa(CDialog* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void DDX_Control(CDataExchange* dataExchange, int controlId, CWnd* control);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void EditDestruct(CEdit* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ListDestruct(CListCtrl* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ComboDestruct(CComboBox* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWnd* WndGetParent(CWnd* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WndDestruct(CWnd* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void TreeDestruct(CTreeCtrl* self);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int EnableWindow(HWND__* hWnd, int bEnable);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ImageListDestruct(CImageList* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CImageList* ImageListConstruct(CImageList* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void DialogDestruct(CDialog* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CDialog* DialogConstruct(CDialog* self, uint templateId, CWnd* parent);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWnd* WndSetFocus(CWnd* self);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HWND__* GetFocus();
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndPreTranslateMessage(CWnd* self, tagMSG* message);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint WndGetStyle(CWnd* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WndSetWindowText(CWnd* self, char* text);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint RegisterWindowMessageW(char* lpString);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static tagMSG* AfxGetCurrentMessage();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndDefault(CWnd* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* ListGetItemText(CListCtrl* self, ATL.CStringT* result, int item, int subItem);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringCompare(ATL.CStringT* self, char* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CImageList* ImageListFromHandle(_IMAGELIST* handle);
    /// <summary>
    /// Cdecl imports from MSVCR100.dll follow the C calling convention, where the caller removes
    /// the arguments; they take plain pointers with no object argument.
    /// </summary>
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* __RTDynamicCast(void* inptr, int vfDelta, void* srcType, void* targetType, int isReference);
    [DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int GetTextExtentPoint32W(HDC__* hdc, char* lpString, int c, tagSIZE* psizl);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ComboGetLbText(CComboBox* self, int index, ATL.CStringT* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CGdiObject* GdiObjectFromHandle(void* handle);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CFont* DcSelectFont(CDC* self, CFont* font);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WindowDcDestruct(CWindowDC* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWindowDC* WindowDcConstruct(CWindowDC* self, CWnd* window);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWnd* WndFromHandle(HWND__* hWnd);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HWND__* GetParent(HWND__* hWnd);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static int GetSystemMetrics(int nIndex);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int ActivateActCtx(void* hActCtx, uint* lpCookie);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HINSTANCE__* GetModuleHandleW(char* lpModuleName);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HINSTANCE__* LoadLibraryW(char* lpLibFileName);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static uint GetLastError();
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static int DeactivateActCtx(uint dwFlags, uint ulCookie);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void SetLastError(uint dwErrCode);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static AFX_MODULE_STATE* AfxGetModuleState();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int ImageListCreate(CImageList* self, int width, int height, uint flags, int initial, int grow);
    [DllImport("GDI32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int GetObjectW(void* h, int c, void* pv);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int GdiObjectAttach(CGdiObject* self, void* handle);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HBITMAP__* LoadBitmapW(HINSTANCE__* hInstance, char* lpBitmapName);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HINSTANCE__* AfxFindResourceHandle(char* name, char* type);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int GdiObjectDeleteObject(CGdiObject* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int AfxMessageBox(char* text, uint type, uint helpId);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WndGetWindowText(CWnd* self, ATL.CStringT* text);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringLoadString(ATL.CStringT* self, uint id);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int wcslen(char* str);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringAssign(ATL.CStringT* self, char* source);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringConstruct(ATL.CStringT* self, char* source);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void __CxxUnregisterExceptionObject(void* storage, int rethrow);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static int __CxxQueryExceptionSize();
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int __CxxDetectRethrow(void* exceptionPointers);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int __CxxExceptionFilter(void* exceptionPointers, void* type, int flags, void* handler);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* CStringGetBuffer(ATL.CSimpleStringT* self, int minBufferLength);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringGetLength(ATL.CSimpleStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* CStringToPointer(ATL.CSimpleStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringAssign(ATL.CStringT* self, ATL.CStringT* source);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void AfxThrowInvalidArgException();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void StringListDestruct(CStringList* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CStringList* StringListConstruct(CStringList* self, int blockSize);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* CStringGetString(ATL.CSimpleStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringConstruct(ATL.CStringT* self, ATL.CStringT* source);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void CStringDestruct(ATL.CStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CSimpleStringT* SimpleStringConstruct(ATL.CSimpleStringT* self, ATL.IAtlStringMgr* manager);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.IAtlStringMgr* AfxGetStringManager();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void SimpleStringDestruct(ATL.CSimpleStringT* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringConstruct(ATL.CStringT* self);
    [DllImport("SHLWAPI.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void PathRemoveExtensionW(char* pszPath);
    [DllImport("SHLWAPI.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* PathFindExtensionW(char* pszPath);
    [DllImport("SHLWAPI.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int PathAddExtensionW(char* pszPath, char* pszExt);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void DeleteArray(void* pointer);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void delete(void* pointer);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CRuntimeClass* WndGetRuntimeClass();
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* @new(uint size);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WndCreateControl(CWnd* self, _GUID* clsid, char* windowName, uint style, tagRECT* rect, CWnd* parent, uint id, CFile* persist, int storage, char* licenseKey);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringFind(ATL.CStringT* self, char* text, int start);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int CStringRemoveChar(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char character);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* CStringTokenize(ATL.CStringT* self, ATL.CStringT* result, char* tokens, int* start);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* aqu(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char p1);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static ATL.CStringT* aqv(ATL.CStringT* self, [MarshalAs(UnmanagedType.U2)] char p1);
    /// <summary>
    /// ArchiveRead returns how many bytes it actually read; SerializeFilters compares that with the
    /// request and raises an archive exception on a short read.
    /// </summary>
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint ArchiveRead(CArchive* self, void* buffer, uint count);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void AfxThrowArchiveException(int cause, char* fileName);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ArchiveWrite(CArchive* self, void* buffer, uint count);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CPlex* PlexCreate(CPlex** head, uint max, uint elementSize);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void PlexFreeDataChain(CPlex* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint ArchiveReadCount(CArchive* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ArchiveWriteCount(CArchive* self, uint count);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CPtrList* PtrListConstruct(CPtrList* self, int blockSize);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* GdiObjectDetach(CGdiObject* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* are(CPtrList* self);
    /// <summary>
    /// LinkCopyStringToBuffer calls wcscpy_s only after checking that the text plus its terminator
    /// fits, and passes the caller's size, counted in characters.
    /// </summary>
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int wcscpy_s(char* dest, uint destSize, char* src);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void MaintainStateDestruct(AFX_MAINTAIN_STATE2* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* self, AFX_MODULE_STATE* state);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static __POSITION* arh(CPtrList* self, void* newElement);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint GetTempFileNameW(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint GetTempPathW(uint nBufferLength, char* lpBuffer);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void StringListAddTail(CStringList* self, CStringList* other);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void PtrListDestruct(CPtrList* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static __POSITION* StringListFindIndex(CStringList* self, int index);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int WinAppInitInstance(CWinApp* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WinAppDestruct(CWinApp* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CWinApp* WinAppConstruct(CWinApp* self, char* appName);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
    [DllImport("MSVCP100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ContainerSwapAll(std._Container_base0* self, std._Container_base0* other);
    [DllImport("MSVCP100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ThrowLengthError(sbyte* message);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void OutputDebugStringW(char* lpOutputString);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* wcstok_s(char* str, char* delimiters, char** context);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static char* wcschr(char* str, [MarshalAs(UnmanagedType.U2)] char c);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int IsWindowVisible(HWND__* hWnd);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void WndMoveWindow(CWnd* self, int x, int y, int width, int height, int repaint);
    [DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int VariantClear(tagVARIANT* pvarg);
    [DllImport("OLEAUT32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void VariantInit(tagVARIANT* pvarg);
    [DllImport("USER32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void AfxEnableControlContainer(COccManager* pOccManager);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static AFX_EVENTSINKMAP* GetEventSinkMap();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static CRuntimeClass* DialogGetRuntimeClass();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint CmdTargetQueryInterface(CCmdTarget* self, void* iid, void** ppvObj);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint CmdTargetAddRef(CCmdTarget* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static uint CmdTargetRelease(CCmdTarget* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ControlSiteDestruct(COleControlSite* self);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static COleControlSite* ControlSiteConstruct(COleControlSite* self, COleControlContainer* container);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ControlSiteInvokeHelper(COleControlSite* self, int dispId, ushort flags, ushort returnType, void* returnValue, byte* paramInfo, sbyte* argList);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static AFX_INTERFACEMAP* ControlSiteGetInterfaceMap();
    [DllImport("MSVCP100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ThrowOutOfRange(sbyte* message);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static std.exception* ExceptionConstruct(std.exception* self, std.exception* source);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* memmove(void* dest, void* src, uint count);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void ExceptionDestruct(std.exception* self);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static std.exception* ExceptionConstruct(std.exception* self, sbyte** message);
    /// <summary>
    /// Called by PostDllMainConstruct with reason 1 and by PostDllMainDestruct with reason 0, in
    /// both cases only when the module reported itself as a DLL.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int InternalDllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved);
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static int AfxIsModuleDll();
    [DllImport("mfc100u.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static HINSTANCE__* AfxGetInstanceHandleHelper();
    /// <summary>
    /// Called with reason 1 by PostRawDllMainConstruct and PostRawDllMainInit and with reason 0 by
    /// PostRawDllMainExit, always with null instance and reserved arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int RawDllMain(HINSTANCE__* hInstance, uint dwReason, void* lpReserved);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static void* _getFiberPtrId();
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void _amsg_exit(int rterrnum);
    [DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void Sleep(uint dwMilliseconds);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void _cexit();
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern unsafe static int __FrameUnwindFilter(_EXCEPTION_POINTERS* pExPtrs);
    [DllImport("MSVCR100.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    internal extern static void terminate();
    [SuppressUnmanagedCodeSecurity()]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal extern static unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();
    [SuppressUnmanagedCodeSecurity()]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    internal extern static void __security_init_cookie();

    /// <summary>
    /// Treats the path object as a CString and runs only that destructor.
    /// </summary>
    internal static unsafe void StringDestruct(ATL.CPathT* i)
    {
		CStringDestruct((ATL.CStringT*)i);
	}

    /// <summary>
    /// Handles a double click by finding the first matching item and telling the parent window
    /// which one was chosen; the pResult written at the end is always 0.
    /// </summary>
    internal static unsafe void ListCtrlExOnDoubleClick(ListCtrlEx* i, tagNMHDR* pNMHDR, int* pResult)
    {
        // Asks the control, through the window handle at offset 32, for the first item matching
        // flag 2 starting from -1, the same request ListGetFirstSelectedPosition makes, and adds 1
        // so that a -1 reply becomes 0 and means no item; a reply of 4 gives 5.
        var item = SendMessageW((HWND__*)*(int*)((nint)i + 32), 4108, 4294967295, 2) + 1;

        if (item != 0)
        {
            // Turns the +1 value back into a zero-based index, so 5 becomes item 4.
            var index = (int)(item - 1);
            SendMessageW((HWND__*)*(int*)((nint)i + 32), 4108, unchecked((uint)(index)), 2);
            // Finds the parent through GetParent and WndFromHandle and sends it
            // ListItemChosenMessage with the index as wParam; SendMessageW waits for the parent to
            // handle it before this handler returns.
            if (unchecked((uint)(index)) != 4294967295)
                SendMessageW((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)i + 32))) + 32), ListItemChosenMessage, unchecked((uint)(index)), 0);
        }

        *(int*)pResult = 0;

    }

    /// <summary>
    /// Lets default handling compute the dialog code, then ORs in flag 4 only when the current
    /// message's key value is 13, the key ListCtrlExOnKeyDown handles itself; every other message
    /// gets the default code unchanged.
    /// </summary>
    internal static unsafe uint ListCtrlExOnGetDlgCode(ListCtrlEx* i)
    {
        uint code = (uint)WndDefault((CWnd*)i);
        // AfxGetCurrentMessage returns the MSG being dispatched; offset 8 holds its wParam, after
        // the window handle at 0 and the message id at 4.
        if (*(int*)((nint)AfxGetCurrentMessage() + 8) == 13)
            return code | 4;
        return code;
    }

    /// <summary>
    /// Key 13 takes the same path as a double click: get the first item with the request
    /// ListGetFirstSelectedPosition uses, then send ListItemChosenMessage to the parent. If the
    /// notification changes, this handler and ListCtrlExOnDoubleClick must change together.
    /// </summary>
    internal static unsafe void ListCtrlExOnKeyDown(ListCtrlEx* i, uint nChar, uint nRepCnt, uint nFlags)
    {
        if (nChar == 13)
        {
            var item = SendMessageW((HWND__*)*(int*)((nint)i + 32), 4108, 4294967295, 2) + 1;
            if (item != 0)
            {
                int index = (int)(item - 1);
                SendMessageW((HWND__*)*(int*)((nint)i + 32), 4108, unchecked((uint)(index)), 2);
                if (unchecked((uint)(index)) != 4294967295)
                    SendMessageW((HWND__*)*(int*)((nint)WndFromHandle(GetParent((HWND__*)*(int*)((nint)i + 32))) + 32), ListItemChosenMessage, unchecked((uint)(index)), 0);
            }
        }
        else
        {
            // Only keys other than 13 reach default handling, so key 13 is fully consumed here.
            WndDefault((CWnd*)i);
        }
    }

    /// <summary>
    /// Returns the static map from ListCtrlExGetThisMessageMap; the instance pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* ListCtrlExGetMessageMap(ListCtrlEx* i)
    {
        return ListCtrlExGetThisMessageMap();
    }

    /// <summary>
    /// Screens a message before dispatch: offset 4 of the MSG is the message id and offset 8 its
    /// wParam. Only message 256 with wParam 13, on an edit whose style lacks bit 0x800, is offered
    /// to FileNameEditOnEnter, and a true answer consumes it by returning 1. The &amp;&amp; chain
    /// stops early, so FileNameEditOnEnter runs only after the first three tests pass; everything
    /// else goes to the base PreTranslateMessage.
    /// </summary>
    internal static unsafe int FileNameEditPreTranslateMessage(FileNameEdit* i, tagMSG* pMsg)
    {
        if (*(int*)((nint)pMsg + 4) == 256 && *(int*)((nint)pMsg + 8) == 13 && (WndGetStyle((CWnd*)i) & 0x800) == 0 && FileNameEditOnEnter(i))
            return 1;
        return WndPreTranslateMessage((CWnd*)i, pMsg);
    }

    /// <summary>
    /// A click on an edit that does not have focus makes it take focus, then sends it message 177
    /// with wParam 0 and lParam -1 followed by message 183, and skips default click handling; a
    /// click on the already focused edit gets default handling only.
    /// </summary>
    internal static unsafe void FileNameEditOnLButtonDown(FileNameEdit* i, uint nFlags, CPoint point)
    {
        if ((nint)WndFromHandle(GetFocus()) != (nint)i)
        {
            WndSetFocus((CWnd*)i);
            SendMessageW((HWND__*)*(int*)((nint)i + 32), 177, 0, -1);
            SendMessageW((HWND__*)*(int*)((nint)i + 32), 183, 0, 0);
        }
        else
            WndDefault((CWnd*)i);
    }

    /// <summary>
    /// Turns a file-name pattern into an anchored regular expression: '*' becomes '.*', '?' becomes
    /// '.', and other text goes through Regex.Escape. For 'a*.t?t' the parts are 'a', '*', '.t',
    /// '?', 't' and the result is '^a.*\.t.t$'. An empty pattern gives '^$', which matches only an
    /// empty name; a null pattern throws at the first IndexOfAny call.
    /// </summary>
    internal static string WildcardToRegex(string pattern)
    {
        var list = new System.Collections.Generic.List<string>();
        var wildcards = new[]
        {
            '*',
            '?'
        };
        var startIndex = 0;

        int index;
        do
        {
            // Finds the next wildcard at or after startIndex; the loop ends once none is left.
            index = pattern.IndexOfAny(wildcards, startIndex);
            if (index != -1)
            {
                // Literal text between wildcards is kept as one part, and this test keeps adjacent
                // wildcards such as '**' from adding an empty part between them.
                if (index > startIndex)
                    list.Add(pattern.Substring(startIndex, index - startIndex));
                list.Add(pattern.Substring(index, 1));
                startIndex = index + 1;
            }
        }
        while (index != -1);

        // Adds any literal text after the last wildcard, or the whole pattern when it holds no
        // wildcard at all.
        if (startIndex < pattern.Length)
            list.Add(pattern.Substring(startIndex));

        var stringBuilder = new System.Text.StringBuilder();
        // The '^' here and the '$' appended later make the expression match a whole name rather
        // than any substring of it.
        stringBuilder.Append('^');

        foreach (var part in list)
        {
            // Each part is either one wildcard character or literal text, so comparing with '*'
            // and '?' tells the kinds apart; escaping literal parts keeps characters such as '.'
            // or '+' from acting as regex operators.
            if (part == "*")
                stringBuilder.Append(".*");
            else if (part == "?")
                stringBuilder.Append('.');
            else
                stringBuilder.Append(System.Text.RegularExpressions.Regex.Escape(part));
        }

        stringBuilder.Append('$');

        return stringBuilder.ToString();
    }

    internal static unsafe AFX_MSGMAP* FileNameEditGetMessageMap(FileNameEdit* i)
    {
        return FileNameEditGetThisMessageMap();
    }

    /// <summary>
    /// Destroys the object through its base list-control destructor only.
    /// </summary>
    internal static unsafe void ListCtrlExDestruct(ListCtrlEx* i)
    {
        ListDestruct((CListCtrl*)i);
    }

    internal static unsafe void FileNameEditDestruct(FileNameEdit* i)
    {
        EditDestruct((CEdit*)i);
    }

    /// <summary>
    /// Binds dialog control ids 10002 to 10005 to member control objects spaced 116 bytes apart
    /// from offset 268 of the dialog; the offsets must match the native class layout and the ids
    /// the dialog template.
    /// </summary>
    internal static unsafe void BrowseDialogDoDataExchange(BrowseDialog* i, CDataExchange* pDX)
    {
        DDX_Control((CDataExchange*)pDX, 10002, (CWnd*)((nint)i + 268));
        DDX_Control((CDataExchange*)pDX, 10003, (CWnd*)((nint)i + 384));
        DDX_Control((CDataExchange*)pDX, 10004, (CWnd*)((nint)i + 500));
        DDX_Control((CDataExchange*)pDX, 10005, (CWnd*)((nint)i + 616));
    }

    internal static unsafe AFX_MSGMAP* BrowseDialogGetMessageMap(BrowseDialog* i)
    {
        return BrowseDialogGetThisMessageMap();
    }

    /// <summary>
    /// Recomputes button states on each selection change: control 10006 is enabled only while no
    /// note is selected and control 1 only while one is, so exactly one of the two is enabled at
    /// any time; pResult is set to 0.
    /// </summary>
    internal static unsafe void BrowseDialogOnSelChanged(BrowseDialog* i, tagNMHDR* pNMHDR, int* pResult)
    {
        var selectedNote = BrowseDialogGetSelectedNote((BrowseDialog*)i);

        WndEnableWindow((CWnd*)WndGetDlgItem((CWnd*)i, 10006), (selectedNote == null) ? 1 : 0);

        WndEnableWindow((CWnd*)WndGetDlgItem((CWnd*)i, 1), (selectedNote != null) ? 1 : 0);

        *(int*)pResult = 0;
    }

    /// <summary>
    /// Posts message 245 to control 1 instead of sending it, so it is handled after the current
    /// message returns; when control 1 cannot be found the handle passed stays null. The incoming
    /// wParam and lParam are not read and the result is always 0.
    /// </summary>
    internal static unsafe int BrowseDialogClickOk(BrowseDialog* i, uint wParam, int lParam)
    {
        CWnd* okButton = WndGetDlgItem((CWnd*)i, 1);
        HWND__* hwnd;

        if (okButton == null)
            hwnd = null;
        else
            hwnd = (HWND__*)*(int*)((nint)okButton + 32);

        PostMessageW(hwnd, 245, 0, 0);
        return 0;
    }

    /// <summary>
    /// Appends an extension in place. The buffer is first requested at the current length plus the
    /// extension's length, or plus 4 when no extension is given, so PathAddExtensionW has room to
    /// write; a 9-character path and '.pdf' request 13 characters. ReleaseBuffer(-1) then fixes the
    /// new length, and the PathAddExtensionW result is returned as is.
    /// </summary>
    internal static unsafe int StringAddExtension(ATL.CPathT* i, char* pszExtension)
    {
        int result = PathAddExtensionW(CStringGetBuffer((ATL.CSimpleStringT*)i, CStringGetLength((ATL.CSimpleStringT*)i) + ((pszExtension == null) ? 4 : wcslen(pszExtension))), pszExtension);
        CStringReleaseBuffer((ATL.CSimpleStringT*)i, -1);
        return result;
    }

    /// <summary>
    /// Removes the extension in place; the buffer is requested at the current length because
    /// removing text never needs more room, and ReleaseBuffer(-1) then records the shorter length.
    /// </summary>
    internal static unsafe void StringRemoveExtension(ATL.CPathT* i)
    {
        PathRemoveExtensionW(CStringGetBuffer((ATL.CSimpleStringT*)i, CStringGetLength((ATL.CSimpleStringT*)i)));
        CStringReleaseBuffer((ATL.CSimpleStringT*)i, -1);
    }

    /// <summary>
    /// Reads the GCHandle stored as a 32-bit value in the root's first field and returns its target
    /// as a NoteStoreWrapper, which is null until NoteStoreRootSet has run; NoteStoreRootTarget
    /// does exactly the same.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe EvernoteSharp.NoteStoreWrapper NoteStoreRootGet(NoteStoreRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (EvernoteSharp.NoteStoreWrapper)handle.Target;
    }

    /// <summary>
    /// Returns the dictionary rooted in the MIME store, exactly as GetMimeTypeMap does.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.Generic.Dictionary<string, string> MimeTypeMapRootGet(MimeTypeStore* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (System.Collections.Generic.Dictionary<string, string>)handle.Target;
    }

    /// <summary>
    /// The root types here share one pattern: construct or init allocates a GCHandle with a null
    /// target and stores its value, cut to 32 bits, in the first field; assign or set replaces the
    /// target; get casts the target back; destruct or free releases the handle and writes 0. They
    /// must be used in that order, and a root must not be used after it is freed.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringRoot* StringRootConstruct(StringRoot* i)
    {
        *(int*)i = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        return i;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void StringRootDestruct(StringRoot* i)
    {
        // Zeroes the field after freeing so it no longer holds the released handle value.
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StringRoot* StringRootAssign(StringRoot* i, string t)
    {
        // Changes only the handle's target; the stored handle value stays the same, so every
        // reader of this root sees the new string.
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Target = t;
        return i;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe string StringRootGet(StringRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (string)handle.Target;
    }

    /// <summary>
    /// Walks a native list to the node at a zero-based index: the count is read at offset 12 and
    /// the head node at offset 4, and each step follows the next pointer kept in a node's first
    /// field. Negative or too-large indexes return null. For nIndex 2 the loop steps from the head
    /// twice and returns the third node, cast to a position.
    /// </summary>
    internal static unsafe __POSITION* CListFindIndex(CList* i, int nIndex)
    {
        if (nIndex < *(int*)((nint)i + 12) && nIndex >= 0)
        {
            var node = (CList.CNode*)*(int*)((nint)i + 4);
            if (nIndex != 0)
            {
                do
                {
                    --nIndex;
                    node = (CList.CNode*)*(int*)node;
                }
                while (nIndex != 0);
            }

            return (__POSITION*)node;
        }

        return null;
    }

    /// <summary>
    /// Passes the template id as a pointer whose value is the id, the form used to name a resource
    /// by number; ids above 65535 are cut to their low 16 bits.
    /// </summary>
    internal static unsafe int DialogCreate(CDialog* i, uint nIDTemplate, CWnd* pParentWnd)
    {
        return DialogCreate((CDialog*)i, (char*)unchecked((ushort)(nIDTemplate)), (CWnd*)pParentWnd);
    }

    /// <summary>
    /// Returns the control's reply to message 4100 sent to the window handle at offset 32; no count
    /// is cached on the managed side.
    /// </summary>
    internal static unsafe int ListGetItemCount(CListCtrl* i)
    {
        return SendMessageW((HWND__*)*(int*)((nint)i + 32), 4100, 0, 0);
    }

    /// <summary>
    /// Inserts an item with mask 3, state and state mask 0 and item data 0; ListSetItemData can set
    /// the data afterward.
    /// </summary>
    internal static unsafe int ListInsertItem(CListCtrl* i, int nItem, char* lpszItem, int nImage)
    {
        return ListInsertItem((CListCtrl*)i, 3, nItem, lpszItem, 0, 0, nImage, 0);
    }

    /// <summary>
    /// Uses mask 4 with null text, the same mask TreeSetItemData uses, to change the item data; the
    /// unsigned value is passed as an int with its bits unchanged.
    /// </summary>
    internal static unsafe int ListSetItemData(CListCtrl* i, int nItem, uint dwData)
    {
        return ListSetItem((CListCtrl*)i, nItem, 0, 4, null, 0, 0, 0, (int)dwData);
    }

    /// <summary>
    /// Null-checked read of the window handle at offset 32, the field the other wrappers here read
    /// directly without a check.
    /// </summary>
    internal static unsafe HWND__* WndGetSafeHwnd(CWnd* i)
    {
        return (i != null) ? (HWND__*)*(int*)((nint)i + 32) : null;
    }

    /// <summary>
    /// Returns the reply to message 327 from the combo box window at offset 32.
    /// </summary>
    internal static unsafe int ComboGetCurSel(CComboBox* i)
    {
        return SendMessageW((HWND__*)*(int*)((nint)i + 32), 327, 0, 0);
    }

    internal static unsafe int WndMessageBoxW(CWnd* i, char* lpszText, char* lpszCaption, uint nType)
    {
        return WndMessageBox(i, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// Returns the string of the node at *rPosition and moves *rPosition to that node's next
    /// pointer, kept in its first field, so the tail node writes null and ends an iteration loop. A
    /// null position raises the MFC invalid-argument exception first. The string sits 8 bytes into
    /// the node, after two pointer-sized fields.
    /// </summary>
    internal static unsafe ATL.CStringT* StringListGetNext(CStringList* i, __POSITION** rPosition)
    {
        var node = (CStringList.CNode*)*(int*)rPosition;

        if (node == null)
            AfxThrowInvalidArgException();

        *(int*)rPosition = *(int*)node;
        return (ATL.CStringT*)((nint)node + 8);
    }

    /// <summary>
    /// Sends message 4363 with wParam 9 and the item handle as lParam and returns the reply
    /// unchanged.
    /// </summary>
    internal static unsafe int TreeSelectItem(CTreeCtrl* i, _TREEITEM* hItem)
    {
        return SendMessageW((HWND__*)*(int*)((nint)i + 32), 4363, 9, (int)hItem);
    }

    /// <summary>
    /// Reads the pointer stored at offset 8 of the list and returns it as a position.
    /// </summary>
    internal static unsafe __POSITION* StringListGetTailPosition(CStringList* i)
    {
        return (__POSITION*)*(int*)((nint)i + 8);
    }

    internal static unsafe int TreeSetItemData(CTreeCtrl* i, _TREEITEM* hItem, uint dwData)
    {
        // Mask 4 with null text and zero images, as in ListSetItemData, so only the item data is
        // written.
        return TreeSetItem((CTreeCtrl*)i, (_TREEITEM*)hItem, 4, null, 0, 0, 0, 0, (int)dwData);
    }

    internal static unsafe _TREEITEM* TreeInsertItem(CTreeCtrl* i, char* lpszItem, int nImage, int nSelectedImage, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
    {
        // Inserts with mask 35, the text and both image indexes, under hParent and after
        // hInsertAfter; state, state mask and item data start at 0.
        return TreeInsertItem((CTreeCtrl*)i, 35, lpszItem, nImage, nSelectedImage, 0, 0, 0, hParent, hInsertAfter);
    }

    /// <summary>
    /// Passes the image list's handle, read at offset 4 of the wrapper, or 0 for a null wrapper,
    /// and wraps the handle returned in the reply with ImageListFromHandle. TreeSetImageList does
    /// the same for a tree control with message 4361.
    /// </summary>
    internal static unsafe CImageList* ListSetImageList(CListCtrl* i, CImageList* pImageList, int nImageList)
    {
        return ImageListFromHandle((_IMAGELIST*)SendMessageW((HWND__*)*(int*)((nint)i + 32), 4099, unchecked((uint)(nImageList)), (pImageList != null) ? *(int*)((nint)pImageList + 4) : 0));
    }

    internal static unsafe CImageList* TreeSetImageList(CTreeCtrl* i, CImageList* pImageList, int nImageList)
    {
        return ImageListFromHandle((_IMAGELIST*)SendMessageW((HWND__*)*(int*)((nint)i + 32), 4361, unchecked((uint)(nImageList)), (pImageList != null) ? *(int*)((nint)pImageList + 4) : 0));
    }

    /// <summary>
    /// Passes the string pointer as lParam of message 323 and returns the reply unchanged.
    /// </summary>
    internal static unsafe int ComboAddString(CComboBox* i, char* lpszString)
    {
        return SendMessageW((HWND__*)*(int*)((nint)i + 32), 323, 0, (int)lpszString);
    }

    /// <summary>
    /// Empty base exchange, so a window without bound controls exchanges nothing.
    /// </summary>
    internal static unsafe void WndDoDataExchange(CWnd* i, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Calls EnableWindow with 0 on the handle at offset 32; WndEnable below passes 1. Neither
    /// checks the object for null.
    /// </summary>
    internal static unsafe void WndDisable(CWnd* i)
    {
        EnableWindow((HWND__*)*(int*)((nint)i + 32), 0);
    }

    internal static unsafe void WndEnable(CWnd* i)
    {
        EnableWindow((HWND__*)*(int*)((nint)i + 32), 1);
    }

    /// <summary>
    /// Returns the first matching index plus 1 as a position, so index 0 becomes position 1 and a
    /// -1 reply becomes null; the list handlers above use the same +1 encoding and subtract 1 to
    /// recover the index.
    /// </summary>
    internal static unsafe __POSITION* ListGetFirstSelectedPosition(CListCtrl* i)
    {
        return (__POSITION*)(SendMessageW((HWND__*)*(int*)((nint)i + 32), 4108, 4294967295, 2) + 1);
    }

    /// <summary>
    /// Caches a module handle at offset 4. On the first call it looks up the module named by the
    /// string at offset 12 among those already loaded, and only if that fails loads it, writing a
    /// byte 1 at offset 8 when the load worked or 0 when it failed. A module found without loading
    /// leaves offset 8 untouched. If both attempts fail the cache stays 0, so the next call tries
    /// again.
    /// </summary>
    internal static unsafe HINSTANCE__* DllIsolationGetModuleHandle(CDllIsolationWrapperBase* i)
    {
        if (*(int*)((nint)i + 4) == 0)
        {
            HINSTANCE__* module;
            CDllIsolationWrapperBase* moduleName = (CDllIsolationWrapperBase*)((nint)i + 12);
            module = GetModuleHandleW(CStringToPointer((ATL.CSimpleStringT*)moduleName));
            *(int*)((nint)i + 4) = (int)module;

            if (module == null)
            {
                HINSTANCE__* result = LoadLibraryW(CStringToPointer((ATL.CSimpleStringT*)moduleName));

                *(int*)((nint)i + 4) = (int)result;
                int loaded;
                if (result == null)
                    loaded = 0;
                else
                    loaded = 1;

                *(sbyte*)((nint)i + 8) = (sbyte)loaded;
            }
        }

        return (HINSTANCE__*)*(int*)((nint)i + 4);
    }

    /// <summary>
    /// Loads a bitmap by a 16-bit resource id passed as a pointer value: AfxFindResourceHandle
    /// picks the module holding resource type 2 with that id, and the loaded handle is attached to
    /// the bitmap object, whose attach result is returned.
    /// </summary>
    internal static unsafe int BitmapLoadBitmap(CBitmap* i, uint nIDResource)
    {
        ushort resourceId = unchecked((ushort)(nIDResource));
        return GdiObjectAttach((CGdiObject*)i, LoadBitmapW(AfxFindResourceHandle((char*)resourceId, (char*)2), (char*)resourceId));
    }

    /// <summary>
    /// Empty base serialize, validity check and dump: calling them has no effect.
    /// </summary>
    internal static unsafe void ObjectSerialize(CObject* i, CArchive* ar)
    {
    }

    internal static unsafe void ObjectAssertValid(CObject* i)
    {
    }

    internal static unsafe void ObjectDump(CObject* i, CDumpContext* dc)
    {
    }

    /// <summary>
    /// Same node layout as StringListGetNext, with the string 8 bytes in, but the position is not
    /// advanced; a null position throws through AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe ATL.CStringT* StringListGetAt(CStringList* i, __POSITION* position)
    {

        if (position == null)
            AfxThrowInvalidArgException();
        return (ATL.CStringT*)((nint)position + 8);
    }

    internal static unsafe void WebBrowserDestruct(CWebBrowser2* i)
    {
        WndDestruct((CWnd*)i);
    }

    internal static unsafe CRuntimeClass* WebBrowserGetBaseClass()
    {
        return WndGetRuntimeClass();
    }

    /// <summary>
    /// Passes the pointer straight to the runtime's delete import.
    /// </summary>
    internal static unsafe void FreeObject(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// The base enumerator always reports 0; the two enumerators below read their counts from their
    /// own fields.
    /// </summary>
    internal static unsafe uint LinkEnumeratorBaseGetCount(LinkEnumeratorBase* i)
    {
        return 0;
    }

    /// <summary>
    /// Returns the count stored at offset 20 reinterpreted as unsigned, so a negative stored value
    /// comes back as a large number.
    /// </summary>
    internal static unsafe uint SimpleEnumeratorGetCount(SimpleEnumerator* i)
    {
        return unchecked((uint)(*(int*)((nint)i + 20)));
    }

    /// <summary>
    /// Reports 0 whenever the string at offset 16 is empty, whatever the count at offset 32 holds;
    /// only a nonempty string lets that count through.
    /// </summary>
    internal static unsafe uint EvernoteEnumeratorGetCount(EvernoteEnumerator* i)
    {
        return CStringIsEmpty((ATL.CSimpleStringT*)((nint)i + 16)) ? 0u : unchecked((uint)(*(int*)((nint)i + 32)));
    }

    /// <summary>
    /// Looks up the extension in the dictionary held by the MIME store root and falls back to
    /// 'application/octet-stream' when the key is missing. Matching uses the dictionary's own
    /// comparer, so whether '.PDF' finds '.pdf' depends on how that dictionary was built; the
    /// dictionary must be set before this runs.
    /// </summary>
    internal static unsafe string mime_by_extension(MimeTypes* i, string ext)
    {
        string result = null;

        result = string.Empty;
        return GetMimeTypeMap((MimeTypeStore*)i).TryGetValue(ext, out result) ? result : "application/octet-stream";
    }

    /// <summary>
    /// Both list types are destroyed with the pointer-list destructor, so they are laid out as
    /// pointer lists.
    /// </summary>
    internal static unsafe void DocumentInfoListDestruct(LinkDocumentInfoList* i)
    {
        PtrListDestruct((CPtrList*)i);
    }

    internal static unsafe void TypedPtrListDestruct(TypedPtrList* i)
    {
        PtrListDestruct((CPtrList*)i);
    }

    /// <summary>
    /// Connects using the value at offset 12 and turns the outcome into an integer: 0 on success,
    /// 0x4DE02 when the service raises a user exception, and 0x80004005 for an
    /// ArgumentNullException or any other managed exception, so no exception leaves this method.
    /// </summary>
    internal static unsafe int EvernoteLinkLogin(EvernoteLink* i, ATL.CStringT* __unnamed000, ATL.CStringT* sUser, ATL.CStringT* sPassword)
    {
        int result;
        try
        {
            EvernoteLinkConnect((EvernoteLink*)i, *(int*)((nint)i + 12));
            result = 0;
        }
        catch (Evernote.EDAM.Error.EDAMUserException)
        {
            result = 0x4DE02;
        }
        catch (System.ArgumentNullException)
        {
            result = unchecked((int)0x80004005);
        }
        catch (System.Exception)
        {
            result = unchecked((int)0x80004005);
        }

        return result;
    }

    /// <summary>
    /// Names a resource by its attribute file name, falling back to its GUID when that name is null
    /// or empty; findResourceByFilename applies the same rule, so a name produced here can be found
    /// again there.
    /// </summary>
    internal static unsafe string getDispositionName(EvernoteLink* i, Evernote.EDAM.Type.Resource res)
    {
        ResourceAttributes resAttributes = res.Attributes;
        return (string.IsNullOrEmpty(resAttributes.FileName) ? res.Guid : resAttributes.FileName);
    }

    /// <summary>
    /// Returns the first resource of the note whose name, chosen as in getDispositionName, equals
    /// resName ignoring case; a note with no resource list, or with no match, gives null. The
    /// comparison is culture-sensitive, through string.Compare with ignoreCase set.
    /// </summary>
    internal static unsafe Evernote.EDAM.Type.Resource findResourceByFilename(EvernoteLink* i, Evernote.EDAM.Type.Note note, string resName)
    {
        if (note.Resources != null)
        {
            foreach (Resource item in note.Resources)
            {
                ResourceAttributes resAttributes = item.Attributes;
                if (string.Compare(resName, (string.IsNullOrEmpty(resAttributes.FileName) ? item.Guid : resAttributes.FileName), true) == 0)
                    return item;
            }
        }

        return default(Evernote.EDAM.Type.Resource);
    }

    /// <summary>
    /// Passes the native document-info pointer to arh on the pointer list and returns the position
    /// it gives.
    /// </summary>
    internal static unsafe __POSITION* DocumentInfoListAdd(LinkDocumentInfoList* i, ZENNEZO.LinkDocumentInfo* newElement)
    {
        return arh((CPtrList*)i, newElement);
    }

    /// <summary>
    /// Starts a note-store root with an empty GCHandle; until NoteStoreRootSet runs,
    /// NoteStoreRootGet and NoteStoreRootTarget return null, and NoteStoreRootFree must run once at
    /// the end.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NoteStoreRoot* NoteStoreRootInit(NoteStoreRoot* i)
    {
        *(int*)i = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        return i;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void NoteStoreRootFree(NoteStoreRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe NoteStoreRoot* NoteStoreRootSet(NoteStoreRoot* i, EvernoteSharp.NoteStoreWrapper t)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Target = t;
        return i;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe EvernoteSharp.NoteStoreWrapper NoteStoreRootTarget(NoteStoreRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (EvernoteSharp.NoteStoreWrapper)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe MimeTypeStore* MimeTypeMapRootInit(MimeTypeStore* i)
    {
        *(int*)i = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        return i;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void MimeTypeMapRootFree(MimeTypeStore* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MimeTypeStore* MimeTypeMapRootSet(MimeTypeStore* i, System.Collections.Generic.Dictionary<string, string> t)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Target = t;
        return i;
    }

    /// <summary>
    /// Returns the rooted dictionary, or null before MimeTypeMapRootSet has run; mime_by_extension
    /// calls this and needs the dictionary set first.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Collections.Generic.Dictionary<string, string> GetMimeTypeMap(MimeTypeStore* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (System.Collections.Generic.Dictionary<string, string>)handle.Target;
    }

    /// <summary>
    /// adb, adc, adn and aee all return 0 and aed returns null, none of them reading their
    /// arguments.
    /// </summary>
    internal static unsafe int adb(DocumentLink* i)
    {
        return 0;
    }

    internal static unsafe int adc(DocumentLink* i)
    {
        return 0;
    }

    /// <summary>
    /// Maps a resource type to an id: highlight, comment, underline and squiggly use fixed ids 1 to
    /// 4 when on and 5 to 8 when off, while strike-out and focus-rect use ResourceOffset plus 108
    /// to 111. The id is written to *pID only when nonzero, so a type outside the table leaves the
    /// caller's value as it was, and 0 is returned in every case. The uint overload below holds the
    /// same table; both must change together.
    /// </summary>
    internal static unsafe int LinkGetResourceId(DocumentLink* i, ZENNEZO.RESOURCETYPE_E res_type, uint* pID)
    {
        uint temp = 0;

        switch (res_type)
        {
            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTON:
                temp = 1;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTOFF:
                temp = 5;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFUNDERLINEON:
                temp = 3;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFUNDERLINEOFF:
                temp = 7;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFCOMMENTON:
                temp = 2;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFCOMMENTOFF:
                temp = 6;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSQUIGGLYON:
                temp = 4;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSQUIGGLYOFF:
                temp = 8;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTON:
                temp = ResourceOffset + 108;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTOFF:
                temp = ResourceOffset + 109;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTON:
                temp = ResourceOffset + 110;
                break;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTOFF:
                temp = ResourceOffset + 111;
                break;
        }

        // Zero stands for no mapping here, so nothing is written for types outside the table.
        if (temp != 0)
        {
            *pID = temp;
        }

        return 0;
    }

    /// <summary>
    /// Copies both strings into the CStrings at offsets 16 and 20, which LinkGetUser and
    /// LinkGetPassword read back; each call replaces both values.
    /// </summary>
    internal static unsafe int LinkSetUserPassword(DocumentLink* i, char* pszUser, char* pszPassword)
    {
        CStringAssign((ATL.CStringT*)((nint)i + 16), pszUser);
        CStringAssign((ATL.CStringT*)((nint)i + 20), pszPassword);
        return 0;
    }

    /// <summary>
    /// Returns a pointer into the CString's own buffer, valid only until the user string is
    /// reassigned or destroyed; LinkGetPassword does the same for offset 20.
    /// </summary>
    internal static unsafe char* LinkGetUser(DocumentLink* i)
    {
        return CStringGetString((ATL.CSimpleStringT*)((nint)i + 16));
    }

    internal static unsafe char* LinkGetPassword(DocumentLink* i)
    {
        return CStringGetString((ATL.CSimpleStringT*)((nint)i + 20));
    }

    /// <summary>
    /// Stores the window handle at offset 12 as a 32-bit value and reports 0.
    /// </summary>
    internal static unsafe int LinkSetParentWindow(DocumentLink* i, HWND__* hwndParent)
    {
        *(int*)((nint)i + 12) = (int)hwndParent;
        return 0;
    }

    /// <summary>
    /// Keeps the software name in the CString at offset 4.
    /// </summary>
    internal static unsafe int LinkSetSoftware(DocumentLink* i, char* pszSoftware)
    {
        CStringAssign((ATL.CStringT*)((nint)i + 4), pszSoftware);
        return 0;
    }

    internal static unsafe int adn(DocumentLink* i)
    {
        return 0;
    }

    /// <summary>
    /// Each method in this group that returns 0x80004001, from here through LinkGetPdfOptions,
    /// ignores its arguments and sets none of its out parameters, so callers must not read
    /// *ppLinkEnum or similar outputs after such a call.
    /// </summary>
    internal static unsafe int LinkEnumeratePath(DocumentLink* i, char* pszPath, ZENNEZO.LinkEnumerator** ppLinkEnum)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkEnumeratePathFiltered(DocumentLink* i, char* pszPath, ZENNEZO.LinkEnumerator** ppLinkEnum, ZENNEZO.CLinkDocFilter* pDocFilter, char* pszExt)
    {
        return unchecked((int)0x80004001);
    }

    /// <summary>
    /// Ignores the file specifier, stores whatever are returns for the pointer list at offset 32
    /// into *ppDocInfo, and reports 0.
    /// </summary>
    internal static unsafe int LinkGetDocumentInfo(DocumentLink* i, char* pszFileSpecifier, ZENNEZO.LinkDocumentInfo** ppDocInfo)
    {
        *(int*)ppDocInfo = (int)are((CPtrList*)((nint)i + 32));
        return 0;
    }

    internal static unsafe int adw(DocumentLink* i, char* pszFileSpecifier)
    {
        return unchecked((int)0x80004001);
    }

    /// <summary>
    /// ORs capability bits 720 into the caller's flags, keeping any bits already set.
    /// </summary>
    internal static unsafe int LinkGetCaps(DocumentLink* i, ZENNEZO.CLinkCaps* Caps)
    {
        *(int*)Caps = *(int*)Caps | 720;
        return 0;
    }

    /// <summary>
    /// Adds one to the counter at offset 8; the new count is not returned.
    /// </summary>
    internal static unsafe void LinkAddRef(DocumentLink* i)
    {
        *(int*)((nint)i + 8) = *(int*)((nint)i + 8) + 1;
    }

    internal static unsafe char* aed(DocumentLink* i)
    {
        return null;
    }

    internal static unsafe int aee(DocumentLink* i, char* pURI)
    {
        return 0;
    }

    internal static unsafe int aei(DocumentLink* i, sbyte* LinkIdentifier)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int aej(DocumentLink* i, char* pszPath)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int aek(DocumentLink* i, ZENNEZO.LinkDocumentInfo** ppDocInfo)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkSetDocumentInfoValue(DocumentLink* i, ZENNEZO.LinkDocumentInfo* pDocInfo, ZENNEZO.DOC_INFO_E eInfo, char* pszValue)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkSetDocumentInfoValue(DocumentLink* i, ZENNEZO.LinkDocumentInfo* pDocInfo, ZENNEZO.DOC_INFO_E eInfo, ZENNEZO.DOC_STATE_E eState)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int aem(DocumentLink* i, ZENNEZO.LinkDocumentInfo* pDocInfo, ZENNEZO.DOC_INFO_E eInfo)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkGetDocumentInfoValue(DocumentLink* i, ZENNEZO.LinkDocumentInfo* pDocInfo, ZENNEZO.DOC_INFO_E eInfo, ZENNEZO.LinkEnumerator** ppLinkEnum)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkGetDocumentInfoValue(DocumentLink* i, ZENNEZO.LinkDocumentInfo* pDocInfo, ZENNEZO.DOC_INFO_E eInfo, ZENNEZO.DOC_STATE_E* peState)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int aen(DocumentLink* i)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkGetLastError(DocumentLink* i, uint* pdwErrorCode, char* lpszErrorMessage, uint dwSize)
    {
        return unchecked((int)0x80004001);
    }

    internal static unsafe int LinkGetPdfOptions(DocumentLink* i, int* pbPDFOpenAsImage, int* pbPDFIgnoreTags, char* pszPassword, uint nBuffSize)
    {
        return unchecked((int)0x80004001);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical()]
    internal static unsafe void StoreFactoryRootFree(StoreFactoryRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecurityCritical()]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe StoreFactoryRoot* StoreFactoryRootSet(StoreFactoryRoot* i, EvernoteSharp.StoreFactory t)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Target = t;
        return i;
    }

    /// <summary>
    /// StoreFactoryRootGet and StoreFactoryRootTarget are identical: either returns the factory set
    /// by StoreFactoryRootSet, or null before it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe EvernoteSharp.StoreFactory StoreFactoryRootGet(StoreFactoryRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (EvernoteSharp.StoreFactory)handle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe EvernoteSharp.StoreFactory StoreFactoryRootTarget(StoreFactoryRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (EvernoteSharp.StoreFactory)handle.Target;
    }

    /// <summary>
    /// Unlike the root init methods, this allocates the GCHandle already pointing at the given
    /// provider. Md5HolderGet reads it through Md5RootGet, and Md5RootFree can release it, because
    /// both types keep the handle in their first 32-bit field.
    /// </summary>
    internal static unsafe msclr.Md5Holder* Md5HolderInit(msclr.Md5Holder* i, System.Security.Cryptography.MD5CryptoServiceProvider _ptr)
    {
        *(int*)i = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(_ptr);
        return i;
    }

    internal static unsafe System.Security.Cryptography.MD5CryptoServiceProvider Md5HolderGet(msclr.Md5Holder* i)
    {
        return Md5RootGet((Md5Root*)i);
    }

    /// <summary>
    /// Same as Md5HolderInit for an XmlWriter, read back through XmlWriterRootGet and released with
    /// XmlWriterRootFree.
    /// </summary>
    internal static unsafe msclr.XmlWriterHolder* XmlWriterHolderInit(msclr.XmlWriterHolder* i, System.Xml.XmlWriter _ptr)
    {
        *(int*)i = (int)(System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(_ptr);
        return i;
    }

    internal static unsafe System.Xml.XmlWriter XmlWriterHolderGet(msclr.XmlWriterHolder* i)
    {
        return XmlWriterRootGet((XmlWriterRoot*)i);
    }

    /// <summary>
    /// Copies a CString into a caller buffer whose size, in characters, is in *buffersize. When the
    /// length is not smaller than that size nothing is copied, *buffersize becomes length plus 1
    /// for the terminator and 0x8004DE01 is returned so the caller can retry. For 'abc' a size of 3
    /// fails and is set to 4; a size of 4 copies and returns 0.
    /// </summary>
    internal static unsafe int LinkCopyStringToBuffer(DocumentLink* i, ATL.CStringT* str, void* buffer, uint* buffersize)
    {
        if ((uint)CStringGetLength((ATL.CSimpleStringT*)str) >= *buffersize)
        {
            *(int*)buffersize = CStringGetLength((ATL.CSimpleStringT*)str) + 1;
            return unchecked((int)0x8004DE01);
        }
        wcscpy_s((char*)buffer, *buffersize, CStringGetString((ATL.CSimpleStringT*)str));
        return 0;
    }

    /// <summary>
    /// Returns the id directly, or 0 for types outside the table; the ids match the pointer
    /// overload above.
    /// </summary>
    internal static unsafe uint LinkGetResourceId(DocumentLink* i, ZENNEZO.RESOURCETYPE_E res_type)
    {
        switch (res_type)
        {
            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTON:
                return 1;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTOFF:
                return 5;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFUNDERLINEON:
                return 3;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFUNDERLINEOFF:
                return 7;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFCOMMENTON:
                return 2;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFCOMMENTOFF:
                return 6;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSQUIGGLYON:
                return 4;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSQUIGGLYOFF:
                return 8;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTON:
                return ResourceOffset + 108;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTOFF:
                return ResourceOffset + 109;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTON:
                return ResourceOffset + 110;

            case ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTOFF:
                return ResourceOffset + 111;
        }

        return 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void Md5RootFree(Md5Root* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Security.Cryptography.MD5CryptoServiceProvider Md5RootGet(Md5Root* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (System.Security.Cryptography.MD5CryptoServiceProvider)handle.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void XmlWriterRootFree(XmlWriterRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Xml.XmlWriter XmlWriterRootGet(XmlWriterRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (System.Xml.XmlWriter)handle.Target;
    }

    /// <summary>
    /// Reads or writes nCount raw 8-byte filters: when bit 0 of the archive flag word at offset 24
    /// is clear the elements are written, when set they are read into pElements. A nonzero count
    /// with a null array throws first. Work goes in chunks of at most 268435455 elements, so a
    /// chunk is at most 2147483640 bytes and stays inside the int range; 3 elements go as one
    /// 24-byte chunk.
    /// </summary>
    internal static unsafe void SerializeFilters(CArchive* ar, Filter* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();

        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            uint remaining = unchecked((uint)(nCount));
            Filter* current = pElements;
            if (remaining > 0)
            {
                do
                {
                    uint chunk;
                    if (remaining < 268435455U)
                        chunk = remaining;
                    else
                        chunk = 268435455;
                    // Writes the chunk, then moves the cursor past it by chunk times 8 bytes.
                    ArchiveWrite((CArchive*)ar, current, chunk * 8);
                    remaining -= chunk;
                    current = (Filter*)((int)(chunk * 8) + (nint)current);
                }
                while (remaining > 0);
            }

            return;
        }

        {
            uint remaining = unchecked((uint)(nCount));
            Filter* current = pElements;
            if (remaining == 0)
                return;

            do
            {
                uint chunk;
                if (remaining < 268435455U)
                    chunk = remaining;
                else
                    chunk = 268435455;
                uint bytes = unchecked(chunk * 8);
                // A short read means the archive ran out; archive exception cause 3 is raised and
                // the remaining elements are left unfilled.
                if (ArchiveRead((CArchive*)ar, current, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    return;
                }

                remaining -= chunk;
                current = (Filter*)((int)(chunk * 8) + (nint)current);
            }
            while (remaining > 0);
        }
    }

    /// <summary>
    /// Two-argument delete with an empty body; MapValueConstructAt calls it when construction
    /// fails, so that path frees nothing.
    /// </summary>
    internal static unsafe void delete(void* i, void* n)
    {
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Forwards to GetTempFileNameW with the same arguments and return value.
    /// </summary>
    internal static unsafe uint GetTempFileName(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName)
    {
        return GetTempFileNameW(lpPathName, lpPrefixString, uUnique, lpTempFileName);
    }

    internal static unsafe void EvernoteLinkAppDestruct(CEvernoteLinkApp* i)
    {
        WinAppDestruct((CWinApp*)i);
    }

    /// <summary>
    /// Runs the base InitInstance but discards its result and always returns 1, so startup
    /// continues even when the base reports failure.
    /// </summary>
    internal static unsafe int EvernoteLinkAppInitInstance(CEvernoteLinkApp* i)
    {
        WinAppInitInstance((CWinApp*)i);
        return 1;
    }

    /// <summary>
    /// Fixed recovery ping interval of 5000; the two methods below give no recovery parameter and
    /// no restart flags.
    /// </summary>
    internal static unsafe uint WinAppGetApplicationRecoveryPingInterval(CWinApp* i)
    {
        return 5000;
    }

    internal static unsafe void* WinAppGetApplicationRecoveryParameter(CWinApp* i)
    {
        return null;
    }

    internal static unsafe uint WinAppGetApplicationRestartFlags(CWinApp* i)
    {
        return 0;
    }

    /// <summary>
    /// These six methods each test one bit of the flag word at offset 172: 0x20, 0x10, 8, 4, 2 and
    /// 1 in that order. They return the masked value rather than 1, so a set autosave-at-interval
    /// bit gives 8 and callers must test for nonzero. With a word of 0x12 only
    /// WinAppReopenPreviousFilesAtRestart (0x10) and WinAppSupportsApplicationRecovery (2) report
    /// nonzero.
    /// </summary>
    internal static unsafe int WinAppRestoreAutosavedFilesAtRestart(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 0x20;
    }

    internal static unsafe int WinAppReopenPreviousFilesAtRestart(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 0x10;
    }

    internal static unsafe int WinAppSupportsAutosaveAtInterval(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 8;
    }

    internal static unsafe int WinAppSupportsAutosaveAtRestart(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 4;
    }

    internal static unsafe int WinAppSupportsApplicationRecovery(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 2;
    }

    internal static unsafe int WinAppSupportsRestartManager(CWinApp* i)
    {
        return *(int*)((nint)i + 172) & 1;
    }

    /// <summary>
    /// Binds control 10007 to the member control at offset 160 of the dialog.
    /// </summary>
    internal static unsafe void NewNoteDialogDoDataExchange(NewNoteDialog* i, CDataExchange* pDX)
    {
        DDX_Control((CDataExchange*)pDX, 10007, (CWnd*)((nint)i + 160));
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical()]
    internal static unsafe void NotebookRootFree(NotebookRoot* i)
    {
        var handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe Evernote.EDAM.Type.Notebook NotebookRootGet(NotebookRoot* i)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)(System.IntPtr)(*(int*)i);
        return (Evernote.EDAM.Type.Notebook)handle.Target;
    }

    /// <summary>
    /// Registers DestroyGlobalObjects with _atexit_m so it runs when the managed exit list is
    /// processed.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&DestroyGlobalObjects));
    }

    /// <summary>
    /// Compares two UTF-16 buffers over exactly _Count units, ignoring terminators: the first
    /// differing unit decides by unsigned value, giving -1 when the left one is smaller and 1
    /// otherwise. For 'ab' against 'ac' with count 2 the second units differ and the result is -1;
    /// a count of 0 returns 0 without reading either buffer.
    /// </summary>
    internal static unsafe int CharTraitsCompare(char* _First1, char* _First2, uint _Count)
    {
        char* right = _First2;
        char* left = _First1;
        for (uint remaining = _Count; 0 < remaining; remaining--)
        {
            if (*(ushort*)left != *(ushort*)right)
            {
                int result = -1;

                // Flips -1 to 1 when the left unit is larger; equal units never reach here, so >=
                // acts as >.
                if (unchecked((uint)(*(ushort*)left)) >= unchecked((uint)(*(ushort*)right)))
                    result = -result;
                return result;
            }

            left = (char*)((nint)left + 2);
            right = (char*)((nint)right + 2);
        }

        return 0;
    }

    /// <summary>
    /// Forwards automation calls to the base control site except dispatch ids -516 and -518, which
    /// are dropped without touching pvRet.
    /// </summary>
    internal static unsafe void HtmlSiteInvokeHelper(CHtmlControlSite* i, int dwDispID, ushort wFlags, ushort vtRet, void* pvRet, byte* pbParamInfo, sbyte* argList)
    {
        if (dwDispID != -516 && dwDispID != -518)
        {
            ControlSiteInvokeHelper((COleControlSite*)i, dwDispID, wFlags, vtRet, pvRet, pbParamInfo, argList);
        }
    }

    /// <summary>
    /// The document host handler answers with fixed codes: 1 for GetExternal, ShowContextMenu,
    /// ShowUI, TranslateAccelerator, GetOptionKeyPath, GetDropTarget and TranslateUrl, 0 for
    /// HideUI, UpdateUI, EnableModeless, both activation calls and ResizeBorder, and 0x80004001 for
    /// FilterDataObject. None of them writes to its out parameters.
    /// </summary>
    internal static unsafe int DocHostGetExternal(CHtmlControlSite.XDocHostUIHandler* i, IDispatch** ppDispatch)
    {
        return 1;
    }

    internal static unsafe int DocHostShowContextMenu(CHtmlControlSite.XDocHostUIHandler* i, uint dwID, tagPOINT* ppt, IUnknown* pcmdtReserved, IDispatch* pdispReserved)
    {
        return 1;
    }

    internal static unsafe int DocHostShowUI(CHtmlControlSite.XDocHostUIHandler* i, uint dwID, IOleInPlaceActiveObject* pActiveObject, IOleCommandTarget* pCommandTarget, IOleInPlaceFrame* pFrame, IOleInPlaceUIWindow* pDoc)
    {
        return 1;
    }

    internal static unsafe int DocHostHideUI(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return 0;
    }

    internal static unsafe int DocHostUpdateUI(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return 0;
    }

    internal static unsafe int DocHostEnableModeless(CHtmlControlSite.XDocHostUIHandler* i, int fEnable)
    {
        return 0;
    }

    internal static unsafe int DocHostOnDocWindowActivate(CHtmlControlSite.XDocHostUIHandler* i, int fActivate)
    {
        return 0;
    }

    internal static unsafe int DocHostOnFrameWindowActivate(CHtmlControlSite.XDocHostUIHandler* i, int fActivate)
    {
        return 0;
    }

    internal static unsafe int DocHostResizeBorder(CHtmlControlSite.XDocHostUIHandler* i, tagRECT* prcBorder, IOleInPlaceUIWindow* pUIWindow, int fFrameWindow)
    {
        return 0;
    }

    internal static unsafe int DocHostTranslateAccelerator(CHtmlControlSite.XDocHostUIHandler* i, tagMSG* lpMsg, _GUID* pguidCmdGroup, uint nCmdID)
    {
        return 1;
    }

    internal static unsafe int DocHostGetOptionKeyPath(CHtmlControlSite.XDocHostUIHandler* i, char** pchKey, uint dwReserved)
    {
        return 1;
    }

    internal static unsafe int DocHostGetDropTarget(CHtmlControlSite.XDocHostUIHandler* i, IDropTarget* pDropTarget, IDropTarget** ppDropTarget)
    {
        return 1;
    }

    internal static unsafe int DocHostTranslateUrl(CHtmlControlSite.XDocHostUIHandler* i, uint dwTranslate, char* pchURLIn, char** ppchURLOut)
    {
        return 1;
    }

    internal static unsafe int DocHostFilterDataObject(CHtmlControlSite.XDocHostUIHandler* i, IDataObject* pDO, IDataObject** ppDORet)
    {
        return unchecked((int)0x80004001);
    }

    /// <summary>
    /// The handler interface sits 236 bytes into the site object, so subtracting 236 reaches the
    /// owning command target; Release, AddRef and QueryInterface all delegate there so the embedded
    /// interface shares the site's reference count.
    /// </summary>
    internal static unsafe uint DocHostUIHandlerRelease(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return CmdTargetRelease((CCmdTarget*)((nint)i - 236));
    }

    internal static unsafe uint DocHostUIHandlerAddRef(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return CmdTargetAddRef((CCmdTarget*)((nint)i - 236));
    }

    internal static unsafe int DocHostUIHandlerQueryInterface(CHtmlControlSite.XDocHostUIHandler* i, _GUID* iid, void** ppvObj)
    {
        return unchecked((int)CmdTargetQueryInterface((CCmdTarget*)((nint)i - 236), iid, ppvObj));
    }

    /// <summary>
    /// Same delegation for the show-UI interface, which sits 240 bytes into the site.
    /// </summary>
    internal static unsafe uint DocHostShowUIRelease(CHtmlControlSite.XDocHostShowUI* i)
    {
        return CmdTargetRelease((CCmdTarget*)((nint)i - 240));
    }

    internal static unsafe uint DocHostShowUIAddRef(CHtmlControlSite.XDocHostShowUI* i)
    {
        return CmdTargetAddRef((CCmdTarget*)((nint)i - 240));
    }

    internal static unsafe int DocHostShowUIQueryInterface(CHtmlControlSite.XDocHostShowUI* i, _GUID* iid, void** ppvObj)
    {
        return unchecked((int)CmdTargetQueryInterface((CCmdTarget*)((nint)i - 240), iid, ppvObj));
    }

    /// <summary>
    /// Returns 0 without showing anything or writing *plResult; DocHostShowHelp below behaves the
    /// same way.
    /// </summary>
    internal static unsafe int DocHostShowMessage(CHtmlControlSite.XDocHostShowUI* i, HWND__* hwnd, char* lpstrText, char* lpstrCaption, uint dwType, char* lpstrHelpFile, uint dwHelpContext, int* plResult)
    {
        return 0;
    }

    internal static unsafe int DocHostShowHelp(CHtmlControlSite.XDocHostShowUI* i, HWND__* hwnd, char* pszHelpFile, uint uCommand, uint dwData, tagPOINT ptMouse, IDispatch* pDispatchObjectHit)
    {
        return 0;
    }

    internal static unsafe CRuntimeClass* DialogGetBaseClass()
    {
        return DialogGetRuntimeClass();
    }

    internal static unsafe AFX_MSGMAP* WebLoginDialogGetMessageMap(WebLoginDialog* i)
    {
        return WebLoginDialogGetThisMessageMap();
    }

    internal static unsafe void WebLoginDialogDoDataExchange(WebLoginDialog* i, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Destroys the map through its tree destructor.
    /// </summary>
    internal static unsafe void MapDestruct(std.map* i)
    {
        MapTreeDestruct((std._Tree*)i);
    }

    internal static unsafe void PairDestruct(std.SourcePair* i)
    {
        PairBaseDestruct((std.SourcePairBase*)i);
    }

    /// <summary>
    /// Empty handler, so a completed navigation triggers nothing.
    /// </summary>
    internal static unsafe void WebLoginDialogOnNavigateComplete(WebLoginDialog* i, IDispatch* pDisp, tagVARIANT* URL)
    {
    }

    /// <summary>
    /// Resets a wstring to its empty inline form: a capacity at offset 20 of 8 or more means the
    /// text lives in a heap block whose pointer is the first field, and that block is freed.
    /// Capacity then becomes 7, size at offset 16 becomes 0 and the first character becomes the
    /// terminator.
    /// </summary>
    internal static unsafe void WStringTidy(std.wstring* i)
    {
        if (unchecked((uint)(*(int*)((nint)i + 20))) >= 8)
            delete((void*)*(int*)i);
        *(int*)((nint)i + 20) = 7;
        *(int*)((nint)i + 16) = 0;
        *(short*)i = 0;
    }

    /// <summary>
    /// Moves _Right into i. Self-assignment does nothing. Otherwise i is reset as in WStringTidy; a
    /// short source, capacity below 8, is copied byte by byte, size times 2 plus 2 to include the
    /// terminator, while a long source hands over its heap pointer and has its first field zeroed.
    /// Size and capacity are then copied and _Right is left empty in inline form. A short source of
    /// size 3 moves 8 bytes.
    /// </summary>
    internal static unsafe std.wstring* WStringMoveAssign(std.wstring* i, std.wstring* _Right)
    {
        if (i != _Right)
        {
            if (unchecked((uint)(*(int*)((nint)i + 20))) >= 8)
                delete((void*)*(int*)i);
            *(int*)((nint)i + 20) = 7;
            *(int*)((nint)i + 16) = 0;
            *(short*)i = 0;
            if (unchecked((uint)(*(int*)((nint)_Right + 20))) < 8)
            {
                memmove(i, (void*)_Right, unchecked((uint)(*(int*)((nint)_Right + 16) * 2 + 2)));
            }
            else
            {
                *(int*)i = *(int*)_Right;
                *(int*)_Right = 0;
            }
            *(int*)((nint)i + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)i + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = 7;
            *(int*)((nint)_Right + 16) = 0;
            *(short*)_Right = 0;
        }
        return (std.wstring*)i;
    }

    /// <summary>
    /// Frees only the head node, whose pointer is at offset 4 of the tree storage.
    /// </summary>
    internal static unsafe void MapFreeHead(std.TreeStorage* i)
    {
        delete((void*)*(int*)((nint)i + 4));
    }

    /// <summary>
    /// Orders two wstrings: the right text comes from its heap pointer when capacity is 8 or more,
    /// otherwise from its inline buffer, and WStringCompare checks all of the left's characters
    /// against it; true only when that result is negative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WStringLess(std.less* i, std.wstring* _Left, std.wstring* _Right)
    {
        char* _Ptr1;

        var rightLength = unchecked((uint)(*(int*)((nint)_Right + 16)));
        if (unchecked((uint)(*(int*)((nint)_Right + 20))) >= 8)
            _Ptr1 = (char*)*(int*)_Right;
        else
            _Ptr1 = (char*)_Right;
        return WStringCompare(_Left, 0, unchecked((uint)(*(int*)((nint)_Left + 16))), _Ptr1, rightLength) < 0;
    }

    /// <summary>
    /// Tells whether _Ptr points into the string's characters, from the first up to but not
    /// including position size: with size 5 the range is 10 bytes, so a pointer exactly 10 bytes in
    /// returns false. The text start is chosen by the same capacity test as elsewhere, and a null
    /// pointer returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WStringInside(std.wstring* i, char* _Ptr)
    {
        if (_Ptr != null)
        {
            uint capacity = unchecked((uint)(*(int*)((nint)i + 20)));
            char* _Ptr1;

            if (capacity >= 8)
                _Ptr1 = (char*)*(int*)i;
            else
                _Ptr1 = (char*)i;

            if ((nuint)(nint)_Ptr >= (nuint)(nint)_Ptr1)
            {
                char* _Ptr21;

                if (capacity >= 8)
                    _Ptr21 = (char*)*(int*)i;
                else
                    _Ptr21 = (char*)i;

                if ((nuint)(*(int*)((nint)i + 16) * 2 + (nint)_Ptr21) > (nuint)(nint)_Ptr)
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The node accessors describe one layout: left child at offset 0, parent at 4, right child at
    /// 8, the key-value pair at 12, a color byte at 68 and a nil flag byte at 69. The tree helpers
    /// all use these offsets, so they must change together.
    /// </summary>
    internal static unsafe std.MapValuePair* MapNodeValue(std._Tree_nod._Node* _Pnode)
    {
        return (std.MapValuePair*)((nint)_Pnode + 12);
    }

    internal static unsafe void MapNodeDeallocate(std.TreeNodeAllocator* i, std._Tree_nod._Node* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// The root is kept as the head node's parent: the head pointer is at offset 4 of the tree and
    /// its parent field at offset 4 of the head.
    /// </summary>
    internal static unsafe std._Tree_nod._Node** MapRootPointer(std._Tree* i)
    {
        return (std._Tree_nod._Node**)(*(int*)((nint)i + 4) + 4);
    }

    internal static unsafe sbyte* MapNodeColor(std._Tree_nod._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 68);
    }

    internal static unsafe sbyte* MapNodeIsNil(std._Tree_nod._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 69);
    }

    internal static unsafe std._Tree_nod._Node** MapNodeLeft(std._Tree_nod._Node* _Pnode)
    {
        return (std._Tree_nod._Node**)_Pnode;
    }

    internal static unsafe std._Tree_nod._Node** MapNodeParent(std._Tree_nod._Node* _Pnode)
    {
        return (std._Tree_nod._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std._Tree_nod._Node** MapNodeRight(std._Tree_nod._Node* _Pnode)
    {
        return (std._Tree_nod._Node**)((nint)_Pnode + 8);
    }

    /// <summary>
    /// Frees a subtree by recursing only into right children and looping down the left: for each
    /// node it erases the right subtree, steps to the left child, destroys the node's pair and
    /// deletes the node. The loop stops at a node whose nil byte at offset 69 is nonzero, so the
    /// nil node is never freed, and a nil starting node does nothing.
    /// </summary>
    internal static unsafe void MapEraseSubtree(std._Tree* i, std._Tree_nod._Node* _Rootnode)
    {
        std._Tree_nod._Node* _Left = _Rootnode;
        if (*(sbyte*)((nint)_Rootnode + 69) == 0)
        {
            do
            {
                MapEraseSubtree((std._Tree*)i, (std._Tree_nod._Node*)*(int*)((nint)_Left + 8));
                _Left = (std._Tree_nod._Node*)*(int*)_Left;
                std.MapValuePair* p = (std.MapValuePair*)((nint)_Rootnode + 12);

                MapPairDestruct((std.MapValuePairBase*)p);
                delete((void*)_Rootnode);
                _Rootnode = _Left;
            }
            while (*(sbyte*)((nint)_Left + 69) == 0);
        }
    }

    /// <summary>
    /// Swaps two single bytes through a temporary.
    /// </summary>
    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte _Val = *_Left;

        *_Left = *_Right;
        *_Right = _Val;
    }

    internal static unsafe std.MapValuePair* MapValueIdentity(std.MapValuePair* _Val)
    {
        return _Val;
    }

    internal static unsafe void MapValueDestroy(std.MapValueAllocator* _Alval, std.MapValuePair* _Pdest)
    {
        MapPairDestruct((std.MapValuePairBase*)_Pdest);
    }

    /// <summary>
    /// Builds a pair from _Src at _Pdest; a null destination skips the build but still counts as
    /// done. If the pair constructor throws, the finally block calls the two-argument delete, whose
    /// body is empty, and the exception continues to the caller.
    /// </summary>
    internal static unsafe void MapValueConstructAt(std.MapValueAllocator* _Alval, std.MapValuePair* _Pdest, std.SourcePair* _Src)
    {
        std.MapValuePair* dest = _Pdest;
        bool constructed = false;

        try
        {
            if (_Pdest != null)
            {
                MapPairConstruct((std.MapValuePair*)_Pdest, (std.SourcePair*)_Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)dest, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Clears the variant in place; the VariantClear result is dropped.
    /// </summary>
    internal static unsafe void ClearVariant(ATL.CComVariant* i)
    {
        VariantClear((tagVARIANT*)i);
    }

    internal static unsafe int OnCreateWindow(CWnd* i, tagCREATESTRUCTW* lpCreateStruct)
    {
        return WndDefault((CWnd*)i);
    }

    /// <summary>
    /// Stores AfxIsModuleDll's answer at offset 0 and the instance handle at offset 4, then calls
    /// InternalDllMain with reason 1 only when the answer is nonzero. PostDllMainDestruct tests the
    /// same field and calls reason 0 with the saved handle, so the two calls come in pairs.
    /// </summary>
    internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* i)
    {
        *(int*)i = 0;
        *(int*)i = AfxIsModuleDll();
        HINSTANCE__* localhInst = AfxGetInstanceHandleHelper();
        *(int*)((nint)i + 4) = (int)localhInst;

        if (*(int*)i != 0)
            InternalDllMain(localhInst, 1U, null);
        return i;
    }

    internal static unsafe void PostDllMainDestruct(PostDllMain* i)
    {
        if (*(int*)i != 0)
            InternalDllMain((HINSTANCE__*)*(int*)((nint)i + 4), 0U, null);
    }

    /// <summary>
    /// Unlike PostRawDllMainInit, this only makes the reason-1 call and registers nothing for exit.
    /// </summary>
    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* i)
    {
        RawDllMain(null, 1U, null);
        return i;
    }

    /// <summary>
    /// Makes the reason-1 call now and registers PostRawDllMainExit with _atexit_m, so the reason-0
    /// call runs when the exit list is processed.
    /// </summary>
    internal static unsafe void PostRawDllMainInit()
    {
        RawDllMain(null, 1U, null);

        _atexit_m((delegate* <void>)(&PostRawDllMainExit));
    }

    internal static unsafe void PostRawDllMainExit()
    {
        RawDllMain(null, 0U, null);
    }

    /// <summary>
    /// A dllmain reason of -1 returns true; otherwise a vcclrit reason other than -1 returns true;
    /// otherwise the result is true only when the dllmain reason is neither 1 nor 0. So a dllmain
    /// reason of 1 with vcclrit -1 gives false, while a dllmain reason of 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeDllMainSafe()
    {
        if (__native_dllmain_reason == unchecked((uint)(-1)))
        {
            return true;
        }

        if (__native_vcclrit_reason != unchecked((uint)(-1)))
        {
            return true;
        }

        return (__native_dllmain_reason != 1 && __native_dllmain_reason != 0);
    }

    /// <summary>
    /// Raised when cleanup fails after a load failure, carrying both the original and the cleanup
    /// exception.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a System.Guid from the native fields in order: a 32-bit value at 0, 16-bit values at
    /// 4 and 6, then eight single bytes from offset 8 to 15.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe System.Guid FromGUID(_GUID* guid)
    {
        return new System.Guid(*((uint*)guid), *((ushort*)((nint)guid + 4)), *((ushort*)((nint)guid + 6)), *((byte*)((nint)guid + 8)), *((byte*)((nint)guid + 9)), *((byte*)((nint)guid + 10)), *((byte*)((nint)guid + 11)), *((byte*)((nint)guid + 12)), *((byte*)((nint)guid + 13)), *((byte*)((nint)guid + 14)), *((byte*)((nint)guid + 15)));
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe int DefaultDomainCallback(void* cookie)
    {
        System.GC.KeepAlive(2147483647);
        return 0;
    }

    /// <summary>
    /// True when per-process initializers exist and have not run in the default domain, or when
    /// native initializers exist, have not run, and the native startup state is 0. &amp;&amp; binds
    /// tighter than ||, so the startup-state test applies only to the native branch.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldInitializeNative()
    {
        return HasPerProcessInitializers() && !DefaultDomainInitializedPerProcess || HasNativeInitializers() && !DefaultDomainInitializedNative && __native_startup_state == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetNativeInitFlag()
    {
        return DefaultDomainEntered;
    }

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
        InitializedPerAppDomain = CrtImplementationDetails.Progress.State.Unavailable;
    }

    internal static void ResetInitializedPerProcess()
    {
        InitializedPerProcess = CrtImplementationDetails.Progress.State.Unavailable;
    }

    internal static void ResetInitializedVtables()
    {
        InitializedVtables = CrtImplementationDetails.Progress.State.Unavailable;
    }

    internal static void ResetInitializedNative()
    {
        InitializedNative = CrtImplementationDetails.Progress.State.Unavailable;
    }

    /// <summary>
    /// Sets the failure text before the step, so a load exception raised during default-domain
    /// setup names this phase; LanguageSupportInitialize reads that text when it builds the error.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* i)
    {
        StringRootAssign((StringRoot*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        DefaultDomainInitialize();
    }

    /// <summary>
    /// Same pattern for registering DomainUnload as the unload handler.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* i)
    {
        StringRootAssign((StringRoot*)i, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    [System.Security.SecurityCritical]
    internal static void AppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks, then clears the per-process flag; _cexit and the startup-state
    /// reset happen only when native startup came from the static constructor, and the native flag
    /// is cleared last. Always returns 0.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        DefaultDomainInitializedPerProcess = false;
        if (DefaultDomainInitializedNativeFromCCTOR)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            DefaultDomainInitializedNativeFromCCTOR = false;
        }
        DefaultDomainInitializedNative = false;
        return 0;
    }

    /// <summary>
    /// Runs teardown at most once: Initialized must be nonzero and the exchange on Uninitialized
    /// must return 0, so only the first call passes. That call decrements AllDomainsCount and runs
    /// the app exit callbacks, and when the count reaches 0 it also uninitializes the default
    /// domain.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    internal static void DomainUnload(object source, System.EventArgs arguments)
    {
        if (Initialized != 0 && System.Threading.Interlocked.Exchange(ref Uninitialized, 1) == 0)
        {
            // Decides before the callbacks whether this is the last domain, since the count is
            // taken at the decrement.
            bool shouldWait = System.Threading.Interlocked.Decrement(ref AllDomainsCount) == 0;

            AppExitCallback();

            if (shouldWait)
            {
                DefaultDomainUninitialize();
            }
        }
    }

    /// <summary>
    /// Undoes the count taken in LanguageSupportInitialize after a failure, like DomainUnload. If
    /// cleanup itself throws, the original load error and the cleanup error are rethrown together
    /// as a nested module-load exception, so neither is lost.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* i, System.Exception innerException)
    {
        try
        {
            bool shouldWait = System.Threading.Interlocked.Decrement(ref AllDomainsCount) == 0;

            AppExitCallback();

            if (shouldWait)
            {
                DefaultDomainUninitialize();
            }
        }
        catch (System.Exception ex)
        {
            ThrowNestedModuleLoadException((System.Exception)innerException, (System.Exception)ex);
        }
        catch
        {
            ThrowNestedModuleLoadException((System.Exception)innerException, null);
        }
    }

    /// <summary>
    /// Language support keeps its failure text in a string root at its start, so construct and
    /// destruct only manage that root.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* i)
    {
        StringRootConstruct((StringRoot*)i);
        return i;
    }

    [System.Security.SecurityCritical]
    internal static unsafe void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* i)
    {
        StringRootDestruct((StringRoot*)i);
    }

    /// <summary>
    /// Sets a general failure text, then increments AllDomainsCount inside the finally of an empty
    /// try in a constrained region, so the increment and isRefCounted are set together even if the
    /// thread is interrupted. If the core initializer throws, Cleanup undoes the count only when it
    /// was taken, and a module-load exception is raised with whatever text was current at the
    /// failure.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* i)
    {
        bool isRefCounted = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            StringRootAssign((StringRoot*)i, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions(); try { }
            finally
            {
                System.Threading.Interlocked.Increment(ref AllDomainsCount);
                isRefCounted = true;
            }
            LanguageSupportInitializeCore((CrtImplementationDetails.LanguageSupport*)i);
        }
        catch (System.Exception ex)
        {
            if (isRefCounted)
            {
                Cleanup((CrtImplementationDetails.LanguageSupport*)i, (System.Exception)ex);
            }
            ThrowModuleLoadException(StringRootGet((StringRoot*)i), (System.Exception)ex);
        }
        catch
        {
            if (isRefCounted)
            {
                Cleanup((CrtImplementationDetails.LanguageSupport*)i, null);
            }
            ThrowModuleLoadException(StringRootGet((StringRoot*)i), (System.Exception)null);
        }
    }

    /// <summary>
    /// Rebuilds a GCHandle from the raw LockHandle and returns it boxed, or null when no handle is
    /// stored.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle()
    {
        if (LockHandle != null)
        {
            System.IntPtr handlePtr = new System.IntPtr(LockHandle);
            var handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePtr);
            return (System.ValueType)handle;
        }

        return null;
    }

    /// <summary>
    /// Clears LockHandle before SetLockHandleTarget runs, so the setter starts from no handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetLockObject(object value)
    {
        LockHandle = null;
        SetLockHandleTarget(value);
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return GetLockObject() != null;
    }

    /// <summary>
    /// Creates the lock object on the first reference and resets the count to 0, then counts this
    /// reference; InitializeLock and ReleaseLock must be called in matching pairs.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new object());
            LockCount = 0;
        }
        LockCount++;
    }

    /// <summary>
    /// Frees the lock handle when the last reference is returned.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        LockCount--;
        if (LockCount == 0)
        {
            FreeLockHandle();
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterLock()
    {
        System.Threading.Monitor.Enter(GetLockObject());
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitLock()
    {
        System.Threading.Monitor.Exit(GetLockObject());
    }

    /// <summary>
    /// Enters the monitor only when the lock object exists and reports whether it did;
    /// _atexit_helper pairs it with TryExitLock in a finally block.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool enteredStartupLock = false;
        if (IsLockInitialized())
        {
            EnterLock();
            enteredStartupLock = true;
        }
        return enteredStartupLock;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool exitedStartupLock = false;
        if (IsLockInitialized())
        {
            ExitLock();
            exitedStartupLock = true;
        }
        return exitedStartupLock;
    }

    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        AddLockReference();
        return IsLockInitialized();
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock()
    {
        RemoveLockReference();
    }

    /// <summary>
    /// Appends func to an exit list kept as encoded begin and end pointers to 4-byte entries.
    /// Returns -1 for a null func, when the lock does not exist, or when memory runs out, and 0
    /// once func is stored. All list changes happen while the startup lock is held.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;

        if (func == null)
            return -1;

        if (TryEnterLock() == true)
        {
            try
            {
                try
                {
                    var begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    var end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    int usedBytes = unchecked((int)((nint)end - (nint)begin));

                    // Grows when used entries reach capacity: with capacity 32, 31 used entries
                    // leave room for one more, and 32 used entries trigger growth.
                    if (unchecked(*__pexit_list_size - 1) < ((uint)usedBytes >> 2))
                    {
                        try
                        {
                            // Doubles the byte size but adds at most 2048 bytes, 512 entries, at a
                            // time: 32 entries (128 bytes) grow to 64, while 1024 entries (4096
                            // bytes) grow to 1536.
                            uint currentBytes = unchecked(*__pexit_list_size * 4);
                            uint growBytes;
                            if (currentBytes < 2048)
                                growBytes = currentBytes;
                            else
                                growBytes = 2048;

                            System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), new System.IntPtr(unchecked((int)(currentBytes + growBytes))));
                            // Rebuilds end from the byte offset saved before reallocation, because
                            // the block may have moved.
                            end = (delegate*<void>*)((nint)grown.ToPointer() + usedBytes);
                            begin = (delegate*<void>*)grown.ToPointer();
                            uint currentSize = *__pexit_list_size;
                            uint growSize;

                            if (512 < currentSize)
                                growSize = 512;
                            else
                                growSize = currentSize;

                            *__pexit_list_size = currentSize + growSize;
                        }
                        catch (System.OutOfMemoryException)
                        {
                            // If the large growth runs out of memory, retries with room for just
                            // two more entries; if that also fails, the outer handler leaves
                            // registered null and -1 is returned.
                            System.IntPtr grown = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr((void*)begin), new System.IntPtr(unchecked((int)(*__pexit_list_size * 4 + 8))));

                            end = (delegate*<void>*)((nint)grown.ToPointer() - (nint)begin + (nint)end);
                            begin = (delegate*<void>*)grown.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 2;
                        }
                    }

                    *end = func;
                    end = end + 1;
                    // Success is recorded only after func is in the list; the re-encoded pointers
                    // written next publish the new bounds.
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
                }
                catch (System.OutOfMemoryException)
                {
                }
            }
            finally
            {
                // Releases the lock even when an exception escaped the inner handler.
                TryExitLock();
            }

            if (registered != null)
                return 0;
        }

        return -1;
    }

    /// <summary>
    /// Creates the managed exit list with 128 bytes, room for 32 four-byte entries, and empty
    /// encoded bounds; returns 1 only when the lock could be set up, else 0 with the list
    /// untouched.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        System.IntPtr list;
        int result = 0;

        if (InitializeLock() == true)
        {
            list = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer((void*)list);
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same for the per-appdomain list, but returns 1 even when the lock was not set up and no list
    /// was made.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        System.IntPtr list;

        if (InitializeLock() == true)
        {
            list = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)list);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }

        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata token, resolves it to a method in this module and
    /// returns that method's native entry point.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        var module = GetThisModuleHandle();
        var method = module.ResolveMethodHandle(unchecked((int)(methodToken)));
        System.IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)(functionPointer).ToPointer();
    }
}
