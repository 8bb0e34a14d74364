/*
 * Renders an object selector bound to the Value of an ObjectSelectorComponent. Execute writes two
 * line breaks and then passes Value to the Kentico SelectorFor helper with _ObjectSelectorPartial
 * as the partial view for the items.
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/Selectors/FormComponents/ObjectSelector.cshtml")]
    public class _Page_Views_Shared_Kentico_Selectors_FormComponents__ObjectSelector_cshtml : System.Web.Mvc.WebViewPage<ObjectSelectorComponent>
    {
        public _Page_Views_Shared_Kentico_Selectors_FormComponents__ObjectSelector_cshtml()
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

            
            #line 3 "..\..\Views\Shared\Kentico\Selectors\FormComponents\ObjectSelector.cshtml"
// Each data item gets the object-item class. No disabled flag or outer class is passed here, so
// the helper's defaults for those apply.
Write(Html.Kentico().SelectorFor(
        m => m.Value,
        "_ObjectSelectorPartial",
        dataItemClass: "object-item"
        ));

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
