namespace EVVETIA
{
    /// <summary>
    /// Steps of the uninstall wizard; the values give the panel names (pnlStep1..4).
    /// </summary>
    public enum UninstallStepEnum
    {
        /// <summary>
        /// The list of instances to uninstall is confirmed.
        /// </summary>
        ConfirmList = 1,

        /// <summary>
        /// What is removed is chosen.
        /// </summary>
        UninstallationType = 2,

        /// <summary>
        /// The uninstallation runs.
        /// </summary>
        UninstallationRunning = 3,

        /// <summary>
        /// The uninstallation has finished.
        /// </summary>
        UninstallationFinished = 4
    }
}
