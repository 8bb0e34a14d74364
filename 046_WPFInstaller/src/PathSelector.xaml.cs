using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using WPFFramework;

using System.Windows.Forms;
using Environment = System.Environment;

using InstallationHelper;

namespace WPFInstaller
{
    #region "ViewModel"

    /// <summary>
    /// ViewModel for path selector control.
    /// </summary>
    public class PathSelectorViewModel : BaseViewModel, IDataErrorInfo
    {
        #region "Properties"

        /// <summary>
        /// Simple mode starts on. In simple mode the indexer hides path errors from bindings,
        /// though Error and PathIsValid are still computed.
        /// </summary>
        private bool mSimpleMode = true;


        /// <summary>
        /// Command for showing the browse dialog.
        /// </summary>
        public ICommand ShowDialog
        {
            get;
        } = new ShowDialogCommand();


        /// <summary>
        /// Command for switching from simple to advanced mode.
        /// </summary>
        public ICommand SwitchToAdvancedMode
        {
            get;
        } = new SwitchToAdvancedModeCommand();


        /// <summary>
        /// Indication if sample site is selected
        /// </summary>
        public bool IsSampleSiteSelected { get; set; }


        /// <summary>
        /// Control mode.
        /// </summary>
        public bool SimpleMode
        {
            get
            {
                return mSimpleMode;
            }
            set
            {
                mSimpleMode = value;

                NotifyChange("SimpleMode");
                NotifyChange("SimpleModeVisibility");
                NotifyChange("AdvancedModeVisibility");
                // Value is re-notified so bindings query the indexer again and show or clear the
                // error for the new mode.
                NotifyChange("Value");
            }
        }


        /// <summary>
        /// Simple mode visibiity.
        /// </summary>
        public Visibility SimpleModeVisibility
        {
            get
            {
                return (SimpleMode ? Visibility.Visible : Visibility.Hidden);
            }
        }


        /// <summary>
        /// Advanced mode visibility.
        /// </summary>
        public Visibility AdvancedModeVisibility
        {
            get
            {
                return (SimpleMode ? Visibility.Hidden : Visibility.Visible);
            }
        }


        /// <summary>
        /// Property handling whether to check existence of path.
        /// </summary>
        public bool CheckExistence
        {
            get
            {
                return mCheckExistence;
            }
            set
            {
                if (mCheckExistence != value)
                {
                    mCheckExistence = value;
                    NotifyChange("CheckExistence");
                }
            }
        }


        /// <summary>
        /// Property handling whether to check IIS permissions to the path.
        /// </summary>
        public bool CheckPermissions
        {
            get
            {
                return mCheckPermissions;
            }
            set
            {
                if (mCheckPermissions != value)
                {
                    mCheckPermissions = value;
                    NotifyChange("CheckPermissions");
                }
            }
        }


        /// <summary>
        /// Property handling whether to check if directory is empty or not
        /// </summary>
        public bool CheckEmptiness
        {
            get
            {
                return mCheckEmptiness;
            }
            set
            {
                if (mCheckEmptiness != value)
                {
                    mCheckEmptiness = value;
                    NotifyChange("CheckEmptiness");
                }
            }
        }


        /// <summary>
        /// Property handling whether to check if directory contains already installed CMS project
        /// </summary>
        public bool CheckCMSProjectExistence
        {
            get
            {
                return mCheckCMSProjectExistence;
            }
            set
            {
                if (mCheckCMSProjectExistence != value)
                {
                    mCheckCMSProjectExistence = value;
                    NotifyChange("CheckCMSProjectExistence");
                }
            }
        }


        /// <summary>
        /// Current value of path.
        /// </summary>
        public string Value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
                // Validation runs on every assignment, before UpdateValue and before the change
                // notification. Listeners therefore see Error and PathIsValid already matching the
                // new path.
                Error = ValidateSelectedPath(mValue);

