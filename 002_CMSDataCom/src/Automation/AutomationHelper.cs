using System.Net;

using CMS.Base;
using CMS.ContactManagement;

namespace CMS.DataCom.Automation
{
    /// <summary>
    /// Represents helper class for automation functionality related to Data.com CRM.
    /// </summary>
    public class AutomationHelper : AbstractHelper<AutomationHelper>
    {
        const string UPDATE_DATACOM_ACTION = "Update_from_DataCom";

        #region "Methods"

        /// <summary>
        /// Syncs contact from Data.com CRM.
        /// </summary>
        /// <param name="contact">Contact info object</param>
        /// <param name="credential">User credential</param>
        public static UpdateContactCommandResultEnum UpdateContact(ContactInfo contact, NetworkCredential credential)
        {
            return UpdateContact(contact, false, credential);
        }


        /// <summary>
        /// Syncs contact from Data.com CRM.
        /// </summary>
        /// <param name="contact">Contact info object</param>
        /// <param name="buyEnabled">buy enabled setting</param>
        /// <param name="credential">user credential</param>
        public static UpdateContactCommandResultEnum UpdateContact(ContactInfo contact, bool buyEnabled, NetworkCredential credential)
        {
            return HelperObject.UpdateContactInternal(contact, buyEnabled, credential);
        }

        #endregion


        #region "Internal methods"

        /// <summary>
        /// Syncs contact from Data.com CRM.
        /// </summary>
        /// <param name="contact">Contact info object</param>
        /// <param name="buyEnabled">buy enabled setting</param>
        /// <param name="credential">user credential</param>
        protected virtual UpdateContactCommandResultEnum UpdateContactInternal(ContactInfo contact, bool buyEnabled, NetworkCredential credential)
        {
            var command = new UpdateContactCommand
            {
                BuyEnabled = buyEnabled,
                Credential = credential
            };
            return command.Execute(contact);
        }

        #endregion
    }
}
