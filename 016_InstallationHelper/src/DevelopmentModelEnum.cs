namespace InstallationHelper
{
    /// <summary>
    /// Development model of the installed web project.
    /// </summary>
    public enum DevelopmentModelEnum
    {
        /// <summary>
        /// ASP.NET MVC web project.
        /// </summary>
        Mvc,

        /// <summary>
        /// ASP.NET Core web project.
        /// </summary>
        Core,

        /// <summary>
        /// ASP.NET Core web project (name used by the site selection).
        /// </summary>
        AspNetCore,

        /// <summary>
        /// Database only, no web project.
        /// </summary>
        Database,
    }
}
