// Stand-in for the interop assembly of the host program's DMSConnector type library. 002 embeds
// these enums as local (TypeIdentifier) types, which a compiler resolves only against this
// canonical assembly; the values are 002's.
using System.Runtime.InteropServices;

[assembly: ImportedFromTypeLib("DMSConnector")]
[assembly: Guid("e1001bdb-3037-4cfd-a86b-21e29d151335")]

namespace DMSConnector
{
    [Guid("9AED632E-E22C-4C60-A727-702A6B815AC0")]
    public enum OpenMode
    {
        OPEN_NONE = 0,
        OPEN_READWRITE,
        OPEN_READONLY,
    }

    [Guid("4156538E-D4FC-4CB8-AFB4-7CF4D656675B")]
    public enum CallbackType
    {
        CALLBACK_SEPARATOR = 0,
        CALLBACK_OPEN,
        CALLBACK_SAVE,
        CALLBACK_MENUITEM,
        CALLBACK_INSERTFROM,
        CALLBACK_EXTRACTTO,
        CALLBACK_ATTACHFROM,
    }
}
