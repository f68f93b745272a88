using System.Collections.ObjectModel;

namespace Lanratia.PhoneMiner.SonyEricsson
{
    /// <summary>
    /// The databases of a Sony Ericsson backup. No reader fills it yet.
    /// </summary>
    public class DbkDatabaseCollection : Collection<IBackupDatabase>
    {
    }
}
