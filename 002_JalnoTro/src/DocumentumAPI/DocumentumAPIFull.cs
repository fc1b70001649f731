/*
 * The connector's repository API, as the dialogs call it. It keeps one session, opened by
 * StartSession, with the repository that Documentum.Repository.ContentServer serves.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Documentum.Repository;

namespace DocumentumAPI
{
    public class DocumentumAPIFull
    {
        /// <summary>
        /// Index 0 title, 5 owner, 6 version, 7 checkout date, 8 checked out by, 14 modified.
        /// </summary>
        public static readonly string[] DocAttributeNames =
        {
            "title", "subject", "authors", "keywords", "r_object_type", "owner_name", "r_version_label",
            "r_lock_date", "r_lock_owner", "r_creation_date", "r_creator_name", "a_content_type",
            "r_content_size", "object_name", "r_modify_date"
        };

        public string m_ConnectorName = "Documentum";
        private Session m_Session;

        public string[] GetDocbaseNames()
        {
            return ContentServer.GetDocbases();
        }

        public bool StartSession(AuthenticationStrings auth)
        {
            m_Session = ContentServer.Connect(auth.docbase, auth.user, auth.password);
            return m_Session != null;
        }

        public string CurrentRepositoryUser()
        {
            return m_Session.User;
        }

        public string GetHomeDir()
        {
            return m_Session.HomeCabinet;
        }

        /// <summary>
        /// CabTypePubAndUser leaves out the home cabinets of other users. Names start with the
        /// filter when one is given, and a max count of 0 means no limit.
        /// </summary>
        public string[] GetCabinets(CabType type, string filter, int maxCount)
        {
            var names = m_Session.GetCabinets().AsEnumerable();
            if (type == CabType.CabTypePubAndUser)
            {
                var others = m_Session.Users.Where(u => u != m_Session.User).ToArray();
                names = names.Where(n => !others.Contains(n));
            }
            return Limit(names, filter, maxCount);
        }

        public string[] GetFolderNames(string folderPath, string filter, int maxCount)
        {
            return Limit(m_Session.GetFolders(folderPath), filter, maxCount);
        }

        /// <summary>
        /// An empty extension lists every document; otherwise only those ending in "." + extension.
        /// </summary>
        public string[] GetFileNames(string folderPath, string filter, string extension, int maxCount)
        {
            var names = m_Session.GetDocuments(folderPath).AsEnumerable();
            if (!string.IsNullOrEmpty(extension))
                names = names.Where(n => n.EndsWith("." + extension, StringComparison.OrdinalIgnoreCase));
            return Limit(names, filter, maxCount);
        }

        public bool GetDocumentProperties(string documentPath, ref DocumentumDocument document)
        {
            var record = m_Session.GetDocument(documentPath);
            if (record == null)
                return false;
            var dd = new DocumentumDocument(documentPath);
            foreach (var attribute in record.Attributes.Where(a => dd.Attributes.ContainsKey(a.Key)))
                dd.Attributes[attribute.Key] = attribute.Value;
            var name = documentPath.Substring(documentPath.LastIndexOf('/') + 1);
            dd.Attributes["object_name"] = name;
            dd.Attributes["r_content_size"] = record.Size.ToString(CultureInfo.InvariantCulture);
            dd.Attributes["r_modify_date"] = record.Modified.ToString("g");
            var dot = name.LastIndexOf('.');
            dd.DosExtension = dot > 0 ? name.Substring(dot) : string.Empty;
            dd.Size = record.Size;
            dd.IsReadOnly = !record.CanWrite;
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(documentPath));
                dd.DocumentID = "09" + BitConverter.ToString(hash, 0, 7).Replace("-", "").ToLowerInvariant();
            }
            dd.IsRetrieved = true;
            document = dd;
            return true;
        }

        /// <summary>
        /// There is no shell to ask for the icon of a file type, so every extension gets a blank
        /// 16x16 placeholder.
        /// </summary>
        public Icon GetAssociatedIcon(string extension)
        {
            using (var bitmap = new Bitmap(16, 16))
                return Icon.FromHandle(bitmap.GetHicon());
        }

        public bool DoesUserHaveWritePermission(string folderPath)
        {
            return m_Session.CanWrite(folderPath);
        }

        public bool CreateFolder(string name, string parentFolder)
        {
            return m_Session.CreateFolder(parentFolder, name);
        }

        private static string[] Limit(System.Collections.Generic.IEnumerable<string> names, string filter, int maxCount)
        {
            if (!string.IsNullOrEmpty(filter))
                names = names.Where(n => n.StartsWith(filter, StringComparison.OrdinalIgnoreCase));
            return (maxCount > 0 ? names.Take(maxCount) : names).ToArray();
        }
    }
}
