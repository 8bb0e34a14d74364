using System.IO;
using System.Linq;
using System.Net;

using CMS.ContactManagement;
using CMS.DataCom;
using CMS.DataCom.Automation;
using CMS.DataEngine;

using DataComService;

using NUnit.Framework;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class DataComTests
    {
        private const string CONTACT_FORM = @"<form>
  <field column=""ContactFirstName"" columntype=""text"" />
  <field column=""ContactLastName"" columntype=""text"" />
  <field column=""ContactJobTitle"" columntype=""text"" />
  <field column=""ContactCity"" columntype=""text"" />
  <field column=""ContactCountryID"" columntype=""integer""><settings><controlname>countryselector</controlname><ReturnType>1</ReturnType></settings></field>
</form>";

        private DataComServer mServer;


        [OneTimeSetUp]
        public void StartService()
        {
            mServer = new DataComServer("http://127.0.0.1:8195/rest/", Path.Combine(TestContext.CurrentContext.TestDirectory, "Data"));
            mServer.Start();
            ModulesTestSetup.SetSetting("CMSDataComApiUrl", "http://127.0.0.1:8195/rest/", true);

            ModulesTestSetup.ClearTables("CMS_Class", "CMS_Country", "OM_Contact");
            new DataClassInfo { ClassName = "OM.Contact", ClassFormDefinition = CONTACT_FORM }.Insert();
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_Country (CountryName, CountryDisplayName) VALUES ('USA', 'United States')", null);
        }


        [OneTimeTearDown]
        public void StopService()
        {
            mServer.Dispose();
        }


        private static Contact Find(ContactIdentity identity)
        {
            var client = DataComHelper.CreateClient();
            return DataComHelper.CreateContactFinder(DataComHelper.CreateContactProvider(client)).Find(identity);
        }


        [Test]
        public void UpdateContact_StopsAtTheLicenceCheck()
        {
            var contact = new ContactInfo { ContactGUID = System.Guid.NewGuid(), ContactFirstName = "Bob", ContactLastName = "Stone" };

            Assert.AreEqual(UpdateContactCommandResultEnum.FeatureNotAvailable, AutomationHelper.UpdateContact(contact, true, null));
        }


        [Test]
        public void ContactOfTheService_IsFoundOnlyAsASingleMatch()
        {
            Assert.AreEqual(21, Find(new ContactIdentity { FirstName = "Bob", LastName = "Stone" }).ContactId);
            Assert.AreEqual(false, Find(new ContactIdentity { FirstName = "Bob", LastName = "Stone" }).Graveyarded);
            Assert.AreEqual(11, Find(new ContactIdentity { FirstName = "Ann", LastName = "Lee", Email = "ann@acme.test" }).ContactId);
            Assert.IsNull(Find(new ContactIdentity { FirstName = "Ann", LastName = "Lee" }), "several found");
            Assert.IsNull(Find(new ContactIdentity { FirstName = "Nobody", LastName = "Here" }), "none found");
        }


        [Test]
        public void FoundContact_UpdatesTheMappedFieldsOfTheCMSContact()
        {
            // What the update command does behind the licence check: the mapped values of the found contact go into the CMS contact
            var contact = new ContactInfo { ContactGUID = System.Guid.NewGuid(), ContactEmail = "bob@globex.test", ContactLastName = "Stone" };
            ContactInfoProvider.SetContactInfo(contact);
            var found = Find(DataComHelper.CreateContactIdentity(contact));

            var mapping = new EntityMapping();
            var entityInfo = DataComHelper.GetContactEntityInfo();
            var formInfo = DataComHelper.GetContactFormInfo();
            foreach (var pair in new[] { "FirstName:ContactFirstName", "Title:ContactJobTitle", "City:ContactCity", "Country:ContactCountryID" })
            {
                mapping.Add(entityInfo.GetAttributeInfo(pair.Split(':')[0]), formInfo.GetFormField(pair.Split(':')[1]));
            }
            var mapperFactory = DataComHelper.GetContactAttributeMapperFactory();
            foreach (var item in mapping.Items)
            {
                var mapper = mapperFactory.CreateEntityAttributeMapper(item.EntityAttributeName, entityInfo);
                contact[item.FormFieldName] = mapper.GetFormFieldValue(formInfo.GetFormField(item.FormFieldName), found, DataComHelper.GetEntityAttributeFormatter());
            }
            ContactInfoProvider.SetContactInfo(contact, false);

            var stored = ContactInfoProvider.ProviderObject.GetInfoById(contact.ContactID);
            Assert.AreEqual("Bob", stored.ContactFirstName);
            Assert.AreEqual("Director", stored["ContactJobTitle"]);
            Assert.AreEqual("Boston", stored["ContactCity"]);
            Assert.AreEqual(CMS.Globalization.CountryInfoProvider.GetCountryInfo("USA").CountryID, stored["ContactCountryID"]);
        }


        [Test]
        public void AutomationStep_LogsWhyTheContactWasNotUpdated()
        {
            ModulesTestSetup.ClearTables("CMS_EventLog");
            CMS.Helpers.SettingsHelper.AppSettings["CMSEncryptionKey"] = "test key";
            var step = new CMS.WorkflowEngine.WorkflowStepInfo { StepDisplayName = "Update from data" };
            new StepCredentialProvider(step).SetCredential(new NetworkCredential("ann@example.test", "secret"));
            var action = new UpdateContactAction { ActionStep = step, Workflow = new CMS.WorkflowEngine.WorkflowInfo { WorkflowDisplayName = "Leads" }, Contact = new ContactInfo { ContactID = 3, ContactLastName = "Stone" } };

            action.Execute();
            new StepCredentialProvider(step).SetCredential(new NetworkCredential("ann@example.test", "wrong"));
            action = new UpdateContactAction { ActionStep = step, Workflow = action.Workflow, Contact = action.Contact };
            action.Execute();

            var events = ConnectionHelper.ExecuteQuery("SELECT EventType, EventDescription FROM CMS_EventLog ORDER BY EventID", null).Tables[0].Rows;
            Assert.AreEqual("W", events[0]["EventType"], "valid user, stopped by the licence");
            StringAssert.Contains("FeatureNotAvailable", (string)events[0]["EventDescription"]);
            Assert.AreEqual("E", events[1]["EventType"], "invalid user");
            StringAssert.Contains("step 'Update from data' in the workflow 'Leads'", (string)events[1]["EventDescription"]);
        }


        [Test]
        public void Companies_AreSearchedByName()
        {
            var client = DataComHelper.CreateClient();
            var finder = DataComHelper.CreateCompanyFinder(DataComHelper.CreateCompanyProvider(client, DataComHelper.GetConfiguration()));
            CompanyFilter filter;

            Assert.AreEqual(5, finder.Find(new CompanyIdentity { Name = "Acme Inc (US)" }, out filter).CompanyId);
            Assert.IsNull(finder.Find(new CompanyIdentity { Name = "Initech" }, out filter));
        }


        [Test]
        public void UserCredentials_AreCheckedByTheService()
        {
            var client = DataComHelper.CreateClient();

            Assert.IsTrue(client.UserIsValid(new NetworkCredential("ann@example.test", "secret")));
            Assert.IsFalse(client.UserIsValid(new NetworkCredential("ann@example.test", "wrong")));
        }


        [Test]
        public void UserCredential_IsSavedWithTheUserAndReadBack()
        {
            ModulesTestSetup.ClearTables("CMS_User", "CMS_UserSettings");
            var user = new CMS.Membership.UserInfo { UserName = "erin", Email = "erin@example.test" };
            CMS.Membership.UserInfoProvider.SetUserInfo(user);

            new UserCredentialProvider(user).SetCredential(new NetworkCredential("ann@example.test", "secret"));
            var credential = new UserCredentialProvider(new CMS.Membership.UserInfoProvider().Get("erin")).GetCredential();

            Assert.AreEqual("ann@example.test", credential.UserName);
            Assert.AreEqual("secret", credential.Password);
        }


        [Test]
        public void ContactMapping_IsSavedAndReadBack()
        {
            var mapping = new EntityMapping();
            mapping.Add(DataComHelper.GetContactEntityInfo().GetAttributeInfo("FirstName"), DataComHelper.GetContactFormInfo().GetFormField("ContactFirstName"));
            ModulesTestSetup.SetSetting("CMSDataComContactMapping", new EntityMappingSerializer().SerializeEntityMapping(mapping), true);

            var item = DataComHelper.GetConfiguration().GetContactMapping().Items.Single();

            Assert.AreEqual("FirstName", item.EntityAttributeName);
            Assert.AreEqual("ContactFirstName", item.FormFieldName);
        }
    }
}
