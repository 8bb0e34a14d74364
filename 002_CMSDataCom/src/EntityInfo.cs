/*
 * Holds an entity's attributes keyed by attribute name, filled once at construction. Items returns
 * a new array on each call, and GetAttributeInfo returns null instead of throwing for an unknown
 * name.
 */
using System.Collections.Generic;
using System.Linq;

namespace CMS.DataCom
{
    public sealed class EntityInfo
    {
        private Dictionary<string, EntityAttributeInfo> mItems;

        public EntityAttributeInfo[] Items
        {
            get { return mItems.Values.ToArray(); }
        }

        internal EntityInfo() =>
            mItems = new Dictionary<string, EntityAttributeInfo>();

        internal EntityInfo(IEnumerable<EntityAttributeInfo> source)
            : this()
        {
            foreach (var item in source)
            {
                // Dictionary.Add throws ArgumentException if two items share a name, so the source
                // must have unique names.
                mItems.Add(item.Name, item);
            }
        }

        public EntityAttributeInfo GetAttributeInfo(string name)
        {
            if (mItems.ContainsKey(name))
            {
                return mItems[name];
            }
            return null;
        }
    }
}
