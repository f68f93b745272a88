/*
 * Describes a known field: its internal and display names and its primary and hidden flags.
 */
namespace Lanratia.PhoneMiner
{
    public interface IBackupFieldInfo
    {
        // Properties
        string Name { get; }
        string DisplayName { get; }
        bool IsPrimary { get; }
        bool IsHidden { get; }
    }
}
