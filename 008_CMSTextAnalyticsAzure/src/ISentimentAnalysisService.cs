using Azure.AI.TextAnalytics;

namespace CMS.TextAnalytics.Azure
{
    /// <summary>
    /// Service for performing sentiment analysis on text.
    /// </summary>
    public interface ISentimentAnalysisService
    {
        /// <summary>
        /// Performs sentiment analysis on the provided text.
        /// </summary>
        /// <param name="text">Text for sentiment analysis.</param>
        /// <param name="cultureCode">Culture code to use for the sentiment analysis.</param>
        /// <param name="siteName">Code name of the current site.</param>
        DocumentSentiment AnalyzeText(string text, string cultureCode, string siteName);
    }
}
