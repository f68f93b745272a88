using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Lanratia.PhoneMiner.Core;
using Lanratia.PhoneMiner.UI.Forms;
using NLog;

namespace Lanratia.PhoneMiner.Exceptions {
    /// <summary>
    /// Automatic exception handler class, to handle the application exceptions.
    /// It will display a user friendly exception message so that they can be fixed
    /// </summary>
    public class ExceptionHandler {
        private static NLog.Logger log;

        /// <summary>
        /// Static initializer
        /// </summary>
        static ExceptionHandler() {
            log = NLog.LogManager.GetCurrentClassLogger();
        }

        #region Public methods

        /// <summary>
        /// Handles an exception, by displaying a user friendly exception message
        /// </summary>
        /// <param name="ex">The Exception</param>
        public void HandleException(Exception ex) {
            Exception exception = GetExceptionDetail(ex);
            if (exception == null) {
                return;
            }

            // Logging happens before the dialog, so the error is recorded even if the user never
            // answers it.
            LogException(exception, @"{0}: {1}", exception.GetType(), exception.Message);

            DisplayException(exception);
        }

        /// <summary>
        /// Handles an exception, by displaying a user friendly exception message
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Exception event arguments</param>
        public void HandleDomainException(object sender, UnhandledExceptionEventArgs e) {
            if (e == null || e.ExceptionObject == null) {
                return;
            }

            // ExceptionObject need not be an Exception, and "as" turns such an object into null,
            // so it is silently ignored.
            Exception exception = GetExceptionDetail(e.ExceptionObject as Exception);
            if (exception == null) {
                return;
            }

            LogException(exception, @"{0}: {1}", exception.GetType(), exception.Message);
            DisplayException(exception);
        }

        /// <summary>
        /// Handles an exception, by displaying a user friendly exception message
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Exception event arguments</param>
        public void HandleThreadException(object sender, ThreadExceptionEventArgs e) {
            // Unlike the domain handler, e is not checked for null here.
            Exception exception = GetExceptionDetail(e.Exception);
            if (exception == null) {
                return;
            }
            LogException(exception, @"{0}: {1}", exception.GetType(), exception.Message);

            DisplayException(exception);
        }

        /// <summary>
        /// Logs an exception to the standard logging interface using NLog
        /// </summary>
        /// <param name="exception">The exception</param>
        /// <param name="message">Error message</param>
        public void LogException(Exception exception, string message, params object[] args) {
            // The message is a composite format string, so a literal brace in it must be doubled
            // or string.Format throws.
            log.ErrorException(string.Format(message, args), exception);
        }

        /// <summary>
        /// Displays an exception message to the user
        /// </summary>
        /// <param name="exception">The exception</param>
        public void DisplayException(Exception exception) {
            // No is the default button, so pressing Enter does not open the files. "\n\r" is not
            // the usual Windows line break order.
            if (MessageBox.Show(string.Format("{0}\n\nFor full details look at your log files.\n\rDo you want to open them now?", exception.Message), Runtime.ApplicationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                string fPath = Settings.GetApplicationFolder();
                string fullPath = Path.Combine(fPath, "Session.log");
                if (File.Exists(fullPath)) {
                    // Process.Start opens each log with the program the shell associates with its
                    // extension. A log that does not exist is skipped without a message.
                    Process.Start(fullPath);
                }
                // Session.log is opened first, then Error.log, both from the application folder.
                fullPath = Path.Combine(fPath, "Error.log");
                if (File.Exists(fullPath)) {
                    Process.Start(fullPath);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the exception detail.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns></returns>
        private Exception GetExceptionDetail(Exception ex) {
            if (ex == null) {
                return null;
            }

            // Reflection wraps a thrown error in TargetInvocationException, so only one level is
            // unwrapped. A null inner exception makes the handlers return without logging or
            // showing anything.
            if (ex is TargetInvocationException) {
                return ex.InnerException;
            }

            return ex;
        }

        #endregion
    }
}
