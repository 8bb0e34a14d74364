using System;

namespace CMS.InvocationStrategies
{
    /// <summary>
    /// Provides chained call functionality for callback methods.
    /// </summary>
    /// <typeparam name="ReturnType">The type of the eturn type.</typeparam>
    public sealed class RetryCallStrategy<ReturnType> : AbstractRetryCallStrategy
    {
        /// <summary>
        /// Delegate to call a target method.
        /// </summary>
        /// <returns>New specific value of type <typeparamref name="ReturnType"/>.</returns>
        public delegate ReturnType Delegate();

        /// <summary>
        /// Gets the action/function to be called.
        /// </summary>
        /// <value>The action.</value>
        private Delegate Action { get; }

        /// <summary>
        /// Gets or sets the next callback - used when the main function fails.
        /// </summary>
        /// <value>The next callback.</value>
        private RetryCallStrategy<ReturnType> NextRetryCallStrategy { get; set; }

        /// <summary>
        /// Result object to be safely populated.
        /// </summary>
        private ReturnType mResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="RetryCallStrategy{ReturnType}"/> class.
        /// </summary>
        /// <param name="action">The delegate action.</param>
        /// <param name="intervalMilliseconds">Interval in milliseconds between each try.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        /// <exception cref="ArgumentNullException">action</exception>
        public RetryCallStrategy(Delegate action, int intervalMilliseconds = DEFAULT_INTERVAL_MS, int retryCount = DEFAULT_RETRY_COUNT)
            : base(intervalMilliseconds, retryCount)
        {
            Action = action ?? throw new ArgumentNullException(nameof(action));

        }

        /// <summary>
        /// Adds the successor action and returns it's reference.
        /// </summary>
        /// <param name="retryStrategy">The retry strategy.</param>
        /// <returns><see cref="RetryCallStrategy{T}"/></returns>
        public RetryCallStrategy<ReturnType> Chain(RetryCallStrategy<ReturnType> retryStrategy)
        {
            if (NextRetryCallStrategy == null)
            {
                NextRetryCallStrategy = retryStrategy;
            }
            else
            {
                NextRetryCallStrategy.Chain(retryStrategy);
            }

            return this;
        }

        /// <summary>
        /// Calls the specified action ot function.
        /// </summary>
        /// <returns>New action result.</returns>
        public ReturnType Call()
        {
            Run();

            return mResult;
        }

        /// <summary>
        /// Runs the action protected by try-catch block.
        /// </summary>
        protected override void RunAction()
        {
            mResult = Action();
        }

        /// <summary>
        /// If an error persists and not handled, tries to call the successor strategy.
        /// </summary>
        /// <param name="e">Exception occurred while operating the action.</param>
        protected override void HandleFinalError(Exception e)
        {
            if (NextRetryCallStrategy != null)
            {
                mResult = NextRetryCallStrategy.Call();
                ErrorHandled = true;
            }
            else
            {
                base.HandleFinalError(e);
            }
        }
    }
}
