/*
 * Maps an int attribute to integer, long integer or text form fields, and to formatted display
 * text. The value is read as int?, so a null property, or one holding another numeric type, counts
 * as no value and yields null or an empty string.
 */
namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityIntegerAttributeMapper : EntityAttributeMapperBase
    {
        public EntityIntegerAttributeMapper(EntityAttributeInfo attributeInfo)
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
                    switch (fieldInfo.DataType)
                    {
                        case "integer":
                        case "longinteger":
                            // Integer and long integer fields both receive the int as it is.
                            return entityValue.Value;

                        case "text":
                        case "longtext":
                            // Text fields get the formatter's string.
                            return formatter.Format(entityValue.Value);
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Accepts the same types as the positive-integer mapper.
        /// </summary>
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
                return formatter.Format(value.Value);
            }
            return string.Empty;
        }
    }
}
