// Does the host program's part for the Documentum connector: logs in, then shows the open, pre-save,
// save and open-from dialogs in turn and prints what each returns. The repository root is the first
// argument (or DOCUMENTUM_REPOSITORY_ROOT); a missing root is first filled with a sample repository.
using System;
using System.IO;
using System.Windows.Forms;
using Documentum.Repository;
using DocumentumAPI;
using JalnoTro;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // The conditional binds looser than ??, so a first argument wins; otherwise the configured
        // root is used, and with neither set the sample folder in the temp directory is used.
        ContentServer.Root = args.Length > 0 ? args[0] : ContentServer.Root ?? Path.Combine(Path.GetTempPath(), "documentum-sample");
        // Only a missing folder gets the sample; an existing folder with no docbase in it is left
        // as it is, and the login then finds no docbase.
        if (!Directory.Exists(ContentServer.Root))
            CreateSample(ContentServer.Root);
        Console.WriteLine("Repository: " + ContentServer.Root);
        DocItemMetaInfo._userLocalDocumentPath = Path.Combine(Path.GetTempPath(), "documentum-local") + Path.DirectorySeparatorChar;

        var api = new DocumentumAPIFull();
        using (var login = new AuthenticationForm(api))
        {
            Console.WriteLine("Login: " + login.ShowDialog());
            // Any result but OK ends the program before any file dialog opens.
            if (login.DialogResult != DialogResult.OK)
                return;
        }
        using (var open = new FileSelectForm(api, FileSelectForm.Mode.OpenMode, false, null, null))
        {
            Console.WriteLine("Open: " + open.ShowDialog() + " " + open.m_selectedDoc + " " + OpenModeOf(open.m_selectedDocItem));
            // The pre-save dialog opens only when a document was picked with OK, and it gets that
            // document's item.
            if (open.DialogResult == DialogResult.OK)
            {
                using (var preSave = new PreSaveForm(api, open.m_selectedDocItem, null))
                {
                    var result = preSave.ShowDialog();
                    // The save info is read and printed after the dialog closes, whatever result
                    // it returned.
                    var info = preSave.GetSaveInfo();
                    Console.WriteLine("Pre-save: " + result + " " + info.saveMethod + " " + info.saveAsServerPath + "/" + info.saveAsServerFileName +
                        " label=" + info.versionLabel + " description=" + info.description);
                }
            }
        }
        // The save dialog opens whether or not the open dialog was cancelled.
        using (var save = new FileSelectForm(api, FileSelectForm.Mode.SaveMode, false, null, "new.pdf"))
            Console.WriteLine("Save: " + save.ShowDialog() + " " + save.m_selectedPath + " " + save.m_selectedDoc);
        using (var openFrom = new OpenFrom(api))
            Console.WriteLine("Open from: " + openFrom.ShowDialog() + " " + openFrom.m_selectedDoc);
    }

    // The open mode's type is the host's embedded interop enum, which Mono does not unify across
    // assemblies, so it is read through reflection.
    static object OpenModeOf(DocItemMetaInfo item)
    {
        // GetField finds only a public field named exactly openMode, and GetValue hands the value
        // back boxed, so no compile-time reference to the enum type is needed.
        return typeof(DocItemMetaInfo).GetField("openMode").GetValue(item);
    }

    static void CreateSample(string root)
    {
        // One docbase with a users file, so GetDocbases lists it; the two users' folders become
        // their home cabinets.
        var docbase = Path.Combine(root, "Sales");
        Directory.CreateDirectory(Path.Combine(docbase, "alice", "Drafts"));
        Directory.CreateDirectory(Path.Combine(docbase, "bob"));
        Directory.CreateDirectory(Path.Combine(docbase, "Public", "Archive"));
        File.WriteAllText(Path.Combine(docbase, ContentServer.UsersFile), "alice secret\nbob pass\n");
        // Archive gets a writers file naming one user, so only that user may write there, while
        // Public has none and stays writable by every user.
        File.WriteAllText(Path.Combine(docbase, "Public", "Archive", ContentServer.WritersFile), "bob\n");
        File.WriteAllText(Path.Combine(docbase, "alice", "offer.pdf"), "%PDF-1.4 offer");
        File.WriteAllText(Path.Combine(docbase, "alice", "offer.pdf" + ContentServer.AttributesSuffix),
            "title=Offer\nowner_name=alice\nr_version_label=1.0\n");
        // This document has no attributes file, so its record holds only the size, the date and
        // the write flag.
        File.WriteAllText(Path.Combine(docbase, "alice", "notes.txt"), "notes");
        File.WriteAllText(Path.Combine(docbase, "Public", "price list.pdf"), "%PDF-1.4 prices");
        File.WriteAllText(Path.Combine(docbase, "Public", "price list.pdf" + ContentServer.AttributesSuffix),
            "owner_name=bob\nr_version_label=2.1\nr_lock_owner=bob\nr_lock_date=2026-12-01 09:30\n");
        File.WriteAllText(Path.Combine(docbase, "Public", "Archive", "2025.pdf"), "%PDF-1.4 old");
    }
}
