using System;

namespace CMS.ApplicationDashboard.Web.UI
{
    /// <summary>
    /// Registers the live tile model provider of an application when the CMS application pre-initializes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public class RegisterLiveTileModelProviderAttribute : AbstractTypeAttribute
    {
        private readonly string mModuleName;
        private readonly string mApplicationName;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="moduleName">Name of the module of the application</param>
        /// <param name="applicationName">Name of the application</param>
        /// <param name="providerType">Type of the live tile model provider (it may be internal)</param>
        public RegisterLiveTileModelProviderAttribute(string moduleName, string applicationName, Type providerType)
            : base(providerType)
        {
            mModuleName = moduleName;
            mApplicationName = applicationName;
        }


        /// <summary>
        /// Registers the provider.
        /// </summary>
        public override void PreInit()
        {
            LiveTileModelProviderContainer.RegisterProvider(mModuleName, mApplicationName, (ILiveTileModelProvider)Activator.CreateInstance(Type, true));
        }
    }
}
