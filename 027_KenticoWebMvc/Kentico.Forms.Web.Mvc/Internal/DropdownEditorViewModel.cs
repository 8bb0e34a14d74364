using System.Collections.Generic;

namespace Kentico.Forms.Web.Mvc.Internal
{
    /// <summary>
    /// Model of the inline drop-down editor of a component property.
    /// </summary>
    public class DropdownEditorViewModel
    {
        /// <summary>
        /// Gets or sets the name of the edited property.
        /// </summary>
        public string PropertyName
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        public IEnumerable<HtmlOption> Options
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the resource key of the text shown when there are no options.
        /// </summary>
        public string NoOptionsMessageKey
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the resource key of the label.
        /// </summary>
        public string LabelKey
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the selected value.
        /// </summary>
        public string Selected
        {
            get;
            set;
        }
    }
}
