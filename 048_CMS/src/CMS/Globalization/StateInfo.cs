using System.Data;

using CMS.DataEngine;

namespace CMS.Globalization
{
    /// <summary>
    /// State of a country (table CMS_State).
    /// </summary>
    public class StateInfo : AbstractInfo<StateInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.state";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(StateInfoProvider), OBJECT_TYPE, "CMS.State", "StateID", null, null, "StateName", "StateDisplayName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// State ID.
        /// </summary>
        public virtual int StateID
        {
            get
            {
                return GetIntegerValue("StateID", 0);
            }
            set
            {
                SetValue("StateID", value);
            }
        }


        /// <summary>
        /// Code of the state (e.g. CA).
        /// </summary>
        public virtual string StateCode
        {
            get
            {
                return GetStringValue("StateCode", "");
            }
            set
            {
                SetValue("StateCode", value);
            }
        }


        /// <summary>
        /// Code name of the state.
        /// </summary>
        public virtual string StateName
        {
            get
            {
                return GetStringValue("StateName", "");
            }
            set
            {
                SetValue("StateName", value);
            }
        }


        /// <summary>
        /// Display name of the state.
        /// </summary>
        public virtual string StateDisplayName
        {
            get
            {
                return GetStringValue("StateDisplayName", "");
            }
            set
            {
                SetValue("StateDisplayName", value);
            }
        }


        /// <summary>
        /// ID of the country of the state.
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

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public StateInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public StateInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
