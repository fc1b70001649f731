// Header-like stand-in for the outside native libraries the Dropbox connector's managed half points at:
// MFC, ATL, the C++ standard library, Win32/COM and the C++/CLI start-up types. The native half
// creates these objects; the managed half only passes them by pointer, so each is an empty struct.
using System;

public struct HWND__ { }
public struct HINSTANCE__ { }
public struct HKEY__ { }
public struct HICON__ { }
public struct HRSRC__ { }
public struct HMENU__ { }
public struct HDC__ { }
public struct HBITMAP__ { }
public struct _IMAGELIST { }
public struct _GUID { }
public struct tagRECT { }
public struct tagPOINT { }
public struct tagSIZE { }
public struct tagMSG { }
public struct tagNMHDR { }
public struct tagCREATESTRUCTW { }
public struct tagVARIANT { }
public struct tagSAFEARRAY { }
public struct tagSAFEARRAYBOUND { }
public struct _RTL_CRITICAL_SECTION { }
public struct _SECURITY_ATTRIBUTES { }
public struct _EXCEPTION_POINTERS { }
public struct _s__ThrowInfo { }
public struct __POSITION { }
public struct DLGTEMPLATE { }
public struct DLGITEMTEMPLATE { }
public struct IUnknown { }
public struct IDispatch { }
public struct IStream { }
public struct ITypeLib { }
public struct IRegistrar { }
public struct IDropTarget { }
public struct IDataObject { }
public struct IOleCommandTarget { }
public struct IOleInPlaceActiveObject { }
public struct IOleInPlaceFrame { }
public struct IOleInPlaceUIWindow { }

public struct CWnd { }
public struct CDialog { }
public struct CListCtrl { }
public struct CComboBox { }
public struct CEdit { }
public struct CImageList { }
public struct CStringList { }
public struct CArchive { }
public struct CDataExchange { }
public struct CRuntimeClass { }
public struct CCmdTarget { }
public struct CGdiObject { }
public struct CFont { }
public struct CDC { }
public struct CWindowDC { }
public struct CFile { }
public struct CException { }
public struct CPlex { }
public struct CRect { }
public struct CPoint { }
public struct CDllIsolationWrapperBase { }
public struct CWebBrowser2 { }
public struct COleControlSite { }
public struct COleControlContainer { }
public struct COccManager { }
public struct CHtmlControlSite
{
	public struct XDocHostUIHandler { }
	public struct XDocHostShowUI { }
}
public struct AFX_MSGMAP { }
public struct AFX_MODULE_STATE { }
public struct AFX_MAINTAIN_STATE2 { }
public struct AFX_INTERFACEMAP { }
public struct AFX_EVENTSINKMAP { }
public struct PostDllMain { }
public struct PostRawDllMain { }

namespace ATL
{
	public struct CStringT { } // MFC's CString: CStringT<wchar_t, StrTraitMFC_DLL<wchar_t>>
	public struct CSimpleString { } // ATL's CSimpleStringT<wchar_t, false>, which CWindow fills
	public struct CPath { } // CPathT<CString>
	public struct CWindowImplRoot { }
	public struct CSimpleStringT { } // CString's base: CSimpleStringT<wchar_t, true>
	public struct CComObjectRootEx { }
	public struct CDialogImplBaseT { }
	public struct CComSafeArray { }
	public struct CA2WEX { }
	public struct CWindowImpl { }
	public struct CComObject { }
	public struct CComBSTR { }
	public struct CComVariant { }
	public struct CComAutoDeleteCriticalSection { }
	public struct CComSafeDeleteCriticalSection { }
	public struct CRegKey { }
	public struct CStringData { }
	public struct CWindow { }
	public struct CWndProcThunk { }
	public struct IAtlStringMgr { }
	public struct _ATL_CATMAP_ENTRY { }
	public struct _ATL_COM_MODULE70 { }
	public struct _ATL_INTMAP_ENTRY { }
	public struct _ATL_REGMAP_ENTRY { }
	public struct _ATL_WIN_MODULE70 { }
	public struct _AtlCreateWndData { }
}

namespace std
{
	public struct _Container_base0 { }
	public struct _Nonscalar_ptr_iterator_tag { }
	public struct exception { }
	public struct wstring { }
	// The connector's document map, keyed by std::wstring: its _Tree, value pair, _Tree_nod (which
	// declares the node), _Tree_val and node allocator.
	public struct DocumentMapTree { }
	public struct DocumentMapPair { }
	public struct DocumentMapTreeNodes
	{
		public struct _Node { }
	}
	public struct DocumentMapTreeStorage { }
	public struct DocumentMapNodeAllocator { }
	// std::vector<MenuItem> and its allocator, and std::less<std::wstring>.
	public struct MenuItemVector { }
	public struct MenuItemAllocator { }
	public struct WStringLess { }
	// A second std::map, whose value pair takes 56 bytes (two std::wstrings): the map, the pair its
	// values are built from and that pair's _Pair_base, its _Tree, value pair, value allocator,
	// _Tree_val, _Tree_nod, node allocator and the value pair's _Pair_base.
	public struct StringMap { }
	public struct StringPair { }
	public struct StringPairBase { }
	public struct StringMapTree { }
	public struct StringMapPair { }
	public struct StringMapPairAllocator { }
	public struct StringMapTreeStorage { }
	public struct StringMapTreeNodes
	{
		public struct _Node { }
	}
	public struct StringMapNodeAllocator { }
	public struct StringMapPairBase { }
}

namespace CrtImplementationDetails
{
	// The C++/CLI start-up object: a gcroot of the message of the step that is running.
	public struct LanguageSupport { }

	public struct Progress
	{
		public enum State
		{
			Uninitialized
		}
	}

	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
		}
	}

	// Runs the module's uninitializers when the application domain unloads.
	public class ModuleUninitializer
	{
		public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		public void AddHandler(EventHandler handler)
		{
			AppDomain.CurrentDomain.DomainUnload += handler;
		}
	}
}

// The C runtime's start-up state of native code.
public enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}
