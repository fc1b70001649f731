// Does the host's part for the Evernote link: sets up the link's native objects in memory of the
// sizes their offsets imply, runs each job that can run under 64-bit Mono and prints the results.
// The Evernote stand-in keeps its accounts and notes in the EVERNOTE_STORE folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Evernote.EDAM.Type;

unsafe partial class Program
{
    static void Main(string[] args)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("EVERNOTE_STORE")))
        {
            string sample = Path.Combine(Path.GetTempPath(), "evernote-link-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(sample);
            File.WriteAllText(Path.Combine(sample, "users.txt"), "alice\tsecret\n");
            Environment.SetEnvironmentVariable("EVERNOTE_STORE", sample);
        }
        Console.WriteLine("Store: " + Environment.GetEnvironmentVariable("EVERNOTE_STORE"));

        // The link: parent window at 12, user and password CStrings at 16 and 20, the store
        // factory's handle at 24 and the note store's at 28.
        EvernoteLink* link = (EvernoteLink*)Alloc(60);
        *(int*)((byte*)link + 24) = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
        Module1.NoteStoreRootInit((NoteStoreRoot*)((byte*)link + 28));

        // 1. Log in with the stored user and password.
        Console.WriteLine("LinkSetParentWindow(parent 0x1234) = " + Module1.LinkSetParentWindow((DocumentLink*)link, (HWND__*)0x1234) + ", parent window stored: 0x" + (*(int*)((byte*)link + 12)).ToString("X"));
        Console.WriteLine("EvernoteLinkLogin = 0x" + Module1.EvernoteLinkLogin(link, null, null, null).ToString("X") + " (the stored user and password are read through MFC's CString: " + Stops(() => Module1.EvernoteLinkConnect(link, 0)) + ")");
        Console.WriteLine("LinkSetUserPassword(user, password): " + Stops(() => Module1.LinkSetUserPassword((DocumentLink*)link, null, null)) + "; LinkSetSoftware(software): " + Stops(() => Module1.LinkSetSoftware((DocumentLink*)link, null)));

        // 2. Resource ids of the PDF annotation buttons from the host's base, and the link's caps.
        Module1.ResourceOffset = 2000;
        foreach (ZENNEZO.RESOURCETYPE_E type in new[] { ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTON, ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTON, ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTOFF })
        {
            uint id = 0;
            int hr = Module1.LinkGetResourceId((DocumentLink*)link, type, &id);
            Console.WriteLine("LinkGetResourceId(" + type + ") = " + hr + ", id " + id + "; LinkGetResourceId(" + type + ") = " + Module1.LinkGetResourceId((DocumentLink*)link, type));
        }
        ZENNEZO.CLinkCaps caps = new ZENNEZO.CLinkCaps();
        Console.WriteLine("LinkGetCaps = " + Module1.LinkGetCaps((DocumentLink*)link, &caps) + ", caps 0x" + caps.Flags.ToString("X"));

        // 3. Resources of a note and MIME types; the map is behind a GC handle made by MimeTypeMapRootInit/MimeTypeMapRootSet.
        Note note = new Note { Resources = new List<Resource> {
            new Resource { Guid = "res-1", Attributes = new ResourceAttributes { FileName = "Scan.pdf" } },
            new Resource { Guid = "res-2", Attributes = new ResourceAttributes() } } };
        foreach (string name in new[] { "SCAN.PDF", "res-2", "missing.txt" })
        {
            Resource found = Module1.findResourceByFilename(link, note, name);
            Console.WriteLine("findResourceByFilename(" + name + ") = " + (found == null ? "null" : found.Guid + ", getDispositionName = " + Module1.getDispositionName(link, found)));
        }
        MimeTypes* mimeTypes = (MimeTypes*)Alloc(4);
        Module1.MimeTypeMapRootSet(Module1.MimeTypeMapRootInit((MimeTypeStore*)mimeTypes), new Dictionary<string, string> { { ".pdf", "application/pdf" }, { ".tif", "image/tiff" } });
        foreach (string ext in new[] { ".pdf", ".xyz" })
        {
            Console.WriteLine("mime_by_extension(" + ext + ") = " + Module1.mime_by_extension(mimeTypes, ext));
        }

        // 4. File-name filters.
        foreach (string pattern in args.Length > 0 ? args : new[] { "*.pdf", "Scan??.tif", "a+b (1).[x]" })
        {
            Console.WriteLine("WildcardToRegex(" + pattern + ") = " + Module1.WildcardToRegex(pattern));
        }

        // 5. The calls the link leaves unimplemented, and the reference count.
        Console.WriteLine("LinkEnumeratePath = 0x" + Module1.LinkEnumeratePath((DocumentLink*)link, null, null).ToString("X8") + ", adw = 0x" + Module1.adw((DocumentLink*)link, null).ToString("X8")
            + ", aek = 0x" + Module1.aek((DocumentLink*)link, null).ToString("X8") + ", LinkGetPdfOptions = 0x" + Module1.LinkGetPdfOptions((DocumentLink*)link, null, null, null, 0).ToString("X8"));
        Module1.LinkAddRef((DocumentLink*)link);
        Console.WriteLine("LinkAddRef: reference count " + *(int*)((byte*)link + 8));

        // 6. The dialogs, controls and the app: each reaches MFC or the native half.
        Console.WriteLine("EvernoteLinkAppInitInstance: " + Stops(() => Module1.EvernoteLinkAppInitInstance((CEvernoteLinkApp*)Alloc(176))));
        Console.WriteLine("ListCtrlExOnGetDlgCode: " + Stops(() => Module1.ListCtrlExOnGetDlgCode((ListCtrlEx*)Alloc(36))));
        Console.WriteLine("FileNameEditGetMessageMap: " + Stops(() => Module1.FileNameEditGetMessageMap((FileNameEdit*)Alloc(36))));
        Console.WriteLine("BrowseDialogOnSelChanged: " + Stops(() => Module1.BrowseDialogOnSelChanged((BrowseDialog*)Alloc(732), null, (int*)Alloc(4))));
        Console.WriteLine("NewNoteDialogDoDataExchange: " + Stops(() => Module1.NewNoteDialogDoDataExchange((NewNoteDialog*)Alloc(196), null)));
        Console.WriteLine("WebLoginDialogGetMessageMap: " + Stops(() => Module1.WebLoginDialogGetMessageMap((WebLoginDialog*)Alloc(36))));
    }
}
