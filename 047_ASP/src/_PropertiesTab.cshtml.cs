#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;    
    using Kentico;
    using Kentico.Content.Web.Mvc.Routing;
    using Kentico.Forms.Web.Mvc;
    using Kentico.Web.Mvc;
    #nullable enable
    
    #line 1 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
    using CMS.Helpers;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
    using Kentico.Forms.Web.Mvc.Internal;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
    using Kentico.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.UI.HtmlControls;
    
    #nullable restore
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormBuilder/_PropertiesTab.cshtml")]
    public partial class _Page_Views_Shared_Kentico_FormBuilder__PropertiesTab_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.PropertiesPanel>
    {
        public _Page_Views_Shared_Kentico_FormBuilder__PropertiesTab_cshtml()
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


        #line 5 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
  
    var identifierGuid = Guid.NewGuid();
    string identifier = "propertiesFormId-" + identifierGuid;
    string boundaryElementId = "propertiesTab-" + identifierGuid;

#line default
#line hidden
WriteLiteral("\r\n");

WriteLiteral("<div");

WriteAttribute("id", Tuple.Create(" id=\"", 273), Tuple.Create("\"", 294)
, Tuple.Create(Tuple.Create("", 278), Tuple.Create<System.Object, System.Int32>(boundaryElementId
, 278), false)
);

WriteLiteral(">\r\n");

        #line 11 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
     using (Html.Kentico().BeginUpdatableForm(identifier, boundaryElementId, null, null, null,
        new Dictionary<string, object> { { "action", Url.Kentico().GetValidatePropertiesUrl(Model.InstanceIdentifier, Model.TypeIdentifier, Model.FormId, Model.FormFieldName) } }))
    {

#line default
#line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"ktc-form-builder-tab-content-header \"");

WriteLiteral(">\r\n");

WriteLiteral("            ");

        #line 14 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
       Write(Html.Kentico().FormBuilderSubmitButton(identifier, ResHelper.GetString("general.apply"), Guid.NewGuid()));

        #line default
        #line hidden
WriteLiteral("\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"ktc-form-builder-tab-content-inner-for-header\"");

WriteLiteral(" onscroll=\"shadowFormBuilderPanellHeader(this)\"");

WriteLiteral(">\r\n");

        #line 16 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
             foreach (var field in Model.PropertiesFormComponents)
            {
                var renderedField = Html.Kentico().FormField(field, SystemRenderingConfigurations.PropertiesEditorField);

        #line default
        #line hidden
        
        #line 18 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
           Write(renderedField);

        #line default
        #line hidden
        
        #line 19 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
            }

#line default
#line hidden
WriteLiteral("        </div>\r\n");

        #line 21 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
   Write(Html.Kentico().NotifyPropertiesValidated(Model, Html.ViewData.ModelState.IsValid));

        #line default
        #line hidden
        
        #line 22 "..\..\Views\Shared\Kentico\FormBuilder\_PropertiesTab.cshtml"
    }

#line default
#line hidden
WriteLiteral("</div>\r\n");

        }
    }
}
#pragma warning restore 1591
