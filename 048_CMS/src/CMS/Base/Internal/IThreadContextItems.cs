namespace CMS.Base.Internal
{
    /// <summary>
    /// Items stored for the current request.
    /// </summary>
    public interface IThreadContextItems
    {
        /// <summary>
        /// Gets or sets the item; a missing item reads as null.
        /// </summary>
        /// <param name="key">Item key</param>
        object this[object key]
        {
            get;
            set;
        }
    }
}
