namespace Eltarel.Common
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Shows a wait message in a status label, with the wait cursor, for the span of a using
    /// block.
    /// </summary>
    public static class WaitMessageModule
    {
        public static WaitMessageHelper MyWaitMessage(string message, ToolStripStatusLabel label)
        {
            return new WaitMessageHelper(message, label);
        }

        /// <summary>
        /// Disposing puts back the label text and the cursor shown before.
        /// </summary>
        public sealed class WaitMessageHelper : IDisposable
        {
            private readonly ToolStripStatusLabel _label;
            private readonly string _previousText;
            private readonly WaitCursorModule.WaitCursorHelper _cursor;

            public WaitMessageHelper(string message, ToolStripStatusLabel label)
            {
                _label = label;
                _cursor = WaitCursorModule.WaitCursor();
                if (_label != null)
                {
                    _previousText = _label.Text;
                    _label.Text = message.Localizable();
                    if (_label.Owner != null)
                    {
                        _label.Owner.Refresh();
                    }
                }
            }

            public void Dispose()
            {
                if (_label != null)
                {
                    _label.Text = _previousText;
                }
                _cursor.Dispose();
            }
        }
    }
}
