// Stand-in for the Azure Text Analytics client library: sentiment of a document.
using System.Collections.Generic;

namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Sentiment of a document, with the sentiments of its sentences.
    /// </summary>
    public class DocumentSentiment
    {
        internal DocumentSentiment(TextSentiment sentiment, SentimentConfidenceScores confidenceScores, IReadOnlyCollection<SentenceSentiment> sentences, IReadOnlyCollection<TextAnalyticsWarning> warnings)
        {
            Sentiment = sentiment;
            ConfidenceScores = confidenceScores;
            Sentences = sentences;
            Warnings = warnings;
        }


        /// <summary>Sentiment label.</summary>
        public TextSentiment Sentiment { get; }


        /// <summary>Confidence scores.</summary>
        public SentimentConfidenceScores ConfidenceScores { get; }


        /// <summary>Sentences of the document.</summary>
        public IReadOnlyCollection<SentenceSentiment> Sentences { get; }


        /// <summary>Warnings about the document.</summary>
        public IReadOnlyCollection<TextAnalyticsWarning> Warnings { get; }
    }
}
