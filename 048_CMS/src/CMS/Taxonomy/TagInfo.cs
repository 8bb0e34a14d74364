using System.Data;

using CMS.DataEngine;

namespace CMS.Taxonomy
{
    /// <summary>
    /// Tag of documents.
    /// </summary>
    public class TagInfo : AbstractInfo<TagInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "cms.tag";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(TagInfoProvider), OBJECT_TYPE, "CMS.Tag", "TagID", null, null, "TagName", "TagName", null, null, "TagGroupID", null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Tag ID.
        /// </summary>
        public virtual int TagID
        {
            get
            {
                return GetIntegerValue("TagID", 0);
            }
            set
            {
                SetValue("TagID", value);
            }
        }


        /// <summary>
        /// Tag name (HTML encoded).
        /// </summary>
        public virtual string TagName
        {
            get
            {
                return GetStringValue("TagName", "");
            }
            set
            {
                SetValue("TagName", value);
            }
        }


        /// <summary>
        /// ID of the tag group.
        /// </summary>
        public virtual int TagGroupID
        {
            get
            {
                return GetIntegerValue("TagGroupID", 0);
            }
            set
            {
                SetValue("TagGroupID", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public TagInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public TagInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
