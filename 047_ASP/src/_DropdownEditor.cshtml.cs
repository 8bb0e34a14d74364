/*
 * Renders a page builder inline drop-down editor for Model.PropertyName inside a
 * ktc-dropdown-editor div. The div holds a label and a select list bound to Model.Selected and
 * filled from Model.Options. Every text is localized into the signed-in user's preferred UI
 * culture. The list's leading entry is either a select-an-option prompt or, when there are no
 * options, the message named by Model.NoOptionsMessageKey.
 */
namespace ASP
{
    using System.Linq;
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
    using CMS.Membership;
    using Kentico.Forms.Web.Mvc.Internal;
    using Kentico.PageBuilder.Web.Mvc;
    using Kentico.Web.Mvc;
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/InlineEditors/_DropdownEditor.cshtml")]
    public class _Page_Views_Shared_Kentico_InlineEditors__DropdownEditor_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.Internal.DropdownEditorViewModel>
    {
        public _Page_Views_Shared_Kentico_InlineEditors__DropdownEditor_cshtml()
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

            
            #line 5 "..\..\Views\Shared\Kentico\InlineEditors\_DropdownEditor.cshtml"
  
    // This culture code is passed to every ResHelper lookup below, so the editor's texts follow
    // the user's UI language rather than the request's own culture.
    var preferredCultureCode = MembershipContext.AuthenticatedUser.PreferredUICultureCode;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

            
            #line 9 "..\..\Views\Shared\Kentico\InlineEditors\_DropdownEditor.cshtml"
 // The label and the list are written inside this using block so that they fall within the inline
 // editor's div wrapper for PropertyName.
 using (Html.Kentico().BeginInlineEditor("kentico-dropdown-editor", Model.PropertyName, new { @class = "ktc-dropdown-editor" }, "div"))
{
    // Options.Any() picks the prompt. With options, it is the generic select-option text. With
    // none, it is the text under NoOptionsMessageKey, so an empty list shows a reason instead of a
    // blank entry.
    var selectOptionMessage = Model.Options.Any() ? ResHelper.GetString("kentico.builder.inlineeditors.dropdown.selectoption", preferredCultureCode) : ResHelper.GetString(Model.NoOptionsMessageKey, preferredCultureCode);

            
            #line default
            #line hidden
            
            #line 12 "..\..\Views\Shared\Kentico\InlineEditors\_DropdownEditor.cshtml"
// The label text is looked up by Model.LabelKey and tied to the Selected list.
Write(Html.LabelFor(m => m.Selected, ResHelper.GetString(Model.LabelKey, preferredCultureCode)));

            
            #line default
            #line hidden
            
            #line 13 "..\..\Views\Shared\Kentico\InlineEditors\_DropdownEditor.cshtml"
// DropDownListFor writes the option label as the first item with an empty value, so the prompt
// shows while Selected matches no item. ToSelectListItems turns Options into the items after it.
Write(Html.DropDownListFor(model => model.Selected, Model.Options.ToSelectListItems(), selectOptionMessage, new { @class = "ktc-selector" }));

            
            #line default
            #line hidden
            
            #line 14 "..\..\Views\Shared\Kentico\InlineEditors\_DropdownEditor.cshtml"
}

            
            #line default
            #line hidden
        }
    }
}
#pragma warning restore 1591
