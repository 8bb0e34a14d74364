namespace WebInstaller
{
    /// <summary>
    /// Target folder step of an installation into the local IIS: the folder step of StepStudio under the local IIS title.
    /// </summary>
    public class StepIIS : StepStudio
    {
        #region "Methods override"

        /// <summary>
        /// Step label. Displayed like step title in Installer.
        /// </summary>
        public override string StepLabel
        {
            get
            {
                return ResHelper.GetString("StepIIS.Label");
            }
        }


        /// <summary>
        /// Step description. Displayed like step description in Installer.
        /// </summary>
        public override string StepDescription
        {
            get
            {
                return ResHelper.GetString("StepIIS.Description");
            }
        }

        #endregion
    }
}
