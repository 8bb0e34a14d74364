using System;
using System.Linq;
using System.Text;

using CMS.FormEngine;
using CMS.FormEngine.Web.UI;
using CMS.Base;
using CMS.Base.Web.UI;
using CMS.DataEngine;
using CMS.Helpers;
using System.Web.UI.WebControls;

namespace CMS.DataCom.Web.UI
{
    #region "DataComFormItem class"

    /// <summary>
    /// DataCom checkbox item.
    /// </summary>
    public sealed class DataComFormItem
    {
        #region "Properties"

        /// <summary>
        /// Gets or sets the checkbox control.
        /// </summary>
        /// <value>
        /// The checkbox control.
        /// </value>
        public CMSCheckBox CheckboxControl
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the field information.
        /// </summary>
        /// <value>
        /// The field information.
        /// </value>
        public FormFieldInfo FieldInfo
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the entity attribute information.
        /// </summary>
        /// <value>
        /// The entity attribute.
        /// </value>
        public EntityAttributeInfo EntityAttributeInfo
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the entity attribute mapper.
        /// </summary>
        /// <value>
        /// The entity attribute mapper.
        /// </value>
        public EntityAttributeMapperBase EntityAttributeMapper
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the value formatter.
        /// </summary>
        /// <value>
        /// The value formatter.
        /// </value>
        public IEntityAttributeFormatter EntityAttributeFormatter
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes the entity items.
        /// </summary>
        public void Initialize(object entity, StringSafeDictionary<EditingFormControl> editorControls, bool mergeHint, string[] mergeHintAttributes)
        {
            CheckboxControl.Text = HTMLHelper.HTMLEncode(EntityAttributeMapper.GetEntityAttributeDisplayValue(entity, this.EntityAttributeFormatter));
            if (String.IsNullOrEmpty(CheckboxControl.Text))
            {
                CheckboxControl.Text = HTMLHelper.HTMLEncode(ResHelper.GetString("datacom.noattributevalue"));
            }

            var fieldControl = editorControls[FieldInfo.Name];
            var entityValue = EntityAttributeMapper.GetFormFieldValue(FieldInfo, entity, EntityAttributeFormatter);

            if (entityValue != null && !String.Empty.Equals(entityValue) && EntityAttributeMapper.IsCompatibleWithFormField(FieldInfo))
            {
                CheckboxControl.Enabled = true;

                // Mark checkbox as checked if values of attributes that should be checked are different than form values 
                if (mergeHint && ((mergeHintAttributes == null) || mergeHintAttributes.Contains(EntityAttributeInfo.Name)))
                {
                    object formValue = fieldControl.Value;
                    if ((EntityAttributeMapper.SupportsDependentStateField) && (FieldInfo.Settings.ContainsKey("DataCom.StateField")))
                    {
                        var selector = new CountrySelectorAdapter(fieldControl.NestedControl);
                        formValue = selector.Value;
                        if (!formValue.Equals(entityValue))
                        {
                            CheckboxControl.Checked = true;
                        }
                    }
                    else if (formValue == null || !AttributeValueEquals(entityValue, formValue, FieldInfo))
                    {
                        CheckboxControl.Checked = true;
                    }
                }
            }
            else
            {
                CheckboxControl.Enabled = false;
                if (mergeHint)
                {
                    CheckboxControl.Checked = false;
                }
            }
        }


        /// <summary>
        /// true if attribute value equals to specified value.
        /// </summary>
        private bool AttributeValueEquals(object attributeValue, object value, FormFieldInfo field)
        {
            string dataType = field.DataType;
            attributeValue = DataTypeManager.ConvertToSystemType(TypeEnum.Field, dataType, attributeValue, null, false);
            value = DataTypeManager.ConvertToSystemType(TypeEnum.Field, dataType, value, null, false);
            return attributeValue.Equals(value);
        }

        #endregion
    }

    #endregion
}
