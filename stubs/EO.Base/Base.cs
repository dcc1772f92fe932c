// Stand-in for EO.Base (EO.Base, EO.Base.UI, EO.Base.Collections.Specialized, EO.Internal, EO.Extensions), written
// from the callers. There is no browser engine here; these types keep the settings and events the callers use.
using System;
using System.Collections.Generic;

namespace EO.Base
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception errorException)
        {
            ErrorException = errorException;
        }

        public Exception ErrorException { get; private set; }

        public override string ToString()
        {
            return ErrorException?.Message ?? base.ToString();
        }
    }

    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);

    /// <summary>
    /// The runtime of the library: its log file and the exceptions it reports.
    /// </summary>
    public static class Runtime
    {
        public static string LogFileName { get; set; }

        public static event ExceptionEventHandler Exception;
    }
}

namespace EO.Base.UI
{
    /// <summary>
    /// A window message (a key press of the browser window).
    /// </summary>
    public class WndMsgEventArgs : EventArgs
    {
        public WndMsgEventArgs(int msg, IntPtr wParam, IntPtr lParam)
        {
            Msg = msg;
            WParam = wParam;
            LParam = lParam;
        }

        public int Msg { get; private set; }

        public IntPtr WParam { get; private set; }

        public IntPtr LParam { get; private set; }

        public bool Handled { get; set; }
    }
}

namespace EO.Base.Collections.Specialized
{
    /// <summary>
    /// A list of name and value pairs. Present so that the namespace the files import exists.
    /// </summary>
    public class NameValueList : List<KeyValuePair<string, string>>
    {
    }
}

namespace EO.Internal
{
    /// <summary>
    /// The version of the library. Present so that the namespace the files import exists.
    /// </summary>
    public static class LibraryVersion
    {
        public static Version Version { get; } = new Version(0, 0);
    }
}

namespace EO.Extensions
{
    /// <summary>
    /// Options of the library's extensions. Present so that the namespace the files import exists.
    /// </summary>
    public class ExtensionOptions
    {
        public bool Enabled { get; set; }
    }
}
