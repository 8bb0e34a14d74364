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
        /// Constructor.
        /// </summary>
        /// <param name="stream">Stream to read</param>
        /// <param name="encoding">Encoding of the text</param>
        protected StreamReader(System.IO.Stream stream, System.Text.Encoding encoding)
            : base(stream, encoding)
        {
        }


        /// <summary>
        /// Opens the stream for reading text in the encoding.
        /// </summary>
        /// <param name="stream">Stream to read</param>
        /// <param name="encoding">Encoding of the text</param>
        public static StreamReader New(System.IO.Stream stream, System.Text.Encoding encoding)
        {
            return new StreamReader(stream, encoding);
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stream">Stream to read</param>
        protected StreamReader(System.IO.Stream stream)
            : base(stream)
        {
        }


        /// <summary>
        /// Returns a reader of the stream.
        /// </summary>
        /// <param name="stream">Stream to read</param>
        public static StreamReader New(System.IO.Stream stream)
        {
            return new StreamReader(stream);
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
