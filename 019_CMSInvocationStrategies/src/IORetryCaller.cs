using System;
using System.IO;

namespace CMS.InvocationStrategies
{
    /// <summary>
    /// Retry call strategy for simple IO operations.
    /// </summary>
    public class IORetryCaller
    {
        /// <summary>
        /// Copies the file with the given <paramref name="source" /> path to the <paramref name="target" /> location.
        /// The file will be overwritten if exists.
        /// </summary>
        /// <param name="source">Source file path.</param>
        /// <param name="target">Target file path.</param>
        /// <param name="intervalMilliseconds">Interval of time between each call.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        public static void TryCopyFile(string source, string target, int intervalMilliseconds = AbstractRetryCallStrategy.DEFAULT_INTERVAL_MS,
            int retryCount = AbstractRetryCallStrategy.DEFAULT_RETRY_COUNT)
        {
            CallWithRetry(() => File.Copy(source, target, true), intervalMilliseconds, retryCount);
        }

        /// <summary>
        /// Opens the file at the given <paramref name="path"/> and returns file stream.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <param name="intervalMilliseconds">Interval of time between each call.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        public static FileStream TryOpenFileStream(string path, int intervalMilliseconds = AbstractRetryCallStrategy.DEFAULT_INTERVAL_MS,
            int retryCount = AbstractRetryCallStrategy.DEFAULT_RETRY_COUNT)
        {
            return
                CallWithRetry(() => new FileStream(path, FileMode.Open, FileAccess.Read), intervalMilliseconds, retryCount);
        }

        /// <summary>
        /// Opens the file at the given <paramref name="path"/> and reads all lines as string array.
        /// </summary>
        /// <param name="path">Path to the file.</param>
        /// <param name="intervalMilliseconds">Interval of time between each call.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        public static string[] TryReadAllLines(string path, int intervalMilliseconds = AbstractRetryCallStrategy.DEFAULT_INTERVAL_MS,
            int retryCount = AbstractRetryCallStrategy.DEFAULT_RETRY_COUNT)
        {
            return CallWithRetry(() => File.ReadAllLines(path), intervalMilliseconds, retryCount);
        }

        /// <summary>
        /// Calls the given <paramref name="action"/> with retry.
        /// </summary>
        /// <param name="action">Callback action</param>
        /// <param name="intervalMilliseconds">Interval of time between each call.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        private static void CallWithRetry(Action action, int intervalMilliseconds = AbstractRetryCallStrategy.DEFAULT_INTERVAL_MS,
            int retryCount = AbstractRetryCallStrategy.DEFAULT_RETRY_COUNT)
        {
            try
            {
                var retryStrategy = new RetryCallStrategy(action, intervalMilliseconds, retryCount);

                retryStrategy.Call();
            }
            catch (Exception ex)
            {
                throw new IORetryException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Calls the given <paramref name="action"/> with retry.
        /// </summary>
        /// <typeparam name="T">Action return type</typeparam>
        /// <param name="action">Callback action</param>
        /// <param name="intervalMilliseconds">Interval of time between each call.</param>
        /// <param name="retryCount">The retry count - how many attempts will be made throwing declared exceptions.</param>
        private static T CallWithRetry<T>(RetryCallStrategy<T>.Delegate action, int intervalMilliseconds = AbstractRetryCallStrategy.DEFAULT_INTERVAL_MS,
            int retryCount = AbstractRetryCallStrategy.DEFAULT_RETRY_COUNT)
        {
            try
            {
                return new RetryCallStrategy<T>(action, intervalMilliseconds, retryCount).Call();
            }
            catch (Exception ex)
            {
                throw new IORetryException(ex.Message, ex);
            }
        }
    }
}
