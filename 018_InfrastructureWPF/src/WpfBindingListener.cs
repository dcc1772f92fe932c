using System.Diagnostics;
using System.Text;
using Infrastructure.Common.Log;

namespace Infrastructure.WPF
{
    /// <summary>
    /// Listens to the WPF data-binding trace and sends each binding error to the message log.
    /// Dispose stops listening.
    /// </summary>
    public class WpfBindingListener : TraceListener
    {
        private readonly StringBuilder _pendingLine = new StringBuilder();

        public WpfBindingListener(SourceLevels level = SourceLevels.Warning)
        {
            PresentationTraceSources.Refresh();
            PresentationTraceSources.DataBindingSource.Listeners.Add(this);
            PresentationTraceSources.DataBindingSource.Switch.Level = level;
        }

        /// <summary>
        /// The trace writes the error's header and its text in two calls: they are sent as one line.
        /// </summary>
        public override void Write(string message)
        {
            _pendingLine.Append(message);
        }

        public override void WriteLine(string message)
        {
            _pendingLine.Append(message);
            MessageLogger.SendLine(_pendingLine.ToString());
            _pendingLine.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PresentationTraceSources.DataBindingSource.Listeners.Remove(this);

            base.Dispose(disposing);
        }
    }
}
