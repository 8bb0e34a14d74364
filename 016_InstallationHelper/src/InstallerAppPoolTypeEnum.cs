/*
 * Defines three application pool kinds as enum values, numbered from zero.
 */
namespace InstallationHelper
{
    public enum InstallerAppPoolTypeEnum
    {
        /// <summary>
        /// Native is first, so it is the enum's default value.
        /// </summary>
        Native,
        Classic,
        Integrated
    }
}
