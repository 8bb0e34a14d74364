using System;
using System.Collections.Generic;
using System.Threading;

namespace CMS.Base
{
    /// <summary>
    /// Queue of workers which are performed in parallel.
    /// </summary>
    public class CMSWorkerQueue : Queue<AbstractWorker>, INotCopyThreadItem
    {
        #region "Variables"

        /// <summary>
        /// Duplicity keys for waiting workers.
        /// </summary>
        protected SafeDictionary<string, AbstractWorker> mDuplicities;


        /// <summary>
        /// Running workers count.
        /// </summary>
        protected int mRunningCount;


        /// <summary>
        /// Total running workers count for all worker queues.
        /// </summary>
        protected int mTotalRunningCount;


        /// <summary>
        /// Queue parameters.
        /// </summary>
        private readonly LazyObject<StringSafeDictionary<object>> mParameters = new LazyObject<StringSafeDictionary<object>>();


        /// <summary>
        /// Current worker queue.
        /// </summary>
        private static readonly RequestStockValue<CMSWorkerQueue> mInstance = new RequestStockValue<CMSWorkerQueue>("CurrentQueuedWorkers", null);


        /// <summary>
        /// Maximum number of running workers per queue.
        /// </summary>
        private static readonly IntAppSetting MaxRunningWorkersPerQueue = new IntAppSetting("CMSMaxRunningWorkersPerRequest", 2);


        /// <summary>
        /// Maximum number of running workers for all queues.
        /// </summary>
        private static readonly IntAppSetting MaxRunningWorkers = new IntAppSetting("CMSMaxRunningWorkers", 10);


        /// <summary>
        /// Lock object for the current instance.
        /// </summary>
        private static readonly object lockObject = new object();

        #endregion


        #region "Properties"

        /// <summary>
        /// Duplicity keys for waiting workers. Dictionary keys are duplicity keys and for each key a last added worker is stored.
        /// </summary>
        protected SafeDictionary<string, AbstractWorker> Duplicities
        {
            // The duplicity map is created on first access.
            get
            {
                return mDuplicities ?? (mDuplicities = new SafeDictionary<string, AbstractWorker>());
            }
        }


        /// <summary>
        /// Current worker queue.
        /// </summary>
        public static CMSWorkerQueue Instance
        {
            get
            {
                // Double-checked lock, so only one queue is created per request scope even when
                // threads race.
                if (mInstance.Value == null)
                {
                    lock (lockObject)
                    {
                        if (mInstance.Value == null)
                        {
                            mInstance.Value = new CMSWorkerQueue();
                        }
                    }
                }

                // This returns the stock value object itself and relies on its conversion to
                // CMSWorkerQueue.
                return mInstance;
            }
            protected set
            {
                lock (lockObject)
                {
                    mInstance.Value = value;
                }
            }
        }


        /// <summary>
        /// If true, queue is already closed.
        /// </summary>
        protected bool Closed
        {
            get;
            set;
        }


        /// <summary>
        /// Running workers count.
        /// </summary>
        public int RunningCount
        {
            get
            {
                return mRunningCount;
            }
        }


        /// <summary>
        /// Total running workers count for all worker queues.
        /// </summary>
        public int TotalRunningCount
        {
            get
            {
                return mTotalRunningCount;
            }
        }


        /// <summary>
        /// Queue parameters.
        /// </summary>
        public StringSafeDictionary<object> Parameters
        {
            get
            {
                return mParameters.Value;
            }
        }


        /// <summary>
        /// If true, the workers are run synchronously.
        /// </summary>
        public bool RunWorkersSynchronously
        {
            get;
            set;
        }


