namespace InstallationHelper
{
    /// <summary>
    /// An attribute of a setup-profile section: its value, default and whether it is required.
    /// </summary>
    public class AbstractSetupAttribute
    {
        /// <summary>
        /// Name of the attribute.
        /// </summary>
        public string Name { get; internal set; }


        /// <summary>
        /// Current value.
        /// </summary>
        public object Value { get; internal set; }


        /// <summary>
        /// Default value; its type is the type of the attribute.
        /// </summary>
        public object DefaultValue { get; internal set; }


        /// <summary>
        /// Whether the attribute must not be empty.
        /// </summary>
        public bool Required { get; internal set; }


        /// <summary>
        /// Text of the XML attribute that could not be read as the attribute's type, or null.
        /// </summary>
        public string InvalidText { get; internal set; }
    }
}
