/*
 * Builds an .ipd backup in memory for tests. Record queues each record's bytes, and Save writes
 * the signature, the database count and the names, then the queued records, to a temporary file
 * whose path it returns.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Lanratia.PhoneMiner.Tests
{
    /// <summary>
    /// Writes a small .ipd backup: the header, the database names, then each record's fields.
    /// </summary>
    public class IpdFile
    {
        private readonly List<byte[]> records = new List<byte[]>();
        private readonly string[] names;

        public IpdFile(params string[] names)
        {
            this.names = names;
        }

        public IpdFile Record(ushort database, uint uniqueId, params (byte Type, byte[] Data)[] fields)
        {
            var record = new MemoryStream();
            var writer = new BinaryWriter(record);
            writer.Write(database);
            // The length counts the 7 bytes after it (one byte, the handle and the unique id) plus
            // 3 header bytes per field, so one 2-byte field gives 12.
            writer.Write(7 + fields.Sum(f => 3 + f.Data.Length));
            writer.Write((byte)5);
            // Handles number the records 1, 2, 3 in the order they are added.
            writer.Write((ushort)(records.Count + 1));
            writer.Write(uniqueId);
            foreach (var field in fields)
            {
                writer.Write((ushort)field.Data.Length);
                writer.Write(field.Type);
                writer.Write(field.Data);
            }
            records.Add(record.ToArray());
            return this;
        }

        public static byte[] Text(string value)
        {
            return Encoding.GetEncoding(1252).GetBytes(value + "\0");
        }

        public string Save()
        {
            var file = new MemoryStream();
            var writer = new BinaryWriter(file);
            writer.Write(Encoding.ASCII.GetBytes("Inter@ctive Pager Backup/Restore File\n\u0002"));
            // The database count is written high byte first, unlike the little-endian values
            // BinaryWriter writes elsewhere.
            writer.Write(new byte[] { (byte)(names.Length >> 8), (byte)names.Length, 0 });
            foreach (string name in names)
            {
                // The length matches the byte count only because code page 1252 has one byte per
                // character; the +1 covers the NUL.
                writer.Write((ushort)(name.Length + 1));
                writer.Write(Text(name));
            }
            records.ForEach(writer.Write);

            string fileName = Path.GetTempFileName();
            File.WriteAllBytes(fileName, file.ToArray());
            return fileName;
        }
    }
}
