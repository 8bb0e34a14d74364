namespace CMS.Base
{
    /// <summary>
    /// String methods that compare culture independently.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Returns the index of the last occurrence of the character, -1 if there is none.
        /// </summary>
        /// <param name="str">String</param>
        /// <param name="value">Character</param>
        public static int LastIndexOfCSafe(this string str, char value)
        {
            return str.LastIndexOf(value);
        }
    }
}
