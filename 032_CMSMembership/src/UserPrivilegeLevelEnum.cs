using CMS.Helpers;

namespace CMS.Membership
{
    /// <summary>
    /// User privilege level.
    /// </summary>
    public enum UserPrivilegeLevelEnum
    {
        /// <summary>
        /// None.
        /// </summary>
        [EnumStringRepresentation("None")]
        None = 0,

        /// <summary>
        /// Editor.
        /// </summary>
        [EnumStringRepresentation("Editor")]
        Editor = 1,

        /// <summary>
        /// Admin.
        /// </summary>
        [EnumStringRepresentation("Admin")]
        Admin = 2,

        /// <summary>
        /// Global admin.
        /// </summary>
        [EnumStringRepresentation("GlobalAdmin")]
        GlobalAdmin = 3
    }
}
