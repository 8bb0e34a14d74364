using System;

namespace CMS.Base
{
    /// <summary>
    /// General exception.
    /// </summary>
    public class GeneralCMSException : CMSException
    {
        #region "Constructors"

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public GeneralCMSException()
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message</param>
        public GeneralCMSException(string message)
            : base(message)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public GeneralCMSException(string message, Exception innerException)
            : base(message, innerException)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="method">Method where the exception occurred</param>
        /// <param name="message">Message</param>
        public GeneralCMSException(string method, string message)
            : this(method, message, null)
        {
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="method">Method where the exception occurred</param>
        /// <param name="message">Message</param>
        /// <param name="innerException">Inner exception</param>
        public GeneralCMSException(string method, string message, Exception innerException)
            : base(message, innerException)
        {
            // CustomMessage carries the method prefix, for example "[Save]: failed", while
            // UIMessage keeps just "failed" for display.
            CustomMessage = String.Format("[{0}]: {1}", method, message);
            UIMessage = message;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Creates a copy of the exception.
        /// </summary>
        public override CMSException Clone()
        {
            // The clone keeps only Message; the inner exception, CustomMessage and UIMessage are
            // not copied.
            return new GeneralCMSException(Message);
        }

        #endregion
    }
}
