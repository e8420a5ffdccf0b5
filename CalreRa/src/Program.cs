/*
 * Starts the Windows Forms application by running the main form and reporting errors in message
 * boxes. Unhandled exceptions on the UI thread go to a ThreadException handler, which shows the
 * type, message and stack trace of the exception and of every inner exception. Exceptions that
 * escape Application.Run itself are caught in Main and shown with only the full type name and
 * message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace CalreRa
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, so it comes before the form is constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += Application_ThreadExceptionEvent;
            // Relative file paths then resolve against the executable's folder, whatever folder it
            // was launched from.
            Environment.CurrentDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            try
            {
                Application.Run(new FormMain());
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.GetType().ToString() + ":\n" + exception.Message,
                    "Application error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Detaches the handler once the message loop has ended.
            Application.ThreadException -= Application_ThreadExceptionEvent;
        }

        private static void Application_ThreadExceptionEvent(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show(BuildExceptionString(e.Exception), "Application_ThreadExceptionEvent");
        }

        /// <summary>
        /// Walks the InnerException chain from the outermost exception inward, appending one block
        /// per inner exception; for example, one wrapped exception gives two blocks.
        /// </summary>
        private static string BuildExceptionString(Exception exception)
        {
            StringBuilder errMessage = new StringBuilder();
            errMessage.Append(exception.GetType().Name);
            errMessage.AppendLine(":");
            errMessage.AppendLine(string.Empty);
            errMessage.AppendLine(exception.Message);
            errMessage.AppendLine(string.Empty);
            // The stack trace has no trailing newline, so each inner block begins with its own
            // blank lines.
            errMessage.Append(exception.StackTrace);
            while (exception.InnerException != null)
            {
                errMessage.AppendLine(BuildInnerExceptionString(exception.InnerException));
                exception = exception.InnerException;
            }
            return errMessage.ToString();
        }

        /// <summary>
        /// Formats only the given exception and does not recurse; the loop in BuildExceptionString
        /// walks the chain.
        /// </summary>
        private static string BuildInnerExceptionString(Exception innerException)
        {
            StringBuilder errMessage = new StringBuilder();
            errMessage.AppendLine(string.Empty);
            errMessage.AppendLine(string.Empty);
            errMessage.Append(" InnerException ");
            errMessage.Append(innerException.GetType().Name);
            errMessage.AppendLine(":");
            errMessage.AppendLine(string.Empty);
            errMessage.AppendLine(innerException.Message);
            errMessage.AppendLine(string.Empty);
            errMessage.Append(innerException.StackTrace);
            return errMessage.ToString();
        }
    }
}
