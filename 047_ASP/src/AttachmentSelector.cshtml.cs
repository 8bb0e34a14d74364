/*
 * Renders the form builder selector for a component whose model holds DocumentAttachment items.
 * Execute writes two line breaks and then passes the Value property to the Kentico SelectorFor
 * helper. That helper is given _AttachmentSelectorPartial as the partial view for the selected
 * items.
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
    using CMS.DocumentEngine;
    using Kentico.Forms.Web.Mvc;
    using Kentico.Web.Mvc;
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/Selectors/FormComponents/AttachmentSelector.cshtml")]
    public class _Page_Views_Shared_Kentico_Selectors_FormComponents__AttachmentSelector_cshtml : System.Web.Mvc.WebViewPage<AttachmentSelectionComponent<DocumentAttachment>>
    {
        public _Page_Views_Shared_Kentico_Selectors_FormComponents__AttachmentSelector_cshtml()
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

            
            #line 3 "..\..\Views\Shared\Kentico\Selectors\FormComponents\AttachmentSelector.cshtml"
// Model.Disabled is passed through, so a disabled component gets a disabled selector.
// attachment-item is the class given to each data item, and kentico-formbuilder-selector is the
// CSS class passed through @class.
Write(Html.Kentico().SelectorFor(
        m => m.Value,
        "_AttachmentSelectorPartial",
        dataItemClass: "attachment-item",
        disabled: Model.Disabled,
        @class: "kentico-formbuilder-selector"
        ));

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
