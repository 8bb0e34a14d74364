namespace InstallationHelper
{
    /// <summary>
    /// A dictionary the installation can add.
    /// </summary>
    public class DictionaryComponent : AbstractComponent
    {
    }
}
