/*
 * Removes projects for IIS 7 through a Microsoft.Web.Administration ServerManager. RunAsync
 * creates that ServerManager and then starts Run on a new thread. For each project, Run finds the
 * IIS application whose virtual directory points at the project folder and stops its pool. It then
 * drops the database, stops the services and processes and deletes the files. Finally it removes
 * the application and the pool, committing the IIS changes before moving to the next project. The
 * ServerManager is disposed when the loop ends, so each RunAsync needs a fresh one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Web.Administration;
using System.Threading;

using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Thread subclass, which handles project deletion on IIS 7.0.
    /// </summary>
    public class ThreadDeleteIIS7 : ThreadDelete
    {
        #region "Private variables"

        /// <summary>
        /// Created in RunAsync and disposed at the end of Run. The pool and application helpers all
        /// read and change IIS configuration through it.
        /// </summary>
        private ServerManager SerMan;

        #endregion


        #region "Public methods"

        /// <summary>
        /// Prepares thread instance for execution.
        /// </summary>
        public override void RunAsync(List<ProjectToRemoveItem> projsToRemove, bool removeAppPool, bool removeDB, bool removeFiles, bool removeItem)
        {
            base.RunAsync(projsToRemove, removeAppPool, removeDB, removeFiles, removeItem);
            if ((projsToRemove == null) || (projsToRemove.Count == 0))
            {
                return;
            }
            // Created before the thread starts, so Run always finds it set.
            this.SerMan = new ServerManager();

            // Spawn new thread
            ThreadStart threadStart = new ThreadStart(Run);
            Thread thread = new Thread(threadStart);
            thread.Start();
        }

        #endregion


        #region "Private methods"

        /// <summary>
        /// Stop application pool
        /// </summary>
        private bool StopPool(string name)
        {
            // Application pool
            for (int iPool = SerMan.ApplicationPools.Count - 1; iPool >= 0; iPool--)
            {
                // The names are compared case-insensitively. The pool is stopped only when it is
                // Started or Starting. A pool that is already stopped still counts as found and
                // returns true.
                if (string.Compare(name, SerMan.ApplicationPools[iPool].Name, true) == 0)
                {
                    // Stop application pool
                    if ((SerMan.ApplicationPools[iPool].State == ObjectState.Started) || (SerMan.ApplicationPools[iPool].State == ObjectState.Starting))
                    {
                        SerMan.ApplicationPools[iPool].Stop();
                    }
                    return true;
                }
            }
            // No pool has this name; Run ignores this result.
            return false;
        }


        /// <summary>
        /// Delete application pool
        /// </summary>
        private bool DeletePool(string name)
        {
            // Application pool
            for (int iPool = SerMan.ApplicationPools.Count - 1; iPool >= 0; iPool--)
            {
                if (string.Compare(name, SerMan.ApplicationPools[iPool].Name, true) == 0)
                {

                    // Stop application pool
                    try
                    {
                        Log.LogInfo(String.Format("THREADDeleteIIS7.DeletePool:Trying to stop app pool '{0}'", name));
                        // Stop is tried whatever the pool's state. A failure is logged and the
                        // pool is still removed.
                        SerMan.ApplicationPools[iPool].Stop();
                        Log.LogError(String.Format("THREADDeleteIIS7.DeletePool:App pool '{0}' has been stopped.", name));
                    }
                    catch (Exception ex)
                    {
                        Log.LogSilentError(String.Format("THREADDeleteIIS7.DeletePool:Failed to stop app pool '{0}'", name), ex);
                    }

                    // Remove application pool
                    SerMan.ApplicationPools.RemoveAt(iPool);

                    // The removal changes only the in-memory configuration until Run calls
                    // CommitChanges.
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Search application 
        /// </summary>
        private bool SearchApplication(string physicalPath, out int siteIndex, out int appIndex)
        {
            Log.LogInfo(String.Format("THREADDeleteIIS7.SearchApplication:Locating application by its physical path '{0}'", physicalPath));
            try
            {
                // Sites and applications are scanned from the last to the first, and the first
                // match returns at once with the out indexes pointing at it.
                for (siteIndex = SerMan.Sites.Count - 1; siteIndex >= 0; siteIndex--)
                {
                    Site site = SerMan.Sites[siteIndex];
                    for (appIndex = site.Applications.Count - 1; appIndex >= 0; appIndex--)
                    {
                        Application app = site.Applications[appIndex];
                        foreach (VirtualDirectory vd in app.VirtualDirectories)
                        {
                            // Backslashes are trimmed from both ends and case is ignored, so
                            // "C:\web\" matches "c:\web".
                            string dir = vd.PhysicalPath.Trim('\\');
                            if (string.Compare(dir, physicalPath.Trim('\\'), true) == 0)
                            {
                                Log.LogInfo(String.Format("THREADDeleteIIS7.SearchApplication:Application found for '{0}'", physicalPath));
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the search and falls through to the not-found result.
                Log.LogError("THREADDeleteIIS7.SearchApplication:Failed. ", ex);
            }

            // Both indexes are -1 whenever no application was found.
            siteIndex = -1;
            appIndex = -1;
            Log.LogInfo(String.Format("THREADDeleteIIS7.SearchApplication:No application found for '{0}'", physicalPath));

            return false;
        }


        /// <summary>
        /// Runs thread instance - does main work.
        /// </summary>
        private void Run()
        {
            Log.LogInfo("THREADDeleteIIS7:Entering Run() method");
            if (RunningThreads > 0)
            {
                Log.LogInfo("THREADDeleteIIS7:Leaving Run() method - thread is already running");
                return;
            }

            RunningThreads += 1;
            // Empties RemovedProjects again only after the single-run guard has passed.
            ClearRemovedProjects();

            try
            {
                string physicalPath = null;
                string connString = null;

                // Indicates error
                bool errorOccured = false;

                foreach (ProjectToRemoveItem proj in ProjectsToRemove)
                {
                    errorOccured = false;
                    ProcessedItems++;
                    physicalPath = proj.PhysicalPath;
                    // The connection string is cleared for each project, so a project never uses a
                    // previous project's value when database removal is off.
                    connString = null;
                    if (RemoveDB)
                    {
                        connString = proj.ConnectionString;
                    }

                    // Search for the application
                    int siteIndex;
                    int appIndex;
                    // The search runs for every project before the stop check, so a stop that
                    // arrived during the previous project ends the loop here.
                    bool appFound = SearchApplication(physicalPath, out siteIndex, out appIndex);

                    if (StopFlag)
                    {
                        return;
                    }

                    // Application exists
                    Site site = null;
                    string appPoolName = null;
                    if (appFound)
                    {
                        // The indexes stay valid because nothing is removed from Sites or this
                        // site's Applications between the search and the RemoveAt below.
                        site = SerMan.Sites[siteIndex];
                        Application app = site.Applications[appIndex];
                        appPoolName = app.ApplicationPoolName;
                    }

                    // Pool removal was requested but no application matches the folder. The
                    // project is marked failed, but the database and file steps still run.
                    if (!appFound && RemoveAppPool)
                    {
                        // Can't find application for the path although it should exists
                        LogErrorMsg(String.Format(GetString("unabletofindapp"), physicalPath));
                        errorOccured = true;
                    }

                    // First application pool
                    if (appFound && RemoveAppPool)
                    {
                        // Stop application pool
                        try
                        {
                            LogMsg(String.Format(GetString("stoppingapppool"), appPoolName));

                            Log.LogInfo(String.Format("THREADDeleteIIS7:Trying to stop app pool '{0}'.", appPoolName));
                            // The return value is ignored; only an exception marks the step as
                            // failed.
                            StopPool(appPoolName);
                            LogMsg(String.Format(GetString("apppoolstopped"), appPoolName));
                            Log.LogInfo(String.Format("THREADDeleteIIS7:App pool '{0}' has been stopped.", appPoolName));
                        }
                        catch (Exception ex)
                        {
                            Log.LogError(String.Format("THREADDeleteIIS7:Failed to stopp app pool '{0}'.", appPoolName), ex);

                            // Handle exception
                            LogErrorMsg(GetString("failedtostopapppool"), ex);
                            errorOccured = true;
                        }

                    }

                    // Delete DB
                    if (RemoveDB)
                    {
                        // DeleteDB is placed before the || so it always runs.
                        errorOccured = (!DeleteDB(connString, proj.DBName)) || (errorOccured);
                    }

                    if (StopFlag)
                    {
                        return;
                    }

                    // Uninstall Services
                    if (RemoveFiles)
                    {
                        // Services and processes are stopped before the folder is deleted.
                        errorOccured = !UninstallAndKillServices(physicalPath) || (errorOccured);
                    }

                    // Remove project files
                    if (RemoveFiles)
                    {
                        errorOccured = !DeletePhysicalPath(physicalPath) || errorOccured;
                    }

                    if (StopFlag)
                    {
                        return;
                    }

                    // Delete application
                    if (appFound)
                    {
                        try
                        {
                            // Uses the application index found by SearchApplication earlier in
                            // this iteration.
                            site.Applications.RemoveAt(appIndex);
                        }
                        catch (Exception ex)
                        {
                            Log.LogError("THREADDeleteIIS7:Failed to remove app from IIS'.", ex);

                            // Handle exception
                            LogErrorMsg(GetString("failedtoremoveapp"), ex);
                            errorOccured = true;
                        }
                    }

                    // A stop is honoured here only when no application was found. When one was
                    // found, the loop goes on to pool removal and commit so this project's IIS
                    // changes are saved; the next iteration then stops at the first check.
                    if (StopFlag && !appFound)
                    {
                        return;
                    }

                    if (appFound && RemoveAppPool)
                    {
                        // Remove application pool
                        try
                        {
                            // DeletePool stops the pool again before removing it; its return value
                            // is ignored.
                            DeletePool(appPoolName);
                        }
                        catch (Exception ex)
                        {
                            Log.LogError(String.Format("THREADDeleteIIS7:Failed to remove app pool '{0}'.", appPoolName), ex);

                            // Handle exception
                            LogErrorMsg(GetString("failedtoremoveapppool"), ex);
                            errorOccured = true;
                        }
                    }

                    if (StopFlag && !appFound)
                    {
                        return;
                    }

                    // Commit changes after each item
                    if (appFound)
                    {
                        // Committed once per project and only when IIS configuration was changed,
                        // so earlier projects stay committed if a later one throws.
                        SerMan.CommitChanges();
                    }

                    if (RemoveItem && !errorOccured)
                    {
                        RemovedProjects.Add(proj.GUID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Handle 'global' exceptions
                LogErrorMsg(GetString("unabletocommitchanges"), ex);
                // Exceptions here, including those from CommitChanges, end the whole loop and skip
                // the remaining projects.
                Log.LogError("THREADDeleteIIS7:Unhandled exception occurred.", ex);
            }
            finally
            {
                RunningThreads -= 1;
                // Disposed in finally, so it is released after a normal end, a stop or an
                // exception.
                SerMan.Dispose();
                Log.LogInfo("THREADDeleteIIS7:Leaving Run() method (StopFlag=" + StopFlag + ")");
            }
        }

        #endregion
    }
}
