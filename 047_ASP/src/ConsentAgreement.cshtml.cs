/*
 * Renders a consent check box bound to Model.ConsentChecked, with the consent text as its label,
 * inside a ktc-checkbox span. The editor HTML attributes from ViewData are adjusted before use.
 * Their title goes onto the span. When Model.CheckboxEnabled is false, a disabled entry is added
 * so the input renders disabled.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using CMS.Helpers;
    using Kentico.Forms.Web.Mvc;
    using Kentico.Web.Mvc;
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormComponents/ConsentAgreement.cshtml")]
    public class _Page_Views_Shared_Kentico_FormComponents__ConsentAgreement_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.ConsentAgreementComponent>
    {
        public _Page_Views_Shared_Kentico_FormComponents__ConsentAgreement_cshtml()
        {
        }
        protected System.Web.HttpApplication ApplicationInstance
        {
            get
            {
                return this.Context.ApplicationInstance;
            }
        }
        public override void Execute()
        {
WriteLiteral("\r\n");

            
            #line 5 "..\..\Views\Shared\Kentico\FormComponents\ConsentAgreement.cshtml"
  
    var htmlAttributes = ViewData.Kentico().GetEditorHtmlAttributes();
    var tooltip = htmlAttributes.TryGetValue("title", out var tooltipString) ? tooltipString : string.Empty;
    // The flag has to go into the shared dictionary before CheckBoxFor runs, because that call
    // turns the dictionary into the input's attributes. A disabled input is not posted, so
    // ConsentChecked then receives only the hidden false value that CheckBoxFor writes next to it.
    if (!Model.CheckboxEnabled)
    {
        htmlAttributes["disabled"] = "disabled";
    }

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<span");

WriteLiteral(" class=\"ktc-checkbox\"");

WriteAttribute("title", Tuple.Create(" title=\"", 371), Tuple.Create("\"", 389)
, Tuple.Create(Tuple.Create("", 379), Tuple.Create<System.Object, System.Int32>(tooltip
, 379), false)
);

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 14 "..\..\Views\Shared\Kentico\FormComponents\ConsentAgreement.cshtml"
// The label's for attribute points at this input's id through IdFor, so clicking the consent text
// toggles the box.
Write(Html.CheckBoxFor(m => m.ConsentChecked, htmlAttributes));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <label");

WriteAttribute("for", Tuple.Create(" for=\"", 465), Tuple.Create("\"", 505)
, Tuple.Create(Tuple.Create("", 471), Tuple.Create<System.Object, System.Int32>(Html.IdFor(x => x.ConsentChecked)
, 471), false)
);

WriteLiteral(">");

            
            #line 15 "..\..\Views\Shared\Kentico\FormComponents\ConsentAgreement.cshtml"
                               // ConsentText is written as HTML without encoding and without
                               // ResHelper localization. Blank text falls back to a non-breaking
                               // space.
                               Write(string.IsNullOrWhiteSpace(Model.Properties.ConsentText) ? Html.Raw("&nbsp;") : new HtmlString(Model.Properties.ConsentText));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n</span>");

        }
    }
}
#pragma warning restore 1591
