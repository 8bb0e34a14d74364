namespace CMS.IO
{
    /// <summary>
    /// Text reader of a file of the CMS file system.
    /// </summary>
    public class StreamReader : System.IO.StreamReader
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="path">Path of the file</param>
        protected StreamReader(string path)
            : base(path)
        {
        }


        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <param name="path">Path of the file</param>
        public static StreamReader New(string path)
        {
            return new StreamReader(path);
        }
    }
}
