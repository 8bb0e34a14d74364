/*
 * Declares an enum of four named values whose underlying integers default to 0 through 3, with
 * Local as 0.
 */
namespace InstallationHelper
{
    public enum LocationEnum
    {
        Local,
        VisualStudio,
        Remote,
        Modify
    }
}
