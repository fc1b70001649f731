using System;
using System.Runtime.InteropServices;

namespace DMSConnector
{
    /// <summary>
    /// The type of the selected file, return by IInfo.GetSelectType()
    /// </summary>
    [Guid("44F0ABD7-A58F-4845-A216-6F7AE88A9E98")]
    [TypeIdentifier("e1001bdb-3037-4cfd-a86b-21e29d151335", "DMSConnector.SelectType")]
    public enum SelectType
    {
        /// <summary>Nothing selected (file does not exist)</summary>
        SELECT_DEFAULT,
        /// <summary>Single files are selected</summary>
        SELECT_SINGLE_FILE,
        /// <summary>No conversion takes places for this file ex: OPEN_READONLY (Archive)!</summary>
        SELECT_NO_CONVERT,
    }
}
