// Stand-in for the Azure Text Analytics client library: result of one document of a batch.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Result of one document of a batch: its sentiment or its error.
    /// </summary>
    public class AnalyzeSentimentResult
    {
        internal AnalyzeSentimentResult(DocumentSentiment documentSentiment, TextAnalyticsError error)
        {
            DocumentSentiment = documentSentiment;
            Error = error;
        }


        /// <summary>True if the service gave an error for the document.</summary>
        public bool HasError => Error != null;


        /// <summary>Error of the document, null without one.</summary>
        public TextAnalyticsError Error { get; }


        /// <summary>Sentiment of the document, null with an error.</summary>
        public DocumentSentiment DocumentSentiment { get; }
    }
}
