using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CMS.DataEngine
{
    /// <summary>
    /// Named parameters of an object, kept as XML (&lt;data&gt;&lt;name&gt;value&lt;/name&gt;&lt;/data&gt;).
    /// </summary>
    public class ObjectParameters
    {
        private readonly Dictionary<string, string> mValues = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase);


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="xml">Parameters XML (empty for none)</param>
        public ObjectParameters(string xml)
        {
            if (!string.IsNullOrEmpty(xml))
            {
                foreach (var element in XElement.Parse(xml).Elements())
                {
                    mValues[element.Name.LocalName] = element.Value;
                }
            }
        }


        /// <summary>
        /// Returns the value of the parameter, null if it is not set.
        /// </summary>
        /// <param name="name">Parameter name</param>
        public object GetValue(string name)
        {
            string value;
            return mValues.TryGetValue(name, out value) ? value : null;
        }


        /// <summary>
        /// Sets the value of the parameter.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="value">Value</param>
        public void SetValue(string name, object value)
        {
            mValues[name] = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Returns the parameters as XML.
        /// </summary>
        public override string ToString()
        {
            return new XElement("data", mValues.Select(value => new XElement(value.Key, value.Value))).ToString(SaveOptions.DisableFormatting);
        }
    }
}
