using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using CMS.Base;
using CMS.Base.Web.UI;
using CMS.Helpers;

namespace CMS.DocumentEngine.Web.UI
{
    [ToolboxItem(false)]
    public class LightboxExtender : WebControl, INamingContainer, ICallbackEventHandler
    {
        #region "Events & delegates"

        public delegate string ItemSelectedEventHandler(string selectedItem);

        public event ItemSelectedEventHandler OnItemSelected;

        #endregion


        #region "Variables"

        private StringBuilder script;
        private string linkedCSS = string.Empty;


        /// <summary>
        /// The path to external scripts.
        /// </summary>
        private string mLightBoxExternalScriptPath = "~/App_Themes/Global/";


        /// <summary>
        /// Opacity of the overlay.
        /// </summary>
        private float mLightBoxOverlayOpacity = 0.80f;


        /// <summary>
        /// Turn the animation of the lightbox on or off.
        /// </summary>
        private bool mLightBoxAnimate = true;


        /// <summary>
        /// The resize speed of the resize effect.
        /// </summary>
        private int mLightBoxResizeSpeed = 7;


        /// <summary>
        /// The width of the border around the lightbox.
        /// </summary>
        private int mLightBoxBorderSize = 10;


        /// <summary>
        /// The time between loading an image and showing the lightbox.
        /// </summary>
        private int mLightBoxLoadDelay = 250;


        string output = string.Empty;

        #endregion


        #region "Public properties"

        /// <summary>
        /// Indicates if custom processing should be stopped.
        /// </summary>
        public bool StopProcessing { get; set; }


        /// <summary>
        /// Indicates if control should consider collision with MooTools library.
        /// </summary>
        public bool CheckCollision { get; set; }


        /// <summary>
        /// The path to external scripts.
        /// </summary>
        public string LightBoxExternalScriptPath
        {
            get
            {
                return mLightBoxExternalScriptPath;
            }
            set
            {
                mLightBoxExternalScriptPath = value;
            }
        }


        /// <summary>
        /// Opacity of the overlay.
        /// </summary>
        public float LightBoxOverlayOpacity
        {
            get
            {
                return mLightBoxOverlayOpacity;
            }
            set
            {
                mLightBoxOverlayOpacity = value;
            }
        }


        /// <summary>
        /// Turn the animation of the lightbox on or off.
        /// </summary>
        public bool LightBoxAnimate
        {
            get
            {
                return mLightBoxAnimate;
            }
            set
            {
                mLightBoxAnimate = value;
            }
        }


        /// <summary>
        /// The default width of the lightbox image.
        /// </summary>
        public int LightBoxWidth { get; set; }


        /// <summary>
        /// The default height of the lightbox image.
        /// </summary>
        public int LightBoxHeight { get; set; }


        /// <summary>
        /// The resize speed of the resize effect.
        /// </summary>
        public int LightBoxResizeSpeed
        {
            get
            {
                return mLightBoxResizeSpeed;
            }
            set
            {
                mLightBoxResizeSpeed = value;
            }
        }


        /// <summary>
        /// The width of the border around the lightbox.
        /// </summary>
        public int LightBoxBorderSize
        {
            get
            {
                return mLightBoxBorderSize;
            }
            set
            {
                mLightBoxBorderSize = value;
            }
        }


        /// <summary>
        /// The path to the loading image.
        /// </summary>
        public string LightBoxLoadingImg { get; set; }


        /// <summary>
        /// The path to the close image.
        /// </summary>
        public string LightBoxCloseImg { get; set; }


        /// <summary>
        /// The path to the left navigation button.
        /// </summary>
        public string LightBoxPrevImg { get; set; }


        /// <summary>
        /// The path to the right navigation button.
        /// </summary>
        public string LightBoxNextImg { get; set; }


        /// <summary>
        /// If true, the left and right navigation buttons will be always visible.
        /// </summary>
        public bool LightBoxPermanentNavigation { get; set; }


        /// <summary>
        /// The time between loading an image and showing the lightbox.
        /// </summary>
        public int LightBoxLoadDelay
        {
            get
            {
                return mLightBoxLoadDelay;
            }
            set
            {
                mLightBoxLoadDelay = value;
            }
        }


        /// <summary>
        /// If set group is used instead all fancybox link into array.
        /// </summary>
        public string LightBoxGroup { get; set; }

        #endregion


        #region "Constructor"

