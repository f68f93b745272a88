using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Lanratia.PhoneMiner.Blackberry.Fields;

namespace Lanratia.PhoneMiner.Blackberry
{
    /// <summary>
    /// One database of a BlackBerry backup; each subclass turns the raw fields of its records into
    /// named fields.
    /// </summary>
    public abstract class IpdDatabase : IBackupDatabase
    {
        protected IpdDatabase(IBlackberryBackup document, ushort id, string name)
        {
            this.Document = document;
            this.Id = id;
            this.Name = name;
            this.Records = new List<IpdRecord>();
        }

        public IBlackberryBackup Document { get; private set; }
        public ushort Id { get; private set; }
        public string Name { get; private set; }
        public List<IpdRecord> Records { get; private set; }

        protected Dictionary<string, BackupFieldInfo> KnownFields { get; set; }

        public abstract void AddField(IpdRecord record, int fieldType, byte[] rawData);

        /// <summary>
        /// A repeated array field (such as several "To" fields) is merged into the one the record
        /// already holds, so each name appears once.
        /// </summary>
        protected void AddField(IpdRecord record, IpdField field)
        {
            field.Record = record;
            IArrayField existing = field is IArrayField
                ? record.Fields.FirstOrDefault(e => e.Name == field.Name) as IArrayField
                : null;

            if (existing != null)
                existing.Merge((IArrayField)field);
            else
                record.Fields.Add(field);
        }

        protected abstract void LoadKnownFields();

        /// <summary>
        /// Reads the embedded field table: one Field element per field, with Name, DisplayName and
        /// the optional IsPrimary and IsHidden flags.
        /// </summary>
        protected Dictionary<string, BackupFieldInfo> LoadKnownFields(string resourceName)
        {
            using (var stream = typeof(IpdDatabase).Assembly.GetManifestResourceStream(resourceName))
            {
                return XDocument.Load(stream).Root.Elements("Field")
                    .Select(e => new BackupFieldInfo((string)e.Attribute("Name"), (string)e.Attribute("DisplayName"),
                        (bool?)e.Attribute("IsPrimary") ?? false, (bool?)e.Attribute("IsHidden") ?? false))
                    .ToDictionary(e => e.Name);
            }
        }

        public IBackupRecord[] GetRecords()
        {
            return this.Records.ToArray();
        }

        public IBackupFieldInfo[] GetKnownFields()
        {
            if (this.KnownFields == null)
                LoadKnownFields();

            return this.KnownFields.Values.ToArray();
        }
    }

    public class IpdRecord : BackupRecord
    {
        public IpdRecord(IpdDatabase database, uint uniqueId)
            : base(uniqueId.ToString())
        {
            this.Database = database;
        }

        public IpdDatabase Database { get; private set; }
    }

    /// <summary>
    /// The databases of a backup, found by their id.
    /// </summary>
    public class IpdDatabaseCollection : System.Collections.ObjectModel.KeyedCollection<ushort, IpdDatabase>
    {
        protected override ushort GetKeyForItem(IpdDatabase item)
        {
            return item.Id;
        }
    }
}
