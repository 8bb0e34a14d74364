namespace CMS.Helpers
{
    /// <summary>
    /// Helper methods for object types.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// Default maximal length of a code name.
        /// </summary>
        public const int DEFAULT_MAX_CODE_NAME_LENGTH = 100;


        /// <summary>
        /// Returns the maximal code name length of a type, or the default when the type sets none.
        /// </summary>
        /// <param name="maxCodeNameLength">Maximal code name length of the type (0 when not set)</param>
        public static int GetMaxCodeNameLength(int maxCodeNameLength)
        {
            return (maxCodeNameLength > 0) ? maxCodeNameLength : DEFAULT_MAX_CODE_NAME_LENGTH;
        }
    }
}
