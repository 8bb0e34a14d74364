using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CMS.ContinuousIntegration
{
    /// <summary>
    /// Crypto helper for the Continuous integration internal filesystem database.
    /// </summary>
    class FileSystemCryptoHelper
    {
        /// <summary>
        /// Gets algorithm which should be used for computing file item hash value.
        /// </summary>
        public static HashAlgorithm GetHashAlgorithm()
        {
            // BEWARE!!! Potential upgrade problems. Changing hash algorithm would mean that every item had to have their hash value recomputed.
            //           A migration would be needed to handle this.
            // These objects are not Singletons, so it is important not to allow them to "escape" their scope.
            return new MD5CryptoServiceProvider();
        }


        /// <summary>
        /// Returns hexadecimal string representation of the byte array, optionally truncated to a specified length.
        /// </summary>
        /// <param name="data">Bytes to convert</param>
        /// <param name="truncateToLength">If null, no truncation is performed; otherwise, the result will be truncated to this length</param>
        public static string BytesToHexa(byte[] data, int? truncateToLength = null)
        {
            // Converting to StringBuilder and making it return string instead of string.Join is an optimization
            var sbResult = new StringBuilder((truncateToLength.HasValue ? ((truncateToLength.Value + 1) / 2) : data.Length) * 2); // Each byte is represented by two characters in hex.
            var result = data.Take(truncateToLength.HasValue ? ((truncateToLength.Value + 1) / 2) : data.Length)
                             .Aggregate(sbResult, (sb, b) => sb.AppendFormat("{0:x2}", b));

            return truncateToLength.HasValue ? result.ToString(0, truncateToLength.Value) : result.ToString();
        }
    }
}
