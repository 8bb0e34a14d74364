/*
 * Removes projects in the background, in steps. RunAsync stores the item list and the four removal
 * switches and resets the shared progress state; subclasses then start their own thread. The
 * static helpers each do one step: drop a database, delete a folder tree, uninstall services, or
 * stop the services and processes that run from the web folder. Each step returns true on success
 * and writes localized messages to ThreadLog, and errors are also copied to ThreadLogError. The
 * progress fields are static, so every instance shares one set: callers poll ProcessedItems, the
 * logs and RemovedProjects, and Stop affects whichever run is active. ProjectToRemoveItem carries
 * one project's identity, folder and database details.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using System.Diagnostics;

using Microsoft.Web.Administration;

using InstallationHelper;

namespace EVVETIA
{    
    /// <summary>
    /// Parent thread which handles project deletion
    /// </summary>
    public class ThreadDelete
    {        
        /// <summary>
        /// Set by Stop and cleared by RunAsync. Subclasses check it between steps and return from
        /// their loop when it is set, so the step in progress finishes but the later steps and
        /// items are skipped.
        /// </summary>
        protected static bool StopFlag = false;

        /// <summary>
        /// Subclasses increment this when they enter Run and decrement it in a finally block. A Run
        /// that finds it above zero returns at once, so only one removal loop works at a time.
        /// </summary>
        public static int RunningThreads = 0;        

        /// <summary>
        /// Set from the list passed to RunAsync; the same list object is kept and iterated by the
        /// subclass thread.
        /// </summary>
        protected List<ProjectToRemoveItem> ProjectsToRemove;

        /// <summary>
        /// Step switches from RunAsync. When RemoveItem is true, the GUID of each project processed
        /// without error is added to RemovedProjects.
        /// </summary>
        protected bool RemoveAppPool;
        protected bool RemoveDB;
        protected bool RemoveFiles;
        protected bool RemoveItem;

        /// <summary>
        /// Incremented at the start of each item before any step runs, so it also counts items that
        /// fail or that a stop cuts short.
        /// </summary>
        public static int ProcessedItems = 0;
        /// <summary>
        /// Every message goes here; ThreadLogError gets only the messages passed through
        /// LogErrorMsg.
        /// </summary>
        public static StringBuilder ThreadLog = new StringBuilder();
        public static StringBuilder ThreadLogError = new StringBuilder();

        /// <summary>
        /// GUIDs of projects whose steps all succeeded while RemoveItem was set; it is cleared at
        /// the start of each run.
        /// </summary>
        public static List<Guid> RemovedProjects = new List<Guid>();

        /// <summary>
        /// Prepare thread info
        /// </summary>
        public virtual void RunAsync(List<ProjectToRemoveItem> projsToRemove, bool removeAppPool, bool removeDB, bool removeFiles, bool removeItem)
        {
            // With no items, it returns before any state is reset, so the previous run's logs,
            // counters and removed list stay readable.
            if (projsToRemove == null || projsToRemove.Count == 0)
            {
                return;
            }
            ProjectsToRemove = projsToRemove;
            // All shared progress state is reset before the switches are stored. The logs are
            // emptied by setting Length to 0, which keeps the same StringBuilder instances that
            // callers may hold.
            StopFlag = false;
            ThreadLog.Length = 0;
            ThreadLogError.Length = 0;
            ProcessedItems = 0;
            RemovedProjects.Clear();

            this.RemoveAppPool = removeAppPool;
            this.RemoveDB = removeDB;
            this.RemoveFiles = removeFiles;
            this.RemoveItem = removeItem;
        }        

        /// <summary>
        /// Stop removal
        /// </summary>
        public static void Stop()
        {
            // Only raises the flag and does not interrupt a step that is already running.
            StopFlag = true;
        }

        protected static void LogMsg(string message)
        {
            ThreadLog.AppendLine(message);
        }

        protected static void LogErrorMsg(string message, Exception ex)
        {
            // The message is a format string whose {0} receives the trimmed exception text; the
            // result goes to both logs.
            string logMsg = string.Format(message, ex.Message.Trim());
            LogMsg(logMsg);

            ThreadLogError.AppendLine(logMsg);
        }

        protected static void LogErrorMsg(string message)
        {
            LogMsg(message);
            
            ThreadLogError.AppendLine(message);
        }

        protected static string GetString(string resourceKey)
        {
            // Resource keys get the "uninstall." prefix, so "removingdb" is looked up as
            // "uninstall.removingdb".
            return ResHelper.GetString("uninstall." + resourceKey);
        }

        /// <summary>
        /// Deletes DB
        /// </summary>
        protected static bool DeleteDB(string connString, string dbBame)
        {
            // A missing connection string or database name counts as success, so an item with no
            // database is not marked as failed.
            if (string.IsNullOrEmpty(connString) || string.IsNullOrEmpty(dbBame))
            {
                return true;
            }
            try
            {
                // remove database
                LogMsg(string.Format(GetString("removingdb"), dbBame));
                // Database.DeleteDB takes the database name first and the connection string
                // second.
                Database.DeleteDB(dbBame, connString);
                LogMsg(string.Format(GetString("dbdeleted"), dbBame));
                return true;
            }
            catch (Exception ex)
            {
                // Handle exceptions
                LogErrorMsg(GetString("failedtoremovedb"), ex);
                // Failure is logged with the exception text and reported as false; the caller
                // combines it into the item's error flag.
                return false;
            }
        }

        /// <summary>
        /// Delete all files in a directory, recursive.
        /// </summary>
        /// <param name="path">Directory path.</param>
        /// <param name="ignoreExceptions">If false, exceptions will be raised.</param>
        /// <exception cref="T:IOException"/>
        /// <exception cref="T:UnauthorizedAccessException"/>
        private static void DeletePath(string path, bool ignoreExceptions)
        {
            // A missing directory means there is nothing to delete.
            if (!Directory.Exists(path))
            {
                return;
            }

            // prepare a list of subdirectories
            string[] subDirs = Directory.GetDirectories(path, "*", SearchOption.AllDirectories);
            // subDirs holds every descendant directory. The loop below deletes the files of the
            // root first and then those of each listed subdirectory, so with 3 subdirectories it
            // makes 4 passes.
            int totalSubDirs = (subDirs != null) ? (subDirs.Length) : 0;
            int actSubDir = 0;

            while (true)
            {
                // delete files
                string[] files = Directory.GetFiles(path, "*");
                foreach (string filename in files)
                {
                    try
                    {
                        File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        // When exceptions are not ignored, the first file that cannot be deleted
                        // ends the walk and the exception reaches the caller.
                        if (!ignoreExceptions)
                            throw ex;
                    }
                }

                // Stops once the root and every listed subdirectory have had their files handled.
                if (actSubDir >= totalSubDirs)
                {
                    break;
                }
                path = subDirs[actSubDir];
                actSubDir++;
            }

            // remove subdirectories
            for (int i = subDirs.Length - 1; i >= 0; i--)
            {
                // Directories are removed in the reverse of listing order, so one listed after its
                // parent is tried before that parent. Directory.Delete without recursion fails on
                // a non-empty directory, and such failures are ignored here.
                try
                {
                    Directory.Delete(subDirs[i]);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Deletes physical path
        /// </summary>
        /// <param name="physicalPath">Physical path</param>
        protected static bool DeletePhysicalPath(string physicalPath)
        {
            // Check if path exists
            if (!Directory.Exists(physicalPath))
            {
                // A missing folder is logged as an error but returns true, so it does not fail the
                // item.
                LogErrorMsg(string.Format(GetString("physicalpathdoesnotexist"), physicalPath));
                return true;
            }

            try
            {
                // There are two passes. The first deletes every file it can and ignores failures.
                // The second throws on the first file that still fails, which lands in the catch
                // and returns false. Whatever is left is then removed by a recursive
                // Directory.Delete.
                LogMsg(string.Format(GetString("deletingphysicalpath"), physicalPath));

                // First try to remove only accessible files
                DeletePath(physicalPath, true);
                // Now try to remove everything and generate exceptions                
                DeletePath(physicalPath, false);

                // Remove main directory
                if (Directory.Exists(physicalPath))
                {
                    // Include subdirectories
                    Directory.Delete(physicalPath, true);
                }

                // Reached only when both passes and the final delete completed without throwing.
                LogMsg(string.Format(GetString("deletingphysicalpathfinished"), physicalPath));
                return true;
            }
            catch (Exception ex)
            {
                // Handle exceptions
                LogErrorMsg(GetString("failedtoremovedir"), ex);
            }
            return false;
        }

        /// <summary>
        /// Clears projects removed by thread.
        /// </summary>
        protected static void ClearRemovedProjects()
        {
            // Recreates the list when it is null; otherwise it empties the existing list so
            // references held by callers stay valid.
            if (RemovedProjects == null)
            {
                RemovedProjects = new List<Guid>();
            }
            else
            {
                RemovedProjects.Clear();
            }
        }

        /// <summary>
        /// Uninstall services for a local web
        /// </summary>
        /// <param name="webAppPath">Application path</param>
        protected static bool UnistallServices(string webAppPath)
        {
            try
            {
                // The tool is found by a relative file name, so it must be in the process working
                // directory. When it is absent, or SystemHelper.ServiceExists reports false,
                // nothing runs and the method still returns true.
                string svcUtilPath = "torlevex.exe";

                if (SystemHelper.ServiceExists(webAppPath) && File.Exists(svcUtilPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = svcUtilPath;
                    // Trailing backslashes are trimmed, because under the usual Windows argument
                    // parsing a backslash directly before the closing quote would escape it.
                    startInfo.Arguments = "/webpath=\"" + (webAppPath ?? String.Empty).TrimEnd('\\') + "\" /uninstall";
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                    LogMsg(ResHelper.GetString("uninstall.removingservices"));
                    using (Process up = Process.Start(startInfo))
                    {
                        // Blocks until the tool exits; its exit code is not checked.
                        up.WaitForExit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogErrorMsg(GetString("failedtouninstallservices"), ex);
            }

            return false;
        }

        /// <summary>
        /// Uninstall services and kill processes
        /// </summary>
        /// <param name="webAppPath">Application path</param>
        protected static bool UninstallAndKillServices(string webAppPath)
        {
            // True means success here. Each logged failure below sets it to false.
            bool isLocalError = true;
            try
            {
                // Get dictionary of services
                Dictionary<string, string> servicesDic = null;
                try
                {
                    // Failures while reading web.config or services.xml are swallowed and leave
                    // servicesDic null. GetProcesses returns null for a null or empty dictionary,
                    // so processes are stopped only when services were loaded.
                    servicesDic = ServiceManagement.LoadServices(webAppPath);
                }
                catch
                {
                }

                // Uninstall services
                if (servicesDic != null)
                {
                    // Uninstall all services
                    LogMsg(string.Format(GetString("uninstallingservices")));
                    // Each value is a service name. UninstallService starts "sc delete" without
                    // waiting and swallows its own start errors, so this catch sees only other
                    // exceptions.
                    foreach (string service in servicesDic.Keys)
                    {
                        try
                        {
                            ServiceManagement.UninstallService(servicesDic[service]);
                        }
                        catch (Exception exSvc)
                        {
                            LogErrorMsg(string.Format(GetString("failedtouninstallservice"), servicesDic[service], exSvc.Message), exSvc);
                            isLocalError = false;
                        }
                    }
                }

                // Get process ID
                // If no services were found, try find any through Process list
                List<ServiceManagement.ProcessEntry> processList = null;
                try
                {
                    // Returns processes whose executable path contains webAppPath. Entries
                    // matching a service file are flagged so KillProcess stops them with "net
                    // stop"; others are killed directly.
                    processList = ServiceManagement.GetProcesses(webAppPath, servicesDic);
                }
                catch
                {
                }

                // Kill processes
                if (processList != null)
                {
                    foreach (ServiceManagement.ProcessEntry proc in processList)
                    {
                        try
                        {
                            ServiceManagement.KillProcess(proc);
                        }
                        catch (Exception exProc)
                        {
                            // ServiceName is null for entries that were not matched to a service,
                            // so the message then has an empty name.
                            LogErrorMsg(string.Format(GetString("failedtokillwindowsservice"), proc.ServiceName), exProc);
                            isLocalError = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogErrorMsg(GetString("failedtostopwindowsservices"), ex);
                isLocalError = false;
            }
            return isLocalError;
        }
    }

    /// <summary>
    /// One item being removed
    /// </summary>
    public struct ProjectToRemoveItem
    {
        /// <summary>
        /// Set through the constructor. As a struct it is copied into the list and into each
        /// foreach variable.
        /// </summary>
        public Guid GUID;
        public string Name;
        public string PhysicalPath;
        public string ConnectionString;
        public string DBName;

        /// <summary>
        /// The parameter order differs from the field order: the project name comes last.
        /// </summary>
        public ProjectToRemoveItem(Guid guid, string physicalPath, string connString, string dbName, string projName)
        {
            this.GUID = guid;
            this.PhysicalPath = physicalPath;
            this.ConnectionString = connString;
            this.DBName = dbName;
            this.Name = projName;
        }
    }
}
