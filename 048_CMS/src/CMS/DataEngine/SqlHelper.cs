namespace CMS.DataEngine
{
    /// <summary>
    /// Helper methods for SQL texts.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Doubles the single quotes, so the text can stand in an SQL string literal.
        /// </summary>
        /// <param name="text">Text</param>
        public static string EscapeQuotes(string text)
        {
            return (text == null) ? null : text.Replace("'", "''");
        }
    }
}
