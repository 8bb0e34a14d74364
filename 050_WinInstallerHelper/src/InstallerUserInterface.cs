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
        Modify
    }

    public enum SQLAuthenticationEnum
    {
        SQL,
        Windows
    }
}
