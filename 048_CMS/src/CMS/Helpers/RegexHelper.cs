using System.Collections.Concurrent;
using System.Text.RegularExpressions;

namespace CMS.Helpers
{
    /// <summary>
    /// Creates regular expressions once and shares them.
    /// </summary>
    public static class RegexHelper
    {
        private static readonly ConcurrentDictionary<string, Regex> mRegexes = new ConcurrentDictionary<string, Regex>();


        /// <summary>
        /// Returns the compiled regular expression of the pattern.
        /// </summary>
        /// <param name="pattern">Pattern</param>
        public static Regex GetRegex(string pattern)
        {
            return mRegexes.GetOrAdd(pattern, p => new Regex(p, RegexOptions.Compiled | RegexOptions.CultureInvariant));
        }
    }
}
