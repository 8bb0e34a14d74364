using System;
using System.Security.Cryptography;
using System.Text;

namespace CMS.Helpers
{
    /// <summary>
    /// Encrypts and decrypts texts (AES) with the key of the application setting CMSEncryptionKey.
    /// </summary>
    public static class EncryptionHelper
    {
        /// <summary>
        /// Returns the text encrypted and Base64 encoded; an empty text stays empty.
        /// </summary>
        /// <param name="data">Text</param>
        public static string EncryptData(string data)
        {
            if (String.IsNullOrEmpty(data))
            {
                return "";
            }

            using (var aes = CreateAes())
            {
                aes.GenerateIV();
                var plain = Encoding.UTF8.GetBytes(data);
                var cipher = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);

                var result = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(result, 0);
                cipher.CopyTo(result, aes.IV.Length);

                return Convert.ToBase64String(result);
            }
        }


        /// <summary>
        /// Returns the text decrypted from <see cref="EncryptData"/>'s result; an empty text stays empty.
        /// </summary>
        /// <param name="data">Encrypted text</param>
        public static string DecryptData(string data)
        {
            if (String.IsNullOrEmpty(data))
            {
                return "";
            }

            using (var aes = CreateAes())
            {
                var bytes = Convert.FromBase64String(data);
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;

                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length));
            }
        }


        private static Aes CreateAes()
        {
            string key = SettingsHelper.AppSettings["CMSEncryptionKey"];
            if (String.IsNullOrEmpty(key))
            {
                throw new InvalidOperationException("[EncryptionHelper]: The application setting CMSEncryptionKey is not set.");
            }

            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            }

            return aes;
        }
    }
}
