using System;

using CMS.OnlineForms;

namespace CMS.ContactManagement.Internal
{
    /// <summary>
    /// Returns the email a form record holds for the contact.
    /// </summary>
    public class ContactEmailFromFormRetriever
    {
        /// <summary>
        /// Returns the value of the form field mapped to the contact's email, null if no field is mapped.
        /// </summary>
        /// <param name="formItem">Form record</param>
        public string Get(BizFormItem formItem)
        {
            string field;

            return ContactInfoProvider.GetContactMapping(formItem).TryGetValue("ContactEmail", out field) ? Convert.ToString(formItem.GetValue(field)) : null;
        }
    }
}
