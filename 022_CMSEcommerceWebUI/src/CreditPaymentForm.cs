/*
 * Payment gateway form for credit payments with an overridable DisplayAvailableCredit hook; its
 * implementation here is empty, so nothing is displayed unless a subclass overrides it.
 */
using System.Linq.Expressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CMS;
using CMS.Base;
using CMS.DataEngine;
using CMS.DocumentEngine;
using CMS.Helpers;
using CMS.Modules;
using CMS.Membership;
using CMS.EventLog;
using CMS.Ecommerce;
using CMS.FormEngine;
using CMS.SiteProvider;
using CMS.Ecommerce.Web.UI;
using CMS.UIControls;
using CMS.Globalization;

namespace CMS.Ecommerce.Web.UI
{
    public class CreditPaymentForm : CMSPaymentGatewayForm
    {
        public virtual void DisplayAvailableCredit() {}
    }
}
