/*
 * A named database in a backup, giving its records and its known field descriptions.
 */
namespace Lanratia.PhoneMiner
{
    public interface IBackupDatabase
    {
        // Properties
        string Name { get; }

        // Methods
        IBackupRecord[] GetRecords();
        IBackupFieldInfo[] GetKnownFields();
    }
}
