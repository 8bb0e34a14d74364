using System.Collections;
using System.Collections.Generic;

using CMS.DataEngine;

namespace CMS.FormEngine
{
    /// <summary>
    /// Field of a form: a column of the class with its data type and editing control settings.
    /// </summary>
    public class FormFieldInfo : IDataDefinitionItem
    {
        private readonly Dictionary<FormFieldPropertyEnum, string> mProperties = new Dictionary<FormFieldPropertyEnum, string>();


        /// <summary>
        /// Field (column) name.
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Data type, see <see cref="FieldDataType"/>.
        /// </summary>
        public string DataType { get; set; }


        /// <summary>
        /// True if the field is shown in the form.
        /// </summary>
        public bool Visible { get; set; } = true;


        /// <summary>
        /// Kind of the editing control.
        /// </summary>
        public FormFieldControlTypeEnum FieldType { get; set; }


        /// <summary>
        /// Settings of the editing control (e.g. "controlname").
        /// </summary>
        public Hashtable Settings { get; } = new Hashtable();


        /// <summary>
        /// Sets the property of the field.
        /// </summary>
        /// <param name="property">Property</param>
        /// <param name="value">Value</param>
        public void SetPropertyValue(FormFieldPropertyEnum property, string value)
        {
            mProperties[property] = value;
        }


        /// <summary>
        /// Returns the property of the field, null if it is not set.
        /// </summary>
        /// <param name="property">Property</param>
        public string GetPropertyValue(FormFieldPropertyEnum property)
        {
            string value;
            return mProperties.TryGetValue(property, out value) ? value : null;
        }
    }
}
