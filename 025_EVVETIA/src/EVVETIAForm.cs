using System.IO;
using System.Reflection;
using System.Windows.Forms;

using WinAppFoundation;

using InstallationHelper;
using InstallationHelper.Helpers;

namespace EVVETIA
{
    /// <summary>
    /// Base form class.
    /// </summary>
    public class EVVETIAForm : Form
    {
        const string RELATIVEPATH_TO_WEBFILES = "..\\Webinstaller\\Web\\CMS\\";

        #region "Variables"

        /// <summary>
        /// Current CMS version.
        /// </summary>
        CMSVersion mCurrentVersion = null;


        protected WebProjectList ProjectList;

        // In static due to threads.
        protected static HotfixUpgradeList HUList;

        /// <summary>
        /// Lowest supported version.
        /// </summary>
        CMSVersion mLowestSupportedVersion = null;


        /// <summary>
        /// Highest supported version
        /// </summary>
        CMSVersion mHighestSupportedVersion = null;


        /// <summary>
        /// Application version.
        /// </summary>
        private static DLLVersion mApplicationVersion = null;

        #endregion


        #region "Properties"

        /// <summary>
        /// Gets the version of the application.
        /// </summary>
        public static DLLVersion ApplicationVersion  
        {
            get 
            {
                return mApplicationVersion ?? (mApplicationVersion = new DLLVersion(Assembly.GetExecutingAssembly().Location));
            }
        }
        
        /// <summary>
        /// Gets current version of the CMS.
        /// </summary>
        protected CMSVersion CurrentVersion
        {
            get
            {
                if (mCurrentVersion == null)
                {
                    try
                    {
                        mCurrentVersion = new CMSVersion(ApplicationVersion);
                        int hotfixNum = CMSFilesHelper.GetHotfixVersionFromFile(Path.Combine(Assembly.GetExecutingAssembly().Location, RELATIVEPATH_TO_WEBFILES));
                        mCurrentVersion.Hotfix = (hotfixNum < 0 ? 0 : hotfixNum);
                    }
                    catch
                    {
                        mCurrentVersion = null;
                    }
                }
                return mCurrentVersion;
            }
        }


        /// <summary>
        /// Gets the highgest supported CMS version up to the hotfix sending.
        /// </summary>
        protected CMSVersion HighestSupportedVersion
        {
            get
            {
                return mHighestSupportedVersion ?? (mHighestSupportedVersion = new CMSVersion
                    {Major = CurrentVersion.Major, Minor = CurrentVersion.Minor, Hotfix = int.MaxValue});
            }
        }


        /// <summary>
        /// Gets the lowest supported CMS version up to the hotfix sending.
        /// </summary>
        protected CMSVersion LowestSupportedVersion
        {
            get
            {
                return mLowestSupportedVersion ?? (mLowestSupportedVersion = new CMSVersion
                    {Major = CurrentVersion.Major - 1, Minor = 0, Hotfix = 0});
            }
        }
        #endregion


        #region "Localization methods"

        /// <summary>
        /// Gets localized string for accessed from RSCH for defined string name.
        /// </summary>
        /// <param name="stringName">String name</param>
        public string GetString(string stringName, params object[] args)
        {
            return ResHelper.GetString(stringName, args);
        }


        /// <summary>
        /// Localizes control texts.
        /// </summary>
        /// <param name="control">Control to localize</param>
        public void Localize(Control control)
        {
            control.Text = ResHelper.GetString(this.Name + "." + control.Name);
        }


        /// <summary>
        /// Localizes control texts using given string name.
        /// </summary>
        /// <param name="control">Control to localize</param>
        /// <param name="stringName">String resource name to get localized string from</param>
        public void Localize(Control control, string stringName)
        {
            control.Text = ResHelper.GetString(stringName);
        }


        /// <summary>
        /// Localizes form title.
        /// </summary>
        /// <param name="form">Form to localize</param>
        public void Localize(Form form)
        {
            if (form == MainForm)
            {
                form.Text = WinAppHelper.GetWinAppName(ResHelper.GetString(form.Name + ".title"), ApplicationVersion);
            }
            else
            {
                form.Text = ResHelper.GetString(form.Name + ".title");
            }
        }


        /// <summary>
        /// Localizes tooltip text for given item.
        /// </summary>
        /// <param name="item">Item to localize</param>
        /// <param name="customResource">If set, uses additional custom resource for rolling tooltips (the rest of the tooltip resource is take from item name</param>
        public void Localize(ToolStripItem item, string customResource = null)
        {
            if (string.IsNullOrEmpty(customResource))
            {
                customResource = item.Name;
            }
            item.Text = ResHelper.GetString(string.Format("{0}.{1}", Name, customResource));
            string tipRes = string.Format("{0}.{1}tooltip", Name, customResource);
            item.ToolTipText = ResHelper.GetString(tipRes, customResource);
            if (item.ToolTipText == tipRes) item.ToolTipText = null;
        }
        #endregion


        protected static Form MainForm { get; set; }
    }
}
