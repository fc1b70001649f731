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
        Module1.acs((NoteStoreRoot*)((byte*)link + 28));

        // 1. Log in with the stored user and password.
        Console.WriteLine("adk(parent 0x1234) = " + Module1.adk((DocumentLink*)link, (HWND__*)0x1234) + ", parent window stored: 0x" + (*(int*)((byte*)link + 12)).ToString("X"));
        Console.WriteLine("acf = 0x" + Module1.acf(link, null, null, null).ToString("X") + " (the stored user and password are read through MFC's CString: " + Stops(() => Module1.EvernoteLinkConnect(link, 0)) + ")");
        Console.WriteLine("adh(user, password): " + Stops(() => Module1.adh((DocumentLink*)link, null, null)) + "; adl(software): " + Stops(() => Module1.adl((DocumentLink*)link, null)));

        // 2. Resource ids of the PDF annotation buttons from the host's base, and the link's caps.
        Module1.ResourceOffset = 2000;
        foreach (ZENNEZO.RESOURCETYPE_E type in new[] { ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFHIGHLIGHTON, ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFSTRIKEOUTON, ZENNEZO.RESOURCETYPE_E.RESOURCE_PDFFOCUSRECTOFF })
        {
            uint id = 0;
            int hr = Module1.adg((DocumentLink*)link, type, &id);
            Console.WriteLine("adg(" + type + ") = " + hr + ", id " + id + "; adg(" + type + ") = " + Module1.adg((DocumentLink*)link, type));
        }
        ZENNEZO.CLinkCaps caps = new ZENNEZO.CLinkCaps();
        Console.WriteLine("adx = " + Module1.adx((DocumentLink*)link, &caps) + ", caps 0x" + caps.Flags.ToString("X"));

        // 3. Resources of a note and MIME types; the map is behind a GC handle made by acw/acy.
        Note note = new Note { Resources = new List<Resource> {
            new Resource { Guid = "res-1", Attributes = new ResourceAttributes { FileName = "Scan.pdf" } },
            new Resource { Guid = "res-2", Attributes = new ResourceAttributes() } } };
        foreach (string name in new[] { "SCAN.PDF", "res-2", "missing.txt" })
        {
            Resource found = Module1.acq(link, note, name);
            Console.WriteLine("acq(" + name + ") = " + (found == null ? "null" : found.Guid + ", acp = " + Module1.acp(link, found)));
        }
        MimeTypes* mimeTypes = (MimeTypes*)Alloc(4);
        Module1.acy(Module1.acw((MimeTypeStore*)mimeTypes), new Dictionary<string, string> { { ".pdf", "application/pdf" }, { ".tif", "image/tiff" } });
        foreach (string ext in new[] { ".pdf", ".xyz" })
        {
            Console.WriteLine("abr(" + ext + ") = " + Module1.abr(mimeTypes, ext));
        }

        // 4. File-name filters.
        foreach (string pattern in args.Length > 0 ? args : new[] { "*.pdf", "Scan??.tif", "a+b (1).[x]" })
        {
            Console.WriteLine("xr(" + pattern + ") = " + Module1.xr(pattern));
        }

        // 5. The calls the link leaves unimplemented, and the reference count.
        Console.WriteLine("ado = 0x" + Module1.ado((DocumentLink*)link, null, null).ToString("X8") + ", adw = 0x" + Module1.adw((DocumentLink*)link, null).ToString("X8")
            + ", aek = 0x" + Module1.aek((DocumentLink*)link, null).ToString("X8") + ", aep = 0x" + Module1.aep((DocumentLink*)link, null, null, null, 0).ToString("X8"));
        Module1.aeb((DocumentLink*)link);
        Console.WriteLine("aeb: reference count " + *(int*)((byte*)link + 8));

        // 6. The dialogs, controls and the app: each reaches MFC or the native half.
        Console.WriteLine("CEvernoteLinkApp afx (InitInstance): " + Stops(() => Module1.afx((CEvernoteLinkApp*)Alloc(176))));
        Console.WriteLine("ListCtrlEx xh: " + Stops(() => Module1.xh((ListCtrlEx*)Alloc(36))));
        Console.WriteLine("FileNameEdit xt: " + Stops(() => Module1.xt((FileNameEdit*)Alloc(36))));
        Console.WriteLine("BrowseDialog yh: " + Stops(() => Module1.yh((BrowseDialog*)Alloc(732), null, (int*)Alloc(4))));
        Console.WriteLine("NewNoteDialog agl: " + Stops(() => Module1.agl((NewNoteDialog*)Alloc(196), null)));
        Console.WriteLine("WebLoginDialog ajg: " + Stops(() => Module1.ajg((WebLoginDialog*)Alloc(36))));
    }
}
