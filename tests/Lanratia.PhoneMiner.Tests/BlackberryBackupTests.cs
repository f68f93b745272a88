/*
 * Checks BlackberryBackup against .ipd files built in code by IpdFile. Each test writes a
 * temporary backup, loads it with Windows-1252 text and asserts on the databases, records and
 * typed field values that come back. The field type numbers and byte layouts in the records are
 * the ones the parser reads, so each assertion pins down how one field is decoded. The signature
 * and encrypted-header tests write the file text directly instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lanratia.PhoneMiner.Blackberry;
using Lanratia.PhoneMiner.Blackberry.Databases;
using Xunit;

namespace Lanratia.PhoneMiner.Tests
{
    public class BlackberryBackupTests
    {
        /// <summary>
        /// Code page 1252 matches what IpdFile.Text writes, so names and text fields round-trip
        /// byte for byte.
        /// </summary>
        private static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        /// <summary>
        /// Builds a mail address field: eight zero bytes, then the name and the address, each
        /// NUL-terminated.
        /// </summary>
        private static byte[] Address(string name, string address)
        {
            return new byte[8].Concat(IpdFile.Text(name)).Concat(IpdFile.Text(address)).ToArray();
        }

        /// <summary>
        /// A RecordsLimit of 0 is the default, and as the limit test shows, it reads every record.
        /// </summary>
        private static BlackberryBackup Load(string fileName, int recordsLimit = 0)
        {
            var backup = new BlackberryBackup { RecordsLimit = recordsLimit };
            backup.Load(fileName, Ansi);
            return backup;
        }

        [Fact]
        public void ReadsTheRecordsOfTheFiveDatabases()
        {
            var sms = new byte[46];
            sms[0] = 1;
            // The Received time asserted below is read from these eight bytes at offset 21, and
            // the 1 in byte 0 is what yields the Inbox folder.
            BitConverter.GetBytes(1310000000000L).CopyTo(sms, 21);
            var mailHeader = new byte[40];
            // Packs 14, 3 and 9 into one 16-bit word at offset 0x24, which the test expects back
            // as 9 March 2010.
            BitConverter.GetBytes((ushort)(14 << 9 | 3 << 5 | 9)).CopyTo(mailHeader, 0x24);
            // Packs 13, 45 and 15 at offset 0x26, expected back as 13:45:30, so the low five bits
            // count two-second steps.
            BitConverter.GetBytes((ushort)(13 << 11 | 45 << 5 | 15)).CopyTo(mailHeader, 0x26);

            // Record 0 belongs to Address Book, which the backup leaves out. The memo text
            // "Café\0junk" shows that a string ends at its first NUL.
            string fileName = new IpdFile("Address Book", "Memos", "Tasks", "Phone Call Logs", "SMS Messages", "Messages")
                .Record(0, 1, (1, IpdFile.Text("not read")))
                .Record(1, 10, (1, IpdFile.Text("Shopping")), (2, IpdFile.Text("Café\0junk")))
                .Record(2, 20, (2, IpdFile.Text("Call Bob")), (9, BitConverter.GetBytes(2)), (10, BitConverter.GetBytes(0)),
                    (6, BitConverter.GetBytes(0x0350C118)), (15, BitConverter.GetBytes(-1)))
                .Record(3, 30, (2, new byte[] { 1 }), (4, BitConverter.GetBytes(1300000000000L)), (12, IpdFile.Text("+15551234")))
                .Record(4, 40, (1, sms), (2, new byte[4].Concat(IpdFile.Text("+15559876")).ToArray()), (4, Ansi.GetBytes("qwerty111")), (11, new byte[] { 1 }))
                .Record(5, 50, (0, mailHeader), (5, Address("Ann", "ann@example.com")), (1, Address("Bob", "bob@example.com")),
                    (1, Address("Cy", "cy@example.com")), (11, IpdFile.Text("Hello")), (0x8c, Encoding.Unicode.GetBytes("Hi\0")))
                .Save();

            BlackberryBackup backup = Load(fileName);

            Assert.Equal(Path.GetFileName(fileName), backup.DisplayName);
            // Databases keeps file order, so index 1 is Memos even though GetDatabases omits
            // Address Book.
            Assert.Equal(new[] { "Memos", "Tasks", "Phone Call Logs", "SMS Messages", "Messages" }, backup.GetDatabases().Select(d => d.Name));

            IBackupRecord memo = backup.Databases[1].GetRecords().Single();
            Assert.Equal("10", memo.GetPrimaryKey());
            Assert.Equal("Shopping", memo.GetString("Title"));
            Assert.Equal("Café", memo.GetString("Memo"));

            IBackupRecord task = backup.Databases[2].GetRecords().Single();
            // Status 2 and priority 0 from fields 9 and 10 come back as Completed and High. The
            // defaults passed differ, so a fallback would fail the check.
            Assert.Equal(Tasks.TaskStatus.Completed, task.Get("Status", default(Tasks.TaskStatus)));
            Assert.Equal(Tasks.TaskPriority.High, task.Get("Priority", Tasks.TaskPriority.Low));
            Assert.Equal(new DateTime(2005, 10, 4, 18, 0, 0), task.Get("DueDate", DateTime.MinValue));
            // Field 15 holding -1 yields an empty Reminder.
            Assert.Equal("", task.GetString("Reminder"));

            IBackupRecord call = backup.Databases[3].GetRecords().Single();
            Assert.Equal(PhoneCallLog.CallDirection.Outgoing, call.Get("Direction", PhoneCallLog.CallDirection.Incoming));
            Assert.Equal(new DateTime(2011, 3, 13, 7, 6, 40), call.Get("Time", DateTime.MinValue));
            Assert.Equal("+15551234", call.GetString("Number"));

            IBackupRecord message = backup.Databases[4].GetRecords().Single();
            Assert.Equal(new DateTime(2011, 7, 7, 0, 53, 20), message.Get("Received", DateTime.MinValue));
            // The number's text starts after four leading bytes in field 2.
            Assert.Equal("+15559876", message.GetString("PhoneNumber"));
            Assert.Equal("qwerty111", message.GetString("Content"));
            Assert.Equal(SmsMessages.Folder.Inbox, message.Get("Folder", SmsMessages.Folder.Outbox));

            IBackupRecord mail = backup.Databases[5].GetRecords().Single();
            Assert.Equal(new DateTime(2010, 3, 9, 13, 45, 30), mail.Get("Received", DateTime.MinValue));
            Assert.Equal("Ann", mail.GetString("From"));
            // Both type-1 addresses merge into one To field, with names and addresses joined by ";
            // ".
            Assert.Equal("Bob; bob@example.com; Cy; cy@example.com", mail.GetString("To"));
            Assert.Single(mail.GetFields(), f => f.Name == "To");
            Assert.Equal("Hello", mail.GetString("Subject"));
            // The body is UTF-16, and its trailing NUL is dropped.
            Assert.Equal("Hi", mail.GetString("Body"));
            Assert.Contains(backup.Databases[5].GetKnownFields(), f => f.Name == "Field6" && f.IsHidden);
        }

        [Fact]
        public void RecordsLimitCapsTheRecordsRead()
        {
            string fileName = new IpdFile("Memos")
                .Record(0, 1, (1, IpdFile.Text("a"))).Record(0, 2, (1, IpdFile.Text("b"))).Record(0, 3, (1, IpdFile.Text("c")))
                .Save();

            Assert.Equal(2, Load(fileName, 2).Databases[0].GetRecords().Length);
            Assert.Equal(3, Load(fileName).Databases[0].GetRecords().Length);
        }

        [Fact]
        public void AFileWithoutTheSignatureIsRefused()
        {
            string fileName = Path.GetTempFileName();
            // The text is long enough for a header but lacks the signature, so Load must raise
            // InvalidDataException.
            File.WriteAllText(fileName, "JARCS this is no backup at all, but long enough");

            var error = Assert.Throws<InvalidDataException>(() => Load(fileName));
            Assert.Contains("not a BlackBerry backup", error.Message);
        }

        [Fact]
        public void AnEncryptedBackupIsRecognisedAndNotDecrypted()
        {
            string fileName = Path.GetTempFileName();
            // Unlike IpdFile's header, this one carries extra text before the newline, and such a
            // file loads as encrypted with no databases.
            File.WriteAllText(fileName, "Inter@ctive Pager Backup/Restore File 0123456789\n\u0002");
            var backup = new BlackberryBackup();

            backup.Load(fileName, Ansi);
            Assert.True(backup.IsEncrypted);
            Assert.Empty(backup.GetDatabases());

            // A password does not make Load decrypt; it throws NotSupportedException.
            var error = Assert.Throws<NotSupportedException>(() => backup.Load(fileName, Ansi, "secret"));
            Assert.Contains("password-protected", error.Message);
        }
    }
}
