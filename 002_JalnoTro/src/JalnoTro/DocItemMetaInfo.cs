/*
 * Describes one repository folder or file and links it to a locally cached copy. Server metadata
 * is read from the wrapped DocumentumDocument's attributes, and local paths come from the static
 * root plus the repository folder. Serialize writes the struct to an .xml sidecar beside the
 * cached file, and CheckLocalFile later reads that sidecar back with Deserialize and compares it
 * with the current server values. Because this is a struct, flag changes affect only the variable
 * the method is called on, not copies held elsewhere.
 */
#region

using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using DMSConnector;
using DocumentumAPI;

#endregion

namespace JalnoTro
{
    /// <summary>
    /// DataContractSerializer stores this [Serializable] struct field by field, including the
    /// private flags and dd; the static root path is never written.
    /// </summary>
    [Serializable]
    public struct DocItemMetaInfo
    {
        public enum ItemTypes
        {
            Folder = 0,
            File   = 1
        }


        /// <summary>
        /// Shared by all instances and prefixed to the relative folder with no separator added, so
        /// it must end with its own backslash.
        /// </summary>
        public static string _userLocalDocumentPath;

        public ItemTypes     itemType;
        public OpenMode      openMode;
        public string        parentFolder;
        public string        fileName;
        private bool         _hasLocalCopy;
        private bool         _isLocalCheckedOut;
        private bool         _isLocalSameAsServer;
        public DocumentumDocument dd;

        /// <summary>
        /// A default-constructed value instead leaves dd null, as the temporary in CheckLocalFile
        /// does until Deserialize replaces it.
        /// </summary>
        public DocItemMetaInfo(ItemTypes _itemType, string _parentFolder, string _fileName)
        {
            itemType      = _itemType;
            parentFolder  = _parentFolder;
            fileName      = _fileName;
            openMode      = OpenMode.OPEN_READWRITE;
            _hasLocalCopy = false;
            _isLocalCheckedOut = false;
            _isLocalSameAsServer = false;
            dd = new DocumentumDocument("");
        }

        public bool hasLocalCopy
        {
            get { return _hasLocalCopy; }
        }

        public bool isLocalCheckedOut
        {
            get { return _isLocalCheckedOut; }
        }

        public bool isLocalSameAsServer
        {
            get { return _isLocalSameAsServer; }
        }

        public string documentID
        {
            get { return dd.DocumentID; }
        }

        public string extension
        {
            get { return dd.DosExtension; }
        }

        public string version
        {
            get { return dd.Attributes[DocumentumAPIFull.DocAttributeNames[6]]; }
        }

        public string checkedOutDate
        {
            get { return dd.Attributes[DocumentumAPIFull.DocAttributeNames[7]]; }
            set { dd.Attributes[DocumentumAPIFull.DocAttributeNames[7]] = value; }
        }

        public string checkedOutBy
        {
            get { return dd.Attributes[DocumentumAPIFull.DocAttributeNames[8]]; }
        }

        public string owner
        {
            get { return dd.Attributes[DocumentumAPIFull.DocAttributeNames[5]]; }
        }

        public string modifiedDate
        {
            get { return dd.Attributes[DocumentumAPIFull.DocAttributeNames[14]]; }
        }

        /// <summary>
        /// Picks the largest unit the size reaches by dividing it. 1,572,864 bytes passes the
        /// megabyte test and prints "1.5 MB", and 2,048 prints "2 KB". With an integer size,
        /// anything under 1,024 falls through to bytes.
        /// </summary>
        public string FormattedSize
        {
            get
            {
                var file_size = dd.Size;
                string sSize;

                if (file_size / 1048576 > 0)
                    sSize = String.Format("{0:0.##} MB", file_size / (double) 1048576);
                else if (file_size / 1024 > 0)
                    sSize = String.Format("{0:0} KB", file_size / (double) 1024);
                else
                    sSize = String.Format("{0:0} B", file_size);
                return sSize;
            }
        }


        public bool IsCheckedOut()
        {
            return checkedOutDate.Length > 0;
        }

