namespace InstallationHelper
{
    /// <summary>
    /// A component that the installation can add (module, dictionary, UI culture, web template).
    /// </summary>
    public abstract class AbstractComponent
    {
        /// <summary>
        /// Code name of the component.
        /// </summary>
        public string CodeName { get; set; }


        /// <summary>
        /// Display name of the component.
        /// </summary>
        public string DisplayName { get; set; }
    }
}
