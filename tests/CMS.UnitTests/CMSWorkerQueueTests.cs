using System.Collections.Generic;
using System.Threading;

using CMS.Base;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// Background work queued for the current request.
    /// </summary>
    [TestFixture]
    public class CMSWorkerQueueTests : Tests.UnitTests
    {
        [Test]
        public void QueuedWorkers_RunOnOtherThreads_WhenQueueIsFlushed()
        {
            var finished = new ManualResetEventSlim();
            var threads = new List<int>();
            int requestThread = 0;

            TestRequest.Run(() =>
            {
                requestThread = Thread.CurrentThread.ManagedThreadId;
                CMSWorkerQueue.QueueWorker(() => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); });
                CMSWorkerQueue.QueueWorker(() => { lock (threads) threads.Add(Thread.CurrentThread.ManagedThreadId); });
                ThreadEvents.WorkerQueueFinished.Execute += (sender, e) => finished.Set();

                Assert.AreEqual(2, CMSWorkerQueue.Instance.Count);
                CMSWorkerQueue.RunCurrentQueuedWorkers();
            });

            Assert.IsTrue(finished.Wait(5000));
            SpinWait.SpinUntil(() => threads.Count == 2, 5000);
            Assert.AreEqual(2, threads.Count);
            CollectionAssert.DoesNotContain(threads, requestThread);
        }


        [Test]
        public void QueueWorker_SameDuplicityKey_OnlyLastWorkerRuns()
        {
            var runs = new List<string>();

            TestRequest.Run(() =>
            {
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.QueueWorker(() => runs.Add("first"), "key");
                CMSWorkerQueue.QueueWorker(() => runs.Add("other"), "other");
                CMSWorkerQueue.QueueWorker(() => runs.Add("second"), "key");

                CMSWorkerQueue.RunCurrentQueuedWorkers();
            });

            CollectionAssert.AreEqual(new[] { "other", "second" }, runs);
        }


        [Test]
        public void QueueWorker_AfterFlush_RunsAtOnceAndOnlyOnce()
        {
            int runs = 0;

            TestRequest.Run(() =>
            {
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.RunCurrentQueuedWorkers();

                CMSWorkerQueue.QueueWorker(() => runs++);
                Assert.AreEqual(1, runs);

                CMSWorkerQueue.Instance.RunAll();
            });

            Assert.AreEqual(1, runs);
        }


        [Test]
        public void RunWorkerQueue_CancelledBeforeHandler_SkipsWorkers()
        {
            int runs = 0;
            ThreadEvents.RunWorkerQueue.Before += (sender, e) => e.Cancel();

            TestRequest.Run(() =>
            {
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.QueueWorker(() => runs++);
                CMSWorkerQueue.RunCurrentQueuedWorkers();
            });

            Assert.AreEqual(0, runs);
        }


        [Test]
        public void Queue_IsPerRequest()
        {
            CMSWorkerQueue first = null;
            CMSWorkerQueue second = null;

            TestRequest.Run(() => first = CMSWorkerQueue.Instance);
            TestRequest.Run(() => second = CMSWorkerQueue.Instance);

            Assert.AreNotSame(first, second);
        }


        [Test]
        public void RunningWorkers_AreCappedPerQueue_RestWaitsForFreeSlot()
        {
            var gate = new ManualResetEventSlim();
            var finished = new ManualResetEventSlim();
            int runs = 0;
            CMSWorkerQueue queue = null;

            TestRequest.Run(() =>
            {
                queue = CMSWorkerQueue.Instance;
                for (int i = 0; i < 3; i++)
                {
                    CMSWorkerQueue.QueueWorker(() => { gate.Wait(); Interlocked.Increment(ref runs); });
                }
                ThreadEvents.WorkerQueueFinished.Execute += (sender, e) => finished.Set();

                CMSWorkerQueue.RunCurrentQueuedWorkers();
            });

            Assert.AreEqual(2, queue.RunningCount);
            Assert.AreEqual(1, queue.Count);

            gate.Set();
            Assert.IsTrue(finished.Wait(5000));
            SpinWait.SpinUntil(() => runs == 3, 5000);
            Assert.AreEqual(3, runs);
        }
    }
}
