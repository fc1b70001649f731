/*
 * Holds a shared integer error-code constant, E_CANCELLED, for callers to compare results against.
 */
namespace DocumentumAPI
{
    public abstract class ERRORS
    {
        public const int E_CANCELLED = -2147221492;
    }
}
