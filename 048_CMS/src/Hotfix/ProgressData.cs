namespace Hotfix
{
    /// <summary>
    /// Class providing the data for progress.
    /// </summary>
    public class ProgressData
    {
        #region "Variables"

        /// <summary>
        /// Process status.
        /// </summary>
        private ProgressDataEnum mStatus;

        /// <summary>
        /// Process message.
        /// </summary>
        private string mMessage;
        
        #endregion


        #region "Properties"

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        public ProgressDataEnum Status
        {
            get
            {
                return this.mStatus;
            }
            set
            {
                this.mStatus = value;
            }
        }


        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.mMessage;
            }
            set
            {
                this.mMessage = value;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="status">Process status</param>
        /// <param name="message">Process message</param>
        public ProgressData(ProgressDataEnum status, string message)
        {
            // Status and message keep public setters, so one instance can be updated as progress
            // advances. Nothing checks the message for null.
            this.Status = status;
            this.Message = message;
        }

        #endregion
    }
}
