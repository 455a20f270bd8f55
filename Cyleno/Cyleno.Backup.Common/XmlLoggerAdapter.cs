using System;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// A session log: records that start in progress under a cookie.
    /// </summary>
    public interface IXmlLogger
    {
        ulong SetInProgress(string cookie, string title, params object[] args);
        ulong SetInProgress(string cookie, DateTime time, string title, params object[] args);
    }

    /// <summary>
    /// Passes every call on to the wrapped logger; subclasses override what they add.
    /// </summary>
    public class XmlLoggerAdapter : IXmlLogger
    {
        private readonly IXmlLogger _logger;

        public XmlLoggerAdapter(IXmlLogger logger)
        {
            _logger = logger;
        }

        public virtual ulong SetInProgress(string cookie, string title, params object[] args)
        {
            return _logger.SetInProgress(cookie, title, args);
        }

        public virtual ulong SetInProgress(string cookie, DateTime time, string title, params object[] args)
        {
            return _logger.SetInProgress(cookie, time, title, args);
        }
    }

    public static class StringFormatExtensions
    {
        /// <summary>Formats with the args, or returns the text as it is when it doesn't format.</summary>
        public static string FormatSafeObjects(this string format, params object[] args)
        {
            if (args == null || args.Length == 0)
                return format;
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }
    }
}
