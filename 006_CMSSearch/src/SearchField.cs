using CMS.DataEngine;

namespace CMS.Search
{
    /// <summary>
    /// Search field.
    /// </summary>
    public class SearchField : ISearchField
    {
        /// <summary>
        /// Field name.
        /// </summary>
        public string FieldName
        {
            get;
            set;
        }


        /// <summary>
        /// Specifies, if field is tokenized.
        /// </summary>
        public bool Tokenized
        {
            get;
            set;
        }


        /// <summary>
        /// Specifies analyzer used for search when the field value is tokenized.
        /// </summary>
        public SearchAnalyzerTypeEnum? Analyzer
        {
            get;
            set;
        }


        /// <summary>
        /// Specifies, if field is searchable.
        /// </summary>
        public bool Searchable
        {
            get;
            set;
        }


        /// <summary>
        /// Value, which is add to the field.
        /// </summary>
        public object Value
        {
            get;
            set;
        }


        /// <summary>
        /// Indicates, if field value should be inserted directly, without transformation.
        /// </summary>
        public bool InsertDirectly
        {
            get;
            set;
        }


        /// <summary>
        /// Initializes the field.
        /// </summary>
        /// <param name="fieldName">Field name</param>
        /// <param name="searchable">Specifies, if field is searchable</param>
        /// <param name="tokenizable">Specifies, if field value is tokenized on search</param>
        /// <param name="value">Field value</param>
        /// <param name="analyzer">Analyzer type used during search when the field value is tokenized, see <see cref="SearchAnalyzerTypeEnum"/> for possible values</param>
        public void Init(string fieldName, bool searchable, bool tokenizable, object value = null, SearchAnalyzerTypeEnum? analyzer = null)
        {
            // Every property is overwritten, so calling Init again on a reused field clears the
            // value and analyzer when those arguments are omitted. InsertDirectly is not set here
            // and keeps its previous value.
            FieldName = fieldName;
            Searchable = searchable;
            Tokenized = tokenizable;
            Value = value;
            // A null analyzer leaves the choice of analyzer open; it only matters when the field
            // is tokenized.
            Analyzer = analyzer;
        }


        /// <summary>
        /// Converts the search field to string.
        /// </summary>
        /// <returns>Search field as a string.</returns>
        public override string ToString()
        {
            // A null Value gives an empty string after the colon, so a field named "title" with no
            // value prints as "title:".
            return FieldName + ":" + Value;
        }
    }
}
