namespace InstallationHelper
{
    /// <summary>
    /// What is removed when a web project is uninstalled.
    /// </summary>
    public class WebProjectRemoveInfo
    {
        /// <summary>
        /// Whether the database is removed.
        /// </summary>
        public bool RemoveDB { get; set; }

        /// <summary>
        /// Whether the application pool is removed.
        /// </summary>
        public bool RemoveAppPool { get; set; }

        /// <summary>
        /// Whether the files are removed.
        /// </summary>
        public bool RemoveFiles { get; set; }

        /// <summary>
        /// Whether the record in the project list is removed.
        /// </summary>
        public bool RemoveRecord { get; set; }


        /// <summary>
        /// Connection string of the instance's database.
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Name of the instance's database.
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// Connection string of the object versioning database.
        /// </summary>
        public string OMConnectionString { get; set; }

        /// <summary>
        /// Name of the object versioning database.
        /// </summary>
        public string OMDBName { get; set; }

        /// <summary>
        /// True when nothing of the project is removed.
        /// </summary>
        public bool SkipItem
        {
            get
            {
                return !(RemoveDB || RemoveAppPool || RemoveFiles || RemoveRecord);
            }
        }

        /// <summary>
        /// Keeps the project's database, pool and files; only its record may be removed.
        /// </summary>
        public void SkipProject()
        {
            RemoveDB = RemoveAppPool = RemoveFiles = false;
        }
    }
}
