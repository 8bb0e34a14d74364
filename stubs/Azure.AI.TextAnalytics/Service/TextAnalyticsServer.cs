// Stand-in for the Azure Text Analytics service. Listens on 127.0.0.1 at the URL the site settings name and answers
// POST .../text/analytics/v3.0/sentiment: checks the key (header Ocp-Apim-Subscription-Key), then for each document splits
// the text into sentences and scores each sentence by the positive and negative words it holds (word lists below).
// A document in an unsupported language, an empty one or one over 5120 characters gets an error instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace TextAnalyticsService
{
    /// <summary>
    /// Text analytics stand-in: sentiment of the posted documents.
    /// </summary>
    public class TextAnalyticsServer : StandIns.ListenerServer
    {
        private const int MAX_DOCUMENT_LENGTH = 5120;

        private static readonly HashSet<string> mLanguages = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "zh", "zh-hans", "zh-hant", "nl", "en", "fr", "de", "hi", "it", "ja", "ko", "no", "pt", "pt-BR", "pt-PT", "es", "tr" };
        private static readonly HashSet<string> mPositiveWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "good", "great", "excellent", "love", "like", "happy", "nice", "best", "wonderful", "fine", "glad", "perfect", "gut", "bien", "bom", "bueno", "godt", "goed" };
        private static readonly HashSet<string> mNegativeWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "bad", "terrible", "awful", "hate", "poor", "sad", "worst", "broken", "angry", "wrong", "slow", "schlecht", "mal", "ruim", "malo", "dårlig", "slecht" };

        private readonly string mKey;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="url">URL to listen on, e.g. http://127.0.0.1:8093/</param>
        /// <param name="key">Key the service accepts</param>
        public TextAnalyticsServer(string url, string key)
            : base(url)
        {
            mKey = key;
        }


        protected override void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.Headers["Ocp-Apim-Subscription-Key"] != mKey)
            {
                Write(context.Response, 401, "{\"error\":{\"code\":\"401\",\"message\":\"Access denied due to invalid subscription key.\"}}");
                return;
            }
            if ((request.HttpMethod != "POST") || !request.Url.AbsolutePath.EndsWith("/text/analytics/v3.0/sentiment", StringComparison.Ordinal))
            {
                Write(context.Response, 404, "{\"error\":{\"code\":\"404\",\"message\":\"Resource not found.\"}}");
                return;
            }

            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }

            var serializer = new JavaScriptSerializer { MaxJsonLength = Int32.MaxValue };
            var input = serializer.Deserialize<Dictionary<string, object>>(body);
            var documents = new List<object>();
            var errors = new List<object>();

            foreach (Dictionary<string, object> document in (System.Collections.IEnumerable)input["documents"])
            {
                string id = (string)document["id"];
                string text = (string)document["text"];
                object language;
                document.TryGetValue("language", out language);

                string error = ((language != null) && !mLanguages.Contains((string)language)) ? "UnsupportedLanguageCode"
                             : String.IsNullOrWhiteSpace(text) ? "InvalidDocument"
                             : (text.Length > MAX_DOCUMENT_LENGTH) ? "InvalidDocumentBatch"
                             : null;
                if (error != null)
                {
                    errors.Add(new Dictionary<string, object> { { "id", id }, { "error", new Dictionary<string, object> { { "code", error }, { "message", "The document can't be analyzed: " + error + "." } } } });
                    continue;
                }

                documents.Add(AnalyzeDocument(id, text));
            }

            Write(context.Response, 200, serializer.Serialize(new Dictionary<string, object> { { "documents", documents }, { "errors", errors } }));
        }


        /// <summary>
        /// Scores each sentence by its positive and negative words; the document's scores are the average of its sentences'.
        /// The document is mixed when it has positive and negative sentences.
        /// </summary>
        private static Dictionary<string, object> AnalyzeDocument(string id, string text)
        {
            var sentences = Regex.Matches(text, @"[^.!?\n]+[.!?\n]*").Cast<Match>().Select(m => m.Value).Where(s => s.Trim() != "").ToList();
            var scored = sentences.Select(sentence =>
            {
                var words = Regex.Matches(sentence, @"\w+").Cast<Match>().Select(m => m.Value).ToList();
                int positive = words.Count(mPositiveWords.Contains);
                int negative = words.Count(mNegativeWords.Contains);
                double total = positive + negative + 1;

                return new { Text = sentence, Positive = positive / total, Negative = negative / total, Neutral = 1 / total };
            }).ToList();

            var labels = scored.Select(s => Label(s.Positive, s.Neutral, s.Negative)).ToList();
            string documentLabel = (labels.Contains("positive") && labels.Contains("negative")) ? "mixed" : Label(scored.Average(s => s.Positive), scored.Average(s => s.Neutral), scored.Average(s => s.Negative));

            return new Dictionary<string, object>
            {
                { "id", id },
                { "sentiment", documentLabel },
                { "confidenceScores", Scores(scored.Average(s => s.Positive), scored.Average(s => s.Neutral), scored.Average(s => s.Negative)) },
                { "sentences", scored.Select((s, i) => new Dictionary<string, object> { { "text", s.Text }, { "sentiment", labels[i] }, { "confidenceScores", Scores(s.Positive, s.Neutral, s.Negative) } }).ToList() },
                { "warnings", new List<object>() }
            };
        }


        private static string Label(double positive, double neutral, double negative)
        {
            return (positive > negative) && (positive >= neutral) ? "positive" : (negative > positive) && (negative >= neutral) ? "negative" : "neutral";
        }


        private static Dictionary<string, object> Scores(double positive, double neutral, double negative)
        {
            return new Dictionary<string, object> { { "positive", Math.Round(positive, 2) }, { "neutral", Math.Round(neutral, 2) }, { "negative", Math.Round(negative, 2) } };
        }
    }
}
