/*
 * Closes the installer through the view model's Cancel. The command is enabled only while the view
 * model reports CanClose, and any parameter that is not the view model disables it and makes
 * Execute do nothing.
 */
using WPFFramework;

namespace WPFInstaller
{
    /// <summary>
    ///     <see cref="CancelCommand" /> closes the installer when executed
    /// </summary>
    public class CancelCommand : BaseCommand<InstallerWindowViewModel>
    {
        #region "Methods"

        public override bool CanExecute(object parameter)
        {
            return ((parameter is InstallerWindowViewModel vm) && vm.CanClose);
        }


        public override void Execute(object parameter)
        {
            if (parameter is InstallerWindowViewModel vm)
            {
                vm.Cancel();
            }
        }
        #endregion
    }
}
