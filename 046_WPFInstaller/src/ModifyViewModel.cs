using System.Windows.Input;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the Modify step: the instance to modify.
    /// </summary>
    public class ModifyViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Selects the instance.
        /// </summary>
        public InstanceSelectorViewModel InstanceSelector { get; } = new InstanceSelectorViewModel();


        /// <summary>
        /// Goes on to the components of the instance.
        /// </summary>
        public ICommand Next { get; } = new NextCommand(StepEnum.ModifyComponents);


        /// <summary>
        /// Returns to Home.
        /// </summary>
        public ICommand Cancel { get; } = new BackCommand(StepEnum.Home);


        public ModifyViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }


        /// <summary>
        /// Forgets the chosen instance and lists the instances again.
        /// </summary>
        public void ResetSelection()
        {
            InstanceSelector.Reload();
        }
    }
}
