/*
 * Maps a long attribute, such as an id, to long integer or text form fields and to formatted
 * display text. Integer fields are not accepted, so a long value never goes to an int-sized field.
 * Null values give null for fields and an empty string for display.
 */
namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityLongIntegerAttributeMapper : EntityAttributeMapperBase
    {
        public EntityLongIntegerAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                // GetValue<long> returns null for a null property or for one not holding a long.
                long? entityValue = GetValue<long>(entity);
                if (entityValue.HasValue)
                {
                    switch (fieldInfo.DataType)
                    {
                        case "longinteger":
                            return entityValue.Value;

                        case "text":
                        case "longtext":
                            // Text fields get the formatter's output rather than the number.
                            return formatter.Format(entityValue.Value);
                    }
                }
            }

            return null;
        }


        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            // There is no "integer" case here, unlike in the int mappers.
            switch (fieldInfo.DataType)
            {
                case "longinteger":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            long? value = GetValue<long>(entity);
            if (value.HasValue)
            {
                return formatter.Format(value.Value);
            }
            return string.Empty;
        }
    }
}
