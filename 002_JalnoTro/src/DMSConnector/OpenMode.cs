using System;
using System.Runtime.InteropServices;

namespace DMSConnector
{
    /// <summary>
    /// Defines the modes a document can be opend with.
    /// </summary>
    [Guid("9AED632E-E22C-4C60-A727-702A6B815AC0")]
    [TypeIdentifier("e1001bdb-3037-4cfd-a86b-21e29d151335", "DMSConnector.OpenMode")]
    public enum OpenMode
    {
        /// <summary>
        /// The current selected file can not be checked out (read-only)
        /// </summary>
        OPEN_NONE = 0,
        /// <summary>
        /// The current selected file has been checked out and is now locked. Only GetFirstFile() / GetNextFile() returns files with Read/Write access, 
        /// GetFirstItem() / GetNextItem() return a list of files with Read-Only / Read-Write access.
        /// </summary>
        OPEN_READWRITE,
        /// <summary>
        /// The current selected file can not be checked out.
        /// </summary>
        OPEN_READONLY,
    }
}
