namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Type of an alert.
    /// </summary>
    public enum MessageTypeEnum
    {
        /// <summary>Information.</summary>
        Information,

        /// <summary>Warning.</summary>
        Warning,

        /// <summary>Error.</summary>
        Error,

        /// <summary>Confirmation.</summary>
        Confirmation
    }
}
