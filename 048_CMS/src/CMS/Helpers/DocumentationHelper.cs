using System;

namespace CMS.Helpers
{
    /// <summary>
    /// Builds links to the product documentation.
    /// </summary>
    public static class DocumentationHelper
    {
        /// <summary>
        /// Application setting that overrides the documentation root URL.
        /// </summary>
        public const string DOCUMENTATION_URL_SETTING = "CMSDocumentationUrl";


        /// <summary>
        /// Default documentation root URL.
        /// </summary>
        public const string DEFAULT_DOCUMENTATION_URL = "https://docs.vendor.example/";


        /// <summary>
        /// Returns the URL of the documentation topic.
        /// </summary>
        /// <param name="topic">Topic name</param>
        public static string GetDocumentationTopicUrl(string topic)
        {
            string root = SettingsHelper.AppSettings[DOCUMENTATION_URL_SETTING];
            root = String.IsNullOrEmpty(root) ? DEFAULT_DOCUMENTATION_URL : root;

            return root.TrimEnd('/') + "/" + Uri.EscapeDataString(topic);
        }
    }
}
