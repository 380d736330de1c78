/*
 * Supplies ILog instances that discard every message: each LogManager factory method returns a new
 * DefaultLogger whatever its argument, with no configuration or caching involved. DefaultLogger
 * reports Warn and Error as enabled and the other levels as disabled, but every logging method
 * body is empty. The flags therefore only matter to callers that check them before building a
 * message. ConfigurationException keeps its text in ConfigurationMessage rather than passing it to
 * the base Exception.
 */
using System;

namespace Common.Logging
{
    public class ConfigurationException : Exception
    {
        /// <summary>
        /// The base constructor gets no argument, so Exception.Message keeps its default text and
        /// the given message is readable only through ConfigurationMessage.
        /// </summary>
        public ConfigurationException(string message)
        {
            this.ConfigurationMessage = message;
        }

        public string ConfigurationMessage { get; set; }
    }

    public static class LogManager
    {
        /// <summary>
        /// Each call allocates a separate logger, so setting a flag on one instance does not affect
        /// loggers obtained elsewhere.
        /// </summary>
        public static ILog GetLogger<T>()
        {
            return new DefaultLogger();
        }

        public static ILog GetLogger(Type type)
        {
            return new DefaultLogger();
        }

        public static ILog GetCurrentClassLogger()
        {
            return new DefaultLogger();
        }

        internal static ILog GetLogger(string fullName)
        {
            return new DefaultLogger();
        }
    }

    internal class DefaultLogger : ILog
    {
        /// <summary>
        /// Warn and Error start enabled, while Debug, Trace and Info stay false until a caller sets
        /// them.
        /// </summary>
        public DefaultLogger()
        {
            IsWarnEnabled = true;
            IsErrorEnabled = true;
        }

        public bool IsDebugEnabled { get; set; }

        public bool IsWarnEnabled { get; set; }

        public bool IsTraceEnabled { get; set; }

        public bool IsErrorEnabled { get; set; }

        public bool IsInfoEnabled { get; set; }

        /// <summary>
        /// The callback is never invoked, so message-building code passed to any callback overload
        /// does not run.
        /// </summary>
        public void Debug(Action<Action<string, object>> formatMessageCallback)
        {
        }

        public void Debug(Action<Action<string, object>> formatMessageCallback, Exception x)
        {
        }

        public void Debug(Action<Action<string, object, object>> formatMessageCallback)
        {
        }

        public void Debug(string message, Exception ex)
        {
        }

        public void Debug(string message)
        {
        }

        public void Debug(Action<Action<string>> formatMessageCallback)
        {
        }

        public void Debug(Func<object, object> p)
        {
        }

        public void Debug(Action<Action<string>> formatMessageCallback, Exception x)
        {
        }

        public void Error(Action<Action<string, object>> formatMessageCallback)
        {
        }

        public void Error(string message, Exception ex)
        {
        }

        public void Error(string message)
        {
        }

        public void ErrorFormat(string format, Exception ex)
        {
        }

        public void ErrorFormat(string format, params object[] parameters)
        {
        }

        public void Fatal(string message)
        {
        }

        public void Info(string message)
        {
        }

        public void Trace(string message)
        {
        }

        public void Warn(string message)
        {
        }

        public void Warn(string message, Exception ex)
        {
        }

        public void Warn(Action<Action<string>> formatMessageCallback)
        {
        }

        public void Warn(Action<Action<string>> formatMessageCallback, Exception x)
        {
        }
    }
}
