using System;
using System.Web.UI.WebControls;

using CMS.Base;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.FormEngine.Web.UI
{
    /// <summary>
    /// Edit form of the fields of a form definition: loads the values of a data container into its editing controls, validates them and saves them back.
    /// </summary>
    public class BasicForm : Panel
    {
        /// <summary>
        /// Form definition.
        /// </summary>
        public FormInfo FormInformation { get; set; }


        /// <summary>
        /// Edited data, null before it is loaded.
        /// </summary>
        public IDataContainer Data { get; private set; }


        /// <summary>
        /// Editing controls of the fields, by field name.
        /// </summary>
        public StringSafeDictionary<EditingFormControl> FieldEditingControls { get; } = new StringSafeDictionary<EditingFormControl>();


        /// <summary>
        /// Error labels of the fields, by field name.
        /// </summary>
        public StringSafeDictionary<Label> FieldErrorLabels { get; } = new StringSafeDictionary<Label>();


        /// <summary>
        /// Panel the layout adds the controls to.
        /// </summary>
        public Panel FormPanel { get; } = new Panel { CssClass = "form-panel" };


        /// <summary>
        /// Loads the data: creates the layout and fills the editing controls with the values.
        /// </summary>
        /// <param name="data">Data</param>
        public virtual void LoadData(IDataContainer data)
        {
            Data = data;
            Controls.Add(FormPanel);
            LoadDefaultLayout();

            foreach (var field in FormInformation.GetFields(true, false, true, false, true))
            {
                var control = FieldEditingControls[field.Name];
                if (control != null)
                {
                    control.Value = data.GetValue(field.Name);
                }
            }
        }


        /// <summary>
        /// Creates the layout of the form.
        /// </summary>
        protected virtual void LoadDefaultLayout()
        {
        }


        /// <summary>
        /// Returns true if each field's value converts to the field's data type; shows the error of each field that does not.
        /// </summary>
        public bool ValidateData()
        {
            bool valid = true;
            foreach (var control in FieldEditingControls.Values)
            {
                try
                {
                    DataTypeManager.ConvertToSystemType(TypeEnum.Field, control.FieldInfo.DataType, control.Value, null, false);
                }
                catch (Exception ex) when ((ex is FormatException) || (ex is InvalidCastException) || (ex is OverflowException))
                {
                    var label = FieldErrorLabels[control.FieldInfo.Name];
                    if (label != null)
                    {
                        label.Text = HTMLHelper.HTMLEncode(ResHelper.GetString("basicform.invalidvalue"));
                    }
                    valid = false;
                }
            }

            return valid;
        }


        /// <summary>
        /// Validates the values and stores them in the data; an info object is saved to the database.
        /// </summary>
        /// <param name="redirectUrlAfterSave">URL the response is redirected to after the save, null for none</param>
        /// <param name="showChangesSavedMessage">If true, the saved message is shown</param>
        public bool SaveData(string redirectUrlAfterSave, bool showChangesSavedMessage)
        {
            if (!ValidateData())
            {
                return false;
            }

            foreach (var control in FieldEditingControls.Values)
            {
                SaveControlValue(control.FieldInfo.Name, control.NestedControl);
            }

            (Data as BaseInfo)?.SetObject();

            if (!string.IsNullOrEmpty(redirectUrlAfterSave))
            {
                URLHelper.Redirect(redirectUrlAfterSave);
            }

            return true;
        }


        /// <summary>
        /// Stores the value of the form control in the data under the column name, converted to the field's data type.
        /// </summary>
        /// <param name="columnName">Form field name</param>
        /// <param name="userControl">Editing form control</param>
        protected virtual void SaveControlValue(string columnName, FormEngineUserControl userControl)
        {
            SetDataValue(columnName, DataTypeManager.ConvertToSystemType(TypeEnum.Field, FormInformation.GetFormField(columnName).DataType, userControl.Value, null, false));
        }


        /// <summary>
        /// Stores the value in the data under the column name.
        /// </summary>
        /// <param name="columnName">Column name</param>
        /// <param name="value">Value</param>
        protected void SetDataValue(string columnName, object value)
        {
            Data.SetValue(columnName, value);
        }
    }
}
