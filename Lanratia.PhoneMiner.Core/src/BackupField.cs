/*
 * Stores backup data as records of named, loosely typed fields. A BackupRecord holds an id and a
 * list of BackupField entries, and each entry carries a name, a boxed value and the Type given
 * when it was added. Values go in through AddField or AddString and come out through Get,
 * GetString or GetStringArray. Each reader looks up the first field with that exact name and falls
 * back to the caller's default when none exists. BackupFieldInfo separately describes a column
 * header by its display name and its primary and hidden flags.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace Lanratia.PhoneMiner
{
    [System.Diagnostics.DebuggerDisplay("{Name}: {Data}")]
    public class BackupField : IBackupField
    {
        protected BackupField()
        { 
        }
        public BackupField(string name, object data, Type dataType)
        {
            this.Name = name;
            this.Data = data;
            this.DataType = dataType;
        }

        public BackupRecord Record
        {
            get;
            set;
        }

        #region IBackupField Members
        public string Name { get; protected set; }
        public object Data { get; set; }
        public Type DataType { get; protected set; }
        public object Tag { get; set; }
       
        #endregion

        /// <summary>
        /// A null Data gives an empty string, so GetString returns "" for a present but empty field
        /// and null only when the field is missing.
        /// </summary>
        public override string ToString()
        {
            if (this.Data == null)
                return string.Empty;

            return this.Data.ToString();
        }
      
    }
     
    /// <summary>
    /// Record
    /// </summary>
    public class BackupRecord : IBackupRecord
    {
        /// <summary>
        /// Fields stays null here, so a derived class must assign it before any lookup or AddField
        /// call.
        /// </summary>
        protected BackupRecord() {}
        public BackupRecord(string id)
        {
            this.Id = id;
            this.Fields = new List<BackupField>();
        }

        public string Id { get; set; } 

        public List<BackupField> Fields { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Names are compared case-sensitively, and the first match wins when names repeat. The
        /// cast unboxes exactly, so an int 5 read as Get&lt;long&gt; returns defaultValue, as does
        /// null Data read as a value type.
        /// </summary>
        public T Get<T>(string fieldName,T defaultValue) 
        {
            BackupField field = this.Fields.FirstOrDefault(e=> e.Name == fieldName);
            if (  field == null) return defaultValue;

            try
            {
                return (T)field.Data;

            }catch{ return defaultValue; }

        }

        public string GetString(string fieldName)
        {
            return GetString(fieldName, null);

        }
        public string GetString(string fieldName,string defaultValue)
        {
            BackupField field = this.Fields.FirstOrDefault(e=> e.Name == fieldName);
            if (  field == null) return defaultValue;

            return field.ToString();
        }

        /// <summary>
        /// The array always has one element, which is null when the field is missing.
        /// </summary>
        public string[] GetStringArray(string fieldName)
        {
            return new string[] { GetString(fieldName) };

        }

        /// <summary>
        /// T only sets DataType, so value is stored unchecked, and a repeated name adds a second
        /// field rather than replacing the first.
        /// </summary>
        public void AddField<T>(string fieldName ,object value)
        {
            this.Fields.Add(new BackupField(fieldName, value, typeof(T)));
        }

        public void AddString(string fieldName, string value)
        {
            this.AddField<string>(fieldName, value);
        }

        #region IBackupRecord Members
        string IBackupRecord.GetPrimaryKey()
        {
            return this.Id;
        }

        IBackupField[] IBackupRecord.GetFields()
        {
            return this.Fields.Cast<IBackupField>().ToArray();
        }
        #endregion
    }

    /// <summary>
    /// Provides a basic implementation for a field header.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Name}")]
    public class BackupFieldInfo : IBackupFieldInfo
    {
        public BackupFieldInfo(string name, string displayName, bool isPrimary, bool isHidden)
        {
            this.Name = name;
            this.DisplayName = displayName;
            this.IsPrimary = isPrimary;
            this.IsHidden = isHidden;
            
        }

        #region IBackupFieldInfo Members
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public bool IsPrimary { get; private set; }
        public bool IsHidden { get; private set; }
        #endregion
    }
}
