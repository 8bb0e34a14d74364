using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using WinAppFoundation;

namespace InstallationHelper
{
    /// <summary>
    /// Contains data about notification.
    /// </summary>
    public class NotificationInfo : AbstractSetupInfo
    {
        #region "Attribute constants"
        /// <summary>
        /// ATTR_ENABLED constant.
        /// </summary>
        private const string ATTR_ENABLED = "Enabled";
        /// <summary>
        /// ATTR_SERVER constant.
        /// </summary>
        private const string ATTR_SERVER = "Server";
        /// <summary>
        /// ATTR_USERNAME constant.
        /// </summary>
        private const string ATTR_USERNAME = "UserName";
        /// <summary>
        /// ATTR_PASSWORD constant.
        /// </summary>
        private const string ATTR_PASSWORD = "Password";
        /// <summary>
        /// ATTR_SSL constant.
        /// </summary>
        private const string ATTR_SSL = "SSL";
        /// <summary>
        /// ATTR_FROM constant.
        /// </summary>
        private const string ATTR_FROM = "From";
        /// <summary>
        /// ATTR_TO constant.
        /// </summary>
        private const string ATTR_TO = "To";
        /// <summary>
        /// ATTR_SUBJECT constant.
        /// </summary>
        private const string ATTR_SUBJECT = "Subject";
        /// <summary>
        /// ATTR_ATTACHLOGFILE constant.
        /// </summary>
        private const string ATTR_ATTACHLOGFILE = "AttachLogFile";
        #endregion


        #region "Properties"

        /// <summary>
        /// Gets or sets the SMTP server address.
        /// </summary>
        public string Server
        {
            get
            {
                return GetAttrValue<string>(ATTR_SERVER, false);
            }
            set
            {
                SetAttrValue(ATTR_SERVER, value);
            }
        }


        /// <summary>
        /// Gets or sets the user name used for SMTP authentication.
        /// </summary>
        public string UserName
        {
            get
            {
                return GetAttrValue<string>(ATTR_USERNAME, false);
            }
            set
            {
                SetAttrValue(ATTR_USERNAME, value);
            }
        }


        /// <summary>
        /// Gets or sets the password used for SMTP authentication.
        /// </summary>
        public string Password
        {
            get
            {
                return GetAttrValue<string>(ATTR_PASSWORD, false);
            }
            set
            {
                SetAttrValue(ATTR_PASSWORD, value);
            }
        }


        /// <summary>
        /// Gets or sets the email address of the sender of the notification emails.
        /// </summary>
        public string From
        {
            get
            {
                return GetAttrValue<string>(ATTR_FROM, true);
            }
            set
            {
                SetAttrValue(ATTR_FROM, value);
            }
        }


        /// <summary>
        /// Gets or sets the email address of the receipient the notification emails.
        /// </summary>
        public string To
        {
            get
            {
                return GetAttrValue<string>(ATTR_TO, true);
            }
            set
            {
                SetAttrValue(ATTR_TO, value);
            }
        }


        /// <summary>
        /// Gets or sets the subject of the notification emails.
        /// </summary>
        public string Subject
        {
            get
            {
                return GetAttrValue<string>(ATTR_SUBJECT, true);
            }
            set
            {
                SetAttrValue(ATTR_SUBJECT, value);
            } 
        }


        /// <summary>
        /// Gets or sets whether to use secure connection.
        /// </summary>
        public bool SSL
        {
            get
            {
                return GetAttrValue<bool>(ATTR_SSL, false);
            }
            set
            {
                SetAttrValue(ATTR_SSL, value);
            }
        }


        /// <summary>
        /// Gets or sets whether to attach installer log to notification emails.
        /// </summary>
        public bool AttachLogFile
        {
            get
            {
                return GetAttrValue<bool>(ATTR_ATTACHLOGFILE, false);
            }
            set
            {
                SetAttrValue(ATTR_ATTACHLOGFILE, value);
            }
        }


        /// <summary>
        /// Indicates whether the notification service is enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return GetAttrValue<bool>(ATTR_ENABLED, false);
            }
            set
            {
                SetAttrValue(ATTR_ENABLED, value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Creates new instance of notification node.
        /// </summary>
        /// <param name="profile">Current setup profile.</param>
        public NotificationInfo(InstallationProfile profile)
            : base("Notification", string.Empty, profile)
        {
        }
        #endregion


        #region "Methods"

        /// <summary>
        /// Loads the setup attributes from the XML node.
        /// </summary>
        /// <param name="node">XML node containing the setup information.</param>
        public override void LoadAttributes(XmlNode node)
        {
            InitializeAttribute(ATTR_ENABLED, false, node);
            InitializeAttribute(ATTR_SERVER, string.Empty, node);
            InitializeAttribute(ATTR_USERNAME, string.Empty, node);
            InitializeAttribute(ATTR_PASSWORD, string.Empty, node);
            InitializeAttribute(ATTR_SSL, false, node);
            InitializeAttribute(ATTR_FROM, string.Empty, node);
            InitializeAttribute(ATTR_TO, string.Empty, node);
            InitializeAttribute(ATTR_SUBJECT, string.Empty, node);
            InitializeAttribute(ATTR_ATTACHLOGFILE, true, node);
        }


        /// <summary>
        /// Checks if all setup attributes are valid.
        /// </summary>
        /// <returns>List of validation errors.</returns>
        protected override List<AbstractSetupAttribute> ValidateAttributesInternal(string attributeName = null)
        {
            var errors = base.ValidateAttributesInternal(ATTR_ENABLED);
            if ((errors == null) || (errors.Count == 0))
            {
                if (Enabled)
                {
                    errors = base.ValidateAttributesInternal();
                    if ((errors != null) && (errors.Count > 0))
                    {
                        Enabled = false;
                    }
                }
            }
            return errors;
        }

        #endregion
    }
}
