namespace InstallationHelper
{
    /// <summary>
    /// A module the installation can add.
    /// </summary>
    public class ModuleComponent : AbstractComponent
    {
    }
}
