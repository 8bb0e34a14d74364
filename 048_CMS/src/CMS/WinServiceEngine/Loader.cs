namespace CMS.WinServiceEngine.Loader
{
    /// <summary>
    /// Empty class that keeps this namespace present in the build (the web installer's finish step
    /// imports it).
    /// </summary>
    public class ReadMe
    {
    }
}
