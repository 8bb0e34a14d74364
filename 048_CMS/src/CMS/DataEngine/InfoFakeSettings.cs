using System;

namespace CMS.DataEngine
{
    /// <summary>
    /// Info object custom fake settings.
    /// </summary>
    public class InfoFakeSettings
    {
        #region "Internal variables"

        /// <summary>
        /// Inherited fields are included unless a caller turns this off.
        /// </summary>
        private bool mIncludeInheritedFields = true;

        #endregion


        #region "Properties"

        /// <summary>
        /// Default object type.
        /// </summary>
        public String ObjectType
        {
            get;
            set;
        }


        /// <summary>
        /// Default info object type.
        /// </summary>
        public Type Type
        {
            get;
            set;
        }


        /// <summary>
        /// Indicates whether include inherited fields in the fake.
        /// </summary>
        public bool IncludeInheritedFields
        {
            get
            {
                return mIncludeInheritedFields;
            }
            set
            {
                mIncludeInheritedFields = value;
            }
        }

        #endregion


        #region "Constructors"

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="type">Info object type</param>
        public InfoFakeSettings(Type type)
        {
            // ObjectType is left unset here and stays null until assigned.
            Type = type;
        }

        #endregion
    }
}
