/*
 * Turns raw memo record fields into named string fields, with type 1 as the title and type 2 as
 * the memo text. LoadKnownFields fills KnownFields from a lookup keyed by this type's full name,
 * and caches the result in an instance field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanratia.PhoneMiner.Blackberry.Fields;

namespace Lanratia.PhoneMiner.Blackberry.Databases
{
    public class Memos : IpdDatabase
    {

        public Memos(IBlackberryBackup document, UInt16 id, String name) : base(document, id, name)
        {
        }

        private Dictionary<String, BackupFieldInfo> knownFields;
        public override void AddField(IpdRecord record, Int32 fieldType, Byte[] rawData)
        {
            // Any field type other than 1 or 2 falls through the switch and adds nothing to the
            // record.
            switch (fieldType)
            {
                case 1:
                    AddField(record, new StringField(record, 1, "Title", rawData.ToArray()));
                    break;
                case 2:
                    AddField(record, new StringField(record, 2, "Memo", rawData.ToArray()));
                    break;
            }
        }
        protected override void LoadKnownFields()
        {
            KnownFields = knownFields ??
                (knownFields = LoadKnownFields("Lanratia.PhoneMiner.Core.Blackberry.Databases.Memos"));
        }
    }
}
