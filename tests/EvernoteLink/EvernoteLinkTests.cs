/*
 * Exercises the Evernote link's managed code on a link object built in 64 zeroed bytes of
 * unmanaged memory. SetUp writes a GCHandle to null as a 32-bit value at offset 24 and initialises
 * the note-store root at offset 28. The tests then read and write fields at fixed offsets, such as
 * the parent window at 12 and the reference count at 8, so those offsets must match the link's
 * layout. TearDown frees the block after each test.
 */
extern alias EvernoteLink;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Evernote.EDAM.Type;
using NUnit.Framework;

namespace Tests.EvernoteLink
{
    using NoteStoreRoot = EvernoteLink::NoteStoreRoot;
    using MimeTypeStore = EvernoteLink::MimeTypeStore;
    using DocumentLink = EvernoteLink::DocumentLink;
    using HWND__ = EvernoteLink::HWND__;
    using Link = EvernoteLink::EvernoteLink;
    using MimeTypes = EvernoteLink::MimeTypes;
    using Module1 = EvernoteLink::Module1;
    using ResourceType = ZENNEZO.RESOURCETYPE_E;

    [TestFixture]
    public unsafe class EvernoteLinkTests
    {
        IntPtr memory;
        /// <summary>
        /// Points at the start of memory, and is also passed to the link calls as a DocumentLink.
        /// </summary>
        Link* link;

        [SetUp]
        public void SetUp()
        {
            memory = Marshal.AllocHGlobal(64);
            for (int offset = 0; offset < 64; offset++)
            {
                Marshal.WriteByte(memory, offset, 0);
            }
            link = (Link*)memory;
            *(int*)((byte*)link + 24) = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt32();
            Module1.NoteStoreRootInit((NoteStoreRoot*)((byte*)link + 28));
        }

        [TearDown]
        public void TearDown()
        {
            Marshal.FreeHGlobal(memory);
        }

        [Test]
        public void LogInThatCannotReadItsCredentialsGivesEFail()
        {
            // Here the stored CStrings are read through MFC, which is not loaded: any failure but a
            // rejected user is E_FAIL, and no note store is kept.
            Assert.That(Module1.EvernoteLinkLogin(link, null, null, null), Is.EqualTo(unchecked((int)0x80004005)));
            Assert.That(Module1.NoteStoreRootTarget((NoteStoreRoot*)((byte*)link + 28)), Is.Null);
        }

        [Test]
        public void ResourceIdsAddTheHostBaseOnlyForTheLinksOwnButtons()
        {
            // With a base of 3000, STRIKEOUTOFF and FOCUSRECTON come out as 3000 plus 109 and 110,
            // while HIGHLIGHTOFF and SQUIGGLYON keep their plain ids, 5 and 4.
            Module1.ResourceOffset = 3000;
            uint id = 0;
            Assert.That(Module1.LinkGetResourceId((DocumentLink*)link, ResourceType.RESOURCE_PDFHIGHLIGHTOFF, &id), Is.EqualTo(0));
            Assert.That(id, Is.EqualTo(5u));
            Assert.That(Module1.LinkGetResourceId((DocumentLink*)link, ResourceType.RESOURCE_PDFSTRIKEOUTOFF, &id), Is.EqualTo(0));
            Assert.That(id, Is.EqualTo(3109u));
            // This overload returns the id directly instead of writing it through a pointer.
            Assert.That(Module1.LinkGetResourceId((DocumentLink*)link, ResourceType.RESOURCE_PDFFOCUSRECTON), Is.EqualTo(3110u));
            Assert.That(Module1.LinkGetResourceId((DocumentLink*)link, ResourceType.RESOURCE_PDFSQUIGGLYON), Is.EqualTo(4u));
        }

        [Test]
        public void CapabilitiesAreAddedToWhatTheHostAlreadySet()
        {
            ZENNEZO.CLinkCaps caps = new ZENNEZO.CLinkCaps { Flags = 1 };
            // The host's flag 1 is kept and the link's own bits 0x2D0 are added to it, giving
            // 0x2D1.
            Assert.That(Module1.LinkGetCaps((DocumentLink*)link, &caps), Is.EqualTo(0));
            Assert.That(caps.Flags, Is.EqualTo(0x2D1));
        }

