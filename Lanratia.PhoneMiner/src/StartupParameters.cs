namespace Lanratia.PhoneMiner
{
    using System.Collections.Specialized;
    using Lanratia.PhoneMiner.Core;

    /// <summary>
    /// Represents the application startup parameters.
    /// </summary>
    public class StartupParameters : Core.StartupParameters
    {
        #region Initialize

        /// <summary>
        /// Initializes a new instance of the <see cref="StartupParameters"/> class.
        /// </summary>
        /// <param name="args">An array of string arguments.</param>
        public StartupParameters(string[] args)
            : base(args)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="StartupParameters"/> class.
        /// </summary>
        /// <param name="args">A dictionary of string arguments.</param>
        public StartupParameters(StringDictionary args)
            : base(args)
        {
        }
        
        #endregion

        #region Parameters

        /// <summary>
        /// Gets or sets the file name to open.
        /// </summary>
        public string FileName { get; set; }


        /// <summary>
        /// Gets a Boolean value indicating whether the program is to send anonymous usage statistics.
        /// </summary>
        public bool SendAnonymousUsageStatistics { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads default values for the parameters.
        /// </summary>
        public override void LoadDefaults()
        {
            // Nothing is added here, so SendAnonymousUsageStatistics starts as false and FileName
            // as null until an argument sets them.
            base.LoadDefaults();
        }


        /// <summary>
        /// Parses a Boolean parameter.
        /// </summary>
        /// <param name="parameter">The parameter name.</param>
        protected override void ParseBooleanParameter(string parameter)
        {
            // The base class parses first so its own flags still apply. This override only adds
            // names the base does not handle.
            base.ParseBooleanParameter(parameter);

            switch (parameter.ToLower())
            {
                // When the flag is given with no value, statistics are switched on. The match
                // ignores case.
                case "sendanonymoususagestatistics":
                    SendAnonymousUsageStatistics = true;
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// Parses a parameter that accepts a string value.
        /// </summary>
        /// <param name="parameter">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        protected override void ParseStringParameter(string parameter, string value)
        {
            // A null name becomes empty before it reaches the base class and ToLower, which avoids
            // a NullReferenceException. An unnamed value is then taken as the file name.
            parameter = parameter ?? string.Empty;
            base.ParseStringParameter(parameter, value);

            switch (parameter.ToLower())
            {
                case "file":
                case "":
                    // If "file" or an unnamed value appears more than once, the last value wins.
                    FileName = value;
                    break;
                case "sendanonymoususagestatistics":
                    // A missing or empty value turns statistics off. Only "1", "true" or "yes", in
                    // any case, turn them on. For example, "YES" gives true, while "0" or "on"
                    // gives false.
                    if (string.IsNullOrEmpty(value))
                    {
                        SendAnonymousUsageStatistics = false;
                    }
                    else
                    {
                        switch (value.ToLower())
                        {
                            case "1":
                            case "true":
                            case "yes":
                                SendAnonymousUsageStatistics = true;
                                break;
                            default:
                                SendAnonymousUsageStatistics = false;
                                break;
                        }
                    }

                    break;

                default:
                    break;
            }
        }

        #endregion
    }
}
