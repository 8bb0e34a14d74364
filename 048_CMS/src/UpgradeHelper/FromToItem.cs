namespace UpgradeHelper
{
    /// <summary>
    /// Pair of a source path in the package and the target path it is copied to
    /// </summary>
    public class FromToItem
    {
        #region "Properties"

        /// <summary>
        /// Source path
        /// </summary>
        public string FromPath
        {
            get;
            private set;
        }


        /// <summary>
        /// Target path
        /// </summary>
        public string ToPath
        {
            get;
            private set;
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates the pair.
        /// </summary>
        /// <param name="fromPath">Source path</param>
        /// <param name="toPath">Target path</param>
        public FromToItem(string fromPath, string toPath)
        {
            FromPath = fromPath;
            ToPath = toPath;
        }

        #endregion
    }
}
