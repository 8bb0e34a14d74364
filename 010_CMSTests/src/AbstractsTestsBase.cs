/*
 * Base class for tests run under MSTest or NUnit that, when constructed as isolated, runs tests
 * one at a time on a shared static lock, swaps CMSStatic.CurrentContext for a per-instance GUID
 * string, and clears AbstractHandler handlers before each test. InitBase takes the lock, sets up
 * the context and handlers, then calls the subclass's InitDatabase. CleanUpBase undoes these steps
 * in reverse order. Dispose also releases the lock if it is still held.
 */
using CMS.Base;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using NUnit.Framework;

using System;
using System.Threading;

namespace CMS.Tests
{
    [TestClass]
    public abstract class AbstractsTestsBase : IDisposable
    {
        protected abstract void InitDatabase();

        protected abstract void CleanUpDatabase();

        /// <summary>
        /// Static, so one lock is shared by all instances and derived classes, and isolated tests
        /// wait for each other.
        /// </summary>
        private static readonly object mLock = new object();

        private readonly string mStaticContext = Guid.NewGuid().ToString();

        private string mOriginalStaticContext;

        public bool LockContext
        {
            get;
            private set;
        }


        public bool UniqueStaticContext
        {
            get;
            private set;
        }


        protected bool ResetEventHandlers
        {
            get;
            private set;
        }


        /// <summary>
        /// One flag sets all three options; false leaves the lock, static context and handlers
        /// untouched.
        /// </summary>
        protected AbstractsTestsBase(bool isolated)
        {
            LockContext = isolated;
            UniqueStaticContext = isolated;
            ResetEventHandlers = isolated;
        }


        [SetUp, TestInitialize]
        public void InitBase()
        {
            Lock();

            AbstractObjectGenerator.AllowChangeAfterUsed = true;

            EnsureStaticContext();

            ResetHandlers();

            InitDatabase();
        }


        /// <summary>
        /// Disposes test context.
        /// </summary>
        [TestCleanup, TearDown]
        public void CleanUpBase()
        {
            // Database cleanup runs first, while the test's context is still set and the lock is
            // still held.
            CleanUpDatabase();

            RestoreStaticContext();

            Unlock();
        }


        private void ResetHandlers()
        {
            if (ResetEventHandlers)
            {
                AbstractHandler.ClearAllHandlers();
            }
        }


        private void EnsureStaticContext()
        {
            if (UniqueStaticContext)
            {
                // Saved so that RestoreStaticContext can put back the context that was in place
                // before the test.
                mOriginalStaticContext = CMSStatic.CurrentContext;
                CMSStatic.CurrentContext = mStaticContext;
            }
        }


        private void RestoreStaticContext()
        {
            if (UniqueStaticContext)
            {
                CMSStatic.CurrentContext = mOriginalStaticContext;
            }
        }


        private void Lock()
        {
            if (LockContext)
            {
                // Blocks until any other isolated test releases the lock; it stays held from
                // InitBase until CleanUpBase or Dispose.
                Monitor.Enter(mLock);
            }
        }


        private void Unlock()
        {
            // A second Unlock, from Dispose after CleanUpBase, finds the lock released and skips
            // Monitor.Exit; exiting a monitor not held would throw.
            if (LockContext && Monitor.IsEntered(mLock))
            {
                Monitor.Exit(mLock);
            }
        }


        public void Dispose()
        {
            Unlock();
        }
    }
}
