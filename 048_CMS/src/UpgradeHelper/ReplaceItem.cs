namespace UpgradeHelper
{
    /// <summary>
    /// Text replacement applied to a file during upgrade
    /// </summary>
    /// <typeparam name="T1">Type of the replaced value</typeparam>
    /// <typeparam name="T2">Type of the new value</typeparam>
    public class ReplaceItem<T1, T2>
    {
        #region "Properties"

        /// <summary>
        /// Value to be replaced
        /// </summary>
        public T1 ReplaceFrom
        {
            get;
            set;
        }


        /// <summary>
        /// New value
        /// </summary>
        public T2 ReplaceTo
        {
            get;
            set;
        }

        #endregion
    }
}
