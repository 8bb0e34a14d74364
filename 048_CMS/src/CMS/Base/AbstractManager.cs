using System;

namespace CMS.Base
{
    /// <summary>
    /// Base class of the managers whose type can be replaced.
    /// </summary>
    public abstract class AbstractManager
    {
        /// <summary>
        /// Changes the type of the manager objects.
        /// </summary>
        /// <param name="newType">New manager type</param>
        public abstract void ChangeManagerTypeTo(Type newType);
    }
}