        public LightboxExtender()
        {
            // Default opened image loading
            LightBoxLoadingImg = UIHelper.GetImageUrl(Page, "Design/Controls/Extenders/Lightbox/loading.gif");

            // Default close image
            LightBoxCloseImg = UIHelper.GetImageUrl(Page, "Design/Controls/Extenders/Lightbox/close.gif");

            // Default image for button Prev
            LightBoxPrevImg = UIHelper.GetImageUrl(Page, "Design/Controls/Extenders/Lightbox/prev.gif");

            // Default image for button Next
            LightBoxNextImg = UIHelper.GetImageUrl(Page, "Design/Controls/Extenders/Lightbox/next.gif");
        }

        #endregion


        #region "Public methods"

        public string RaiseOnItemSelected(string selectedItem)
        {
            if (OnItemSelected != null)
            {
                return OnItemSelected(selectedItem);
            }
            return null;
        }

        #endregion


        #region "OnPreRender() and init control"

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            if (ScriptHelper.IsMooToolsRegistered() && CheckCollision)
            {
                // Show message that fancybox collides with MooTools lib
                Label lblError = new Label();
                lblError.EnableViewState = false;
                lblError.CssClass = "ErrorLabel";
                lblError.Text = ResHelper.GetString("javascript.prototypemootools");

                Controls.Add(lblError);
            }
            else
            {
                InitControls();

                if (!StopProcessing && (script != null))
                {
                    // Add CSS to CMSHeader
                    Page.Header.Controls.Add(new LiteralControl(linkedCSS + script));
                }
            }
        }


        #endregion


        #region "Control loading"

        /// <summary>
        /// Initializes the controls and add headers.
        /// </summary>
        private void InitControls()
        {
            if (!StopProcessing)
            {
                // Init scripts and links
                ScriptHelper.RegisterLightbox(Page, this, LightBoxGroup);

                // Add lightbox CSS
                string lightboxCss = CssLinkHelper.GetPhysicalCssUrl(LightBoxExternalScriptPath + "lightbox.css");
                linkedCSS = CssLinkHelper.GetCssFileLink(lightboxCss) + "\n";


                script = new StringBuilder(512);

                // Write styles
                script.Append("<style type=\"text/css\"> \n");
                script.Append("#prevLink:hover, #prevLink:visited:hover { background: url(" + ResolveUrl(LightBoxPrevImg) + ") left 15% no-repeat; } \n");
                script.Append("#nextLink:hover, #nextLink:visited:hover { background: url(" + ResolveUrl(LightBoxNextImg) + ") right 15% no-repeat; } \n ");

                if (LightBoxPermanentNavigation)
                {
                    script.Append("#prevLink, #prevLink:visited { background: url(" + ResolveUrl(LightBoxPrevImg) + ") left 15% no-repeat; } \n");
                    script.Append("#nextLink, #nextLink:visited { background: url(" + ResolveUrl(LightBoxNextImg) + ") right 15% no-repeat; } \n ");
                }

                script.Append("</style> \n");


                // Set properties
                string initScript = ScriptHelper.GetScript(
                    "var overlayOpacity = " + LightBoxOverlayOpacity.ToString().Replace(",", ".") + "; \n" +
                    "var animate = " + LightBoxAnimate.ToString().ToLowerCSafe() + "; \n" +
                    "var resizeSpeed = " + LightBoxResizeSpeed + "; \n" +
                    "var borderSize = " + LightBoxBorderSize + "; \n" +
                    "var windowWidth = " + LightBoxWidth + "; \n" +
                    "var windowHeight = " + LightBoxHeight + "; \n" +
                    "var predefWidth = " + LightBoxWidth + "; \n" +
                    "var predefHeight = " + LightBoxHeight + "; \n" +
                    "var loadDelay = " + LightBoxLoadDelay + "; \n" +
                    "var fileLoadingImage = '" + ResolveUrl(LightBoxLoadingImg) + "'; \n" +
                    "var fileBottomNavCloseImage = '" + ResolveUrl(LightBoxCloseImg) + "'; \n" +
                    "initGlobalVars(); \n");

                ScriptHelper.RegisterClientScriptBlock(this, typeof(string), "LightboxProperties", initScript);
                ScriptHelper.RegisterStartupScript(this, typeof(string), "LightboxProperties", ScriptHelper.GetScript("Lightbox.prototype.updateImageList();"));
            }
        }

        #endregion


        #region ICallbackEventHandler Members

        public string GetCallbackResult()
        {
            return output;
        }


        public void RaiseCallbackEvent(string eventArgument)
        {
            output = RaiseOnItemSelected(eventArgument);
        }

        #endregion
    }
}