        /// <summary>
        /// If true, the the worker queue is run in other thread.
        /// </summary>
        public bool RunInSeparateThread
        {
            get;
            set;
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Queues given worker to current worker queue.
        /// </summary>
        /// <param name="worker">Worker</param>
        public static void QueueWorker(AbstractWorker worker)
        {
            // The worker goes to the queue of the current request scope, which is created if
            // missing.
            Instance.AddWorker(worker);
        }
        

        /// <summary>
        /// Queues action to worker queue.
        /// </summary>
        /// <param name="action">Action to queue (Can't be an anonymous method due to ChangeObject method)</param>
        /// <param name="duplicityKey">Duplicity key. If worker with the same key is waiting in the queue, it is removed</param>
        /// <exception cref="System.ArgumentNullException">Raised when action is null.</exception>
        public static void QueueWorker(Action action, string duplicityKey = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // A duplicity key lets a later queued action cancel an earlier waiting one with the
            // same key.
            Instance.AddWorker(new ActionWorker(action, duplicityKey));
        }


        /// <summary>
        /// Queues a worker to worker stack.
        /// </summary>
        /// <param name="worker">Worker</param>
        protected void AddWorker(AbstractWorker worker)
        {
            if (worker == null)
            {
                return;
            }

            // Locks the queue itself, which is the same lock RunAll takes, so adding and starting
            // a run do not interleave.
            lock (this)
            {
                // If queue is already closed, run the worker
                if (Closed)
                {
                    // Once the queue is closed, the worker runs at once and is not enqueued.
                    RunWorker(worker);
                    return;
                }

                string duplicityKey = worker.GetDuplicityKey();
                if (!String.IsNullOrEmpty(duplicityKey))
                {
                    // Get last worker
                    AbstractWorker lastWorker = Duplicities[duplicityKey];
                    if (lastWorker != null)
                    {
                        lastWorker.Cancel = true;
                    }

                    Duplicities[duplicityKey] = worker;
                }

                // Workers are enqueued even when they carry a duplicity key; cancellation is
                // checked only when they are dequeued.
                Enqueue(worker);
            }
        }


        /// <summary>
        /// Runs waiting threads.
        /// </summary>
        protected void RunThreadsWaiting()
        {
            // Runs on the waiter thread and blocks until a slot frees up instead of handing off
            // again.
            RunWorkers(true);
        }


        /// <summary>
        /// Checks running threads waiting count.
        /// </summary>
        /// <returns>True, if wait is needed</returns>
        protected bool CheckWait()
        {
            // Both limits apply together. With the defaults of 2 per queue and 10 in total, a
            // third worker in one queue waits even if the total is only 5.
            return (mRunningCount >= MaxRunningWorkersPerQueue) || (mTotalRunningCount >= MaxRunningWorkers);
        }


        /// <summary>
        /// Runs all waiting workers and optionally waits for thread which should be runned.
        /// </summary>
        /// <param name="waitForNext">Wait for next thread</param>
        protected void RunWorkers(bool waitForNext)
        {
            // Workers added during the loop are picked up as well. Peek and Dequeue take the lock
            // that AddWorker takes, as the loop may run on its own thread.
            while (Count > 0)
            {
                AbstractWorker worker;
                lock (this)
                {
                    worker = Peek();
                }
                if (worker == null)
                {
                    // Ignore null values
                    lock (this)
                    {
                        Dequeue();
                    }
                    continue;
                }

                // If worker is canceled do not run and do not proceed with waiting
                if (worker.Cancel)
                {
                    lock (this)
                    {
                        Dequeue();
                    }
                    continue;
                }

                // Limits apply only to async runs; synchronous runs ignore both caps.
                if (!RunWorkersSynchronously)
                {
                    // Do not proceed with waiting if worker is synchronously run
                    bool wait = CheckWait();
                    if (wait)
                    {
                        // Wait for other worker
                        if (waitForNext)
                        {
                            // Polls every 20 ms. The counters only drop when async workers raise
                            // OnStop, so if they never stop, this loops forever.
                            while (CheckWait())
                            {
                                Thread.Sleep(20);
                            }
                        }
                        else
                        {
                            // Start background process
                            RunWaiterThread();
                            break;
                        }
                    }
                }

                // Run worker
                lock (this)
                {
                    Dequeue();
                }
                RunWorker(worker);
            }

            if (RunWorkersSynchronously)
            {
                // In synchronous mode the finished event fires once here, after the loop ends. In
                // async mode worker_OnStop raises it.
                ThreadEvents.WorkerQueueFinished.StartEvent(this);
            }
        }


        /// <summary>
        /// Runs given worker.
        /// </summary>
        /// <param name="worker">Worker to run</param>
        private void RunWorker(AbstractWorker worker)
        {
            // Counters go up before the worker starts so that CheckWait sees it at once.
            Interlocked.Increment(ref mRunningCount);
            Interlocked.Increment(ref mTotalRunningCount);

            if (RunWorkersSynchronously)
            {
                worker.Run();
                Interlocked.Decrement(ref mRunningCount);
                Interlocked.Decrement(ref mTotalRunningCount);
            }
            else
            {
                // In async mode the counters come down only through OnStop, so a worker that never
                // stops keeps its slot forever.
                worker.OnStop += worker_OnStop;
                worker.RunAsync();
            }
        }


        /// <summary>
        /// Runs waiter thread.
        /// </summary>
        private void RunWaiterThread()
        {
            var ct = new CMSThread(RunThreadsWaiting, false, ThreadModeEnum.Async)
            {
                AllowAsyncActions = true
            };

            // Call arguments are kept exactly as in RunAll's thread start.
            ct.Start(false);
        }


        /// <summary>
        /// Runs worker queue.
        /// </summary>
        public void RunAll()
        {
            // Early exit without the lock for the common empty case; the count is checked again
            // under the lock.
            if (Count <= 0)
            {
                return;
            }

            lock (this)
            {
                if (Count > 0)
                {
                    if (!RunInSeparateThread)
                    {
                        // The parameterless overload passes RunInSeparateThread as waitForNext, so
                        // this inline call never waits for slots and hands the rest off to a
                        // waiter thread instead.
                        RunWorkers();
                        return;
                    }

                    // Run in standalone thread
                    var ct = new CMSThread(RunWorkers, false, ThreadModeEnum.Async);
                    // The lock is released right after the thread starts, so the background run
                    // does not hold the queue lock.
                    ct.Start(false);
                }
            }
        }


        /// <summary>
        /// Runs workers.
        /// </summary>
        private void RunWorkers()
        {
            using (var h = ThreadEvents.RunWorkerQueue.StartEvent(this))
            {
                // A before-handler can veto the run, but FinishEvent is still called either way.
                if (h.CanContinue())
                {
                    // On a separate thread, blocking while waiting for slots is acceptable, so
                    // waitForNext is true.
                    RunWorkers(RunInSeparateThread);
                }

                h.FinishEvent();
            }
        }


        /// <summary>
        /// Worker invoked event handler.
        /// </summary>
        protected void worker_OnStop(object sender, EventArgs e)
        {
            Interlocked.Decrement(ref mRunningCount);
            Interlocked.Decrement(ref mTotalRunningCount);

            // Fires only when this queue has no running and no waiting workers. The counters are
            // read without a lock, so two workers stopping together may both fire it.
            if ((mRunningCount <= 0) && (Count == 0) && (!RunWorkersSynchronously))
            {
                ThreadEvents.WorkerQueueFinished.StartEvent(this);
            }
        }


        /// <summary>
        /// Runs queued workers in current request scope.
        /// </summary>
        public static void RunCurrentQueuedWorkers()
        {
            CMSWorkerQueue queue = Instance;

            if (queue != null)
            {
                queue.RunAll();
                // After the flush the queue is closed, so later AddWorker calls run their worker
                // immediately.
                queue.Closed = true;
            }
        }

        #endregion
    }
}
