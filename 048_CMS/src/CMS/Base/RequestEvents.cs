namespace CMS.Base
{
    /// <summary>
    /// Request events. The host application starts them.
    /// </summary>
    public static class RequestEvents
    {
        /// <summary>
        /// Raised at the end of a request.
        /// </summary>
        public static readonly RequestEventHandler Finalize = new RequestEventHandler();
    }
}
