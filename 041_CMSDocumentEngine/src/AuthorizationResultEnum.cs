namespace CMS.DocumentEngine
{
    /// <summary>
    /// Represents the result of authorization process.
    /// </summary>
    public enum AuthorizationResultEnum
    {
        /// <summary>
        /// Permission for the user is allowed.
        /// </summary>
        Allowed = 0,
        /// <summary>
        /// Permission for the user is denied.
        /// </summary>
        Denied = 1,
        /// <summary>
        /// Permission for the user is not specified.
        /// </summary>
        Insignificant = 2
    }
}
