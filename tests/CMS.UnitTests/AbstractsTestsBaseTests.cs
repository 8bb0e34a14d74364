using CMS.Base;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// The test base: each test of a fixture runs under the lock, in its own static context, with the handlers cleared.
    /// </summary>
    [TestFixture]
    public class AbstractsTestsBaseTests : Tests.UnitTests
    {
        private string originalContext;


        [OneTimeSetUp]
        public void RememberContext()
        {
            originalContext = CMSStatic.CurrentContext;
        }


        [Test]
        public void Test_RunsIsolated()
        {
            Assert.IsTrue(LockContext);
            Assert.AreNotEqual(originalContext, CMSStatic.CurrentContext);
        }


        [Test]
        public void Handlers_AreClearedBeforeEachTest()
        {
            int runs = 0;
            RequestEvents.Finalize.Execute += (sender, e) => runs++;
            CleanUpBase();
            InitBase();

            RequestEvents.Finalize.StartEvent(new CMSEventArgs());

            Assert.AreEqual(0, runs);
        }
    }


    /// <summary>
    /// A test base without isolation keeps the handlers of its fixture.
    /// </summary>
    [TestFixture]
    public class SharedAbstractsTestsBaseTests : Tests.AbstractsTestsBase
    {
        private int runs;


        public SharedAbstractsTestsBaseTests()
            : base(false)
        {
        }


        protected override void InitDatabase()
        {
        }


        protected override void CleanUpDatabase()
        {
        }


        private void CountRun(object sender, CMSEventArgs e)
        {
            runs++;
        }


        [OneTimeSetUp]
        public void HookFinalize()
        {
            RequestEvents.Finalize.Execute += CountRun;
        }


        [OneTimeTearDown]
        public void UnhookFinalize()
        {
            RequestEvents.Finalize.Execute -= CountRun;
        }


        [Test]
        public void Handlers_AreKept()
        {
            RequestEvents.Finalize.StartEvent(new CMSEventArgs());

            Assert.AreEqual(1, runs);
        }
    }
}
