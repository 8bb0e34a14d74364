using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using CMS.DataEngine;

namespace CMS.ContactManagement
{
    /// <summary>
    /// Provides the contacts.
    /// </summary>
    public class ContactInfoProvider : AbstractInfoProvider<ContactInfo, ContactInfoProvider>
    {
        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public ContactInfoProvider()
            : base(ContactInfo.TYPEINFO)
        {
        }

        #endregion


        #region "Public methods"

        /// <summary>
        /// Returns the query selecting the contacts.
        /// </summary>
        public static ObjectQuery<ContactInfo> GetContacts()
        {
            return ProviderObject.GetObjectQuery();
        }


        /// <summary>
        /// Returns the contact with the GUID, null if there is none.
        /// </summary>
        /// <param name="contactGuid">Contact GUID</param>
        public static ContactInfo GetContactInfo(Guid contactGuid)
        {
            return GetContacts().WhereEquals("ContactGUID", contactGuid).TopN(1).FirstObject;
        }


        /// <summary>
        /// Inserts or updates the contact.
        /// </summary>
        /// <param name="contact">Contact</param>
        public static void SetContactInfo(ContactInfo contact)
        {
            ProviderObject.SetInfo(contact);
        }


        /// <summary>
        /// Inserts or updates the contact.
        /// </summary>
        /// <param name="contact">Contact</param>
        /// <param name="checkContactsMerge">The contacts are not merged here, so the flag changes nothing</param>
        public static void SetContactInfo(ContactInfo contact, bool checkContactsMerge)
        {
            SetContactInfo(contact);
        }


        /// <summary>
        /// Copies the values of the data object into the contact by the contact mapping of the data object's class, then saves the contact.
        /// Empty values are not copied; without <paramref name="allowOverwrite"/>, only empty contact values are filled.
        /// </summary>
        /// <param name="data">Data object, e.g. a form record</param>
        /// <param name="allowOverwrite">If true, the contact's values are overwritten</param>
        /// <param name="contact">Contact</param>
        public static void UpdateContactFromExternalData(BaseInfo data, bool allowOverwrite, ContactInfo contact)
        {
            foreach (var mapping in GetContactMapping(data))
            {
                var value = data.GetValue(mapping.Value);
                if (String.IsNullOrEmpty(Convert.ToString(value)))
                {
                    continue;
                }

                if (allowOverwrite || String.IsNullOrEmpty(Convert.ToString(contact.GetValue(mapping.Key))))
                {
                    contact.SetValue(mapping.Key, value);
                }
            }

            SetContactInfo(contact);
        }


        /// <summary>
        /// Returns the contact mapping of the data object's class: contact column and the data column mapped to it. The class's
        /// ClassContactMapping holds one field element a contact column: &lt;field column="ContactEmail" mappedtofield="Email" /&gt;.
        /// </summary>
        /// <param name="data">Data object</param>
        internal static Dictionary<string, string> GetContactMapping(BaseInfo data)
        {
            var dataClass = DataClassInfoProvider.ProviderObject.GetInfoByCodeName(data.TypeInfo.ObjectClassName);
            if ((dataClass == null) || String.IsNullOrEmpty(dataClass.ClassContactMapping))
            {
                return new Dictionary<string, string>();
            }

            return XElement.Parse(dataClass.ClassContactMapping).Elements("field")
                           .ToDictionary(field => (string)field.Attribute("column"), field => (string)field.Attribute("mappedtofield"));
        }

        #endregion
    }
}
