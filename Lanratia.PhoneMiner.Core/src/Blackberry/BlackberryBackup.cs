using System;
using System.IO;
using System.Linq;
using System.Text;

using Lanratia.PhoneMiner.Blackberry.Databases;

namespace Lanratia.PhoneMiner.Blackberry
{
    /// <summary>
    /// Reads a BlackBerry .ipd backup: the header, the database names and the records of the
    /// databases that have a class here; the records of other databases are skipped.
    /// </summary>
    public class BlackberryBackup : IBlackberryBackup
    {
        private const string Signature = "Inter@ctive Pager Backup/Restore File";

        public BlackberryBackup()
        {
            this.Databases = new IpdDatabaseCollection();
        }

        public string FileName { get; set; }
        public Encoding Encoding { get; private set; }
        public bool IsEncrypted { get; private set; }
        public IpdDatabaseCollection Databases { get; private set; }
        /// <summary>
        /// The most records read from the file; 0 reads them all.
        /// </summary>
        public int RecordsLimit { get; set; }

        public string DisplayName
        {
            get { return Path.GetFileName(this.FileName); }
        }

        public IBackupDatabase[] GetDatabases()
        {
            return this.Databases.ToArray();
        }

        /// <summary>
        /// An encrypted backup loaded without a password only sets IsEncrypted; with a password it
        /// throws, since how its records are encrypted is not publicly known.
        /// </summary>
        public void Load(string fileName, Encoding encoding, string password = null)
        {
            this.FileName = fileName;
            this.Encoding = encoding;
            this.Databases.Clear();

            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                if (Encoding.ASCII.GetString(reader.ReadBytes(Signature.Length)) != Signature)
                    throw new InvalidDataException(string.Format("'{0}' is not a BlackBerry backup (.ipd) file.", this.DisplayName));

                // An encrypted backup has a space and ten more bytes before the line feed.
                this.IsEncrypted = reader.ReadByte() == 0x20;
                if (this.IsEncrypted)
                {
                    if (password == null)
                        return;
                    throw new NotSupportedException(string.Format("'{0}' is password-protected. Its encryption is not publicly documented, so it cannot be opened.", this.DisplayName));
                }

                reader.ReadByte(); // version
                int count = reader.ReadByte() << 8 | reader.ReadByte();
                reader.ReadByte(); // separator
                for (ushort id = 0; id < count; id++)
                {
                    string name = encoding.GetString(reader.ReadBytes(reader.ReadUInt16())).TrimEnd('\0');
                    IpdDatabase database = CreateDatabase(id, name);
                    if (database != null)
                        this.Databases.Add(database);
                }

                ReadRecords(reader);
            }
        }

        private void ReadRecords(BinaryReader reader)
        {
            int read = 0;
            while (reader.BaseStream.Position < reader.BaseStream.Length && (this.RecordsLimit <= 0 || read < this.RecordsLimit))
            {
                ushort id = reader.ReadUInt16();
                if (id == 0xFFFF)
                    return;

                byte[] data = reader.ReadBytes(reader.ReadInt32());
                if (!this.Databases.Contains(id))
                    continue;

                IpdDatabase database = this.Databases[id];
                var record = new IpdRecord(database, BitConverter.ToUInt32(data, 3));
                // The version, handle and unique id come first; then each field is a length, a type and its data.
                for (int offset = 7; offset + 3 <= data.Length; )
                {
                    int length = BitConverter.ToUInt16(data, offset);
                    database.AddField(record, data[offset + 2], data.Skip(offset + 3).Take(length).ToArray());
                    offset += 3 + length;
                }

                database.Records.Add(record);
                read++;
            }
        }

        private IpdDatabase CreateDatabase(ushort id, string name)
        {
            switch (name)
            {
                case "Memos":
                    return new Memos(this, id, name);
                case "Tasks":
                    return new Tasks(this, id, name);
                case "Phone Call Logs":
                    return new PhoneCallLog(this, id, name);
                case "SMS Messages":
                    return new SmsMessages(this, id, name);
                case "Messages":
                    return new Messages(this, id, name);
                default:
                    return null;
            }
        }
    }
}
