namespace CMS.IO
{
    /// <summary>
    /// File stream of the CMS file system, wrapping a <see cref="System.IO.FileStream"/>.
    /// </summary>
    public class FileStream : Stream
    {
        private readonly System.IO.FileStream mSystemStream;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="stream">Wrapped file stream</param>
        public FileStream(System.IO.FileStream stream)
        {
            mSystemStream = stream;
        }


        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="path">Path of the file</param>
        /// <param name="mode">How the file is opened</param>
        /// <param name="access">Access to the file</param>
        public static FileStream New(string path, FileMode mode, FileAccess access)
        {
            return new FileStream(new System.IO.FileStream(path, (System.IO.FileMode)mode, (System.IO.FileAccess)access));
        }


        /// <summary>
        /// Wrapped system stream.
        /// </summary>
        public override System.IO.Stream SystemStream => mSystemStream;


        /// <summary>
        /// True if the stream supports seeking.
        /// </summary>
        public override bool CanSeek => mSystemStream.CanSeek;


        /// <summary>
        /// Length of the stream in bytes.
        /// </summary>
        public override long Length => mSystemStream.Length;


        /// <summary>
        /// Position within the stream.
        /// </summary>
        public override long Position
        {
            get => mSystemStream.Position;
            set => mSystemStream.Position = value;
        }


        /// <summary>
        /// Sets the position within the stream.
        /// </summary>
        public override long Seek(long offset, SeekOrigin loc) => mSystemStream.Seek(offset, (System.IO.SeekOrigin)loc);


        /// <summary>
        /// Reads bytes to the array and returns their count.
        /// </summary>
        public override int Read(byte[] array, int offset, int count) => mSystemStream.Read(array, offset, count);


        /// <summary>
        /// Writes the bytes of the buffer.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count) => mSystemStream.Write(buffer, offset, count);


        /// <summary>
        /// Writes one byte.
        /// </summary>
        public override void WriteByte(byte value) => mSystemStream.WriteByte(value);


        /// <summary>
        /// Writes the buffered data to the file.
        /// </summary>
        public override void Flush() => mSystemStream.Flush();


        /// <summary>
        /// Sets the length of the stream.
        /// </summary>
        public override void SetLength(long value) => mSystemStream.SetLength(value);


        /// <summary>
        /// Closes the stream.
        /// </summary>
        public override void Close() => mSystemStream.Close();


        /// <summary>
        /// Releases the stream.
        /// </summary>
        public override void Dispose() => mSystemStream.Dispose();
    }
}
