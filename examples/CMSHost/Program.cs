using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using CMS.Base;
using CMS.Core;
using CMS.DataEngine;

namespace CMSHost
{
    /// <summary>
    /// Example host: starts the CMS application and serves one request whose queued workers run when the request ends.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // The host's part: load the application's assemblies, so that the modules they register are found.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll"))
            {
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            }

            CMSApplication.PreInit();
            CMSApplication.Init();

            Console.WriteLine("Loaded modules: " + String.Join(", ", ModuleManager.Modules.Select(module => module.ModuleMetadata.Name)));

            // The request: queue two workers, the second twice under one key, so its first copy is cancelled.
            var finished = new ManualResetEvent(false);
            ThreadEvents.WorkerQueueFinished.Execute += (sender, e) => finished.Set();

            CMSWorkerQueue.QueueWorker(() => Console.WriteLine("Worker 'log visit' ran on thread " + Thread.CurrentThread.ManagedThreadId), "visit");
            CMSWorkerQueue.QueueWorker(() => Console.WriteLine("Worker 'update stats' (first) ran"), "stats");
            CMSWorkerQueue.QueueWorker(() => Console.WriteLine("Worker 'update stats' ran on thread " + Thread.CurrentThread.ManagedThreadId), "stats");
            Console.WriteLine("Request on thread " + Thread.CurrentThread.ManagedThreadId + " queued " + CMSWorkerQueue.Instance.Count + " workers");

            // The end of the request: the handlers hooked by the base module run the queued workers.
            RequestEvents.Finalize.StartEvent(new CMSEventArgs());

            finished.WaitOne();
            Console.WriteLine("Request workers finished");
        }
    }
}
