/*
 * Base view model whose BootStrapperAvailable, Profile and Installer properties forward up a chain
 * of parent view models until a subclass overrides them.
 */
using InstallationHelper;

using Installer;

using WPFFramework;

namespace WPFInstaller
{
    public class InstallerBaseViewModel : BaseViewModel
    {
        protected InstallerBaseViewModel ParentViewModel { get; }

        protected virtual bool BootStrapperAvailable => ParentViewModel.BootStrapperAvailable;

        protected virtual InstallationProfile Profile => ParentViewModel.Profile;

        protected virtual InstallationManager Installer => ParentViewModel.Installer;


        /// <summary>
        /// A root created with a null parent must override all three properties, because the
        /// default getters dereference ParentViewModel.
        /// </summary>
        protected InstallerBaseViewModel(InstallerBaseViewModel parentViewModel)
            : base()
        {
            ParentViewModel = parentViewModel;
        }
    }
}
