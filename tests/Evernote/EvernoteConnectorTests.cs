/*
 * Exercises the Evernote connector's managed code against a note store in the folder
 * EVERNOTE_STORE names, with one subfolder per notebook GUID. SetUp builds a 12-byte wrapper in
 * zeroed unmanaged memory and initialises its store-factory root at offset 4 and its note-store
 * root at offset 8. It then runs the service set-up with offset 500 and stores a note store made
 * by the factory. TearDown releases both roots before freeing the memory that holds them, then
 * restores the variable and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Evernote.EDAM.Type;
using NUnit.Framework;

namespace Tests.Evernote
{
    [TestFixture]
    public unsafe class EvernoteConnectorTests
    {
        string store;
        /// <summary>
        /// Value EVERNOTE_STORE had before SetUp, restored in TearDown.
        /// </summary>
        string oldStore;
        /// <summary>
        /// The wrapper that SetUp configures for each test, with its two roots held inside its own
        /// block.
        /// </summary>
        CEvernoteWrapper* wrapper;
        readonly List<IntPtr> memory = new List<IntPtr>();

        [SetUp]
        public void SetUp()
        {
            oldStore = Environment.GetEnvironmentVariable("EVERNOTE_STORE");
            store = Path.Combine(Path.GetTempPath(), "evernote-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("EVERNOTE_STORE", store);
            wrapper = (CEvernoteWrapper*)Alloc(12);
            Module1.StoreFactoryRootInit((StoreFactoryRoot*)((byte*)wrapper + 4));
            Module1.NoteStoreRootInit((NoteStoreRoot*)((byte*)wrapper + 8));
            Module1.init_service_configuration(wrapper, 500);
            // The note store is created only after init_service_configuration, from the factory
            // that call leaves in the root at offset 4.
            Module1.NoteStoreRootSet((NoteStoreRoot*)((byte*)wrapper + 8), Module1.StoreFactoryRootGet((StoreFactoryRoot*)((byte*)wrapper + 4)).CreateNoteStore());
        }

        [TearDown]
        public void TearDown()
        {
            // Both roots live inside the wrapper's block, so they are released, in reverse order
            // of set-up, before that block is freed.
            Module1.NoteStoreRootFree((NoteStoreRoot*)((byte*)wrapper + 8));
            Module1.StoreFactoryRootFree((StoreFactoryRoot*)((byte*)wrapper + 4));
            memory.ForEach(Marshal.FreeHGlobal);
            memory.Clear();
            Environment.SetEnvironmentVariable("EVERNOTE_STORE", oldStore);
            Directory.Delete(store, true);
        }

        /// <summary>
        /// Zero-filled unmanaged block, kept for TearDown to free; unlike the Dropbox helper it has
        /// no minimum size.
        /// </summary>
        void* Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(size);
            memory.Add(block);
            for (int offset = 0; offset < size; offset++)
            {
                Marshal.WriteByte(block, offset, 0);
            }
            return (void*)block;
        }

        /// <summary>
        /// Makes a notebook with a new GUID and creates its folder in the store, so notes can be
        /// added to it.
        /// </summary>
        Notebook NewNotebook()
        {
            Notebook notebook = new Notebook { Guid = Guid.NewGuid().ToString() };
            Directory.CreateDirectory(Path.Combine(store, notebook.Guid));
            return notebook;
        }

        [Test]
        public void ServiceSetUpMovesMenuLabelIdsByTheOffset()
        {
            // Running the set-up again with 1200 gives S_OK and leaves a factory; 1200 plus
            // document id 34 gives label id 1234.
            Assert.That(Module1.init_service_configuration(wrapper, 1200), Is.EqualTo(0));
            Assert.That(Module1.StoreFactoryRootGet((StoreFactoryRoot*)((byte*)wrapper + 4)), Is.Not.Null);
            Assert.That(Module1.getMenuLabelIDForDocId(wrapper, 34), Is.EqualTo(1234u));
        }

        [Test]
        public void NotesOfANotebookComeInCreationOrderAndNewNotesGetAGuid()
        {
            Notebook notebook = NewNotebook();
            // A second notebook that has no notes gives an empty list.
            Assert.That(Module1.getListOfChildNotesForNotebook(wrapper, NewNotebook()), Is.Empty);
            // Each call creates a note with the given title in the notebook and returns it
            // carrying its own GUID and the notebook's GUID.
            Note first = Module1.GetEmptyNoteToAttachAttachmentsWidth(wrapper, notebook, "First");
            Module1.GetEmptyNoteToAttachAttachmentsWidth(wrapper, notebook, "Second");
            Module1.GetEmptyNoteToAttachAttachmentsWidth(wrapper, notebook, "Third");
            Assert.That(first.Guid, Is.Not.Empty);
            Assert.That(first.NotebookGuid, Is.EqualTo(notebook.Guid));
            List<Note> notes = Module1.getListOfChildNotesForNotebook(wrapper, notebook);
            // Notes are listed in the order they were created, and the first one listed has the
            // same GUID as the note returned first.
            Assert.That(notes.ConvertAll(n => n.Title), Is.EqualTo(new[] { "First", "Second", "Third" }));
            Assert.That(notes[0].Guid, Is.EqualTo(first.Guid));
        }

        [Test]
        public void ResourcesAreFoundByFileNameIgnoringCaseOrByGuid()
        {
            Resource named = new Resource { Guid = "g1", Attributes = new ResourceAttributes { FileName = "Scan.PNG" } };
            Resource unnamed = new Resource { Guid = "g2", Attributes = new ResourceAttributes { FileName = "" } };
            Resource twin = new Resource { Guid = "g3", Attributes = new ResourceAttributes { FileName = "scan.png" } };
            Note note = new Note { Resources = new List<Resource> { named, unnamed, twin } };
            // Names are matched ignoring case and the first match wins, so scan.png finds named
            // rather than its lower-case twin.
            Assert.That(Module1.findResourceByFilename(wrapper, note, "scan.png"), Is.SameAs(named));
            // A resource whose file name is empty is matched by its GUID, here also ignoring case;
            // a note without resources gives null.
            Assert.That(Module1.findResourceByFilename(wrapper, note, "G2"), Is.SameAs(unnamed));
            Assert.That(Module1.findResourceByFilename(wrapper, note, "other.png"), Is.Null);
            Assert.That(Module1.findResourceByFilename(wrapper, new Note(), "scan.png"), Is.Null);
            // The disposition name is the file name, or the GUID when the file name is empty.
            Assert.That(Module1.getDispositionName(wrapper, named), Is.EqualTo("Scan.PNG"));
            Assert.That(Module1.getDispositionName(wrapper, unnamed), Is.EqualTo("g2"));
        }

        [Test]
        public void MimeTypeComesFromTheMapOrFallsBackToOctetStream()
        {
            MimeTypes* mimeTypes = (MimeTypes*)Alloc(4);
            // The dictionary is reached through a GCHandle, whose value the test writes as a
            // 32-bit int at the start of MimeTypes; the handle is freed at the end.
            GCHandle map = GCHandle.Alloc(new Dictionary<string, string> { { ".pdf", "application/pdf" } });
            *(int*)mimeTypes = GCHandle.ToIntPtr(map).ToInt32();
            Assert.That(Module1.mime_by_extension(mimeTypes, ".pdf"), Is.EqualTo("application/pdf"));
            // An extension missing from the map falls back to application/octet-stream.
            Assert.That(Module1.mime_by_extension(mimeTypes, ".xyz"), Is.EqualTo("application/octet-stream"));
            map.Free();
        }

        [Test]
        public void ConnectorRefusesDocumentCommandsAndAggregation()
        {
            CConnector* connector = (CConnector*)Alloc(80);
            // Document commands and Save As data both give E_NOTIMPL.
            Assert.That(Module1.OnDocCommand(connector, 1, null), Is.EqualTo(unchecked((int)0x80004001)));
            Assert.That(Module1.OnGetSaveAsData(connector, null, null), Is.EqualTo(unchecked((int)0x80004001)));
            _GUID* riid = (_GUID*)Alloc(16);
            // ppv starts non-null so that the test can see it set to null. The call gives
            // CLASS_E_NOAGGREGATION, and a null ppv gives E_POINTER instead.
            void* ppv = connector;
            Assert.That(Module1.CreateInstanceWithoutAggregation(connector, riid, &ppv), Is.EqualTo(unchecked((int)0x80040110)));
            Assert.That(ppv == null);
            Assert.That(Module1.CreateInstanceWithoutAggregation(connector, riid, null), Is.EqualTo(unchecked((int)0x80004003)));
        }

        [Test]
        public void MenuCountsThirtyTwoByteItemsAndRefusesIndexesOutsideIt()
        {
            MenuItemList* menu = (MenuItemList*)Alloc(16);
            byte* items = (byte*)Alloc(2 * 32);
            *(byte**)menu = items;
            *(byte**)((byte*)menu + 4) = items + 2 * 32;
            *(byte**)((byte*)menu + 8) = items + 2 * 32;
            // The begin pointer sits at offset 0, the end at 4, and a third pointer, set to the
            // end, at 8; the count is 64 bytes / 32 = 2.
            Assert.That(Module1.menu_command_count(menu), Is.EqualTo(2));
            int id = 7;
            // Index 2 is one past the end and -1 is below the start; both give false and leave id
            // at 7.
            Assert.That(Module1.menu_command_get(menu, 2, &id, null, null, null, null, null, null, null), Is.False);
            Assert.That(Module1.menu_command_get(menu, -1, &id, null, null, null, null, null, null, null), Is.False);
            Assert.That(id, Is.EqualTo(7));
        }

        [Test]
        public void CompareCharsComparesExactlyCountCharacters()
        {
            // Both strings hold a null at index 2, so the results show whether the comparison
            // stops there.
            fixed (char* a = "ab\0x", b = "ab\0y")
            {
                // The first three characters match, so a count of 3 gives 0. A count of 4 reaches
                // x against y and gives -1, or 1 with the arguments reversed. A count of 0
                // compares nothing and gives 0.
                Assert.That(Module1.CompareChars(a, b, 3), Is.EqualTo(0));
                Assert.That(Module1.CompareChars(a, b, 4), Is.EqualTo(-1));
                Assert.That(Module1.CompareChars(b, a, 4), Is.EqualTo(1));
                Assert.That(Module1.CompareChars(a, b, 0), Is.EqualTo(0));
            }
        }
    }
}
