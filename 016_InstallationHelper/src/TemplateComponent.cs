namespace InstallationHelper
{
    /// <summary>
    /// A web template the installation can add.
    /// </summary>
    public class TemplateComponent : AbstractComponent
    {
    }
}
