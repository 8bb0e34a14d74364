namespace CMS.Newsletters
{
    /// <summary>
    /// Tells the e-mail addresses that must get no newsletter e-mail.
    /// </summary>
    public interface IEmailAddressBlocker
    {
        /// <summary>
        /// Returns true if no e-mail may be sent to the address.
        /// </summary>
        /// <param name="email">E-mail address</param>
        bool IsBlocked(string email);
    }
}
