namespace CMS.IO
{
    /// <summary>
    /// Defines values that specify the origin reference point and direction for the operation of seeking within a byte stream. Equivalent of System.IO.SeekOrigin.
    /// </summary>
    public enum SeekOrigin
    {
        /// <summary>
        /// The beginning of the stream.
        /// </summary>
        Begin = 0,

        /// <summary>
        /// The current position in the stream.
        /// </summary>
        Current = 1,

        /// <summary>
        /// The end of the stream.
        /// </summary>
        End = 2
    }
}
