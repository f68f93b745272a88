/*
 * Contract for a Sony Ericsson backup loaded from a file with an optional password, exposing its
 * databases.
 */
namespace Lanratia.PhoneMiner.SonyEricsson
{
    public interface ISonyEricssonBackup : IBackup
    {
        // Properties
        DbkDatabaseCollection Databases { get; }
        int RecordsLimit { get; set; }

        // Methods
        void Load(string fileName, string password = null);
    }
}
