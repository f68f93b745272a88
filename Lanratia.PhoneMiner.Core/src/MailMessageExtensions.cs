using System;
using System.Net.Mail;
using System.IO;

namespace Lanratia.PhoneMiner
{
    public static class MailMessageExtensions
    {
        /// <summary>
        /// Writes the message to a file in its sent form: SmtpClient delivers it to an empty
        /// pickup folder, and the one file it writes there is copied to fileName.
        /// </summary>
        public static void Save(this MailMessage message, string fileName)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var client = new SmtpClient
                {
                    DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory,
                    PickupDirectoryLocation = folder
                };
                client.Send(message);

                File.Copy(Directory.GetFiles(folder)[0], fileName, true);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

    }
}
