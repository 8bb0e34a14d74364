using System;
using System.Collections.Generic;
using System.Linq;

using Azure;
using Azure.AI.TextAnalytics;

using CMS.Base;
using CMS.Core;

[assembly: CMS.RegisterWrapper(typeof(CMS.TextAnalytics.Azure.ISentimentAnalysisService), typeof(CMS.TextAnalytics.Azure.SentimentAnalysisService))]

namespace CMS.TextAnalytics.Azure
{
    /// <summary>
    /// Service for performing sentiment analysis on text using Azure Text Analytics.
    /// </summary>
    public class SentimentAnalysisService : ISentimentAnalysisService
    {
        private const int DOCUMENT_LENGTH_LIMIT = 5120;
        private const int MAXIMUM_REQUEST_BATCH_SIZE = 10;

        private readonly int documentLengthLimit;
        private readonly ISettingsService settingsService;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settingsService">Settings service for site name retrieval.</param>
        public SentimentAnalysisService(ISettingsService settingsService) 
            : this(settingsService, DOCUMENT_LENGTH_LIMIT) { }


        /// <summary>
        /// Constructor. For unit testing purposes only!
        /// </summary>
        /// <param name="settingsService">Settings service for site name retrieval.</param>
        /// <param name="documentLengthLimit">Maximum length (in Unicode characters) of the text to be processed.</param>
        internal SentimentAnalysisService(ISettingsService settingsService, int documentLengthLimit)
        {
            this.settingsService = settingsService ?? throw new ArgumentNullException(nameof(settingsService));
            this.documentLengthLimit = documentLengthLimit;
        }


        /// <summary>
        /// Performs sentiment analysis on the provided text.
        /// </summary>
        /// <param name="text">Text for sentiment analysis.</param>
        /// <param name="cultureCode">Culture code to use for the sentiment analysis.</param>
        /// <param name="siteName">Code name of the current site.</param>
        /// <exception cref="ArgumentException">Thrown when the <paramref name="cultureCode"/> is not supported by Azure Sentiment Analysis service.</exception>
        /// <exception cref="RequestFailedException">Thrown when the given culture code (<paramref name="cultureCode"/>) fails to be mapped to the format required by Azure Text Analytics.</exception>
        /// <exception cref="InvalidOperationException">Thrown when the Azure Text Analytics API endpoint or key is not configured for the current site.</exception>
        /// <returns>Resulting document sentiment.</returns>
        public DocumentSentiment AnalyzeText(string text, string cultureCode, string siteName)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }

            if (!SentimentAnalysisLanguageHelper.IsCultureSupported(cultureCode, out string languageCodeForAzure))
            {
                throw new ArgumentException($"The provided culture '{cultureCode}' is not supported by Azure Sentiment Analysis service.", nameof(cultureCode));
            } 

            var client = CreateClient(siteName);

            if (text.Length > documentLengthLimit)
            {
                return AnalyzeLongText(client, text, languageCodeForAzure);
            }

