// Stand-in for the DropNet client library and the Dropbox service, which no registry serves and
// which cannot be reached here. Only the members the Dropbox connector calls are here.
// The account is a local folder: the DROPBOX_FOLDER environment variable (default
// dropbox-account in the temp folder) is the root "/" of the account's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace DropNet.Models
{
    /// <summary>The user's access token and secret; a client without one is not logged in.</summary>
    public class UserLogin
    {
        public string Token { get; set; }
        public string Secret { get; set; }
    }

    /// <summary>What the account knows of a file or folder.</summary>
    public class MetaData
    {
        public string Path { get; set; }
        public bool Is_Dir { get; set; }
        public long Bytes { get; set; }
        public List<MetaData> Contents { get; set; }
    }
}

namespace DropNet.Exceptions
{
    public class DropboxException : Exception
    {
        internal DropboxException(HttpStatusCode statusCode, string message) : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }
}

namespace DropNet
{
    using DropNet.Exceptions;
    using DropNet.Models;

    public class DropNetClient
    {
        readonly string root;

        /// <summary>The application's key and secret stay unused: the stand-in service is the local folder.</summary>
        public DropNetClient(string apiKey, string appSecret)
        {
            string folder = Environment.GetEnvironmentVariable("DROPBOX_FOLDER");
            root = Path.GetFullPath(string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "dropbox-account") : folder);
        }

        public UserLogin UserLogin { get; set; }

        /// <summary>Describes the file or folder at the account path ("/" is the root); a folder
        /// lists what it holds.</summary>
        public MetaData GetMetaData(string path)
        {
            if (UserLogin == null || string.IsNullOrEmpty(UserLogin.Token))
            {
                throw new DropboxException(HttpStatusCode.Unauthorized, "The client is not logged in.");
            }
            string local = Path.GetFullPath(Path.Combine(root, (path ?? "").TrimStart('/', '\\')));
            if (!File.Exists(local) && !Directory.Exists(local))
            {
                throw new DropboxException(HttpStatusCode.NotFound, "Path '" + path + "' not found");
            }
            MetaData meta = Describe(local);
            if (meta.Is_Dir)
            {
                meta.Contents = new List<MetaData>();
                foreach (string entry in Directory.GetFileSystemEntries(local))
                {
                    meta.Contents.Add(Describe(entry));
                }
                meta.Contents.Sort((a, b) => string.CompareOrdinal(a.Path, b.Path));
            }
            return meta;
        }

        MetaData Describe(string local)
        {
            bool isDir = Directory.Exists(local);
            string path = "/" + local.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
            return new MetaData { Path = path, Is_Dir = isDir, Bytes = isDir ? 0 : new FileInfo(local).Length };
        }
    }
}
