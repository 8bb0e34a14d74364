namespace CMS.Membership
{
    /// <summary>
    /// Token (device) ID is concerned with OTP iteration value and retrieved hash values are joined with condition hashOfFirstPartOfIteration XOR hashOfSecondPartOfIteration where hash value must be retrieved as uint32 value.
    /// </summary>
    public interface ISalt
    {
        /// <summary>
        /// Salt value.
        /// </summary>
        uint GetSalt(uint interation);

        /// <summary>
        /// Returns salt value.
        /// </summary>
        /// <returns></returns>
        uint GetSalt();
    }
}
