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
    
    #line 1 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
    using CMS.Base.Web.UI;
    
    #line default
    #line hidden
    
    #line 2 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
    using CMS.Helpers;
    
    #line default
    #line hidden
    
    #line 3 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
    using Kentico.Forms.Web.Mvc.Internal;
    
    #line default
    #line hidden
    
    #line 4 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
    using Kentico.Web.Mvc;
    
    #line default
    #line hidden
    using System.Web.UI.HtmlControls;
    
    #nullable restore
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/FormBuilder/FormItemEditForm.cshtml")]
    public partial class _Page_Views_Shared_Kentico_FormBuilder_FormItemEditForm_cshtml : System.Web.Mvc.WebViewPage<Kentico.Forms.Web.Mvc.FormItemEdit>
    {
        public _Page_Views_Shared_Kentico_FormBuilder_FormItemEditForm_cshtml()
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


        #line 6 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
  
    var formFieldRenderingConfiguration = SystemRenderingConfigurations.PreviewField;
    const string identifier = "formItemEdit";
    string boundaryElementId = "formItemEditDiv";

#line default
#line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("<div");

WriteAttribute("id", Tuple.Create(" id=\"", 264), Tuple.Create("\"", 280)
, Tuple.Create(Tuple.Create("", 269), Tuple.Create<System.Object, System.Int32>(boundaryElementId
, 269), false)
);

WriteLiteral(">\r\n");


        #line 11 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
 using (Html.Kentico().BeginUpdatableForm(identifier, boundaryElementId, null, null, null, new Dictionary<string, object> { { "action", Model.SubmitUrl } }))
{
    

        #line default
        #line hidden
        
        #line 13 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
Write(Html.AntiForgeryToken());

        #line default
        #line hidden
WriteLiteral("        <div");

WriteLiteral(" class=\"ktc-header-panel\"");

WriteLiteral(">\r\n            <table");

WriteLiteral(" cellspacing=\"0\"");

WriteLiteral(" cellpadding=\"0\"");

WriteLiteral(" border=\"0\"");

WriteLiteral(">\r\n                <tbody>\r\n                    <tr>\r\n                        <td>\r\n     " +
"                       <span");

WriteLiteral(" class=\"ktc-checkbox\"");

WriteLiteral(">\r\n                                <input");

WriteAttribute("id", Tuple.Create(" id=\"", 779), Tuple.Create("\"", 820)
, Tuple.Create(Tuple.Create("", 784), Tuple.Create<System.Object, System.Int32>(nameof(Model.SendNotificationEmail)
, 784), false)
);

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" ");

        #line 18 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
if (Model.SendNotificationEmail) {

        #line default
        #line hidden
WriteLiteral(" ");

WriteLiteral(" checked ");

WriteLiteral(" ");

        #line 18 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                                                                    
}

        #line default
        #line hidden
WriteLiteral("                                       name=\"");

        #line 19 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                       Write(nameof(Model.SendNotificationEmail));

        #line default
        #line hidden
WriteLiteral("\" value=\"true\" ");

        #line 19 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                                                                                                  Write("data-ktc-notobserved-element");

        #line default
        #line hidden
WriteLiteral(" />\r\n");

WriteLiteral("                                ");

        #line 20 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                           Write(Html.LabelFor(m => m.SendNotificationEmail, ResHelper.GetString("bizform.sendnotification")));

        #line default
        #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("name", Tuple.Create(" name=\"", 1267), Tuple.Create("\"", 1310)
, Tuple.Create(Tuple.Create("", 1274), Tuple.Create<System.Object, System.Int32>(nameof(Model.SendNotificationEmail)
, 1274), false)
);

WriteLiteral(" value=\"false\"");

WriteLiteral(" checked />\r\n                            </span>\r\n                        </td>\r\n " +
"                       <td");

WriteLiteral(" style=\"width: 20px;\"");

WriteLiteral(">&nbsp;</td>\r\n                        <td>\r\n                            <span" +
"");

WriteLiteral(" class=\"ktc-checkbox\"");

WriteLiteral(">\r\n                                <input");

WriteAttribute("id", Tuple.Create(" id=\"", 1593), Tuple.Create("\"", 1635)
, Tuple.Create(Tuple.Create("", 1598), Tuple.Create<System.Object, System.Int32>(nameof(Model.SendAutoResponderEmail)
, 1598), false)
);

WriteLiteral(" type=\"checkbox\"");

WriteLiteral(" ");

        #line 26 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
if (Model.SendAutoResponderEmail) {

        #line default
        #line hidden
WriteLiteral(" ");

WriteLiteral(" checked ");

WriteLiteral(" ");

        #line 26 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                                                                     
}

        #line default
        #line hidden
WriteLiteral("                                       name=\"");

        #line 27 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                       Write(nameof(Model.SendAutoResponderEmail));

        #line default
        #line hidden
