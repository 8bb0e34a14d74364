using System;
using System.Threading;

namespace CMS.InvocationStrategies
{
    /// <summary>
    /// Abstract class to be used as a base for a retry caller.
    /// </summary>
    public abstract class AbstractRetryCallStrategy
    {
        /// <summary>
        /// Default interval of time in milliseconds between each retry attempt.
        /// </summary>
        internal const int DEFAULT_INTERVAL_MS = 1000;

        /// <summary>Default retry count</summary>
        internal const int DEFAULT_RETRY_COUNT = 30;

        /// <summary>
        /// Gets or sets the action that occurs before each retry.
        /// </summary>
        /// <value>The on before retry.</value>
        public Action OnBeforeRetry { get; set; }

        /// <summary>
        /// Gets or sets the action that occurs after each retry to check its result.
        /// </summary>
        /// <value>The on check result.</value>
        public Action OnCheckResult { get; set; }

        /// <summary>
        /// Gets the amount of time that the retry strategy will wait before each retry.
        /// </summary>
        public TimeSpan Interval { get; private set; }

        /// <summary>
        /// Gets the retry count - the amount of tries that will be made when the action fails - throws all declared exceptions.
        /// </summary>
        public int RetryCount { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether the exception was caught and handled in <see cref="HandleFinalError(Exception)"/>.
        /// </summary>
        /// <value><c>true</c> if exception was handled - to be thrown only if not properly handled (could be
        /// too costly to through the exception). <c>false</c> otherwise</value>
        protected bool ErrorHandled { get; set; }

        /// <summary>
        /// Initializes a new instance of the AbstractRetryCallStrategy
        /// </summary>
        /// <param name="intervalMilliseconds">Interval in milliseconds between each call try.</param>
        /// <param name="retryCount">Retry count - how many attempts will be made throwing declared exceptions before rethrowing the exception.</param>
        protected AbstractRetryCallStrategy(int intervalMilliseconds = DEFAULT_INTERVAL_MS, int retryCount = DEFAULT_RETRY_COUNT)
        {
            Interval = TimeSpan.FromMilliseconds(intervalMilliseconds);
            RetryCount = retryCount;
        }

        /// <summary>
        /// Calls the retrying strategy.
        /// </summary>
        protected void Run()
        {
            while (!TryAction())
            {
                Thread.Sleep(Interval);
            }
        }

        /// <summary>
        /// Executes an internal action and handles any exceptions if occur.
        /// </summary>
        /// <returns>True if the action finished without error, otherwise false.</returns>
        private bool TryAction()
        {
            try
            {
                OnBeforeRetry?.Invoke();

                RunAction();

                OnCheckResult?.Invoke();

                return true;
            }
            catch (Exception e)
            {
                HandleGeneralException(e);
            }

            return ErrorHandled;
        }

        /// <summary>
        /// Handles exceptions when occurred
        /// </summary>
        /// <param name="exception">Occurred exception.</param>
        private void HandleGeneralException(Exception exception)
        {
            if (--RetryCount <= 0)
            {
                HandleFinalError(exception);
            }
        }

        /// <summary>
        /// Handles the final error.
        /// </summary>
        /// <param name="e">Occurred exception.</param>
        protected virtual void HandleFinalError(Exception e)
        {
            throw e;
        }

        /// <summary>
        /// Runs the action protected by try-catch block.
        /// </summary>
        protected abstract void RunAction();
    }
}
