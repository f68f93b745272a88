/*
 * Contract for a BlackBerry backup loaded from a file with a given text encoding and an optional
 * password, exposing its databases and whether it is encrypted.
 */
using System.Text;

namespace Lanratia.PhoneMiner.Blackberry
{
    public interface IBlackberryBackup : IBackup
    {
        // Properties
        string FileName { get; set; }
        Encoding Encoding { get; }
        bool IsEncrypted { get; }
        IpdDatabaseCollection Databases { get; }
        int RecordsLimit { get; set; }

        // Methods
        void Load(string fileName, Encoding encoding, string password = null);
    }
}
