namespace Lanratia.PhoneMiner
{
    using System;
    using System.IO;
    using Lanratia.PhoneMiner.Core;

    /// <summary>
    /// The program runs as a trial, counted from its first start, until a registration key is
    /// accepted. The first start and an accepted key are kept in the application folder.
    /// </summary>
    public class License : LicenseHelperBase
    {
        private const int TrialDays = 30;
        private readonly string trialFile = Path.Combine(Settings.GetApplicationFolder(), "Trial.dat");
        private readonly string keyFile = Path.Combine(Settings.GetApplicationFolder(), "License.key");
        private readonly DateTime firstStart;
        private string edition;

        public License()
        {
            if (!File.Exists(trialFile))
                File.WriteAllText(trialFile, DateTime.Today.Ticks.ToString());
            firstStart = new DateTime(long.Parse(File.ReadAllText(trialFile)));

            if (File.Exists(keyFile))
                Register(File.ReadAllText(keyFile));
        }

        public bool IsTrialMode
        {
            get { return edition == null; }
        }

        public int TrialDaysRemaining
        {
            get { return Math.Max(0, TrialDays - (DateTime.Today - firstStart).Days); }
        }

        public bool IsLiteMode
        {
            get { return edition == "Lite"; }
        }

        /// <summary>
        /// Accepts a key only if Decrypt reads it with the program's "DecryptKey" resource; the
        /// name it carries is the edition, Lite or Plus.
        /// </summary>
        public bool Register(string key)
        {
            string fileName;
            try
            {
                if (Decrypt(Convert.FromBase64String(key), out fileName) == null)
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

            edition = fileName;
            File.WriteAllText(keyFile, key);
            return true;
        }
    }
}
