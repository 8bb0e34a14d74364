namespace CMS.Helpers.Internal
{
    #region "AngularVersionEnum enumeration"

    /// <summary>
    /// Angular JS version
    /// </summary>
	public enum AngularVersionEnum
	{
        /// <summary>
        /// Angular 1.2.20
        /// </summary>
        [EnumStringRepresentation("angular")]
        Version_1_2_20 = 0,

        /// <summary>
        /// Angular 1.4.5
        /// </summary>
        [EnumStringRepresentation("angular-1.4.5")]
        Version_1_4_5 = 1
	}

    #endregion
}
