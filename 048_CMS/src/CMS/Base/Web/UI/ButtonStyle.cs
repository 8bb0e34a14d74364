namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Style of a button.
    /// </summary>
    public enum ButtonStyle
    {
        /// <summary>Default button.</summary>
        Default,

        /// <summary>Primary button.</summary>
        Primary
    }
}
