using CMS.Helpers;
using CMS.PortalControls;
using CMS.PortalEngine;

using System;
using System.Web.UI.WebControls;

namespace CMS.SocialMedia
{
    /// <summary>
    /// Adds social network specific functionality to webparts, such as Cokkie Law compatibility etc.
    /// </summary>
    public abstract class SocialMediaAbstractWebPart : CMSAbstractWebPart
    {
        #region "Properties"

        /// <summary>
        /// Determines either to hide the content or not.
        /// </summary>
        public abstract bool HideContent
        {
            get;
            set;
        }
        #endregion


        #region "Public methods"

        /// <summary>
        /// Setups the control.
        /// </summary>
        protected abstract void SetupControl();


        /// <summary>
        /// OnPreRender.
        /// </summary>
        /// <param name="e">Parameters</param>
        protected override void OnPreRender(EventArgs e)
        {
            // The base pre-render runs first, so the cookie check has the last say on HideContent
            // and StopProcessing.
            base.OnPreRender(e);

            EnsureCookieLaw();
        }


        /// <summary>
        /// Data reloading.
        /// </summary>
        public override void ReloadData()
        {
            base.ReloadData();

            // Reloading re-applies the cookie check, and SetupControl may run once more in the
            // same request.
            EnsureCookieLaw();
        }
        #endregion


        #region "Private methods"

        /// <summary>
        /// Indicates that processing was stopped by the cookie check rather than earlier in the lifecycle.
        /// </summary>
        private bool mCookieLawStopped;


        /// <summary>
        /// Ensures Cookie Law compatibility.
        /// </summary>
        private void EnsureCookieLaw()
        {
            // Below the configured level, content is hidden, processing stops and SetupControl is
            // not called.
            if (CookieHelper.CurrentCookieLevel < SocialMediaHelper.SocialMediaCookieLevel)
            {
                HideContent = true;
                mCookieLawStopped |= !StopProcessing;
                StopProcessing = true;
                return;
            }

            if (StopProcessing && !mCookieLawStopped)
            {
                return;
            }

            HideContent = false;
            StopProcessing = false;
            mCookieLawStopped = false;
            SetupControl();
        }


        /// <summary>
        /// Hides content and shows label with error message.
        /// </summary>
        /// <param name="label">Label where error is shown.</param>
        /// <param name="message">Error message resource key.</param>
        protected void ShowError(Label label, string message)
        {
            HideContent = true;
            // Errors show only in editing modes. On the live site and in preview, the label is
            // left as it is.
            if (!ViewMode.IsLiveSite() && !ViewMode.IsPreview())
            {
                label.Visible = true;
                label.Text = GetString(message);
            }
        }
        #endregion
    }
}
