namespace InstallationHelper
{
    /// <summary>
    /// A UI culture the installation can add.
    /// </summary>
    public class UICultureComponent : AbstractComponent
    {
    }
}
