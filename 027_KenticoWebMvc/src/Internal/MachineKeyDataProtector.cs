using System;
using System.Linq;
using System.Web.Security;

using CMS;

namespace Kentico.Web.Mvc.Internal
{
    /// <summary>
    /// A cryptographic helper class to protect and unprotect data.
    /// </summary>
    internal class MachineKeyDataProtector : IDataProtectorProxy
    {
        private readonly string[] purposes;


        /// <summary>
        /// Constructs an instance of <see cref="IDataProtectorProxy"/> given a list of <paramref name="purposes"/>.
        /// </summary>
        /// <param name="purposes">Additional purposes associated with this instance.</param>
        public MachineKeyDataProtector(string[] purposes)
        {
            if (purposes == null)
            {
                throw new ArgumentNullException(nameof(purposes));
            }

            if (purposes.Length == 0)
            {
                throw new ArgumentException("At least one purpose should be specified.", nameof(purposes));
            }

            // Each purpose must be non-empty because MachineKey rejects null or whitespace purpose
            // strings.
            if (purposes.Any(String.IsNullOrEmpty))
            {
                throw new ArgumentException("Purpose cannot be null or empty.", nameof(purposes));
            }

            // The same purposes must be passed to both MachineKey calls; data protected under one
            // purpose set fails to unprotect under another.
            this.purposes = purposes;
        }


        public byte[] Protect(byte[] userData)
        {
            return MachineKey.Protect(userData, purposes);
        }


        public byte[] Unprotect(byte[] protectedData)
        {
            // Throws CryptographicException when the data was altered or protected with other
            // purposes or keys.
            return MachineKey.Unprotect(protectedData, purposes);
        }
    }
}
