/*
 * Records which entity attribute feeds each form field, keyed by form field name. A field can map
 * to at most one attribute, while one attribute may feed several fields. It is built from items,
 * such as those read by the serializer, or filled through Add. Looking up an unmapped field
 * returns null.
 */
using System.Collections.Generic;
using System.Linq;

using CMS.FormEngine;

namespace CMS.DataCom
{
    public sealed class EntityMapping
    {
        private Dictionary<string, EntityMappingItem> mItems;

        public EntityMappingItem[] Items
        {
            // A new array on each call; its order is the dictionary's enumeration order, which is
            // also the order the serializer writes.
            get { return mItems.Values.ToArray(); }
        }

        public EntityMapping() =>
            mItems = new Dictionary<string, EntityMappingItem>();

        public EntityMapping(IEnumerable<EntityMappingItem> source)
            : this()
        {
            foreach (var item in source)
            {
                // A repeated form field name throws ArgumentException, so serialized content that
                // maps one field twice fails to load.
                mItems.Add(item.FormFieldName, item);
            }
        }

        public EntityMappingItem GetItem(string formFieldName)
        {
            if (mItems.ContainsKey(formFieldName))
            {
                return mItems[formFieldName];
            }
            return null;
        }

        /// <summary>
        /// Adds mapping of entity attribute to form field to mapping configuration.
        /// </summary>
        /// <param name="attributeInfo">Info about entity attribute</param>
        /// <param name="fieldInfo">Info about form field</param>
        public void Add(EntityAttributeInfo attributeInfo, FormFieldInfo fieldInfo)
        {
            var item = new EntityMappingItem(attributeInfo, fieldInfo);
            // Adding a second mapping for the same field throws instead of replacing the first.
            mItems.Add(item.FormFieldName, item);
        }
    }
}
