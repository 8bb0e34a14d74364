using System.Collections.Generic;

namespace CMS.Base.Internal
{
    /// <summary>
    /// Session of the user.
    /// </summary>
    public interface ISession
    {
        /// <summary>
        /// Keys of the session values.
        /// </summary>
        IEnumerable<string> Keys
        {
            get;
        }


        /// <summary>
        /// Session ID.
        /// </summary>
        string SessionID
        {
            get;
        }


        /// <summary>
        /// True if the session is read only.
        /// </summary>
        bool IsReadOnly
        {
            get;
        }


        /// <summary>
        /// Gets or sets the session value.
        /// </summary>
        /// <param name="name">Value name</param>
        object this[string name]
        {
            get;
            set;
        }


        /// <summary>
        /// Removes all values.
        /// </summary>
        void Clear();


        /// <summary>
        /// Removes the value.
        /// </summary>
        /// <param name="name">Value name</param>
        void Remove(string name);


        /// <summary>
        /// Abandons the session.
        /// </summary>
        void Abandon();
    }
}
