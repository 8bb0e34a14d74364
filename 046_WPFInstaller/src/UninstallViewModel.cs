using System.Collections.Generic;
using System.Windows.Input;

using InstallationHelper;

using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    /// View model of the Uninstall step: the instances and program files to remove, and the progress of the removal.
    /// </summary>
    public class UninstallViewModel : InstallerBaseViewModel
    {
        private ProgressLogViewerViewModel mProgressLogViewer;


        /// <summary>
        /// Selects the instances.
        /// </summary>
        public InstanceSelectorViewModel InstanceSelector { get; } = new InstanceSelectorViewModel();


        /// <summary>
        /// Instances chosen in the list to remove.
        /// </summary>
        public List<WebProjectItem> SelectedInstances { get; set; } = new List<WebProjectItem>();


        /// <summary>
        /// Progress and log of the removal; its cancel button asks the window to cancel.
        /// </summary>
        public ProgressLogViewerViewModel ProgressLogViewer => mProgressLogViewer ?? (mProgressLogViewer = new ProgressLogViewerViewModel(this, ParentViewModel as ITaskbarProgressState)
        {
            ProgressViewer = { CancelCommand = new CancelCommand(), CancelParameter = ParentViewModel }
        });


        /// <summary>
        /// True if registered instances exist.
        /// </summary>
        public bool InstancesFound => InstanceSelector.Instances.Count > 0;


        public bool ProgramFilesInstalled => Profile.SetupInfo.ProgramFilesInstalled;


        /// <summary>
        /// Program files can be removed only through the bootstrapper engine.
        /// </summary>
        public bool CanUninstallProgramFiles => BootStrapperAvailable;


        public bool UninstallProgramFiles { get; set; }


        public bool UninstallInstances { get; set; } = true;


        public bool UninstallStarted { get; set; }


        /// <summary>
        /// Starts the removal of the chosen parts (command parameter: this view model).
        /// </summary>
        public ICommand Uninstall { get; } = new UninstallCommand();


        /// <summary>
        /// Returns to Home.
        /// </summary>
        public ICommand Cancel { get; } = new BackCommand(StepEnum.Home);


        public UninstallViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }


        /// <summary>
        /// Removes each chosen instance whole (files, IIS application and pool, record) when UninstallInstances is set,
        /// and the program files when UninstallProgramFiles is set; the progress viewer reports the end.
        /// </summary>
        private class UninstallCommand : BaseCommand<UninstallViewModel>
        {
            /// <summary>
            /// Enabled until the removal has started, when instances are chosen or the program files are to be removed.
            /// </summary>
            public override bool CanExecute(object parameter)
            {
                return (parameter is UninstallViewModel viewModel) && !viewModel.UninstallStarted && ((viewModel.UninstallInstances && (viewModel.SelectedInstances.Count > 0)) || viewModel.UninstallProgramFiles);
            }


            public override void Execute(object parameter)
            {
                if (parameter is UninstallViewModel viewModel)
                {
                    var instances = viewModel.UninstallInstances ? viewModel.SelectedInstances : new List<WebProjectItem>();
                    foreach (var instance in instances)
                    {
                        instance.RemoveInfo.RemoveFiles = instance.RemoveInfo.RemoveAppPool = instance.RemoveInfo.RemoveRecord = true;
                    }

                    viewModel.UninstallStarted = true;
                    viewModel.Installer.PerformUninstallAsync(instances, viewModel.UninstallProgramFiles);
                }
            }
        }
    }
}
