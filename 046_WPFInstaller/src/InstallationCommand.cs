/*
 * Moves the installer view model to the installation step and records the step it came from as
 * that step's PreviousStep. The log is emptied first, so each run starts with a blank log.
 */
using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="InstallationCommand" /> proceeds to the <see cref="StepEnum.Installation" /> when executed
    /// </summary>
    public class InstallationCommand : BaseCommand<InstallerWindowViewModel>
    {
        private readonly StepEnum currentStep;


        #region "Constructors"

        public InstallationCommand(StepEnum currentStep)
        {
            this.currentStep = currentStep;
        }

        public override void Execute(object parameter)
        {
            if (parameter is InstallerWindowViewModel vm)
            {
                // From the custom step, SelectErroneousTab returning true blocks the move and
                // leaves the user on that step. Commands built for any other step skip this check.
                if (currentStep != StepEnum.Custom || !vm.StepCustomInstallation.SelectErroneousTab())
                {
                    vm.StepInstallation.ProgressLogViewer.Clear();
                    vm.StepInstallation.PreviousStep = currentStep;
                    vm.CurrentStep = StepEnum.Installation;
                }
            }
        }
        #endregion
    }
}
