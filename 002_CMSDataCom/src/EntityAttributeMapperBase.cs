/*
 * Base for mappers that read one attribute of an entity through reflection and turn it into a form
 * field value or a display string. Each subclass decides which form field data types it accepts.
 */
namespace CMS.DataCom
{
    using CMS.FormEngine;
    using CMS.Globalization;


    public abstract class EntityAttributeMapperBase
    {
        #region "Variables"

        protected EntityAttributeInfo mAttributeInfo;
        /// <summary>
        /// Set to true only by the country mapper, which can also fill a state field.
        /// </summary>
        protected bool mSupportsDependentStateField;

        #endregion

        #region "Properties"

        public EntityAttributeInfo AttributeInfo
        {
            get
            {
                return mAttributeInfo;
            }
        }


        public bool SupportsDependentStateField
        {
            get
            {
                return mSupportsDependentStateField;
            }
        }

        #endregion


        protected EntityAttributeMapperBase(EntityAttributeInfo attributeInfo)
        {
            mAttributeInfo = attributeInfo;
        }


        public abstract object GetFormFieldValue(FormFieldInfo fieldInfo, object entity, IEntityAttributeFormatter formatter);


        public abstract bool IsCompatibleWithFormField(FormFieldInfo fieldInfo);


        public abstract string GetEntityAttributeDisplayValue(object entity, IEntityAttributeFormatter formatter);


        /// <summary>
        /// Returns the value of the entity attribute, null if the entity has no value.
        /// </summary>
        /// <typeparam name="T">Value type of the attribute</typeparam>
        /// <param name="entity">Entity</param>
        protected T? GetValue<T>(object entity) where T : struct
        {
            // The as cast yields null both when the property is null and when the boxed value is
            // not a T. So a long property read with GetValue<int> gives null instead of throwing.
            return mAttributeInfo.PropertyInfo.GetValue(entity, null) as T?;
        }
    }
}
