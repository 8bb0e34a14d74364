using System;
using System.IO;

using CMS.InvocationStrategies;

using NUnit.Framework;

namespace CMS.UnitTests
{
    /// <summary>
    /// Retried calls: file operations, retry count, fallback chains.
    /// </summary>
    [TestFixture]
    public class RetryCallStrategyTests
    {
        [Test]
        public void IORetryCaller_CopiesFile()
        {
            string source = Path.GetTempFileName();
            string target = source + ".copy";
            File.WriteAllText(source, "data");

            IORetryCaller.TryCopyFile(source, target, 1, 3);

            Assert.AreEqual(new[] { "data" }, IORetryCaller.TryReadAllLines(target, 1, 3));
            File.Delete(source);
            File.Delete(target);
        }


        [Test]
        public void IORetryCaller_MissingFile_ThrowsIORetryExceptionAfterRetries()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "x.txt");

            var ex = Assert.Throws<IORetryException>(() => IORetryCaller.TryReadAllLines(path, 1, 3));

            Assert.IsInstanceOf<IOException>(ex.InnerException);
        }


        [Test]
        public void Call_FailsFewerTimesThanRetryCount_Succeeds()
        {
            int calls = 0;
            var strategy = new RetryCallStrategy(() => { if (++calls < 3) throw new IOException(); }, 1, 3);

            strategy.Call();

            Assert.AreEqual(3, calls);
        }


        [Test]
        public void Call_FailsAsOftenAsRetryCount_ThrowsLastError()
        {
            int calls = 0;
            var strategy = new RetryCallStrategy(() => { calls++; throw new IOException("failed"); }, 1, 3);

            Assert.Throws<IOException>(() => strategy.Call());
            Assert.AreEqual(3, calls);
        }


        [Test]
        public void Chain_RunsFallbackAfterRetriesFail()
        {
            bool fallbackRan = false;
            var strategy = new RetryCallStrategy(() => throw new IOException(), 1, 2)
                .Chain(new RetryCallStrategy(() => fallbackRan = true, 1, 2));

            CollectionAssert.IsEmpty(strategy.SilentCall());
            Assert.IsTrue(fallbackRan);
        }


        [Test]
        public void SilentCall_ReturnsFinalError()
        {
            var errors = new RetryCallStrategy(() => throw new IOException(), 1, 2).SilentCall();

            Assert.AreEqual(1, errors.Count);
            Assert.IsInstanceOf<IOException>(errors[0]);
        }


        [Test]
        public void GenericChain_ReturnsFallbackResult()
        {
            var strategy = new RetryCallStrategy<int>(() => throw new IOException(), 1, 2)
                .Chain(new RetryCallStrategy<int>(() => 42, 1, 2));

            Assert.AreEqual(42, strategy.Call());
        }
    }
}
