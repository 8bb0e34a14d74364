using System;
using System.Linq;

using CMS;
using CMS.ContactManagement;
using CMS.DataEngine;

[assembly: RegisterWrapper(typeof(IContactMergeService), typeof(ContactMergeService))]

namespace CMS.ContactManagement
{
    /// <summary>
    /// Merges the contacts of one person.
    /// </summary>
    internal class ContactMergeService : IContactMergeService
    {
        /// <summary>
        /// Merges the other contacts with the contact's email into the contact: fills the contact's empty values from them, moves their
        /// activities to the contact and deletes them. Saves the contact.
        /// </summary>
        /// <param name="contact">Contact that stays</param>
        public void MergeContactByEmail(ContactInfo contact)
        {
            var others = ContactInfoProvider.GetContacts().WhereEquals("ContactEmail", contact.ContactEmail).Where(other => other.ContactID != contact.ContactID).ToList();

            foreach (var other in others)
            {
                foreach (var column in other.ColumnNames.Where(column => !column.Equals("ContactID", StringComparison.OrdinalIgnoreCase) && !column.Equals("ContactGUID", StringComparison.OrdinalIgnoreCase)))
                {
                    if (String.IsNullOrEmpty(Convert.ToString(contact.GetValue(column))))
                    {
                        contact.SetValue(column, other.GetValue(column));
                    }
                }
            }

            ContactInfoProvider.SetContactInfo(contact);

            foreach (var other in others)
            {
                ConnectionHelper.ExecuteNonQuery("UPDATE OM_Activity SET ActivityContactID = @ContactID WHERE ActivityContactID = @MergedContactID", new QueryDataParameters { { "@ContactID", contact.ContactID }, { "@MergedContactID", other.ContactID } });
                other.Delete();
            }
        }
    }
}
