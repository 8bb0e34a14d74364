using CMS.Base;

namespace CMS.DataEngine
{
    /// <summary>
    /// Arguments of an event of an info object.
    /// </summary>
    public class ObjectEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Object of the event.
        /// </summary>
        public BaseInfo Object
        {
            get;
            set;
        }
    }
}
