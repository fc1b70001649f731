/*
 * Exercises the Dropbox connector's managed code by building its native objects by hand in zeroed
 * unmanaged memory and calling the Module1 entry points on them. SetUp points DROPBOX_FOLDER at a
 * fresh temporary tree that holds Docs/a.txt and an empty Docs/Old folder, which the metadata
 * tests read back. TearDown frees the blocks Alloc handed out, restores the variable and deletes
 * the tree. The tests write fields at fixed byte offsets, so these sizes and offsets must match
 * the connector's own layout.
 */
extern alias Dropbox;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DropNet;
using DropNet.Models;
using NUnit.Framework;

namespace Tests.Dropbox
{
    using CConnector = Dropbox::CConnector;
    using CDropbox = Dropbox::CDropbox;
    using ClientRoot = Dropbox::ClientRoot;
    using CArchive = Dropbox::CArchive;
    using CPropPageDlg = Dropbox::CPropPageDlg;
    using DLGITEMTEMPLATE = Dropbox::DLGITEMTEMPLATE;
    using DLGTEMPLATE = Dropbox::DLGTEMPLATE;
    using MenuItemList = Dropbox::MenuItemList;
    using Module1 = Dropbox::Module1;

    [TestFixture]
    public unsafe class DropboxConnectorTests
    {
        /// <summary>
        /// Root of this test's temporary folder tree, made unique per test by a GUID written
        /// without dashes.
        /// </summary>
        string account;
        /// <summary>
        /// Value DROPBOX_FOLDER had before SetUp, put back in TearDown so that other tests see it
        /// unchanged; it is null if the variable was unset.
        /// </summary>
        string oldAccount;
        /// <summary>
        /// Holds every block Alloc returns, so each block stays valid for the whole test and they
        /// are all freed together in TearDown.
        /// </summary>
        readonly List<IntPtr> memory = new List<IntPtr>();

