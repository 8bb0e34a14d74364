using System;

using CMS.Base;

namespace CMS.CustomTables
{
    /// <summary>
    /// Keeps the factories of the custom table item types by class name.
    /// </summary>
    public static class CustomTableItemGenerator
    {
        private static readonly SafeDictionary<string, CustomTableItemFactory> mFactories = new SafeDictionary<string, CustomTableItemFactory>(StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Registers the factory of the items of the custom table.
        /// </summary>
        /// <param name="className">Class name of the custom table</param>
        /// <param name="factory">Factory</param>
        public static void RegisterCustomTable(string className, CustomTableItemFactory factory)
        {
            mFactories[className] = factory;
        }


        /// <summary>
        /// Returns a new item of the custom table: of the registered type, else a plain <see cref="CustomTableItem"/>.
        /// </summary>
        /// <param name="className">Class name of the custom table</param>
        public static CustomTableItem NewInstance(string className)
        {
            var factory = mFactories[className];

            return (factory != null) ? (CustomTableItem)factory.CreateNewObject() : new CustomTableItem();
        }
    }
}
