/*
 * Renders the placeholder shown when a form builder component cannot be loaded. It is a
 * ktc-form-builder-mvc-invalid-component block with a localized error heading, then the
 * component's value as the error detail, then a localized hint about the event log. Both texts are
 * looked up by resource key through ResHelper.GetString.
 */
namespace ASP
{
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormComponents/Invalid.cshtml")]
    public class _Page_Views_Shared_Kentico_FormComponents__Invalid_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.InvalidComponent>
    {
        public _Page_Views_Shared_Kentico_FormComponents__Invalid_cshtml()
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

WriteLiteral("<div");

WriteLiteral(" class=\"ktc-form-builder-mvc-invalid-component\"");

WriteLiteral(">\r\n    <strong>");

            
            #line 5 "..\..\Views\Shared\Kentico\FormComponents\Invalid.cshtml"
       // A missing resource key leaves ResHelper to decide the text, so the heading depends on
       // this key being defined.
       Write(ResHelper.GetString("kentico.formbuilder.error.componentloading"));

            
            #line default
            #line hidden
WriteLiteral("</strong>\r\n    <div");

WriteLiteral(" class=\"ktc-error-message\"");

WriteLiteral(">");

            
            #line 6 "..\..\Views\Shared\Kentico\FormComponents\Invalid.cshtml"
                                         // GetValue supplies the detail text. Write HTML-encodes
                                         // it unless it is already an HTML string, so plain text
                                         // containing markup shows literally.
                                         Write(Model.GetValue());

            
            #line default
            #line hidden
WriteLiteral("</div>\r\n    <span>");

            
            #line 7 "..\..\Views\Shared\Kentico\FormComponents\Invalid.cshtml"
     Write(ResHelper.GetString("kentico.formbuilder.seeeventlog"));

            
            #line default
            #line hidden
WriteLiteral("</span>\r\n</div>\r\n");

        }
    }
}
#pragma warning restore 1591
