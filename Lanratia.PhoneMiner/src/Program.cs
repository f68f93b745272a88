/*
 * Starts the Windows Forms program: wires both exception handlers, then runs the main window with
 * the parsed command line.
 */
namespace Lanratia.PhoneMiner
{
    using System;
    using System.Windows.Forms;
    using Lanratia.PhoneMiner.Exceptions;
    using Lanratia.PhoneMiner.UI.Forms;

    /// <summary>
    /// The program's start.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var exceptionHandler = new ExceptionHandler();
            Application.ThreadException += exceptionHandler.HandleThreadException;
            AppDomain.CurrentDomain.UnhandledException += exceptionHandler.HandleDomainException;

            // An exception that escapes the message loop or the main window's construction reaches
            // the same handler here.
            try
            {
                Application.Run(new MainForm(new StartupParameters(args)));
            }
            catch (Exception ex)
            {
                exceptionHandler.HandleException(ex);
            }
        }
    }
}
