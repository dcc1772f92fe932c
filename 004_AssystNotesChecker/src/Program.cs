using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("AssystNotesChecker.Tests")]

namespace AssystNotesChecker
{
    /// <summary>
    /// Start of the program: runs the checker form, which does its work on Load and then disposes itself.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var form = new AssystNotesChecker();
            try
            {
                Application.Run(form);
            }
            catch (ObjectDisposedException) when (form.IsDisposed)
            {
                // Mono still shows a minimized form after its Load, even when Load has disposed it: the work is done.
            }
        }
    }
}
