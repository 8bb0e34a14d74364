using System;
using System.Collections.Generic;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Model of the form builder's properties tab of one form field.
    /// </summary>
    public class PropertiesPanel
    {
        /// <summary>
        /// Gets or sets the identifier of the edited field instance.
        /// </summary>
        public Guid InstanceIdentifier
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the identifier of the field's component type.
        /// </summary>
        public string TypeIdentifier
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the ID of the form.
        /// </summary>
        public int FormId
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the name of the edited field.
        /// </summary>
        public string FormFieldName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the fields of the properties form.
        /// </summary>
        public IEnumerable<FormComponent> PropertiesFormComponents
        {
            get;
            set;
        }
    }
}

