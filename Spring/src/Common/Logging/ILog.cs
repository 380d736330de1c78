/*
 * Declares a logging contract made of five settable level flags and Trace, Debug, Info, Warn,
 * Error and Fatal methods. Each method takes a plain message, a message with an exception, a
 * format with parameters, or a callback.
 */
using System;

namespace Common.Logging
{
    public interface ILog
    {
        bool IsDebugEnabled { get; set; }

        bool IsWarnEnabled { get; set; }

        bool IsTraceEnabled { get; set; }

        bool IsErrorEnabled { get; set; }

        bool IsInfoEnabled { get; set; }

        /// <summary>
        /// The callback is handed a formatting delegate to call with a format and its arguments.
        /// The number of parameters that delegate takes (one, two or three) selects the overload.
        /// </summary>
        void Error(Action<Action<string, object>> formatMessageCallback);

        void Debug(Action<Action<string>> formatMessageCallback);

        void Debug(Action<Action<string>> formatMessageCallback, Exception x);

        void Debug(Action<Action<string, object>> formatMessageCallback);

        void Debug(Action<Action<string, object, object>> formatMessageCallback);

        void Debug(Action<Action<string, object>> formatMessageCallback, Exception x);

        void Warn(string message);

        void Warn(Action<Action<string>> formatMessageCallback);

        void Warn(Action<Action<string>> formatMessageCallback, Exception x);

        void Debug(string message, Exception ex);

        void Warn(string message, Exception ex);

        void Debug(string message);

        void Error(string message, Exception ex);

        void Trace(string message);

        void ErrorFormat(string format, Exception ex);

        void ErrorFormat(string format, params object[] parameters);

        void Error(string message);

        void Debug(Func<object, object> p);

        void Fatal(string message);

        void Info(string message);
    }
}
