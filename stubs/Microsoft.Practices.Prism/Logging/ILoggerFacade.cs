// Stand-in for Prism 4's Microsoft.Practices.Prism.Logging, written from this project's callers (one file
// imports the namespace) and for UnityBootstrapper.Logger: ILoggerFacade, Category, Priority, TextLogger.
using System;
using System.Globalization;
using System.IO;

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug,
        Exception,
        Info,
        Warn
    }

    public enum Priority
    {
        None,
        High,
        Medium,
        Low
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }

    /// <summary>把日志逐行写进一个 TextWriter（默认为控制台）。</summary>
    public class TextLogger : ILoggerFacade, IDisposable
    {
        private readonly TextWriter _writer;

        public TextLogger()
            : this(Console.Out)
        {
        }

        public TextLogger(TextWriter writer)
        {
            _writer = writer;
        }

        public void Log(string message, Category category, Priority priority)
        {
            _writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1}. Priority: {2}. Timestamp:{3:u}.",
                category.ToString().ToUpper(CultureInfo.InvariantCulture), message, priority, DateTime.Now));
        }

        public void Dispose()
        {
            if (_writer != Console.Out) _writer.Dispose();
        }
    }
}
