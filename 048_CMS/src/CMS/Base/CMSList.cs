using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;

using CMS.Core;

namespace CMS.Base
{
    #region "Type definitions"
    /// <summary>
    /// Represents type-safe list of simple data objects. Introduces CaseSensitive property (default value : true) and CheckUnique property (default value : false).
    /// CaseSensitive - determines if search operations (like 'Contains' method) within the list are case-sensitive ('StringComparer.Ordinal' is used only for string type).
    /// CheckUnique - determines if all items that are being added to the list are checked if the same item was already included ('Add' methods).
    ///                 NOTE: If the CheckUnique property is set to true, existing (already contained within the list) items are not replaced.
    /// </summary>
    [Serializable]
    [Obsolete("Use .NET collections instead")]
    public class CMSList<T> : List<T>
    {
        /// <summary>
        /// Determines if search operations (like 'Contains' method) within the list should be case-sensitive ('StringComparer.Ordinal' is used only for string type).
        /// </summary>
        public bool CaseSensitive { get; set; }


        /// <summary>
        /// Determines if all items that are being added to the list should be checked if the same item was already inserted ('Add' methods).
        ///                 NOTE: If the CheckUnique property is set to true, existing (already contained within the list) items are not replaced.
        /// </summary>
        public bool CheckUnique { get; set; }


        /// <summary>
        /// Constructor appends items from the values parameter using separator.(by default caseSensitive true)
        /// </summary>
        /// <param name="values">String of values separated by the separator</param>
        /// <param name="separator">Separator splitting string of items</param>
        /// <param name="options">String split options</param>
        /// <param name="caseSensitive">If case sensitive</param>
        /// <param name="checkUnique">Add check unique</param>
        public CMSList(string values, char separator, StringSplitOptions options = StringSplitOptions.None, bool caseSensitive = true, bool checkUnique = false)
            : this(caseSensitive, checkUnique)
        {
            // Adds all items to the list
            if (values != null)
            {
                // With the default StringSplitOptions.None, empty entries are kept, so "a,,b"
                // yields three values, the middle one empty.
                foreach (string value in values.Split(new[] { separator }, options))
                {
                    // This goes through this class's Add, and the chained constructor has already
                    // set CheckUnique, so duplicates in the string are skipped when it is true.
                    // default(T) is passed as the fallback value.
                    Add(CoreServices.Conversion.GetValue(value, default(T)));
                }
            }
        }


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="caseSensitive">Determines if search operations (like 'Contains' method) within the list should be case-sensitive ('StringComparer.Ordinal' is used only for string type).</param>
        /// <param name="checkUnique">Determines if all items that are being added to the list should be checked if the same item was already inserted ('Add' methods)</param>
        public CMSList(bool caseSensitive = true, bool checkUnique = false)
        {
            CaseSensitive = caseSensitive;
            CheckUnique = checkUnique;
        }
        

        /// <summary>
        /// <see cref="ISerializable"/> constructor.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        public CMSList(SerializationInfo info, StreamingContext context)
        {
            // These key names must match the ones written in GetObjectData.
            CaseSensitive = (bool)info.GetValue("CaseSensitive", typeof(bool));
            CheckUnique = (bool)info.GetValue("CheckUnique", typeof(bool));
        }


        /// <summary>
        /// <see cref="ISerializable" /> interface implementation.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [SecurityCritical]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CaseSensitive", CaseSensitive);
            info.AddValue("CheckUnique", CheckUnique);
        }


        /// <summary>
        /// Adds the specified item. 
        /// Checks only if the 'CheckUnique' property is set to true.
        /// </summary>
        /// <param name="item">Item to add</param>
        public new void Add(T item)
        {
            // Check if item is unique
            if (!CheckUnique || !Contains(item))
            {
                // Add and Contains hide the List<T> members rather than override them. Calls made
                // through a List<T> or interface reference reach the base methods and skip both
                // CheckUnique and CaseSensitive. Each checked add scans the whole list.
                base.Add(item);
            }
        }


        /// <summary>
        /// Adds the specified items.
        /// Checks only if the 'CheckUnique' property is set to true.
        /// </summary>
        /// <param name="items">Items to add</param>
        public void Add(params T[] items)
        {
            // A null array throws here. Each item goes through the single-item Add, so repeats
            // within the same array are also dropped when CheckUnique is true.
            foreach (T item in items)
            {
                Add(item);
            }
        }


        /// <summary>
        /// Determines whether the 'List' contains a specific item.
        /// Case sensitivity is determined by CaseSensitive property, only string type compare is handled.
        /// </summary>
        /// <param name="item">Item to find</param>
        public new bool Contains(T item)
        {
            // Check case-insensitive for strings
            if (!CaseSensitive && (typeof(T) == typeof(string)))
            {
                // Ignore case
                var itemsList = this.Select(i => i.ToString()).ToList();
                // The ignore-case comparison is ordinal, so "Abc" matches "aBC". A null item, or a
                // null element in the list, throws when ToString is called. Each call builds a
                // full string copy of the list.
                return itemsList.Contains(item.ToString(), StringComparer.OrdinalIgnoreCase);
            }

            // Perform normal compare
            return base.Contains(item);
        }
    }
    #endregion
}
