/*
 * Exercises the login, file-select, pre-save and open-from dialogs and the document-type helpers
 * against a content store built on disk for each test. SetUp makes a fresh temporary root with one
 * docbase, two user cabinets, a shared cabinet, a users file, a writers file on the archive folder
 * and attribute sidecar files, then points ContentServer.Root at it before creating the API
 * object; TearDown removes the whole tree. The forms' controls and handlers are private, so the
 * tests reach them through reflection helpers and call them in the order a user would, logging in
 * first where a form needs a session. MessageShownBy captures and dismisses a modal message box
 * that would otherwise block the handler call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Documentum.Repository;
using DocumentumAPI;
using JalnoTro;
using JalnoTro.Resources;
using NUnit.Framework;

namespace Tests.JalnoTro
{
    // Drives the dialogs as the example shows them: each form is shown under Xvfb and its
    // handlers are called as the user's clicks would call them.
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class JalnoTroTests
    {
        /// <summary>
        /// Lets the reflection helpers find private instance fields and handlers on the forms, not
        /// just public ones.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Each SetUp makes a new directory, so no test sees files created by another.
        /// </summary>
        string root;
        DocumentumAPIFull api;

        [SetUp]
        public void SetUp()
        {
            // The GUID in N format (32 hex digits, no dashes) keeps concurrent or leftover runs
            // from colliding.
            root = Path.Combine(Path.GetTempPath(), "documentum-tests-" + Guid.NewGuid().ToString("N"));
            var docbase = Path.Combine(root, "Sales");
            Directory.CreateDirectory(Path.Combine(docbase, "alice", "Drafts"));
            Directory.CreateDirectory(Path.Combine(docbase, "bob"));
            Directory.CreateDirectory(Path.Combine(docbase, "Public", "Archive"));
            // Each line of the users file holds a user name and a password separated by a space;
            // the login tests use the first user's entry.
            File.WriteAllText(Path.Combine(docbase, ContentServer.UsersFile), "alice secret\nbob pass\n");
            // This writers file lists only the second user, so the archive folder is unwritable
            // for the user who logs in; the read-only and save-refusal tests depend on that.
            File.WriteAllText(Path.Combine(docbase, "Public", "Archive", ContentServer.WritersFile), "bob\n");
            File.WriteAllText(Path.Combine(docbase, "Public", "Archive", "2025.pdf"), "old");
            File.WriteAllText(Path.Combine(docbase, "alice", "offer.pdf"), "%PDF offer");
            // The sidecar holds key=value lines; the open test reads the title and the version
            // label back from it.
            File.WriteAllText(Path.Combine(docbase, "alice", "offer.pdf.attrs"), "title=Offer\nowner_name=alice\nr_version_label=1.0\n");
            // The default type filter hides this .txt file, and it appears only after the filter
            // index is set to 1.
            File.WriteAllText(Path.Combine(docbase, "alice", "notes.txt"), "notes");
            File.WriteAllText(Path.Combine(docbase, "Public", "price list.pdf"), "prices");
            // These lock attributes make the open dialog mark the file as locked and read-only for
            // the logged-in user.
            File.WriteAllText(Path.Combine(docbase, "Public", "price list.pdf.attrs"), "r_lock_owner=bob\nr_lock_date=2026-12-01 09:30\n");
            // Points the content server at this run's tree; the API object created next serves
            // every test.
            ContentServer.Root = root;
            api = new DocumentumAPIFull();
        }

        [TearDown]
        public void TearDown()
        {
            // The recursive delete also removes folders that the tests create.
            Directory.Delete(root, true);
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelled field fails the test with a
        /// NullReferenceException.
        /// </summary>
        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);
        /// <summary>
        /// Any exception thrown inside the handler reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, Any).Invoke(o, args);
        /// <summary>
        /// openMode is read as a public field and compared by its enum name, such as
        /// OPEN_READWRITE.
        /// </summary>
        static string OpenModeOf(DocItemMetaInfo item) => typeof(DocItemMetaInfo).GetField("openMode").GetValue(item).ToString();
        /// <summary>
        /// Returns the first-column text of each cached row, in display order.
        /// </summary>
        static string[] Rows(FileSelectForm form) => Get<List<ListViewItem>>(form, "ItemCache").Select(i => i.Text).ToArray();

        // Runs the action and closes the message box it shows, returning that box's text.
        static string MessageShownBy(Action action)
        {
            string shown = null;
            // A Windows Forms timer still ticks on this STA thread while the message box runs its
            // own modal loop, so it can find and close the box.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // The box is matched by type name, and each tick returns and tries again until it
                // appears.
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null)
                    return;
                timer.Stop();
                // The text is read from the box's private msgbox_text field before the box is
                // closed.
                shown = (string)box.GetType().GetField("msgbox_text", Any).GetValue(box);
                box.Close();
            };
            timer.Start();
            action();
            // Stopping here also covers actions that show no box, in which case null is returned.
            timer.Stop();
            return shown;
        }

        void Login()
        {
            // Logs in the first user with the correct password; most dialogs here need a session
            // before they are built.
            Assert.That(api.StartSession(new AuthenticationStrings { docbase = "Sales", user = "alice", password = "secret" }), Is.True);
        }

        FileSelectForm ShowFileSelect(FileSelectForm.Mode mode, string fileName)
        {
            Login();
            // The last argument is null for open and a proposed file name for save.
            var form = new FileSelectForm(api, mode, false, "", fileName);
            form.Show();
            // DoEvents lets the shown form finish loading before any handler is called.
            Application.DoEvents();
            // Pressing Home makes every test start in the logged-in user's home folder.
            Call(form, "btnHome_Click", null, null);
            return form;
        }

        [Test]
        public void LogInListsDocbasesSavesSettingsAndRefusesWrongPassword()
        {
            using (var form = new AuthenticationForm(api))
            {
                form.Show();
                // Only the single docbase folder under the root is offered.
                Assert.That(Get<ComboBox>(form, "cboxRepository").Items.Cast<string>(), Is.EqualTo(new[] { "Sales" }));
                Get<TextBox>(form, "tboxName").Text = "alice";
                Get<TextBox>(form, "tboxPassword").Text = "wrong";
                Get<CheckBox>(form, "cbSaveSettings").Checked = true;
                // A wrong password shows the login-failure message and leaves DialogResult at
                // None, so the dialog stays open for another try.
                Assert.That(MessageShownBy(() => Call(form, "btnLogin_Click", null, EventArgs.Empty)), Is.EqualTo(StringResources.strTheSystemCouldNotLogYouIn));
                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.None));
                Get<TextBox>(form, "tboxPassword").Text = "secret";
                Call(form, "btnLogin_Click", null, EventArgs.Empty);
            }
            Assert.That(api.CurrentRepositoryUser(), Is.EqualTo("alice"));
            // Because save-settings was checked, a new form comes up with the user and docbase
            // filled in but not the password.
            using (var again = new AuthenticationForm(api))
            {
                Assert.That(again.UserName, Is.EqualTo("alice"));
                Assert.That(again.Repository, Is.EqualTo("Sales"));
                Assert.That(again.Password, Is.Empty, "the password is kept only when asked");
            }
        }

        [Test]
        public void OpenListsHomeWithTheTypeFilterAndReturnsALockedOpen()
        {
            using (var form = ShowFileSelect(FileSelectForm.Mode.OpenMode, null))
            {
                // Folders come before files, and the default filter leaves out notes.txt.
                Assert.That(Rows(form), Is.EqualTo(new[] { "Drafts", "offer.pdf" }));
                Get<ComboBox>(form, "comboBox1").SelectedIndex = 1;
                Assert.That(Rows(form), Is.EqualTo(new[] { "Drafts", "notes.txt", "offer.pdf" }));
                // The detail columns of row 2 are checked after FillCache is called with its
                // index.
                Call(form, "FillCache", 2);
                var row = Get<List<ListViewItem>>(form, "ItemCache")[2];
                Assert.That(row.SubItems[1].Text, Is.EqualTo("1.0"));
                // The content written in SetUp, "%PDF offer", is 10 characters, so the size column
                // shows 10 B.
                Assert.That(row.SubItems[2].Text, Is.EqualTo("10 B"));
                // Clearing the selection first leaves only row 2 selected when Open is pressed.
                Get<ListView>(form, "listView1").SelectedIndices.Clear();
                Get<ListView>(form, "listView1").SelectedIndices.Add(2);
                Get<CheckBox>(form, "cbLock").Checked = true;
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
                Assert.That(form.m_selectedDoc, Is.EqualTo("/alice/offer.pdf"));
                Assert.That(form.m_selectedDocItem.Title, Is.EqualTo("Offer"));
                // With the lock box checked on a writable, unlocked document, the returned item is
                // opened read-write.
                Assert.That(OpenModeOf(form.m_selectedDocItem), Is.EqualTo("OPEN_READWRITE"));
            }
        }

        [Test]
        public void OpenShowsCabinetsSubscriptionsAndOpensLockedOrUnwritableDocumentsReadOnly()
        {
            using (var form = ShowFileSelect(FileSelectForm.Mode.OpenMode, null))
            {
                // Cabinets lists all three cabinets, while subscriptions lists only two and leaves
                // out the second user's cabinet.
                Call(form, "btnCabinets_Click", null, null);
                Assert.That(Rows(form), Is.EqualTo(new[] { "alice", "bob", "Public" }));
                Call(form, "btnSubscriptions_Click", null, null);
                Assert.That(Rows(form), Is.EqualTo(new[] { "alice", "Public" }));

                Call(form, "OpenFolder", "/Public");
                Call(form, "FillCache", 1);
                var locked = Get<List<ListViewItem>>(form, "ItemCache")[1];
                // The tooltip joins the read-only and locked messages with a space, and
                // checkedOutBy comes from the r_lock_owner attribute.
                Assert.That(locked.ToolTipText, Is.EqualTo(StringResources.strDocIsReadOnly + " " + StringResources.strDocLocked));
                Assert.That(((DocItemMetaInfo)locked.Tag).checkedOutBy, Is.EqualTo("bob"));

                Call(form, "OpenFolder", "/Public/Archive");
                // In a folder the user cannot write to, the lock box is disabled.
                Assert.That(Get<CheckBox>(form, "cbLock").Enabled, Is.False);
                Call(form, "FillCache", 0);
                Assert.That(Get<List<ListViewItem>>(form, "ItemCache")[0].ToolTipText, Does.EndWith(StringResources.strNoWritePermission));
                // Even with the box checked from code, the document opens read-only because the
                // writers file leaves this user out.
                Get<CheckBox>(form, "cbLock").Checked = true;
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(form.m_selectedDoc, Is.EqualTo("/Public/Archive/2025.pdf"));
                Assert.That(OpenModeOf(form.m_selectedDocItem), Is.EqualTo("OPEN_READONLY"));
            }
        }

        [Test]
        public void SaveTakesANewNameInTheChosenFolder()
        {
            using (var form = ShowFileSelect(FileSelectForm.Mode.SaveMode, "new.pdf"))
            {
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
                // In save mode the result is split: m_selectedPath holds the folder and
                // m_selectedDoc holds the bare name.
                Assert.That(form.m_selectedPath + "/" + form.m_selectedDoc, Is.EqualTo("/alice/new.pdf"));
            }
        }

        [Test]
        public void SaveRefusesTakenAndEmptyNamesAndFoldersWithoutWritePermission()
        {
            using (var form = ShowFileSelect(FileSelectForm.Mode.SaveMode, "OFFER.pdf"))
            {
                // OFFER.pdf differs from offer.pdf only in case and is still refused as taken, so
                // the name check ignores case.
                Assert.That(MessageShownBy(() => Call(form, "btnOpen_Click", null, EventArgs.Empty)), Is.EqualTo(StringResources.strCannotOverwrite));
                Get<TextBox>(form, "tboxPath").Text = "";
                Assert.That(MessageShownBy(() => Call(form, "btnOpen_Click", null, EventArgs.Empty)), Is.EqualTo(StringResources.strMsgFileNameEmpty));
                // Neither refused attempt sets a selected document.
                Assert.That(form.m_selectedDoc, Is.Null);
                // Typing the name of an existing folder and pressing Save enters that folder
                // instead of saving.
                Get<TextBox>(form, "tboxPath").Text = "Drafts";
                // With the login now failed, opening the folder fails and the current folder must
                // stay at Home.
                Assert.That(api.StartSession(new AuthenticationStrings { docbase = "Sales", user = "alice", password = "wrong" }), Is.False);
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(Get<TextBox>(form, "txtBoxCurrentFolder").Text, Is.EqualTo(StringResources.strHome), "a folder that fails to open is not entered");
                // After logging in again, the same button press opens Drafts.
                Login();
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(Get<TextBox>(form, "txtBoxCurrentFolder").Text, Is.EqualTo(StringResources.strHome + "/Drafts"));
                Call(form, "OpenFolder", "/Public/Archive");
                // Entering the unwritable archive folder disables both Save and New Folder.
                Assert.That(Get<Button>(form, "btnOpen").Enabled, Is.False);
                Assert.That(Get<Button>(form, "btnNewFolder").Enabled, Is.False);
                Get<ListView>(form, "listView1").SelectedIndices.Add(0);
                // The selection handler is called directly, as a click would call it, and Save
                // must stay disabled.
                Call(form, "listView1_ItemSelectionChanged", null, null);
                Assert.That(Get<Button>(form, "btnOpen").Enabled, Is.False, "selecting a row keeps Save off");
                Get<TextBox>(form, "tboxPath").Text = "new.pdf";
                // Pressing Save through its handler anyway still shows the folder-permission
                // message.
                Assert.That(MessageShownBy(() => Call(form, "btnOpen_Click", null, EventArgs.Empty)), Is.EqualTo(StringResources.strToolTipNoPermissionForFolder));
                Call(form, "btnHome_Click", null, null);
                // The cabinets view cannot be saved into either, and it shows the same permission
                // message.
                Call(form, "btnCabinets_Click", null, null);
                Assert.That(MessageShownBy(() => Call(form, "btnOpen_Click", null, EventArgs.Empty)), Is.EqualTo(StringResources.strToolTipNoPermissionForFolder), "no save into the hidden folder");
                Assert.That(form.m_selectedDoc, Is.Null);
            }
        }

        [Test]
        public void NewFolderIsCreatedUnderTheCurrentFolder()
        {
            using (var form = ShowFileSelect(FileSelectForm.Mode.SaveMode, "new.pdf"))
            {
                // The new folder row is added last, under the default new-folder name.
                Call(form, "btnNewFolder_Click", null, EventArgs.Empty);
                var index = Rows(form).Length - 1;
                Assert.That(Rows(form)[index], Is.EqualTo(StringResources.strNewFolder));
                // drafts clashes with the existing Drafts whatever the case, so the same-name
                // message is shown.
                Assert.That(MessageShownBy(() => Call(form, "listView1_AfterLabelEdit", null, new LabelEditEventArgs(index, "drafts"))), Is.EqualTo(StringResources.strSameNameExists));
                // A unique name creates the directory on disk under the current folder and sets
                // the row's full path.
                Call(form, "listView1_AfterLabelEdit", null, new LabelEditEventArgs(index, "Reports"));
                Assert.That(Directory.Exists(Path.Combine(root, "Sales", "alice", "Reports")), Is.True);
                Assert.That(((DocItemMetaInfo)Get<List<ListViewItem>>(form, "ItemCache")[index].Tag).fullPath, Is.EqualTo("/alice/Reports"));
            }
        }

        [Test]
        public void PreSaveReturnsTheChosenSaveMethod()
        {
            var item = new DocItemMetaInfo(DocItemMetaInfo.ItemTypes.File, "/alice", "offer.pdf");
            using (var form = new PreSaveForm(api, item, null))
            {
                // Takes the major label and then the minor one; with no radio button changed the
                // method is save-as-next-minor, so nextVersion is 1.1.
                form.SetNextVersions("2.0", "1.1");
                Get<TextBox>(form, "txtBoxVersionLabel").Text = "draft";
                var info = form.GetSaveInfo();
                Assert.That(new object[] { info.saveMethod, info.nextVersion, info.saveAsServerPath, info.saveAsServerFileName, info.versionLabel },
                    Is.EqualTo(new object[] { DocItemSaveInfo.SaveMethod.SaveAsNextMinor, "1.1", "/alice", "offer.pdf", "draft" }));
                // Choosing the major option switches nextVersion to 2.0.
                Get<RadioButton>(form, "rbMajorVer").Checked = true;
                Assert.That(form.GetSaveInfo().nextVersion, Is.EqualTo("2.0"));
                // Undo checkout is enabled first and then chosen, which changes the save method.
                form.EnableUndoCheckOut();
                Get<RadioButton>(form, "rbUndo").Checked = true;
                Assert.That(form.GetSaveInfo().saveMethod, Is.EqualTo(DocItemSaveInfo.SaveMethod.UndoCheckout));
            }
            // Passing a new file name makes save-as-new-document the default method, with that
            // name as the server file name.
            using (var form = new PreSaveForm(api, item, "copy.pdf"))
            {
                Get<TextBox>(form, "txtBoxDescription").Text = "a copy";
                var info = form.GetSaveInfo();
                Assert.That(new object[] { info.saveMethod, info.saveAsServerFileName, info.description },
                    Is.EqualTo(new object[] { DocItemSaveInfo.SaveMethod.SaveAsNewDoc, "copy.pdf", "a copy" }));
                Get<RadioButton>(form, "rbMinorVer").Checked = true;
                Assert.That(form.GetSaveInfo().saveAsServerFileName, Is.EqualTo("copy.pdf"), "leaving new document puts back the stored name");
            }
        }

        [Test]
        public void OpenFromBrowsesFiltersAndReturnsTheChosenDocument()
        {
            Login();
            using (var form = new OpenFrom(api))
            {
                form.Show();
                var tree = Get<TreeView>(form, "treeView1");
                // The top level of the tree lists the three cabinets.
                Assert.That(tree.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "alice", "bob", "Public" }));
                var alice = tree.Nodes[0];
                // A left click on a cabinet node fills in its children, folders first, filtered
                // like the file-select list.
                Call(form, "treeView1_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(alice, MouseButtons.Left, 1, 0, 0));
                Assert.That(alice.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "Drafts", "offer.pdf" }));
                Get<ComboBox>(form, "cbFileType").SelectedIndex = 1;
                Assert.That(alice.Nodes.Cast<TreeNode>().Select(n => n.Text), Is.EqualTo(new[] { "Drafts", "notes.txt", "offer.pdf" }));
                // Opening a name that is not in the tree leaves no selected document.
                Get<TextBox>(form, "tb_filename").Text = "missing.pdf";
                Call(form, "btnOpen_Click", null, EventArgs.Empty);
                Assert.That(form.m_selectedDoc, Is.Null);
                // After the filter change notes.txt is child 1, and double-clicking it selects the
                // file and closes the dialog with OK.
                Call(form, "treeView1_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(alice.Nodes[1], MouseButtons.Left, 2, 0, 0));
                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
                Assert.That(form.m_selectedDoc, Is.EqualTo("/alice/notes.txt"));
            }
        }

        [Test]
        public void DocumentTypesConvertFormatsAndCompareAttributeLists()
        {
            Assert.That(DocType.GetECopyImageFormatFromStr("docx"), Is.EqualTo(eCopyImageFormats.WORD2007));
            // An unrecognised format string falls back to TIFF4.
            Assert.That(DocType.GetECopyImageFormatFromStr("unknown"), Is.EqualTo(eCopyImageFormats.TIFF4));
            Assert.That(DocType.GetECopyImageFormatStr(eCopyImageFormats.PDFA), Is.EqualTo("PDF"));
            var type = new DocType("contract");
            type.DefFormats.Add(new FormatMap("doc", "msw8"));
            // WORD maps to the doc entry added above, and XPS has no entry, so its lookup returns
            // null.
            Assert.That(type.GetDefFormatValue(eCopyImageFormats.WORD), Is.EqualTo("msw8"));
            Assert.That(type.GetDefFormatValue(eCopyImageFormats.XPS), Is.Null);
            type.Attributes.Add(new DocAttribute("title", true, false, true, ""));
            var copy = new DocType(type);
            // == on attribute lists compares their contents, since the lists stop matching once
            // the copy gains an extra attribute.
            Assert.That(copy.Attributes == type.Attributes, Is.True);
            Assert.That(copy == type, Is.False, "a copy holds its own format list");
            copy.Attributes.Add(new DocAttribute("owner_name"));
            Assert.That(copy.Attributes == type.Attributes, Is.False);
            // FindCase matches case-sensitively: TITLE finds nothing, and title returns the stored
            // attribute itself.
            Assert.That(type.Attributes.FindCase("TITLE"), Is.Null);
            Assert.That(type.Attributes.FindCase("title"), Is.SameAs(type.Attributes[0]));
        }
    }
}
