using System;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Payment option (table COM_PaymentOption).
    /// </summary>
    public class PaymentOptionInfo : AbstractInfo<PaymentOptionInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "ecommerce.paymentoption";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(PaymentOptionInfoProvider), OBJECT_TYPE, "COM.PaymentOption", "PaymentOptionID", null, null, "PaymentOptionName", "PaymentOptionDisplayName", null, "PaymentOptionSiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Payment option ID.
        /// </summary>
        public virtual int PaymentOptionID
        {
            get
            {
                return GetIntegerValue("PaymentOptionID", 0);
            }
            set
            {
                SetValue("PaymentOptionID", value);
            }
        }


        /// <summary>
        /// Code name of the payment option.
        /// </summary>
        public virtual string PaymentOptionName
        {
            get
            {
                return GetStringValue("PaymentOptionName", "");
            }
            set
            {
                SetValue("PaymentOptionName", value);
            }
        }


        /// <summary>
        /// Display name of the payment option.
        /// </summary>
        public virtual string PaymentOptionDisplayName
        {
            get
            {
                return GetStringValue("PaymentOptionDisplayName", "");
            }
            set
            {
                SetValue("PaymentOptionDisplayName", value);
            }
        }


        /// <summary>
        /// ID of the site of the payment option.
        /// </summary>
        public virtual int PaymentOptionSiteID
        {
            get
            {
                return GetIntegerValue("PaymentOptionSiteID", 0);
            }
            set
            {
                SetValue("PaymentOptionSiteID", value);
            }
        }


        /// <summary>
        /// URL of the payment gateway.
        /// </summary>
        public virtual string PaymentOptionPaymentGateUrl
        {
            get
            {
                return GetStringValue("PaymentOptionPaymentGateUrl", "");
            }
            set
            {
                SetValue("PaymentOptionPaymentGateUrl", value);
            }
        }


        /// <summary>
        /// Class name of the payment gateway provider.
        /// </summary>
        public virtual string PaymentOptionClassName
        {
            get
            {
                return GetStringValue("PaymentOptionClassName", "");
            }
            set
            {
                SetValue("PaymentOptionClassName", value);
            }
        }


        /// <summary>
        /// Assembly name of the payment gateway provider.
        /// </summary>
        public virtual string PaymentOptionAssemblyName
        {
            get
            {
                return GetStringValue("PaymentOptionAssemblyName", "");
            }
            set
            {
                SetValue("PaymentOptionAssemblyName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public PaymentOptionInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public PaymentOptionInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
