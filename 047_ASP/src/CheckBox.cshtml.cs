/*
 * Renders a form builder check box as a ktc-checkbox span that holds the input bound to
 * Model.Value and a label tied to that input. The editor HTML attributes read from ViewData go
 * onto the input, and their title is also copied onto the span. The tooltip therefore covers the
 * label text as well.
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
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormComponents/CheckBox.cshtml")]
    public class _Page_Views_Shared_Kentico_FormComponents__CheckBox_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.CheckBoxComponent>
    {
        public _Page_Views_Shared_Kentico_FormComponents__CheckBox_cshtml()
        {
        }
        /// <summary>
        /// Gives the view the HttpApplication of the current request through its Context.
        /// </summary>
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

            
            #line 5 "..\..\Views\Shared\Kentico\FormComponents\CheckBox.cshtml"
  
    // These attributes come from the form builder and are handed unchanged to CheckBoxFor below.
    var htmlAttributes = ViewData.Kentico().GetEditorHtmlAttributes();
    // When the dictionary has no title, the span still gets a title attribute, holding an empty
    // string.
    var tooltip = htmlAttributes.TryGetValue("title", out var tooltipString) ? tooltipString : string.Empty;

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n<span");

WriteLiteral(" class=\"ktc-checkbox\"");

WriteAttribute("title", Tuple.Create(" title=\"", 266), Tuple.Create("\"", 284)
, Tuple.Create(Tuple.Create("", 274), Tuple.Create<System.Object, System.Int32>(tooltip
, 274), false)
);

WriteLiteral(">\r\n");

WriteLiteral("    ");

            
            #line 10 "..\..\Views\Shared\Kentico\FormComponents\CheckBox.cshtml"
// CheckBoxFor binds Value, and ASP.NET MVC also writes a hidden false input so that an unchecked
// box still posts a value.
Write(Html.CheckBoxFor(m => m.Value, htmlAttributes));

            
            #line default
            #line hidden
WriteLiteral("\r\n    <label");

WriteAttribute("for", Tuple.Create(" for=\"", 351), Tuple.Create("\"", 382)
, Tuple.Create(Tuple.Create("", 357), Tuple.Create<System.Object, System.Int32>(Html.IdFor(x => x.Value)
, 357), false)
);

WriteLiteral(">");

            
            #line 11 "..\..\Views\Shared\Kentico\FormComponents\CheckBox.cshtml"
                      // Blank or whitespace Text yields a non-breaking space so the label keeps
                      // its height. Any other text is passed through ResHelper.LocalizeString and
                      // written without HTML encoding.
                      Write(string.IsNullOrWhiteSpace(Model.Properties.Text) ? Html.Raw("&nbsp;") : new HtmlString(ResHelper.LocalizeString(Model.Properties.Text)));

            
            #line default
            #line hidden
WriteLiteral("</label>\r\n</span>\r\n");

        }
    }
}
#pragma warning restore 1591
