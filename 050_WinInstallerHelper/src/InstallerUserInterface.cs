namespace WinInstallerHelper
{
    /// <summary>
    /// What the installer does after a failed step.
    /// </summary>
    public enum OnErrorEnum
    {
        Stop,
        Continue,
        Rollback
    }

    public enum SQLOperationEnum
    {
        New,
        Modify,
        UseExisting = Modify
    }

    public enum SQLAuthenticationEnum
    {
        SQL,
        Windows,
        SQLServerAuthentication = SQL
    }

    /// <summary>
    /// Questions the installer asks the user while it installs. The wizard implements it; a silent
    /// installation passes none and goes on without asking.
    /// </summary>
    public interface InstallerUserInterface
    {
        /// <summary>
        /// Shows the planned web server changes, one line each; true to carry them out.
        /// </summary>
        bool ConfirmIISChanges(System.Collections.ArrayList changes);
    }
}
