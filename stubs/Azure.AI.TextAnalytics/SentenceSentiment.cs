// Stand-in for the Azure Text Analytics client library: sentiment of one sentence.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Sentiment of one sentence of a document.
    /// </summary>
    public class SentenceSentiment
    {
        internal SentenceSentiment(string text, TextSentiment sentiment, SentimentConfidenceScores confidenceScores)
        {
            Text = text;
            Sentiment = sentiment;
            ConfidenceScores = confidenceScores;
        }


        /// <summary>Text of the sentence.</summary>
        public string Text { get; }


        /// <summary>Sentiment label.</summary>
        public TextSentiment Sentiment { get; }


        /// <summary>Confidence scores.</summary>
        public SentimentConfidenceScores ConfidenceScores { get; }
    }
}