        [Test]
        public void ResourcesAreFoundByFileNameIgnoringCaseOrByGuid()
        {
            Note note = new Note { Resources = new List<Resource> {
                new Resource { Guid = "res-1", Attributes = new ResourceAttributes { FileName = "Scan.pdf" } },
                new Resource { Guid = "res-2", Attributes = new ResourceAttributes { FileName = "" } } } };
            // File names match ignoring case. res-2 has no file name, so its GUID serves as its
            // disposition name and finds it.
            Assert.That(Module1.findResourceByFilename(link, note, "SCAN.PDF").Guid, Is.EqualTo("res-1"));
            Assert.That(Module1.getDispositionName(link, note.Resources[1]), Is.EqualTo("res-2"));
            Assert.That(Module1.findResourceByFilename(link, note, "res-2"), Is.SameAs(note.Resources[1]));
            // A GUID does not find a resource that has a file name, and a note with no resources
            // gives null.
            Assert.That(Module1.findResourceByFilename(link, note, "res-1"), Is.Null);
            Assert.That(Module1.findResourceByFilename(link, new Note(), "Scan.pdf"), Is.Null);
        }

        [Test]
        public void UnknownExtensionsAreOctetStreams()
        {
            MimeTypes* mimeTypes = (MimeTypes*)Marshal.AllocHGlobal(8);
            // The map is stored in the root that MimeTypeMapRootInit sets up inside the 8-byte
            // block.
            Module1.MimeTypeMapRootSet(Module1.MimeTypeMapRootInit((MimeTypeStore*)mimeTypes), new Dictionary<string, string> { { ".pdf", "application/pdf" } });
            Assert.That(Module1.mime_by_extension(mimeTypes, ".pdf"), Is.EqualTo("application/pdf"));
            // The lookup is case-sensitive, so .PDF is not in the map and falls back to
            // application/octet-stream.
            Assert.That(Module1.mime_by_extension(mimeTypes, ".PDF"), Is.EqualTo("application/octet-stream"));
            Marshal.FreeHGlobal((IntPtr)mimeTypes);
        }

        [Test]
        public void FiltersMatchWildcardsAndEscapeEverythingElse()
        {
            // ? stands for exactly one character, the dot is literal and the pattern is anchored.
            // So Scan12.pdf fails with two characters before the dot, and xScan1.pdf fails on its
            // leading x.
            Regex filter = new Regex(Module1.WildcardToRegex("Scan?.*"));
            Assert.That(filter.IsMatch("Scan1.pdf"), Is.True);
            Assert.That(filter.IsMatch("Scan12.pdf"), Is.False);
            Assert.That(filter.IsMatch("xScan1.pdf"), Is.False);
            // Plus, parentheses, dot and brackets are escaped, so the pattern matches only its own
            // text and not aab (1)x[x].
            Assert.That(new Regex(Module1.WildcardToRegex("a+b (1).[x]")).IsMatch("a+b (1).[x]"), Is.True);
            Assert.That(new Regex(Module1.WildcardToRegex("a+b (1).[x]")).IsMatch("aab (1)x[x]"), Is.False);
        }

        [Test]
        public void UnimplementedCallsGiveENotImplAndSettingsAreKept()
        {
            // LinkEnumeratePath, adw and aen each give E_NOTIMPL.
            Assert.That(Module1.LinkEnumeratePath((DocumentLink*)link, null, null), Is.EqualTo(unchecked((int)0x80004001)));
            Assert.That(Module1.adw((DocumentLink*)link, null), Is.EqualTo(unchecked((int)0x80004001)));
            Assert.That(Module1.aen((DocumentLink*)link), Is.EqualTo(unchecked((int)0x80004001)));
            // The parent window is kept as a 32-bit value at offset 12.
            Assert.That(Module1.LinkSetParentWindow((DocumentLink*)link, (HWND__*)0x42), Is.EqualTo(0));
            Assert.That(*(int*)((byte*)link + 12), Is.EqualTo(0x42));
            // The reference count at offset 8 starts at 0 in the zeroed block, so two AddRefs
            // leave 2.
            Module1.LinkAddRef((DocumentLink*)link);
            Module1.LinkAddRef((DocumentLink*)link);
            Assert.That(*(int*)((byte*)link + 8), Is.EqualTo(2));
        }
    }
}
