namespace Hotfix
{
    /// <summary>
    /// Progress types that can be reported
    /// </summary>
    public enum ProgressDataEnum
    {
        Message,
        Error
    }
}
