using System;

namespace CMS.Base
{
    /// <summary>
    /// Attribute of a class that performs its action when the CMS application starts.
    /// <see cref="CMS.DataEngine.CMSApplication"/> calls <see cref="PreInit"/> and <see cref="Init"/> of each such attribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public abstract class CMSLoaderAttribute : Attribute
    {
        /// <summary>
        /// Called when the application pre-initializes.
        /// </summary>
        public virtual void PreInit()
        {
        }


        /// <summary>
        /// Called when the application initializes.
        /// </summary>
        public virtual void Init()
        {
        }
    }
}
