using System;

using CMS.Core;

namespace CMS.CustomTables
{
    /// <summary>
    /// Creates the items of a custom table of the given type.
    /// </summary>
    public class CustomTableItemFactory : ObjectFactory
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Item type, derived from <see cref="CustomTableItem"/></param>
        public CustomTableItemFactory(Type type)
            : base(type)
        {
        }
    }
}
