using System.Windows.Input;

using InstallationHelper;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the Modify step: the instance to modify.
    /// </summary>
    public class ModifyViewModel : InstallerBaseViewModel
    {
        private WebProjectItem mSelectedInstance;


        /// <summary>
        /// Selects the instance.
        /// </summary>
        public InstanceSelectorViewModel InstanceSelector { get; } = new InstanceSelectorViewModel();


        /// <summary>
        /// Instance chosen to modify.
        /// </summary>
        public WebProjectItem SelectedInstance
        {
            get
            {
                return mSelectedInstance;
            }
            set
            {
                mSelectedInstance = value;
                NotifyChange(nameof(SelectedInstance));
            }
        }


        /// <summary>
        /// Goes on to the components of the instance.
        /// </summary>
        public ICommand Next { get; } = new ModifyInstanceCommand();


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
            SelectedInstance = null;
            InstanceSelector.Reload();
        }


        /// <summary>
        /// Makes the chosen instance the target of the profile, to be modified, and goes on to its components.
        /// </summary>
        private class ModifyInstanceCommand : NextCommand
        {
            public ModifyInstanceCommand()
                : base(StepEnum.ModifyComponents)
            {
            }


            /// <summary>
            /// Enabled when an instance is chosen.
            /// </summary>
            public override bool CanExecute(object parameter)
            {
                return (parameter is InstallerWindowViewModel vm) && (vm.StepModify.SelectedInstance != null);
            }


            public override void Execute(object parameter)
            {
                if (CanExecute(parameter))
                {
                    var viewModel = ((InstallerWindowViewModel)parameter).StepModify;
                    viewModel.Profile.IISInfo.TargetInstallationDirectory = new WebProjectInfo(viewModel.SelectedInstance.Path).SolutionPath;
                    viewModel.Profile.SetupInfo.ModifyInstallation = true;
                    base.Execute(parameter);
                }
            }
        }
    }
}
