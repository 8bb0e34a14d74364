using System;
using System.Web.UI.WebControls;

using CMS.ContactManagement;
using CMS.DataCom.Web.UI;
using CMS.FormEngine;
using CMS.Helpers;

namespace WebFormsHost
{
    /// <summary>
    /// The company data form of the contact ?contactguid=: the licence and the user's permissions are checked first.
    /// </summary>
    public class ContactDataCom : CMSDataComPage
    {
        protected PlaceHolder plcForm;


        protected void Page_Load(object sender, EventArgs e)
        {
            var contact = ContactInfoProvider.GetContactInfo(ValidationHelper.GetGuid(Request.QueryString["contactguid"], Guid.Empty));
            if (contact == null)
            {
                return;
            }

            AuthorizeReadRequest(contact);

            var form = new DataComForm { ID = "dataComForm", FormInformation = FormHelper.GetFormInfo("OM.Contact", true) };
            plcForm.Controls.Add(form);
            form.LoadData(contact);
        }
    }
}
