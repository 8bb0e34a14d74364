/*
 * An immutable pair of entity attribute name and form field name. One constructor copies the names
 * from the info objects. The other takes raw strings, as used when the serializer restores a
 * mapping from XML.
 */
using CMS.FormEngine;

namespace CMS.DataCom
{
    public sealed class EntityMappingItem
    {
        private string mEntityAttributeName;
        private string mFormFieldName;

        public string EntityAttributeName
        {
            get { return mEntityAttributeName; }
        }

        public string FormFieldName
        {
            get { return mFormFieldName; }
        }

        internal EntityMappingItem(EntityAttributeInfo attributeInfo, FormFieldInfo fieldInfo)
        {
            mEntityAttributeName = attributeInfo.Name;
            mFormFieldName = fieldInfo.Name;
        }

        internal EntityMappingItem(string attributeName, string fieldName)
        {
            mEntityAttributeName = attributeName;
            mFormFieldName = fieldName;
        }
    }
}
