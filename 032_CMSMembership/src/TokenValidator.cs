using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CMS.Membership
{
    internal interface ITokenValidator
    {
        bool IsPasscodeValid(string userPasscode, string tokenId, string username, uint iteration);
        string GetPasscodeFromCredentials(string tokenId, string username, uint iteration);
    }

    /// <summary>
    /// Validates stream of hash values.
    /// </summary>
    public class TokenValidator : ITokenValidator
    {
        private const int NUM_OF_PROCESSED_CHARS = 5;

        // Hmac salt derived from token values and OTP iteration.
        private ISalt mHmacSalt;

        // Size of secret key used in computing cryptographic hash
        private readonly KeySizeEnum mkeySize;

        /// <summary>
        /// Initializes the key.
        /// </summary>
        /// <param name="keySize"></param>
        public TokenValidator(KeySizeEnum keySize)
        {
            mkeySize = keySize;
        }

        /// <summary>
        /// Generates keys.
        /// </summary>
        public TokenValidator(ISalt hmacSalt, KeySizeEnum keySize)
        {
            mHmacSalt = hmacSalt;
            mkeySize = keySize;
        }

        /// <summary>
        /// Generates server side passcode for given method params and compares it to
        /// user input passcode. The user passcode is validated only in its first 5 chars.
        /// </summary>
        /// <param name="userPasscode">Passcode as <see cref="string"/> derived by user from user token device.</param>
        /// <param name="tokenID">ID of token > token as <see cref="string"/>.</param>
        /// <param name="username">Username as given in user input.</param>
        /// <param name="iteration">OTP iteration as <see cref="uint"/>.</param>
        /// <returns>Returns true if the match, otherwise false</returns>
        public bool IsPasscodeValid(string userPasscode, string tokenID, string username, uint iteration)
        {
            var serverSidePasscode = GetPasscodeFromCredentials(tokenID, username, iteration);
            return ArePasscodesEqual(serverSidePasscode, userPasscode);
        }

        /// <summary>
        /// Generates server side passcode.
        /// </summary>   
        /// <param name="tokenId">Token (device) ID as <see cref="string"/>.</param>
        /// <param name="username">Name of the user as in the user input.</param>
        /// <param name="iteration">OTP iteration as <see cref="uint"/>.</param>
        /// <returns></returns>
        public string GetPasscodeFromCredentials(string tokenId, string username, uint iteration)
        {
            var hmacSalt = (mHmacSalt ?? new Salt(tokenId, iteration)).GetSalt(iteration);

            var message = tokenId + username.ToLowerInvariant();
            var messageBytes = Encoding.UTF8.GetBytes(message);

            var key = PrepareKeyForHashing(tokenId, hmacSalt);

            var hashCodes = GetHashCodes(key, messageBytes);
            return PasscodeToStringArray(hashCodes);
        }

        private bool ArePasscodesEqual(string serverSidePasscode, string userInputPasscode)
        {
            if (userInputPasscode.Length != NUM_OF_PROCESSED_CHARS)
            {
                return false;
            }

            // Compare first 5 chars of serverSidePasscode and userInputPasscode
            return String.Equals(serverSidePasscode.Substring(0, NUM_OF_PROCESSED_CHARS),
                                 userInputPasscode.Substring(0, NUM_OF_PROCESSED_CHARS),
                                 StringComparison.Ordinal);
        }

        /// <summary>
        /// Appends hmacSalt to token id byte array.
        /// </summary>
        /// <param name="tokenId">Token id as <see cref="string"/>.</param>
        /// <param name="hmacSalt">Salt as <see cref="uint"/>.</param>
        /// <returns></returns>
        private byte[] PrepareKeyForHashing(string tokenId, uint hmacSalt)
        {
            return ExpandKey(Encoding.UTF8.GetBytes(tokenId + hmacSalt));
        }

        /// <summary>
        /// Computes byte array (key) to be hashed. Expands hash until its length reaches the key size value.
        /// </summary>
        /// <param name="key">Password (device/token ID concerned with HMAC Salt) as <see cref="T:System.Byte[]"/>.</param>
        /// <returns>Byte array (key) to be hashed as <see cref="T:System.Byte[]"/></returns>
        private byte[] ExpandKey(byte[] key)
        {
            var hasher = new SHA512Managed();
            var sizeInBytes = (int)mkeySize;

            byte[] expandedKey = hasher.ComputeHash(key);

            // Expand HASH with next hashes till its length reaches the key size value.
            while (expandedKey.Length < sizeInBytes)
            {
                expandedKey = expandedKey.Concat(hasher.ComputeHash(expandedKey)).ToArray();
            }

            return expandedKey;
        }

        private byte[] GetHashCodes(byte[] key, byte[] message)
        {
            using (var hmacSha512= new HMACSHA512(key))
            {
                return hmacSha512.ComputeHash(message);
            }
        }

        private string PasscodeToStringArray(byte[] serverSidePasscode)
        {
            return string.Join("", Convert.ToBase64String(serverSidePasscode).Select(s => ((int)s).ToString()));
        }
    }
}
