using CMS.Core;
using CMS.Helpers;
using CMS.WorkflowEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Action of a marketing automation step run for a contact. The automation process sets the contact, the step and the process, then calls <see cref="Execute"/>.
    /// </summary>
    public abstract class ContactAutomationAction
    {
        /// <summary>
        /// Contact the action runs for.
        /// </summary>
        public ContactInfo Contact { get; set; }


        /// <summary>
        /// Step of the action, with its parameters.
        /// </summary>
        public WorkflowStepInfo ActionStep { get; set; }


        /// <summary>
        /// Process of the step.
        /// </summary>
        public WorkflowInfo Workflow { get; set; }


        /// <summary>
        /// Runs the action.
        /// </summary>
        public abstract void Execute();


        /// <summary>
        /// Returns the value of the step's action parameter converted to the type, the default value if it is not set.
        /// </summary>
        /// <param name="name">Parameter name</param>
        /// <param name="defaultValue">Default value</param>
        protected T GetResolvedParameter<T>(string name, T defaultValue)
        {
            var value = (ActionStep != null) ? ActionStep.StepActionParameters.GetValue(name) : null;

            return (value == null) ? defaultValue : CoreServices.Conversion.GetValue(value, defaultValue);
        }


        /// <summary>
        /// Writes the message about the contact into the event log.
        /// </summary>
        /// <param name="eventType">Event type: E (error), W (warning) or I (information)</param>
        /// <param name="eventCode">Event code</param>
        /// <param name="text">Message</param>
        /// <param name="contact">Contact the message is about</param>
        protected void LogMessage(string eventType, string eventCode, string text, ContactInfo contact)
        {
            string description = text + ((contact != null) ? " (contact " + contact.ContactID + ")" : "");

            Service.Resolve<IEventLogService>().LogEvent(eventType, "Automation", eventCode, description, 0);
        }
    }
}
