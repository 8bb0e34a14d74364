namespace CMS.DataEngine
{
    /// <summary>
    /// Remove dependency with query settings.
    /// </summary>
    internal sealed class RemoveDependencyWithQuerySettings
    {
        #region "Properties"

        /// <summary>
        /// Query text.
        /// </summary>
        public string QueryText
        {
            get;
            private set;
        }


        /// <summary>
        /// Connection string name.
        /// </summary>
        public string ConnectionStringName
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates new query recall settings.
        /// </summary>
        private RemoveDependencyWithQuerySettings()
        {
        }


        /// <summary>
        /// Creates settings.
        /// </summary>
        public static RemoveDependencyWithQuerySettings CreateSettings(string queryText, string connectionStringName)
        {
            // The private constructor plus private setters mean instances come only from this
            // method and never change after creation.
            return new RemoveDependencyWithQuerySettings()
            {
                QueryText = queryText,
                ConnectionStringName = connectionStringName
            };
        }

        #endregion
    }
}
