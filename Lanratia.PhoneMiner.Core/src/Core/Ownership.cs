/*
 * Two-state ownership flag; None is 0, so it is the default value.
 */
namespace Lanratia.PhoneMiner.Core
{
    public enum Ownership
    {
        None = 0,
        Owns
    }
}
