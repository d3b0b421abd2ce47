using System;

namespace EvviVio.Instruments
{
    /// <summary>
    /// Exception helpers for messages that a user reads or a log keeps.
    /// </summary>
    public static class ExceptionExtension
    {
        /// <summary>
        /// The message of the innermost exception, the one that caused the others.
        /// </summary>
        public static string SimplifyException(this Exception ex)
        {
            return ex.GetBaseException().Message;
        }
    }
}
