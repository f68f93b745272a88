/*
 * Unit tests for BackupRecord lookups, the string and collection extension helpers, and saving a
 * MailMessage to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using Xunit;

namespace Lanratia.PhoneMiner.Tests
{
    public class CoreTests
    {
        [Fact]
        public void BackupRecordFallsBackToTheDefaultValue()
        {
            var record = new BackupRecord("1");
            record.AddString("Name", "Ann");
            record.AddField<int>("Count", null);
            // A second value under the same name is ignored, and the first one added stays.
            record.AddString("Name", "second");

            Assert.Equal("Ann", record.GetString("Name"));
            Assert.Equal("none", record.GetString("Missing", "none"));
            // A field that exists with a null value gives an empty string, not the default.
            Assert.Equal("", record.GetString("Count", "none"));
            Assert.Equal(7, record.Get("Count", 7));
            // Get falls back to the default both for a null value and for a value of another type.
            Assert.Equal(7, record.Get("Name", 7));
            // A missing name yields a one-element array holding null.
            Assert.Equal(new string[] { null }, record.GetStringArray("Missing"));
        }

        [Fact]
        public void ExtensionHelpers()
        {
            Assert.True("b".In("a", "b"));
            Assert.False(((string)null).In("a"));
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.False(new List<int> { 1 }.IsNullOrEmpty());
            // GetBaseName strips only the last extension.
            Assert.Equal("archive.tar", new FileInfo("archive.tar.gz").GetBaseName());
            Assert.Equal("README", new FileInfo("README").GetBaseName());
        }

        [Fact]
        public void SaveWritesTheMessageInItsSentForm()
        {
            string fileName = Path.GetTempFileName();
            new MailMessage("ann@example.com", "bob@example.com", "Hello", "Hi Bob").Save(fileName);

            string text = File.ReadAllText(fileName);
            Assert.Contains("To: bob@example.com", text);
            Assert.Contains("Subject: Hello", text);
            Assert.Contains("Hi Bob", text);
        }
    }
}
