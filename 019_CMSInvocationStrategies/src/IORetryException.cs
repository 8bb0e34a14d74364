using System;

namespace CMS.InvocationStrategies
{
    /// <summary>
    /// Custom desired exception for IO retry callers.
    /// </summary>
    public sealed class IORetryException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IORetryException"/> class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="e">The exception that is the cause of the current exception, or a null reference (Nothing in Visual Basic) if no inner exception is specified.</param>
        public IORetryException(string message, Exception e)
            : base(message, e)
        {
        }
    }
}
