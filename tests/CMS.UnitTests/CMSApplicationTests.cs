using System.Linq;

using CMS.Base;
using CMS.Core;
using CMS.DataEngine;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// The start of the application: the registered modules, decorators and implementations, and the handlers the modules hook.
    /// </summary>
    [TestFixture]
    public class CMSApplicationTests
    {
        [OneTimeSetUp]
        public void StartApplication()
        {
            CMSApplication.PreInit();
            CMSApplication.Init();
        }


        [Test]
        public void Init_LoadsRegisteredModulesInOrder_PreInitBeforeInit()
        {
            var names = ModuleManager.Modules.Select(m => m.ModuleMetadata.Name).ToList();

            Assert.Less(names.IndexOf("CMS.Base"), names.IndexOf("Tests.Zulu"));
            CollectionAssert.AreEqual(new[] { "Tests.Zulu", "Tests.Alpha" }, names.Where(name => name.StartsWith("Tests.")));
            CollectionAssert.AreEqual(new[] { "PreInit Tests.Zulu", "PreInit Tests.Alpha", "Init Tests.Zulu", "Init Tests.Alpha" }, ModuleCalls.Log);
        }


        [Test]
        public void Init_Twice_InitializesModulesOnce()
        {
            int modules = ModuleManager.Modules.Count();

            CMSApplication.PreInit();
            CMSApplication.Init();

            Assert.AreEqual(4, ModuleCalls.Log.Count);
            Assert.AreEqual(modules, ModuleManager.Modules.Count());
        }


        [Test]
        public void RegisteredDecorators_WrapRegisteredImplementation_InApplyAfterOrder()
        {
            var greeter = ObjectFactory<IGreeter>.New();

            Assert.IsInstanceOf<LoudGreeter>(greeter);
            Assert.AreEqual("HELLO ANN, PLEASE", greeter.Greet("Ann"));
            Assert.IsNotNull(((LoudGreeter)greeter).As<Greeter>());
            Assert.IsTrue(((LoudGreeter)greeter).Outermost);
        }


        [Test]
        public void Init_RunsLoaderAttributes()
        {
            Assert.AreEqual("custom hello", GreetingHelper.Greet());
        }


        [Test]
        public void BaseModule_HooksRequestEnd_QueuedWorkersRunAtEndOfRequest()
        {
            int runs = 0;
            TestRequest.Run(() =>
            {
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.QueueWorker(() => runs++);

                Assert.AreEqual(0, runs);
                RequestEvents.Finalize.StartEvent(new CMSEventArgs());
            });

            Assert.AreEqual(1, runs);
        }


        [Test]
        public void BaseModule_HooksThreadEnd_AsyncThreadRunsItsQueuedWorkers()
        {
            int runs = 0;
            var thread = new CMSThread(() =>
            {
                CMSWorkerQueue.Instance.RunWorkersSynchronously = true;
                CMSWorkerQueue.QueueWorker(() => runs++);
            }, false, ThreadModeEnum.Async);

            thread.Start(true);

            Assert.AreEqual(1, runs);
        }
    }
}
