/*
 * A repository document's server-side values. Attributes holds every name of
 * DocumentumAPIFull.DocAttributeNames, empty until GetDocumentProperties fills them in and sets
 * IsRetrieved.
 */
using System;
using System.Collections.Generic;

namespace DocumentumAPI
{
    [Serializable]
    public class DocumentumDocument
    {
        public string Path;
        public string DocumentID = string.Empty;
        public string DosExtension = string.Empty;
        public long Size;
        public bool IsReadOnly;
        public bool IsRetrieved;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public DocumentumDocument(string path)
        {
            Path = path;
            foreach (var name in DocumentumAPIFull.DocAttributeNames)
                Attributes[name] = string.Empty;
        }
    }
}
