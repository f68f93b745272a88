using System;
using System.Net.Mail;
using System.Reflection;
using System.IO;

namespace Lanratia.PhoneMiner
{
    public static class MailMessageExtensions
    {
        /// <summary>
        /// Writes the message to a file in its sent form by driving the framework's internal
        /// MailWriter through reflection, since MailMessage offers no public save.
        /// </summary>
        public static void Save(this MailMessage message, string fileName)
        {
            Assembly assembly = typeof(SmtpClient).Assembly;
            // The type, constructor and method names must match the loaded System.Net.Mail
            // internals; if any lookup fails it returns null and a later call throws.
            Type _mailWriterType =
              assembly.GetType("System.Net.Mail.MailWriter");
            // Get reflection info for MailWriter constructor  
            ConstructorInfo _mailWriterContructor =
              _mailWriterType.GetConstructor(
                BindingFlags.Instance | BindingFlags.NonPublic,
                null,
                new Type[] { typeof(Stream) },
                null);

            // Construct MailWriter object with our FileStream  
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // The writer wraps the file stream, so it must be created inside the using block
                // while the stream is open.
                object _mailWriter =
                  _mailWriterContructor.Invoke(new object[] { stream });

                // Get reflection info for Send() method on MailMessage  
                MethodInfo _sendMethod =
                  typeof(MailMessage).GetMethod(
                    "Send",
                    BindingFlags.Instance | BindingFlags.NonPublic);

                // Call method passing in MailWriter  
                _sendMethod.Invoke(
                    message,
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new object[] { _mailWriter, true },
                    null);

                // Finally get reflection info for Close() method on our MailWriter  
                MethodInfo _closeMethod =
                  _mailWriter.GetType().GetMethod(
                    "Close",
                    BindingFlags.Instance | BindingFlags.NonPublic);

                // Call close method  
                _closeMethod.Invoke(
                    _mailWriter,
                    BindingFlags.Instance | BindingFlags.NonPublic,
                    null,
                    new object[] { },
                    null);
            }
        }

    }
}
