using Microsoft.Web.Administration;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

using InstallationHelper.Helpers;

using WinAppFoundation;

using WinInstallerHelper;

namespace InstallationHelper
{
    public static class SystemHelper
    {
        /// <summary>
        /// Returns the name of the running program for its window titles: the title followed by the program's main version.
        /// </summary>
        /// <param name="title">Title of the program</param>
        public static string GetWinAppName(string title)
        {
            return WinAppHelper.GetWinAppName(title, new DLLVersion(Assembly.GetEntryAssembly()?.Location));
        }

        /// <summary>
        /// Gets the program associated with the file extension on a Windows computer.
        /// </summary>
        /// <param name="fileExtension">Format: .***</param>
        /// <returns>Path the file</returns>
        public static string GetAssociatedProgram(string fileExtension)
        {
            Microsoft.Win32.RegistryKey fileExtensionKey = Microsoft.Win32.Registry.ClassesRoot;
            Microsoft.Win32.RegistryKey applicationKey = Microsoft.Win32.Registry.ClassesRoot;

            string applicationLocation = "";
            try
            {
                //first, open fileExtensionKey to find out what application key we need to look at in order to determine
                // the location of that application
                if (fileExtension.Substring(0, 1) != ".")
                {
                    fileExtension = "." + fileExtension;
                }

                // A missing extension key or missing default value leads to a null reference,
                // which is caught and returns null.
                fileExtensionKey = fileExtensionKey.OpenSubKey(fileExtension);

                //fileExtensionKey contains a default value, which is the
                //key we need to use when looking up the application key.
                //so, we need to open another registry key, whose name
                //is equal to the default value of fileExtensionKey
                //e.g. for Winword.exe, the fileExtensionKey.GetValue("")
                //returns "Word.Document.11", i.e., we
                //should look for the application in Word.Document.11

                applicationLocation = (string)fileExtensionKey.GetValue("");
                applicationKey = applicationKey.OpenSubKey(applicationLocation + "\\shell\\open\\command");


                //OK now that the applicationKey points to the correct key
                //We need to retrieve its value, which may look like: "C:\PROGRAM FILES\MICROSOFT OFFICE\OFFICE10\WINWORD.EXE" /n or whatever.
                string programLocation = System.Convert.ToString(applicationKey.GetValue(null));


                //so, split this value at the quotes in order to return the path needed
                string[] programLocationSplit = programLocation.Split('"');
                // A quoted command such as "C:\x.exe" /n splits into "", the path and the
                // arguments, so index 1 is the path. Unquoted commands keep everything, arguments
                // included, at index 0.
                if (programLocationSplit[0].Trim().Length > 0)
                {
                    return programLocationSplit[0].Replace("%1", "");
                }
                return programLocationSplit[1].Replace("%1", "");
            }
            catch
            {
            }
            finally
            {
                fileExtensionKey?.Close();
                applicationKey?.Close();
            }
            return null;
        }

        /// <summary>
        /// Checks if the Windows service that belongs to the web application exists.
        /// </summary>
        /// <param name="webAppPath">Path of the web application</param>
        /// <returns>Returns true if the service is existing.</returns>
        public static bool ServiceExists(string webAppPath)
        {
            try
            {
                // Only trailing backslashes are removed, so a UNC path keeps its "\\" prefix.
                string webConfigPath = webAppPath.TrimEnd('\\') + "\\web.config";
                if (System.IO.File.Exists(webConfigPath))
                {
                    WebConfigManager manager = new WebConfigManager();
                    manager.LoadConfig(webConfigPath);

                    string applicationGuid = (string)manager.GetSettingsElement("CMSApplicationGUID");

                    if (!string.IsNullOrEmpty(applicationGuid))
                    {
                        {
                            // Dashes are removed because services are matched by a name containing
                            // the bare 32-character hex GUID.
                            applicationGuid = applicationGuid.Replace("-", "");
                            ServiceController[] services = ServiceController.GetServices();

                            var serviceControllers = services.Where(sc => sc.ServiceName.Contains(applicationGuid)).ToArray();

                            if (serviceControllers != null && serviceControllers.Length > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure, including service enumeration being denied, reports false.
                return false;
            }

            return false;
        }
    }
}
