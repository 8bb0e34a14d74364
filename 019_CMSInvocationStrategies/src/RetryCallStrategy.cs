using System;
using System.Collections.Generic;

namespace CMS.InvocationStrategies
{
    /// <summary>
    /// Provides chained call functionality for actions.
    /// </summary>
    public sealed class RetryCallStrategy : AbstractRetryCallStrategy
    {
        /// <summary>
        /// Gets the <see cref="System.Action" /> to be invoked.
        /// </summary>
        public Action Action { get; }

        /// <summary>
        /// Gets or sets the successor action to be called after <see cref="Action"/> fails.
        /// </summary>
        /// <value>The successor.</value>
        private RetryCallStrategy Successor { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RetryCallStrategy"/> class.
        /// </summary>
        /// <param name="action">Main action delegate.</param>
        /// <param name="intervalMilliseconds">Interval in milliseconds between each try.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        /// <exception cref="ArgumentNullException">Thrown if action argument is null.</exception>
        public RetryCallStrategy(Action action, int intervalMilliseconds = DEFAULT_INTERVAL_MS, int retryCount = DEFAULT_RETRY_COUNT)
            : base(intervalMilliseconds, retryCount)
        {
            Action = action ?? throw new ArgumentNullException(nameof(action));
        }

        /// <summary>
        /// Sets new successor to the retry strategy.
        /// </summary>
        /// <param name="retryStrategy">Retry strategy.</param>
        /// <returns>Reference to new added strategy</returns>
        public RetryCallStrategy Chain(RetryCallStrategy retryStrategy)
        {
            if (Successor == null)
            {
                Successor = retryStrategy;
            }
            else
            {
                Successor.Chain(retryStrategy);
            }

            return this;
        }

        /// <summary>
        /// Calls the retrying strategy.
        /// </summary>
        public void Call()
        {
            Run();
        }

        /// <summary>
        /// Calls the retrying strategy and catches all internal exceptions.
        /// </summary>
        /// <returns>List of exceptions the occurred during the execution.</returns>
        public List<Exception> SilentCall()
        {
            var exceptions = new List<Exception>();

            try
            {
                Run();
            }
            catch (Exception ex)
            {
                exceptions.Add(ex);
            }

            return exceptions;
        }

        /// <summary>
        /// Runs the action protected by try-catch block.
        /// </summary>
        protected override void RunAction()
        {
            Action();
        }

        /// <summary>
        /// If an error persists and not handled, tries to call the successor strategy.
        /// </summary>
        /// <param name="e">Exception occurred while operating the action.</param>
        protected override void HandleFinalError(Exception e)
        {
            if (Successor != null)
            {
                Successor.Call();
                ErrorHandled = true;
            }
            else
            {
                base.HandleFinalError(e);
            }
        }
    }
}
