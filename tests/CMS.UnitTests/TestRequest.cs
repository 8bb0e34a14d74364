using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace CMS.UnitTests
{
    /// <summary>Runs the action as one request, on its own thread with its own request items.</summary>
    internal static class TestRequest
    {
        public static void Run(Action request)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    request();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.Start();
            thread.Join();

            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
