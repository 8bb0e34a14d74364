namespace CMS.Base
{
    /// <summary>
    /// Base class of the object generators.
    /// </summary>
    public abstract class AbstractObjectGenerator
    {
        /// <summary>
        /// If true, the generated type can be changed after objects were generated. Tests allow it.
        /// </summary>
        public static bool AllowChangeAfterUsed
        {
            get;
            set;
        }
    }
}
