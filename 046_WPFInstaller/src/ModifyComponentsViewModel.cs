namespace WPFInstaller
{
    /// <summary>
    /// View model of the ModifyComponents step.
    /// </summary>
    public class ModifyComponentsViewModel : InstallerBaseViewModel
    {
        public ModifyComponentsViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
