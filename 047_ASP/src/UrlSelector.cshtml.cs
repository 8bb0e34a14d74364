/*
 * Renders a URL selector bound to the Value of a UrlSelectorComponent. Execute writes two line
 * breaks and then passes Value to the Kentico SelectorFor helper with _UrlSelectorPartial as the
 * partial view for the items.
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
    using Kentico.Forms.Web.Mvc;
    using Kentico.Web.Mvc;
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/Selectors/FormComponents/UrlSelector.cshtml")]
    public class _Page_Views_Shared_Kentico_Selectors_FormComponents__UrlSelector_cshtml : System.Web.Mvc.WebViewPage<UrlSelectorComponent>
    {
        public _Page_Views_Shared_Kentico_Selectors_FormComponents__UrlSelector_cshtml()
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

WriteLiteral("\r\n");

            
            #line 3 "..\..\Views\Shared\Kentico\Selectors\FormComponents\UrlSelector.cshtml"
// Each data item gets the url-item class. No disabled flag or outer class is passed, so the
// helper's defaults for those apply.
Write(Html.Kentico().SelectorFor(
        m => m.Value,
        "_UrlSelectorPartial",
        dataItemClass: "url-item"
        ));

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
