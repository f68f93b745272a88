/*
 * Small shared helpers: a generic EventArgs that carries one value, plus extension methods for
 * membership tests, null-or-empty checks on arrays and lists, and stripping the extension from a
 * file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;

namespace Lanratia.PhoneMiner
{
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T value)
        {
            this.Value = value;
        }

        public T Value { get; private set; }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// Default string equality is used, so the match is case-sensitive, and a null instance
        /// matches a null entry in values.
        /// </summary>
        public static bool In(this string instance, params string[] values)
        {
            return values.Contains(instance);
        }
    }

    public static class ArrayExtensions
    {
        public static bool IsNullOrEmpty(this Array instance)
        {
            return instance == null || instance.Length == 0;
        }
    }

    public static class FileInfoExtensions
    {
        /// <summary>
        /// Only the last extension is removed: "report.tar.gz" has Extension ".gz" and yields
        /// "report.tar".
        /// </summary>
        public static string GetBaseName(this FileInfo instance)
        {
            if (string.IsNullOrEmpty(instance.Extension))
                return instance.Name;

            return instance.Name.Substring(0, instance.Name.Length - instance.Extension.Length);
        }
    }

    public static class ListExtensions
    {
        public static bool IsNullOrEmpty<T>(this List<T> instance)
        {
            return instance == null || instance.Count == 0;
        }
    }
}
