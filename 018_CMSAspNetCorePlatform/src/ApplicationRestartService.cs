/*
 * Triggers a restart by asking the ASP.NET Core host to stop the application, then reports whether
 * the stopping signal was raised. Any exception from the host is swallowed and reported as false.
 */
using CMS.Core;
using CMS.Core.Internal;

using Microsoft.Extensions.Hosting;

namespace CMS.AspNetCore.Platform
{
    internal class ApplicationRestartService : IApplicationRestartService
    {
        private readonly IHostApplicationLifetime mApplicationLifetime;


        public ApplicationRestartService(IHostApplicationLifetime applicationLifetime)
        {
            mApplicationLifetime = applicationLifetime;
        }


        public bool TriggerRestart()
        {
            try
            {
                mApplicationLifetime.StopApplication();
                // Reading the token right after StopApplication tells the caller whether the stop
                // request took effect.
                return mApplicationLifetime.ApplicationStopping.IsCancellationRequested;
            }
            catch
            {
                // no-op - Application is not publicly restartable otherwise
                return false;
            }
        }
    }
}
