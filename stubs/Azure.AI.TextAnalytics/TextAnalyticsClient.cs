// Stand-in for the Azure Text Analytics client library: the client of the sentiment resource. Sends the documents as JSON
// (POST {endpoint}/text/analytics/v3.0/sentiment, key in the Ocp-Apim-Subscription-Key header) through the Azure.Core
// pipeline and reads the sentiments and errors of the answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

using Azure.Core;
using Azure.Core.Pipeline;

namespace Azure.AI.TextAnalytics
{
    /// <summary>
    /// Client of the text analytics service.
    /// </summary>
    public class TextAnalyticsClient
    {
        private readonly Uri mEndpoint;
        private readonly AzureKeyCredential mCredential;
        private readonly HttpPipeline mPipeline;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="endpoint">Endpoint of the service</param>
        /// <param name="credential">Key of the service</param>
        public TextAnalyticsClient(Uri endpoint, AzureKeyCredential credential)
        {
            mEndpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            mCredential = credential ?? throw new ArgumentNullException(nameof(credential));
            mPipeline = HttpPipelineBuilder.Build(new TextAnalyticsClientOptions());
        }


        /// <summary>
        /// Returns the sentiment of the document; an error of the service throws <see cref="RequestFailedException"/>.
        /// </summary>
        /// <param name="document">Text of the document</param>
        /// <param name="language">Language code (null for the service's default)</param>
        public virtual Response<DocumentSentiment> AnalyzeSentiment(string document, string language = null)
        {
            var response = AnalyzeSentimentBatch(new[] { document }, language);
            var result = response.Value[0];
            if (result.HasError)
            {
                throw new RequestFailedException(response.GetRawResponse().Status, result.Error.Message, result.Error.ErrorCode, null);
            }

            return Response.FromValue(result.DocumentSentiment, response.GetRawResponse());
        }


        /// <summary>
        /// Returns the sentiments or errors of the documents, in their order.
        /// </summary>
        /// <param name="documents">Texts of the documents</param>
        /// <param name="language">Language code (null for the service's default)</param>
        public virtual Response<AnalyzeSentimentResultCollection> AnalyzeSentimentBatch(IEnumerable<string> documents, string language = null)
        {
            var texts = documents.ToList();

            var request = mPipeline.CreateRequest();
            request.Method = RequestMethod.Post;
            request.Uri.Reset(new Uri(mEndpoint.AbsoluteUri.TrimEnd('/') + "/text/analytics/v3.0/sentiment"));
            request.Headers.Add("Ocp-Apim-Subscription-Key", mCredential.Key);
            request.Headers.Add("Content-Type", "application/json");
            request.Content = RequestContent.Create(WriteDocuments(texts, language));

            var response = mPipeline.SendRequest(request, CancellationToken.None);
            if (response.Status != 200)
            {
                throw new RequestFailedException(response.Status, "The text analytics service answered " + response.Status + " " + response.ReasonPhrase + ".");
            }

            return Response.FromValue(ReadResults(response.Content.ToStream(), texts.Count), response);
        }


        private static byte[] WriteDocuments(IList<string> texts, string language)
        {
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream))
            {
                writer.WriteStartObject();
                writer.WriteStartArray("documents");
                for (int i = 0; i < texts.Count; i++)
                {
                    writer.WriteStartObject();
                    writer.WriteString("id", i.ToString());
                    if (language != null)
                    {
                        writer.WriteString("language", language);
                    }
                    writer.WriteString("text", texts[i]);
                    writer.WriteEndObject();
                }
                writer.WriteEndArray();
                writer.WriteEndObject();
            }

            return stream.ToArray();
        }


        private static AnalyzeSentimentResultCollection ReadResults(Stream content, int count)
        {
            var results = new AnalyzeSentimentResult[count];
            using (var json = JsonDocument.Parse(content))
            {
                foreach (var document in json.RootElement.GetProperty("documents").EnumerateArray())
                {
                    var sentences = document.GetProperty("sentences").EnumerateArray()
                                            .Select(s => new SentenceSentiment(s.GetProperty("text").GetString(), ReadSentiment(s), ReadScores(s)))
                                            .ToList();
                    var warnings = document.GetProperty("warnings").EnumerateArray()
                                           .Select(w => new TextAnalyticsWarning(w.GetProperty("code").GetString(), w.GetProperty("message").GetString()))
                                           .ToList();

                    results[Int32.Parse(document.GetProperty("id").GetString())] = new AnalyzeSentimentResult(new DocumentSentiment(ReadSentiment(document), ReadScores(document), sentences, warnings), null);
                }

                foreach (var error in json.RootElement.GetProperty("errors").EnumerateArray())
                {
                    string id = error.GetProperty("id").GetString();
                    var detail = error.GetProperty("error");
                    results[Int32.Parse(id)] = new AnalyzeSentimentResult(null, new TextAnalyticsError(detail.GetProperty("code").GetString(), detail.GetProperty("message").GetString(), id));
                }
            }

            return new AnalyzeSentimentResultCollection(results);
        }


        private static TextSentiment ReadSentiment(JsonElement element)
        {
            return (TextSentiment)Enum.Parse(typeof(TextSentiment), element.GetProperty("sentiment").GetString(), true);
        }


        private static SentimentConfidenceScores ReadScores(JsonElement element)
        {
            var scores = element.GetProperty("confidenceScores");

            return new SentimentConfidenceScores(scores.GetProperty("positive").GetDouble(), scores.GetProperty("neutral").GetDouble(), scores.GetProperty("negative").GetDouble());
        }
    }
}
