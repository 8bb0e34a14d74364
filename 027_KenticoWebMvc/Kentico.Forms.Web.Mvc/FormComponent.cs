namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Base of the form components: one field of a form, rendered by its view.
    /// </summary>
    public abstract class FormComponent
    {
        /// <summary>
        /// Gets or sets the name of the field; the component's inputs are named under it.
        /// </summary>
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the label of the field.
        /// </summary>
        public string Label
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether the field requires a value.
        /// </summary>
        public bool Required
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the context the component is rendered in.
        /// </summary>
        public object FormComponentContext
        {
            get;
            set;
        }


        /// <summary>
        /// Gets the virtual path of the component's view.
        /// </summary>
        public abstract string ViewPath
        {
            get;
        }


        /// <summary>
        /// Returns the value of the field.
        /// </summary>
        public abstract object GetValue();


        /// <summary>
        /// Returns the context of the form the component is rendered in, or null outside a form.
        /// </summary>
        public BizFormComponentContext GetBizFormComponentContext() => FormComponentContext as BizFormComponentContext;
    }
}
