/*
 * Kinds of iPhone backup layout; Unknown comes first, so it is the default.
 */
namespace Lanratia.PhoneMiner.Iphone
{
    public enum IphoneBackupType
    {
        Unknown,
        Mdbackup,
        MddataMdinfo,
        Extensionless
    }
}
