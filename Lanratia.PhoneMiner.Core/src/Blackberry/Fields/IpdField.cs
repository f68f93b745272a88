using System;

namespace Lanratia.PhoneMiner.Blackberry.Fields
{
    /// <summary>
    /// A field of a backup record: its type number, name and raw bytes, and the value decoded from
    /// them in Data.
    /// </summary>
    public abstract class IpdField : BackupField
    {
        protected IpdField(int fieldType, string name, byte[] rawData, Type dataType)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.RawData = rawData;
            this.DataType = dataType;
        }

        public int FieldType { get; private set; }
        public byte[] RawData { get; private set; }
    }

    public class EnumField<T> : IpdField
    {
        public EnumField(int fieldType, string name, byte[] rawData, Func<byte[], T> convert)
            : base(fieldType, name, rawData, typeof(T))
        {
            this.Data = convert(rawData);
        }
    }

    /// <summary>
    /// An int32 LE count of minutes since 1900-01-01 UTC; 0xFFFFFFFF means no date.
    /// </summary>
    public class DateTime4Field : IpdField
    {
        public DateTime4Field(int fieldType, string name, byte[] rawData)
            : base(fieldType, name, rawData, typeof(DateTime))
        {
            int minutes = BitConverter.ToInt32(rawData, 0);
            if (minutes != -1)
                this.Data = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMinutes(minutes);
        }
    }

    /// <summary>
    /// An int64 LE count of milliseconds since 1970-01-01 UTC.
    /// </summary>
    public class DateTime8Field : IpdField
    {
        public DateTime8Field(int fieldType, string name, byte[] rawData)
            : base(fieldType, name, rawData, typeof(DateTime))
        {
            this.Data = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(BitConverter.ToInt64(rawData, 0));
        }
    }

    /// <summary>
    /// An email date word (years since 1996 in bits 15-9, month 8-5, day 4-0) and time word (hour
    /// 15-11, minute 10-5, seconds / 2 in 4-0), both LE. A word that holds no valid date throws.
    /// </summary>
    public class EmailDateTimeField : IpdField
    {
        // dateFirst: the date word comes before the time word, as in the received pair.
        public EmailDateTimeField(int fieldType, string name, byte[] rawData, bool dateFirst)
            : base(fieldType, name, rawData, typeof(DateTime))
        {
            int date = BitConverter.ToUInt16(rawData, dateFirst ? 0 : 2);
            int time = BitConverter.ToUInt16(rawData, dateFirst ? 2 : 0);
            this.Data = new DateTime(1996 + (date >> 9), (date >> 5) & 0xF, date & 0x1F,
                time >> 11, (time >> 5) & 0x3F, (time & 0x1F) * 2);
        }
    }
}
