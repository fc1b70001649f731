// Does the host's part for the Dropbox connector: sets up the connector's native objects in
// memory of the sizes their offsets imply, runs each job that can run under 64-bit Mono with the
// input given (arguments: an account file path, an account folder path, then file-name
// patterns) and prints the results. The DropNet stand-in keeps the account in DROPBOX_FOLDER.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using DropNet;
using DropNet.Models;

unsafe partial class Program
{
    static void Main(string[] args)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DROPBOX_FOLDER")))
        {
            // Creates a throwaway account folder under the temp directory, so that the default
            // paths below name a file and a folder that exist there. The "N" format gives 32 hex
            // digits with no hyphens, so the folder name has no separators.
            string account = Path.Combine(Path.GetTempPath(), "dropbox-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(account, "Documents", "Drafts"));
            File.WriteAllText(Path.Combine(account, "Documents", "Report.txt"), "Quarterly report\n");
            Environment.SetEnvironmentVariable("DROPBOX_FOLDER", account);
        }
        string file = args.Length > 0 ? args[0] : "/Documents/Report.txt";
        string folder = args.Length > 1 ? args[1] : "/Documents";
        // Every argument after the second is a pattern. With fewer than three arguments, the
        // default patterns cover "*", "?" and regex metacharacters such as "+", "(", "." and "[".
        string[] patterns = args.Length > 2 ? args.Skip(2).ToArray() : new[] { "*.txt", "Report?.doc", "a+b (1).[x]" };
        Console.WriteLine("Account: " + Environment.GetEnvironmentVariable("DROPBOX_FOLDER"));

        // 1. Dropbox metadata: the CDropbox keeps its client's gcroot at 4.
        CDropbox* dropbox = (CDropbox*)Alloc(16);
        // The client's gcroot sits at offset 4 of the 16-byte object. It is constructed before the
        // client is assigned into it.
        Module1.ClientRootConstruct((ClientRoot*)((byte*)dropbox + 4));
        Module1.ClientRootAssign((ClientRoot*)((byte*)dropbox + 4), new DropNetClient("app-key", "app-secret") { UserLogin = new UserLogin { Token = "token", Secret = "secret" } });
        // A reference comparison: True means two calls return the same stored client rather than a
        // new one each time.
        Console.WriteLine("DropboxGetClient twice gives one client: " + ReferenceEquals(Module1.DropboxGetClient(dropbox), Module1.DropboxGetClient(dropbox)));
        // Runs the file argument, the folder argument and a path that does not exist. A folder
        // prints the paths of its contents, a file prints its size in bytes, and a null result
        // prints "null".
        foreach (string path in new[] { file, folder, "/missing.txt" })
        {
            MetaData meta = Module1.DropboxGetMetaData(dropbox, path);
            Console.WriteLine("DropboxGetMetaData(" + path + ") = " + (meta == null ? "null" : meta.Path + (meta.Is_Dir ? " folder [" + string.Join(", ", meta.Contents.Select(c => c.Path)) + "]" : " file, " + meta.Bytes + " bytes")));
        }
        CDropbox* loggedOut = (CDropbox*)Alloc(16);
        Module1.ClientRootConstruct((ClientRoot*)((byte*)loggedOut + 4));
        // This client has an empty token. The next line prints what metadata lookup returns for it
        // and whether its UserLogin is null afterwards.
        Module1.ClientRootAssign((ClientRoot*)((byte*)loggedOut + 4), new DropNetClient("app-key", "app-secret") { UserLogin = new UserLogin { Token = "" } });
        Console.WriteLine("not logged in: DropboxGetMetaData(" + file + ") = " + (Module1.DropboxGetMetaData(loggedOut, file) == null ? "null" : "metadata")
            + ", UserLogin cleared: " + (Module1.DropboxGetClient(loggedOut).UserLogin == null));
        // ResourceOffset is a static field of Module1, not part of any object. Setting it here
        // affects every later call that reads it.
        Module1.ResourceOffset = 3000;
        Console.WriteLine("DropboxGetResourceId(12) = " + Module1.DropboxGetResourceId(dropbox, 12));
        CDropbox* fresh = (CDropbox*)Alloc(16);
        // The gcroot is constructed but nothing is assigned to it, so this object has no client.
        // The lookup is therefore run through Stops and its outcome printed.
        Module1.ClientRootConstruct((ClientRoot*)((byte*)fresh + 4));
        Console.WriteLine("DropboxGetClient without a client: " + Stops(() => Module1.DropboxGetClient(fresh)));

        // 2. File-name filter.
        foreach (string pattern in patterns)
        {
            string regex = Module1.WildcardToRegex(pattern);
            // Tests each regex against four fixed names. The last two show whether metacharacters
            // in a pattern are read literally.
            Console.WriteLine("WildcardToRegex(" + pattern + ") = " + regex + "  matches " + string.Join(", ", new[] { "notes.txt", "Report1.doc", "a+b (1).[x]", "ab (1)x" }.Where(n => Regex.IsMatch(n, regex))));
        }

        // 3. Assembly resolving.
        foreach (string name in new[] { "DropNet, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null", typeof(Module1).Assembly.FullName, "Missing.Assembly, Version=1.0.0.0" })
        {
            // Passes a null sender. The three names are a DropNet name, this assembly's own full
            // name, and one that nothing provides.
            System.Reflection.Assembly found = Module1.CurrentDomain_AssemblyResolve(null, new ResolveEventArgs(name));
            // Split(',')[0] keeps only the simple name before the first comma.
            Console.WriteLine("CurrentDomain_AssemblyResolve(" + name.Split(',')[0] + ") = " + (found == null ? "null" : found.Location));
        }

        // 4. Connector calls; the menu items list (at 20) keeps 32-bit begin and end pointers.
        CConnector* connector = (CConnector*)Alloc(84);
        // Room for two 32-byte menu items. Begin is stored at 20, and end and capacity at 24 and
        // 28 both point just past the second item, so the list is full. The (int)(long) casts keep
        // only the low 32 bits of each address.
        byte* items = (byte*)Alloc(2 * 32);
        *(int*)((byte*)connector + 20) = (int)(long)items;
        *(int*)((byte*)connector + 24) = (int)(long)(items + 2 * 32);
        *(int*)((byte*)connector + 28) = (int)(long)(items + 2 * 32);
        Console.WriteLine("MenuItemListCount = " + Module1.MenuItemListCount((MenuItemList*)((byte*)connector + 20)));
        int id = 0;
        int* num = (int*)Alloc(4);
        char** text = (char**)Alloc(8);
        // *num is printed after the Stops call, so the line shows what the call left there even if
        // it did not finish.
        Console.WriteLine("ConnectorGetMenuInfo: " + Stops(() => Module1.ConnectorGetMenuInfo(connector, num, text)) + ", count written first = " + *num);
        // Index 5 lies beyond the two items. Only the id pointer is given, the other out-pointers
        // are null, and the result is shown as eight hex digits.
        Console.WriteLine("ConnectorGetMenuItem(5) = 0x" + Module1.ConnectorGetMenuItem(connector, 5, &id, null, null, null, null, null, null, null).ToString("X8"));
        short enabled;
        Console.WriteLine("ConnectorIsMenuItemEnabled = " + Module1.ConnectorIsMenuItemEnabled(connector, 1, null, &enabled) + ", enabled = " + enabled);
        Console.WriteLine("ConnectorOnMenuItem = 0x" + Module1.ConnectorOnMenuItem(connector, 1, null).ToString("X8") + ", ConnectorGetDocumentId = 0x" + Module1.ConnectorGetDocumentId(connector, null, null).ToString("X8"));
        CPropPageDlg* page = (CPropPageDlg*)Alloc(24);
        Console.WriteLine("PropPageValidate = " + Module1.PropPageValidate(page) + ", PropPageSave = " + Module1.PropPageSave(page));
        Console.WriteLine("ConnectorValidatePropertyPage: " + Stops(() => Module1.ConnectorValidatePropertyPage(connector, 1)));
        Console.WriteLine("ConnectorGetName: " + Stops(() => Module1.ConnectorGetName(connector, text)));
        Console.WriteLine("ConnectorTerminate = " + Module1.ConnectorTerminate(connector));

        // 5. Dialog templates: a DS_SETFONT dialog with one button.
        byte* template = (byte*)Alloc(128);
        // DS_SETFONT (0x40) means a point size and face name follow the title. The header is
        // style, extended style, item count 1, x 0, y 0, cx 100, cy 50, no menu, no class,
        // "Login", 8 and "Arial": 24 words, 48 bytes, already a multiple of 4.
        ushort[] words = { 0x40, 0, 0, 0, 1, 0, 0, 100, 50, 0, 0, 'L', 'o', 'g', 'i', 'n', 0, 8, 'A', 'r', 'i', 'a', 'l', 0 };
        Marshal.Copy(words.Select(w => (short)w).ToArray(), 0, (IntPtr)template, words.Length);
        DLGITEMTEMPLATE* item = Module1.DialogTemplateFirstItem((DLGTEMPLATE*)template);
        // Style, extended style, x 5, y 5, cx 40, cy 14, id 1, class ordinal 0xFFFF 0x80 (button),
        // "OK" and no creation data: 15 words, 30 bytes. A DWORD-aligned next item would start 32
        // bytes later.
        ushort[] button = { 0, 0, 0, 0, 5, 5, 40, 14, 1, 0xFFFF, 0x80, 'O', 'K', 0, 0 };
        Marshal.Copy(button.Select(w => (short)w).ToArray(), 0, (IntPtr)item, button.Length);
        Console.WriteLine("DialogTemplateFirstItem at " + ((byte*)item - template) + ", DialogTemplateNextItem at " + ((byte*)Module1.DialogTemplateNextItem(item, 0) - template));
        CArchive* archive = (CArchive*)Alloc(28);
        // Runs first with a null filter array and a count of zero, then with one 8-byte filter
        // under Stops.
        Module1.SerializeFilters(archive, null, 0);
        Console.WriteLine("SerializeFilters(no filters) done; with filters: " + Stops(() => Module1.SerializeFilters(archive, (Filter*)Alloc(8), 1)));
        ListCtrlEx* list = (ListCtrlEx*)Alloc(36);
        Console.WriteLine("ListCtrlExGetSelectedIndex: " + Stops(() => Module1.ListCtrlExGetSelectedIndex(list)));
        FileNameEdit* edit = (FileNameEdit*)Alloc(36);
        Console.WriteLine("FileNameEditSetText: " + Stops(() => Module1.FileNameEditSetText(edit, null)));
        Console.WriteLine("WebLoginDialogGetMessageMap: " + Stops(() => Module1.WebLoginDialogGetMessageMap(null)));
        Console.WriteLine("ConnectorGetDocumentTitle, GetLocalFile, GetOpenMode, SetDocumentModified: not run, the document map links its nodes by 32-bit pointers.");
    }
}
