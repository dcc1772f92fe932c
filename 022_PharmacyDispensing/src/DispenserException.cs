/*
 * An exception type that callers can catch on its own, carrying a message and, optionally, a
 * wrapped cause.
 */
using System;

namespace Pharmacy.Dispensing
{
    public class DispenserException : Exception
    {
        public DispenserException(string message)
                : base(message)
        { }

        /// <summary>
        /// Passing the cause keeps it reachable through InnerException.
        /// </summary>
        public DispenserException(string message, Exception innerException)
                : base(message, innerException)
        { }
    }
}
