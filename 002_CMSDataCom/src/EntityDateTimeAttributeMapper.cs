/*
 * Maps a date-time attribute to a datetime form field as a value, or to a text field as formatted
 * text, and also gives formatted display text. A missing value yields null for fields and an empty
 * string for display.
 */
namespace CMS.DataCom
{
    using System;

    using CMS.DataEngine;
    using CMS.FormEngine;


    public sealed class EntityDateTimeAttributeMapper : EntityAttributeMapperBase
    {
        public EntityDateTimeAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                // Null when the property is null or does not hold a DateTime.
                DateTime? entityValue = GetValue<DateTime>(entity);
                if (entityValue.HasValue)
                {
                    switch (fieldInfo.DataType)
                    {
                        case "datetime":
                            return entityValue.Value;

                        case "text":
                        case "longtext":
                            // Text fields get the formatter's string instead of the raw value.
                            return formatter.Format(entityValue.Value);
                    }
                }
            }

            return null;
        }


        public override bool IsCompatibleWithFormField(FormFieldInfo fieldInfo)
        {
            switch (fieldInfo.DataType)
            {
                case "datetime":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            DateTime? value = GetValue<DateTime>(entity);
            if (value.HasValue)
            {
                return formatter.Format(value.Value);
            }
            // No value shows as an empty string rather than null.
            return string.Empty;
        }
    }
}
