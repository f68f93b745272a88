namespace Lanratia.PhoneMiner
{
    using System;
    using System.Drawing;
    using System.Reflection;
    using Lanratia.PhoneMiner.Properties;

    /// <summary>
    /// The program's title, icon and version, read from its assembly, and its licence.
    /// </summary>
    public static class Runtime
    {
        private static License license;

        public static string ApplicationTitle
        {
            get { return ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(typeof(Runtime).Assembly, typeof(AssemblyTitleAttribute))).Title; }
        }

        public static Icon ApplicationIcon
        {
            get { return Resources.ApplicationIcon; }
        }

        public static string ApplicationVersion
        {
            get { return typeof(Runtime).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The one licence of the run, read on first use.
        /// </summary>
        public static License License
        {
            get { return license ?? (license = new License()); }
        }
    }
}
