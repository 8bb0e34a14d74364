using System;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Discount coupon (table COM_DiscountCoupon).
    /// </summary>
    public class DiscountCouponInfo : AbstractInfo<DiscountCouponInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "ecommerce.discountcoupon";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(DiscountCouponInfoProvider), OBJECT_TYPE, "COM.DiscountCoupon", "DiscountCouponID", null, null, "DiscountCouponCode", "DiscountCouponCode", null, "DiscountCouponSiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Discount coupon ID.
        /// </summary>
        public virtual int DiscountCouponID
        {
            get
            {
                return GetIntegerValue("DiscountCouponID", 0);
            }
            set
            {
                SetValue("DiscountCouponID", value);
            }
        }


        /// <summary>
        /// Code of the coupon.
        /// </summary>
        public virtual string DiscountCouponCode
        {
            get
            {
                return GetStringValue("DiscountCouponCode", "");
            }
            set
            {
                SetValue("DiscountCouponCode", value);
            }
        }


        /// <summary>
        /// ID of the site of the coupon.
        /// </summary>
        public virtual int DiscountCouponSiteID
        {
            get
            {
                return GetIntegerValue("DiscountCouponSiteID", 0);
            }
            set
            {
                SetValue("DiscountCouponSiteID", value);
            }
        }


        /// <summary>
        /// Start of the validity, DateTime.MinValue for none.
        /// </summary>
        public virtual DateTime DiscountCouponValidFrom
        {
            get
            {
                return GetDateTimeValue("DiscountCouponValidFrom", DateTime.MinValue);
            }
            set
            {
                SetValue("DiscountCouponValidFrom", (value == DateTime.MinValue) ? null : (object)value);
            }
        }


        /// <summary>
        /// End of the validity, DateTime.MinValue for none.
        /// </summary>
        public virtual DateTime DiscountCouponValidTo
        {
            get
            {
                return GetDateTimeValue("DiscountCouponValidTo", DateTime.MinValue);
            }
            set
            {
                SetValue("DiscountCouponValidTo", (value == DateTime.MinValue) ? null : (object)value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public DiscountCouponInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public DiscountCouponInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
