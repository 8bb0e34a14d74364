namespace CMS.DataEngine
{
    /// <summary>
    /// Events of the info objects of one type.
    /// </summary>
    public class ObjectEvents
    {
        /// <summary>
        /// Raised when an object is updated in the database; Before handlers see the object with its new values.
        /// </summary>
        public ObjectHandler Update
        {
            get;
        } = new ObjectHandler();
    }
}