WriteLiteral("\" value=\"true\" ");

        #line 27 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                                                                                                                     Write("data-ktc-notobserved-element");

        #line default
        #line hidden
WriteLiteral(" />\r\n");

WriteLiteral("                                ");

        #line 28 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                           Write(Html.LabelFor(m => m.SendAutoResponderEmail, ResHelper.GetString("bizform.sendautoresponder")));

        #line default
        #line hidden
WriteLiteral("\r\n                                <input");

WriteLiteral(" type=\"hidden\"");

WriteAttribute("name", Tuple.Create(" name=\"", 2085), Tuple.Create("\"", 2129)
, Tuple.Create(Tuple.Create("", 2092), Tuple.Create<System.Object, System.Int32>(nameof(Model.SendAutoResponderEmail)
, 2092), false)
);

WriteLiteral(" value=\"false\"");

WriteLiteral(" checked />\r\n                            </span>\r\n                        </td>\r\n " +
"                   </tr>\r\n                </tbody>\r\n            </table>\r\n        </" +
"div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"ktc-header-actions-container\"");

WriteLiteral(">\r\n            <input");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"ktc-btn ktc-btn-primary\"");

WriteAttribute("value", Tuple.Create(" value=\"", 2432), Tuple.Create("\"", 2476)
, Tuple.Create(Tuple.Create("", 2440), Tuple.Create<System.Object, System.Int32>(ResHelper.GetString("general.save")
, 2440), false)
);

WriteLiteral(" />\r\n        </div>\r\n");

WriteLiteral("        <div");

WriteLiteral(" class=\"ktc-padding-100\"");

WriteLiteral(">\r\n");

        #line 39 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
             if (!ViewData.ModelState.IsValid)
            {

#line default
#line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"ktc-alert ktc-alert-error\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"ktc-alert-icon\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"icon-times-circle\"");

WriteLiteral("></i>\r\n                        <span");

WriteLiteral(" class=\"ktc-sr-only\"");

WriteLiteral(">Error</span>\r\n                    </span>\r\n                    <div");

WriteLiteral(" class=\"ktc-alert-label\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

        #line 46 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                   Write(ResHelper.GetString("general.errorvalidationerror"));

        #line default
        #line hidden
WriteLiteral("\r\n                        <br />\r\n                        <br />\r\n");

WriteLiteral("                        ");

        #line 49 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                   Write(Html.Kentico().ValidationSummary(Model.FormComponents));

        #line default
        #line hidden
WriteLiteral("\r\n                    </div>\r\n                </div>\r\n");

        #line 52 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
            }

#line default
#line hidden
WriteLiteral("            ");

        #line 53 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
       if (Model.ChangesSavedMessage)
        {

#line default
#line hidden
WriteLiteral("                <div");

WriteLiteral(" class=\"ktc-alert ktc-alert-success\"");

WriteLiteral(" style=\"position: relative !important;\"");

WriteLiteral(">\r\n                    <span");

WriteLiteral(" class=\"ktc-alert-icon\"");

WriteLiteral(">\r\n                        <i");

WriteLiteral(" class=\"icon-check-circle\"");

WriteLiteral("></i>\r\n                        <span");

WriteLiteral(" class=\"ktc-sr-only\"");

WriteLiteral(">Success</span>\r\n                    </span>\r\n                    <span");

WriteLiteral(" class=\"ktc-alert-label\"");

WriteLiteral(">\r\n");

WriteLiteral("                        ");

        #line 61 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                   Write(ResHelper.GetString("general.changessaved"));

        #line default
        #line hidden
WriteLiteral("\r\n                    </span>\r\n                </div>\r\n");

        #line 64 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
            }

#line default
#line hidden
WriteLiteral("            <div");

WriteLiteral(" class=\"ktc-form-horizontal\"");

WriteLiteral(">\r\n                <div");

WriteLiteral(" class=\"ktc-editing-form-design-mode ktc-editing-form-category-fields\"");

WriteLiteral(">\r\n\r\n");

        #line 68 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
                    
                        var fields = Html.Kentico().FormFields(Model.FormComponents, formFieldRenderingConfiguration);
                    

#line default
#line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("                    ");

        #line 72 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
               Write(fields);

        #line default
        #line hidden
WriteLiteral("\r\n                </div>\r\n            </div>\r\n");

WriteLiteral("            ");

        #line 75 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
       Write(Html.HiddenFor(m => m.FormId));

        #line default
        #line hidden
WriteLiteral("\r\n");

WriteLiteral("            ");

        #line 76 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
       Write(Html.HiddenFor(m => m.FormItemId));

        #line default
        #line hidden
WriteLiteral("\r\n        </div>\r\n");

        #line 78 "..\..\Views\Shared\Kentico\FormBuilder\FormItemEditForm.cshtml"
}

#line default
#line hidden
WriteLiteral("</div>");

        }
    }
}
#pragma warning restore 1591
