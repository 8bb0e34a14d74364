/*
 * Maps a decimal attribute to double or text form fields, and to a display string made by the
 * given formatter. A null value gives null for fields and an empty string for display.
 */
namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityDecimalAttributeMapper : EntityAttributeMapperBase
    {
        public EntityDecimalAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                decimal? entityValue = GetValue<decimal>(entity);
                if (entityValue.HasValue)
                {
                    // Text types get the formatted string; a double field gets the decimal itself,
                    // returned as it is.
                    if (DataTypeManager.IsString(TypeEnum.Field, fieldInfo.DataType))
                    {
                        return formatter.Format(entityValue.Value);
                    }

                    return entityValue.Value;
                }
            }

            return null;
        }


        /// <summary>
        /// Only double, text and longtext fields are accepted; integer fields are not.
        /// </summary>
        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            switch (fieldInfo.DataType)
            {
                case "double":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            decimal? value = GetValue<decimal>(entity);
            if (value.HasValue)
            {
                return formatter.Format(value.Value);
            }
            return string.Empty;
        }
    }
}
