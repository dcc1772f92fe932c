namespace Eltarel.Common
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shows the wait cursor for the span of a using block.
    /// </summary>
    public static class WaitCursorModule
    {
        public static WaitCursorHelper WaitCursor()
        {
            return new WaitCursorHelper();
        }

        /// <summary>
        /// Disposing puts back the cursor shown before.
        /// </summary>
        public sealed class WaitCursorHelper : IDisposable
        {
            private readonly Cursor _previous;

            public WaitCursorHelper()
            {
                _previous = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
            }

            public void Dispose()
            {
                Cursor.Current = _previous;
            }
        }
    }
}
