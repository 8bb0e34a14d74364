namespace CMS.Synchronization
{
    /// <summary>
    /// Authentication of the staging service.
    /// </summary>
    public enum ServerAuthenticationEnum
    {
        /// <summary>
        /// User name and password.
        /// </summary>
        User = 0,

        /// <summary>
        /// X.509 certificate.
        /// </summary>
        X509 = 1
    }
}
