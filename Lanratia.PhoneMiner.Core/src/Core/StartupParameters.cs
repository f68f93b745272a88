namespace Lanratia.PhoneMiner.Core
{
    using System.Collections;
    using System.Collections.Specialized;

    /// <summary>
    /// Parses the command line: "-name" or "--name" alone is a flag, "-name=value" or "-name:value"
    /// a named value, and anything else an unnamed value. A '/' starts no name, since paths start
    /// with it.
    /// </summary>
    public class StartupParameters
    {
        #region Initialize

        public StartupParameters(string[] args)
        {
            LoadDefaults();
            foreach (string arg in args)
            {
                string name = arg.StartsWith("--") ? arg.Substring(2) : arg.StartsWith("-") ? arg.Substring(1) : null;
                if (string.IsNullOrEmpty(name))
                {
                    ParseStringParameter(null, arg);
                    continue;
                }

                int separator = name.IndexOfAny(new[] { '=', ':' });
                if (separator < 0)
                    ParseBooleanParameter(name);
                else
                    ParseStringParameter(name.Substring(0, separator), name.Substring(separator + 1));
            }
        }

        /// <summary>
        /// A key with a null value is a flag; the others are named values.
        /// </summary>
        public StartupParameters(StringDictionary args)
        {
            LoadDefaults();
            foreach (DictionaryEntry entry in args)
            {
                if (entry.Value == null)
                    ParseBooleanParameter((string)entry.Key);
                else
                    ParseStringParameter((string)entry.Key, (string)entry.Value);
            }
        }

        #endregion

        #region Methods

        public virtual void LoadDefaults()
        {
        }

        protected virtual void ParseBooleanParameter(string parameter)
        {
        }

        protected virtual void ParseStringParameter(string parameter, string value)
        {
        }

        #endregion
    }
}
