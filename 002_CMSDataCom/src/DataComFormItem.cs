using System.Linq;

using CMS.DataEngine;
using CMS.ExtendedControls;
using CMS.FormControls;
using CMS.FormEngine;
using CMS.Helpers;
using CMS.Base; 

namespace CMS.DataCom
{
    /// <summary>
    /// DataCom form item.
    /// </summary>
    public sealed class DataComFormItem
    {
        #region "Properties"

        /// <summary>
        /// The CheckboxControl in the Form's panel belonging to current item.
        /// </summary>
        public CMSCheckBox CheckboxControl { get; set; }


        /// <summary>
        /// Form's field info.
        /// </summary>
        public FormFieldInfo FieldInfo { get; set; }


        /// <summary>
        /// Mapped entity attribute info.
        /// </summary>
        public EntityAttributeInfo EntityAttributeInfo { get; set; }


        /// <summary>
        /// Mapped attribute mapper.
        /// </summary>
        public EntityAttributeMapperBase EntityAttributeMapper { get; set; }


        /// <summary>
        /// Mapped entity attribute value formatter.
        /// </summary>
        public IEntityAttributeFormatter EntityAttributeFormatter { get; set; }

        #endregion


        #region "Methods"

        /// <summary>
        /// Initializes the item.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="editorControls">Form editing controls.</param>
        /// <param name="mergeHint">Setting for merge hint.</param>
        /// <param name="mergeHintAttributes">Settings for merge hint attributes.</param>
        public void Initialize(object entity, StringSafeDictionary<EditingFormControl> editorControls, bool mergeHint, string[] mergeHintAttributes)
        {
            CheckboxControl.Text = HTMLHelper.HTMLEncode(EntityAttributeMapper.GetEntityAttributeDisplayValue(entity, EntityAttributeFormatter));
            if (string.IsNullOrEmpty(CheckboxControl.Text))
            {
                CheckboxControl.Text = HTMLHelper.HTMLEncode(ResHelper.GetString("datacom.noattributevalue", null, true));
            }

            var editor = editorControls[FieldInfo.Name];
            object dataComValue = EntityAttributeMapper.GetFormFieldValue(FieldInfo, entity, EntityAttributeFormatter);

            var valueCanBeCopied = dataComValue != null && !string.Empty.Equals(dataComValue) && EntityAttributeMapper.IsCompatibleWithFormField(FieldInfo);
            if (valueCanBeCopied)
            {
                CheckboxControl.Enabled = true;
                var mergeHintEnabled = mergeHint && (mergeHintAttributes == null || mergeHintAttributes.Contains(EntityAttributeInfo.Name));
                if (mergeHintEnabled)
                {
                    object formValue = editor.Value;
                    if (EntityAttributeMapper.SupportsDependentStateField && FieldInfo.Settings.ContainsKey("DataCom.StateField"))
                    {
                        var adapter = new CountrySelectorAdapter(editor.NestedControl);
                        formValue = adapter.Value;
                        if (!formValue.Equals(dataComValue))
                        {
                            CheckboxControl.Checked = true;
                        }
                    }
                    else if (formValue == null || !AttributeValueEquals(dataComValue, formValue, FieldInfo))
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
        /// Evaluates whether the value in the map entity is the same as in the form.
        /// </summary>
        /// <param name="attributeValue">attributeValue</param>
        /// <param name="value">value</param>
        /// <param name="field">field</param>
        private bool AttributeValueEquals(object attributeValue, object value, FormFieldInfo field)
        {
            string dataType = field.DataType;
            attributeValue = DataTypeManager.ConvertToSystemType(TypeEnum.Field, dataType, attributeValue);
            value = DataTypeManager.ConvertToSystemType(TypeEnum.Field, dataType, value);

            return attributeValue.Equals(value);
        }
        #endregion
    }
}
