using CMS;
using CMS.ContactManagement;
using CMS.DataEngine;

[assembly: RegisterWrapper(typeof(IContactProcessingChecker), typeof(ContactProcessingChecker))]

namespace CMS.ContactManagement
{
    /// <summary>
    /// Contacts are processed while the on-line marketing is enabled (settings key CMSEnableOnlineMarketing).
    /// </summary>
    internal class ContactProcessingChecker : IContactProcessingChecker
    {
        /// <summary>
        /// True if the on-line marketing is enabled.
        /// </summary>
        public bool CanProcessContactInCurrentContext()
        {
            return SettingsKeyInfoProvider.GetBoolValue("CMSEnableOnlineMarketing");
        }
    }
}
