using System;

namespace CMS.IO
{
    /// <summary>
    /// Stream of the CMS file system, wrapping a <see cref="System.IO.Stream"/>.
    /// </summary>
    public abstract class Stream : IDisposable
    {
        #region "Properties"

        /// <summary>
        /// Wrapped system stream.
        /// </summary>
        public abstract System.IO.Stream SystemStream
        {
            get;
        }


        /// <summary>
        /// Returns the wrapped system stream, so the stream can be read by the .NET readers.
        /// </summary>
        /// <param name="stream">Stream</param>
        public static implicit operator System.IO.Stream(Stream stream)
        {
            return stream?.SystemStream;
        }


        /// <summary>
        /// True if the stream supports seeking.
        /// </summary>
        public abstract bool CanSeek
        {
            get;
        }


        /// <summary>
        /// Length of the stream in bytes.
        /// </summary>
        public abstract long Length
        {
            get;
        }


        /// <summary>
        /// Position within the stream.
        /// </summary>
        public abstract long Position
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Sets the position within the stream.
        /// </summary>
        /// <param name="offset">Offset relative to the origin</param>
        /// <param name="loc">Origin</param>
        public abstract long Seek(long offset, SeekOrigin loc);


        /// <summary>
        /// Reads bytes to the array and returns their count.
        /// </summary>
        /// <param name="array">Target array</param>
        /// <param name="offset">Offset in the array</param>
        /// <param name="count">Maximum number of bytes to read</param>
        public abstract int Read(byte[] array, int offset, int count);


        /// <summary>
        /// Writes bytes from the buffer.
        /// </summary>
        /// <param name="buffer">Source buffer</param>
        /// <param name="offset">Offset in the buffer</param>
        /// <param name="count">Number of bytes to write</param>
        public abstract void Write(byte[] buffer, int offset, int count);


        /// <summary>
        /// Writes one byte.
        /// </summary>
        /// <param name="value">Byte</param>
        public abstract void WriteByte(byte value);


        /// <summary>
        /// Writes the buffered data.
        /// </summary>
        public abstract void Flush();


        /// <summary>
        /// Sets the length of the stream.
        /// </summary>
        /// <param name="value">Length in bytes</param>
        public abstract void SetLength(long value);


        /// <summary>
        /// Closes the stream.
        /// </summary>
        public abstract void Close();


        /// <summary>
        /// Releases the stream.
        /// </summary>
        public abstract void Dispose();

        #endregion
    }
}
