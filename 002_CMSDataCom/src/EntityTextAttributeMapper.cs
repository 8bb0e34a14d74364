/*
 * Maps a string attribute to text and long text form fields, and returns it for display with null
 * turned into an empty string. No formatter is used.
 */
namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityTextAttributeMapper : EntityAttributeMapperBase
    {
        public EntityTextAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                // A property value that is not a string gives null through the as cast.
                return mAttributeInfo.PropertyInfo.GetValue(entity, null) as string;
            }

            return null;
        }


        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            // Only text types are accepted, so a string is never put into numeric or date fields.
            switch (fieldInfo.DataType)
            {
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            string value = mAttributeInfo.PropertyInfo.GetValue(entity, null) as string;
            // Null and empty both end as an empty string.
            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            return string.Empty;
        }
    }
}
