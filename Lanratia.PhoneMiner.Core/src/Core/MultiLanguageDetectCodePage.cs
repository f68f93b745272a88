/*
 * Code-page detection options as powers of two, so values can be or-ed together.
 */
namespace Lanratia.PhoneMiner.Core
{
    internal enum MultiLanguageDetectCodePage
    {
        None = 0x0,
        SevenBit = 0x1,
        EightBit = 0x2,
        Dbcs = 0x4,
        Html = 0x8,
        Number = 0x10
    }
}
