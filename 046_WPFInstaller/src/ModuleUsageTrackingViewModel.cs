namespace WPFInstaller
{
    /// <summary>
    /// View model of the ModuleUsageTracking step.
    /// </summary>
    public class ModuleUsageTrackingViewModel : InstallerBaseViewModel
    {
        public ModuleUsageTrackingViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
