/*
 * Renders one text input bound to Model.Email using the form builder's editor HTML attributes. Its
 * type is forced to email first.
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormComponents/EmailInput.cshtml")]
    public class _Page_Views_Shared_Kentico_FormComponents__EmailInput_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.EmailInputComponent>
    {
        public _Page_Views_Shared_Kentico_FormComponents__EmailInput_cshtml()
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

            
            #line 5 "..\..\Views\Shared\Kentico\FormComponents\EmailInput.cshtml"
  
    var htmlAttributes = ViewData.Kentico().GetEditorHtmlAttributes();
    // This assignment overwrites any type already in the dictionary. TextBoxFor keeps a type given
    // in its attributes, so the input renders as type email instead of text.
    htmlAttributes["type"] = "email";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 9 "..\..\Views\Shared\Kentico\FormComponents\EmailInput.cshtml"
Write(Html.TextBoxFor(m => m.Email, htmlAttributes));

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
