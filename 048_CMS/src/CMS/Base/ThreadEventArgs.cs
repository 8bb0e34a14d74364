namespace CMS.Base
{
    /// <summary>
    /// Thread event arguments.
    /// </summary>
    public class ThreadEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Thread that raised the event.
        /// </summary>
        public CMSThread Thread
        {
            get;
            set;
        }
    }
}
