using CMS.Base.Internal;
using CMS.Core;

namespace CMS.Helpers
{
    /// <summary>
    /// Query string parameters of the current request.
    /// </summary>
    public static class QueryHelper
    {
        /// <summary>
        /// Returns the query parameter as a boolean, or the default value if it is missing or no boolean.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="defaultValue">Default value</param>
        public static bool GetBoolean(string name, bool defaultValue)
        {
            return ValidationHelper.GetBoolean(GetString(name), defaultValue);
        }


        /// <summary>
        /// Returns the query parameter, null if it is missing or there is no request.
        /// </summary>
        /// <param name="name">Parameter name</param>
        private static string GetString(string name)
        {
            var context = Service<IHttpContextRetriever>.IsAvailable ? Service.Resolve<IHttpContextRetriever>().GetContext() : null;
            if (context == null)
            {
                return null;
            }

            var values = context.Request.QueryString[name];
            return (values.Count == 0) ? null : values.ToString();
        }


        /// <summary>
        /// Returns the hash of the URL that a page checks before it trusts the URL's parameters (SHA-256, hexadecimal).
        /// </summary>
        /// <param name="url">URL</param>
        public static string GetHash(string url)
        {
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                return System.BitConverter.ToString(sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(url))).Replace("-", "").ToLowerInvariant();
            }
        }


        /// <summary>
        /// Returns the query parameter, or the default value if it is missing.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="defaultValue">Default value</param>
        public static string GetText(string name, string defaultValue)
        {
            return GetString(name) ?? defaultValue;
        }
    }
}
