using System;
using System.Text;
using System.Security.Cryptography;

namespace CMS.Membership
{
    /// <summary>
    /// Derives salt for given token and OTP iteration.
    /// </summary>
    public class Salt : ISalt
    {
        private const int NUM_OF_BYTES = 4;

        private const string PADDING = "0";

        // ID of the token.
        private byte[] byteTokenId;

        // OTP iteration is used as a changing salt value.
        private byte[] byteIteration;

        /// <summary>
        /// Populates the byte arrays TokenId and byteIteration by the UTF-8 character encoding.
        /// </summary>
        /// <param name="tokenId">String value of given token value</param>
        /// <param name="iteration">OTP iteration</param>
        public Salt(string tokenId, uint iteration)
        {
            byteTokenId = Encoding.UTF8.GetBytes(tokenId);
            byteIteration = Encoding.UTF8.GetBytes(iteration.ToString());
        }


        private byte[] PrepareSalt()
        {
            using (var hmac = new HMACSHA512(byteTokenId))
            {
                return hmac.ComputeHash(byteIteration);
            }
        }

        /// <summary>
        /// Converts Little endian to big endian.
        /// </summary>
        /// <param name="value">Little endia</param>
        /// <returns>Big endian</returns>
        private uint LittleEndianToBigEndian(uint value)
        {
            return ((value & 0x000000FF) << 24)
                     | ((value & 0x0000FF00) << 8)
                     | ((value & 0x00FF0000) >> 8)
                     | ((value & 0xFF000000) >> 24);
        }

        /// <summary>
        /// Returns computed salt value for given OTP iteration,
        /// </summary>
        /// <returns>Salt value as <see cref="uint"/>.</returns>
        public uint GetSalt(uint iteration)
        {
            byteIteration = Encoding.UTF8.GetBytes(iteration.ToString() + PADDING);
            return GetSalt();
        }

        /// <summary>
        /// Returns computed salt value for given OTP iteration.
        /// </summary>
        /// <returns>Salt value as <see cref="uint"/>.</returns>
        public uint GetSalt()
        {
            uint salt = 0;
            var computedHash = PrepareSalt();

            // XORs all 32-bit parts of the computed hash together
            for (int count = 0; count < NUM_OF_BYTES * 4; count++)
            {
                var temp = BitConverter.ToUInt32(computedHash, count * NUM_OF_BYTES);
                salt ^= LittleEndianToBigEndian(temp);
            }

            return salt;
        }
    }
}
