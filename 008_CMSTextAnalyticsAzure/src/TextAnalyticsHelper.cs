using System;
using System.Collections.Generic;

namespace CMS.TextAnalytics.Azure
{
    /// <summary>
    /// Provides helper methods required for integration with Azure Text Analytics.
    /// </summary>
    internal static class TextAnalyticsHelper
    {
        /// <summary>
        /// Splits the provided <paramref name="text"/> into smaller <paramref name="maximumBatchLength"/>.
        /// </summary>
        /// <param name="text">Text which is supposed to be split into batches.</param>
        /// <param name="maximumBatchLength">Maximum length of the batch. Any value greater than 0 is accepted.</param>
        /// <exception cref="ArgumentException">Thrown when maximum batch length is not a positive number.</exception>
        public static IList<string> SplitTextIntoBatches(string text, int maximumBatchLength)
        {
            if (maximumBatchLength <= 0)
            {
                throw new ArgumentException("Maximum batch length should be a positive number", nameof(maximumBatchLength));
            }

            char[] sentenceEndings = new char[] { '.', '!', '?', '\n' };
            List<string> batches = new List<string>();
            int kMaximumBatchSize = maximumBatchLength;

            //Text length
            int length = text.Length;


            int endIndex = (Math.Min(text.Length, kMaximumBatchSize)) - 1;
            int startIndex = 0;

            // Start at the maximum of the allowed length
            // Check first if there is a sentence ending in that are, when not take the last whitespace
            // When there is no whitespace at all just take the kMaximumBatchSize char (actually letter)

            do
            {
                if (length <= kMaximumBatchSize)
                {
                    batches.Add(text.Substring(startIndex, length));
                    length = 0;
                }
                else
                {
                    // search first for sentence endings
                    int index = text.LastIndexOfAny(sentenceEndings, endIndex, kMaximumBatchSize);
                    if (index == -1)
                    {
                        // If we have no sentence ending, search for the last whitespace
                        index = text.LastIndexOf(' ', endIndex, kMaximumBatchSize);
                        if (index == -1)
                        {
                            // If there is no sentence ending and no whitespace cut the text at the maximum batch size
                            index = endIndex;
                        }
                    }

                    // Get the sub-string
                    int size = (index - startIndex) + 1;

                    if (
                      // Is there room for an additional character?
                      (size < kMaximumBatchSize) &&

                      // Is there a character at all ?
                      (index + 1 < text.Length) &&

                      // Is this index a space character?
                      (text[index + 1] == ' '))
                    {
                        index++;
                        size++;
                    }

                    batches.Add(text.Substring(startIndex, size));

                    // Continue with the index
                    startIndex = index + 1;

                    endIndex = Math.Min(text.Length, startIndex + kMaximumBatchSize - 1);

                    length -= size;
                }
            }
            while (length > 0);

            return batches;
        }
    }
}
