using System;
using System.Collections.Generic;
using System.Globalization;

namespace CMS.TextAnalytics.Azure
{
    /// <summary>
    /// Provides helper methods for sentiment analysis language processing.
    /// </summary>
    public static class SentimentAnalysisLanguageHelper
    {
        /// <summary>
        /// Contains a set of two letter language codes which are supported for sentiment analysis.
        /// </summary>
        private static readonly Lazy<HashSet<string>> supportedLanguages = new Lazy<HashSet<string>>(() => 
            new HashSet<string>(StringComparer.OrdinalIgnoreCase) 
            { "zh", "zh-hans", "zh-hant", "nl", "en", "fr", "de", "hi", "it", "ja", "ko", "no", "pt", "pt-BR", "pt-PT", "es", "tr" });


        /// <summary>
        /// Contains a set of mappings for non-standard available language codes, that are supported by Azure Sentiment Analysis.
        /// </summary>
        private static readonly Lazy<Dictionary<string, string>> specialSupportedLanguageMappings = new Lazy<Dictionary<string, string>>(() =>
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) 
            { { "zh-CN", "zh-hans" }, { "zh-CHS", "zh-hans" }, { "zh-TW", "zh-hant" }, { "zh-CHT", "zh-hant" }, { "nb", "no" } });


        /// <summary>
        /// Determines whether the specified culture (<paramref name="cultureCode"/>) is supported by Azure Sentiment Analysis.
        /// </summary>
        /// <param name="cultureCode">Culture code, which will be used to determine sentiment analysis support. Examples: da, cs-CZ, en-US, zh-CHS, zh-CHT</param>
        /// <param name="languageCodeForAzure">Algorithm identifier corresponding to the provided <paramref name="cultureCode"/>. Takes into account specifics of Azure Sentiment Analysis.</param>
        public static bool IsCultureSupported(string cultureCode, out string languageCodeForAzure)
        {
            languageCodeForAzure = null;
            if (string.IsNullOrEmpty(cultureCode) || supportedLanguages.Value.Contains(cultureCode))
            {
                languageCodeForAzure = cultureCode;
                return true;
            }

            if (specialSupportedLanguageMappings.Value.TryGetValue(cultureCode, out languageCodeForAzure))
            {
                return true;
            }

            try
            {
                var culture = new CultureInfo(cultureCode);
                if (supportedLanguages.Value.Contains(culture.TwoLetterISOLanguageName))
                {
                    languageCodeForAzure = culture.TwoLetterISOLanguageName;
                    return true;
                }
                else
                {
                    return specialSupportedLanguageMappings.Value.TryGetValue(culture.TwoLetterISOLanguageName, out languageCodeForAzure);
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
