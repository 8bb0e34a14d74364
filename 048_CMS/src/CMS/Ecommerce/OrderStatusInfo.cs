using System.Data;

using CMS.DataEngine;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Order status (table COM_OrderStatus).
    /// </summary>
    public class OrderStatusInfo : AbstractInfo<OrderStatusInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "ecommerce.orderstatus";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(OrderStatusInfoProvider), OBJECT_TYPE, "COM.OrderStatus", "StatusID", null, null, "StatusName", "StatusDisplayName", null, "StatusSiteID", null, null);


        /// <summary>
        /// Provider of the order statuses.
        /// </summary>
        public static IOrderStatusInfoProvider Provider
        {
            get
            {
                return OrderStatusInfoProvider.ProviderObject;
            }
        }

        #endregion


        #region "Properties"

        /// <summary>
        /// Order status ID.
        /// </summary>
        public virtual int StatusID
        {
            get
            {
                return GetIntegerValue("StatusID", 0);
            }
            set
            {
                SetValue("StatusID", value);
            }
        }


        /// <summary>
        /// Code name of the status.
        /// </summary>
        public virtual string StatusName
        {
            get
            {
                return GetStringValue("StatusName", "");
            }
            set
            {
                SetValue("StatusName", value);
            }
        }


        /// <summary>
        /// Display name of the status.
        /// </summary>
        public virtual string StatusDisplayName
        {
            get
            {
                return GetStringValue("StatusDisplayName", "");
            }
            set
            {
                SetValue("StatusDisplayName", value);
            }
        }


        /// <summary>
        /// Color of the status, e.g. #00a000.
        /// </summary>
        public virtual string StatusColor
        {
            get
            {
                return GetStringValue("StatusColor", "");
            }
            set
            {
                SetValue("StatusColor", value);
            }
        }


        /// <summary>
        /// ID of the site of the status.
        /// </summary>
        public virtual int StatusSiteID
        {
            get
            {
                return GetIntegerValue("StatusSiteID", 0);
            }
            set
            {
                SetValue("StatusSiteID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public OrderStatusInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public OrderStatusInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
