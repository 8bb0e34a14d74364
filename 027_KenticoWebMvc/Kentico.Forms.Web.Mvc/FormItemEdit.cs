using System.Collections.Generic;

namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Model of the form builder's screen for editing one submitted form item.
    /// </summary>
    public class FormItemEdit
    {
        /// <summary>
        /// Gets or sets the URL the form posts to.
        /// </summary>
        public string SubmitUrl
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether the notification e-mail is sent on save.
        /// </summary>
        public bool SendNotificationEmail
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether the auto-responder e-mail is sent on save.
        /// </summary>
        public bool SendAutoResponderEmail
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets whether the changes-saved message is shown.
        /// </summary>
        public bool ChangesSavedMessage
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the fields of the form item.
        /// </summary>
        public IEnumerable<FormComponent> FormComponents
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the ID of the form.
        /// </summary>
        public int FormId
        {
            get;
            set;
        }


        /// <summary>
        /// Gets or sets the ID of the form item.
        /// </summary>
        public int FormItemId
        {
            get;
            set;
        }
    }
}

