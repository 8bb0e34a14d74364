namespace CMS.Core
{
    /// <summary>
    /// Binary data sent with a web farm task.
    /// </summary>
    public class BinaryData
    {
        /// <summary>
        /// Data bytes.
        /// </summary>
        public byte[] Data
        {
            get;
            set;
        }
    }
}
