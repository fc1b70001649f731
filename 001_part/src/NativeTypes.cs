// The Dropbox connector's own native types, which the managed half only points at. Each is as
// large as the offsets the code reads imply (a 32-bit layout: pointers, CStrings and GC handles
// take 4 bytes).
using System.Runtime.InteropServices;

// Name CString at 8, terminated flag at 16, menu items at 20, document map at 72.
[StructLayout(LayoutKind.Sequential, Size = 84)]
internal struct CConnector { }

// Client gcroot (ClientRoot) at 4, application key and secret CStrings at 8 and 12.
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct CDropbox { }

// Open mode at 0, local file CString at 4, title CString at 12, temporary file at 16, modified at 28.
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct Document { }

// std::map<std::wstring, Document*>: allocator, head node at 4, size at 8.
[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct DocumentMap { }

// Id at 0, text and tooltip CStrings at 4 and 8, toolbar flag at 12, callback type at 16,
// icons at 20 and 24, enabled-without-document at 28.
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct MenuItem { }

// std::vector<MenuItem>: begin at 0, end at 4, capacity end at 8, allocator at 12.
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct MenuItemList { }

// CListCtrl and CEdit subclasses: the window handle at 32.
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct ListCtrlEx { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct FileNameEdit { }

internal struct WebLoginDialog { }

// An ATL dialog: the window procedure thunk at 8, its procedure at 20.
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct CPropPageDlg { }

// A file filter, serialized as 8 raw bytes.
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct Filter { }

// A language CString at 0.
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LangOffsetStruct { }

internal struct LangInfo { }

// A registry path CString at 0.
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct GeneralReg { }

// gcroot holders, each a GCHandle: of a DropNetClient (ClientRoot), a MetaData (MetaDataRoot) and
// a String (StringRoot).
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct ClientRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MetaDataRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StringRoot { }

namespace CrtImplementationDetails
{
	// The C++/CLI compiler's marker type of this module: its Module resolves method tokens.
	internal class ThisModule { }
}
