/*
 * Three service states; Unknown, listed first, is the default zero value.
 */
namespace WinAppFoundation
{
    public enum W3ServiceStatus
    {
        Unknown,
        Running,
        NotRunning
    }
}
