// Does the host's part for the Evernote connector: sets up the connector's native objects in
// memory of the sizes their offsets imply, runs each job that can run under 64-bit Mono and
// prints the results. The Evernote stand-in keeps its notes in the EVERNOTE_STORE folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Evernote.EDAM.Type;

unsafe class Program
{
    static void Main()
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("EVERNOTE_STORE")))
        {
            Environment.SetEnvironmentVariable("EVERNOTE_STORE", Path.Combine(Path.GetTempPath(), "evernote-example-" + Guid.NewGuid().ToString("N")));
        }
        string store = Environment.GetEnvironmentVariable("EVERNOTE_STORE");
        Notebook scans = new Notebook { Guid = Guid.NewGuid().ToString() };
        Notebook empty = new Notebook { Guid = Guid.NewGuid().ToString() };
        Directory.CreateDirectory(Path.Combine(store, scans.Guid));
        Directory.CreateDirectory(Path.Combine(store, empty.Guid));
        Console.WriteLine("Store: " + store);

        // 1. Service set-up: the wrapper holds the factory handle at 4 and the note store at 8.
        CEvernoteWrapper* wrapper = (CEvernoteWrapper*)Alloc(12);
        Module1.StoreFactoryRootInit((StoreFactoryRoot*)((byte*)wrapper + 4));
        Module1.NoteStoreRootInit((NoteStoreRoot*)((byte*)wrapper + 8));
        Console.WriteLine("init_service_configuration(1000) = " + Module1.init_service_configuration(wrapper, 1000));
        Console.WriteLine("getMenuLabelIDForDocId(7) = " + Module1.getMenuLabelIDForDocId(wrapper, 7));
        Module1.NoteStoreRootSet((NoteStoreRoot*)((byte*)wrapper + 8), Module1.StoreFactoryRootGet((StoreFactoryRoot*)((byte*)wrapper + 4)).CreateNoteStore());

        // 2. Notes of a notebook and new notes for attachments.
        foreach (string title in new[] { "Invoice March", "Contract" })
        {
            Note created = Module1.GetEmptyNoteToAttachAttachmentsWidth(wrapper, scans, title);
            Console.WriteLine("GetEmptyNoteToAttachAttachmentsWidth(" + title + ") = " + created.Guid);
        }
        foreach (Notebook notebook in new[] { scans, empty })
        {
            List<Note> notes = Module1.getListOfChildNotesForNotebook(wrapper, notebook);
            Console.WriteLine("getListOfChildNotesForNotebook(" + notebook.Guid + ") = " + notes.Count + " [" + string.Join(", ", notes.ConvertAll(n => n.Title)) + "]");
        }

        // 3. Resources of a note.
        Note note = new Note { Resources = new List<Resource> {
            new Resource { Guid = "res-1", Attributes = new ResourceAttributes { FileName = "Report.pdf" } },
            new Resource { Guid = "res-2", Attributes = new ResourceAttributes() } } };
        foreach (string name in new[] { "REPORT.PDF", "res-2", "missing.txt" })
        {
            Resource found = Module1.findResourceByFilename(wrapper, note, name);
            Console.WriteLine("findResourceByFilename(" + name + ") = " + (found == null ? "null" : found.Guid + ", getDispositionName = " + Module1.getDispositionName(wrapper, found)));
        }

        // 4. MIME types: the store keeps its map behind a GC handle, as the native half does.
        MimeTypes* mimeTypes = (MimeTypes*)Alloc(4);
        *(int*)mimeTypes = GCHandle.ToIntPtr(GCHandle.Alloc(new Dictionary<string, string> { { ".pdf", "application/pdf" }, { ".png", "image/png" } })).ToInt32();
        foreach (string ext in new[] { ".pdf", ".xyz" })
        {
            Console.WriteLine("mime_by_extension(" + ext + ") = " + Module1.mime_by_extension(mimeTypes, ext));
        }

        // 5. Connector calls; the menu list keeps begin at 0, end at 4 and capacity at 8.
        CConnector* connector = (CConnector*)Alloc(80);
        Console.WriteLine("OnDocCommand = 0x" + Module1.OnDocCommand(connector, 1, null).ToString("X8"));
        Console.WriteLine("OnGetSaveAsData = 0x" + Module1.OnGetSaveAsData(connector, null, null).ToString("X8"));
        _GUID* riid = (_GUID*)Alloc(16);
        void* ppv = connector;
        Console.WriteLine("CreateInstanceWithoutAggregation(outer) = 0x" + Module1.CreateInstanceWithoutAggregation(connector, riid, &ppv).ToString("X8") + ", *ppv null: " + (ppv == null));
        Console.WriteLine("CreateInstanceWithoutAggregation(outer, ppv null) = 0x" + Module1.CreateInstanceWithoutAggregation(connector, riid, null).ToString("X8"));
        MenuItemList* menu = (MenuItemList*)Alloc(16);
        byte* items = (byte*)Alloc(3 * 32);
        *(byte**)menu = items;
        *(byte**)((byte*)menu + 4) = items + 3 * 32;
        *(byte**)((byte*)menu + 8) = items + 3 * 32;
        Console.WriteLine("menu_command_count = " + Module1.menu_command_count(menu));
        int id;
        Console.WriteLine("menu_command_get(3) = " + Module1.menu_command_get(menu, 3, &id, null, null, null, null, null, null, null));
        Console.WriteLine("get_DocumentTitle, get_DocumentPath, get_DocumentOpenMode, set_DocumentOpenFromSendTo and menu_command_get in range: "
            + "not run, the document map and the menu vector keep native pointers 4 bytes apart and the strings come back as 32-bit BSTRs.");
    }

    static void* Alloc(int size)
    {
        IntPtr memory = Marshal.AllocHGlobal(size);
        for (int offset = 0; offset < size; offset++)
        {
            Marshal.WriteByte(memory, offset, 0);
        }
        return (void*)memory;
    }
}
