using System.Data;

using CMS.DataEngine;

namespace CMS.Globalization
{
    /// <summary>
    /// Country (table CMS_Country).
    /// </summary>
    public class CountryInfo : AbstractInfo<CountryInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.country";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(CountryInfoProvider), OBJECT_TYPE, "CMS.Country", "CountryID", null, null, "CountryName", "CountryDisplayName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Country ID.
        /// </summary>
        public virtual int CountryID
        {
            get
            {
                return GetIntegerValue("CountryID", 0);
            }
            set
            {
                SetValue("CountryID", value);
            }
        }


        /// <summary>
        /// Code name of the country.
        /// </summary>
        public virtual string CountryName
        {
            get
            {
                return GetStringValue("CountryName", "");
            }
            set
            {
                SetValue("CountryName", value);
            }
        }


        /// <summary>
        /// Display name of the country.
        /// </summary>
        public virtual string CountryDisplayName
        {
            get
            {
                return GetStringValue("CountryDisplayName", "");
            }
            set
            {
                SetValue("CountryDisplayName", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public CountryInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public CountryInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
