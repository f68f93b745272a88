/*
 * Text encodings for a field's bytes, with not-applicable and unknown cases.
 */
namespace Lanratia.PhoneMiner.Blackberry.Fields
{
    public enum StringEncodingType
    {
        NotApplicable,
        Unknown,
        ANSI,
        Unicode
    }
}