        [SetUp]
        public void SetUp()
        {
            oldAccount = Environment.GetEnvironmentVariable("DROPBOX_FOLDER");
            account = Path.Combine(Path.GetTempPath(), "dropbox-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(account, "Docs", "Old"));
            File.WriteAllText(Path.Combine(account, "Docs", "a.txt"), "hello");
            Environment.SetEnvironmentVariable("DROPBOX_FOLDER", account);
        }

        [TearDown]
        public void TearDown()
        {
            memory.ForEach(Marshal.FreeHGlobal);
            memory.Clear();
            Environment.SetEnvironmentVariable("DROPBOX_FOLDER", oldAccount);
            Directory.Delete(account, true);
        }

        /// <summary>
        /// Returns a zero-filled unmanaged block of at least pointer size, so a size of 0 still
        /// yields a writable pointer; the zeroing gives each field the test does not write a known
        /// value of 0.
        /// </summary>
        void* Alloc(int size)
        {
            IntPtr block = Marshal.AllocHGlobal(Math.Max(size, IntPtr.Size));
            memory.Add(block);
            for (int offset = 0; offset < Math.Max(size, IntPtr.Size); offset++)
            {
                Marshal.WriteByte(block, offset, 0);
            }
            return (void*)block;
        }

        CDropbox* NewDropbox(string token)
        {
            // Sixteen bytes for the CDropbox; the test treats the bytes from offset 4 as its
            // ClientRoot, constructing it first and only then storing a client in it.
            CDropbox* dropbox = (CDropbox*)Alloc(16);
            Module1.ClientRootConstruct((ClientRoot*)((byte*)dropbox + 4));
            // The token sets the login state that later tests check, and the next test uses an
            // empty token for the logged-out case.
            Module1.ClientRootAssign((ClientRoot*)((byte*)dropbox + 4), new DropNetClient("key", "secret") { UserLogin = new UserLogin { Token = token } });
            return dropbox;
        }

        [Test]
        public void MetaDataDescribesAFileAndAFolderAndTheClientIsReused()
        {
            CDropbox* dropbox = NewDropbox("token");
            // Two calls return the same object, so the client stored by NewDropbox is handed out
            // rather than rebuilt.
            Assert.That(Module1.DropboxGetClient(dropbox), Is.SameAs(Module1.DropboxGetClient(dropbox)));
            MetaData file = Module1.DropboxGetMetaData(dropbox, "/Docs/a.txt");
            Assert.That(file.Path, Is.EqualTo("/Docs/a.txt"));
            Assert.That(file.Is_Dir, Is.False);
            // Five bytes is the length of "hello", the text SetUp writes into a.txt.
            Assert.That(file.Bytes, Is.EqualTo(5));
            MetaData folder = Module1.DropboxGetMetaData(dropbox, "/Docs");
            Assert.That(folder.Is_Dir, Is.True);
            // The folder's listing gives the paths of both entries, and the expected order places
            // /Docs/Old before /Docs/a.txt.
            Assert.That(folder.Contents.ConvertAll(c => c.Path), Is.EqualTo(new[] { "/Docs/Old", "/Docs/a.txt" }));
        }

        [Test]
        public void NotLoggedInClearsTheLoginWhileOtherErrorsKeepIt()
        {
            // With an empty token the lookup yields null and the client's UserLogin is cleared;
            // with a valid token a missing file also yields null, but the login stays.
            CDropbox* loggedOut = NewDropbox("");
            Assert.That(Module1.DropboxGetMetaData(loggedOut, "/Docs/a.txt"), Is.Null);
            Assert.That(Module1.DropboxGetClient(loggedOut).UserLogin, Is.Null);
            CDropbox* dropbox = NewDropbox("token");
            Assert.That(Module1.DropboxGetMetaData(dropbox, "/Docs/missing.txt"), Is.Null);
            Assert.That(Module1.DropboxGetClient(dropbox).UserLogin, Is.Not.Null);
        }

        [Test]
        public void ResourceIdsMoveByTheOffset()
        {
            // ResourceOffset is set through the type, so it stays set for later tests; 500 plus
            // the local id 34 gives 534.
            Module1.ResourceOffset = 500;
            Assert.That(Module1.DropboxGetResourceId(NewDropbox("token"), 34), Is.EqualTo(534u));
        }

        [Test]
        public void WildcardsBecomeAnchoredRegexesWithTheRestEscaped()
        {
            // Each * becomes .* and each ? becomes ., everything else is escaped and the result is
            // anchored by ^ and $: *.txt gives ^.*\.txt$.
            Assert.That(Module1.WildcardToRegex("*.txt"), Is.EqualTo(@"^.*\.txt$"));
            Assert.That(Module1.WildcardToRegex("a?c"), Is.EqualTo("^a.c$"));
            // Parentheses, plus and brackets are taken literally, so only the trailing * is free:
            // it matches " copy", while "11x" fails.
            string regex = Module1.WildcardToRegex("(1)+[x]*");
            Assert.That(Regex.IsMatch("(1)+[x] copy", regex), Is.True);
            Assert.That(Regex.IsMatch("11x", regex), Is.False);
            // An empty pattern gives ^$, which matches only the empty string.
            Assert.That(Module1.WildcardToRegex(""), Is.EqualTo("^$"));
        }

        [Test]
        public void AssembliesBesideThePartAreLoadedAndOthersAreNot()
        {
            Assert.That(Module1.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs("DropNet, Version=0.0.0.0")), Is.SameAs(typeof(DropNetClient).Assembly));
            Assert.That(Module1.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs(typeof(Module1).Assembly.FullName)), Is.SameAs(typeof(Module1).Assembly));
            Assert.That(Module1.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs("Missing.Assembly, Version=1.0.0.0")), Is.Null);
        }

        [Test]
        public void ConnectorCountsItsMenuAndRefusesWhatItDoesNotDo()
        {
            // 84 bytes for the CConnector; the menu item list is placed at offset 20 as a begin
            // pointer there and an end pointer at 24, each cut to 32 bits.
            CConnector* connector = (CConnector*)Alloc(84);
            byte* items = (byte*)Alloc(3 * 32);
            *(int*)((byte*)connector + 20) = (int)(long)items;
            *(int*)((byte*)connector + 24) = (int)(long)(items + 3 * 32);
            // The count is the span between the two pointers divided by the 32-byte item size: 96
            // / 32 gives 3.
            Assert.That(Module1.MenuItemListCount((MenuItemList*)((byte*)connector + 20)), Is.EqualTo(3));
            int id = 7;
            // Index 3 is one past the last item and -1 is below the first; both give E_FAIL and
            // leave the id output at its old value of 7.
            Assert.That(Module1.ConnectorGetMenuItem(connector, 3, &id, null, null, null, null, null, null, null), Is.EqualTo(unchecked((int)0x80004005)));
            Assert.That(Module1.ConnectorGetMenuItem(connector, -1, &id, null, null, null, null, null, null, null), Is.EqualTo(unchecked((int)0x80004005)));
            Assert.That(id, Is.EqualTo(7));
            short enabled = 0;
            // Item 1 reports S_OK, with enabled set to -1, the VARIANT_TRUE value.
            Assert.That(Module1.ConnectorIsMenuItemEnabled(connector, 1, null, &enabled), Is.EqualTo(0));
            Assert.That(enabled, Is.EqualTo(-1));
            // Menu commands and document ids are not implemented, so both give E_NOTIMPL.
            Assert.That(Module1.ConnectorOnMenuItem(connector, 1, null), Is.EqualTo(unchecked((int)0x80004001)));
            Assert.That(Module1.ConnectorGetDocumentId(connector, null, null), Is.EqualTo(unchecked((int)0x80004001)));
            *((byte*)connector + 16) = 1;
            // The byte at offset 16 is set to 1 beforehand so that Terminate's reset of it to 0
            // can be seen.
            Assert.That(Module1.ConnectorTerminate(connector), Is.EqualTo(0));
            Assert.That(*((byte*)connector + 16), Is.EqualTo(0));
            CPropPageDlg* page = (CPropPageDlg*)Alloc(24);
            // A zeroed 24-byte property page both validates and saves.
            Assert.That(Module1.PropPageValidate(page) && Module1.PropPageSave(page), Is.True);
        }

        [Test]
        public void DialogTemplatesAreWalkedPastOrdinalsNamesAndFont()
        {
            // One 128-byte buffer is reused for all three templates, and each array is copied over
            // its start as 16-bit words.
            byte* template = (byte*)Alloc(128);
            short[] plain = { 0, 0, 0, 0, 1, 0, 0, 10, 10, -1, 7, 0, 0 };
            Marshal.Copy(plain, 0, (IntPtr)template, plain.Length);
            // The fixed DLGTEMPLATE header takes 18 bytes, and the menu ordinal (0xFFFF plus a
            // word) brings the end to 22. The empty class and title end at 26, and with no
            // DS_SETFONT bit the first item starts at the next 4-byte boundary, 28.
            Assert.That((byte*)Module1.DialogTemplateFirstItem((DLGTEMPLATE*)template) - template, Is.EqualTo(28));
            short[] withFont = { 0x40, 0, 0, 0, 1, 0, 0, 10, 10, 0, 0, 84, 0, 9, 70, 0 };
            Marshal.Copy(withFont, 0, (IntPtr)template, withFont.Length);
            // Style 0x40 is DS_SETFONT. After the header, the empty menu and class end at 22 and a
            // one-character title with its terminator at 26. The point size ends at 28 and a
            // one-character face name at 32, which is already 4-byte aligned.
            Assert.That((byte*)Module1.DialogTemplateFirstItem((DLGTEMPLATE*)template) - template, Is.EqualTo(32));
            short[] item = { 0, 0, 0, 0, 0, 0, 1, 1, 1, 66, 0, -1, 0x82, 4, 1, 2 };
            Marshal.Copy(item, 0, (IntPtr)template, item.Length);
            // The 18-byte DLGITEMTEMPLATE header is followed by a one-character class name ending
            // at 22 and an ordinal title ending at 26. Then come a creation-data count of 4 and
            // its four bytes, ending at 32.
            Assert.That((byte*)Module1.DialogTemplateNextItem((DLGITEMTEMPLATE*)template, 0) - template, Is.EqualTo(32));
        }

        [Test]
        public void InitDataIsFoundByControlIdAndSkipsTheOtherControls()
        {
            // The first entry, for control 5, takes 10 bytes together with its two data bytes, so
            // the entry for control 7 begins at offset 10.
            byte[] data = { 5, 0, 1, 4, 2, 0, 0, 0, 9, 9, 7, 0, 3, 4, 1, 0, 0, 0, 8 };
            fixed (byte* start = data)
            {
                byte* found = null;
                // The search skips control 5's entry, so found lands 2 bytes into control 7's
                // entry, at 12, and 7 is returned; a null data pointer gives 0.
                Assert.That(Module1.FindInitData(7, start, &found), Is.EqualTo(7u));
                Assert.That(found - start, Is.EqualTo(12));
                Assert.That(Module1.FindInitData(6, null, &found), Is.EqualTo(0u));
            }
            // The test has no assertion here: serializing with a null filter list and a count of 0
            // only has to complete without throwing.
            Module1.SerializeFilters((CArchive*)Alloc(28), null, 0);
        }
    }
}
