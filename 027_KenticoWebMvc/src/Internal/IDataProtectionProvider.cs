using System.Collections.Generic;

namespace Kentico.Web.Mvc.Internal
{
    /// <summary>
    /// Creates protectors bound to a purpose list; the shown implementation rejects an empty list
    /// when the protector is constructed.
    /// </summary>
    internal interface IDataProtectionProvider
    {
        /// <summary>
        /// Creates an <see cref="IDataProtectorProxy"/> given a list
        /// of purposes.
        /// </summary>
        IDataProtectorProxy CreateProtector(IEnumerable<string> purposes);
    }
}
