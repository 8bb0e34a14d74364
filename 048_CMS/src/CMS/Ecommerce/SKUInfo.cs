using System;
using System.Data;

using CMS.DataEngine;
using CMS.Helpers;

namespace CMS.Ecommerce
{
    /// <summary>
    /// Product (table COM_SKU).
    /// </summary>
    public class SKUInfo : AbstractInfo<SKUInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "ecommerce.sku";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(SKUInfoProvider), OBJECT_TYPE, "COM.SKU", "SKUID", null, null, "SKUName", "SKUName", null, "SKUSiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Product ID.
        /// </summary>
        public virtual int SKUID
        {
            get
            {
                return GetIntegerValue("SKUID", 0);
            }
            set
            {
                SetValue("SKUID", value);
            }
        }


        /// <summary>
        /// Name of the product.
        /// </summary>
        public virtual string SKUName
        {
            get
            {
                return GetStringValue("SKUName", "");
            }
            set
            {
                SetValue("SKUName", value);
            }
        }


        /// <summary>
        /// ID of the site of the product.
        /// </summary>
        public virtual int SKUSiteID
        {
            get
            {
                return GetIntegerValue("SKUSiteID", 0);
            }
            set
            {
                SetValue("SKUSiteID", value);
            }
        }


        /// <summary>
        /// Price of the product.
        /// </summary>
        public virtual double SKUPrice
        {
            get
            {
                return ValidationHelper.GetDoubleSystem(GetValue("SKUPrice"), 0);
            }
            set
            {
                SetValue("SKUPrice", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public SKUInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public SKUInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
