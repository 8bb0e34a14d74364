namespace InstallationHelper
{
    /// <summary>
    /// How the installer logs in to the SQL server.
    /// </summary>
    public enum SQLAuthenticationEnum
    {
        /// <summary>
        /// SQL Server login and password.
        /// </summary>
        SQLAuthentication,

        /// <summary>
        /// Windows account of the user.
        /// </summary>
        WindowsAuthentication,

        /// <summary>
        /// Name the wizard uses for SQLAuthentication.
        /// </summary>
        Server = SQLAuthentication,

        /// <summary>
        /// Name the wizard uses for WindowsAuthentication.
        /// </summary>
        Windows = WindowsAuthentication
    }
}
