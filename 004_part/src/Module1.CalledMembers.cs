// The members the rest of Module1 calls: the link's own managed ones and the C++/CLI start-up
// state, written from their callers, and native code of MFC, the C++ standard library and the
// link's native half, which is declared and cannot run here.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>The resource ID offset the host gives the link (LinkGetResourceId adds it for the link's own buttons).</summary>
    internal static uint ResourceOffset;

    /// <summary>The window message a ListCtrlEx sends its parent with the chosen item's index.</summary>
    internal static uint ListItemChosenMessage;

    // The C++/CLI start-up state of the default domain (initialized per process, entered, native
    // code initialized, also from the class constructor), the count of initialized domains, and the
    // per-process exit list (begin, end and room).
    [FixedAddressValueType] internal static bool DefaultDomainInitializedPerProcess;
    [FixedAddressValueType] internal static bool DefaultDomainEntered;
    [FixedAddressValueType] internal static bool DefaultDomainInitializedNative;
    [FixedAddressValueType] internal static bool DefaultDomainInitializedNativeFromCCTOR;
    [FixedAddressValueType] internal static int AllDomainsCount;
    [FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_m;
    [FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_m;
    [FixedAddressValueType] internal static uint __exit_list_size;

    // The C runtime's DllMain state (uint.MaxValue: no DllMain running) and start-up state.
    internal static uint __native_dllmain_reason = uint.MaxValue;
    internal static uint __native_vcclrit_reason = uint.MaxValue;
    internal static __enative_startup_state __native_startup_state;

    /// <summary>Logs the link in with the user and password it stores (CStrings at 16 and 20): makes
    /// the store factory, held at 24, and keeps the account's note store, held at 28. The service
    /// rejects an unknown user or a wrong password with EDAMUserException. The parent window is
    /// the one the native half's dialogs take.</summary>
    internal static unsafe void EvernoteLinkConnect(EvernoteLink* i, int parentWindow)
    {
        string user = new string(LinkGetUser((DocumentLink*)i));
        string password = new string(LinkGetPassword((DocumentLink*)i));
        EvernoteSharp.StoreFactory factory = new EvernoteSharp.StoreFactory(new Uri("https://www.evernote.com/"), "CONSUMER_KEY", "CONSUMER_SECRET");
        StoreFactoryRootSet((StoreFactoryRoot*)((nint)i + 24), factory);
        NoteStoreRootSet((NoteStoreRoot*)((nint)i + 28), factory.CreateNoteStore(user, password));
    }

    // The link's native half, compiled into its own mixed-mode image: message maps, the dialogs'
    // and the standard library's members it compiled, and its global objects' destructor (DestroyGlobalObjects).
    const string NativeHalf = "EvernoteLink.dll";

    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MSGMAP* ListCtrlExGetThisMessageMap();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MSGMAP* FileNameEditGetThisMessageMap();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MSGMAP* BrowseDialogGetThisMessageMap();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MSGMAP* WebLoginDialogGetThisMessageMap();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FileNameEditOnEnter(FileNameEdit* self);
    /// <summary>The note selected in the dialog's tree, or null.</summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* BrowseDialogGetSelectedNote(BrowseDialog* self);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void DestroyGlobalObjects();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MapTreeDestruct(std._Tree* self);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PairBaseDestruct(std.SourcePairBase* self);
    /// <summary>std::wstring::compare(pos, n, ptr, count).</summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WStringCompare(std.wstring* self, uint pos, uint n, char* ptr, uint count);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MapPairDestruct(std.MapValuePairBase* self);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MapPairConstruct(std.MapValuePair* self, std.SourcePair* source);

    // The C++/CLI start-up: whether the image has per-process and native initializers, the
    // default domain's set-up and tear-down, and the language support's initialization.
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HasPerProcessInitializers();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool HasNativeInitializers();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void DefaultDomainInitialize();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void DefaultDomainUninitialize();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LanguageSupportInitializeCore(CrtImplementationDetails.LanguageSupport* self);
}
