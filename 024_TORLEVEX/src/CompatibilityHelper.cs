/*
 * Decides at startup whether the manager runs as a window, relaunches the build that matches the
 * web application's .NET version, or uninstalls services. CheckArguments reads the command line
 * and stores the web path in the static WebAppPath. That value must be set before
 * CheckCompatibility runs, because the relaunched process gets it as its /webpath argument. For an
 * uninstall run, UnistallServices first calls CheckCompatibility with the uninstall flag set. It
 * removes the services in this process only when this build matches the web application. A false
 * result from either path means this process should not open its form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using CMS.WinServiceEngine;
using CMS.SettingsProvider;
using InstallationHelper;

namespace TORLEVEX
{
    /// <summary>
    /// Handles command line arguments and runs the manager build matching the web application's .NET version.
    /// </summary>
    public static class CompatibilityHelper
    {

        #region "Constants"

        /// <summary>
        /// Application name, which is used as prefix while passing parameters to process.
        /// </summary>
        public const string UNINSTALL_PREFIX = "uninstall";

        #endregion


        #region "Variables"

        /// <summary>
        /// Relative to this executable's folder, not the working directory;
        /// GetExternalProcessFilePath resolves them.
        /// </summary>
        private const string TORLEVEX_FOR_NET35 = "..\\bin\\torlevex.exe";
        private const string TORLEVEX_FOR_NET40 = "..\\bin4\\torlevex.exe";        
        /// <summary>
        /// Written by CheckArguments and passed on to the relaunched build, so it must hold the
        /// path before CheckCompatibility needs to relaunch.
        /// </summary>
        public static string WebAppPath;
        /// <summary>
        /// Becomes true only after a lone webpath argument has passed the directory check in
        /// CheckArguments.
        /// </summary>
        public static bool PathProvided;

        #endregion


        #region "General methods"

        /// <summary>
        /// Check passing arguments
        /// </summary>
        /// <param name="args">Command line arguments</param>
        /// <returns>Return true if the windows form should be used.</returns>
        public static bool CheckArguments(string[] args)
        {
            if (args.Length > 0)
            {
                // Check arguments
                bool unistall = false;
                foreach (string arg in args)
                {
                    // For example, "/webpath=C:\Site\" becomes "webpath=C:\Site\"; double quotes
                    // are trimmed only at the two ends of the whole argument.
                    string par = arg.TrimStart('/');
                    string result = par.Trim('"');
                    if (result.StartsWith("webpath=", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Trailing backslashes are cut, so "C:\Site\" is stored as "C:\Site". If
                        // webpath appears twice, the last one wins.
                        WebAppPath = result.Remove(0, "webpath=".Length).TrimEnd('\\');
                    }

                    // This is a prefix match, so "/uninstall" and any longer word starting with it
                    // both set the flag.
                    if (result.StartsWith(UNINSTALL_PREFIX, StringComparison.InvariantCultureIgnoreCase))
                    {
                        unistall = true;
                    }
                } 

                // Without a webpath, every argument combination falls through to the
                // bad-parameters message and exits.
                if (!String.IsNullOrEmpty(WebAppPath))
                {
                    // Only two shapes are accepted: a single webpath argument, or exactly two
                    // arguments where one is an uninstall flag. A third argument or a second
                    // non-uninstall argument is rejected.
                    if ((args.Length == 1) || ((args.Length == 2) && (unistall != false)))
                    {                        
                        // UnInstall
                        if (args.Length == 2)
                        {                            
                            // Returns false whatever the uninstall outcome, so no form is shown
                            // after an uninstall run.
                            UnistallServices();
                            return false;
                        }
                        else
                        {
                            try
                            {
                                // Change web application path
                                ServiceHelper.CheckWebApplicationPath(WebAppPath, String.Format(ResHelper.GetString("Directory_Doesnt_Exist"), WebAppPath));
                                // Reached only if the path check returned without throwing.
                                PathProvided = true;
                                // Find web.config
                                string webConfig = FilesHelper.GetPathToWebConfig(WebAppPath);
                                // True means this build matches and the form should open. False
                                // means another build was started or an error was already shown.
                                return (CheckCompatibility(webConfig, false));
                            }
                            catch (Exception ex)
                            {                                
                                ControlsHelper.ShowMessage(ex.Message, ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                // Unlike bad parameters, a failed path check still opens the form
                                // after the message.
                                return true;
                            }
                        }

                        
                    }
                }

                // If bad parametes - Show error
                ControlsHelper.ShowMessage(ResHelper.GetString("Message_Bad_Input_Parameters"), ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Exit
                return false;
            }

            // No arguments use windows form
            return true;
        }

        
        /// <summary>
        /// Compares the .NET version declared in web.config with the version of the running
        /// runtime. On a mismatch it starts the other build with the same web path and returns
        /// false. It returns true when this process should carry on itself.
        /// </summary>
        public static bool CheckCompatibility(string webConfig, bool unistall)
        {
            // NET30 is folded into NET35 on both sides, so 3.0 and 3.5 count as the same build.
            NETVersionEnum webVersion = FilesHelper.GetNetVersion(webConfig);

            // Treat NET 3.0 as NET 3.5
            if (webVersion == NETVersionEnum.NET30)
            {
                webVersion = NETVersionEnum.NET35;
            }

            // Get TORLEVEX version
            NETVersionEnum torlevexVersion = FilesHelper.GetNetVersionEnum(Environment.Version.Major + "." + Environment.Version.Minor);
            // The runtime string is major.minor, e.g. Environment.Version 4.0.30319 gives "4.0".
            if (torlevexVersion == NETVersionEnum.NET30)
            {
                torlevexVersion = NETVersionEnum.NET35;
            }

            // If either side reports Any, no relaunch happens and true is returned.
            if ((webVersion != torlevexVersion) && (webVersion != NETVersionEnum.Any) && (torlevexVersion != NETVersionEnum.Any))
            {
                string pathTORLEVEX = null;
                // Every web version other than NET40 is sent to the 3.5 build.
                switch (webVersion)
                {
                    case NETVersionEnum.NET40:
                        pathTORLEVEX = GetExternalProcessFilePath(TORLEVEX_FOR_NET40);
                        break;
                    default:
                        pathTORLEVEX = GetExternalProcessFilePath(TORLEVEX_FOR_NET35);
                        break;
                }

                // Process to run
                if (File.Exists(pathTORLEVEX))
                {
                    // If starting the process throws, the exception is swallowed and the method
                    // falls through to return true, so this process continues.
                    try
                    {
                        // SET THE PARAMETERS FOR PROCESS
                        string args = "/webpath=\"" + WebAppPath + "\"";
                        if (unistall)
                        {
                            // The relaunched build then takes the two-argument uninstall path in
                            // its own CheckArguments.
                            args += " /uninstall";
                        }

                        // The third argument is assigned to CreateNoWindow: true for a normal
                        // relaunch, false for an uninstall relaunch.
                        RunProcess(pathTORLEVEX, args, !unistall);
                        return false;
                    }
                    catch
                    {
                    }
                }
                else
                {
                    // A missing build returns false, so the caller neither opens the form nor
                    // uninstalls here.
                    ControlsHelper.ShowMessage(String.Format(ResHelper.GetString("Message_TORLEVEXNotFound"), pathTORLEVEX), ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Reached when the versions match, either side is Any, or the relaunch failed.
            return true;
        }


        /// <summary>
        /// Gets the full path to executable file.
        /// </summary>
        /// <param name="exeFileName">File name</param>
        private static string GetExternalProcessFilePath(string exeFileName)
        {
            // The relative build paths are resolved against this executable's folder, not the
            // current working directory, so "..\\bin4\\torlevex.exe" lands in a sibling of the exe
            // folder.
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            // With the executable in C:\App\bin, "..\bin4\torlevex.exe" resolves to
            // C:\App\bin4\torlevex.exe.
            return Path.GetFullPath(Path.Combine(fi.DirectoryName, exeFileName));
        }


        /// <summary>
        /// Run given process
        /// </summary> 
        /// <param name="filePath">Full file path</param> 
        /// <param name="arguments">Arguments</param> 
        private static void RunProcess(string filePath, string arguments, bool newWindow)
        {
            // Initialize the process and its StartInfo properties.
            Process externalProcess = new Process();
            externalProcess.StartInfo.FileName = filePath;
            externalProcess.StartInfo.Arguments = arguments;
            // Shell execute stays off, because CreateNoWindow takes effect only without it.
            externalProcess.StartInfo.UseShellExecute = false;
            externalProcess.StartInfo.CreateNoWindow = newWindow;
            externalProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            externalProcess.StartInfo.RedirectStandardOutput = false;

            // Start the process.
            externalProcess.Start();
        }

        #endregion


        #region "Unistall service"

        /// <summary>
        /// Unistall services which are using given path
        /// </summary>
        private static void UnistallServices()
        {
            try
            {
                // Find web.config
                string webConfig = FilesHelper.GetPathToWebConfig(WebAppPath);
                // False means the matching build was started with /uninstall or an error was
                // shown, so nothing is removed in this process.
                if (CheckCompatibility(webConfig, true))
                {
                    // The settings provider is pointed at the web application and initialized
                    // before ServiceManager runs.
                    SettingsKeyProvider.WebApplicationPhysicalPath = WebAppPath;
                    SettingsKeyProvider.UseWebApplicationConfiguration = true;
                    SettingsKeyProvider.Init();

                    ServiceManager.UnistallServices();
                    ControlsHelper.ShowMessage(ResHelper.GetString("Message_Unistalled"), ResHelper.GetString("Message_Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Console.WriteLine();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from the version check or the service removal, ends
                // here as a message box.
                ControlsHelper.ShowMessage(ex.Message, ResHelper.GetString("Message_Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
