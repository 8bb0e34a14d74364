// Stand-in for the Azure Text Analytics client library: confidence scores of the sentiment labels.
namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Confidence scores (0 to 1) of the sentiment labels.
    /// </summary>
    public class SentimentConfidenceScores
    {
        internal SentimentConfidenceScores(double positive, double neutral, double negative)
        {
            Positive = positive;
            Neutral = neutral;
            Negative = negative;
        }


        /// <summary>Score of the positive label.</summary>
        public double Positive { get; }


        /// <summary>Score of the neutral label.</summary>
        public double Neutral { get; }


        /// <summary>Score of the negative label.</summary>
        public double Negative { get; }
    }
}
