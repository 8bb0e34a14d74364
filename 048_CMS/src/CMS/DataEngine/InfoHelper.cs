namespace CMS.DataEngine
{
    /// <summary>
    /// Shared type information of the info objects.
    /// </summary>
    public static class InfoHelper
    {
        /// <summary>
        /// Type information of objects with no class and table of their own, the base of virtual object types.
        /// </summary>
        public static readonly ObjectTypeInfo UNKNOWN_TYPEINFO = new ObjectTypeInfo(null, "##UNKNOWN##", "Unknown", null, null, null, null, null, null, null, null, null) { IsVirtualObject = true };
    }
}
