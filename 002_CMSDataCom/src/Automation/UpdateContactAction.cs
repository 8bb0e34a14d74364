/*
 * Runs as a contact automation step that refreshes the current contact from Data.com CRM and
 * reports the outcome to the automation log. Execute first checks the step's Data.com credential
 * against the service and stops if it is rejected. It then hands the contact, the resolved
 * BuyEnabled parameter and the credential to AutomationHelper.UpdateContact. Any non-success
 * result, or any exception from the update, becomes a log entry rather than an exception.
 */
using System;
using System.Net;

using CMS.ContactManagement;
using CMS.Core;
using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.DataCom.Automation
{
    /// <summary>
    /// Automation action that updates a contact from Data.com CRM.
    /// </summary>
    public class UpdateContactAction : ContactAutomationAction
    {
        /// <summary>
        /// Cache for the Credential property; a null result from the provider is not cached, so the
        /// provider is asked again on the next read.
        /// </summary>
        private NetworkCredential mCredential;

        private const string EVENT_CODE = "DataCom_UpdateContact";


        #region "Properties"

        /// <summary>
        /// If true, contact is purchased.
        /// </summary>
        protected virtual bool BuyEnabled
        {
            get
            {
                return GetResolvedParameter<bool>("BuyEnabled", false);
            }
        }


        /// <summary>
        /// User credentials.
        /// </summary>
        protected virtual NetworkCredential Credential
        {
            get
            {
                if (mCredential == null)
                {
                    // The credential is read through a provider built on the current ActionStep.
                    var provider = new StepCredentialProvider(ActionStep);
                    mCredential = provider.GetCredential();
                }
                return mCredential;
            }
        }


        #endregion


        #region "Methods"

        /// <summary>
        /// Executes the Data.com synchronization action.
        /// </summary>
        public override void Execute()
        {
            // This check runs outside the try below, so a DataComException from UserIsValid other
            // than a single LOGIN_FAIL error leaves Execute uncaught.
            if (!DataComCredentialsValid())
            {
                // The message needs both the step and workflow display names, so without them the
                // action ends without logging.
                if (ActionStep != null && Workflow != null)
                {
                    LogMessage("E", EVENT_CODE, String.Format(ResHelper.GetString("datacom.automation.error2"), 
                        ActionStep.StepDisplayName, Workflow.WorkflowDisplayName), Contact);
                }
                return;
            }

            if (Contact != null)
            {
                try
                {
                    // Update the contact
                    var result = AutomationHelper.UpdateContact(Contact, BuyEnabled, Credential);
                    if (result != UpdateContactCommandResultEnum.Success)
                    {
                        // Lookup search failure shouldn't be logged as an error
                        string eventType = "W";
                        // A missing single match is logged as information; every other non-success
                        // result is logged as a warning.
                        if (result == UpdateContactCommandResultEnum.SingleMatchNotFound)
                        {
                            eventType = "I";
                        }
                        string errorMessage = GetErrorMessage(result);
                        LogMessage(eventType, EVENT_CODE, errorMessage, Contact); 
                    }
                }
                catch (Exception ex)
                {
                    string message = ResHelper.GetAPIString("datacom.automation.error", "There was an error processing your request: {0}");
                    // The full ToString text is used only when the message is empty and the
                    // exception is not a DataComException.
                    message = string.Format(message, !String.IsNullOrEmpty(ex.Message) || ex is DataComException ? ex.Message : ex.ToString());

                    LogMessage("E", EVENT_CODE, message, Contact);
                }
            }
        }


        private bool DataComCredentialsValid()
        {
            // The client is created with a null token and is used only for this user check.
            DataComClient client = DataComHelper.CreateClient(null);
            if (client.UserIsValid(Credential))
            {
                return true;
            }
            return false;
        }

        #endregion


        #region "Private methods"

        private string GetErrorMessage(UpdateContactCommandResultEnum result)
        {
            // For example, InsufficientCredit yields the key
            // "datacom.automation.errors.InsufficientCredit" and the fallback text "Your request
            // could not be completed [InsufficientCredit].".
            string resultName = Enum.GetName(result.GetType(), result);

            // Get localized message
            string key = string.Format("datacom.automation.errors.{0}", resultName);
            string def = String.Format("Your request could not be completed [{0}].", resultName);
            return ResHelper.GetAPIString(key, def);
        }

        #endregion
    }
}
