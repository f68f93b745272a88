/*
 * Common backup contract: a display name, a settable record limit and its databases.
 */
namespace Lanratia.PhoneMiner
{
    public interface IBackup
    {
        // Properties
        string DisplayName { get; }
        int RecordsLimit { get; set; }

        // Methods
        IBackupDatabase[] GetDatabases();
    }
}
