using System;
using System.Collections.Generic;
using System.Linq;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Selector of a comparison type; the options are the values of <typeparamref name="TEnum"/>.
    /// </summary>
    /// <typeparam name="TEnum">Enumeration of the comparisons.</typeparam>
    public class ComparisonTypeSelectorComponent<TEnum> : FormComponent where TEnum : struct
    {
        /// <summary>
        /// Gets or sets the selected comparison.
        /// </summary>
        public TEnum ComparisonType
        {
            get;
            set;
        }


        /// <summary>
        /// Gets one option for each value of <typeparamref name="TEnum"/>.
        /// </summary>
        public IEnumerable<HtmlOption> HtmlOptions => Enum.GetNames(typeof(TEnum)).Select(name => new HtmlOption { Value = name, Text = name });


        public override string ViewPath => "~/Views/Shared/Kentico/FormComponents/_NumericFieldComparisonTypeSelector.cshtml";


        public override object GetValue() => ComparisonType;
    }
}
