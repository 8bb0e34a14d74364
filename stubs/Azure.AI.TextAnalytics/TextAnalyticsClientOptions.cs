// Stand-in for the Azure Text Analytics client library: options of the client's pipeline.
using Azure.Core;

namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Options of the client's HTTP pipeline.
    /// </summary>
    public class TextAnalyticsClientOptions : ClientOptions
    {
    }
}
