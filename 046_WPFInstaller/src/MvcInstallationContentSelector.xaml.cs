/*
 * Drives the choice between a blank site and the Dancing Goat sample site during installation by
 * rewriting the template name, display name and project directory name of one WebSiteSetupItem. On
 * each reload, the view model looks up the template in the profile's web site list, preferring the
 * blank one, and then sets both selection flags. Those setters either validate the typed
 * blank-site name or generate a free sample-site name. A blank-site name error is shown through
 * IDataErrorInfo, and OnTemplateChange tells a listener whether the sample site is now selected.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using WPFFramework;

using InstallationHelper;
using Installer;
using WinAppFoundation;

namespace WPFInstaller
{
    /// <summary>
    /// Interaction logic for MvcInstallationContentSelector.xaml
    /// </summary>
    public partial class MvcInstallationContentSelector : UserControl
    {
        public MvcInstallationContentSelector()
        {
            InitializeComponent();
        }
    }


    #region "View model"

    public class MvcInstallationContentSelectorViewModel : BaseViewModel, IDataErrorInfo
    {
        private readonly InstallationProfile mProfile;
        private readonly IProjectNameValidator mValidator;
        /// <summary>
        /// The single template item that both selection setters edit in place; it stays null until
        /// OnReload finds one, and the setters assume it has been set.
        /// </summary>
        private WebSiteSetupItem mMvcProjectTemplate;
        /// <summary>
        /// Kept apart from the template so a typed blank-site name survives switching to the sample
        /// site and back; each reload replaces it with the template's directory name.
        /// </summary>
        private string mNewProjectName = "NewSite";


        /// <summary>
        /// True, when Blank Site MVC option selected.
        /// </summary>
        public bool IsNewProjectSelected
        {
            get
            {
                // A prefix match, so both BlankSiteMvc and BlankSiteCore count as the blank site;
                // a null template or name gives false.
                return mMvcProjectTemplate?.WebTemplateName?.StartsWith("BlankSite", StringComparison.OrdinalIgnoreCase) == true;
            }
            set
            {
                // Assigning false only raises notifications and the callback; the template is
                // rewritten only by the setter that receives true.
                if (value)
                {
                    mMvcProjectTemplate.WebTemplateName = (mProfile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore) ? "BlankSiteCore" : "BlankSiteMvc";
                    mMvcProjectTemplate.DisplayName = mNewProjectName;
                    mMvcProjectTemplate.ProjectDirectoryName = mNewProjectName;

                    // The result only sets Error; here the name is copied to the template even
                    // when invalid, unlike in the NewProjectName setter.
                    ValidateNewProjectName();
                }
                NotifyChange("IsNewProjectSelected");
                NotifyChange("NewProjectName");

                // Passes the sample-site flag, so after the blank site is chosen the listener
                // receives false.
                OnTemplateChange?.Invoke(IsDancingGoatMvcSelected);
            }
        }


        /// <summary>
        /// True, when Dancing Goat MVC option selected.
        /// </summary>
        public bool IsDancingGoatMvcSelected
        {
            get
            {
                return string.Equals(mMvcProjectTemplate?.WebTemplateName, "DancingGoatMvc", StringComparison.OrdinalIgnoreCase) || string.Equals(mMvcProjectTemplate?.WebTemplateName, "DancingGoatCore", StringComparison.OrdinalIgnoreCase);
            }
            set
            {
                if (value)
                {
                    // Clears any earlier blank-site name error, because the sample name is
                    // generated to be free rather than validated.
                    Error = "";
                    mMvcProjectTemplate.WebTemplateName = (mProfile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore) ? "DancingGoatCore" : "DancingGoatMvc";
                    GenerateDancingGoatProjectName();
                }
                NotifyChange("IsDancingGoatMvcSelected");

                OnTemplateChange?.Invoke(IsDancingGoatMvcSelected);
            }
        }


        /// <summary>
        /// Name of new MVC project.
        /// </summary>
        public string NewProjectName
        {
            get
            {
                return mNewProjectName;
            }
            set
            {
                // Only relevant for Blank Site
                if (IsDancingGoatMvcSelected)
                {
                    // While the sample site is selected, typed names are dropped and
                    // mNewProjectName keeps its earlier value.
                    return;
                }

                mNewProjectName = value;

                // An invalid name stays in mNewProjectName for display but is not copied to the
                // template, which keeps the last valid name.
                if (ValidateNewProjectName())
                {
                    mMvcProjectTemplate.DisplayName = mNewProjectName;
                    mMvcProjectTemplate.ProjectDirectoryName = mNewProjectName;
                }

                // Update validation status
                NotifyChange("NewProjectName");
            }
        }


        /// <summary>
        /// Error message.
        /// </summary>
        public string Error { get; private set; }


        /// <summary>
        /// Delegat that is called when template change occurs
        /// </summary>
        public Action<bool> OnTemplateChange { get; set; }


        public string this[string propertyName]
        {
            get
            {
                // Only NewProjectName and the whole-object query (null or empty name) report
                // Error; every other property reads as valid.
                if (string.IsNullOrEmpty(propertyName) || ((propertyName == "NewProjectName")))
                {
                    return Error;
                }

                return string.Empty;
            }
        }


        public MvcInstallationContentSelectorViewModel(InstallationProfile profile, IProjectNameValidator validator)
        {
            mProfile = profile;
            mValidator = validator;

            // Runs on every reload, so the template lookup follows the profile's current
            // development model.
            OnReload += (sender, args) =>
            {
                var webTemplates = profile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore
                    ? GetWebSiteTemplates("BlankSiteCore", "DancingGoatCore")
                    : GetWebSiteTemplates("BlankSiteMvc", "DancingGoatMvc");

                mMvcProjectTemplate = webTemplates.Item1;

                // Do not do anything more if project was not found.
                if (mMvcProjectTemplate == null)
                {
                    return;
                }

                mNewProjectName = mMvcProjectTemplate.ProjectDirectoryName;

                // Both setters run in this order. With a blank template, the first renames and
                // validates and the second only notifies. With only a sample template, the first
                // only notifies and the second sets the sample name and generates a project name.
                // Each setter also invokes OnTemplateChange, so the listener is called twice.
                IsNewProjectSelected = webTemplates.Item2;

                IsDancingGoatMvcSelected = !webTemplates.Item2;

                NotifyWholeSelector();
            };
        }
        /// <summary>
        /// Returns the blank template paired with true when it exists; otherwise returns the sample
        /// template, which may be null, paired with false.
        /// </summary>
        private (WebSiteSetupItem website, bool isBlankSite) GetWebSiteTemplates(string blankTemplateName, string sampleSiteName)
        {
            var profile = mProfile;

            // Try to find Blank Site
            var websites = profile.WebSitesInfo.GetWebSite(blankTemplateName);

            if (websites != null)
            {
                return (websites, true);
            }

            // Try Dancing Goat if blank site wasn't found
            websites = profile.WebSitesInfo.GetWebSite(sampleSiteName);

            return (websites, false);
        }

        /// <summary>
        /// Validates the site name and corrects it in case of collision with existing projects.
        /// </summary>
        public void CheckProjectName()
        {
            // Nothing can be checked before a reload has found a template.
            if (mMvcProjectTemplate == null)
            {
                return;
            }

            // Check only relevant things
            if (IsDancingGoatMvcSelected)
            {
                GenerateDancingGoatProjectName();
            }
            else if (IsNewProjectSelected)
            {
                ValidateNewProjectName();
                NotifyChange("NewProjectName");
            }
        }


        private void NotifyWholeSelector()
        {
            NotifyChange("IsNewProjectSelected");
            NotifyChange("IsDancingGoatMvcSelected");
            NotifyChange("NewProjectName");
        }


        private bool ValidateNewProjectName()
        {
            // Select property from template
            bool isSampleSiteSelected = !string.Equals(mMvcProjectTemplate.WebTemplateName, "BlankSiteMvc", StringComparison.OrdinalIgnoreCase)
                                       && !string.Equals(mMvcProjectTemplate.WebTemplateName, "BlankSiteCore", StringComparison.OrdinalIgnoreCase);
            // True only for the MVC sample, not the Core sample; the validator receives it as its
            // last argument.
            bool isDancingGoatMvcSelected = string.Equals(mMvcProjectTemplate.WebTemplateName, "DancingGoatMvc", StringComparison.OrdinalIgnoreCase);

            string projectName = isSampleSiteSelected ? mMvcProjectTemplate.ProjectDirectoryName : NewProjectName;
            var error = mValidator.IsMvcProjectNameValid(mProfile.IISInfo.TargetInstallationDirectory, mProfile.SetupInfo.TargetWebConfigPath, projectName, isDancingGoatMvcSelected);

            // Remember the error and report whether the name is valid
            Error = error;
            return string.IsNullOrEmpty(error);
        }


        private void GenerateDancingGoatProjectName()
        {
            // Skips when no template is loaded or the template is BlankSiteMvc; in this class it
            // is called only when a sample template name is set.
            if (mMvcProjectTemplate == null || string.Equals(mMvcProjectTemplate.WebTemplateName, "BlankSiteMvc", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            string projectName = "DancingGoatMvc";
            if (mProfile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore)
            {
                projectName = "DancingGoatCore";
            }

            // Repeat suffix incrementation until we reach condition, once we reach it, it means that we got unique name
            while (!UniqueNamesHelper.IsMvcFileSystemProjectNameUnique(mProfile.IISInfo.TargetInstallationDirectory, projectName, true) ||
                !mValidator.IsSiteNameValid(mProfile.SetupInfo.TargetWebConfigPath, projectName))
            {
                // Repeats until the name is both unique in the target installation directory and
                // accepted by the validator, adding to the suffix on each pass.
                projectName = WinAppFoundation.FileSystemHelper.IncrementPathSuffix(projectName);
            }

            // Display name and directory name are always set to the same generated value.
            mMvcProjectTemplate.DisplayName = projectName;
            mMvcProjectTemplate.ProjectDirectoryName = projectName;
        }
    }

    #endregion
}
