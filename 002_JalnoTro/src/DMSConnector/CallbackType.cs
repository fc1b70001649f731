/*
 * Lists the callback kinds passed to the plugin, from separator through menu item, as numbered COM
 * enum values, followed by the page insert, extract and attach actions.
 */
using System;
using System.Runtime.InteropServices;

namespace DMSConnector
{
    /// <summary>
    /// Defines the modes the OpenFile method can be called.
    /// </summary>
    [Guid("4156538E-D4FC-4CB8-AFB4-7CF4D656675B")]
    [TypeIdentifier("e1001bdb-3037-4cfd-a86b-21e29d151335", "DMSConnector.CallbackType")]
    public enum CallbackType
    {
        /// <summary>
        /// Separator
        /// </summary>
        CALLBACK_SEPARATOR = 0,
        /// <summary>
        /// Open document
        /// </summary>
        CALLBACK_OPEN = 1,
        /// <summary>
        /// Save document
        /// </summary>
        CALLBACK_SAVE = 2,
        /// <summary>
        /// Toolbar / Menu
        /// </summary>
        CALLBACK_MENUITEM = 3,
        /// <summary>
        /// Implicit values continue after CALLBACK_MENUITEM = 3, so these are 4, 5 and 6; adding a
        /// member above them shifts their numbers.
        /// </summary>
        CALLBACK_INSERTFROM,
        CALLBACK_EXTRACTTO,
        CALLBACK_ATTACHFROM,
    }
}
