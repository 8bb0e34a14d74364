using System.Windows.Input;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the ModuleUsageTracking step, the last step of the quick installation before it runs.
    /// </summary>
    public class ModuleUsageTrackingViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Runs the quick installation.
        /// </summary>
        public ICommand Installation
        {
            get;
        } = new InstallationCommand(StepEnum.ModuleUsageTracking);


        /// <summary>
        /// Returns to Home.
        /// </summary>
        public ICommand Cancel
        {
            get;
        } = new BackCommand(StepEnum.Home);


        public ModuleUsageTrackingViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
