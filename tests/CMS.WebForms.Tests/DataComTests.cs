using System;
using System.Linq;

using CMS.ContactManagement;
using CMS.DataCom;
using CMS.DataCom.Web.UI;
using CMS.FormEngine;

using NUnit.Framework;

namespace CMS.WebForms.Tests
{
    /// <summary>The DataCom form of 009 and its base pages.</summary>
    [TestFixture]
    public class DataComTests
    {
        private class RenderedForm : DataComForm
        {
            public void PreRender() => OnPreRender(EventArgs.Empty);
        }


        private class ContactPage : CMSDataComPage
        {
            public void Authorize(ContactInfo contact) => AuthorizeReadRequest(contact);
        }


        private ContactInfo mContact;


        [SetUp]
        public void SetUp()
        {
            WebFormsTestSetup.SetRequest("http://webforms.test/ContactDataCom.aspx");
            WebFormsTestSetup.Execute("DELETE FROM OM_Contact WHERE ContactEmail = 'merge@x.test'");
            mContact = new ContactInfo { ContactGUID = Guid.NewGuid(), ContactEmail = "merge@x.test", ContactFirstName = "Ann", ContactLastName = "Lee" };
            mContact.SetObject();
        }


        private RenderedForm CreateForm()
        {
            var formInfo = new FormInfo("<form><field column=\"ContactFirstName\" columntype=\"text\" /><field column=\"ContactLastName\" columntype=\"text\" /></form>");
            var entityInfo = DataComHelper.GetContactEntityInfo();
            var mapping = new EntityMapping();
            mapping.Add(entityInfo.GetAttributeInfo("FirstName"), formInfo.GetFormField("ContactFirstName"));
            mapping.Add(entityInfo.GetAttributeInfo("LastName"), formInfo.GetFormField("ContactLastName"));

            var form = new RenderedForm
            {
                FormInformation = formInfo,
                EntityInfo = entityInfo,
                EntityMapping = mapping,
                EntityAttributeMapperFactory = DataComHelper.GetContactAttributeMapperFactory(),
                EntityAttributeFormatter = DataComHelper.GetEntityAttributeFormatter(),
                Entity = new Contact { FirstName = "Anna", LastName = "Lee" },
                MergeHint = true
            };
            form.LoadData(mContact);
            form.PreRender();

            return form;
        }


        [Test]
        public void Form_ShowsTheFieldsAndMarksTheDifferingOnesToCopy()
        {
            var form = CreateForm();

            Assert.That(form.FieldEditingControls["ContactFirstName"].Value, Is.EqualTo("Ann"));
            Assert.That(form.Items["ContactFirstName"].CheckboxControl.Checked, Is.True);
            Assert.That(form.Items["ContactFirstName"].CheckboxControl.Text, Is.EqualTo("Anna"));
            Assert.That(form.Items["ContactLastName"].CheckboxControl.Checked, Is.False);
        }


        [Test]
        public void Store_SavesTheCheckedEntityValues_AndKeepsTheFormsOwn()
        {
            var form = CreateForm();

            Assert.That(form.Store(), Is.True);

            var saved = ContactInfoProvider.GetContacts().WhereEquals("ContactEmail", "merge@x.test").FirstObject;
            Assert.That(saved.ContactFirstName, Is.EqualTo("Anna"));
            Assert.That(form.FieldEditingControls["ContactFirstName"].Value, Is.EqualTo("Ann"));

            form.Merge();
            Assert.That(form.FieldEditingControls["ContactFirstName"].Value, Is.EqualTo("Anna"));
        }


        [Test]
        public void DataComPage_RefusesTheRequestWithoutTheDataComLicence()
        {
            Assert.Throws<UnauthorizedAccessException>(() => new ContactPage().Authorize(mContact));
        }
    }
}
