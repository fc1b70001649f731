// Header-like stand-in for the native types of outside libraries (MFC, ATL, the C++ standard
// library, Win32/COM, msclr) that the Evernote connector only points at. They are declared, not
// rebuilt: no fields, as nothing managed reads them by member.

// MFC
public struct CWnd { }
public struct CDialog { }
public struct CWebBrowser2 { }
public struct CRuntimeClass { }
public struct CCmdTarget { }
public struct COleControlSite { }
public struct CHtmlControlSite
{
    public struct XDocHostUIHandler { }
    public struct XDocHostShowUI { }
}

// Win32 and COM
public struct HWND__ { }
public struct _GUID { }
public struct tagPOINT { }
public struct tagRECT { }
public struct tagMSG { }
public struct tagCREATESTRUCTW { }
public struct tagVARIANT { }
public struct _RTL_CRITICAL_SECTION { }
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
    public struct CComBSTR { }
    public struct CComVariant { }
    public struct CComSafeArray { }
    public struct CComObjectRootMultiThread { }
    public struct CComAutoDeleteCriticalSection { }
    public struct CComSafeDeleteCriticalSection { }
    public struct CWindowImplRoot { }
    public struct CWndProcThunk { }
    public struct CPropertyPageImplBase { }
    public struct LockCounter { }
    public struct TitleChangeTracker { }
}

namespace std
{
    public struct _Nonscalar_ptr_iterator_tag { }
    public struct MenuItemVector { }
    public struct MenuItemAllocator { }
    public struct TreeContainer { }
    public struct TreeStorage { }
    public struct TreeNodeAllocator { }
    public struct TreeValue { }
    public struct TreeNodes
    {
        public struct _Node { }
    }
}

namespace msclr
{
    public struct Md5Holder { }
    public struct XmlWriterHolder { }
}
