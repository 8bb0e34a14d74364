/*
 * Removes projects for IIS 6. RunAsync resets the shared state through the base class and then
 * starts a background thread running Run. For each project, Run optionally drops the database and,
 * when file removal is on, stops the web folder's services and processes and deletes the folder.
 * It does not change any IIS configuration, and RemoveAppPool is not used. A project's GUID is
 * recorded only when RemoveItem is set and every step succeeded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using InstallationHelper;

namespace EVVETIA
{
    /// <summary>
    /// Thread subclass, which handles project deletion on IIS 6.0
    /// </summary>
    public class ThreadDeleteIIS6 : ThreadDelete
    {
        /// <summary>
        /// Prepares thread instance for execution.
        /// </summary>
        public override void RunAsync(List<ProjectToRemoveItem> projsToRemove, bool removeAppPool, bool removeDB, bool removeFiles, bool removeItem)
        {
            // The base method returns silently on an empty list, so the check is repeated here to
            // avoid starting a thread with nothing to do.
            base.RunAsync(projsToRemove, removeAppPool, removeDB, removeFiles, removeItem);
            if ((projsToRemove == null) || (projsToRemove.Count == 0))
            {
                return;
            }

            // Spawn new thread
            ThreadStart threadStart = new ThreadStart(Run);
            Thread thread = new Thread(threadStart);
            // The thread is neither kept nor joined; callers follow progress through the static
            // fields.
            thread.Start();
        }

        /// <summary>
        /// Runs thread instance - does main work.
        /// </summary>
        private void Run()
        {
            Log.LogInfo("THREADDeleteIIS6:Entering Run() method");
            // Another Run is still active, so this one exits without decrementing the counter,
            // since it never incremented it.
            if (RunningThreads > 0)
            {
                Log.LogInfo("THREADDeleteIIS6:Leaving Run() method - thread is already running");
                return;
            }
            RunningThreads += 1;

            try
            {
                string physicalPath = null;
                string connString = null;

                // Indicates error
                bool errorOccured = false;

                foreach (ProjectToRemoveItem proj in ProjectsToRemove)
                {
                    // The error flag is reset for each project, so one failure affects only that
                    // project's RemovedProjects entry.
                    errorOccured = false;
                    ProcessedItems++;

                    physicalPath = proj.PhysicalPath;
                    if (RemoveDB)
                    {
                        connString = proj.ConnectionString;
                    }
                    else
                    {
                        connString = null;
                    }

                    // The stop flag is checked before the database step and again before the file
                    // step; return still runs the finally block.
                    if (StopFlag)
                    {
                        return;
                    }

                    // Delete DB
                    if (RemoveDB)
                    {
                        // DeleteDB is placed before the || so it always runs; the previous flag
                        // only keeps an earlier failure.
                        errorOccured = !DeleteDB(connString, proj.DBName) || (errorOccured);
                    }
                    
                    if (StopFlag)
                    {
                        return;
                    }

                    // Remove files
                    if (RemoveFiles)
                    {
                        // Services and processes are stopped first, so the files they run from are
                        // no longer in use when deletion starts.
                        errorOccured = !UninstallAndKillServices(physicalPath) || (errorOccured);

                        errorOccured = !DeletePhysicalPath(physicalPath) || (errorOccured);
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
                LogErrorMsg("unabletocommitchanges", ex);
                // An exception here ends the whole loop, so the remaining projects are skipped.
                Log.LogError("THREADDeleteIIS6:Unhandled exception occurred.", ex);
            }
            finally
            {
                RunningThreads -= 1;
                Log.LogInfo("THREADDeleteIIS6:Leaving Run() method (StopFlag=" + StopFlag + ")");
            }
        }
    }
}
