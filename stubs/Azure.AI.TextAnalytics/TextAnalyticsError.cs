// Stand-in for the Azure Text Analytics client library: error of one document of a batch.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Error the service gave for one document.
    /// </summary>
    public class TextAnalyticsError
    {
        internal TextAnalyticsError(string errorCode, string message, string target)
        {
            ErrorCode = errorCode;
            Message = message;
            Target = target;
        }


        /// <summary>Error code.</summary>
        public string ErrorCode { get; }


        /// <summary>Message.</summary>
        public string Message { get; }


        /// <summary>Document the error is about.</summary>
        public string Target { get; }
    }
}
