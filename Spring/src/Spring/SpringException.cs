/*
 * Exception type with the three usual constructors, each passing message and inner exception to
 * Exception.
 */
using System;

namespace Spring
{
    [Serializable]
    public class SpringException : Exception
    {
        public SpringException()
        {
        }

        public SpringException(string message)
            : base(message)
        {
        }

        public SpringException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
