/*
 * Holds the parsed description of a backup: a version string, platform details, encryption details
 * and a list of database entries. The three nested types take all values in their constructors and
 * expose them read-only, while the top-level Version, Platform and Encryption can be reassigned
 * freely.
 */
using System;
using System.Collections.Generic;

namespace Lanratia.PhoneMiner.Blackberry
{
    public class BlackberryBackupManifest
    {
        public BlackberryBackupManifest()
        {
            // Databases is never null after construction, and the private setter keeps this list
            // instance fixed while callers add entries to it.
            Databases = new List<DatabaseInfo>();
        }

        public string Version { get; set; }
        public PlatformInfo Platform { get; set; }
        public EncryptionInfo Encryption { get; set; }
        public List<DatabaseInfo> Databases { get; private set; }

        /// <summary>
        /// Each entry pairs a numeric id with a name and record count, fixed once built.
        /// </summary>
        public class DatabaseInfo
        {
            public ushort Id { get; private set; }
            public string Name { get; private set; }
            public int RecordCount { get; private set; }

            public DatabaseInfo(ushort id, string name, int recordCount)
            {
                Id = id;
                Name = name;
                RecordCount = recordCount;
            }
        }

        public class EncryptionInfo
        {
            public string Type { get; private set; }
            public string Version { get; private set; }
            public byte[] Salt { get; private set; }

            public EncryptionInfo(string type, string version, byte[] salt)
            {
                Type = type;
                Version = version;
                // The array reference is stored as passed, so later changes to the caller's array
                // show through Salt.
                Salt = salt;
            }
        }

        /// <summary>
        /// Type and Version are fixed at construction.
        /// </summary>
        public class PlatformInfo
        {
            public string Type { get; private set; }
            public string Version { get; private set; }

            public PlatformInfo(string type, string version)
            {
                Type = type;
                Version = version;
            }
        }
    }
}
