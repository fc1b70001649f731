/*
 * Base interfaces of the DFC operations declared in IDfOperations.cs, and the object id that a
 * check-in node returns. They come from the DFC client library; only what the derived interfaces
 * use is declared.
 */
namespace Documentum.Interop.DFC
{
    public interface IDfOperation
    {
        bool execute();
    }

    public interface IDfOperationNode
    {
    }

    public interface IDfId
    {
    }
}
