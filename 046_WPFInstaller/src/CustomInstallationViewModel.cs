/*
 * Drives the custom installation wizard's tabs through bindable properties that read and write the
 * shared Profile. Changing one setting raises change notifications for every property derived from
 * it. Child view models for the program files path, target folder, IIS web site, SQL connection
 * and installation content are built lazily. Each is wired with callbacks that push its values
 * into Profile and reload the other children. Tab visibility comes from Profile flags, collected
 * into an ordered six-entry vector that the navigation commands walk. The constructor seeds web
 * content, registers a reload handler and calls Reload, which copies Profile into every child;
 * loading an XML profile repeats that reload and then moves selection off a hidden tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

using InstallationHelper;

using WinAppFoundation;

using WPFFramework;

using Installer;

namespace WPFInstaller
{
    public class CustomInstallationViewModel : InstallerBaseViewModel
    {
        /// <summary>
        /// Each child view model field below stays null until its property is first read, which
        /// builds and wires it.
        /// </summary>
        private PathSelectorViewModel mTargetFolderSelector;
        private SQLConnectionViewModel mSQLConnection;
        private WebSiteSelectorViewModel mWebSiteSelector;
        private PathSelectorViewModel mPathSelector;
        private MvcInstallationContentSelectorViewModel mInstallationContentSelector;

        /// <summary>
        /// Assigned from the reload handler, where it depends on bootstrapper availability and on
        /// whether program files are already installed.
        /// </summary>
        private bool mProgramFilesTabVisible = false;
        /// <summary>
        /// Selected tab position; it indexes TabsVisibilityVector, whose entries run program files,
        /// development model, installation type, database, components, improvement program.
        /// </summary>
        private int mSelectedIndex = 0;

        #region "Options"

        public bool InstallOnlyProgramFiles
        {
            get
            {
                // True only while the stored flag is set and program files are not yet installed;
                // once they are, an instance install is implied even if the flag stays true.
                return Profile.SetupInfo.InstallOnlyProgramFiles && !Profile.SetupInfo.ProgramFilesInstalled;
            }
            set
            {
                Profile.SetupInfo.InstallOnlyProgramFiles = value;
                // Every property derived from this flag is raised, including InstallInstance and
                // the tabs that follow it, so bindings re-read them.
                NotifyChange("InstallOnlyProgramFiles");
                NotifyChange("InstallInstance");

                NotifyChange("ImprovementProgramTabVisible");
                NotifyChange("DatabaseTabVisible");
                NotifyChange("InstallationTypeTabVisible");
                NotifyChange("ComponentsTabVisible");
                NotifyChange("DevelopmentModelTabVisible");

                // TabsVisibilityChanged makes the view re-read TabsVisibilityVector;
                // DatabaseNextButtonVisible depends on two of the tabs above.
                NotifyChange("TabsVisibilityChanged");
                NotifyChange("DatabaseNextButtonVisible");
            }
        }


        public bool InstallInstance
        {
            get
            {
                // Always the opposite of the computed InstallOnlyProgramFiles, so it also turns
                // true once program files are installed.
                return !InstallOnlyProgramFiles;
            }
        }


        /// <summary>
        /// Property to signal whether the visibility of tabs (their tab headers) needs to be changed. Lets the ui know there is a need to recollect the information about which tabs are visible and which not.
        /// This is a kind of fake property because we don't intend to really use its value. The only purpose of this property is to lets the UI know that it needs to update visibilities. 
        /// </summary>
        public bool TabsVisibilityChanged
        {
            get
            {
                return true;
            }
        }


        /// <summary>
        /// Gets or sets the visibility of the program files installation tab. We don't want to use the InstallInstance here, because there is no reason to show this tab if all program files are already installed.
        /// </summary>
        public bool ProgramFilesTabVisible
        {
            get
            {
                return mProgramFilesTabVisible;
            }
            set
            {
                mProgramFilesTabVisible = value;
                NotifyChange("ProgramFilesTabVisible");
                NotifyChange("TabsVisibilityChanged"); // Tabs visibility information did change. Ui should recollect this information.
            }
        }


        /// <summary>
        /// Gets the visibility of the development model tab.
        /// </summary>
        public bool DevelopmentModelTabVisible
        {
            get
            {
                return InstallInstance;
            }
        }

        /// <summary>
        /// Gets the visibility of the installation type tab.
        /// </summary>
        public bool InstallationTypeTabVisible
        {
            get
            {
                return InstallInstance;
            }
        }

        /// <summary>
        /// Gets the visibility of the database tab.
        /// </summary>
        public bool DatabaseTabVisible
        {
            get
            {
                return InstallInstance;
            }
        }


        /// <summary>
        /// Gets the visibility of the components tab.
        /// </summary>
        public bool ComponentsTabVisible
        {
            get
            {
                // Components show only for an instance install that registers to IIS or installs a
                // database, and not when installing into an existing administration.
                return InstallInstance && ServicesVisible && !Profile.IISInfo.InstallToExistingAdministration;
            }
        }



        /// <summary>
        /// Gets the visibility of the improvement program tab.
        /// </summary>
        public bool ImprovementProgramTabVisible
        {
            get
            {
                // Example: an instance install with InstallDatabase true into a new administration
                // shows the tab; setting InstallDatabase false hides it.
                return DatabaseTabVisible && InstallDatabase && !Profile.IISInfo.InstallToExistingAdministration;
            }
        }


        /// <summary>
        /// Gets the vector of boolean values that represents visibility of all tabs. Must be synchronized with the value of TabsVisiblityChanged.
        /// </summary>
        public List<bool> TabsVisibilityVector
        {
            get
            {
                // The order here fixes the tab indices used by SelectedIndex, SelectErroneousTab
                // and the navigation commands; a new list is built on each read, so values are
                // current but not cached.
                return new List<bool> { ProgramFilesTabVisible, DevelopmentModelTabVisible, InstallationTypeTabVisible, DatabaseTabVisible, ComponentsTabVisible, ImprovementProgramTabVisible };
            }
        }


        /// <summary>
        /// Gets or sets the navigation index.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return mSelectedIndex;
            }
            set
            {
                // Not range-checked; RefreshTabControl and the navigation commands are what keep
                // the selection on a visible tab.
                mSelectedIndex = value;
                NotifyChange("SelectedIndex");
            }
        }

        #endregion

        #region "ProgramFiles"

        public ICommand Installation
        {
            // Also executed with ParentViewModel when the SQL connection view model raises
            // NotifyInstall.
            get;
        } = new InstallationCommand(StepEnum.Custom);


        public PathSelectorViewModel PathSelector
        {
            get
            {
                if (mPathSelector == null)
                {
                    // Checks permissions and emptiness but not existence, so a new folder may be
                    // chosen; each accepted path is written straight to ProgramFilesPath.
                    mPathSelector = new PathSelectorViewModel(Profile)
                    {
                        ShowNewFolderButton = true,
                        CheckPermissions = true,
                        CheckExistence = false,
                        CheckEmptiness = true,
                        IgnoredInstallationDirectoryEntries = SilentInfo.IgnoredInstallationDirectoryEntries,
                        Value = Profile.SetupInfo.ProgramFilesPath,
                        UpdateValue = value =>
                        {
                            Profile.SetupInfo.ProgramFilesPath = value;
                        }
                    };
                }
                return mPathSelector;
            }
        }


        #endregion

        #region "Development model"

        public bool IsDevelopmentModelMvc
        {
            get
            {
                return DevelopmentModel == DevelopmentModelEnum.Mvc;
            }
            set
            {
                // Assigning false selects AspNetCore, so this flag and
                // IsDevelopmentModelAspNetCore stay mutually exclusive.
                DevelopmentModel = value ? DevelopmentModelEnum.Mvc : DevelopmentModelEnum.AspNetCore;

                NotifyChange("IsDevelopmentModelMvc");
                // Both model setters share this notification set because tab visibility, IIS
                // options, the target folder and the database tab all read the model or profile
                // state it changes.
                NotifyDevelopmentModelChanged();
            }
        }


        public bool IsDevelopmentModelAspNetCore
        {
            get
            {
                return DevelopmentModel == DevelopmentModelEnum.AspNetCore;
            }
            set
            {
                // Mirror of the MVC setter: false selects Mvc.
                DevelopmentModel = value ? DevelopmentModelEnum.AspNetCore : DevelopmentModelEnum.Mvc;

                NotifyChange("IsDevelopmentModelAspNetCore");
                NotifyDevelopmentModelChanged();
            }
        }


        private void NotifyDevelopmentModelChanged()
        {
            NotifyChange("ComponentsTabVisible");
            NotifyChange("ImprovementProgramTabVisible");
            NotifyChange("TabsVisibilityChanged");
            NotifyChange("DatabaseNextButtonVisible");
            NotifyChange("RegisterToIISEnabled");
            NotifyChange("IISWebsiteSelectionEnabled");
            NotifyChange("TargetFolderSelector");
            NotifyChange("DatabaseTabEnabled");
        }


        /// <summary>
        /// Reads and writes Profile directly; both public model flags route their writes through
        /// this setter.
        /// </summary>
        private DevelopmentModelEnum DevelopmentModel
        {
            get
            {
                return Profile.SetupInfo.DevelopmentModel;
            }
            set
            {
                // Captured before writing so installation content is rebuilt only on an actual
                // change; setting the same model again skips the rebuild.
                var developmentModelChanged = Profile.SetupInfo.DevelopmentModel != value;

                Profile.SetupInfo.DevelopmentModel = value;

                if (developmentModelChanged)
                {
                    // Replaces the web site list with the template for the new model, then makes
                    // the content selector re-read it.
                    InitializeInstallationContent(value);
                    MvcInstallationContentSelector.Reload();
                }

                // Runs on every set, even without a change, so the target folder is revalidated
                // with emptiness checks turned off.
                TargetFolderSelector.CheckEmptiness = false;
                TargetFolderSelector.Reload();
            }
        }


        #endregion

        #region "Components"

        public bool RegisterToIIS
        {
            get
            {
                return Profile.SetupInfo.RegisterToIIS;
            }
            set
            {
                Profile.SetupInfo.RegisterToIIS = value;

                // Besides its own change, raises every property that reads RegisterToIIS directly
                // or through ServicesVisible, so tabs and Next buttons refresh.
                NotifyChange("RegisterToIIS");
                NotifyChange("IISWebsiteSelectionVisible");

                NotifyChange("ImprovementProgramTabVisible");
                NotifyChange("ComponentsNextButtonVisible");
                NotifyChange("DatabaseTabVisible");
                NotifyChange("ServicesVisible");
                NotifyChange("ComponentsTabVisible");

                NotifyChange("TabsVisibilityChanged");
                NotifyChange("DatabaseNextButtonVisible");
            }
        }


        public bool RegisterToIISEnabled
        {
            get
            {
                // When installing into an existing administration, the IIS registration choice is
                // locked.
                return !Profile.IISInfo.InstallToExistingAdministration;
            }
        }


        public string ExistingProjectLabel
        {
            get
            {
                // Picks the label resource by whether the target path is treated as holding an
                // existing project.
                return Profile.IISInfo.InstallToExistingAdministration ? AbstractWPFResHelper.GetString("wizard.pathcontainsproject") : AbstractWPFResHelper.GetString("wizard.pathselectdescription");
            }
        }


        public MvcInstallationContentSelectorViewModel MvcInstallationContentSelector
        {
            get
            {
                if (mInstallationContentSelector == null)
                {
                    // When the template selection changes, the target folder is told whether a
                    // sample site is chosen and reloads so its validation reflects that.
                    mInstallationContentSelector = new MvcInstallationContentSelectorViewModel(Profile, new ProjectNameValidator())
                    {
                        OnTemplateChange = isSampleSiteSelected =>
                        {
                            TargetFolderSelector.IsSampleSiteSelected = isSampleSiteSelected;
                            TargetFolderSelector.Reload();
                        }
                    };
                }

                return mInstallationContentSelector;
            }
        }


        public PathSelectorViewModel TargetFolderSelector
        {
            get
            {
                if (mTargetFolderSelector == null)
                {
                    // Checks for an existing CMS project and for permissions, but neither
                    // existence nor emptiness of the folder.
                    mTargetFolderSelector = new PathSelectorViewModel(Profile)
                    {
                        ShowNewFolderButton = true,
                        CheckExistence = false,
                        CheckPermissions = true,
                        CheckEmptiness = false,
                        CheckCMSProjectExistence = true,
                        SimpleMode = false,
                        Value = Profile.IISInfo.TargetInstallationDirectory,
                        UpdateValue = value =>
                        {
                            // Invalid paths are ignored, leaving the profile's previous directory
                            // in place.
                            if (!TargetFolderSelector.PathIsValid)
                            {
                                return;
                            }

                            Profile.IISInfo.TargetInstallationDirectory = value;

                            // For an existing administration the profile refills its settings from
                            // the target location using the CMSConnectionString key; otherwise any
                            // previous SQL connection state is dropped.
                            if (Profile.IISInfo.InstallToExistingAdministration)
                            {
                                Profile.TryInitFromExistingTargetLocation("CMSConnectionString", true, out _);
                            }
                            else
                            {
                                Profile.SQLInfo.HasConnection = false;
                                Profile.SQLInfo.Operation = SQLOperationEnum.None;
                            }

                            // Sync with profile
                            RegisterToIIS = Profile.SetupInfo.RegisterToIIS;
                            // Like RegisterToIIS on the line above, these assignments re-apply
                            // profile values so their setters raise notifications;
                            // HasSqlConnection false also clears the SQL form.
                            InstallDatabase = Profile.SQLInfo.InstallDatabase;
                            HasSqlConnection = Profile.SQLInfo.HasConnection;
                            SQLConnection.Reload();

                            // The web site list is reloaded only when it is visible, that is with
                            // IIS registration and without IIS Express.
                            if (IISWebsiteSelectionVisible)
                            {
                                WebSiteSelector.Reload();
                            }

                            if (IsDevelopmentModelMvc)
                            {
                                // The project name is rechecked only for the MVC model.
                                MvcInstallationContentSelector.CheckProjectName();
                            }

                            NotifyChange("ComponentsTabVisible");
                            NotifyChange("ImprovementProgramTabVisible");
                            NotifyChange("DatabaseNextButtonVisible");

                            NotifyChange("TabsVisibilityChanged");

                            NotifyChange("RegisterToIISEnabled");
                            NotifyChange("IISWebsiteSelectionEnabled");

                            NotifyChange("ExistingProjectLabel");

                            // Raising DatabaseTabEnabled makes bindings read it, and that read
                            // syncs the SQL view model's existing-administration flag.
                            NotifyChange("DatabaseTabEnabled");
                        }
                    };
                    // Any reload of the target folder reapplies the profile directory with
                    // existence checking off.
                    mTargetFolderSelector.OnReload += (sender, args) =>
                    {
                        SetTargetFolderWithoutValidation();
                    };
                }
                return mTargetFolderSelector;
            }
        }


        public WebSiteSelectorViewModel WebSiteSelector
        {
            get
            {
                if (mWebSiteSelector == null)
                {
                    // Takes this view model and the IISManager set in the constructor, so it must
                    // not be built before that assignment.
                    mWebSiteSelector = new WebSiteSelectorViewModel(this, IISManager)
                    {
                        Value = Profile.IISInfo.WebSiteName,
                        UpdateValue = value =>
                        {
                            Profile.IISInfo.WebSiteName = value;
                            // Choosing a site resets the target directory to a default path
                            // derived from the site's physical path, then reloads the folder
                            // selector to show it.
                            Profile.IISInfo.TargetInstallationDirectory = IISInfo.GenerateDefaultPathToInstance(WebSiteSelector.CurrentPhysicalPath);
                            TargetFolderSelector.Reload();
                        }
                    };
                }
                return mWebSiteSelector;
            }
        }


        public bool IISWebsiteSelectionVisible
        {
            get
            {
                // Hidden with IIS Express even when IIS registration is on.
                return RegisterToIIS && !IISInfo.UseIISExpress;
            }
        }


        public bool IISWebsiteSelectionEnabled
        {
            get
            {
                return !Profile.IISInfo.InstallToExistingAdministration;
            }
        }

        #endregion

        #region "Database"

        public bool DatabaseTabEnabled
        {
            get
            {
                // Reading this property has a side effect: it copies the existing-administration
                // flag into the SQL view model before returning the opposite of that flag.
                SQLConnection.InstallToExistingAdministration = Profile.IISInfo.InstallToExistingAdministration;
                return !Profile.IISInfo.InstallToExistingAdministration;
            }
        }


        public SQLConnectionViewModel SQLConnection
        {
            get
            {
                if (mSQLConnection == null)
                {
                    // Holds no Profile reference; the handlers below copy values between it and
                    // Profile in both directions.
                    mSQLConnection = new SQLConnectionViewModel()
                    {
                        RequiredServerVersion = "11.x.x.x",
                        InstallToExistingAdministration = Profile.IISInfo.InstallToExistingAdministration
                    };

                    // The SQL view model can start installation itself; the command receives
                    // ParentViewModel.
                    mSQLConnection.NotifyInstall += () =>
                    {
                        Installation.Execute(ParentViewModel);
                    };

                    // Each changed SQL field is written back to its Profile field; both account
                    // flags map onto one Authentication value, Windows when IsWindowsAccount is
                    // true, otherwise Server.
                    mSQLConnection.PropertyChanged += (sender, args) =>
                    {
                        if (Profile != null)
                        {
                            if (BaseViewModel.IsExpectedArgument(args, "ServerAddress"))
                            {
                                Profile.SQLInfo.Server = SQLConnection.ServerAddress;
                            }
                            if (BaseViewModel.IsExpectedArgument(args, "DatabaseName"))
                            {
                                Profile.SQLInfo.DatabaseName = SQLConnection.DatabaseName;
                            }
                            if (BaseViewModel.IsExpectedArgument(args, "UserName"))
                            {
                                Profile.SQLInfo.UserName = SQLConnection.UserName;
                            }
                            if (BaseViewModel.IsExpectedArgument(args, "Password"))
                            {
                                Profile.SQLInfo.Password = SQLConnection.Password;
                            }
                            if (BaseViewModel.IsExpectedArgument(args, "IsWindowsAccount", "IsServerAccount"))
                            {
                                Profile.SQLInfo.Authentication = SQLConnection.IsWindowsAccount ? SQLAuthenticationEnum.Windows : SQLAuthenticationEnum.Server;
                            }
                            if (BaseViewModel.IsExpectedArgument(args, "DeleteExisting"))
                            {
                                Profile.SQLInfo.DeleteExisting = SQLConnection.DeleteExisting ? DeleteExistingEnum.Yes : DeleteExistingEnum.No;
                            }
                        }
                    };

                    // Reload copies Profile into the form, converting Authentication and
                    // DeleteExisting into the form's booleans.
                    mSQLConnection.OnReload += (sender, args) =>
                    {
                        if (Profile != null)
                        {
                            // Sync with profile
                            string serverAddress = Profile.SQLInfo.Server;
                            // All values are read before any is assigned because each assignment
                            // raises PropertyChanged, whose handler above writes back into Profile
                            // and could alter values not yet read.
                            bool isWindowsAccount = Profile.SQLInfo.Authentication == SQLAuthenticationEnum.Windows;
                            string databaseName = Profile.SQLInfo.DatabaseName;
                            string userName = Profile.SQLInfo.UserName;
                            string password = Profile.SQLInfo.Password;
                            bool delete = Profile.SQLInfo.DeleteExisting == DeleteExistingEnum.Yes;

                            SQLConnection.ServerAddress = serverAddress;
                            SQLConnection.IsWindowsAccount = isWindowsAccount;
                            SQLConnection.DatabaseName = databaseName;
                            SQLConnection.UserName = userName;
                            SQLConnection.Password = password;
                            SQLConnection.DeleteExisting = delete;
                        }
                    };
                }
                return mSQLConnection;
            }
        }


        public bool InstallDatabase
        {
            get
            {
                return Profile.SQLInfo.InstallDatabase;
            }
            set
            {
                Profile.SQLInfo.InstallDatabase = value;

                // Turning the database off also drops the connection, which clears the SQL form
                // through HasSqlConnection.
                if (!Profile.SQLInfo.InstallDatabase)
                {
                    HasSqlConnection = false;
                }

                // Raises the tabs, buttons and services that read InstallDatabase, directly or
                // through ServicesVisible.
                NotifyChange("InstallDatabase");
                NotifyChange("ImprovementProgramTabVisible");
                NotifyChange("ComponentsNextButtonVisible");
                NotifyChange("ServicesVisible");
                NotifyChange("ComponentsTabVisible");
                NotifyChange("TabsVisibilityChanged");
                NotifyChange("DatabaseNextButtonVisible");
            }
        }


        public bool HasSqlConnection
        {
            get
            {
                return Profile.SQLInfo.HasConnection;
            }
            set
            {
                Profile.SQLInfo.HasConnection = value;

                // Default and No are swapped as the connection toggles while Yes is kept:
                // connecting with Default stores No, disconnecting with No stores Default.
                if (Profile.SQLInfo.HasConnection)
                {
                    if (Profile.SQLInfo.DeleteExisting == DeleteExistingEnum.Default)
                    {
                        Profile.SQLInfo.DeleteExisting = DeleteExistingEnum.No;
                    }
                }
                else
                {
                    if (Profile.SQLInfo.DeleteExisting == DeleteExistingEnum.No)
                    {
                        Profile.SQLInfo.DeleteExisting = DeleteExistingEnum.Default;
                    }
                    // Disconnecting also clears the form fields.
                    SQLConnection.Clear();
                }
                NotifyChange("HasSqlConnection");
            }
        }

        #endregion

        #region "Buttons visibility"

        public bool DatabaseNextButtonVisible
        {
            get
            {
                // The database tab needs a Next button only if a later tab is shown, components or
                // improvement program.
                return ComponentsTabVisible || ImprovementProgramTabVisible;
            }
        }


        public bool ComponentsNextButtonVisible
        {
            get
            {
                // The improvement program tab is the only one after components, so its visibility
                // alone decides.
                return ImprovementProgramTabVisible;
            }
        }

        #endregion

        #region "Services"

        public bool ServicesVisible
        {
            get
            {
                // Derived from profile flags, so it has no backing field.
                return Profile.SetupInfo.RegisterToIIS || Profile.SQLInfo.InstallDatabase;
            }
            set
            {
                // The value is ignored; assigning anything only refreshes ServicesVisible and the
                // properties derived from it.
                NotifyChange("ServicesVisible");

                NotifyChange("ComponentsTabVisible");
                NotifyChange("TabsVisibilityChanged");
                NotifyChange("DatabaseNextButtonVisible");
            }
        }


        public bool RegisterApplicationToWindowsEventLog
        {
            get
            {
                return Profile.SetupInfo.RegisterApplicationToEventLog;
            }
            set
            {
                // Writes straight through to the profile.
                Profile.SetupInfo.RegisterApplicationToEventLog = value;
                NotifyChange("RegisterApplicationToWindowsEventLog");
            }
        }


        public bool InstallServicesForScheduler
        {
            get
            {
                return Profile.SetupInfo.IncludeWinServices;
            }
            set
            {
                // Writes straight through to the profile.
                Profile.SetupInfo.IncludeWinServices = value;
                NotifyChange("InstallServicesForScheduler");
            }
        }

        #endregion

        #region "Universal Windows Installation :)"

        /// <summary>
        /// Created in the constructor from the log and handed to WebSiteSelector.
        /// </summary>
        private IISManager IISManager
        {
            get;
            set;
        }


        private IMessageLog Log
        {
            get;
            set;
        }


        public ICommand Cancel
        {
            // Returns to the home step.
            get;
        } = new BackCommand(StepEnum.Home);


        /// <summary>
        /// Gets the LoadXMLConfiguration command.
        /// </summary>
        public ICommand LoadXMLConfiguration
        {
            get;
        } = new LoadXMLConfigurationCommand();

        /// <summary>
        /// Gets the SaveXMLConfiguration command.
        /// </summary>
        public ICommand SaveXMLConfiguration
        {
            get;
        } = new SaveXMLConfigurationCommand();

        /// <summary>
        /// Gets the SwitchNext command.
        /// </summary>
        public ICommand SwitchNext
        {
            get;
        } = new SwitchNextCommand();

        /// <summary>
        /// Gets the SwitchPrevious command.
        /// </summary>
        public ICommand SwitchPrevious
        {
            get;
        } = new SwitchPreviousCommand();

        #endregion

        #region "Constructor"


        public CustomInstallationViewModel(InstallerBaseViewModel parentViewModel, IMessageLog log)
            : base(parentViewModel)
        {
            // Log and IISManager are set first because the reload at the end builds
            // WebSiteSelector, which takes IISManager.
            Log = log;
            IISManager = new IISManager(log);
            // Seeds the web site list for the profile's current model before any child reads it.
            InitializeInstallationContent(DevelopmentModel);
            // Handlers must be registered before Reload so the call below runs them.
            RegisterEvents();
            Reload(); // Force inner components to load with our settings
        }

        #endregion

        #region "Wizard methods"


        /// <summary>
        /// Finds erroneous tab (quite uselful because there is no error lamps on tab headers so user can get lost while installing).
        /// </summary>
        /// <returns>True if erroneous tab was found.</returns>
        public bool SelectErroneousTab()
        {
            // Errors are checked in tab order and the first hit selects its tab: program files 0,
            // target folder and content 2, database 3; simple mode is turned off before the
            // program files error is read.
            var oldValue = PathSelector.SimpleMode;
            PathSelector.SimpleMode = false;
            if (ProgramFilesTabVisible && !String.IsNullOrEmpty(PathSelector.Error))
            {
                SelectedIndex = 0;
                return true;
            }
            PathSelector.SimpleMode = oldValue;

            if (InstallInstance && !String.IsNullOrEmpty(TargetFolderSelector.Error))
            {
                SelectedIndex = 2;
                return true;
            }
            if (InstallInstance && !String.IsNullOrEmpty(MvcInstallationContentSelector.Error))
            {
                SelectedIndex = 2;
                return true;
            }
            // The database is checked only when a connection is configured and Validate returns a
            // message.
            if (DatabaseTabVisible && InstallDatabase && HasSqlConnection && !String.IsNullOrEmpty(SQLConnection.Validate()))
            {
                // With the tab disabled, the connect command is run directly on the SQL view model
                // before the tab is selected.
                if (!DatabaseTabEnabled)
                {
                    new SQLConnectionViewModel.ConnectCommand().Execute(SQLConnection);
                }

                SelectedIndex = 3;
                return true;
            }

            return false;
        }

        private void RegisterEvents()
        {
            // Copies Profile into every bound property through the setters, so each raises its
            // notifications, then reloads all children.
            OnReload += (sender, e) =>
            {
                // Captured before WebSiteSelector.Reload, whose value callback may overwrite
                // TargetInstallationDirectory with a default path.
                string targetDirectory = Profile.IISInfo.TargetInstallationDirectory;
                if (Profile != null)
                {
                    InstallServicesForScheduler = Profile.SetupInfo.IncludeWinServices;
                    RegisterApplicationToWindowsEventLog = Profile.SetupInfo.RegisterApplicationToEventLog;

                    InstallDatabase = Profile.SQLInfo.InstallDatabase;
                    HasSqlConnection = Profile.SQLInfo.HasConnection;

                    InstallOnlyProgramFiles = Profile.SetupInfo.InstallOnlyProgramFiles;

                    IsDevelopmentModelMvc = Profile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.Mvc;
                    IsDevelopmentModelAspNetCore = Profile.SetupInfo.DevelopmentModel == DevelopmentModelEnum.AspNetCore;

                    RegisterToIIS = Profile.SetupInfo.RegisterToIIS;

                    #region "Program files tab visibility logic"

                    // The program files tab shows only with a bootstrapper and files not yet
                    // installed; when hidden, selection moves to the development model tab at
                    // index 1.
                    ProgramFilesTabVisible = BootStrapperAvailable && !Profile.SetupInfo.ProgramFilesInstalled;
                    if (!ProgramFilesTabVisible)
                    {
                        SelectedIndex = 1;
                    }

                    #endregion
                }

                WebSiteSelector.Reload();
                // The saved directory is restored only if it starts with the site's physical path,
                // compared case-insensitively; otherwise whatever the site reload left stays.
                if (!String.IsNullOrEmpty(targetDirectory) && targetDirectory.StartsWith(WebSiteSelector.CurrentPhysicalPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    Profile.IISInfo.TargetInstallationDirectory = targetDirectory;
                }

                // Children reload after Profile settles so they pick up the final values.
                TargetFolderSelector.Reload();
                SQLConnection.Reload();
                PathSelector.Reload();
                MvcInstallationContentSelector.Reload();
            };
        }


        /// <summary>
        /// Finds first visible tab while given visibility constraint. Returns -1 in a case that no tab was found.
        /// </summary>
        /// <param name="searchBeforeCurrent">True if we want to seek the previous tab.</param>
        private int FindFirstVisibleTab(bool searchBeforeCurrent)
        {
            // Steps one tab at a time from the current one, never counting it, and stops at the
            // first visible tab or past either end. Example: selection 3 with [F,T,T,T,F,F] gives
            // 2 backward, while forward passes 4 and 5 and returns -1.
            int firstVisibleTab = SelectedIndex;
            do
            {
                firstVisibleTab += searchBeforeCurrent ? -1 : +1;
            }
            while ((firstVisibleTab >= 0) && (firstVisibleTab < TabsVisibilityVector.Count) && (!TabsVisibilityVector[firstVisibleTab]));

            if ((firstVisibleTab < 0) || (firstVisibleTab >= TabsVisibilityVector.Count))
            {
                firstVisibleTab = -1; // We didn't found any index
            }

            return firstVisibleTab;
        }


        /// <summary>
        /// Does anything that is necessary to maintain the state where the visible tab is selected (and not a hidden one).
        /// </summary>
        private void RefreshTabControl()
        {
            // SelectedIndex must lie within the six entries, since it is indexed directly; the
            // nearest visible tab before it is preferred, then one after, and if none is visible
            // the selection stays.
            if (!TabsVisibilityVector[SelectedIndex])
            {
                int newVisibleTab = FindFirstVisibleTab(true);
                if (newVisibleTab < 0)
                {
                    newVisibleTab = FindFirstVisibleTab(false);
                }
                if (newVisibleTab >= 0)
                {
                    SelectedIndex = newVisibleTab;
                }
            }
        }


        /// <summary>
        /// When view model is reloaded with a saved configuration, and everything is valid but the path to the installation root doesn't exist, it is still a valid configuration.  
        /// </summary>
        private void SetTargetFolderWithoutValidation()
        {
            if (Profile == null)
            {
                return;
            }

            // The previous setting is restored afterwards so later edits are still checked as
            // configured.
            var oldCheckExistance = TargetFolderSelector.CheckExistence;
            TargetFolderSelector.CheckExistence = false;
            TargetFolderSelector.Value = Profile.IISInfo.TargetInstallationDirectory;
            TargetFolderSelector.CheckExistence = oldCheckExistance;
        }


        /// <summary>
        /// Initializes the installation web content (both for ASP.NET MVC and Core) that we deploy to customers.
        /// </summary>
        public void InitializeInstallationContent(DevelopmentModelEnum developmentModel)
        {
            // The list is cleared first so each call leaves one site; only the template name
            // depends on the model.
            Profile.WebSitesInfo.RemoveAllWebSites();

            Profile.WebSitesInfo.AddWebSite(new WebSiteSetupItem
            {
                DisplayName = "NewSite",
                WebTemplateName = developmentModel == DevelopmentModelEnum.AspNetCore ? "BlankSiteCore" : "BlankSiteMvc",
                ProjectDirectoryName = "NewSite",
                Domain = "localhost",
                RunSite = true
            });
        }




        /// <summary>
        /// The dialog and view model are kept in fields during Execute so the FileOk handler, which
        /// runs while ShowDialog blocks, can reach them.
        /// </summary>
        private class LoadXMLConfigurationCommand : BaseCommand<CustomInstallationViewModel>
        {
            private Microsoft.Win32.OpenFileDialog openDialog;

            private CustomInstallationViewModel viewModel;


            /// <summary>
            /// Executes the command.
            /// </summary>
            /// <param name="parameter">Command parameter (Parent view model).</param>
            public override void Execute(object parameter)
            {
                viewModel = parameter as CustomInstallationViewModel;
                if (viewModel != null)
                {
                    // Set up dialog
                    openDialog = new Microsoft.Win32.OpenFileDialog
                    {
                        CheckPathExists = true,
                        DefaultExt = "*.xml",
                        Filter = AbstractWPFResHelper.GetString("wizard.filesfilter"),
                        Multiselect = false
                    };

                    openDialog.FileOk += openDialog_FileOk;

                    openDialog.ShowDialog();
                    // Both fields are cleared once the dialog closes.
                    openDialog = null;

                    viewModel = null;
                }
            }

            private void openDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
            {
                // Validation runs in stages, deserialize, settings, lists, then dependencies, and
                // the first nonempty message stops the chain; on failure, answering Yes cancels
                // FileOk so the dialog stays open for another file.
                if (viewModel != null)
                {
                    // Deserialize model and get error message
                    string errorMessage = viewModel.Profile.Deserialize(openDialog.FileName);
                    if (String.IsNullOrEmpty(errorMessage))
                    {
                        errorMessage = viewModel.Profile.ValidateSettings();
                        if (String.IsNullOrEmpty(errorMessage))
                        {
                            errorMessage = viewModel.Profile.ValidateLists();
                            if (String.IsNullOrEmpty(errorMessage))
                            {
                                // The catalog is refreshed from the loaded installation before
                                // dependencies are checked against it.
                                viewModel.Profile.ComponentProvider.InstallationCatalog.UpdateCatalog(viewModel.Profile.GetInstallation());
                                errorMessage = viewModel.Profile.ComponentProvider.ValidateDependencies();
                                if (String.IsNullOrEmpty(errorMessage))
                                {
                                    // On success the view model reloads from the new profile and
                                    // moves off any tab it hid.
                                    viewModel.Reload();
                                    viewModel.RefreshTabControl();
                                    return;
                                }
                            }
                        }
                    }

                    // Deserialization failed.
                    if (MessageBox.Show(AbstractWPFResHelper.GetString("wizard.failedtoloadinstallationprofile", errorMessage), AbstractWPFResHelper.GetString("wizard.messagebox.error"), MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                    {
                        // Cancel "file ok" event
                        e.Cancel = true;
                    }
                }
            }
        }


        /// <summary>
        /// Writes the current Profile to a chosen XML file only when the dialog is confirmed; an
        /// existing file prompts before it is overwritten.
        /// </summary>
        private class SaveXMLConfigurationCommand : BaseCommand<CustomInstallationViewModel>
        {
            /// <summary>
            /// Executes the command.
            /// </summary>
            /// <param name="parameter">Command parameter (Parent view model).</param>
            public override void Execute(object parameter)
            {
                var viewModel = parameter as CustomInstallationViewModel;
                if (viewModel != null)
                {
                    // Set up dialog
                    var saveDialog = new Microsoft.Win32.SaveFileDialog
                    {
                        CheckPathExists = true,
                        OverwritePrompt = true,
                        DefaultExt = "*.xml",
                        Filter = AbstractWPFResHelper.GetString("wizard.filesfilter")
                    };

                    // ShowDialog returns a nullable bool, so cancel and null both skip saving.
                    if (saveDialog.ShowDialog() == true)
                    {
                        viewModel.Profile.Serialize(saveDialog.FileName);
                    }
                }
            }
        }


        private class SwitchPreviousCommand : BaseCommand<CustomInstallationViewModel>
        {
            /// <summary>
            /// Executes the command.
            /// </summary>
            /// <param name="parameter">Command parameter (Parent view model).</param>
            public override void Execute(object parameter)
            {
                var viewModel = parameter as CustomInstallationViewModel;
                // Nothing happens on the first tab; if no visible tab precedes,
                // FindFirstVisibleTab returns -1 and the selection stays.
                if ((viewModel != null) && (viewModel.SelectedIndex > 0))
                {
                    int newIndex = viewModel.FindFirstVisibleTab(true);
                    if (newIndex >= 0)
                    {
                        viewModel.SelectedIndex = newIndex;
                    }
                }
            }
        }


        private class SwitchNextCommand : BaseCommand<CustomInstallationViewModel>
        {
            /// <summary>
            /// Executes the command.
            /// </summary>
            /// <param name="parameter">Command parameter (Parent view model).</param>
            public override void Execute(object parameter)
            {
                var viewModel = parameter as CustomInstallationViewModel;
                // Guards the last index, Count - 1, which is 5 with six tabs.
                if ((viewModel != null) && (viewModel.SelectedIndex < (viewModel.TabsVisibilityVector.Count - 1)))
                {
                    int newIndex = viewModel.FindFirstVisibleTab(false);
                    if (newIndex >= 0)
                    {
                        viewModel.SelectedIndex = newIndex;
                    }
                }
            }
        }


        #endregion
    }
}
