namespace CMS.DataCom
{
    using CMS.DataEngine;
    using CMS.FormEngine;


    /// <summary>
    /// Maps bool attributes such as Graveyarded and Owned: a boolean field takes the value, a text field the formatted one.
    /// </summary>
    public sealed class EntityBooleanAttributeMapper : EntityAttributeMapperBase
    {
        public EntityBooleanAttributeMapper(EntityAttributeInfo attributeInfo)
            : base(attributeInfo)
        {
        }


        public override object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter)
        {
            if (IsCompatibleWithFormField(fieldInfo))
            {
                bool? entityValue = GetValue<bool>(entity);
                if (entityValue.HasValue)
                {
                    switch (fieldInfo.DataType)
                    {
                        case "boolean":
                            return entityValue.Value;
                        case "text":
                        case "longtext":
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
                case "boolean":
                case "text":
                case "longtext":
                    return true;
            }

            return false;
        }


        public override string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter)
        {
            bool? value = GetValue<bool>(entity);
            if (value.HasValue)
            {
                return formatter.Format(value.Value);
            }

            return string.Empty;
        }
    }
}
