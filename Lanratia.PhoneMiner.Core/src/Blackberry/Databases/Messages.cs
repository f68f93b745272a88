/*
 * Turns raw field bytes from a BlackBerry email database into typed, named fields on a record, and
 * supplies that database's cached known-field table. AddField uses the numeric field type to pick
 * the field class and how many leading bytes to skip; types it doesn't list add nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanratia.PhoneMiner.Blackberry.Fields;


namespace Lanratia.PhoneMiner.Blackberry.Databases
{
    public class Messages : IpdDatabase
    {
        /// <summary>
        /// Known-field table, filled on the first LoadKnownFields call and reused after that.
        /// </summary>
        private Dictionary<string, BackupFieldInfo> knownFields;

        public Messages(IBlackberryBackup document, ushort id, string name)
            : base(document, id, name)
        {
        }

        public override void AddField(IpdRecord record, int fieldType, byte[] rawData)
        {
            switch (fieldType)
            {
                case 0:
                    try
                    {
                        // Only the 4 bytes at offsets 0x24 to 0x27 (36 to 39) hold the received
                        // date, stored under id 1001 rather than 0; any exception is swallowed, so
                        // a bad date is dropped instead of reaching the caller.
                        this.AddField(record, new EmailDateTimeField(1001, "Received", rawData.Skip(0x24).Take(4).ToArray(), true));
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case 1:
                    // Recipient lists skip an 8-byte prefix before the string data.
                    this.AddField(record, new StringArrayField(record, 1, "To", rawData.Skip(8).ToArray()));
                    return;

                case 2:
                    this.AddField(record, new StringArrayField(record, 2, "Cc", rawData.Skip(8).ToArray()));
                    return;

                case 5:
                    this.AddField(record, new StringField(record, 5, "From", rawData.Skip(8).ToArray()));
                    return;

                case 6:
                    this.AddField(record, new StringField(record, 6, "Field6", rawData.Skip(8).ToArray()));
                    return;

                case 11:
                    this.AddField(record, new StringField(record, 11, "Subject", rawData));
                    return;

                case 12:
                    // Types 12, 0x18 and 0x8c all become a field named Body; only 0x8c is decoded
                    // as Unicode.
                    this.AddField(record, new EmailBodyField(record, 12, "Body", rawData));
                    return;

                case 0x18:
                    this.AddField(record, new EmailBodyField(record, 0x18, "Body", rawData));
                    return;

                case 0x8c:
                    this.AddField(record, new EmailBodyField(record, 0x8c, "Body", rawData, StringEncodingType.Unicode));
                    return;
            }
        }

        protected override void LoadKnownFields()
        {
            this.KnownFields = knownFields ?? (this.knownFields = LoadKnownFields("Lanratia.PhoneMiner.Core.Blackberry.Databases.Messages"));
        }
    }
}
