/*
 * Stand-in for the Documentum content server and its client library, which cannot be had here.
 * The repository is a folder tree on disk under Root (setting: the DOCUMENTUM_REPOSITORY_ROOT
 * environment variable). Each top folder is a docbase holding a users.txt file with one
 * "user password" pair per line; the docbase's other top folders are its cabinets, and the
 * cabinet named after a user is that user's home cabinet. Documents are plain files; their
 * attributes (title, version, checkout owner and date, ...) live in a "<file>.attrs" sidecar of
 * "name=value" lines, and a folder holding a ".writers" file (one user per line) is writable only
 * by the users it names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Documentum.Repository
{
    public static class ContentServer
    {
        public const string UsersFile = "users.txt";
        public const string AttributesSuffix = ".attrs";
        public const string WritersFile = ".writers";

        public static string Root = Environment.GetEnvironmentVariable("DOCUMENTUM_REPOSITORY_ROOT");

        public static string[] GetDocbases()
        {
            if (string.IsNullOrEmpty(Root) || !Directory.Exists(Root))
                return new string[0];
            return Directory.GetDirectories(Root).Where(d => File.Exists(Path.Combine(d, UsersFile)))
                .Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
        }

        /// <summary>
        /// Returns null when the docbase is unknown or the user and password do not match a line of
        /// its users file.
        /// </summary>
        public static Session Connect(string docbase, string user, string password)
        {
            if (string.IsNullOrEmpty(docbase) || string.IsNullOrEmpty(user) || !GetDocbases().Contains(docbase))
                return null;
            var docbaseFolder = Path.Combine(Root, docbase);
            foreach (var line in File.ReadAllLines(Path.Combine(docbaseFolder, UsersFile)))
            {
                var parts = line.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0 && parts[0] == user && (parts.Length > 1 ? parts[1] : string.Empty) == (password ?? string.Empty))
                    return new Session(docbaseFolder, user);
            }
            return null;
        }
    }

    /// <summary>
    /// One user's connection to one docbase. Repository paths are slash-separated and start at a
    /// cabinet, such as "/Projects/Plans/site.pdf".
    /// </summary>
    public class Session
    {
        private readonly string m_docbaseFolder;

        public Session(string docbaseFolder, string user)
        {
            m_docbaseFolder = docbaseFolder;
            User = user;
        }

        public string User { get; private set; }

        public string[] Users
        {
            get
            {
                return File.ReadAllLines(Path.Combine(m_docbaseFolder, ContentServer.UsersFile))
                    .Select(l => l.Trim().Split(' ', '\t')[0]).Where(u => u.Length > 0).ToArray();
            }
        }

        public string HomeCabinet
        {
            get { return Directory.Exists(Path.Combine(m_docbaseFolder, User)) ? "/" + User : string.Empty; }
        }

        public string LocalPath(string repositoryPath)
        {
            var parts = (repositoryPath ?? string.Empty).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == "." || p == ".."))
                throw new ArgumentException("Invalid repository path", "repositoryPath");
            return parts.Aggregate(m_docbaseFolder, Path.Combine);
        }

        public string[] GetCabinets()
        {
            return SortedNames(Directory.GetDirectories(m_docbaseFolder));
        }

        public string[] GetFolders(string folderPath)
        {
            var folder = LocalPath(folderPath);
            return Directory.Exists(folder) ? SortedNames(Directory.GetDirectories(folder)) : new string[0];
        }

        public string[] GetDocuments(string folderPath)
        {
            var folder = LocalPath(folderPath);
            if (!Directory.Exists(folder))
                return new string[0];
            return SortedNames(Directory.GetFiles(folder).Where(f =>
                !f.EndsWith(ContentServer.AttributesSuffix, StringComparison.OrdinalIgnoreCase) &&
                Path.GetFileName(f) != ContentServer.WritersFile));
        }

        public bool CanWrite(string folderPath)
        {
            var folder = LocalPath(folderPath);
            if (folder == m_docbaseFolder || !Directory.Exists(folder))
                return false;
            var writers = Path.Combine(folder, ContentServer.WritersFile);
            return !File.Exists(writers) || File.ReadAllLines(writers).Any(l => l.Trim() == User);
        }

        public bool CreateFolder(string parentPath, string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name == "." || name == ".." || !CanWrite(parentPath))
                return false;
            var folder = Path.Combine(LocalPath(parentPath), name);
            if (Directory.Exists(folder) || File.Exists(folder))
                return false;
            Directory.CreateDirectory(folder);
            return true;
        }

        /// <summary>
        /// Null when no such document exists. The attributes are those of the sidecar, plus the
        /// content size and the modification date read from the file itself.
        /// </summary>
        public DocumentRecord GetDocument(string documentPath)
        {
            var file = LocalPath(documentPath);
            if (!File.Exists(file))
                return null;
            var record = new DocumentRecord { Size = new FileInfo(file).Length, Modified = File.GetLastWriteTime(file) };
            var sidecar = file + ContentServer.AttributesSuffix;
            if (File.Exists(sidecar))
            {
                foreach (var line in File.ReadAllLines(sidecar))
                {
                    var idx = line.IndexOf('=');
                    if (idx > 0)
                        record.Attributes[line.Substring(0, idx).Trim()] = line.Substring(idx + 1).Trim();
                }
            }
            var parent = documentPath.Substring(0, Math.Max(0, documentPath.LastIndexOf('/')));
            record.CanWrite = CanWrite(parent);
            return record;
        }

        private static string[] SortedNames(IEnumerable<string> paths)
        {
            return paths.Select(Path.GetFileName).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToArray();
        }
    }

    public class DocumentRecord
    {
        public readonly Dictionary<string, string> Attributes = new Dictionary<string, string>();
        public long Size;
        public DateTime Modified;
        public bool CanWrite;
    }
}
