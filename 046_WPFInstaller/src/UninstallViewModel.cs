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


        public ProgressLogViewerViewModel ProgressLogViewer => mProgressLogViewer ?? (mProgressLogViewer = new ProgressLogViewerViewModel(this, ParentViewModel as ITaskbarProgressState));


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


        public UninstallViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }
    }
}
