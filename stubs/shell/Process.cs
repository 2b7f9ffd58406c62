// Stand-in for the Windows shell that System.Diagnostics.Process.Start hands documents, folders and
// addresses to (Explorer, the default browser, PDF viewer and text editor): what the code passes is
// made this machine's path or address and handed to the desktop's opener, xdg-open. Compiled into the
// program, this type hides the framework's Process there, so it declares only the two Start forms
// that src/ calls.
using System.IO;

namespace System.Diagnostics
{
    internal static class Process
    {
        /// <summary>Opens a document or address: quotes dropped, backslashes (also in "http:\\..." addresses) made slashes.</summary>
        public static void Start(string fileName)
        {
            // the framework's Process.Start, called through a delegate so that its exceptions reach the caller as they are
            var start = typeof(ProcessStartInfo).Assembly.GetType("System.Diagnostics.Process").GetMethod("Start", new[] { typeof(ProcessStartInfo) });
            ((Func<ProcessStartInfo, object>)Delegate.CreateDelegate(typeof(Func<ProcessStartInfo, object>), start))(
                new ProcessStartInfo("xdg-open", "\"" + fileName.Trim('"').Replace('\\', '/') + "\"") { UseShellExecute = false });
        }

        /// <summary>explorer.exe /select,"file" shows the file in its folder: the folder is opened.</summary>
        public static void Start(string fileName, string arguments) =>
            Start(Path.GetDirectoryName(arguments.Substring(arguments.IndexOf(',') + 1).Trim('"').Replace('\\', '/')));
    }
}
