// The link's own native types, which the managed half only points at. Each is as large as the
// offsets the code uses imply (a 32-bit layout: pointers and GC handles take 4 bytes).
using System.Runtime.InteropServices;

/// <summary>The link object as the host's document-link interface sees it: the members the host
/// calls (settings, caps, resource IDs, documents, reference count). Software name (CString) at 4,
/// reference count at 8, parent window at 12, user at 16, password at 20, the store factory
/// (StoreFactoryRoot) at 24, the note store (NoteStoreRoot) at 28 and the document list
/// (LinkDocumentInfoList, 28 bytes) at 32.</summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
internal struct DocumentLink { }

/// <summary>The same object at the same address as the link's Evernote side: logging in and
/// finding a note's resources.</summary>
[StructLayout(LayoutKind.Sequential, Size = 60)]
internal struct EvernoteLink { }

[StructLayout(LayoutKind.Sequential, Size = 176)]
internal struct CEvernoteLinkApp { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct ListCtrlEx { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct FileNameEdit { }

[StructLayout(LayoutKind.Sequential, Size = 732)]
internal struct BrowseDialog { }

[StructLayout(LayoutKind.Sequential, Size = 196)]
internal struct NewNoteDialog { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct WebLoginDialog { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MimeTypes { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct Filter { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct LinkEnumeratorBase { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct SimpleEnumerator { }

[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct EvernoteEnumerator { }

/// <summary>MFC's CList: head at 4, count at 12; a node links the next at 0 and holds its value at 8.</summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct CList
{
    [StructLayout(LayoutKind.Sequential, Size = 12)]
    internal struct CNode { }
}

// gcroot holders, each a GC handle in 4 bytes: of the note store (NoteStoreWrapper), the MIME type
// map (Dictionary<string, string>), the store factory, a string (the start-up's failure message),
// an MD5 provider, an XmlWriter and a notebook.
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NoteStoreRoot { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MimeTypeStore { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StoreFactoryRoot { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StringRoot { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Md5Root { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct XmlWriterRoot { }
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NotebookRoot { }

// Typed pointer lists over CPtrList (CTypedPtrList): of the host's LinkDocumentInfo, and one whose
// element type the managed half does not show (TypedPtrList).
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct LinkDocumentInfoList { }
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct TypedPtrList { }
