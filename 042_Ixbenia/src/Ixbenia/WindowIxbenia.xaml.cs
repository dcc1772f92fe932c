using System;
using System.Windows;

namespace Ixbenia
{
    /// <summary>
    /// The consultation browser as a window, placed and titled by the host, holding one
    /// ControlIxbenia loaded with the input.
    /// </summary>
    public partial class WindowIxbenia : Window
    {
        private readonly ControlIxbenia _controlIxbenia;

        public WindowIxbenia(ClassCtIxbenia ixbenia, int left, int top, int width, int height, string title, string intrant)
        {
            InitializeComponent();

            Left = left;
            Top = top;
            Width = width;
            Height = height;
            Title = title;

            // The window has no engine name of its own: its control uses the default engine.
            _controlIxbenia = new ControlIxbenia(null);
            Content = _controlIxbenia;
            Closed += WindowIxbenia_Closed;

            _controlIxbenia.LoadRxConsultAction(ixbenia, intrant);
        }

        /// <summary>
        /// Closing the window closes its web view too.
        /// </summary>
        private void WindowIxbenia_Closed(object sender, EventArgs e)
        {
            _controlIxbenia.WebControlIxbenia.WebView?.Close(true);
        }
    }
}
