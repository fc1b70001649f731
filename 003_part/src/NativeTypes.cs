// The connector's own native types, which the managed half only points at. Each is as large as
// the offsets the code reads imply (a 32-bit layout).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 80)]
internal struct CConnector { }

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct CEvernoteWrapper { }

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct Document { }

[StructLayout(LayoutKind.Sequential, Size = 12)]
internal struct DocumentMap { }

[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct MenuItem { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct MenuItemList { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MimeTypes { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct MimeTypeStore { }

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NewNoteDialog { }

internal struct CPropPageDlg { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NoteStoreRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StoreFactoryRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct NotebookRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Md5Root { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct XmlWriterRoot { }
