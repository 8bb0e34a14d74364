namespace UpgradeHelper
{
    /// <summary>
    /// SQL script of the package, as listed in SQL\Hotfix.xml
    /// </summary>
    public class SQLScript
    {
        #region "Properties"

        /// <summary>
        /// File name of the script within the package SQL folder
        /// </summary>
        public string SQLFileName
        {
            get;
            set;
        }


        /// <summary>
        /// Full path to the script file
        /// </summary>
        public string SQLFilePath
        {
            get;
            set;
        }


        /// <summary>
        /// Name of the web.config connection string the script runs against
        /// </summary>
        public string ConnectionStringName
        {
            get;
            set;
        }


        /// <summary>
        /// Connection string the script runs against
        /// </summary>
        public string ConnectionString
        {
            get;
            set;
        }


        /// <summary>
        /// Order in which the script is launched
        /// </summary>
        public int SQLLaunchOrder
        {
            get;
            set;
        }

        #endregion
    }
}
