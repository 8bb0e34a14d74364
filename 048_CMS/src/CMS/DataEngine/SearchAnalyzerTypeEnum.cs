namespace CMS.DataEngine
{
    /// <summary>
    /// Analyzer that splits a tokenized field value into search terms.
    /// </summary>
    public enum SearchAnalyzerTypeEnum
    {
        /// <summary>
        /// Standard analyzer.
        /// </summary>
        StandardAnalyzer
    }
}
