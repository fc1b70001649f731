// Stand-in for the Evernote client libraries (EDAM types and the EvernoteSharp wrapper) and the
// Evernote service, which no registry serves. Only the members the connectors call are here.
// The service is a local folder: the EVERNOTE_STORE environment variable (default
// evernote-store in the temp folder) holds one subfolder per notebook, named by its GUID, and
// one XML file per note in it, its name starting with the time it was stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Evernote.EDAM.Type
{
    public class Notebook
    {
        public string Guid { get; set; }
    }

    public class Note
    {
        public string Guid { get; set; }
        public string Title { get; set; }
        public string NotebookGuid { get; set; }
        public List<Resource> Resources { get; set; }
    }

    public class Resource
    {
        public string Guid { get; set; }
        public ResourceAttributes Attributes { get; set; }
    }

    public class ResourceAttributes
    {
        public string FileName { get; set; }
    }
}

namespace Evernote.EDAM.NoteStore
{
    using Evernote.EDAM.Type;

    public class NoteFilter
    {
        public string NotebookGuid { get; set; }
        public bool Ascending { get; set; }
    }

    public class NoteList
    {
        public int TotalNotes { get; set; }
        public List<Note> Notes { get; set; }
    }
}

namespace Evernote.EDAM.Error
{
    public class EDAMUserException : Exception
    {
        public EDAMUserException(string message) : base(message) { }
    }
}

namespace EvernoteSharp
{
    using Evernote.EDAM.Error;
    using Evernote.EDAM.NoteStore;
    using Evernote.EDAM.Type;

    public class StoreFactory
    {
        /// <summary>The service address and the application's key stay unused: the stand-in service
        /// is the local folder.</summary>
        public StoreFactory(Uri baseUri, string consumerKey, string consumerSecret)
        {
        }

        /// <summary>The note store of the account: the local folder the setting names.</summary>
        public NoteStoreWrapper CreateNoteStore()
        {
            string folder = Environment.GetEnvironmentVariable("EVERNOTE_STORE");
            return new NoteStoreWrapper(string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "evernote-store") : folder);
        }

        /// <summary>Logs a user in and gives the account's note store. The accounts are the lines
        /// "user password" (tab between) of the store's users.txt; an unknown user or a wrong
        /// password is rejected with EDAMUserException.</summary>
        public NoteStoreWrapper CreateNoteStore(string username, string password)
        {
            NoteStoreWrapper store = CreateNoteStore();
            if (!File.ReadLines(Path.Combine(store.Folder, "users.txt")).Contains(username + "\t" + password))
            {
                throw new EDAMUserException("username or password invalid");
            }
            return store;
        }
    }

    public class NoteStoreWrapper
    {
        static readonly XmlSerializer Serializer = new XmlSerializer(typeof(Note));
        readonly string folder;

        internal string Folder => folder;

        internal NoteStoreWrapper(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        /// <summary>Finds the notes of a notebook (of all notebooks when the filter names none) in
        /// creation order, and gives the total and up to maxNotes of them from offset on.</summary>
        public NoteList FindNotes(NoteFilter filter, int offset, int maxNotes)
        {
            if (offset < 0 || maxNotes < 0)
            {
                throw new EDAMUserException("offset and maxNotes must not be negative");
            }
            IEnumerable<string> notebooks = filter.NotebookGuid == null ? Directory.GetDirectories(folder) : new[] { NotebookFolder(filter.NotebookGuid) };
            List<FileInfo> files = notebooks.SelectMany(d => new DirectoryInfo(d).GetFiles("*.xml"))
                .OrderBy(f => f.Name, StringComparer.Ordinal).ToList();
            if (!filter.Ascending)
            {
                files.Reverse();
            }
            List<Note> notes = new List<Note>();
            foreach (FileInfo file in files.Skip(offset).Take(maxNotes))
            {
                using (FileStream stream = file.OpenRead())
                {
                    notes.Add((Note)Serializer.Deserialize(stream));
                }
            }
            return new NoteList { TotalNotes = files.Count, Notes = notes };
        }

        /// <summary>Stores a note, and its resources, in its notebook and returns it with the GUIDs
        /// the store gave it.</summary>
        public Note CreateNote(Note note)
        {
            if (string.IsNullOrEmpty(note.Title))
            {
                throw new EDAMUserException("Note.title is required");
            }
            string notebook = NotebookFolder(note.NotebookGuid);
            note.Guid = System.Guid.NewGuid().ToString();
            foreach (Resource resource in note.Resources ?? new List<Resource>())
            {
                resource.Guid = System.Guid.NewGuid().ToString();
            }
            using (FileStream stream = File.Create(Path.Combine(notebook, DateTime.UtcNow.Ticks.ToString("D19") + "-" + note.Guid + ".xml")))
            {
                Serializer.Serialize(stream, note);
            }
            return note;
        }

        string NotebookFolder(string notebookGuid)
        {
            string path = Path.Combine(folder, notebookGuid ?? "");
            if (string.IsNullOrEmpty(notebookGuid) || notebookGuid.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || !Directory.Exists(path))
            {
                throw new EDAMUserException("Notebook.guid " + notebookGuid + " not found");
            }
            return path;
        }
    }
}
