using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// A section of the installation profile, stored as the attributes of one XML element.
    /// </summary>
    public abstract class AbstractSetupInfo
    {
        #region "Variables"

        private readonly Dictionary<string, AbstractSetupAttribute> mAttributes = new Dictionary<string, AbstractSetupAttribute>(StringComparer.OrdinalIgnoreCase);

        #endregion


        #region "Properties"

        /// <summary>
        /// Name of the section's XML element.
        /// </summary>
        public string NodeName { get; private set; }


        /// <summary>
        /// Name of the XML elements of the section's items, or empty.
        /// </summary>
        public string ItemName { get; private set; }


        /// <summary>
        /// Profile the section belongs to.
        /// </summary>
        public InstallationProfile Profile { get; private set; }


        /// <summary>
        /// Attributes of the section.
        /// </summary>
        public IEnumerable<AbstractSetupAttribute> Attributes
        {
            get
            {
                return mAttributes.Values;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nodeName">Name of the section's XML element</param>
        /// <param name="itemName">Name of the XML elements of the section's items, or empty</param>
        /// <param name="profile">Profile the section belongs to</param>
        protected AbstractSetupInfo(string nodeName, string itemName, InstallationProfile profile)
        {
            NodeName = nodeName;
            ItemName = itemName;
            Profile = profile;
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Loads the setup attributes from the XML node; a missing node or attribute gives the default.
        /// </summary>
        /// <param name="node">XML node containing the setup information, or null</param>
        public abstract void LoadAttributes(XmlNode node);


        /// <summary>
        /// Checks if all setup attributes are valid.
        /// </summary>
        /// <returns>Error message or an empty string if everything is OK.</returns>
        public virtual string ValidateAttributesMessage()
        {
            var errors = ValidateAttributesInternal() ?? new List<AbstractSetupAttribute>();
            return String.Join(AbstractResHelper.LINE_BREAK, errors.Select(attribute => (attribute.InvalidText != null)
                ? ResHelper.GetString("setup.attributeinvalid", NodeName, attribute.Name, attribute.InvalidText)
                : ResHelper.GetString("setup.attributerequired", NodeName, attribute.Name)));
        }


        /// <summary>
        /// Writes the section as a child element of the parent.
        /// </summary>
        /// <param name="parent">Parent element</param>
        public virtual XmlElement Serialize(XmlElement parent)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(NodeName);
            foreach (AbstractSetupAttribute attribute in Attributes)
            {
                element.SetAttribute(attribute.Name, Convert.ToString(attribute.Value, CultureInfo.InvariantCulture));
            }

            parent.AppendChild(element);
            return element;
        }

        #endregion


        #region "Protected methods"

        /// <summary>
        /// Returns the attributes that are invalid or required and empty. The property named after an attribute
        /// declares whether it is required, so it is read first.
        /// </summary>
        /// <param name="attributeName">Name of the only attribute to check, or null for all</param>
        protected virtual List<AbstractSetupAttribute> ValidateAttributesInternal(string attributeName = null)
        {
            List<AbstractSetupAttribute> errors = new List<AbstractSetupAttribute>();
            foreach (AbstractSetupAttribute attribute in Attributes.Where(a => (attributeName == null) || String.Equals(a.Name, attributeName, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                GetType().GetProperty(attribute.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase)?.GetValue(this, null);

                bool empty = (attribute.Value == null) || ((attribute.Value is string text) && String.IsNullOrWhiteSpace(text));
                if ((attribute.InvalidText != null) || (attribute.Required && empty))
                {
                    errors.Add(attribute);
                }
            }

            return errors;
        }


        /// <summary>
        /// Returns the value of the attribute.
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="required">Whether the attribute must not be empty</param>
        protected T GetAttrValue<T>(string name, bool required)
        {
            if (!mAttributes.TryGetValue(name, out AbstractSetupAttribute attribute))
            {
                return default(T);
            }

            attribute.Required = required;
            return (attribute.Value is T value) ? value : default(T);
        }


        /// <summary>
        /// Sets the value of the attribute.
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="value">Value</param>
        protected void SetAttrValue(string name, object value)
        {
            if (!mAttributes.TryGetValue(name, out AbstractSetupAttribute attribute))
            {
                attribute = mAttributes[name] = new AbstractSetupAttribute { Name = name, DefaultValue = value };
            }

            attribute.Value = value;
            attribute.InvalidText = null;
        }


        /// <summary>
        /// Creates the attribute with the value of the node's XML attribute of the same name, read as the type of
        /// the default value; the default when the node has no such attribute.
        /// </summary>
        /// <param name="name">Name of the attribute</param>
        /// <param name="defaultValue">Default value</param>
        /// <param name="node">XML node of the section, or null</param>
        protected void InitializeAttribute(string name, object defaultValue, XmlNode node)
        {
            AbstractSetupAttribute attribute = new AbstractSetupAttribute { Name = name, DefaultValue = defaultValue, Value = defaultValue };
            mAttributes[name] = attribute;

            string text = node?.Attributes?[name]?.Value;
            if ((text == null) || (defaultValue == null))
            {
                return;
            }

            try
            {
                Type type = defaultValue.GetType();
                attribute.Value = type.IsEnum ? Enum.Parse(type, text, true) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException || ex is OverflowException)
            {
                attribute.InvalidText = text;
            }
        }

        #endregion
    }
}
