// Stand-in for the Azure Text Analytics client library: results of a batch, in the order of its documents.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Results of a batch, in the order of its documents.
    /// </summary>
    public class AnalyzeSentimentResultCollection : ReadOnlyCollection<AnalyzeSentimentResult>
    {
        internal AnalyzeSentimentResultCollection(IList<AnalyzeSentimentResult> list)
            : base(list)
        {
        }
    }
}
