/*
 * Turns a record field's raw bytes into text: StringField keeps one string, StringArrayField a
 * list of NUL-separated strings, and both decode through the shared Decode, which picks UTF-16 or
 * the encoding of the backup that owns the record.
 */
using System;
using System.Linq;
using System.Text;

namespace Lanratia.PhoneMiner.Blackberry.Fields
{
    /// <summary>
    /// Text up to the first NUL. Unknown and ANSI text is read with the Encoding given to the
    /// backup's Load; Unicode is UTF-16.
    /// </summary>
    public class StringField : IpdField
    {
        public StringField(IpdRecord record, int fieldType, string name, byte[] rawData,
            StringEncodingType encodingType = StringEncodingType.Unknown)
            : base(fieldType, name, rawData, typeof(string))
        {
            // Only the text before the first NUL is kept, so trailing padding is dropped; data
            // that starts with a NUL gives an empty string.
            this.Data = Decode(record, rawData, encodingType).Split('\0')[0];
        }

        protected StringField(int fieldType, string name, byte[] rawData, Type dataType)
            : base(fieldType, name, rawData, dataType)
        {
        }

        protected static string Decode(IpdRecord record, byte[] rawData, StringEncodingType encodingType)
        {
            // The record is used only for non-Unicode text, to read the Encoding its database's
            // backup was loaded with.
            Encoding encoding = encodingType == StringEncodingType.Unicode ? Encoding.Unicode : record.Database.Document.Encoding;
            return encoding.GetString(rawData);
        }
    }

    public class EmailBodyField : StringField
    {
        public EmailBodyField(IpdRecord record, int fieldType, string name, byte[] rawData,
            StringEncodingType encodingType = StringEncodingType.Unknown)
            : base(record, fieldType, name, rawData, encodingType)
        {
        }
    }

    /// <summary>
    /// NUL-separated strings, such as an address's display name and address.
    /// </summary>
    public class StringArrayField : StringField, IArrayField
    {
        public StringArrayField(IpdRecord record, int fieldType, string name, byte[] rawData)
            : base(fieldType, name, rawData, typeof(string[]))
        {
            // Empty entries are dropped, so "Ann\0\0a@b\0" gives just two strings, Ann and a@b.
            this.Data = Decode(record, rawData, StringEncodingType.Unknown).Split(new[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public void Merge(IArrayField other)
        {
            // Appends the other field's strings after this one's, keeping their order.
            this.Data = ((string[])this.Data).Concat((string[])((StringArrayField)other).Data).ToArray();
        }

        public override string ToString()
        {
            return string.Join("; ", (string[])this.Data);
        }
    }
}
