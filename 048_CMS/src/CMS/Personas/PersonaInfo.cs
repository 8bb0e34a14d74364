using System.Data;

using CMS.DataEngine;

namespace CMS.Personas
{
    /// <summary>
    /// Persona (table Personas_Persona).
    /// </summary>
    public class PersonaInfo : AbstractInfo<PersonaInfo>
    {
        #region "Type information"

        /// <summary>
        /// Object type.
        /// </summary>
        public const string OBJECT_TYPE = "personas.persona";


        /// <summary>
        /// Type information.
        /// </summary>
        public static ObjectTypeInfo TYPEINFO = new ObjectTypeInfo(typeof(PersonaInfoProvider), OBJECT_TYPE, "Personas.Persona", "PersonaID", null, null, "PersonaName", "PersonaDisplayName", null, "PersonaSiteID", null, null);

        #endregion


        #region "Properties"

        /// <summary>
        /// Persona ID.
        /// </summary>
        public virtual int PersonaID
        {
            get
            {
                return GetIntegerValue("PersonaID", 0);
            }
            set
            {
                SetValue("PersonaID", value);
            }
        }


        /// <summary>
        /// Code name of the persona.
        /// </summary>
        public virtual string PersonaName
        {
            get
            {
                return GetStringValue("PersonaName", "");
            }
            set
            {
                SetValue("PersonaName", value);
            }
        }


        /// <summary>
        /// Display name of the persona.
        /// </summary>
        public virtual string PersonaDisplayName
        {
            get
            {
                return GetStringValue("PersonaDisplayName", "");
            }
            set
            {
                SetValue("PersonaDisplayName", value);
            }
        }


        /// <summary>
        /// ID of the site the persona belongs to.
        /// </summary>
        public virtual int PersonaSiteID
        {
            get
            {
                return GetIntegerValue("PersonaSiteID", 0);
            }
            set
            {
                SetValue("PersonaSiteID", value);
            }
        }


        /// <summary>
        /// URL of the persona picture, empty for the default picture.
        /// </summary>
        public virtual string PersonaPictureUrl
        {
            get
            {
                return GetStringValue("PersonaPictureUrl", "");
            }
            set
            {
                SetValue("PersonaPictureUrl", value);
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        public PersonaInfo()
            : base(TYPEINFO)
        {
        }


        /// <summary>
        /// Constructor, loads the values from the data row.
        /// </summary>
        /// <param name="dr">Data row with the values</param>
        public PersonaInfo(DataRow dr)
            : base(TYPEINFO, dr)
        {
        }

        #endregion
    }
}
