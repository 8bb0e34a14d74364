/*
 * Wraps a reflected property as an entity attribute with a display name. The name comes from its
 * DisplayAttribute when that attribute is present and non-empty; otherwise the property name is
 * used.
 */
using System;
using System.Reflection;

namespace CMS.DataCom
{
    public sealed class EntityAttributeInfo
    {
        private PropertyInfo mPropertyInfo;
        private string mDisplayName;

        public string Name
        {
            get { return mPropertyInfo.Name; }
        }

        public string DisplayName
        {
            get { return mDisplayName; }
        }

        internal PropertyInfo PropertyInfo
        {
            get { return mPropertyInfo; }
        }

        internal EntityAttributeInfo(PropertyInfo propertyInfo)
        {
            mPropertyInfo = propertyInfo;
            mDisplayName = propertyInfo.Name;

            // The inherit flag is true, so a DisplayAttribute declared on an overridden base
            // property is also considered.
            var attributes = propertyInfo.GetCustomAttributes(typeof(DisplayAttribute), true);
            if (attributes.Length > 0)
            {
                // Only the first attribute found is used.
                var attribute = attributes[0] as DisplayAttribute;
                // A null or empty DisplayName falls back to the property name already assigned
                // above.
                if (!String.IsNullOrEmpty(attribute.DisplayName))
                {
                    mDisplayName = attribute.DisplayName;
                }
            }
        }
    }
}
