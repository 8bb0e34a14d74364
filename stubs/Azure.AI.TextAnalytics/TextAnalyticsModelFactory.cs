// Stand-in for the Azure Text Analytics client library: creates the result models.
using System.Collections.Generic;

namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Creates the result models.
    /// </summary>
    public static class TextAnalyticsModelFactory
    {
        /// <summary>
        /// Creates the sentiment of a document.
        /// </summary>
        public static DocumentSentiment DocumentSentiment(TextSentiment sentiment, double positiveScore, double neutralScore, double negativeScore, List<SentenceSentiment> sentenceSentiments, IList<TextAnalyticsWarning> warnings = default)
        {
            return new DocumentSentiment(sentiment, new SentimentConfidenceScores(positiveScore, neutralScore, negativeScore), sentenceSentiments, new List<TextAnalyticsWarning>(warnings ?? new List<TextAnalyticsWarning>()));
        }
    }
}
