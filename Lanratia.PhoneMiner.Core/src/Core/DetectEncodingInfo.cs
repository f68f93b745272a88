/*
 * Holds one detected language and code page, with its document percentage and confidence.
 */
namespace Lanratia.PhoneMiner.Core
{
    internal struct DetectEncodingInfo
    {
        public uint nLangID;
        public uint nCodePage;
        public int nDocPercent;
        public int nConfidence;
    }
}
