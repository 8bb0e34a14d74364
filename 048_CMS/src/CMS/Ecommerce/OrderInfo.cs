using System;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Order (table COM_Order).
    /// </summary>
    public class OrderInfo : AbstractInfo<OrderInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "ecommerce.order";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(OrderInfoProvider), OBJECT_TYPE, "COM.Order", "OrderID", null, null, null, null, null, "OrderSiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Order ID.
        /// </summary>
        public virtual int OrderID
        {
            get
            {
                return GetIntegerValue("OrderID", 0);
            }
            set
            {
                SetValue("OrderID", value);
            }
        }


        /// <summary>
        /// ID of the site of the order.
        /// </summary>
        public virtual int OrderSiteID
        {
            get
            {
                return GetIntegerValue("OrderSiteID", 0);
            }
            set
            {
                SetValue("OrderSiteID", value);
            }
        }


        /// <summary>
        /// Total price of the order.
        /// </summary>
        public virtual double OrderTotalPrice
        {
            get
            {
                return ValidationHelper.GetDoubleSystem(GetValue("OrderTotalPrice"), 0);
            }
            set
            {
                SetValue("OrderTotalPrice", value);
            }
        }


        /// <summary>
        /// Indicates if the order is paid.
        /// </summary>
        public virtual bool OrderIsPaid
        {
            get
            {
                return GetBooleanValue("OrderIsPaid", false);
            }
            set
            {
                SetValue("OrderIsPaid", value);
            }
        }


        /// <summary>
        /// Payment result of the order, as XML; empty if there is none.
        /// </summary>
        public virtual string OrderPaymentResultXml
        {
            get
            {
                return GetStringValue("OrderPaymentResultXml", "");
            }
            set
            {
                SetValue("OrderPaymentResultXml", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public OrderInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
