// Stand-in for the Azure Text Analytics client library: sentiment label of a document or sentence.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Sentiment label.
    /// </summary>
    public enum TextSentiment
    {
        /// <summary>Positive.</summary>
        Positive,

        /// <summary>Neutral.</summary>
        Neutral,

        /// <summary>Negative.</summary>
        Negative,

        /// <summary>Positive and negative sentences.</summary>
        Mixed
    }
}