            return client.AnalyzeSentiment(text, languageCodeForAzure).Value;
        }


        private DocumentSentiment AnalyzeLongText(TextAnalyticsClient client, string text, string languageCodeForAzure)
        {
            List<DocumentSentiment> documentSentiments = new List<DocumentSentiment>();
            List<TextAnalyticsError> errors = new List<TextAnalyticsError>();
            IList<string> batches = TextAnalyticsHelper.SplitTextIntoBatches(text, documentLengthLimit);
            foreach (var batch in batches.Batch(MAXIMUM_REQUEST_BATCH_SIZE))
            {
                var documentSentimentResults = client.AnalyzeSentimentBatch(batch, languageCodeForAzure).Value;
                for (var i = 0; i < documentSentimentResults.Count; i++)
                {
                    var documentSentimentResult = documentSentimentResults[i];
                    if (documentSentimentResult.HasError)
                    {
                        errors.Add(documentSentimentResult.Error);
                    }
                    else
                    {
                        documentSentiments.Add(documentSentimentResult.DocumentSentiment);
                    }
                }
            }
            
            if (errors.Count > 0)
            {
                throw new RequestFailedException(String.Join(Environment.NewLine, errors.Select(e => $"{e.Target} [{e.ErrorCode}] : {e.Message}{Environment.NewLine}"))
                    + $"\r\nThe requested culture is '{languageCodeForAzure}'. The original requested documents follow:{Environment.NewLine}"
                    + $"\r\n{String.Join($"{Environment.NewLine}{Environment.NewLine}", batches.Select(x => $"'{x}'"))}");
            }

            return CalculateAverageDocumentSentiment(documentSentiments);
        }


        /// <summary>
        /// Provides average document sentiment by calculating averages for all result components based on the text length of each sentence.
        /// </summary>
        /// <param name="documentSentiments">Collection of document sentiments to process. May only be null for unit testing.</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="documentSentiments"/> collection is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the provided collection is empty.</exception>
        internal DocumentSentiment CalculateAverageDocumentSentiment(List<DocumentSentiment> documentSentiments)
        {
            if (documentSentiments == null)
            {
                throw new ArgumentNullException(nameof(documentSentiments));
            }

            if (documentSentiments.Count == 0)
            {
                throw new ArgumentException("Provided collection should not be empty", nameof(documentSentiments));
            }


            TextSentiment? sentiment = null;
            decimal averagePositiveSentiment = 0;
            decimal averageNegativeSentiment = 0;
            List<SentenceSentiment> sentenceSentiments = new List<SentenceSentiment>();
            List<TextAnalyticsWarning> warnings = new List<TextAnalyticsWarning>();

            int textLength = documentSentiments.SelectMany(x => x.Sentences).Sum(s => s.Text.Length);
            if (textLength <= 0)
            {
                throw new ArgumentException("Provided sentiment collection does not contain texts of the sentences.", nameof(documentSentiments));
            }

            foreach (var documentSentiment in documentSentiments)
            {
                decimal sentimentWeight = documentSentiment.Sentences.Sum(s => s.Text.Length) / (decimal)textLength;

                if (sentiment == null)
                {
                    sentiment = documentSentiment.Sentiment;
                }
                else if (sentiment != documentSentiment.Sentiment)
                {
                    sentiment = TextSentiment.Mixed;
                }

                averagePositiveSentiment += Convert.ToDecimal(documentSentiment.ConfidenceScores.Positive) * sentimentWeight;
                averageNegativeSentiment += Convert.ToDecimal(documentSentiment.ConfidenceScores.Negative) * sentimentWeight;
                if (documentSentiment.Sentences != null)
                {
                    sentenceSentiments.AddRange(documentSentiment.Sentences);
                }
                if (documentSentiment.Warnings != null)
                {
                    warnings.AddRange(documentSentiment.Warnings);
                }
            }

            decimal positive = Math.Round(averagePositiveSentiment, 2);
            decimal negative = Math.Round(averageNegativeSentiment, 2);
            decimal neutral = decimal.One - positive - negative;

            return TextAnalyticsModelFactory.DocumentSentiment(
                sentiment.Value,
                (double)positive,
                (double)neutral,
                (double)negative,
                sentenceSentiments,
                warnings
            );
        }


        private TextAnalyticsClient CreateClient(string siteName)
        {
            string endpoint = settingsService[$"{siteName}.CMSAzureTextAnalyticsAPIEndpoint"];
            string key = settingsService[$"{siteName}.CMSAzureTextAnalyticsAPIKey"];
            if (String.IsNullOrEmpty(endpoint) || String.IsNullOrEmpty(key))
            {
                throw new InvalidOperationException($"The Azure Text Analytics API endpoint and key are not configured for site '{siteName}'.");
            }

            return new TextAnalyticsClient(new Uri(endpoint), new AzureKeyCredential(key));
        }
    }
}
