using CMS;

namespace Kentico.Web.Mvc.Internal
{
    /// <summary>
    /// A cryptographic helper class to protect and unprotect data.
    /// </summary>
    internal interface IDataProtectorProxy
    {
        /// <summary>
        /// Cryptographically protects a piece of plaintext data.
        /// </summary>
        /// <param name="userData">The plaintext data to protect.</param>
        /// <returns>The protected form of the plaintext data.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if <paramref name="userData"/> is null.
        /// </exception>
        byte[] Protect(byte[] userData);


        /// <summary>
        /// Cryptographically unprotects a piece of protected data.
        /// </summary>
        /// <param name="protectedData">The protected data to unprotect.</param>
        /// <returns>The plaintext form of the protected data.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if <paramref name="protectedData"/> is null.
        /// </exception>
        /// <exception cref="System.Security.Cryptography.CryptographicException">
        /// if the protected data is invalid (i.e. has been tampered with).
        /// </exception>
        byte[] Unprotect(byte[] protectedData);
    }
}
