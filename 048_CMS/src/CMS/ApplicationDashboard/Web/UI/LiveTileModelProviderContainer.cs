using System;
using System.Collections.Concurrent;

namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Keeps the live tile model providers registered by <see cref="RegisterLiveTileModelProviderAttribute"/>, one for the application of a module.
    /// </summary>
    public static class LiveTileModelProviderContainer
    {
        private static readonly ConcurrentDictionary<string, ILiveTileModelProvider> mProviders = new ConcurrentDictionary<string, ILiveTileModelProvider>(StringComparer.InvariantCultureIgnoreCase);


        /// <summary>
        /// Registers the provider of the live tile of the application.
        /// </summary>
        /// <param name="moduleName">Name of the module of the application</param>
        /// <param name="applicationName">Name of the application</param>
        /// <param name="provider">Live tile model provider</param>
        public static void RegisterProvider(string moduleName, string applicationName, ILiveTileModelProvider provider)
        {
            mProviders[moduleName + "|" + applicationName] = provider;
        }


        /// <summary>
        /// Returns the provider of the live tile of the application, null if none is registered.
        /// </summary>
        /// <param name="moduleName">Name of the module of the application</param>
        /// <param name="applicationName">Name of the application</param>
        public static ILiveTileModelProvider GetProvider(string moduleName, string applicationName)
        {
            ILiveTileModelProvider provider;
            return mProviders.TryGetValue(moduleName + "|" + applicationName, out provider) ? provider : null;
        }
    }
}
