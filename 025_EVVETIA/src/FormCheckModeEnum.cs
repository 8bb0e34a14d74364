namespace EVVETIA
{
    /// <summary>
    /// Modes of the hotfix/upgrade form.
    /// </summary>
    public enum FormCheckModeEnum
    {
        /// <summary>
        /// Check all instances for available hotfixes and upgrades.
        /// </summary>
        Check = 0,

        /// <summary>
        /// Apply a hotfix or upgrade to the selected instances.
        /// </summary>
        HotfixUpgrade = 1,

        /// <summary>
        /// Update the installation files of the manager itself.
        /// </summary>
        UpdateFiles = 2
    }
}
