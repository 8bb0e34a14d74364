using System;
using System.Collections.Generic;
using System.Linq;

using CMS.ContactManagement;
using CMS.DataEngine;
using CMS.OnlineForms;

using NUnit.Framework;

namespace CMS.Modules.Tests
{
    [TestFixture]
    public class OnlineFormsTests
    {
        private BizFormInfo mForm;
        private ContactInfo mCurrentContact;


        [SetUp]
        public void SetUp()
        {
            ModulesTestSetup.ClearTables("CMS_Class", "OM_Contact", "CMS_SettingsKey");
            ConnectionHelper.ExecuteNonQuery("DROP TABLE IF EXISTS BizForm_Contact", null);
            ConnectionHelper.ExecuteNonQuery("INSERT INTO CMS_SettingsKey (KeyName, KeyValue) VALUES ('CMSEnableOnlineMarketing', 'True')", null);

            var dataClass = new DataClassInfo
            {
                ClassName = "BizForm.Contact",
                ClassTableName = "BizForm_Contact",
                ClassFormDefinition = "<form><field column=\"ContactFormID\" columntype=\"integer\" isPK=\"true\" /><field column=\"Email\" columntype=\"text\" allowempty=\"true\" /><field column=\"Name\" columntype=\"text\" allowempty=\"true\" /></form>",
                ClassContactMapping = "<form><field column=\"ContactEmail\" mappedtofield=\"Email\" /><field column=\"ContactFirstName\" mappedtofield=\"Name\" /></form>",
                ClassContactOverwriteEnabled = false
            };
            dataClass.Insert();
            DataClassInfoProvider.EnsureDatabaseStructure(dataClass, false);
            mForm = new BizFormInfo { FormName = "Contact", FormClassID = dataClass.ClassID };

            mCurrentContact = new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = "" };
            ContactInfoProvider.SetContactInfo(mCurrentContact);
            var known = new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = "ann@example.test" };
            known.SetValue("ContactLastName", "Known");
            ContactInfoProvider.SetContactInfo(known);
        }


        [TearDown]
        public void TearDown()
        {
            TestHttpContextRetriever.SetRequest(null);
        }


        private void Submit()
        {
            var item = new BizFormItem(mForm);
            item.SetValue("Email", "ann@example.test");
            item.SetValue("Name", "Ann");
            item.Insert();
        }


        [Test]
        public void Submission_UpdatesTheCurrentContact_MergingTheContactWithTheSameEmail()
        {
            TestHttpContextRetriever.SetRequest("http://www.example.test/contact", new Dictionary<string, string> { { "CurrentContact", mCurrentContact.ContactGUID.ToString() } });

            Submit();

            var contact = ContactInfoProvider.GetContacts().Single();
            Assert.AreEqual(mCurrentContact.ContactID, contact.ContactID);
            Assert.AreEqual("ann@example.test", contact.ContactEmail);
            Assert.AreEqual("Ann", contact.GetValue("ContactFirstName"));
            Assert.AreEqual("Known", contact.GetValue("ContactLastName"));
            Assert.AreEqual(1L, ConnectionHelper.ExecuteScalar("SELECT COUNT(*) FROM BizForm_Contact", null));
        }


        [Test]
        public void SubmissionOutsideARequest_LeavesTheContacts()
        {
            Submit();

            Assert.AreEqual(2, ContactInfoProvider.GetContacts().Count());
            Assert.AreEqual("", ContactInfoProvider.GetContactInfo(mCurrentContact.ContactGUID).ContactEmail);
        }
    }
}
