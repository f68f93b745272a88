using System;

namespace Lanratia.PhoneMiner.Core
{
    public static class Settings
    {
        /// <summary>
        /// The program's own folder, where its logs and licence state are kept.
        /// </summary>
        public static string GetApplicationFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
