// Header-like stand-in for the native types of outside libraries (MFC, ATL, the C++ standard
// library, Win32/COM, msclr) that the Evernote link only points at, and for the C++/CLI start-up
// types (namespace CrtImplementationDetails, PostDllMain, PostRawDllMain). The native ones are
// declared, not rebuilt: no fields, as nothing managed reads them by member.
using System;

// MFC
public struct CObject { }
public struct CCmdTarget { }
public struct CWnd { }
public struct CWinApp { }
public struct CDialog { }
public struct CListCtrl { }
public struct CTreeCtrl { }
public struct CComboBox { }
public struct CEdit { }
public struct CImageList { }
public struct CPtrList { }
public struct CStringList
{
    public struct CNode { }
}
public struct CPlex { }
public struct CArchive { }
public struct CFile { }
public struct CDataExchange { }
public struct CDumpContext { }
public struct CBitmap { }
public struct CGdiObject { }
public struct CFont { }
public struct CDC { }
public struct CWindowDC { }
public struct CPoint { }
public struct CRuntimeClass { }
public struct CDllIsolationWrapperBase { }
public struct COccManager { }
public struct COleControlContainer { }
public struct COleControlSite { }
public struct CWebBrowser2 { }
public struct CHtmlControlSite
{
    public struct XDocHostUIHandler { }
    public struct XDocHostShowUI { }
}
public struct AFX_MSGMAP { }
public struct AFX_EVENTSINKMAP { }
public struct AFX_INTERFACEMAP { }
public struct AFX_MODULE_STATE { }
public struct AFX_MAINTAIN_STATE2 { }
public struct __POSITION { }

// Win32, COM and the C++ runtime
public struct HWND__ { }
public struct HINSTANCE__ { }
public struct HDC__ { }
public struct HBITMAP__ { }
public struct _IMAGELIST { }
public struct _TREEITEM { }
public struct _GUID { }
public struct _RTL_CRITICAL_SECTION { }
public struct _EXCEPTION_POINTERS { }
public struct _s__ThrowInfo { }
public struct tagMSG { }
public struct tagNMHDR { }
public struct tagPOINT { }
public struct tagRECT { }
public struct tagSIZE { }
public struct tagVARIANT { }
public struct tagCREATESTRUCTW { }
public struct IUnknown { }
public struct IDispatch { }
public struct IDataObject { }
public struct IDropTarget { }
public struct IOleCommandTarget { }
public struct IOleInPlaceActiveObject { }
public struct IOleInPlaceFrame { }
public struct IOleInPlaceUIWindow { }

namespace ATL
{
    public struct CComVariant { }
    public struct IAtlStringMgr { }
    public struct CPathT { }
    public struct CStringT { }
    public struct CSimpleStringT { }
}

// The C++ standard library: one map keyed by wstring (less<wstring>), its tree and nodes. Its value
// is a pair with a const wstring key (MapValuePair), built from another pair (SourcePair); each pair
// is destroyed through its _Pair_base (the ...PairBase types). TreeStorage frees the tree's head node.
namespace std
{
    public struct _Container_base0 { }
    public struct exception { }
    public struct less { }
    public struct wstring { }
    public struct map { }
    public struct SourcePair { }
    public struct SourcePairBase { }
    public struct _Tree { }
    public struct MapValuePair { }
    public struct MapValueAllocator { }
    public struct TreeStorage { }
    public struct _Tree_nod
    {
        public struct _Node { }
    }
    public struct TreeNodeAllocator { }
    public struct MapValuePairBase { }
}

namespace msclr
{
    public struct Md5Holder { }
    public struct XmlWriterHolder { }
}

// The C++/CLI start-up (the CRT's managed module initialisation).
public struct PostDllMain { }
public struct PostRawDllMain { }

namespace CrtImplementationDetails
{
    public struct LanguageSupport { }

    public class ThisModule { }

    public static class Progress
    {
        public enum State { Unavailable, Started, Completed }
    }

    public class ModuleLoadException : Exception
    {
        public ModuleLoadException(string message) : base(message) { }
        public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException { get; }
    }

    /// <summary>Runs the registered handlers when the application domain unloads or the process exits.</summary>
    public sealed class ModuleUninitializer
    {
        public static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        public void AddHandler(EventHandler handler)
        {
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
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
