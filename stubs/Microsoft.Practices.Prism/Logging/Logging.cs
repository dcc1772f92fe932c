// Stand-in for Prism 4 (Microsoft.Practices.Prism.Logging): ILoggerFacade, Category, Priority and a text logger, written from the callers.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    /// <summary>
    /// Kind of a log entry.
    /// </summary>
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    /// <summary>
    /// Priority of a log entry.
    /// </summary>
    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    /// <summary>
    /// The logger that the bootstrapper and the modules write to.
    /// </summary>
    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    /// <summary>
    /// Writes each entry as one line to a text writer (the console by default).
    /// </summary>
    public class TextLogger : ILoggerFacade, IDisposable
    {
        private readonly TextWriter _writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            _writer = writer ?? throw new ArgumentNullException(nameof(writer));
        }

        public void Log(string message, Category category, Priority priority)
        {
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{1}: {2}. Priority: {3}. Timestamp:{0:u}.", DateTime.Now, category.ToString().ToUpper(CultureInfo.InvariantCulture), message, priority));
        }

        public void Dispose()
        {
            _writer?.Dispose();
        }
    }
}
