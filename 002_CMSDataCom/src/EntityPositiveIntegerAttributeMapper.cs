/*
 * Maps an int attribute, such as a rank or a count, in which zero or negative values mean no data,
 * to integer, long integer or text fields. It behaves like the integer mapper except that only
 * values above zero are passed on. Anything else gives null for a field and an empty string for
 * display.
 */
namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityPositiveIntegerAttributeMapper : EntityAttributeMapperBase
    {
        public EntityPositiveIntegerAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                int? entityValue = GetValue<int>(entity);
                if (entityValue.HasValue)
                {
                    // A value of 0 gives null here, while 250 goes on to the type switch.
                    if (entityValue.Value > 0)
                    {
                        switch (fieldInfo.DataType)
                        {
                            case "integer":
                            case "longinteger":
                                return entityValue.Value;

                            case "text":
                            case "longtext":
                                return formatter.Format(entityValue.Value);
                        }
                    }
                }
            }

            return null;
        }


        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            switch (fieldInfo.DataType)
            {
                case "integer":
                case "longinteger":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            int? value = GetValue<int>(entity);
            if (value.HasValue)
            {
                // Same rule as for fields: 0 or -1 shows as empty, and 12 is formatted.
                if (value > 0)
                {
                    return formatter.Format(value.Value);
                }
            }
            return string.Empty;
        }
    }
}
