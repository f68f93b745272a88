/*
 * Converts raw task record fields into typed fields: strings for notes, subject and categories,
 * dates for due and reminder times, and one-byte enums for status and priority. Unlisted field
 * types are ignored. KnownFields comes from a lookup keyed by this type's full name and is cached
 * per instance.
 */
using System;
using System.Collections.Generic;

using Lanratia.PhoneMiner.Blackberry.Fields;

namespace Lanratia.PhoneMiner.Blackberry.Databases
{
    public class Tasks : IpdDatabase
    {
        /// <summary>
        /// Numbering starts at 1, so status byte 1 is InProgress and 3 is Waiting, while a byte of
        /// 0 or 4 casts to a value with no name.
        /// </summary>
        public enum TaskStatus
        {
            InProgress = 1,
            Completed,
            Waiting
        }
        /// <summary>
        /// Unlike TaskStatus, these values start at 0: byte 0 is High, 1 is Normal and 2 is Low.
        /// </summary>
        public enum TaskPriority
        {
            High,
            Normal,
            Low
        }

        public Tasks(IBlackberryBackup document, UInt16 id, String name) : base(document, id, name)
        {
        }

        private Dictionary<String, BackupFieldInfo> knownFields;
        public override void AddField(IpdRecord record, Int32 fieldType, Byte[] rawData)
        {
            switch (fieldType)
            {
                // Note
                case 3:
                    AddField(record, new StringField(record, 3, "Notes", rawData));
                    break;
                // Subject
                case 2:
                    AddField(record, new StringField(record, 2, "Task", rawData));
                    break;
                // Due
                case 6:
                    AddField(record, new DateTime4Field(6, "DueDate", rawData));
                    break;
                // Status
                case 9:
                    // Only the first byte is read, and the cast is unchecked; an empty array
                    // throws IndexOutOfRangeException once the lambda runs.
                    AddField(record, new EnumField<TaskStatus>(9, "Status", rawData,
                        bytes => (TaskStatus)bytes[0]));
                    break;
                // Priority
                case 10:
                    AddField(record, new EnumField<TaskPriority>(10, "Priority", rawData,
                        bytes => (TaskPriority)bytes[0]));
                    break;
                case 15:
                    AddField(record, new DateTime4Field(15, "Reminder", rawData));
                    break;
                // Category
                case 17:
                    AddField(record, new StringField(record, 17, "Categories", rawData));
                    break;
            }
        }
        protected override void LoadKnownFields()
        {
            // The lookup runs on the first call, and later calls on the same instance reuse it
            // unless it returned null.
            KnownFields = knownFields ?? 
                (knownFields = LoadKnownFields("Lanratia.PhoneMiner.Core.Blackberry.Databases.Tasks"));
        }
    }
}
