// The members the rest of Module1 calls: the connector's own managed ones and the C++/CLI
// start-up state, written from their callers, and native code of ATL, MFC, the C++ standard
// library and the plug-in's native half, which is declared and cannot run here.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
	/// <summary>The resource ID offset the host gives the connector (DropboxGetResourceId adds it).</summary>
	internal static uint ResourceOffset;

	/// <summary>The window message a ListCtrlEx sends its parent with the chosen item's index.</summary>
	internal static uint ListCtrlExItemChosenMessage;

	// The C++/CLI start-up state: what the default domain has initialized and whether it was
	// entered, whether native code was initialized from the class constructor, how many domains are
	// initialized, and the per-process exit list (begin, end and room).
	[FixedAddressValueType]
	internal static bool DefaultDomainInitializedPerProcess;
	[FixedAddressValueType]
	internal static bool DefaultDomainEntered;
	[FixedAddressValueType]
	internal static bool DefaultDomainInitializedNative;
	[FixedAddressValueType]
	internal static bool InitializedNativeFromCCTOR;
	[FixedAddressValueType]
	internal static int InitializedDomainCount;
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_m;
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_m;
	[FixedAddressValueType]
	internal static uint __exit_list_size;

	// The C runtime's DllMain state (uint.MaxValue: no DllMain running) and start-up state.
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;
	internal static __enative_startup_state __native_startup_state;

	/// <summary>The document the connector's map holds for docId, or null. The map is a
	/// std::map&lt;std::wstring, shared_ptr&lt;Document&gt;&gt;: a node's value holds the key and then the
	/// Document* at 28.</summary>
	internal static unsafe Document* FindDocument(DocumentMap* map, char* docId)
	{
		uint length = 0u;
		while (docId[length] != '\0')
		{
			length++;
		}
		std.DocumentMapTreeNodes._Node* node = *DocumentTreeRootPointer((std.DocumentMapTree*)map);
		while (*DocumentNodeIsNil(node) == 0)
		{
			std.wstring* key = (std.wstring*)DocumentNodeValue(node);
			int order = WStringCompare(key, 0u, *(uint*)((nint)key + 16), docId, length);
			if (order == 0)
			{
				return *(Document**)((nint)key + 28);
			}
			node = order < 0 ? *DocumentNodeRight(node) : *DocumentNodeLeft(node);
		}
		return null;
	}

	/// <summary>std::wstring::compare(pos, n, ptr, count): the string's characters at 0 (or through a
	/// pointer there once the capacity at 20 reaches 8), its length at 16.</summary>
	internal static unsafe int WStringCompare(std.wstring* self, uint pos, uint n, char* ptr, uint count)
	{
		uint size = *(uint*)((nint)self + 16);
		if (size < pos)
		{
			fixed (byte* message = System.Text.Encoding.ASCII.GetBytes("invalid string position\0"))
			{
				ThrowOutOfRange((sbyte*)message);
			}
		}
		if (size - pos < n)
		{
			n = size - pos;
		}
		char* text = 8u <= *(uint*)((nint)self + 20) ? *(char**)self : (char*)self;
		int order = CharTraitsCompare(text + pos, ptr, n < count ? n : count);
		return order != 0 ? order : n < count ? -1 : n == count ? 0 : 1;
	}

	/// <summary>The menu item at index; each takes 32 bytes from the vector's begin.</summary>
	internal static unsafe MenuItem* MenuItemAt(std.MenuItemVector* self, uint index)
	{
		return (MenuItem*)(*(byte**)self + index * 32u);
	}

	/// <summary>Copy-constructs a menu item at destination.</summary>
	internal static unsafe MenuItem* ConstructMenuItem(MenuItem* destination, MenuItem* source)
	{
		*(int*)destination = *(int*)source;
		CStringConstruct((ATL.CStringT*)((nint)destination + 4), (ATL.CStringT*)((nint)source + 4));
		CStringConstruct((ATL.CStringT*)((nint)destination + 8), (ATL.CStringT*)((nint)source + 8));
		*(short*)((nint)destination + 12) = *(short*)((nint)source + 12);
		*(int*)((nint)destination + 16) = *(int*)((nint)source + 16);
		*(int*)((nint)destination + 20) = *(int*)((nint)source + 20);
		*(int*)((nint)destination + 24) = *(int*)((nint)source + 24);
		*(short*)((nint)destination + 28) = *(short*)((nint)source + 28);
		return destination;
	}

	// ATL's CSimpleStringT members the managed code calls.
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringEmpty(ATL.CSimpleString* self);
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringReleaseBufferSetLength(ATL.CSimpleString* self, int length);
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringFork(ATL.CSimpleString* self, int length);
	[DllImport("mfc100u.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SimpleStringReallocate(ATL.CSimpleString* self, int length);

	// The plug-in's native half, compiled into its own mixed-mode image.
	const string NativeHalf = "DropboxConnector.dll";

	/// <summary>The native half's ATL module object.</summary>
	internal static unsafe void* AtlModule => GetAtlModule();

	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* GetAtlModule();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ModuleUpdateRegistryFromResource(void* module, int resourceId, int bRegister, int entries);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void ExitHandler();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileNameEditOnReturn(FileNameEdit* self);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MSGMAP* FileNameEditGetThisMessageMap();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MSGMAP* ListCtrlExGetThisMessageMap();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe AFX_MSGMAP* WebLoginDialogGetThisMessageMap();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void SetPageFlags(ATL.CDialogImplBaseT* self, int flags);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MenuItemVectorReserve(std.MenuItemVector* self, uint count);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe MenuItem* MenuItemUninitializedMove(MenuItem* first, MenuItem* last, MenuItem* destination, std.MenuItemAllocator* allocator, int unused, std._Nonscalar_ptr_iterator_tag tag);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MenuItemDestroyRange(MenuItem* first, MenuItem* last, std.MenuItemAllocator* allocator);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void DocumentTreeDestruct(std.DocumentMapTree* self);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CreateComObjectInstance(void* pv, _GUID* riid, void** ppv);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MapTreeDestruct(std.StringMapTree* self);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void PairBaseDestruct(std.StringPairBase* self);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void MapPairBaseDestruct(std.StringMapPairBase* self);
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe std.StringMapPair* MapPairConstruct(std.StringMapPair* self, std.StringPair* source);

	// The C++/CLI start-up: whether the image has per-process and native initializers, the
	// default domain's set-up and tear-down, and the language support's initialization.
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool DefaultDomainHasPerProcess();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool DefaultDomainHasNative();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void DefaultDomainInitialize();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void DefaultDomainUninitialize();
	[DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void LanguageSupportInitializeCore(CrtImplementationDetails.LanguageSupport* self);
}