                UpdateValue?.Invoke(mValue);
                NotifyChange("Value");
            }
        }


        /// <summary>
        /// True if current value is considered as valid.
        /// </summary>
        public bool PathIsValid => string.IsNullOrEmpty(Error);


        /// <summary>
        /// True to show new folder button.
        /// </summary>
        public bool ShowNewFolderButton
        {
            get
            {
                return mShowNewFolderButton;
            }
            set
            {
                mShowNewFolderButton = value;
                NotifyChange("ShowNewFolderButton");
            }
        }


        private bool mShowNewFolderButton = true;


        /// <summary>
        /// List of entries to ignore during an integrity checks of the installation directory.
        /// </summary>
        public ICollection<WinAppFoundation.DirectoryEntryNameFilter> IgnoredInstallationDirectoryEntries
        {
            get
            {
                return mIgnoredInstallationDirectoryEntries;
            }
            set
            {
                mIgnoredInstallationDirectoryEntries = value;
                NotifyChange("IgnoredInstallationDirectoryEntries");
            }
        }


        /// <summary>
        /// Delegate that updates value.
        /// </summary>
        public Action<string> UpdateValue
        {
            get;
            set;
        }

        #endregion


        #region "Fields"

        private bool mCheckExistence;
        private bool mCheckPermissions;
        private bool mCheckEmptiness;
        private bool mCheckCMSProjectExistence;

        private ICollection<WinAppFoundation.DirectoryEntryNameFilter> mIgnoredInstallationDirectoryEntries;

        private string mValue;
        private InstallationProfile mProfile;

        #endregion


        /// <summary>
        /// Constructor for the path selector view model.
        /// </summary>
        public PathSelectorViewModel(InstallationProfile profile)
        {
            mProfile = profile;
            // The designer has no live profile to work from, so design mode shows the advanced
            // layout.
            if (mSimpleMode && DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                mSimpleMode = false;
            }
        }


        #region "Based error info"

        public string this[string propertyName]
        {
            get
            {
                // Errors are shown only in advanced mode.
                if (!SimpleMode && (string.IsNullOrEmpty(propertyName) || (propertyName == "Value")))
                {
                    return Error;
                }

                return string.Empty;
            }
        }


        /// <summary>
        /// Error of selected path.
        /// </summary>
        public string Error
        {
            get;
            private set;
        }


        /// <summary>
        /// Validates value, checks if value matches set variables
        /// </summary>
        /// <param name="path">Path to check.</param>
        private string ValidateSelectedPath(string path)
        {
            string error = WinAppFoundation.FileSystemHelper.ValidateDirectoryPath(path, CheckExistence, CheckPermissions, CheckEmptiness, IgnoredInstallationDirectoryEntries);
            // The existing-project check runs only when it is enabled and after the basic
            // directory checks have passed.
            if (!String.IsNullOrEmpty(error) || !CheckCMSProjectExistence)
            {
                return error;
            }

            bool foundWebConfig;
            error = InstallationPathValidationHelper.ValidateInstallationToExisting(path, out foundWebConfig);
            // On Core, a folder that already has a web.config rejects the sample site, whatever
            // the existing-project check returned.
            if (foundWebConfig && mProfile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore && IsSampleSiteSelected)
            {
                return AbstractWPFResHelper.GetString("pathsel.samplesiteintoexcistingnotallowed");
            }

            return error;
        }
        #endregion


        #region "Commands"

        /// <summary>
        /// Command for showing path browse dialog.
        /// </summary>
        public class ShowDialogCommand : BaseCommand<PathSelectorViewModel>
        {
            public override void Execute(object parameter)
            {
                PathSelectorViewModel selector = (parameter as PathSelectorViewModel);
                if (selector != null)
                {
                    selector.GetPath();
                }
            }
        }


        /// <summary>
        /// Command for switching between simple and advanced mode.
        /// </summary>
        public class SwitchToAdvancedModeCommand : BaseCommand<PathSelectorViewModel>
        {
            public override void Execute(object parameter)
            {
                var selector = (parameter as PathSelectorViewModel);
                if (selector != null)
                {
                    selector.SimpleMode = false;
                    // The SimpleMode setter already notifies Value. This second notification makes
                    // bindings read the error again.
                    selector.NotifyChange("Value");
                }
            }
        }


        /// <summary>
        /// Gets path from directory selection.
        /// </summary>
        private void GetPath()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                string selectedPath = Value;
                // FolderBrowserDialog can only preselect a folder that exists, so a path that isn't
                // created yet falls back to its parent.
                if (!System.IO.Directory.Exists(selectedPath))
                {
                    try
                    {
                        // In case the selected path doesn't exist yet, use the parent directory selected by default
                        selectedPath = System.IO.Directory.GetParent(selectedPath)?.FullName;
                    }
                    catch { }
                }

                // When GetParent returns null, as for a root path, the dialog falls back to the raw
                // value.
                dialog.SelectedPath = selectedPath ?? Value;
                dialog.ShowNewFolderButton = ShowNewFolderButton;
                dialog.Description = AbstractWPFResHelper.GetString("pathsel.description", null);

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Assigning Value runs validation and notifies listeners. A cancelled dialog
                    // leaves the value unchanged.
                    Value = dialog.SelectedPath;
                }
            }
        }

        #endregion
    }

    #endregion
}
