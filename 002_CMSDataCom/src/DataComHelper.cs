using System;
using System.Linq;
using System.Net;

using CMS.ContactManagement;
using CMS.DataEngine;
using CMS.FormEngine;
using CMS.Helpers;


namespace CMS.DataCom
{
    /// <summary>
    /// Helper class which allows usage of dependent classes.
    /// </summary>
    public static class DataComHelper
    {
        #region Providers

        public static IBuyerIdentityProvider GetBuyerIdentityProvider()
        {
            return new BuyerIdentityProvider();
        }


        public static IEntityAttributeFormatter GetEntityAttributeFormatter()
        {
            return new EntityAttributeFormatter();
        }


        public static IDataComConfiguration GetConfiguration()
        {
            return new DataComConfiguration();
        }


        public static FormInfo GetContactFormInfo()
        {
            var formInfoTransformation = new ContactFormInfoTransformation();
            var formInfo = FormHelper.GetFormInfo("OM.Contact", true, true);
            formInfoTransformation.Execute(formInfo);

            return formInfo;
        }


        public static FormInfo GetAccountFormInfo()
        {
            var formInfoTransformation = new AccountFormInfoTransformation();
            var formInfo = FormHelper.GetFormInfo("OM.Account", true, true);
            formInfoTransformation.Execute(formInfo);

            return formInfo;
        }


        public static EntityInfo GetContactEntityInfo()
        {
            var entityInfoProvider = new ContactEntityInfoProvider();

            return entityInfoProvider.GetEntityInfo();
        }


        public static EntityInfo GetCompanyEntityInfo(IDataComConfiguration configuration)
        {
            var entityInfoProvider = new CompanyEntityInfoProvider
            {
                CompanyApiEnabled = configuration.IsCompanyApiEnabled()
            };

            return entityInfoProvider.GetEntityInfo();
        }


        public static IEntityAttributeMapperFactory GetContactAttributeMapperFactory()
        {
            ICountryFinder countryFinder = new CountryFinder();
            var stateFinder = new StateFinder();

            return new ContactAttributeMapperFactory(countryFinder, stateFinder);
        }


        public static IEntityAttributeMapperFactory GetCompanyAttributeMapperFactory()
        {
            ICountryFinder countryFinder = new CountryFinder();
            var stateFinder = new StateFinder();

            return new CompanyAttributeMapperFactory(countryFinder, stateFinder);
        }

        #endregion Providers


        #region Object Creation

        public static DataComClient CreateClient(ITokenProvider tokenProvider = null)
        {
            if (tokenProvider == null)
            {
                tokenProvider = new CMSTokenProvider();
            }

            IHttpResourceProvider resourceProvider = new HttpResourceProvider
            {
                Timeout = TimeSpan.FromSeconds(10)
            };

            return new DataComClient(resourceProvider, tokenProvider.GetToken());
        }


        public static ContactIdentity CreateContactIdentity(ContactInfo contactInfo)
        {
            var contactIdentity = new ContactIdentity();

            if (!String.IsNullOrEmpty(contactInfo.ContactEmail))
            {
                contactIdentity.Email = contactInfo.ContactEmail;
            }
            if (!String.IsNullOrEmpty(contactInfo.ContactFirstName))
            {
                contactIdentity.FirstName = contactInfo.ContactFirstName;
            }
            if (!String.IsNullOrEmpty(contactInfo.ContactLastName))
            {
                contactIdentity.LastName = contactInfo.ContactLastName;
            }
            if (!String.IsNullOrEmpty(contactInfo.ContactCompanyName))
            {
                contactIdentity.CompanyName = contactInfo.ContactCompanyName;
            }
            else
            {
                // The ContactCompanyName property takes value stored in the ContactCompanyName field or the AccountName of assigned primary account if the value of ContactCompanyName property is empty.

                AccountInfo contactAccount = GetContactAccount(contactInfo);
                if (contactAccount != null && !String.IsNullOrEmpty(contactAccount.AccountName))
                {
                    contactIdentity.CompanyName = contactAccount.AccountName;
                }
            }

            return contactIdentity;
        }


        public static CompanyIdentity CreateCompanyIdentity(AccountInfo accountInfo)
        {
            var companyIdentity = new CompanyIdentity();

            if (!String.IsNullOrEmpty(accountInfo.AccountName))
            {
                companyIdentity.Name = accountInfo.AccountName;
            }

            return companyIdentity;
        }


        public static IContactProvider CreateContactProvider(DataComClient client, NetworkCredential credential = null)
        {
            if (credential != null)
            {
                return new UserContactProvider(client, credential);
            }

            return new ContactProvider(client);
        }


        public static ICompanyProvider CreateCompanyProvider(DataComClient client, IDataComConfiguration configuration)
        {
            bool isCompanyApiEnabled = configuration.IsCompanyApiEnabled();
            if (!isCompanyApiEnabled)
            {
                return new CompanySearchResultProvider(client);
            }

            return new CompanyProvider(client);
        }


        public static ContactFinder CreateContactFinder(IContactProvider provider)
        {
            return new ContactFinder(provider);
        }


        public static CompanyFinder CreateCompanyFinder(ICompanyProvider provider)
        {
            var finder = new CompanyFinder(provider);
            finder.AddPattern("Name");

            return finder;
        }

        #endregion Object Creation


        private static AccountInfo GetContactAccount(ContactInfo contactInfo)
        {
            AccountInfo contactAccount = null;

            // If the contact is the primary contact of some accounts, the account with the lowest ID among them is taken; otherwise, if the contact is the secondary contact of some accounts, the account with the lowest ID among those is taken.
            // If the contact is neither a primary nor a secondary contact of any related account then the related account with the lowest ID is taken.
            if (contactInfo.Accounts.Count > 0)
            {
                if (contactInfo.Accounts.Count == 1)
                {
                    contactAccount = contactInfo.Accounts[0];
                }
                else
                {
                    contactAccount = contactInfo.Accounts.Cast<AccountInfo>()
                                    .OrderBy(x => x.AccountID)
                                    .FirstOrDefault(x => x.AccountPrimaryContactID == contactInfo.ContactID);
                    if (contactAccount == null)
                    {
                        contactAccount = contactInfo.Accounts.Cast<AccountInfo>()
                                        .OrderBy(x => x.AccountID)
                                        .FirstOrDefault(x => x.AccountSecondaryContactID == contactInfo.ContactID);
                        if (contactAccount == null)
                        {
                            contactAccount = contactInfo.Accounts.Cast<AccountInfo>()
                                            .OrderBy(x => x.AccountID)
                                            .FirstOrDefault();
                        }
                    }
                }
            }
            return contactAccount;
        }
    }
}
