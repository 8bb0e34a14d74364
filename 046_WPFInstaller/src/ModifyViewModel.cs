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
