using System.Data;

using CMS.DataEngine;

namespace CMS.OnlineForms
{
    /// <summary>
    /// On-line form.
    /// </summary>
    public class BizFormInfo : AbstractInfo<BizFormInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.form";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(null, OBJECT_TYPE, "CMS.Form", "FormID", null, null, "FormName", "FormName", null, null, null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Form ID.
        /// </summary>
        public virtual int FormID
        {
            get
            {
                return GetIntegerValue("FormID", 0);
            }
            set
            {
                SetValue("FormID", value);
            }
        }


        /// <summary>
        /// Form code name.
        /// </summary>
        public virtual string FormName
        {
            get
            {
                return GetStringValue("FormName", "");
            }
            set
            {
                SetValue("FormName", value);
            }
        }


        /// <summary>
        /// ID of the data class whose table keeps the form records.
        /// </summary>
        public virtual int FormClassID
        {
            get
            {
                return GetIntegerValue("FormClassID", 0);
            }
            set
            {
                SetValue("FormClassID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public BizFormInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public BizFormInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
