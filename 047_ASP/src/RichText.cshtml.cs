/*
 * Renders a rich text form component inside a wrapper div. The div holds the rich text editor, a
 * preview box with localized info texts and an edit button, an empty preview iframe, and a
 * disabled text box carrying the current value. An inline script then finds the wrapper by id and
 * dispatches a bubbling Kentico.FormComponents.RichText.Initialize event. The event carries
 * Model.Value as its html detail, so client code listening on an ancestor can set up the
 * component. The wrapper id is the link between markup and script, and it is derived from the
 * Value field's id.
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
    using Kentico.Components.Web.Mvc.FormComponents;
    using Kentico.PageBuilder.Web.Mvc;
    using Kentico.Web.Mvc;
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormComponents/RichText.cshtml")]
    public class _Page_Views_Shared_Kentico_FormComponents__RichText_cshtml : System.Web.Mvc.WebViewPage<Kentico.Components.Web.Mvc.FormComponents.RichTextComponent>
    {
        public _Page_Views_Shared_Kentico_FormComponents__RichText_cshtml()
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

            
            #line 3 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
  
    // The three labels are looked up once by resource key and written later into the preview box.
    string editButton = ResHelper.GetString("kentico.components.formcomponent.richtext.editbutton");
    string emptyField = ResHelper.GetString("kentico.components.formcomponent.richtext.emptyfieldtext");
    string previewInfoText = ResHelper.GetString("kentico.components.formcomponent.richtext.previewinfotext");
    // If IdFor yields Value, the wrapper id becomes Value-wrapper. The div's id and the script's
    // getElementById both use this variable, so they always agree.
    string wrapperElementId = $"{Html.IdFor(m => m.Value)}-wrapper";

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<div");

WriteAttribute("id", Tuple.Create(" id=\"", 522), Tuple.Create("\"", 538)
, Tuple.Create(Tuple.Create("", 527), Tuple.Create<System.Object, System.Int32>(wrapperElementId
, 527), false)
);

WriteLiteral(" class=\"ktc-rich-text-form-component\"");

// The tooltip is set on the wrapper, so it covers the editor, the preview and the value box alike.
WriteAttribute("title", Tuple.Create(" title=\"", 576), Tuple.Create("\"", 609)
, Tuple.Create(Tuple.Create("", 584), Tuple.Create<System.Object, System.Int32>(Model.Properties.Tooltip
, 584), false)
);

WriteLiteral(">\r\n");

            
            #line 14 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
    
            
            #line default
            #line hidden
            
            #line 14 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
// The helper's return value is not passed to Write, so this line adds to the page only what
// RichTextEditor writes by itself.
Html.Kentico().RichTextEditor("Value", Model.Properties.ConfigurationName);

            
            #line default
            #line hidden
WriteLiteral("\r\n    <div");

WriteLiteral(" class=\"ktc-preview\"");

WriteLiteral(">\r\n        <div");

WriteLiteral(" class=\"ktc-preview-box\"");

WriteLiteral(">\r\n            <p");

// The empty-field text and the preview info text are both written on every render. Which one shows
// is left to the ktc-info-text--empty class and client code.
WriteLiteral(" class=\"ktc-info-text ktc-info-text--empty\"");

WriteLiteral(">");

            
            #line 18 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
                                                                                    Write(emptyField);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n            <p");

WriteLiteral(" class=\"ktc-info-text\"");

WriteLiteral(">");

            
            #line 19 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
                                              Write(previewInfoText);

            
            #line default
            #line hidden
WriteLiteral("</p>\r\n            <button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"ktc-btn ktc-btn-default\"");

WriteLiteral(">");

            
            #line 20 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
                                                                               Write(editButton);

            
            #line default
            #line hidden
WriteLiteral("</button>\r\n        </div>\r\n    </div>\r\n    <iframe");

WriteLiteral(" class=\"ktc-form-control ktc-preview-frame\"");

WriteLiteral("></iframe>\r\n");

WriteLiteral("    ");

            
            #line 24 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
// A disabled input is not submitted with the form, so this box only carries the value for display
// and client script.
Write(Html.TextBoxFor(m => m.Value, new { disabled = true, @class = "ktc-rich-text-value" }));

            
            #line default
            #line hidden
WriteLiteral("\r\n</div>\r\n\r\n<script>\r\n(function () {\r\n    var selector = document.getElementById(\"");

            
            #line 29 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
                                                          // The script runs as the page is parsed, right after
                                                          // the wrapper div, so the element already exists
                                                          // when getElementById looks for it.
                                                          Write(wrapperElementId);

            
            #line default
            #line hidden
WriteLiteral("\");\r\n    selector.dispatchEvent(new CustomEvent(\"Kentico.FormComponents.RichText.Initi" +
"alize\", {\r\n        bubbles: true,\r\n        detail: {\r\n            html: \"");

            
            #line 33 "..\..\Views\Shared\Kentico\FormComponents\RichText.cshtml"
                   // JavaScriptStringEncode escapes quotes, backslashes and other special
                   // characters so the value fits inside the surrounding double quotes. For
                   // example, He said "hi" becomes He said \"hi\". Html.Raw then stops Razor from
                   // HTML-encoding the escaped text a second time.
                   Write(Html.Raw(HttpUtility.JavaScriptStringEncode(Model.Value)));

            
            #line default
            #line hidden
WriteLiteral("\",\r\n        }\r\n    }));\r\n}());\r\n</script>\r\n");

        }
    }
}
#pragma warning restore 1591
