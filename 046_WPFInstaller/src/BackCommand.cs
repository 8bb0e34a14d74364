/*
 * Moves the installer view model back to a step chosen at construction, which defaults to the home
 * step. Going back to the uninstall step also resets that step. If the reset finds no instances,
 * control either falls back to home or switches the uninstall step to removing program files only.
 */
using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="BackCommand" /> command navigates to the previous step when executed
    /// </summary>
    public class BackCommand : BaseCommand<InstallerWindowViewModel>
    {
        public StepEnum PreviousStep
        {
            get;
            set;
        }


        public BackCommand(StepEnum previousStep = StepEnum.Home)
        {
            PreviousStep = previousStep;
        }


        public override void Execute(object parameter)
        {
            if (parameter is InstallerWindowViewModel vm)
            {
                vm.CurrentStep = PreviousStep;

                // Going back to the uninstall step reloads the instance selectors of both the
                // uninstall and modify steps, empties the log and marks the uninstall as not
                // started, so a new run can begin.
                if (PreviousStep == StepEnum.Uninstall)
                {
                    vm.StepUninstall.InstanceSelector.Reload();
                    vm.StepModify.InstanceSelector.Reload();
                    vm.StepUninstall.ProgressLogViewer.Clear();
                    vm.StepUninstall.UninstallStarted = false;

                    // With no instances, the step is kept only when program files are installed
                    // and may be removed. Otherwise the view model jumps to home and reloads it.
                    if (!vm.StepUninstall.InstancesFound)
                    {
                        if (!vm.StepUninstall.ProgramFilesInstalled || !vm.StepUninstall.CanUninstallProgramFiles)
                        {
                            vm.CurrentStep = StepEnum.Home;
                            vm.StepHome.Reload();
                        }
                        else
                        {
                            vm.StepUninstall.UninstallProgramFiles = true;
                            vm.StepUninstall.UninstallInstances = false;
                        }
                    }
                }
            }
        }
    }
}
