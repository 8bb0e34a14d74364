using System.Windows.Input;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the ModifyComponents step.
    /// </summary>
    public class ModifyComponentsViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Applies the changes.
        /// </summary>
        public ICommand Installation
        {
            get;
        } = new InstallationCommand(StepEnum.ModifyComponents);


        /// <summary>
        /// Returns to the Modify step.
        /// </summary>
        public ICommand Back
        {
            get;
        } = new BackCommand(StepEnum.Modify);


        public ModifyComponentsViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
