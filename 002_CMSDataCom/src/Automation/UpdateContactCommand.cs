/*
 * Pulls one contact's data from Data.com CRM into a local ContactInfo and saves it. Execute checks
 * the license, builds a client and contact provider from Credential, and looks up a single
 * external match. If that contact is not yet owned, it may buy the contact. It then copies the
 * mapped attributes onto the local contact and saves it once. Country and state fields that are
 * paired through form field settings are resolved to local country and state records. Plain fields
 * take the mapped value directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;

using CMS.ContactManagement;
using CMS.DataEngine;
using CMS.FormEngine;
using CMS.Globalization;
using CMS.Helpers;
using CMS.LicenseProvider;
using CMS.Membership;
using CMS.SiteProvider;
using CMS.WorkflowEngine;

namespace CMS.DataCom.Automation
{
    /// <summary>
    /// Updates a contact Data.com CRM.
    /// </summary>
    public class UpdateContactCommand
    {
        /// <summary>
        /// If true, contact is purchased.
        /// </summary>
        public bool BuyEnabled
        {
            get;
            set;
        }


        /// <summary>
        /// User credentials.
        /// </summary>
        public NetworkCredential Credential
        {
            get;
            set;
        }


        /// <summary>
        /// Updates the specified contact from Data.com CRM.
        /// </summary>
        /// <param name="contact">The contact to update</param>
        /// <returns>Result of the update</returns>
        public UpdateContactCommandResultEnum Execute(ContactInfo contact)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }

            // The license is checked before any client is created, so no Data.com request is made
            // when the feature is unavailable.
            if (!LicenseHelper.IsFeatureAvailableInBestLicense(FeatureEnum.DataCom, "CMS.OnlineMarketing"))
            {
                return UpdateContactCommandResultEnum.FeatureNotAvailable;
            }

            // Configuration
            IDataComConfiguration configuration = DataComHelper.GetConfiguration();
            DataComClient client = DataComHelper.CreateClient(null);
            // Only the provider receives Credential; the client itself is created with a null
            // token.
            IContactProvider provider = DataComHelper.CreateContactProvider(client, Credential);

            // Find the contact
            var externalContact = FindExternalContact(contact, provider);
            if (externalContact == null)
            {
                // No local fields are changed and nothing is saved when no single external match
                // is found.
                return UpdateContactCommandResultEnum.SingleMatchNotFound;
            }

            // Buy the contact
            if (!externalContact.Owned.GetValueOrDefault() && BuyEnabled && provider.CanBuyContacts)
            {
                try
                {
                    // The purchase runs only when Owned is false or null, BuyEnabled is set and
                    // the provider reports it can buy. The purchased record replaces the search
                    // result, so the fields mapped below come from it.
                    externalContact = provider.GetContact(externalContact.ContactId, true);
                }
                catch (DataComException ex)
                {
                    // Only PURCHASE_LOW_POINTS becomes a result code. Any other Data.com error is
                    // rethrown to the caller.
                    var error = ex.Errors.FirstOrDefault(x => x.ErrorCode == "PURCHASE_LOW_POINTS");
                    if (error != null)
                    {
                        return UpdateContactCommandResultEnum.InsufficientCredit;
                    }
                    throw;
                }
            }


            // Update the contact
            var mapping = configuration.GetContactMapping();
            // All mapped fields are written in memory first and then persisted in a single save.
            UpdateContact(contact, externalContact, mapping);
            ContactInfoProvider.SetContactInfo(contact, false);

            return UpdateContactCommandResultEnum.Success;
        }

        private Contact FindExternalContact(ContactInfo contact, IContactProvider provider)
        {
            // Search for exact match
            var finder = DataComHelper.CreateContactFinder(provider);
            var identity = DataComHelper.CreateContactIdentity(contact);
            return finder.Find(identity);
        }

        /// <exclude />
        [SuppressMessage("ReSharper", "PossibleNullReferenceException")]
        private void UpdateContact(ContactInfo contact, Contact externalContact, EntityMapping mapping)
        {
            // Factory that creates contact attribute mapper instances
            var attributeMapperFactory = DataComHelper.GetContactAttributeMapperFactory();
            var contactFormInfo = DataComHelper.GetContactFormInfo();
            var contactEntityInfo = DataComHelper.GetContactEntityInfo();
            var attributeFormatter = DataComHelper.GetEntityAttributeFormatter();

            // Each mapping item is handled on its own. Items whose entity attribute has no mapper,
            // or whose form field is not found, are skipped. An empty mapping writes nothing, but
            // the contact is still saved and Success is returned.
            foreach (var item in mapping.Items)
            {
                var entityAttributeMapper = attributeMapperFactory.CreateEntityAttributeMapper(item.EntityAttributeName, contactEntityInfo);
                if (entityAttributeMapper == null)
                {
                    continue;
                }

                var formFieldInfo = contactFormInfo.GetFormField(item.FormFieldName);
                if (formFieldInfo == null)
                {
                    continue;
                }

                object value = entityAttributeMapper.GetFormFieldValue(formFieldInfo, externalContact, attributeFormatter);

                // A country field names its paired state field in the "DataCom.StateField"
                // setting. Both fields are then filled from one combined value instead of
                // assigning that value directly.
                var stateFormFieldInfo = formFieldInfo.Settings["DataCom.StateField"] as FormFieldInfo;
                if (stateFormFieldInfo != null)
                {
                    UpdateContactCountry(contact, formFieldInfo, stateFormFieldInfo, value);
                }
                else
                {
                    contact[item.FormFieldName] = value;
                }
            }
        }


        private void UpdateContactCountry(ContactInfo contact, FormFieldInfo countryAttributeInfo, FormFieldInfo stateAttributeInfo, object value)
        {
            // The mapped value is cast to string and must hold at least two ';'-separated
            // segments, because segments[1] is read unconditionally. For a value "A;B", the
            // country is looked up by "A" and the state by "B".
            var segments = ((string)value).Split(';');
            var country = CountryInfoProvider.GetCountryInfo(segments[0]);
            var state = StateInfoProvider.GetStateInfo(segments[1]);

            if (country != null)
            {
                // Integer fields store the country ID and text fields store its display name. Any
                // other data type leaves the field unchanged, as does a failed lookup.
                switch (countryAttributeInfo.DataType)
                {
                    case FieldDataType.Integer:
                    case FieldDataType.LongInteger:
                        contact.SetValue(countryAttributeInfo.Name, country.CountryID);
                        break;

                    case FieldDataType.Text:
                    case FieldDataType.LongText:
                        contact.SetValue(countryAttributeInfo.Name, country.CountryDisplayName);
                        break;
                }
            }

            if (state != null)
            {
                // The state is stored the same way as the country: its ID for integer fields and
                // its display name for text fields.
                switch (stateAttributeInfo.DataType)
                {
                    case FieldDataType.Integer:
                    case FieldDataType.LongInteger:
                        contact.SetValue(stateAttributeInfo.Name, state.StateID);
                        break;

                    case FieldDataType.Text:
                    case FieldDataType.LongText:
                        contact.SetValue(stateAttributeInfo.Name, state.StateDisplayName);
                        break;
                }
            }
        }
    }
}
