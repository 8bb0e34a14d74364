/*
 * Moves the installer view model to a step that is fixed when the command is built. Any parameter
 * that is not the view model is ignored. Unlike going back, nothing is reloaded or cleared.
 */
using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="NextCommand" /> proceeds to the <see cref="NextStep" /> when executed
    /// </summary>
    public class NextCommand : BaseCommand<InstallerWindowViewModel>
    {
        #region "Properties"

        private StepEnum NextStep
        {
            get;
            set;
        }

        #endregion


        #region "Constructors"

        public NextCommand(StepEnum nextStep)
        {
            NextStep = nextStep;
        }

        #endregion


        #region "Methods"

        public override void Execute(object parameter)
        {
            if (parameter is InstallerWindowViewModel vm)
            {
                vm.CurrentStep = NextStep;
            }
        }
        #endregion
    }
}
