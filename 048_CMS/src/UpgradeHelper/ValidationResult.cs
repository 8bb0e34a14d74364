namespace UpgradeHelper
{
    /// <summary>
    /// Class providing result of the validation process
    /// </summary>
    public class ValidationResult
    {
        #region "Properties"

        /// <summary>
        /// Resulting message
        /// </summary>
        public string Message
        {
            get;
            set;
        }


        /// <summary>
        /// Whether the upgrade process should continue
        /// </summary>
        public ValidationStatusEnum Status
        {
            get;
            set;
        }
        #endregion
    }
}
