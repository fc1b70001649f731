using System;
using System.Runtime.InteropServices;

namespace DMSConnector
{
    /// <summary>
    /// If the close event was unplanned, then this code is returned in the CloseFile event.
    /// </summary>
    [Guid("679727AD-4DAC-42E0-8F96-4975B61F008B")]
    [TypeIdentifier("e1001bdb-3037-4cfd-a86b-21e29d151335", "DMSConnector.CloseReason")]
    public enum CloseReason
    {
        /// <summary>Default, no problems</summary>
        CLOSE_NORMAL,
        /// <summary>Closing is necessary, because file could not be opened</summary>
        CLOSE_CANNOTOPEN,
    }

}
