/*
 * Maps raw field bytes from a BlackBerry SMS database to typed fields by field type, ignoring
 * types it doesn't list, and caches its known-field table after the first load.
 */
using System.Collections.Generic;
using System.Linq;
using Lanratia.PhoneMiner.Blackberry.Fields;


namespace Lanratia.PhoneMiner.Blackberry.Databases
{
    public class SmsMessages : IpdDatabase
    {
        public enum Folder
        {
            Outbox = 0,
            Inbox = 1
        }

        private Dictionary<string, BackupFieldInfo> knownFields;

        public SmsMessages(IBlackberryBackup document, ushort id, string name)
            : base(document, id, name)
        {
        }

        public override void AddField(IpdRecord record, int fieldType, byte[] rawData)
        {
            switch (fieldType)
            {
                case 1:
                    // The date is the 8 bytes at offsets 0x15 to 0x1C (21 to 28), stored under id
                    // 50 rather than 1.
                    this.AddField(record, new DateTime8Field(50, "Received", rawData.Skip(0x15).Take(8).ToArray()));
                    return;

                case 2:
                    // The phone number follows a 4-byte prefix.
                    this.AddField(record, new StringField(record, 2, "PhoneNumber", rawData.Skip(4).ToArray()));
                    return;

                case 4:
                    this.AddField(record, new StringField(record, 4, "Content", rawData));
                    return;

                case 11:
                    // The folder is the first byte; a value other than 0 or 1 still casts, giving
                    // an unnamed Folder value.
                    this.AddField(record, new EnumField<Folder>(11, "Folder", rawData, bytes => (Folder)bytes[0]));
                    return;
            }
        }

        protected override void LoadKnownFields()
        {
            this.KnownFields = knownFields ?? (knownFields = LoadKnownFields("Lanratia.PhoneMiner.Core.Blackberry.Databases.SmsMessages"));
        }
    }
}
