using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Pharmacy.Presentation.Module.Communications.UI.Behaviors
{
    /// <summary>
    /// Reads the pointer position from the system cursor, which stays right while the mouse
    /// leaves an element (Mouse.GetPosition may report a stale point then).
    /// </summary>
    public static class MouseUtilities
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct Win32Point
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetCursorPos(ref Win32Point pt);

        /// <summary>
        /// The cursor position relative to the given visual.
        /// </summary>
        public static Point CorrectGetPosition(Visual relativeTo)
        {
            var w32Mouse = new Win32Point();
            GetCursorPos(ref w32Mouse);
            return relativeTo.PointFromScreen(new Point(w32Mouse.X, w32Mouse.Y));
        }
    }
}
