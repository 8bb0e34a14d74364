using System;
using System.IO;
using SysZip = System.IO.Compression;

namespace CMS.IO.Compression
{
    /// <summary>
    /// Provides methods and properties used to compress and decompress streams.
    /// </summary>
    [Obsolete("Use System.IO.Compression.GZipStream instead. Use CMS.IO.GeneralStream and CMS.IO.StreamWrapper for conversions between System streams and CMS streams.")]
    public class GZipStream : CMS.IO.Stream
    {
        // Private variable
        private SysZip.GZipStream mSystemStream = null;


        /// <summary>
        /// Initializes a new instance of the CMS.IO.GZipStream class that wraps the specified System.IO.Compression.GZipStream.
        /// </summary>
        /// <param name="ds">Stream object.</param>
        protected GZipStream(SysZip.GZipStream ds)
        {
            // The wrapped stream is the only state this class holds. Every member below forwards
            // to it, so position, buffering and mode all live there.
            this.mSystemStream = ds;
        }

        /// <summary>
        /// Initializes a new instance of the CMS.IO.GZipStream class by using the specified stream and compression mode.
        /// </summary>
        /// <param name="s">Stream object.</param>
        /// <param name="compression">Decompress or compress mode.</param>
        /// <param name="leaveOpen">Whether to leave the underlying stream open.</param>
        public static GZipStream New(Stream s, CompressionMode compression, bool leaveOpen)
        {
            // The mode cast converts by numeric value, so the CMS enum members must keep the same
            // values as the System ones. Data goes straight to the System stream behind s, not
            // through s itself. With leaveOpen true, that stream stays open after this one is
            // closed.
            SysZip.GZipStream ds = new SysZip.GZipStream(s.SystemStream, (SysZip.CompressionMode)compression, leaveOpen);
            return new GZipStream(ds);
        }

        /// <summary>
        /// Initializes a new instance of the CMS.IO.GZipStream class by using the specified stream and compression mode.
        /// </summary>
        /// <param name="s">Stream object.</param>
        /// <param name="compression">Decompress or compress mode.</param>
        public static GZipStream New(Stream s, CompressionMode compression)
        {
            // Without leaveOpen, closing or disposing this stream also closes the System stream
            // behind s.
            SysZip.GZipStream ds = new SysZip.GZipStream(s.SystemStream, (SysZip.CompressionMode)compression);
            return new GZipStream(ds);
        }


        /// <summary>
        /// Gets the underlying system stream.
        /// </summary>
        public override System.IO.Stream SystemStream
        {
            get
            {
                // This returns the gzip stream itself, not the source stream passed to New, so
                // bytes written here are still compressed.
                return this.mSystemStream;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the stream supports seeking
        /// </summary>
        public override bool CanSeek
        {
            get
            {
                // A gzip stream never supports seeking, so this is false, and Length, Position,
                // Seek and SetLength throw NotSupportedException.
                return this.mSystemStream.CanSeek;
            }
        }


        /// <summary>
        /// Gets the length, in bytes, of the stream.
        /// </summary>
        public override long Length
        {
            get
            {
                return this.mSystemStream.Length;
            }
        }


        /// <summary>
        /// Gets or sets the current position within the stream.
        /// </summary>
        public override long Position
        {
            get
            {
                return this.mSystemStream.Position;
            }
            set
            {
                this.mSystemStream.Position = value;
            }
        }


        /// <summary>
        /// Sets the position within the current stream.
        /// </summary>
        /// <param name="offset">Offset value.</param>
        /// <param name="loc">Seek origin</param>
        /// <returns>Returns the new position in stream.</returns>
        public override long Seek(long offset, SeekOrigin loc)
        {
            // The origin is cast by numeric value, like the compression mode.
            return this.mSystemStream.Seek(offset, (System.IO.SeekOrigin)loc);
        }


        /// <summary>
        /// Reads a number of bytes from the current stream and advances the position within the stream
        /// </summary>
        /// <param name="array">An array of bytes.</param>
        /// <param name="offset">The zero-based byte offset in array at which to begin reading.</param>
        /// <param name="count">The maximum number of bytes to be read from stream.</param>
        /// <returns>A value indicating number of bytes read into the buffer</returns>
        public override int Read(byte[] array, int offset, int count)
        {
            // This works only in Decompress mode. Input without a gzip header throws
            // InvalidDataException, and a return of 0 means the data is exhausted.
            return this.mSystemStream.Read(array, offset, count);
        }


        /// <summary>
        /// Releases all resources used by the current stream.
        /// </summary>
        public override void Dispose()
        {
            // In Compress mode the last block and the gzip trailer (CRC-32 and size) are written
            // only on Dispose or Close. Output taken before then cannot be decompressed.
            this.mSystemStream.Dispose();
        }


        /// <summary>
        /// Closes the current stream and releases any resources (such as sockets and file handles) associated with the current stream.
        /// </summary>
        public override void Close()
        {
            this.mSystemStream.Close();
        }


        /// <summary>
        /// Writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.
        /// </summary>
        /// <param name="buffer">An array of bytes.</param>
        /// <param name="offset">The zero-based byte offset in array from which begin copy bytes to the stream.</param>
        /// <param name="count">The number of bytes to be written to the current stream.</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // This works only in Compress mode. Written bytes may stay buffered until the stream
            // is closed.
            this.mSystemStream.Write(buffer, offset, count);
        }


        /// <summary>
        /// Clears all buffers for this stream and causes any buffered data to be written to the underlying device.
        /// </summary>
        public override void Flush()
        {
            this.mSystemStream.Flush();
        }


        /// <summary>
        /// Sets the length of the current stream.
        /// </summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        public override void SetLength(long value)
        {
            this.mSystemStream.SetLength(value);
        }


        /// <summary>
        /// Writes a byte to the current position in the stream and advances the position within the stream by one byte.
        /// </summary>
        /// <param name="value">The byte to write to the stream.</param>
        public override void WriteByte(byte value)
        {
            this.mSystemStream.WriteByte(value);
        }
    }
}
