// Stand-in for the Azure Text Analytics client library: warning about a document.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Warning the service gave about a document.
    /// </summary>
    public class TextAnalyticsWarning
    {
        internal TextAnalyticsWarning(string warningCode, string message)
        {
            WarningCode = warningCode;
            Message = message;
        }


        /// <summary>Warning code.</summary>
        public string WarningCode { get; }


        /// <summary>Message.</summary>
        public string Message { get; }
    }
}
