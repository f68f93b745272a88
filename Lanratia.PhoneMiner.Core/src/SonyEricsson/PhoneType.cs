/*
 * Combinable phone kinds with one bit each, so Voice | Cell is 0x9.
 */
using System;

namespace Lanratia.PhoneMiner.SonyEricsson
{
    [Flags]
    public enum PhoneType
    {
        Voice = 0x1,
        Fax = 0x2,
        Messenger = 0x4,
        Cell = 0x8,
        Pager = 0x10
    }
}
