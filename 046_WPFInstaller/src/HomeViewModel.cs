/*
 * Backs the home step: exposes navigation commands to the wizard steps and flags that decide
 * whether install, modify and uninstall are offered. Uninstall availability is computed once and
 * cached until the reload handler clears it and raises its notification. A bundle of another
 * version, reported by the parent window view model, forces uninstall and disables install and
 * modify.
 */
using System.IO;
using System.Linq;
using System.Windows.Input;

using InstallationHelper;

using WPFFramework;

namespace WPFInstaller
{
    public class HomeViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Null means not yet computed; the reload handler resets it.
        /// </summary>
        private bool? mUninstallationAvailable;


        #region "Properties"


        public ICommand QuicgarreToration
        {
            get;
        } = new NextCommand(StepEnum.ModuleUsageTracking);


        public ICommand CustomInstallation
        {
            get;
        } = new NextCommand(StepEnum.Custom);


        public ICommand Modify
        {
            get;
        } = new NextCommand(StepEnum.Modify);


        public ICommand Uninstall
        {
            get;
        } = new NextCommand(StepEnum.Uninstall);


        public bool UninstallationAvailable
        {
            get
            {
                if (!mUninstallationAvailable.HasValue)
                {
                    var instances = CMSFilesHelper.GetInstalledInstances();
                    // True if program files are installed with a bootstrapper available, or if any
                    // found instance has a nonempty path that exists on disk; an empty instance
                    // list gives false for that second part.
                    mUninstallationAvailable = (BootStrapperAvailable && Profile.SetupInfo.ProgramFilesInstalled) || System.Linq.Enumerable.Any(instances, i => !string.IsNullOrEmpty(i.Path) && System.IO.Directory.Exists(i.Path));
                }

                // ForceUninstallation is not cached, so it can enable uninstall even when the
                // cached value is false.
                return mUninstallationAvailable.Value || ForceUninstallation;
            }
        }


        public bool InstallationAvailable
        {
            get
            {
                return !ForceUninstallation; // can't install if trying to uninstall different version
            }
        }


        public bool ModificationAvailable
        {
            get
            {
                // Modification needs installed program files and no forced uninstall.
                return !ForceUninstallation && Profile.SetupInfo.ProgramFilesInstalled;
            }
        }


        public bool ForceUninstallation
        {
            get
            {
                // False when the parent is not an InstallerWindowViewModel.
                var viewModel = ParentViewModel as InstallerWindowViewModel;
                return (viewModel != null) && viewModel.IsBundleOfDifferentVersionAlreadyInstalled;
            }
        }


        public string ForceUninstallationDescription
        {
            get
            {
                string uninstallButtonText = AbstractWPFResHelper.GetString("stephome.btnuninstall");
                string uninstallWindowText = AbstractWPFResHelper.GetString("uninstall.programfiles.title", InstallationConfiguration.VersionedProductName);

                // Joins the version message and the uninstall instructions with a blank line
                // between them.
                return $"{AbstractWPFResHelper.GetString("stephome.differentversionalreadyinstalled", InstallationConfiguration.VersionedProductName)}{System.Environment.NewLine}{System.Environment.NewLine}{AbstractWPFResHelper.GetString("stephome.differentversionalreadyinstalled.guiuninstall", uninstallButtonText, uninstallWindowText)}";
            }
        }


        public ICommand LicenseAgreement
        {
            get;
        } = new BackCommand(StepEnum.LicenseAgreement);

        #endregion

        #region "Methods"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentViewModel">Parent view model instance</param>
        public HomeViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
            OnReload += (sender, args) =>
            {
                // Clearing the cache makes the next read recompute from current state.
                mUninstallationAvailable = null;
                NotifyChange("UninstallationAvailable");
            };
        }

        #endregion
    }
}
