namespace CMS.Base
{
    /// <summary>
    /// Arguments of the event that provides an object of a class.
    /// </summary>
    public class ClassEventArgs : CMSEventArgs
    {
        /// <summary>
        /// Provided object.
        /// </summary>
        public object Object
        {
            get;
            set;
        }


        /// <summary>
        /// Class name.
        /// </summary>
        public string ClassName
        {
            get;
            set;
        }
    }
}
