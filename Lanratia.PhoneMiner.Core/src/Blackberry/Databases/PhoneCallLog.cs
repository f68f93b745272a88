/*
 * Maps raw call-log record fields to typed fields: type 4 becomes the call time, 2 the direction
 * and 12 the number, and every other type is dropped. KnownFields is loaded by this type's full
 * name and kept in an instance field.
 */
using System;
using System.Collections.Generic;

using Lanratia.PhoneMiner.Blackberry.Fields;

namespace Lanratia.PhoneMiner.Blackberry.Databases
{
    public class PhoneCallLog : IpdDatabase
    {
        public enum CallDirection
        {
            Incoming,
            Outgoing,
            Incoming_,
            Outgoing_
        }

        public PhoneCallLog(IBlackberryBackup document, UInt16 id, String name) : base(document, id, name)
        {
        }

        private Dictionary<String, BackupFieldInfo> knownFields;
        public override void AddField(IpdRecord record, Int32 fieldType, Byte[] rawData)
        {
            switch (fieldType)
            {
                case 4:
                    AddField(record, new DateTime8Field(4, "Time", rawData));
                    break;
                case 2:
                    // Only the first byte picks the direction, and the cast is unchecked: 1 gives
                    // Outgoing, 3 gives Outgoing_, and 7 gives an unnamed CallDirection value. An
                    // empty array throws when the lambda runs.
                    AddField(record, new EnumField<CallDirection>(2, "Direction", rawData, bytes=> (CallDirection)bytes[0]));
                    break;
                case 12:
                    AddField(record, new StringField(record, 12, "Number", rawData));
                    break;
            }
        }
        protected override void LoadKnownFields()
        {
            KnownFields = knownFields ??
                (knownFields = LoadKnownFields("Lanratia.PhoneMiner.Core.Blackberry.Databases.PhoneCallLog"));
        }
    }
}
