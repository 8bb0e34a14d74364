namespace CMS.Core
{
    /// <summary>
    /// Indicates that the class can be overridden by other class.
    /// </summary>
    [System.Obsolete("Interface was not intended for public use and will be removed in the next version.")]
    public interface IOverridable<T>
    {
        /// <summary>
        /// Overriding class.
        /// </summary>
        T OverrideBy
        {
            get;
            set;
        }


        /// <summary>
        /// Find out whether this instance is overriden by an other one.
        /// </summary>
        bool Overriden
        {
            get;
        }
    }
}
