/*
 * Entry point: sets up Windows Forms rendering and then runs the main window until it closes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Classes;

namespace Forms
{
    internal static class Program
    {
        /// <summary>
        /// Starts the main window. Unexpected errors are appended to DBInfo.LOG and shown.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This must run before any control is created. Once it has, exceptions on the UI
            // thread raise ThreadException instead of the default error dialog; exceptions on
            // other threads do not come here.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += Application_ThreadException;
            Application.Run(new DataMainInfo());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // ToString writes the stack trace to the log, while the user sees only the message.
            File.AppendAllText(DBInfo.LOG, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + e.Exception + Environment.NewLine);
            MsgBox.Show(e.Exception.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
