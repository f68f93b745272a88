/*
 * A backup record that gives its primary key and all its fields, with typed and string lookups by
 * field name, some overloads taking a fallback default.
 */
namespace Lanratia.PhoneMiner
{
    public interface IBackupRecord
    {
        // Methods
        string GetPrimaryKey();
        IBackupField[] GetFields();
        T Get<T>(string fieldName, T defaultValue);
        string GetString(string fieldName);
        string GetString(string fieldName, string defaultValue);
        string[] GetStringArray(string fieldName);
    }
}