        /// <summary>
        /// Falls back to the file name when the title attribute is empty, and drops a trailing
        /// extension except for PDFs. "report.docx" with extension ".docx" gives "report", while
        /// "scan.pdf" stays whole.
        /// </summary>
        public string Title
        {
            get
            {
                var strTitle = dd.Attributes[DocumentumAPIFull.DocAttributeNames[0]];
                if (strTitle == null || strTitle == string.Empty)
                {
                    strTitle = fileName;
                    if (string.Compare(extension, ".pdf", StringComparison.OrdinalIgnoreCase) != 0 && strTitle.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                        strTitle = fileName.Remove(fileName.Length - extension.Length);
                }

                return strTitle;
            }
        }

        public string fullPath
        {
            get
            {
                if (itemType == ItemTypes.File)
                    return parentFolder + "/" + fileName;
                return parentFolder;
            }
        }

        /// <summary>
        /// Adds the document's extension only when the name lacks it, so name "report" with ".doc"
        /// gives localFolder + "report.doc"; folders have no local path.
        /// </summary>
        public string localPath
        {
            get
            {
                if (itemType == ItemTypes.File)
                {
                    if (string.IsNullOrEmpty(extension) || fileName.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                        return localFolder + fileName;
                    return localFolder + fileName + extension;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Turns the repository folder into a relative Windows path under the local root, so
        /// "/Cabinet/Sub/" becomes Cabinet\Sub\; a null or empty folder maps to the root itself.
        /// </summary>
        public string localFolder
        {
            get
            {
                var str = string.Empty;
                if (parentFolder != null && parentFolder != string.Empty)
                    str = parentFolder.Trim('/').Replace('/', '\\') + "\\";
                return _userLocalDocumentPath + str;
            }
        }

        public string localMetaInfo
        {
            get
            {
                if (itemType == ItemTypes.File)
                    return localPath + ".xml";
                return string.Empty;
            }
        }

        public bool CanCheckOut(string currentUser)
        {
            return (String.IsNullOrEmpty(checkedOutBy) || checkedOutBy == currentUser) && (!dd.IsReadOnly);
        }

        public bool IsReadOnly()
        {
            return dd.IsReadOnly;
        }

        public bool IsValidWorkFile()
        {
            return string.Compare(extension, ".pdf", StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Overwrites any earlier sidecar; folders have an empty localPath and write nothing.
        /// </summary>
        public void Serialize()
        {
            if (localPath != string.Empty)
            {
                var fs = new FileStream(localMetaInfo, FileMode.Create);
                try
                {
                    var serializer = new DataContractSerializer(typeof(DocItemMetaInfo));
                    serializer.WriteObject(fs, this);
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Replaces the whole struct, private flags included, with the value read from the file,
        /// and reports false if reading or parsing fails. The stream is opened before the try, so a
        /// missing file throws rather than returning false.
        /// </summary>
        public bool Deserialize(string fromFile)
        {
            var fs = new FileStream(fromFile, FileMode.Open);
            var reader = XmlDictionaryReader.CreateTextReader(fs, new XmlDictionaryReaderQuotas());
            try
            {
                var ser = new DataContractSerializer(typeof(DocItemMetaInfo));
                this = (DocItemMetaInfo)ser.ReadObject(reader, true);
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                reader.Close();
                fs.Close();
            }
            return true;
        }

        /// <summary>
        /// Resets all three flags first, so a stale true never survives. Only when both the cached
        /// copy and its sidecar exist and the sidecar parses does it set hasLocalCopy and return
        /// true.
        /// </summary>
        public bool CheckLocalFile()
        {
            _hasLocalCopy = false;
            _isLocalSameAsServer = false;
            _isLocalCheckedOut = false;
            if (itemType == ItemTypes.File && localPath != string.Empty && File.Exists(localPath) && File.Exists(localMetaInfo))
            {
                var lmi = new DocItemMetaInfo();
                if (lmi.Deserialize(localMetaInfo))
                {
                    _hasLocalCopy = true;
                    // The copy counts as current only if path, owner and version all match what
                    // was stored when the sidecar was written.
                    if (lmi.fullPath == fullPath && lmi.owner == owner && lmi.version == version)
                        _isLocalSameAsServer = true;
                    _isLocalCheckedOut = lmi.IsCheckedOut();
                    return true;
                }
            }
            return false;
        }
    }
}
