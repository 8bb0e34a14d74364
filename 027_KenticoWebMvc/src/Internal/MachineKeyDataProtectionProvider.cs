using System.Collections.Generic;
using System.Linq;

using CMS;

namespace Kentico.Web.Mvc.Internal
{
    /// <summary>
    /// Implementation of <see cref="IDataProtectionProvider"/> using <see cref="System.Web.Security.MachineKey"/>.
    /// </summary>
    internal class MachineKeyDataProtectionProvider : IDataProtectionProvider
    {
        /// <summary>
        /// Creates an <see cref="IDataProtectorProxy"/> given a list of <paramref name="purposes"/>.
        /// </summary>
        /// <param name="purposes">Additional purposes associated with this instance. <see cref="IEnumerable{T}"/></param>
        public IDataProtectorProxy CreateProtector(IEnumerable<string> purposes) => new MachineKeyDataProtector(purposes as string[] ?? purposes.ToArray());
    }
}
