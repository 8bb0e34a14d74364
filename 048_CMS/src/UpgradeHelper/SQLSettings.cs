using System.Collections.Generic;

namespace UpgradeHelper
{
    /// <summary>
    /// SQL scripts of the package, deserialized from SQL\Hotfix.xml
    /// </summary>
    public class SQLSettings
    {
        #region "Properties"

        /// <summary>
        /// Scripts to run
        /// </summary>
        public List<SQLScript> Scripts
        {
            get;
            set;
        } = new List<SQLScript>();

        #endregion
    }
}
