using CMS.Base;
using CMS.Helpers;
using CMS.WinServiceEngine;

using SystemHelper = CMS.Helpers.SystemHelper;

using InstallationHelper;

using Installer;

using WPFFramework;

namespace WPFInstaller
{
    public class InstallerBaseViewModel : BaseViewModel
    {
        protected InstallerBaseViewModel ParentViewModel { get; }

        /// <summary>
        /// These defaults read through ParentViewModel, so a screen with no parent must override
        /// them.
        /// </summary>
        protected virtual bool BootStrapperAvailable => ParentViewModel.BootStrapperAvailable;

        protected virtual InstallationProfile Profile => ParentViewModel.Profile;

        protected virtual InstallationManager Installer => ParentViewModel.Installer;


        protected InstallerBaseViewModel(InstallerBaseViewModel parentViewModel)
            : base()
        {
            ParentViewModel = parentViewModel;
        }


        /// <summary>
        /// Clears cached settings, system data and service definitions first, so later reads use
        /// the configuration under path instead of an earlier folder's.
        /// </summary>
        protected void RefreshSystemContext(string path)
        {
            SettingsHelper.AppSettings.Clear();
            SystemHelper.Clear();
            WinServiceHelper.ClearServicesDefinition();

            SystemContext.UseWebApplicationConfiguration = true;
            SystemContext.WebApplicationPhysicalPath = path;
        }
    }
}
