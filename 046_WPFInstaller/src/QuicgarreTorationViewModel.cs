/*
 * Sets up the installation profile for a single sample site: a database development model,
 * deletion of existing content, and one local template that runs its site.
 */
using CMS.Helpers;

using Installer;
using InstallationHelper;

namespace WPFInstaller
{
    /// <summary>
    /// Lightweight Welcome page model.
    /// </summary>
    public class QuicgarreTorationViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentViewModel">Parent view model</param>
        public QuicgarreTorationViewModel(InstallerBaseViewModel parentViewModel)
            : base(parentViewModel)
        {
        }     
        

        /// <summary>
        /// Prepares installation profile for DancingGoatCore sample installation.
        /// </summary>
        public void InitializeDancingGoatCoreInstallation()
        {
            Profile.SetupInfo.DevelopmentModel = DevelopmentModelEnum.Database;
            Profile.SetupInfo.DeleteExisting = DeleteExistingEnum.Both;

            // Removing the existing sites first makes the added site the only template, which is
            // the one ProjectFile picks with First().
            Profile.WebSitesInfo.RemoveAllWebSites();
            Profile.WebSitesInfo.AddWebSite(new WebSiteSetupItem()
            {
                DisplayName = "Dancing Goat Core",
                WebTemplateName = "DancingGoatCore",
                ProjectDirectoryName = "DancingGoatCore",
                Domain = "localhost",
                RunSite = true
            });
        }
    }
}
