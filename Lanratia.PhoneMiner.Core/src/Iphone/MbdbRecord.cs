/*
 * Plain data for one backup entry: key, domain and path, link target, data hash, a 16-bit mode and
 * name/value string properties.
 */
namespace Lanratia.PhoneMiner.Iphone
{
    public struct MbdbRecord
    {
        public string Key;

        public string Domain;

        public string Path;

        public string LinkTarget;

        public string DataHash;

        public ushort Mode;

        public Property[] Properties;

        public struct Property
        {
            public string Name;

            public string Value;
        }
    }
}
