/*
 * Renders a bare HTML page whose script sends a sign-in token, received by window message, to the
 * site's authentication endpoint. The script drops a message unless its data key is
 * AUTHENTICATE_MVC_FRAME_POST_MESSAGE and its origin hostname is in Model.AllowedHostnames.
 * Otherwise it posts the token as JSON to Model.AuthenticationEndpoint. On a 2xx response it
 * messages the parent window back at the sender's origin.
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
    
    #line hidden
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Shared/Kentico/Authentication/AuthenticationIframe.cshtml")]
    public class _Page_Views_Shared_Kentico_Authentication_AuthenticationIframe_cshtml : System.Web.Mvc.WebViewPage<Kentico.Content.Web.Mvc.Internal.AuthenticationIframeModel>
    {
        public _Page_Views_Shared_Kentico_Authentication_AuthenticationIframe_cshtml()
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
            
            #line 1 "..\..\Views\Shared\Kentico\Authentication\AuthenticationIframe.cshtml"
   // Setting Layout to null keeps any shared layout from wrapping this page, so the response is
   // only the minimal document written below.
   Layout = null; 

            
            #line default
            #line hidden
WriteLiteral("\r\n\r\n");

WriteLiteral("\r\n");

WriteLiteral("<!DOCTYPE html>\r\n<html");

WriteLiteral(" lang=\"\"");

WriteLiteral(">\r\n<head>\r\n    <title>.</title>\r\n    <script>\r\nwindow.addEventListener(\'message\', (" +
"event) => {\r\n\r\n    if (event.data?.key !== \'AUTHENTICATE_MVC_FRAME_POST_MESSAGE\') " +
"{\r\n        return;\r\n    }\r\n\r\n    // Accept post messages from all possible site admin U" +
"RLs for all cultures (accepting other cultures is needed for culture switching in " +
"the Pages application)\r\n    // The port is not taken into the consideration here to" +
" ease the logic a bit.\r\n    const allowedAdminHostnames = [\'");

            
            #line 17 "..\..\Views\Shared\Kentico\Authentication\AuthenticationIframe.cshtml"
                                 // Html.Raw keeps Razor from HTML-encoding the names. Joining them
                                 // with ',' between the quotes written on either side forms a
                                 // JavaScript array literal: hostnames x and y give ['x','y']. An
                                 // empty list gives an array holding one empty string.
                                 Write(Html.Raw(string.Join("','", Model.AllowedHostnames)));

            
            #line default
            #line hidden
// The check compares hostnames only and ignores case, so scheme and port play no part. A rejected
// origin is logged to the console and its message is dropped without a reply.
WriteLiteral(@"'];
    let originUrl = new URL(event.origin);
    if (!allowedAdminHostnames.some(hostname => hostname.toLowerCase() == originUrl.hostname.toLowerCase())) {
        console.error(`The administration origin '${originUrl.hostname}' is not registerred as an admin domain.`);
        return;
    }

    fetch('");

            
            #line 25 "..\..\Views\Shared\Kentico\Authentication\AuthenticationIframe.cshtml"
      // The endpoint goes through Razor's default HTML encoding and lands inside the single-quoted
      // fetch URL.
      Write(Model.AuthenticationEndpoint);

            
            #line default
            #line hidden
// The parent is notified only when response.ok is true, and only at event.origin. A failed request
// sends nothing back.
WriteLiteral(@"', {
        method: 'POST',
        headers: {
            'Content-Type': 'application/json'
        },
        body: JSON.stringify({ signInToken: event.data.token }),
    })
    .then((response) => {
        if (response.ok) {
            // Let the parent administration frame know that the authentication process has completed
            window.parent.postMessage('AUTHENTICATED_MVC_FRAME_POST_MESSAGE', event.origin);
        };
    });

}, false);
    </script>
</head>
<body>
</body>
</html>");

        }
    }
}
#pragma warning restore 1591
